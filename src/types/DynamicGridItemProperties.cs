using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms.Design;

namespace de.jalveren.dynamicgridpanel.types
{
    /// <summary>
    /// Container class for layout information associated with a control inside a DynamicGridPanel.
    /// </summary>
    internal class DynamicGridItemProperties
    {
        /// <summary>
        /// Cell coordinates and spans are stored as given; they are not checked against the grid
        /// bounds here.
        /// </summary>
        private int x, y, spanx, spany;
        private FillEnum fill;
        private Size size;
        private SizeModeEnum sizemode;
        private PositionEnum position;

        // Cell X-coordinate of the control
        internal int X
        {
            get { return x; }
            set { x = value; }
        }
        // Cell Y-coordinate of the control
        internal int Y
        {
            get { return y; }
            set { y = value; }
        }
        // Horizontal span 
        internal int SpanX
        {
            get { return spanx; }
            set { spanx = value; }
        }
        // Vertical span
        internal int SpanY
        {
            get { return spany; }
            set { spany = value; }
        }
        // Absolute dimensions of the control
        internal Size Size
        {
            get { return size; }
            set { size = value; }
        }
        // fill type property
        internal FillEnum Fill
        {
            get { return fill; }
            set { fill = value; }
        }
        // sizing type property
        internal SizeModeEnum SizeMode
        {
            get { return sizemode; }
            set { sizemode = value; }
        }
        // position type property
        internal PositionEnum Position
        {
            get { return position; }
            set { position = value; }
        }

    }
}
