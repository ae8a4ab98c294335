/*
 * Design-time support for a DynamicGridPanel: it draws the grid lines, assigns a grid cell to
 * controls dropped on the panel, and copies a child's new size back into its AbsSize property when
 * the child is resized. Initialize must run before the other members, because it stores the panel
 * and subscribes to its ControlResized event; Dispose later unsubscribes through that same field.
 * All three features read column and row starts from panel.DynamicGrid, whose getters lay the grid
 * out first if no positions exist yet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using de.jalveren.dynamicgridpanel.types;

namespace de.jalveren.dynamicgridpanel.designer
{
    /// <summary>
    /// Designer class for a DynamicGridPanel.
    /// This class provides dynamic behaviour for the control at design time.
    /// </summary>
    public class DynamicGridDesigner : ParentControlDesigner
    {
        /// <summary>
        /// Set in Initialize; every other member dereferences it.
        /// </summary>
        DynamicGridPanel panel;

        public DynamicGridDesigner()
            : base()
        {
        }

        /// <summary>
        /// Dispose the designer, unregister event handlers.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // unregister event handler
            panel.ControlResized -= new DynamicGridPanel.controlResizedDelegate(panel_ControlResized);
        }

        /// <summary>
        /// Initialize designer, register event handlers.
        /// </summary>
        /// <param name="component"></param>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            panel = (DynamicGridPanel)this.Control;

            // register event handlers
            panel.ControlResized += new DynamicGridPanel.controlResizedDelegate(panel_ControlResized);
        }

        /// <summary>
        /// Paint design-time borders of rows and columns.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintAdornments(PaintEventArgs e)
        {
            // Each entry of ColumnPos and RowPos is the start of a line, so one dashed line is
            // drawn at the left edge of every column and the top edge of every row, across the
            // whole control; no line is drawn at the far right or bottom edge.
            Graphics g = this.Control.CreateGraphics();
            Pen blackpen = new Pen(Color.Black);
            blackpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            for (int i = 0; i < panel.DynamicGrid.ColumnPos.Length; i++)
                g.DrawLine(blackpen, panel.DynamicGrid.ColumnPos[i], 0, panel.DynamicGrid.ColumnPos[i], this.Control.Size.Height);
            for (int i = 0; i < panel.DynamicGrid.RowPos.Length; i++)
                g.DrawLine(blackpen, 0, panel.DynamicGrid.RowPos[i], this.Control.Size.Width, panel.DynamicGrid.RowPos[i]);
            blackpen.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Update positions of dropped controls.
        /// </summary>
        /// <param name="de"></param>
        protected override void OnDragDrop(DragEventArgs de)
        {

            Control control = null;
            IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));

            // determine cell position ie x,y
            Point p = panel.PointToClient(new Point(de.X, de.Y));

            // -1 remains only if the point lies before the first column or row start. Example:
            // with ColumnPos {0, 100, 250}, p.X 120 gives x 1 because 100 <= 120 < 250, and p.X
            // 300 lies past the last start, so x becomes 2.
            int x = -1;
            int y = -1;
            // x-axis
            for (int i = 0; i < panel.DynamicGrid.ColumnPos.Length - 1; i++)
            {
                if ((panel.DynamicGrid.ColumnPos[i] <= p.X) && (p.X < panel.DynamicGrid.ColumnPos[i + 1]))
                {
                    x = i;
                }
            }
            if (p.X >= panel.DynamicGrid.ColumnPos[panel.DynamicGrid.ColumnPos.Length - 1])
                x = panel.DynamicGrid.ColumnPos.Length - 1;

            // y-axis
            for (int i = 0; i < panel.DynamicGrid.RowPos.Length - 1; i++)
            {
                if ((panel.DynamicGrid.RowPos[i] <= p.Y) && 
                    (p.Y < panel.DynamicGrid.RowPos[i + 1]))
                    y = i;                
            }
            if (p.Y >= panel.DynamicGrid.RowPos[panel.DynamicGrid.RowPos.Length - 1])
                y = panel.DynamicGrid.RowPos.Length - 1;

            // The cell is computed before the base drop handling, from the grid as it was laid out
            // before the drop; the dropped controls are then taken from the current selection.
            base.OnDragDrop(de);
            if ((GetService(typeof(ISelectionService)) is ISelectionService ss) && (host != null))
            {
                ICollection selection = ss.GetSelectedComponents();
                foreach (Object obj in selection)
                {
                    control = obj as Control;
                    if (control != null)
                    {
                        // Every selected control gets the same cell x, y, set through the X and Y
                        // properties found by name.
                        PropertyDescriptor pdX = TypeDescriptor.GetProperties(control)["X"];
                        PropertyDescriptor pdY = TypeDescriptor.GetProperties(control)["Y"];

                        // set property
                        pdX.SetValue(control, x);
                        pdY.SetValue(control, y);
                    }
                }
                    // redraw
                    this.Control.PerformLayout();
                    this.Control.Refresh();
            }
        }

        /// <summary>
        /// Update Size and AbsSize dynamically if control was resized.
        /// </summary>
        /// <param name="c"></param>
        void panel_ControlResized(Control c)
        {
            if (c != null)
            {
                // A control that lacks either property is left alone.
                PropertyDescriptor psizeProp = TypeDescriptor.GetProperties(c)["AbsSize"];
                PropertyDescriptor pFillProp = TypeDescriptor.GetProperties(c)["Fill"];

                if ((pFillProp == null) || (psizeProp == null))
                    return;


                FillEnum value = (FillEnum)pFillProp.GetValue(c);
                Size absSize = (Size)psizeProp.GetValue(c);
                // With Fill both, positionControls sizes the control from its cell on both axes,
                // so nothing is stored. Otherwise a filled axis keeps its AbsSize value and an
                // unfilled axis takes the control's current size; for example, Fill horizontal
                // with AbsSize 80x20 and the control now at 200x35 stores 80x35.
                if (value != FillEnum.both)
                {
                    Size newSize = new Size();
                    switch (value)
                    {
                        case FillEnum.horizontal:
                            {
                                newSize = new Size(absSize.Width, c.Size.Height);
                                // The property is written only when the size differs, so an
                                // unchanged size triggers no property change.
                                if (!newSize.Equals(absSize)) psizeProp.SetValue(c, newSize);
                                break;
                            }
                        case FillEnum.vertical:
                            {
                                newSize = new Size(c.Size.Width, absSize.Height);
                                if (!newSize.Equals(absSize)) psizeProp.SetValue(c, newSize);
                                break;
                            }
                        case FillEnum.none:
                            {
                                newSize = new Size(c.Size.Width, c.Size.Height);
                                if (!newSize.Equals(absSize)) psizeProp.SetValue(c, newSize);
                                break;
                            }
                    }

                    // redraw
                    panel.PerformLayout();
                    // The panel is laid out and repainted so the grid reflects the stored size.
                    panel.Refresh();
                }
            }
        }

    }
}
