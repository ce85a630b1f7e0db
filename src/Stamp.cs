/*
 * A control that paints a stamp: a coloured card with the postage in a text strip, and a
 * StampImagePanel child that shows and handles the picture. Picture settings, scaling and colour
 * picking go straight to the panel, while background colour, text colour and postage are kept here
 * and cause a repaint. LargeSize and the orientation fix the control's size. Each size change lays
 * the panel out again at 5:4 or 4:5 inside a margin and repaints. GetFinalImage comes from the
 * panel alone, not from this control's painting.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PictureItPostageDesigner
{
    public abstract class Stamp : UserControl
    {
        private readonly StampOrientation _orientation;
        private readonly StampImagePanel _stampImagePanel;

        private Color                      _backgroundColor;
        private bool                       _largeSize;
        private uint                       _postage;
        private Color                      _textColor;

        protected Stamp(StampOrientation orientation)
        {
            _orientation = orientation;
            _backgroundColor = Color.White;
            _postage = 0;
            _textColor = Color.Black;

            // Created before LargeSize is set: setting Size raises OnSizeChanged, whose layout
            // works on this panel and would fail on a null field.
            _stampImagePanel = new StampImagePanel(orientation);
            LargeSize = true;
            Controls.Add(_stampImagePanel);
        }

        #region Public interface

        /// <summary>
        /// Handlers are attached to the panel itself; the stamp never raises this event.
        /// </summary>
        public event StampImageEventHandler ColorSelect
        {
            add { _stampImagePanel.ColorSelect += value; }
            remove { _stampImagePanel.ColorSelect -= value; }
        }

        public float Angle
        {
            get { return _stampImagePanel.Angle; }
            set { _stampImagePanel.Angle = value; }
        }

        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
                _stampImagePanel.BackgroundColor = value;
                // Invalidate(true) also repaints the picture panel, which was just given the same
                // colour. Postage and TextColor change only what OnPaint draws here, so they
                // invalidate this control alone.
                Invalidate(true);
            }
        }

        public Image Image
        {
            get { return _stampImagePanel.Image; }
            set { _stampImagePanel.SetImage(value); }
        }

        public Rectangle ImageBounds
        {
            get { return _stampImagePanel.ImageBounds; }
            set { _stampImagePanel.ImageBounds = value; }
        }

        // The designer's size, or the smaller size of the order preview.
        public bool LargeSize
        {
            get { return _largeSize; }
            set
            {
                _largeSize = value;

                // Large is 324 x 201 and small 216 x 134, two thirds of it in each direction;
                // portrait swaps width and height, so a large portrait stamp is 201 x 324.
                Size size = _largeSize ? new Size(324, 201) : new Size(216, 134);
                Size = (_orientation == StampOrientation.Landscape) ? size : new Size(size.Height, size.Width);
            }
        }

        public int MaximumImageScale
        {
            set { _stampImagePanel.MaximumScale = value; }
        }

        public int MinimumImageScale
        {
            get { return _stampImagePanel.MinimumScale; }
        }

        public StampOrientation Orientation
        {
            get { return _orientation; }
        }

        // In cents.
        public uint Postage
        {
            get { return _postage; }
            set
            {
                _postage = value;
                Invalidate();
            }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set
            {
                _textColor = value;
                Invalidate();
            }
        }

        public void FitExact()
        {
            _stampImagePanel.FitExact();
        }

        public Image GetFinalImage(ImageFormat imageFormat)
        {
            return _stampImagePanel.GetFinalImage(imageFormat);
        }

        public int GetImageScale()
        {
            return _stampImagePanel.GetScale();
        }

        public void SetImageScale(int scale, ScaleAnchor scaleAnchor)
        {
            _stampImagePanel.SetScale(new ImageScale(scale, scale), scaleAnchor);
        }
        #endregion

        #region Event handling

        protected override void OnPaint(PaintEventArgs pea)
        {
            base.OnPaint(pea);

            Graphics grfx = pea.Graphics;
            Rectangle panelBounds = _stampImagePanel.Bounds;

            // The postage value goes beside the picture on a landscape stamp and below it on a portrait one.
            Rectangle textBounds;
            // For a large landscape stamp the panel ends at x 238 (see _LayoutImagePanel), leaving
            // a strip 86 wide and 201 high on the right. A large portrait stamp gets a strip 201
            // wide and 86 high starting at y 238.
            if (_orientation == StampOrientation.Landscape)
            {
                textBounds = new Rectangle(panelBounds.Right, 0, Width - panelBounds.Right, Height);
            }
            else
            {
                textBounds = new Rectangle(0, panelBounds.Bottom, Width, Height - panelBounds.Bottom);
            }

            Brush backgroundBrush = new SolidBrush(_backgroundColor);
            Brush textBrush = new SolidBrush(_textColor);
            // The font height is a quarter of the strip's shorter side, in pixels: 86 / 4 = 21.5
            // for either large stamp.
            Font font = new Font("Arial", Math.Min(textBounds.Width, textBounds.Height)/4.0F, FontStyle.Bold,
                                 GraphicsUnit.Pixel);

            StringFormat stringFormat = (StringFormat) StringFormat.GenericTypographic.Clone();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;

            grfx.FillRectangle(backgroundBrush, ClientRectangle);
            grfx.DrawString(_FormatPostage(), font, textBrush, textBounds, stringFormat);

            backgroundBrush.Dispose();
            textBrush.Dispose();
            font.Dispose();
            stringFormat.Dispose();
        }

        protected override void OnSizeChanged(EventArgs ea)
        {
            base.OnSizeChanged(ea);

            // The panel's bounds depend on this control's size, so they are recomputed on every
            // resize, including the one that LargeSize causes.
            _LayoutImagePanel();
            Invalidate();
        }
        #endregion

        #region Private implementation

        private string _FormatPostage()
        {
            // Below a dollar the value shows as cents with the cent sign: 37 gives 37¢, and 0
            // gives 0¢.
            if (_postage < 100)
            {
                return _postage + "\u00A2";
            }

            // From 100 cents up it shows dollars and two-digit cents: 100 gives $1.00 and 1205
            // gives $12.05, with {1:00} padding 5 cents to 05.
            return String.Format("${0}.{1:00}", _postage/100, _postage%100);
        }

        // Places the picture panel at the shape of the final image (450 x 360 or 360 x 450), inside a margin.
        private void _LayoutImagePanel()
        {
            Rectangle bounds = Rectangle.Empty;

            if (_orientation == StampOrientation.Landscape)
            {
                int margin = Height/25;
                // Rounding the height down to a multiple of 4 makes height/4*5 exact, so the panel
                // keeps 5:4. For a large landscape stamp, 201 high: the margin is 201/25 = 8, the
                // height is (201-16)/4*4 = 184 and the width is 230, placed at (8, 8).
                bounds.Height = (Height - 2*margin)/4*4;
                bounds.Width = bounds.Height/4*5;
                bounds.X = margin;
                bounds.Y = (Height - bounds.Height)/2;
            }
            else
            {
                int margin = Width/25;
                // Portrait mirrors this on the width. A large portrait stamp, 201 wide, gets a 184
                // x 230 panel at (8, 8): the width is centred and the height starts at the margin.
                bounds.Width = (Width - 2*margin)/4*4;
                bounds.Height = bounds.Width/4*5;
                bounds.X = (Width - bounds.Width)/2;
                bounds.Y = margin;
            }

            // StampImagePanel takes its bounds from PreferredBounds only.
            _stampImagePanel.PreferredBounds = bounds;
            _stampImagePanel.Bounds = bounds;
        }
        #endregion
    }
}
