/*
 * Tests the stamp designer and the image browser as the main window uses them. DesignerWindow
 * shows a form holding a hidden landscape stamp, a hidden portrait stamp and a StampDesigner tied
 * to both. Tests set a solid-colour Picture as the image and check scale, image bounds, the
 * visible stamp, postage, background colour and the final image; the stamp rules are also checked
 * on bare stamps never added to a form. ImageBrowserTests fill a temp folder with small pictures,
 * load it through ImageBrowser, whose timer adds thumbnails over time, and pump messages until
 * they appear.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PictureItPostageDesigner;
using Xunit;

namespace PictureItPostageDesigner.Tests
{
    // The stamps and the browser are Windows Forms controls; they are tested one at a time.
    [CollectionDefinition("Windows Forms", DisableParallelization = true)]
    public class WindowsFormsCollection
    {
    }

    // The main window's stamp area: both stamps in a shown window, driven by a StampDesigner
    // set up as the main window sets it up.
    internal sealed class DesignerWindow : IDisposable
    {
        public readonly Form Form;
        public readonly LandscapeStamp LandscapeStamp;
        public readonly PortraitStamp PortraitStamp;
        public readonly StampDesigner Designer;

        /// <summary>
        /// Both stamps start hidden and the designer shows one of them. MaximumImageScale 500 lets
        /// zoom go to five times the picture's size, well above the 50 used here. The form is shown
        /// and messages pumped so the controls have handles and sizes before a test uses them.
        /// </summary>
        public DesignerWindow()
        {
            Form = new Form();
            Form.ClientSize = new Size(700, 400);
            LandscapeStamp = new LandscapeStamp();
            LandscapeStamp.Location = new Point(10, 84);
            LandscapeStamp.Visible = false;
            PortraitStamp = new PortraitStamp();
            PortraitStamp.Location = new Point(350, 10);
            PortraitStamp.Visible = false;
            Form.Controls.Add(LandscapeStamp);
            Form.Controls.Add(PortraitStamp);

            Designer = new StampDesigner(LandscapeStamp, PortraitStamp);
            Designer.MaximumImageScale = 500;
            Designer.Orientation = StampOrientation.Landscape;

            Form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// The stamp's first child is its picture panel, whose client rectangle is the area the
        /// image bounds are measured in.
        /// </summary>
        public static StampImagePanel PanelOf(Stamp stamp)
        {
            return (StampImagePanel) stamp.Controls[0];
        }

        /// <summary>
        /// Disposes the designer first, then the form along with the two stamps it holds.
        /// </summary>
        public void Dispose()
        {
            Designer.Dispose();
            Form.Dispose();
        }
    }

    [Collection("Windows Forms")]
    public class StampDesignerTests
    {
        /// <summary>
        /// A solid-colour bitmap of the given size; the caller owns it, and most tests hand it to
        /// the designer.
        /// </summary>
        internal static Bitmap Picture(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            return bitmap;
        }

        [Fact]
        public void APictureIsShownWholeAndCentredInTheStamp()
        {
            using (DesignerWindow window = new DesignerWindow())
            {
                // An 800 × 400 picture in the landscape panel: at 28 % it is 224 × 112, which fits
                // in 230, while 29 % would be 232 wide. That fit scale is also the lowest the
                // designer allows.
                window.Designer.Image = Picture(800, 400, Color.Blue);

                Rectangle panel = DesignerWindow.PanelOf(window.LandscapeStamp).ClientRectangle;
                Rectangle image = window.LandscapeStamp.ImageBounds;
                Assert.True(panel.Contains(image), image + " in " + panel);
                Assert.Equal(panel.Width/2, image.X + image.Width/2);
                Assert.Equal(panel.Height/2, image.Y + image.Height/2);
                // The largest whole percentage at which the 800 pixels fit in 230.
                Assert.Equal(28, window.Designer.GetImageScale());
                Assert.Equal(28, window.Designer.MinimumImageScale);
            }
        }

        [Fact]
        public void ZoomingKeepsThePictureCentred()
        {
            using (DesignerWindow window = new DesignerWindow())
            {
                // A 920 × 736 picture fills the 230 × 184 panel exactly at 25 %. At 50 % the
                // picture is 460 × 368 and stays centred, so its bounds start at (230 - 460) / 2 =
                // -115 on the left and (184 - 368) / 2 = -92 above the panel.
                window.Designer.Image = Picture(920, 736, Color.Blue);
                Assert.Equal(new Rectangle(0, 0, 230, 184), window.LandscapeStamp.ImageBounds);

                window.Designer.SetImageScale(50, ScaleAnchor.Auto);

                Assert.Equal(50, window.Designer.GetImageScale());
                Assert.Equal(new Rectangle(-115, -92, 460, 368), window.LandscapeStamp.ImageBounds);
            }
        }

        [Fact]
        public void TheOrientationShowsOneStampWithTheSamePicture()
        {
            using (DesignerWindow window = new DesignerWindow())
            {
                // The same Bitmap instance, not a copy, must reach the portrait stamp, and the
                // landscape stamp must be hidden.
                Bitmap picture = Picture(400, 300, Color.Blue);
                window.Designer.Image = picture;
                Assert.True(window.LandscapeStamp.Visible);
                Assert.False(window.PortraitStamp.Visible);

                window.Designer.Orientation = StampOrientation.Portrait;

                Assert.False(window.LandscapeStamp.Visible);
                Assert.True(window.PortraitStamp.Visible);
                Assert.Same(window.PortraitStamp, window.Designer.CurrentStamp);
                Assert.Same(picture, window.Designer.CurrentStamp.Image);
            }
        }

        [Fact]
        public void TheProductGivesBothStampsItsValueInCents()
        {
            using (DesignerWindow window = new DesignerWindow())
            {
                Product product = new Product();
                product.ItemValue = 0.39M;

                // The 0.39 item value becomes 39 as an unsigned count of cents on both stamps.
                window.Designer.Product = product;

                Assert.Equal(39u, window.LandscapeStamp.Postage);
                Assert.Equal(39u, window.PortraitStamp.Postage);
            }
        }

        [Fact]
        public void ARightClickOnThePicturePicksTheBackgroundColour()
        {
            using (DesignerWindow window = new DesignerWindow())
            {
                int raised = 0;
                window.Designer.BackgroundColorChanged += delegate { raised++; };
                // A 460 × 368 picture is twice the panel, so at its 50 % fit it covers the whole
                // panel and the point 100, 90 lands on the picture. Messages are pumped for half a
                // second before the click.
                window.Designer.Image = Picture(460, 368, Color.FromArgb(200, 30, 40));
                DoEvents(500);

                StampImagePanel panel = DesignerWindow.PanelOf(window.LandscapeStamp);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, 100, 90, 0);
                // The panel's protected mouse handlers are called through reflection, down then
                // up, as a real right click would reach them. The colour must then be set on the
                // designer and carried to the portrait stamp as well.
                _Invoke(panel, "OnMouseDown", click);
                _Invoke(panel, "OnMouseUp", click);

                Assert.True(raised > 0);
                Assert.Equal(Color.FromArgb(200, 30, 40).ToArgb(), window.Designer.BackgroundColor.ToArgb());
                Assert.Equal(Color.FromArgb(200, 30, 40).ToArgb(), window.PortraitStamp.BackgroundColor.ToArgb());
            }
        }

        // The order preview: the smaller stamp shows the final image over its whole picture area.
        [Fact]
        public void TheOrderPreviewShowsTheWholeFinalImage()
        {
            using (DesignerWindow window = new DesignerWindow())
            {
                window.Designer.Image = Picture(400, 300, Color.Blue);
                // The final image of the large landscape stamp, made as a BMP, becomes the
                // preview's picture.
                Image finalImage = window.LandscapeStamp.GetFinalImage(ImageFormat.Bmp);
                // A small landscape stamp never added to a form: at small size it measures 216 ×
                // 134, and FitExact must stretch the final image over the whole panel.
                LandscapeStamp preview = new LandscapeStamp();

                preview.LargeSize = false;
                preview.Image = finalImage;
                preview.FitExact();

                Assert.Equal(new Size(216, 134), preview.Size);
                Assert.Equal(DesignerWindow.PanelOf(preview).ClientRectangle, preview.ImageBounds);
                preview.Dispose();
            }
        }

        #region The rules the stamps rest on

        // The picture area has the shape of the final image at both sizes, so the picture is
        // not stretched when the final image is made.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ThePictureAreaHasTheShapeOfTheFinalImage(bool largeSize)
        {
            // Stamps outside any form, at large and small size. The panel must lie inside the
            // stamp, and width to height must be 5 to 4 for landscape, so 230 × 184 gives 920 =
            // 920, and 4 to 5 for portrait. The 450 × 360 final image has the same 5 to 4 ratio.
            Stamp[] stamps = { new LandscapeStamp(), new PortraitStamp() };
            foreach (Stamp stamp in stamps)
            {
                stamp.LargeSize = largeSize;

                Rectangle panel = DesignerWindow.PanelOf(stamp).Bounds;
                Assert.True(new Rectangle(Point.Empty, stamp.Size).Contains(panel), panel + " in " + stamp.Size);
                if (stamp.Orientation == StampOrientation.Landscape)
                {
                    Assert.Equal(panel.Width*4, panel.Height*5);
                }
                else
                {
                    Assert.Equal(panel.Width*5, panel.Height*4);
                }
                stamp.Dispose();
            }
        }

        // The final image has the stamp's shape and shows the background colour around the picture.
        [Fact]
        public void TheFinalImageShowsTheBackgroundColourAroundThePicture()
        {
            using (DesignerWindow window = new DesignerWindow())
            {
                // The colour is set before the picture. A 184 × 184 square fits the 230 × 184
                // panel at 100 %, leaving 23 pixels of background on each side; scaled to 450 wide
                // that is about 45 pixels, so x = 10 is background and the middle, x = 225, is
                // picture.
                window.Designer.BackgroundColor = Color.Sienna;
                window.Designer.Image = Picture(184, 184, Color.Blue);

                Bitmap finalImage = (Bitmap) window.LandscapeStamp.GetFinalImage(ImageFormat.Bmp);

                Assert.Equal(new Size(450, 360), finalImage.Size);
                Assert.Equal(new Size(360, 450), window.PortraitStamp.GetFinalImage(ImageFormat.Bmp).Size);
                Assert.Equal(Color.Sienna.ToArgb(), finalImage.GetPixel(10, 180).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), finalImage.GetPixel(225, 180).ToArgb());
            }
        }

        #endregion

        /// <summary>
        /// Pumps messages for a fixed time, for work that shows no finished state to wait on.
        /// </summary>
        internal static void DoEvents(int milliseconds)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (stopwatch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// GetMethod with NonPublic also finds protected methods inherited from base classes, such
        /// as Control's mouse handlers.
        /// </summary>
        private static void _Invoke(Control control, string method, EventArgs ea)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                   .Invoke(control, new object[] { ea });
        }
    }

    [Collection("Windows Forms")]
    public class ImageBrowserTests
    {
        /// <summary>
        /// Each name becomes a 120 × 90 green picture, saved in the format its extension names,
        /// matched in lower case; any other extension, .tif and .tiff among them, is saved as TIFF.
        /// </summary>
        private static string _CreateFolder(params string[] names)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            foreach (string name in names)
            {
                string path = Path.Combine(folder, name);
                ImageFormat format;
                switch (Path.GetExtension(name).ToLowerInvariant())
                {
                    case ".bmp": format = ImageFormat.Bmp; break;
                    case ".gif": format = ImageFormat.Gif; break;
                    case ".jpg": format = ImageFormat.Jpeg; break;
                    case ".png": format = ImageFormat.Png; break;
                    default: format = ImageFormat.Tiff; break;
                }
                using (Bitmap picture = StampDesignerTests.Picture(120, 90, Color.Green))
                {
                    picture.Save(path, format);
                }
            }
            return folder;
        }

        // Loads the folder the way the window does: the browser's timer adds one picture per tick.
        private static List<string> _ShowImages(ImageBrowser browser, string folder, int pictures)
        {
            // Waits until the expected count of thumbnails exists or 10 seconds pass, then pumps
            // 300 ms more so any extra thumbnail would be added and caught by the caller's assert.
            // Names come from each thumbnail's Tag, which holds the full path, and are sorted
            // ordinally so the loading order does not matter.
            browser.ShowImages(folder);

            Stopwatch stopwatch = Stopwatch.StartNew();
            while (browser.Controls.Count < pictures && stopwatch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
            }
            StampDesignerTests.DoEvents(300);

            List<string> shown = new List<string>();
            foreach (Control thumbnail in browser.Controls)
            {
                shown.Add(Path.GetFileName((string) thumbnail.Tag));
            }
            shown.Sort(StringComparer.Ordinal);
            return shown;
        }

        [Fact]
        public void TheBrowserShowsThePicturesOfAFolderAndReportsTheOneClicked()
        {
            // Five formats are shown. notes.txt has no picture extension, and broken.png has one
            // but holds text, so neither may appear.
            string folder = _CreateFolder("a.bmp", "b.gif", "c.jpg", "d.png", "e.tif");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a picture");
            File.WriteAllText(Path.Combine(folder, "broken.png"), "not a picture either");

            using (Form form = new Form())
            {
                Panel pnlImageBrowser = new Panel();
                pnlImageBrowser.Size = new Size(324, 480);
                form.Controls.Add(pnlImageBrowser);
                ImageBrowser browser = new ImageBrowser(pnlImageBrowser);
                form.Show();
                string selected = null;
                browser.ImageSelect += delegate(object sender, EventArgs ea) { selected = ((ImageBrowser) sender).SelectedImageFilename; };

                List<string> shown = _ShowImages(browser, folder, 5);

                Assert.Equal(new[] { "a.bmp", "b.gif", "c.jpg", "d.png", "e.tif" }, shown);
                // The browser must fill the panel it was given.
                Assert.Equal(pnlImageBrowser.ClientRectangle, browser.Bounds);

                // Clicking the third thumbnail through Control's protected OnClick must raise
                // ImageSelect, with that thumbnail's full path as the selected file name.
                Control thumbnail = browser.Controls[2];
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                               .Invoke(thumbnail, new object[] { EventArgs.Empty });
                Assert.Equal((string) thumbnail.Tag, selected);
                browser.Dispose();
            }

            Directory.Delete(folder, true);
        }

        [Fact]
        public void AnotherFolderReleasesTheThumbnailsOfTheLast()
        {
            string first = _CreateFolder("a.png", "b.png");
            string second = _CreateFolder("c.png");

            using (Form form = new Form())
            {
                Panel pnlImageBrowser = new Panel();
                form.Controls.Add(pnlImageBrowser);
                ImageBrowser browser = new ImageBrowser(pnlImageBrowser);
                _ShowImages(browser, first, 2);
                // Kept so the test can check them after the browser moves on to the second folder.
                List<Label> thumbnails = new List<Label>();
                foreach (Label thumbnail in browser.Controls)
                {
                    thumbnails.Add(thumbnail);
                }

                Assert.Equal(new[] { "c.png" }, _ShowImages(browser, second, 1));

                // Each old thumbnail must be disposed along with its image: a disposed Bitmap
                // throws ArgumentException when its Width is read.
                foreach (Label thumbnail in thumbnails)
                {
                    Assert.True(thumbnail.IsDisposed);
                    Assert.Throws<ArgumentException>(() => thumbnail.Image.Width);
                }
                browser.Dispose();
            }

            Directory.Delete(first, true);
            Directory.Delete(second, true);
        }

        // Extensions are matched as on Windows: without regard to case, and .tif also finds .tiff.
        [Fact]
        public void TheBrowserFindsPicturesWhateverTheCaseOfTheirExtension()
        {
            string folder = _CreateFolder("IMG_0001.JPG", "scan.tiff", "Logo.Png");

            using (Form form = new Form())
            {
                Panel pnlImageBrowser = new Panel();
                form.Controls.Add(pnlImageBrowser);
                ImageBrowser browser = new ImageBrowser(pnlImageBrowser);

                List<string> shown = _ShowImages(browser, folder, 3);

                // Ordinal order puts upper-case letters before lower-case, so IMG and Logo come
                // before scan. The .JPG name was saved as JPEG because _CreateFolder matches
                // extensions in lower case.
                Assert.Equal(new[] { "IMG_0001.JPG", "Logo.Png", "scan.tiff" }, shown);
                browser.Dispose();
            }

            Directory.Delete(folder, true);
        }
    }
}
