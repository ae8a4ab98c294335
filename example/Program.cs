/*
 * Hosts a DynamicGridPanel on a DesignSurface whose root is a Form, fills it with a label, a text
 * box and a button in a three-row, two-column grid, and shows the surface's view in a window
 * beside a PropertyGrid. Every component is made through the designer host, so it is sited on the
 * surface. The selection service links the two halves: each selection change hands the primary
 * selection to the grid.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using de.jalveren.dynamicgridpanel;
using de.jalveren.dynamicgridpanel.types;

namespace DynamicGridPanelExample
{
    /// <summary>
    /// Plays the forms designer's part for the library: a DynamicGridPanel on Mono's design
    /// surface, beside a property grid that shows the selected component.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            DesignSurface surface = new DesignSurface();
            // BeginLoad creates the Form root component, so the host's RootComponent read below
            // exists only after this call.
            surface.BeginLoad(typeof(Form));
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            Form root = (Form)host.RootComponent;
            root.ClientSize = new Size(400, 300);

            DynamicGridPanel panel = (DynamicGridPanel)host.CreateComponent(typeof(DynamicGridPanel));
            panel.Dock = DockStyle.Fill;
            // Rows come first: two fixed 30-px rows with weight 0, then a weight-1 row that takes
            // the leftover height; the 80-px first column is fixed and the weight-1 second column
            // takes the rest of the width.
            panel.ColumnRow = new ColumnRowProperties(
                new[] { new RowProperty(0, 30), new RowProperty(0, 30), new RowProperty(1, 0) },
                new[] { new ColumnProperty(0, 80), new ColumnProperty(1, 0) });
            root.Controls.Add(panel);

            Control label = Add(host, panel, typeof(Label), "Name:", 0, 0);
            panel.SetSizeMode(label, SizeModeEnum.contents);
            panel.SetPosition(label, PositionEnum.west);
            Control textBox = Add(host, panel, typeof(TextBox), "", 1, 0);
            panel.SetFill(textBox, FillEnum.horizontal);
            Control button = Add(host, panel, typeof(Button), "Okay", 1, 1);
            panel.SetSizeMode(button, SizeModeEnum.contents);
            panel.SetPosition(button, PositionEnum.east);

            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Right, Width = 280 };
            ISelectionService selection = (ISelectionService)surface.GetService(typeof(ISelectionService));
            // Selecting the panel right after the handler is attached makes the grid start out
            // showing the panel.
            selection.SelectionChanged += delegate { grid.SelectedObject = selection.PrimarySelection; };
            selection.SetSelectedComponents(new[] { panel });

            Control view = (Control)surface.View;
            // The Fill-docked view takes whatever space the 280-px right-docked grid leaves.
            view.Dock = DockStyle.Fill;
            Form window = new Form { Text = "DynamicGridPanel example", ClientSize = new Size(760, 600) };
            window.Controls.Add(view);
            window.Controls.Add(grid);
            Application.Run(window);
        }

        /// <summary>
        /// Creates a control of the given type through the host, puts it in the panel, then sets
        /// its cell: x is the column and y is the row.
        /// </summary>
        static Control Add(IDesignerHost host, DynamicGridPanel panel, Type type, string text, int x, int y)
        {
            Control control = (Control)host.CreateComponent(type);
            control.Text = text;
            panel.Controls.Add(control);
            panel.SetX(control, x);
            panel.SetY(control, y);
            return control;
        }
    }
}
