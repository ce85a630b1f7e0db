/*
 * A fixed-size panel that shows one image scaled, panned and rotated for a stamp design. Dragging
 * with the left button moves the image, and holding the right button samples colors. Scale is kept
 * as a percentage pair in _scale and position plus scaled size in _scaledImageBounds; together
 * with _angle these feed one transform matrix that SetScale, the Angle setter and panning rebuild.
 * Painting goes through an off-screen shadow bitmap the size of the panel, which the color picker
 * also samples. SetImage must supply a non-null image before the fit methods run, because they
 * read its size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PictureItPostageDesigner
{
    public class StampImagePanel : Panel
    {
        public event StampImageEventHandler BeginPanImage;
        public event StampImageEventHandler EndPanImage;
        public event StampImageEventHandler BeginPickColor;
        public event StampImageEventHandler ColorSelect;
        public event StampImageEventHandler EndPickColor;

        /// <summary>
        /// SetBoundsCore forces every bounds change to this rectangle, so the panel keeps these
        /// bounds whatever a layout requests.
        /// </summary>
        public System.Drawing.Rectangle _preferredBounds;

        /// <summary>
        /// Chooses a portrait 360x450 or landscape 450x360 output in _CreateFinalImage.
        /// </summary>
        private readonly StampOrientation _orientation;

        /// <summary>
        /// Rotation in degrees about the scaled image's center; the fit methods and a new image
        /// reset it to zero.
        /// </summary>
        private float                      _angle;          
        private Color                      _backgroundColor;
        private bool                       _disposed;                      
        /// <summary>
        /// Graphics for _shadowBitmap, created and disposed together with it.
        /// </summary>
        private Graphics                   _grfxShadowBitmap;                     
        private Image                      _image;                         
        private Color                      _lastColor;                     
        private Point                      _lastMouseLocation;             
        /// <summary>
        /// Per-axis percentage cap applied by _ComputeScale for BestFit and VisibleFit; set through
        /// MaximumScale.
        /// </summary>
        private ImageScale                 _maximumScale;            
        /// <summary>
        /// Visible-fit scale of the current image, never above 100 percent; read through
        /// MinimumScale.
        /// </summary>
        private ImageScale                 _minimumScale;             
        private bool                       _mouseCaptured;
        private Cursor                     _panImageCursor;                     
        private Cursor                     _pickColorCursor;                    
        /// <summary>
        /// Current scale in percent per axis, where 100 is actual size.
        /// </summary>
        private ImageScale                 _scale;                          
        /// <summary>
        /// Position and size of the scaled image in panel pixels, before rotation; its X and Y
        /// become the translation in the transform matrix.
        /// </summary>
        private Rectangle                  _scaledImageBounds;              
        /// <summary>
        /// Off-screen 24-bit surface the size of the panel; each paint draws here first and then
        /// copies it to the screen, and color picking reads its pixels.
        /// </summary>
        private Bitmap                     _shadowBitmap;                   
        /// <summary>
        /// A new drag starts only from None, and any mouse-up ends whichever mode is active.
        /// </summary>
        private ToolMode                   _toolMode;                 
        /// <summary>
        /// Assign through TransformMatrix, which disposes the previous matrix.
        /// </summary>
        private Matrix                     _transformMatrix;                

        public StampImagePanel(StampOrientation orientation)
        {
            _disposed = false;            
            _preferredBounds = Rectangle.Empty;            

            _orientation = orientation;
            
            _image = null;
            _scaledImageBounds = Rectangle.Empty;
            _angle = 0.0F;
            _scale = ImageScale.Empty;
            _maximumScale = ImageScale.Empty;      
            _minimumScale = ImageScale.Empty;
            
            _backgroundColor = Color.White;

            _toolMode = ToolMode.None;
            _mouseCaptured = false;
            _lastColor = Color.Empty;
            _lastMouseLocation = Point.Empty;

            _shadowBitmap = null;
            _grfxShadowBitmap = null;

            _transformMatrix = null;

            // Loads the two cursors from embedded resources named relative to this type.
            _InitResources();
        }

        #region Public interface

        public float Angle
        {
            get { return _angle; }
            // With an image loaded, the setter rebuilds the matrix and repaints at once through
            // Update; without one, it only stores the value.
            set
            {
                _angle = value;

                if (_image != null)
                {
                    TransformMatrix = _CreateTransformMatrix();

                    Invalidate();
                    Update();
                }
            }
        }

        public Color BackgroundColor
        {
            set { _backgroundColor = value; }
        }

        public Image Image
        {
            get { return _image; }
        }

        public Rectangle ImageBounds
        {
            get { return _scaledImageBounds; }
            set { _scaledImageBounds = value; }
        }

        public int MaximumScale
        {
            // Sets the same percentage cap on both axes.
            set { _maximumScale.X = _maximumScale.Y = value; }
        }

        public int MinimumScale
        {
            get { return (int) _minimumScale.X; }
        }

        public Rectangle PreferredBounds
        {
            get { return _preferredBounds; }
            set { _preferredBounds = value; }
        }

        /// <summary>
        /// Stretches the image to the panel's exact size on each axis, ignoring aspect ratio and
        /// the maximum cap. Clearing the bounds first makes the TopLeft anchor place the image at
        /// 0,0. For example, a 300x375 panel and a 600x500 image give 50 and 75 percent.
        /// </summary>
        public void FitExact()
        {
            _angle = 0.0F;

            // Compute the exact stretching ratios necessary to fill the panel, ignoring aspect ratio.
            ImageScale scale = _ComputeScale(this.Bounds.Size, _image.Size, ScaleType.ExactFit);

            // Recompute our scaled image size based upon our new explicit scale.
            _scaledImageBounds = Rectangle.Empty;
            SetScale(scale, ScaleAnchor.TopLeft);
        }
                 
        /// <summary>
        /// Covers the panel using the larger axis ratio, rounded up and capped at _maximumScale,
        /// centered in the panel; parts of the image may fall outside.
        /// </summary>
        public void FitToStampSize()
        {
            _angle = 0.0F;

            // Compute the actual stretching ratios necessary to fill the panel, taking aspect ratio into account (larger ratio wins).
            ImageScale scale = _ComputeScale(this.Bounds.Size, _image.Size, ScaleType.BestFit);

            // Recompute our scaled image size based upon our new explicit scale.
            _scaledImageBounds = Rectangle.Empty;
            SetScale(scale, ScaleAnchor.Center);
        }

        /// <summary>
        /// Fits the whole image inside the panel using the smaller ratio, rounded down and capped
        /// at 100 percent, so the image is never enlarged.
        /// </summary>
        public void FitVisible()
        {
            _angle = 0.0F;

            // Compute the actual stretching ratios necessary to fit the panel, taking aspect ratio into account (smaller ratio wins).
            ImageScale scale = _ComputeScale(this.Bounds.Size, _image.Size, ScaleType.VisibleFit);

            // Recompute our scaled image size based upon our new explicit scale.
            _scaledImageBounds = Rectangle.Empty;
            SetScale(scale, ScaleAnchor.Center);
        }

        public Image GetFinalImage(ImageFormat imageFormat)
        {
            // Returns a new bitmap that the caller owns and must dispose.
            return _CreateFinalImage();
        }

        public int GetScale()
        {
            return (int) _scale.X;
        }

        /// <summary>
        /// The panel keeps the reference it is given and does not dispose it. A non-null image
        /// recreates the shadow bitmap at the panel's current size, computes the minimum scale and
        /// fits the image visibly, which also rebuilds the matrix. A null image clears angle, scale
        /// and bounds, and painting then shows the placeholder.
        /// </summary>
        public void SetImage(Image image)
        {
            _image = image;

            if (_image == null)
            {
                _angle = 0.0F;
                _minimumScale = ImageScale.Empty;
                _scale = ImageScale.Empty;
                _scaledImageBounds = Rectangle.Empty;
            }
            else
            {
                _CreateShadowBitmap();
                _angle = 0.0F;
                _minimumScale = _ComputeMinimumScale();
                _FitImage();
            }

            Invalidate();
        }

        /// <summary>
        /// Ignored when there is no image. The new bounds are derived from the current ones, so the
        /// anchor decides where the resized image lands; the fit methods clear _scaledImageBounds
        /// first to get a fresh placement.
        /// </summary>
        public void SetScale(ImageScale scale, ScaleAnchor scaleAnchor)
        {
            if (_image != null)
            {
                _scale = scale;
                _scaledImageBounds = _ComputeScaledImageBounds(_scale, scaleAnchor, _scaledImageBounds,
                                                               this.ClientRectangle);
                TransformMatrix = _CreateTransformMatrix();
                Invalidate();
            }
        }
        #endregion

        #region Event handling

        protected virtual void OnBeginPanImage(StampImageEventArgs siea)
        {
            if (BeginPanImage != null)
            {
                BeginPanImage(this, siea);
            }
        }

        protected virtual void OnBeginPickColor(StampImageEventArgs siea)
        {
            if (BeginPickColor != null)
            {
                BeginPickColor(this, siea);
            }
        }

        protected virtual void OnColorSelect(StampImageEventArgs siea)
        {
            if (ColorSelect != null)
            {
                ColorSelect(this, siea);
            }
        }

        protected virtual void OnEndPanImage(StampImageEventArgs siea)
        {
            if (EndPanImage != null)
            {
                EndPanImage(this, siea);
            }
        }

        protected virtual void OnEndPickColor(StampImageEventArgs siea)
        {
            if (EndPickColor != null)
            {
                EndPickColor(this, siea);
            }
        }
        #endregion

        #region Event handling

        protected override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            // A press is ignored while a tool is active, so pressing the other button mid-drag
            // does not start a second mode.
            if ((_image == null) || (_toolMode != ToolMode.None))
            {
                return;
            }

            Point mouseLocation = new Point(mea.X, mea.Y);

            if (mea.Button == MouseButtons.Left)
            {
                _BeginPanImage(mouseLocation);
            }
            else if (mea.Button == MouseButtons.Right)
            {
                _BeginPickColor(mouseLocation);
            }
        }

        protected override void OnMouseMove(MouseEventArgs mea)
        {
            Point mouseLocation = new Point(mea.X, mea.Y);
			
            base.OnMouseMove(mea);

            // Moves act only while the button that started the mode is still held.
            if (_toolMode == ToolMode.PanImage && ((mea.Button & MouseButtons.Left) != 0))
            {
                _PanImage(mouseLocation);
            }
            else if (_toolMode == ToolMode.PickColor && ((mea.Button & MouseButtons.Right) != 0))
            {
                _PickColor(mouseLocation);
            }
        }

        protected override void OnMouseUp(MouseEventArgs mea)
        {
            base.OnMouseUp(mea);

            // Any button release ends the active mode, even if it is not the button that began it.
            if (_toolMode == ToolMode.PanImage)
            {
                _EndPanImage();
            }
            else if (_toolMode == ToolMode.PickColor)
            {
                _EndPickColor();
            }
        }

        protected override void OnPaint(PaintEventArgs pea)
        {
            _Draw(pea.Graphics);
            
        }

        /// <summary>
        /// Left empty so no erase happens before OnPaint; every paint fills the whole panel itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pea)
        {

        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // The requested coordinates and flags are discarded in favor of _preferredBounds.
            base.SetBoundsCore(_preferredBounds.X, _preferredBounds.Y, _preferredBounds.Width, _preferredBounds.Height, BoundsSpecified.All);
        }
        #endregion

        #region Private implementation

        /// <summary>
        /// Records the press point so _PanImage can move the image by the change between successive
        /// mouse positions.
        /// </summary>
        private void _BeginPanImage(Point mouseLocation)
        {
            _mouseCaptured = true;
            _toolMode = ToolMode.PanImage;
            _lastMouseLocation = mouseLocation;

            Cursor.Current = _panImageCursor;
            OnBeginPanImage(new StampImageEventArgs(_toolMode));
        }

        /// <summary>
        /// Moving from (100,80) to (104,77) shifts the image by (4,-3) and makes (104,77) the new
        /// reference point.
        /// </summary>
        private void _PanImage(Point currentMouseLocation)
        {
            Point offset = new Point(currentMouseLocation.X - _lastMouseLocation.X, currentMouseLocation.Y - _lastMouseLocation.Y);
            _lastMouseLocation = currentMouseLocation;
            _MoveImage(offset.X, offset.Y);
        }

        private void _EndPanImage()
        {
            OnEndPanImage(new StampImageEventArgs(_toolMode));

            _lastMouseLocation = Point.Empty;
            Cursor.Current = Cursors.Default;
            _toolMode = ToolMode.None;
            _mouseCaptured = false;
		}

        /// <summary>
        /// The color under the press point is sampled before BeginPickColor fires, so ColorSelect
        /// is raised first for that point.
        /// </summary>
        private void _BeginPickColor(Point mouseLocation)
        {
            _mouseCaptured = true;
            _toolMode = ToolMode.PickColor;
            _lastColor = Color.Empty;

            Cursor.Current = _pickColorCursor;
            _PickColor(mouseLocation);

            OnBeginPickColor(new StampImageEventArgs(_toolMode));
        }

        /// <summary>
        /// Points outside the client area are skipped, since GetPixel throws for them, and
        /// _lastColor keeps the last color read inside. The sample comes from the rendered shadow
        /// bitmap, so it reflects scaling, rotation and the background color, not the raw source
        /// pixel.
        /// </summary>
        private void _PickColor(Point currentMouseLocation)
        {
            if (this.ClientRectangle.Contains(currentMouseLocation))
            {
                _lastColor = _shadowBitmap.GetPixel(currentMouseLocation.X, currentMouseLocation.Y);
                OnColorSelect(new StampImageEventArgs(_toolMode, _lastColor));
            }
        }

        private void _EndPickColor()
        {
            // The end event carries the last color sampled during the drag.
            OnEndPickColor(new StampImageEventArgs(_toolMode, _lastColor));

            _lastColor = Color.Empty;
            Cursor.Current = Cursors.Default;
            _toolMode = ToolMode.None;
            _mouseCaptured = false;
        }

        private Rectangle _ComputeAlignedBounds(Rectangle destRect, Rectangle srcRect, Alignment alignment)
        {
            Rectangle alignedBounds;

            switch (alignment)
            {
                case Alignment.TopLeft:
                    alignedBounds = new Rectangle(0, 0, srcRect.Width, srcRect.Height);
                    break;
                case Alignment.Center:
                    alignedBounds = Rectangle.Empty;
                    alignedBounds.X = (destRect.Width - srcRect.Width)/2;
                    alignedBounds.Y = (destRect.Height - srcRect.Height)/2;
                    alignedBounds.Size = srcRect.Size;
                    break;

                default:
                    alignedBounds = Rectangle.Empty;
                    break;
            }

            return alignedBounds;
        }

        /// <summary>
        /// Visible-fit scale for the current panel, limited to 100 percent on both axes.
        /// </summary>
        private ImageScale _ComputeMinimumScale()
        {
            ImageScale minimumScale = _ComputeScale(this.Bounds.Size, _image.Size, ScaleType.VisibleFit);

            if (minimumScale.X > 100 || minimumScale.Y > 100)
            {
                minimumScale.X = 100;
                minimumScale.Y = 100;
            }

            return minimumScale;
        }

        /// <summary>
        /// Ratios are percentages of the source size per axis, and a zero source dimension yields
        /// infinity or NaN from float division. For example, a 300x375 destination and a 600x1000
        /// source give 50 and 37.5. BestFit then uses 50 on both axes, VisibleFit uses 37, and
        /// ExactFit keeps 50 and 37.5.
        /// </summary>
        private ImageScale _ComputeScale(Size destSize, Size srcSize, ScaleType scaleType)
        {
            // Compute the actual stretching ratios necessary to obtain destSize
            // from the original size.
            ImageScale scale = ImageScale.Empty;
            scale.X = ((float) destSize.Width/(float) srcSize.Width)*100.0F;
            scale.Y = ((float) destSize.Height/(float) srcSize.Height)*100.0F;

            switch (scaleType)
            {
                case ScaleType.BestFit:
                    // Adjust scaling ratios to use the larger ratio (maintaining aspect ratio).
                    float maximumScale = (int) Math.Ceiling(Math.Max(scale.X, scale.Y));
                    scale.X = Math.Min(maximumScale, _maximumScale.X);
                    scale.Y = Math.Min(maximumScale, _maximumScale.Y);
                    break;
                case ScaleType.ExactFit:
                    // Do nothing.
                    break;
                case ScaleType.VisibleFit:
                    // Adjust scaling ratios to use the smaller ratio (maintaining aspect ratio).
                    float minimumScale = (int) Math.Floor(Math.Min(scale.X, scale.Y));
                    minimumScale = Math.Min(minimumScale, 100.0F);
                    scale.X = Math.Min(minimumScale, _maximumScale.X);
                    scale.Y = Math.Min(minimumScale, _maximumScale.Y);
                    break;
                default:
                    // Actual size.
                    scale.X = 100.0F;
                    scale.Y = 100.0F;
                    break;
            }

            return scale;
        }

        /// <summary>
        /// The size is the image size times the scale, rounded up, so a 601-pixel width at 50
        /// percent gives 301. The position depends on the anchor: TopLeft keeps the current corner,
        /// and Center keeps the current center. Auto is treated as Center, and any other anchor
        /// leaves the position at 0,0.
        /// </summary>
        private Rectangle _ComputeScaledImageBounds(ImageScale scale, ScaleAnchor scaleAnchor,
                Rectangle currentScaledImageBounds, Rectangle viewportBounds)
        {
            bool invalidate;

            // Default scale anchor is Center.
            Rectangle scaledImageBounds = Rectangle.Empty;
            if (ScaleAnchor.Auto == scaleAnchor)
            {
                scaleAnchor = ScaleAnchor.Center;
            }

            // Calculate size of scaled image, always rounding up the pixel count where partial pixels are involved.
            scaledImageBounds.Width = (int) Math.Ceiling(_image.Width*(scale.X/100.0F));
            scaledImageBounds.Height = (int) Math.Ceiling(_image.Height*(scale.Y/100.0F));

            if (scaledImageBounds.Width > currentScaledImageBounds.Width ||
                scaledImageBounds.Height > currentScaledImageBounds.Height)
            {
                invalidate = true;
            }
            else
            {
                invalidate = false;
            }

            switch (scaleAnchor)
            {
                case ScaleAnchor.TopLeft:
                    scaledImageBounds.X = currentScaledImageBounds.X;
                    scaledImageBounds.Y = currentScaledImageBounds.Y;
                    break;
                case ScaleAnchor.Center:
                    if (currentScaledImageBounds == Rectangle.Empty)
                    {
                        // With no current bounds, a zero-size rectangle at the viewport center
                        // makes the image land centered.
                        currentScaledImageBounds = new Rectangle(viewportBounds.Width/2, viewportBounds.Height/2, 0, 0);
                    }

                    // Both branches center the new size on the current bounds' center. For
                    // example, X 100 with width 200 growing to width 300 gives X 100 - 100/2 = 50,
                    // and the center stays at 200.
                    if (invalidate)
                    {
                        scaledImageBounds.X = currentScaledImageBounds.X - (scaledImageBounds.Width -
                                                                            currentScaledImageBounds.Width)/2;
                        scaledImageBounds.Y = currentScaledImageBounds.Y - (scaledImageBounds.Height -
                                                                            currentScaledImageBounds.Height)/2;
                    }
                    else
                    {
                        scaledImageBounds.X = currentScaledImageBounds.X +
                                              (currentScaledImageBounds.Width - scaledImageBounds.Width)/2;
                        scaledImageBounds.Y = currentScaledImageBounds.Y +
                                              (currentScaledImageBounds.Height - scaledImageBounds.Height)/2;
                    }
                    break;
            }

            return scaledImageBounds;
        }

        /// <summary>
        /// Maps the on-screen layout onto the output bitmap by the ratio of output size to panel
        /// client size. For example, a 240x300 panel and 360x450 output give 1.5 on both axes, so
        /// bounds at (10,20) sized 200x250 become (15,30) sized 300x375. The image is then scaled
        /// from its source size straight to 300x375, not from the screen rendering, and rotated by
        /// the same angle. The output is 24-bit at 300 dpi.
        /// </summary>
        private Image _CreateFinalImage()
        {
            float width;
            float height;

            if (_orientation == StampOrientation.Portrait)
            {
                // Create a 360x450 surface.
                width = 360.0F;
                height = 450.0F;
            }
            else
            {
                // Create a 450x360 surface.
                width = 450.0F;
                height = 360.0F;
            }

            // Compute the rectangle on the destination bitmap where the scaled image fits.
            Rectangle destRect = Rectangle.Empty;
            destRect.Width = (int) Math.Ceiling(width);
            destRect.Height = (int) Math.Ceiling(height);

            // Create a 24-bit RGB destination bitmap at 300 dpi.
            Bitmap stampBitmap = new Bitmap(destRect.Width, destRect.Height, PixelFormat.Format24bppRgb);
            stampBitmap.SetResolution(300.0F, 300.0F);

            // Compute the ratio to multiply our current scaling by given by screen size and desired surface size.
            ImageScale directRatio = _ComputeScale(destRect.Size, this.ClientRectangle.Size, ScaleType.ExactFit);
            directRatio.X /= 100.0F;
            directRatio.Y /= 100.0F;

            // Compute the rectangle on the destination bitmap where the scaled image is contained.
            Rectangle adjustedScaledImageBounds = Rectangle.Empty;
            adjustedScaledImageBounds.X = (int) (_scaledImageBounds.X*directRatio.X);
            adjustedScaledImageBounds.Y = (int) (_scaledImageBounds.Y*directRatio.Y);
            adjustedScaledImageBounds.Width = (int) Math.Ceiling(_scaledImageBounds.Width*directRatio.X);
            adjustedScaledImageBounds.Height = (int) Math.Ceiling(_scaledImageBounds.Height*directRatio.Y);

            // Compute the ratio by which to scale the original image to fit the adjusted size.
            ImageScale renderRatio = _ComputeScale(adjustedScaledImageBounds.Size, _image.Size, ScaleType.ExactFit);
            renderRatio.X /= 100.0F;
            renderRatio.Y /= 100.0F;

            // Compute the transform matrix to scale and rotate our image before drawing it.
            Matrix transformMatrix = _CreateTransformMatrix(renderRatio, adjustedScaledImageBounds, stampBitmap.Size,
                                                            _angle);

            // Render the image into the bitmap.
            Graphics stampGraphics = Graphics.FromImage(stampBitmap);
            // The background fill in _DrawImage covers the whole output bitmap before the image is
            // drawn.
            _DrawImage(stampGraphics, destRect, transformMatrix);
            stampGraphics.Dispose();
            stampGraphics = null;

            // Dispose of our transform matrix.
            transformMatrix.Dispose();
            transformMatrix = null;

            return stampBitmap;
        }

        /// <summary>
        /// Disposes any earlier surface and its Graphics, then creates one matching the panel's
        /// current Width and Height.
        /// </summary>
        private void _CreateShadowBitmap()
        {
            if (_shadowBitmap != null)
            {
                _shadowBitmap.Dispose();
                _shadowBitmap = null;
            }

            if (_grfxShadowBitmap != null)
            {
                _grfxShadowBitmap.Dispose();
                _grfxShadowBitmap = null;
            }

            _shadowBitmap = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
            _grfxShadowBitmap = Graphics.FromImage(_shadowBitmap);
        }

        private Matrix _CreateTransformMatrix()
        {
            // Convert percentage scale to actual scale.
            ImageScale scale = new ImageScale(_scale.X/100.0F, _scale.Y/100.0F);
            // Converts percent to a factor, so 50 percent becomes 0.5.
            return _CreateTransformMatrix(scale, _scaledImageBounds, Size, _angle);
        }

        /// <summary>
        /// Order matters: the image is scaled at the origin, rotated about the scaled image's
        /// center, then moved to srcBounds' position, so rotation does not shift the center. For
        /// example, a 400x300 image at 0.5 becomes 200x150 and turns about (100,75) before
        /// translation.
        /// </summary>
        private Matrix _CreateTransformMatrix(ImageScale scale, Rectangle srcBounds, Size viewportSize, float angle)
        {
            // Create the transform matrix.
            Matrix transformMatrix = new Matrix();
            transformMatrix.Scale(scale.X, scale.Y, MatrixOrder.Append);

            if (angle != 0.0F)
            {
                Point center = new Point(srcBounds.Width/2, srcBounds.Height/2);
                transformMatrix.RotateAt(angle, center, MatrixOrder.Append);
            }

            transformMatrix.Translate(srcBounds.X, srcBounds.Y, MatrixOrder.Append);
            return transformMatrix;
        }

        /// <summary>
        /// Renders the whole panel into the shadow bitmap and copies it with one DrawImage call, so
        /// the screen and the color picker see the same pixels.
        /// </summary>
        private void _Draw(Graphics grfx)
        {
            if (_image != null)
            {
                _DrawImage(_grfxShadowBitmap, this.ClientRectangle, TransformMatrix);
                grfx.DrawImage(_shadowBitmap, 0, 0, _shadowBitmap.Width, _shadowBitmap.Height);
            }
            else
            {
                _DrawNullImage(grfx);
            }
        }

        /// <summary>
        /// Fills destRect with the background color, then draws the full source image at the origin
        /// through the matrix, which supplies all scaling, rotation and position. Saving and
        /// restoring state keeps these settings and the transform out of the caller's Graphics. A
        /// null matrix draws the image at actual size at 0,0.
        /// </summary>
        private void _DrawImage(Graphics grfx, Rectangle destRect, Matrix transformMatrix)
        {
            // Save state.
            GraphicsState savedState = grfx.Save();

            // Set graphics state to a consistent value.
            grfx.PageUnit = GraphicsUnit.Pixel;
            grfx.PageScale = 1.0F;
            grfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
            grfx.PixelOffsetMode = PixelOffsetMode.HighQuality;
            grfx.SmoothingMode = SmoothingMode.HighQuality;
            grfx.ResetTransform();

            // Draw the background.
            Brush brush = new SolidBrush(_backgroundColor);
            grfx.FillRectangle(brush, destRect);
            brush.Dispose();
            brush = null;

            // Apply the transform matrix to the graphics object before drawing the image.
            if (transformMatrix != null)
            {
                grfx.Transform = transformMatrix;
            }

            // Draw the image at origin.
            grfx.DrawImage(_image, 0, 0, _image.Width, _image.Height);

            // Restore state.
            grfx.Restore(savedState);
        }

        /// <summary>
        /// Placeholder shown when no image is set, filling the whole panel.
        /// </summary>
        private void _DrawNullImage(Graphics grfx)
        {
            GraphicsState savedState = grfx.Save();
            grfx.PageUnit = GraphicsUnit.Pixel;
            grfx.PageScale = 1.0F;

            Brush textBrush = new SolidBrush(Color.Sienna);
            Brush backColorBrush = new SolidBrush(Color.BlanchedAlmond);
            Font font = new Font("Arial", 16, FontStyle.Bold);

            StringFormat stringFormat = (StringFormat) StringFormat.GenericTypographic.Clone();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;

            RectangleF destRect = new RectangleF(0.0F, 0.0F, this.Width, this.Height);
            grfx.FillRectangle(backColorBrush, 0.0F, 0.0F, destRect.Width, destRect.Height);
            grfx.DrawString("Choose\nan image", font, textBrush, destRect, stringFormat);

            textBrush.Dispose();
            backColorBrush.Dispose();
            font.Dispose();
            stringFormat.Dispose();

            textBrush = null;
            backColorBrush = null;
            font = null;
            stringFormat = null;

            grfx.Restore(savedState);
        }

        private void _FitImage()
        {
            FitVisible();
        }

        private void _InitResources()
        {
            _panImageCursor = new Cursor(GetType(), "Images.Cursors.PanImage.cur");
            _pickColorCursor = new Cursor(GetType(), "Images.Cursors.EyeDropper.cur");
        }

        /// <summary>
        /// Draws straight through a temporary Graphics instead of invalidating, so the image
        /// follows the pointer during a drag without waiting for a paint message.
        /// </summary>
        private void _MoveImage(int xOffset, int yOffset)
        {
            _scaledImageBounds.Offset(xOffset, yOffset);
            TransformMatrix = _CreateTransformMatrix();

            Graphics grfx = CreateGraphics();
            _Draw(grfx);
            grfx.Dispose();
            grfx = null;
        }

        private void _SetToolCursor()
        {
            switch (_toolMode)
            {
                case ToolMode.PanImage:
                    Cursor.Current = _panImageCursor;
                    break;
                case ToolMode.PickColor:
                    Cursor.Current = _pickColorCursor;
                    break;
                default:
                    Cursor.Current = Cursors.Default;
                    break;
            }
        }
        #endregion

        #region Properties

        private Matrix TransformMatrix
        {
            get { return _transformMatrix; }
            // Disposes the old matrix before storing the new one, so the panel owns any matrix
            // assigned here.
            set
            {
                if (_transformMatrix != null)
                {
                    _transformMatrix.Dispose();
                    _transformMatrix = null;
                }

                _transformMatrix = value;
            }
        }
        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// The _disposed flag makes repeat calls do nothing. Managed resources are released only
        /// when disposing is true, and base.Dispose runs even if a release throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (_shadowBitmap != null)
                        {
                            _shadowBitmap.Dispose();
                            _shadowBitmap = null;
                        }

                        if (_grfxShadowBitmap != null)
                        {
                            _grfxShadowBitmap.Dispose();
                            _grfxShadowBitmap = null;
                        }

                        if (_transformMatrix != null)
                        {
                            _transformMatrix.Dispose();
                            _transformMatrix = null;
                        }

                        _panImageCursor.Dispose();
                        _panImageCursor = null;

                        _pickColorCursor.Dispose();
                        _pickColorCursor = null;
                    }

                    _disposed = true;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
        #endregion
    }
}
