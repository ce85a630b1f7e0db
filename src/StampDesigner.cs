/*
 * Keeps a landscape and a portrait stamp in step, so the user can switch orientation and keep the
 * design. Colours, picture, postage and maximum scale are set on both stamps, while angle, scale
 * and the values read back come from the current stamp only. Orientation chooses the current stamp
 * and shows only that one, starting from landscape. A colour picked on either stamp's picture sets
 * the background of both and raises BackgroundColorChanged. Dispose only unhooks those colour
 * handlers.
 */
using System;
using System.Drawing;

namespace PictureItPostageDesigner
{
    public class StampDesigner : IDisposable
    {
        public event EventHandler BackgroundColorChanged;

        private readonly LandscapeStamp _landscapeStamp;
        private readonly PortraitStamp _portraitStamp;

        private Stamp                      _currentStamp;
        private bool                       _disposed;

        public StampDesigner(LandscapeStamp landscapeStamp, PortraitStamp portraitStamp)
        {
            _disposed = false;

            _landscapeStamp = landscapeStamp;
            _portraitStamp = portraitStamp;
            // Landscape is current from the start, but the stamps' visibility is set only when
            // Orientation is assigned.
            _currentStamp = _landscapeStamp;

            _landscapeStamp.ColorSelect += new StampImageEventHandler(Stamp_ColorSelect);
            _portraitStamp.ColorSelect += new StampImageEventHandler(Stamp_ColorSelect);
        }

        #region Public interface

        /// <summary>
        /// Angle is kept per stamp: after a switch of orientation this reads and sets the other
        /// stamp's own angle.
        /// </summary>
        public float Angle
        {
            get { return _currentStamp.Angle; }
            set { _currentStamp.Angle = value; }
        }

        public Color BackgroundColor
        {
            // Both stamps always receive the same colour, so reading the current one is enough.
            get { return _currentStamp.BackgroundColor; }
            set
            {
                _landscapeStamp.BackgroundColor = value;
                _portraitStamp.BackgroundColor = value;
            }
        }

        public Stamp CurrentStamp
        {
            get { return _currentStamp; }
        }

        // Both stamps show the same picture, so switching orientation keeps it.
        public Image Image
        {
            set
            {
                _landscapeStamp.Image = value;
                _portraitStamp.Image = value;
            }
        }

        // Must be set before a picture: the stamps cap every fit at it.
        public int MaximumImageScale
        {
            set
            {
                _landscapeStamp.MaximumImageScale = value;
                _portraitStamp.MaximumImageScale = value;
            }
        }

        public int MinimumImageScale
        {
            get { return _currentStamp.MinimumImageScale; }
        }

        public StampOrientation Orientation
        {
            get { return _currentStamp.Orientation; }
            set
            {
                // Any value other than Landscape makes the portrait stamp current.
                _currentStamp = (value == StampOrientation.Landscape) ? (Stamp) _landscapeStamp : _portraitStamp;

                _landscapeStamp.Visible = (value == StampOrientation.Landscape);
                _portraitStamp.Visible = (value == StampOrientation.Portrait);
            }
        }

        public Product Product
        {
            set
            {
                // ItemValue in dollars becomes whole cents, and the cast drops any fraction: 0.37
                // gives 37, and so does 0.375. A negative or too large value throws
                // OverflowException, and a null Product throws, in both cases before either stamp
                // changes.
                uint postage = (uint) (value.ItemValue*100M);

                _landscapeStamp.Postage = postage;
                _portraitStamp.Postage = postage;
            }
        }

        public Color TextColor
        {
            get { return _currentStamp.TextColor; }
            set
            {
                _landscapeStamp.TextColor = value;
                _portraitStamp.TextColor = value;
            }
        }

        /// <summary>
        /// Like Angle, the scale belongs to the current stamp only.
        /// </summary>
        public int GetImageScale()
        {
            return _currentStamp.GetImageScale();
        }

        public void SetImageScale(int scale, ScaleAnchor scaleAnchor)
        {
            _currentStamp.SetImageScale(scale, scaleAnchor);
        }
        #endregion

        #region Event handling

        protected virtual void OnBackgroundColorChanged(EventArgs ea)
        {
            if (BackgroundColorChanged != null)
            {
                BackgroundColorChanged(this, ea);
            }
        }

        // A right-click on the picture picks the background colour.
        private void Stamp_ColorSelect(object sender, StampImageEventArgs siea)
        {
            // Going through the property colours both stamps, not only the one clicked, before
            // listeners are told.
            BackgroundColor = siea.Color;
            OnBackgroundColorChanged(EventArgs.Empty);
        }
        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            if (!_disposed)
            {
                // A new delegate for the same method and target equals the one added in the
                // constructor, so this removes that one.
                _landscapeStamp.ColorSelect -= new StampImageEventHandler(Stamp_ColorSelect);
                _portraitStamp.ColorSelect -= new StampImageEventHandler(Stamp_ColorSelect);

                // Later calls do nothing; the stamps themselves are not disposed here.
                _disposed = true;
            }
        }
        #endregion
    }
}
