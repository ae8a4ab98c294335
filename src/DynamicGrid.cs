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
