using System;
using System.Windows.Forms;
using System.Drawing;
using de.jalveren.dynamicgridpanel.utility;
using de.jalveren.dynamicgridpanel.types;

namespace de.jalveren.dynamicgridpanel
{
    /// <summary>
    /// Layout engine that arranges the controls of a DynamicGridPanel in a grid.
    /// </summary>
    public partial class DynamicGrid
    {
        private int _xlimit, _ylimit;
        private int[] xpos, ypos, amaxwidth, amaxheight;
        private Size _minsize;
        private DynamicGridPanel _panel;
        private int fillrestx, fillresty, sumweightx, sumweighty;

        public DynamicGrid(DynamicGridPanel panel)
        {
            _panel = panel;
            _minsize = new Size(0, -1);
        }

        // minimal size of panel
        public Size MinSize
        {
            get
            {
                // A height of -1 marks the size as not yet computed, which triggers a layout pass.
                if (_minsize.Height == -1)
                    arrangeControls();

                return _minsize;
            }
        }
        // Positions on x-axis of columns
        public int[] ColumnPos
        {
            get
            {
                // The column positions are computed lazily on first access.
                if (xpos == null)
                {
                    arrangeControls();
                }
                return xpos;
            }
        }
        // Positions on y-axis of rows
        public int[] RowPos
        {
            get
            {
                if (ypos == null)
                    arrangeControls();

                return ypos;
            }
        }

        // Horizontal space that wasn't used due to remainder of width / nColumns having a remainder
        public int FreeSpaceX
        {
            get
            {
                // Any positive weight hands the remaining space to the weighted columns, so
                // nothing is reported as free.
                if (sumweightx > 0)
                    return 0;
                else
                    return fillrestx;
            }
        }
        public int FreeSpaceY
        {
            get
            {
                if (sumweighty > 0)
                    return 0;
                else
                    return fillresty;
            }
        }

        /// <summary>
        /// compute columns and rows from the column/row properties and the children, share out
        /// the free space by weight, then position the controls
        /// </summary>
        internal void arrangeControls()
        {
            int ncols = Math.Max(_panel._columnProperties.Count, 1);
            int nrows = Math.Max(_panel._rowProperties.Count, 1);
            DynamicGridItemProperties[] items = new DynamicGridItemProperties[_panel.Controls.Count];
            Size[] sizes = new Size[items.Length];

            for (int i = 0; i < items.Length; i++)
            {
                Control c = _panel.Controls[i];
                items[i] = (DynamicGridItemProperties)_panel.GetItemProperties(c);
                ncols = Math.Max(ncols, items[i].X + 1);
                nrows = Math.Max(nrows, items[i].Y + 1);
                // the size a child needs, taken as positionControls sizes it
                sizes[i] = items[i].SizeMode == SizeModeEnum.contents ? GetPreferredSize(c) : items[i].Size;
            }

            int[] widths = new int[ncols], weightsx = new int[ncols];
            for (int i = 0; i < ncols; i++)
            {
                ColumnProperty cp = i < _panel._columnProperties.Count ? (ColumnProperty)_panel._columnProperties[i] : new ColumnProperty(0, 0);
                widths[i] = cp.MinWidth > 0 ? cp.MinWidth : _panel._minx;
                weightsx[i] = cp.WeightX;
            }
            int[] heights = new int[nrows], weightsy = new int[nrows];
            for (int i = 0; i < nrows; i++)
            {
                RowProperty rp = i < _panel._rowProperties.Count ? (RowProperty)_panel._rowProperties[i] : new RowProperty(0, 0);
                heights[i] = rp.MinHeight > 0 ? rp.MinHeight : _panel._miny;
                weightsy[i] = rp.WeightY;
            }

            // children in a single column (row) widen it first, then spanning children widen the
            // last column (row) of their span by what the spanned columns (rows) lack
            Point last = new Point(-1, -1);
            for (int pass = 0; pass < 2; pass++)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    last.X = Math.Max(last.X, widen(widths, items[i].X, items[i].SpanX, sizes[i].Width, pass));
                    last.Y = Math.Max(last.Y, widen(heights, items[i].Y, items[i].SpanY, sizes[i].Height, pass));
                }
            }
            _panel._lastPoint = last;

