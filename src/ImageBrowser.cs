/*
 * Shows a scrollable grid of clickable thumbnails for the images in a folder and reports which one
 * the user picks. ShowImages collects the matching file paths and starts a timer. Each tick loads
 * one file, scales it into a fixed cell measured in inches at the screen DPI, adds it as a label,
 * and moves the layout position to the next cell, wrapping at the right edge. Clicking a thumbnail
 * stores its path and then raises ImageSelect. Loading one file per tick lets the UI paint and
 * respond between images.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace PictureItPostageDesigner
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.Windows.Forms;

    public class ImageBrowser : System.Windows.Forms.Panel
    {
        public event EventHandler ImageSelect;

        /// <summary>
        /// Cell size in inches. The constructor converts it to pixels with the screen DPI, so cells
        /// keep the same physical size at any DPI.
        /// </summary>
        private const float _ImageThumbnailWidthInInches = 1.0F;
        private const float _ImageThumbnailHeightInInches = 0.8F;

        private readonly Size _imageThumbnailSize;
        private bool _disposed;
        private int _iImage;
        private ArrayList _imageFilenames;
        private Point _imageThumbnailLocation;
        private string _selectedImageFilename;
        private Timer _timer;
        private ToolTip _tooltip;

        public ImageBrowser(Panel parent)
        {
            _disposed = false;

            int dpiX, dpiY;
            Graphics graphics = CreateGraphics();
            dpiX = (int)graphics.DpiX;
            dpiY = (int)graphics.DpiY;
            graphics.Dispose();
            graphics = null;
            // Each side is rounded up: at 96 DPI the cell is 96 by 77 pixels, because 0.8 × 96 =
            // 76.8.
            _imageThumbnailSize = new System.Drawing.Size((int)Math.Ceiling(_ImageThumbnailWidthInInches * dpiX), (int)Math.Ceiling(_ImageThumbnailHeightInInches * dpiY));
            _selectedImageFilename = null;

            _timer = new Timer();
            _timer.Interval = 1;
            _timer.Tick += new EventHandler(_timer_Tick);

            _tooltip = new ToolTip();

            this.AutoScroll = true;
            this.Dock = DockStyle.Fill;
            parent.Controls.Add(this);
        }

        /// <summary>
        /// _disposed makes repeated calls do nothing. The finally block always passes the call to
        /// the base panel, even if releasing the timer or tooltip throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                try
                {
                    if (disposing)
                    {
                        _timer.Dispose();
                        _timer = null;
                        _tooltip.Dispose();
                        _tooltip = null;
                    }

                    _disposed = true;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        public string SelectedImageFilename
        {
            get
            {
                return _selectedImageFilename;
            }
        }

        public void ShowImages(string path)
        {
            // The last folder's thumbnails are released with their bitmaps; Clear only removes them.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Label lblImageThumbnail = (Label)this.Controls[i];
                lblImageThumbnail.Image.Dispose();
                lblImageThumbnail.Dispose();
            }
            this.Controls.Clear();
            _tooltip.RemoveAll();

            try
            {
                _imageFilenames = new ArrayList(10);
                // Files are listed by extension in this order, which is also the thumbnail order.
                // Extensions are compared without regard to case, as on Windows, so a camera's
                // .JPG files are listed on any file system; .tiff files follow the .tif files.
                string[] filenames = Directory.GetFiles(path);
                foreach (string extension in new string[] { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff" })
                {
                    foreach (string filename in filenames)
                    {
                        if (String.Compare(Path.GetExtension(filename), extension, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            _imageFilenames.Add(filename);
                        }
                    }
                }
            }
            catch
            {
                // No big deal if there are no images to show
                return;
            }

            // This point is reached only when every listing succeeded; a missing or unreadable
            // folder returns above without starting the timer. Resetting the index and origin
            // restarts the layout for the new folder.
            _iImage = 0;
            _imageThumbnailLocation = new Point(4, 2);
            _timer.Start();
        }

        private void lblImageThumbnail_Click(object sender, EventArgs e)
        {
            Label lblImageThumbnail = (Label)sender;
            _SelectImage((string)lblImageThumbnail.Tag);
        }

        private void _timer_Tick(object obj, EventArgs ea)
        {
            if (_iImage == _imageFilenames.Count)
            {
                _imageFilenames.Clear();
                _imageFilenames = null;
                _timer.Stop();
                return;
            }

            Image image;
            int width, height;

            try
            {
                image = Image.FromFile((string)_imageFilenames[_iImage]);
                // Image.FromFile also decodes formats such as icons and metafiles. Anything other
                // than the five raster formats is disposed and skipped.
                if (image.RawFormat.Guid != ImageFormat.Bmp.Guid
                    && image.RawFormat.Guid != ImageFormat.Gif.Guid
                    && image.RawFormat.Guid != ImageFormat.Jpeg.Guid
                    && image.RawFormat.Guid != ImageFormat.Png.Guid
                    && image.RawFormat.Guid != ImageFormat.Tiff.Guid)
                {
                    image.Dispose();
                    image = null;
                    _iImage++;
                    return;
                }
            }
            catch
            {
                _iImage++;
                return;
            }

            width = image.Width;
            height = image.Height;

            Label lblImageThumbnail;

            // Converts pixels to inches using the file's own resolution, then scales the image to
            // fit the cell while keeping its physical aspect ratio. Example with a 96 by 77 cell:
            // a 1600 by 1200 image at 96 DPI is 16.67 by 12.5 inches, scale = min(96/16.67,
            // 77/12.5) = min(5.76, 6.16) = 5.76, which gives a 96 by 72 bitmap. Mono's libgdiplus
            // reports a resolution of 0 for BMP and TIFF files and for JPEG files without one; the
            // pixels of such a file count as square.
            SizeF size = (image.HorizontalResolution > 0 && image.VerticalResolution > 0) ? new SizeF(width / image.HorizontalResolution, height / image.VerticalResolution) : new SizeF(width, height);

            float scale = Math.Min(_imageThumbnailSize.Width / size.Width, _imageThumbnailSize.Height / size.Height);
            size.Width *= scale;
            size.Height *= scale;

            Bitmap bitmap = new Bitmap(image, Size.Ceiling(size));

            // The source is disposed right after resizing because Image.FromFile keeps the file
            // locked while the image is alive.
            image.Dispose();
            image = null;

            lblImageThumbnail = new Label();
            lblImageThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblImageThumbnail.Image = bitmap;
            // AutoScrollPosition is negative once the panel is scrolled, so adding it maps the
            // layout position to current client coordinates. Without it, thumbnails added while
            // scrolled would land in the wrong place.
            lblImageThumbnail.Location = _imageThumbnailLocation + new Size(AutoScrollPosition);
            lblImageThumbnail.Size = new Size(_imageThumbnailSize.Width, _imageThumbnailSize.Height);
            lblImageThumbnail.Tag = _imageFilenames[_iImage];
            lblImageThumbnail.Click += new EventHandler(this.lblImageThumbnail_Click);
            this.Controls.Add(lblImageThumbnail);

            string toolTip = String.Format("{0}\nSize: {1}x{2}", Path.GetFileName((string)_imageFilenames[_iImage]), width, height);
            _tooltip.SetToolTip(lblImageThumbnail, toolTip);

            _iImage++;
            _imageThumbnailLocation = _ComputeNextImageLocation(_imageThumbnailLocation);
        }

        /// <summary>
        /// Moves one cell plus a 4-pixel gap to the right, and wraps to a new row when the
        /// following cell would cross the area left of the vertical scroll bar. With a 400-pixel
        /// panel, a 17-pixel scroll bar and 96-pixel cells, thumbnails sit at X = 4, 104 and 204,
        /// because 304 + 96 + 4 = 404 &gt; 383 forces the wrap.
        /// </summary>
        private Point _ComputeNextImageLocation(Point imageThumbnailLocation)
        {
            imageThumbnailLocation.X += _imageThumbnailSize.Width + 4;

            if (imageThumbnailLocation.X + _imageThumbnailSize.Width + 4 > this.Width - SystemInformation.VerticalScrollBarWidth)
            {
                imageThumbnailLocation.X = 4;
                imageThumbnailLocation.Y += _imageThumbnailSize.Height + 4;
            }

            return imageThumbnailLocation;
        }

        /// <summary>
        /// Stores the path before raising ImageSelect so that handlers can read
        /// SelectedImageFilename. Copying the delegate to a local keeps it from turning null
        /// between the check and the call if a handler unsubscribes.
        /// </summary>
        private void _SelectImage(string selectedImageFilename)
        {
            _selectedImageFilename = selectedImageFilename;
            EventHandler imageSelect = ImageSelect;
            if (imageSelect != null)
            {
                imageSelect(this, EventArgs.Empty);
            }
        }
    }
}
