/*
 * Each test gets a fresh design surface with a Form root, made through the host as the example
 * does, holding a panel of two 100-px columns and two 40-px rows; Dispose tears it down
 * afterwards. The tests check that only direct children of the panel gain the grid properties.
 * They also check how resizing a child feeds AbsSize depending on Fill, and that a drop point
 * becomes the child's cell. The last test shows that removing a child keeps its settings on a
 * design surface but clears them on a panel made with new.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using de.jalveren.dynamicgridpanel;
using de.jalveren.dynamicgridpanel.types;
using Xunit;

namespace DynamicGridPanelTests
{
    /// <summary>
    /// The panel on Mono's forms-designer surface, created through the host as the example does.
    /// </summary>
    public class DesignerTests : IDisposable
    {
        /// <summary>
        /// The eight per-child properties the panel adds to its direct children, all of them
        /// expected under the "DynamicGrid Control" category.
        /// </summary>
        static readonly string[] GridProperties = { "X", "Y", "SpanX", "SpanY", "Fill", "Position", "SizeMode", "AbsSize" };

        readonly DesignSurface surface = new DesignSurface();
        readonly IDesignerHost host;
        readonly DynamicGridPanel panel;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from its own surface and
        /// panel.
        /// </summary>
        public DesignerTests()
        {
            surface.BeginLoad(typeof(Form));
            host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            panel = (DynamicGridPanel)host.CreateComponent(typeof(DynamicGridPanel));
            panel.Dock = DockStyle.Fill;
            panel.ColumnRow = new ColumnRowProperties(
                new[] { new RowProperty(0, 40), new RowProperty(0, 40) },
                new[] { new ColumnProperty(0, 100), new ColumnProperty(0, 100) });
            ((Form)host.RootComponent).Controls.Add(panel);
        }

        public void Dispose()
        {
            // Releases the surface together with the components its host created.
            surface.Dispose();
        }

        /// <summary>
        /// Made through the host so the child is sited like one dropped in the designer; the parent
        /// may be the panel or a control inside it.
        /// </summary>
        Control Child(Control parent, Type type)
        {
            Control child = (Control)host.CreateComponent(type);
            parent.Controls.Add(child);
            return child;
        }

        /// <summary>
        /// Writes through the property descriptor, as the property grid would, so the extender's
        /// setter runs instead of a direct panel call.
        /// </summary>
        static void Set(Control child, string name, object value)
        {
            TypeDescriptor.GetProperties(child)[name].SetValue(child, value);
        }

        [Fact]
        public void DirectChildrenGetTheGridPropertiesAndXMovesThem()
        {
            Control child = Child(panel, typeof(Button));
            // A TextBox inside a Panel inside the grid panel is not a direct child, so it must get
            // none of the grid properties.
            Control nested = Child(Child(panel, typeof(Panel)), typeof(TextBox));
            foreach (string name in GridProperties)
            {
                Assert.Equal("DynamicGrid Control", TypeDescriptor.GetProperties(child)[name].Category);
                Assert.Null(TypeDescriptor.GetProperties(nested)[name]);
                Assert.Null(TypeDescriptor.GetProperties(panel)[name]);
            }

            // With northwest the child's left edge lies on its cell's left edge, so Left can be
            // compared with ColumnPos[1], the left pixel of column 1.
            Set(child, "Position", PositionEnum.northwest);
            Set(child, "X", 1);
            Assert.Equal(1, panel.GetX(child));
            Assert.Equal(panel.DynamicGrid.ColumnPos[1], child.Left);
        }

        [Fact]
        public void ResizingAChildKeepsAbsSizeInStepWithItsFill()
        {
            Control child = Child(panel, typeof(Button));
            // With Fill none, both dimensions of a resize go into AbsSize.
            child.Size = new Size(50, 60);
            Assert.Equal(new Size(50, 60), panel.GetAbsSize(child));

            // the width comes from the cell, so only the height is kept
            Set(child, "Fill", FillEnum.horizontal);
            child.Size = new Size(70, 35);
            Assert.Equal(new Size(50, 35), panel.GetAbsSize(child));

            // With both, neither dimension is kept, so the 10x10 resize leaves AbsSize at 50x35.
            Set(child, "Fill", FillEnum.both);
            child.Size = new Size(10, 10);
            Assert.Equal(new Size(50, 35), panel.GetAbsSize(child));
        }

        [Fact]
        public void DroppingAChildPutsItInTheCellUnderThePointer()
        {
            // Shows the view in a real window so PointToScreen maps to the screen coordinates a
            // drop event carries.
            Form window = new Form { ClientSize = new Size(400, 300) };
            Control view = (Control)surface.View;
            view.Dock = DockStyle.Fill;
            window.Controls.Add(view);
            window.Show();
            try
            {
                Control child = Child(panel, typeof(Button));
                ((ISelectionService)surface.GetService(typeof(ISelectionService))).SetSelectedComponents(new[] { child });
                // Five pixels inside the top-left corner of cell (1, 1), turned from panel client
                // coordinates into screen coordinates because DragEventArgs holds screen points.
                Point point = panel.PointToScreen(new Point(panel.DynamicGrid.ColumnPos[1] + 5, panel.DynamicGrid.RowPos[1] + 5));

                // the host raises the panel's DragDrop, which its designer handles
                DragEventArgs drop = new DragEventArgs(new DataObject(), 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.Move);
                // OnDragDrop is protected, so it is called through reflection to raise DragDrop
                // without a real mouse drag.
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { drop });

                Assert.Equal(new Point(1, 1), new Point(panel.GetX(child), panel.GetY(child)));
            }
            finally
            {
                // Runs even when an assertion fails, so no window stays open for the next test.
                window.Close();
            }
        }

        [Fact]
        public void RemovedChildLosesItsSettingsAtRunTimeOnly()
        {
            Control child = Child(panel, typeof(Button));
            panel.SetX(child, 1);
            // On the design surface the removal leaves the child's X at 1.
            panel.Controls.Remove(child);
            Assert.Equal(1, panel.GetX(child));

            Form form = new Form();
            // A panel made with new rather than through the host; here the removal resets X to its
            // default of 0.
            DynamicGridPanel runtime = new DynamicGridPanel();
            form.Controls.Add(runtime);
            Control button = new Button();
            runtime.Controls.Add(button);
            runtime.SetX(button, 1);
            runtime.Controls.Remove(button);
            Assert.Equal(0, runtime.GetX(button));
        }
    }
}
