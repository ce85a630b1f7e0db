/*
 * Event data for a stamp picture event: the tool mode in use and a colour, which is Color.Empty
 * when the one-argument constructor is used.
 */
using System;
using System.Drawing;

namespace PictureItPostageDesigner
{
    public class StampImageEventArgs : EventArgs
    {
        private readonly ToolMode _toolMode;
        private readonly Color _color;

        public StampImageEventArgs(ToolMode toolMode) : this(toolMode, Color.Empty)
        {
        }

        public StampImageEventArgs(ToolMode toolMode, Color color)
        {
            _toolMode = toolMode;
            _color = color;
        }

        #region Public interface

        public ToolMode ToolMode
        {
            get { return _toolMode; }
        }

        public Color Color
        {
            get { return _color; }
        }
        #endregion
    }
}