            _minsize = new Size(sum(widths), sum(heights));
            if (_panel._sizeAsElements)
                _panel.Size = _minsize;

            xpos = share(widths, weightsx, _panel.ClientSize.Width - _minsize.Width, out sumweightx, out fillrestx);
            ypos = share(heights, weightsy, _panel.ClientSize.Height - _minsize.Height, out sumweighty, out fillresty);
            amaxwidth = widths;
            amaxheight = heights;
            _xlimit = xpos[ncols - 1] + widths[ncols - 1];
            _ylimit = ypos[nrows - 1] + heights[nrows - 1];

            positionControls();
        }

        /// <summary>
        /// Widens the last of the lines start..start+span (cut at the last line) so that together
        /// they hold need; pass 0 takes only unspanned children, pass 1 only spanning ones.
        /// Returns the last line the child occupies.
        /// </summary>
        private static int widen(int[] lines, int start, int span, int need, int pass)
        {
            int end = Math.Min(start + span, lines.Length - 1);
            if ((end > start) == (pass == 1))
            {
                int have = 0;
                for (int i = start; i <= end; i++)
                    have += lines[i];
                if (need > have)
                    lines[end] += need - have;
            }
            return end;
        }

        private static int sum(int[] values)
        {
            int total = 0;
            foreach (int v in values)
                total += v;
            return total;
        }

        /// <summary>
        /// Shares the free space out to the lines, by weight or, with no weights, evenly; returns
        /// the start of each line. With weights the remainder goes to the first weighted line,
        /// without it is kept in rest.
        /// </summary>
        private static int[] share(int[] lines, int[] weights, int free, out int sumweight, out int rest)
        {
            int[] pos = new int[lines.Length];
            free = Math.Max(free, 0);
            sumweight = sum(weights);
            rest = free;
            for (int i = 0; i < lines.Length; i++)
            {
                int part = sumweight > 0 ? free * weights[i] / sumweight : free / lines.Length;
                lines[i] += part;
                rest -= part;
            }
            if (sumweight > 0)
            {
                lines[Array.FindIndex(weights, w => w > 0)] += rest;
                rest = 0;
            }
            for (int i = 1; i < lines.Length; i++)
                pos[i] = pos[i - 1] + lines[i - 1];
            return pos;
        }

        /// <summary>
        /// position the controls
        /// </summary>
        private void positionControls()
        {
            DynamicGridItemProperties idg;
            int right, bottom;
            Size size;
            int offx, offy;

            foreach (Control c in _panel.Controls)
            {
                c.SuspendLayout();
                idg = (DynamicGridItemProperties)_panel.GetItemProperties(c);
                right = 0;
                bottom = 0;

                // A control whose span reaches the last column ends at _xlimit instead of the next
                // column line; e.g. with 4 columns, X=1 and SpanX=1 end at xpos[3], while X=2 and
                // SpanX=1 end at _xlimit.
                if (idg.X + idg.SpanX < amaxwidth.Length - 1)
                {
                    right = xpos[idg.X + 1 + idg.SpanX];
                }
                else
                {
                    right = _xlimit;
                }

                // Same rule for rows: a span reaching the last row ends at _ylimit.
                if (idg.Y + idg.SpanY < amaxheight.Length - 1)
                {
                    bottom = ypos[idg.Y + 1 + idg.SpanY];
                }
                else
                {
                    bottom = _ylimit;
                }

                // Set absolute control sizes
                if (idg.SizeMode == SizeModeEnum.contents)
                {
                    size = GetPreferredSize(c);
                    c.Width = size.Width;
                    c.Height = size.Height;
                }
                else
                {
                    c.Width = idg.Size.Width;
                    c.Height = idg.Size.Height;
                }

                // adapt to packing
                if ((idg.Fill == FillEnum.horizontal) || (idg.Fill == FillEnum.both))
                {
                    c.Width = right - xpos[idg.X];
                }
                if (idg.Fill == FillEnum.vertical || idg.Fill == FillEnum.both)
                {
                    c.Height = bottom - ypos[idg.Y];
                }

                // adapt to alignment
                offx = 0;
                offy = 0;

                // Northwest and any unlisted position keep offset 0, the top-left corner of the
                // cell.
                switch (idg.Position)
                {

                    case PositionEnum.north:
                        {
                            // Centering uses integer division on both halves; e.g. a cell 101 wide
                            // and a control 40 wide gives 50 - 20 = 30.
                            offx = ((right - xpos[idg.X]) / 2 - c.Width / 2);
                            break;
                        }
                    case PositionEnum.northeast:
                        {
                            // An offset can become negative when the control is larger than its
                            // cells, placing it left of or above the cell origin.
                            offx = ((right - xpos[idg.X]) - c.Width);
                            break;
                        }
                    case PositionEnum.east:
                        {
                            offx = ((right - xpos[idg.X]) - c.Width);
                            offy = ((bottom - ypos[idg.Y]) / 2 - c.Height / 2);
                            break;
                        }
                    case PositionEnum.southeast:
                        {
                            offx = ((right - xpos[idg.X]) - c.Width);
                            offy = ((bottom - ypos[idg.Y]) - c.Height);
                            break;
                        }
                    case PositionEnum.south:
                        {
                            offx = ((right - xpos[idg.X]) / 2 - c.Width / 2);
                            offy = ((bottom - ypos[idg.Y]) - c.Height);
                            break;
                        }
                    case PositionEnum.southwest:
                        {
                            offy = ((bottom - ypos[idg.Y]) - c.Height);
                            break;
                        }
                    case PositionEnum.west:
                        {
                            offy = ((bottom - ypos[idg.Y]) / 2 - c.Height / 2);
                            break;
                        }
                    case PositionEnum.center:
                        {
                            offx = ((right - xpos[idg.X]) / 2 - c.Width / 2);
                            offy = ((bottom - ypos[idg.Y]) / 2 - c.Height / 2);
                            break;
                        }
                }

                c.Top = ypos[idg.Y] + offy;
                c.Left = xpos[idg.X] + offx;
                c.ResumeLayout();
            }
        }

        /// <summary>
        /// Fetch the size that a control needs to draw itself optimally. In most cases this is
        /// simply its Size property, with two exceptions.
        /// <list type="bullet">
        /// <item>
        /// <term>DynamicGridPanel</term>
        /// <description>If the control is a panel, the desired size is equal to the calculated MinSize.</description>
        /// </item>
        /// <item>
        /// <term>Button, TextBox, Label</term>
        /// <description>For "primitive" controls we calculate dynamically the size to provide optimal rendering, minimal padding. So a button will for example always display its whole text and have minimal margin between the text and the frame.</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="control">Control whose size will be calculated</param>
        /// <returns></returns>
        public Size GetPreferredSize(Control control)
        {
            Type t = control.GetType();
            DynamicGridItemProperties idg;

            // dynamically calculated
            if (!control.HasChildren)
            {
                if (t == typeof(Button))
                    return Utility.GetButtonPreferredSize(control);
                if (t == typeof(TextBox))
                    return Utility.GetTextBoxPreferredSize(control);
                if (t == typeof(Label) || t == typeof(LinkLabel))
                    return Utility.GetLabelPreferredSize(control);
            }
            // child panels 
            if (t == typeof(DynamicGridPanel))
                return ((DynamicGridPanel)control).MinSize;

            // is set via AbsSize Property
            idg = (DynamicGridItemProperties)_panel.GetItemProperties(control);
            return idg.Size;
        }
    }
}
