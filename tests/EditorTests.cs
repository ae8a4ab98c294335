/*
 * Drives ColumnRowUITypeEditor as the property grid does. EditorHost acts as both the type
 * descriptor context and the editor service. It shows the editor's dialog modally and runs each
 * test's steps from the dialog's Shown event. The steps use Find from LayoutTests to reach
 * controls by name, type into them and click buttons. The tests cover Okay returning an edited
 * copy, Cancel returning the original object, and text that is no number leaving values alone.
 * They also check that the type converters give InstanceDescriptors whose constructor calls
 * rebuild the values.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using de.jalveren.dynamicgridpanel;
using de.jalveren.dynamicgridpanel.designer;
using de.jalveren.dynamicgridpanel.types;
using Xunit;
using static DynamicGridPanelTests.LayoutTests;

namespace DynamicGridPanelTests
{
    public class EditorTests
    {
        /// <summary>
        /// The property grid's part: the context of the edited panel, and an editor service that
        /// shows the dialog modally and runs the user's steps once it is shown.
        /// </summary>
        class EditorHost : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            /// <summary>
            /// Runs once, from the dialog's Shown event.
            /// </summary>
            readonly Action<Form> steps;

            public EditorHost(object instance, Action<Form> steps)
            {
                Instance = instance;
                this.steps = steps;
            }

            public object Instance { get; }
            public IContainer Container => null;
            public PropertyDescriptor PropertyDescriptor => null;
            /// <summary>
            /// Always allows the change; OnComponentChanged has nothing to notify.
            /// </summary>
            public bool OnComponentChanging() => true;
            public void OnComponentChanged() { }
            /// <summary>
            /// Hands out only itself, as the editor service; any other service request gets null.
            /// </summary>
            public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { }

            /// <summary>
            /// An exception from the steps is captured and the dialog closed, which ends the modal
            /// loop; Throw after ShowDialog returns raises it again on the test's own call with its
            /// original stack, so a failing assert fails the test.
            /// </summary>
            public DialogResult ShowDialog(Form dialog)
            {
                ExceptionDispatchInfo error = null;
                dialog.Shown += delegate
                {
                    try { steps(dialog); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); dialog.Close(); }
                };
                // Blocks until the steps click Okay or Cancel or the dialog is closed.
                DialogResult result = dialog.ShowDialog();
                error?.Throw();
                return result;
            }
        }

        /// <summary>
        /// Passes the host as both context and service provider and returns whatever EditValue
        /// returns, the edited copy or the value passed in.
        /// </summary>
        static object Edit(DynamicGridPanel panel, object value, Action<Form> steps)
        {
            EditorHost host = new EditorHost(panel, steps);
            return new ColumnRowUITypeEditor().EditValue(host, host, value);
        }

        /// <summary>
        /// A panel outside any form with one row (weight 1, height 5) and three columns: weight 0
        /// width 10, weight 1 width 0, weight 2 width 3.
        /// </summary>
        static DynamicGridPanel Panel()
        {
            DynamicGridPanel panel = new DynamicGridPanel();
            panel.ColumnRow = new ColumnRowProperties(
                new[] { new RowProperty(1, 5) },
                new[] { new ColumnProperty(0, 10), new ColumnProperty(1, 0), new ColumnProperty(2, 3) });
            return panel;
        }

        [Fact]
        public void OkayReturnsTheEditedColumnsAndRows()
        {
            DynamicGridPanel panel = Panel();
            ColumnRowProperties result = (ColumnRowProperties)Edit(panel, panel.ColumnRow, dialog =>
            {
                // the whole grid, Okay and Cancel included, lies inside the client area
                Assert.True(Find(dialog, "DynamicGridPanel4").Bottom <= dialog.ClientSize.Height);
                ((ListBox)Find(dialog, "listBoxColumns")).SelectedIndex = 1;
                Find(dialog, "textBoxWeightX").Text = "4";
                Find(dialog, "textBoxMinWidth").Text = "25";
                ((Button)Find(dialog, "buttonAddRows")).PerformClick();
                ((Button)Find(dialog, "buttonDeleteColumns")).PerformClick();
                ((Button)Find(dialog, "buttonOkay")).PerformClick();
            });

            // After the steps, column 1 has weight 4 and width 25, the third column (weight 2,
            // width 3) is gone, and the new row has weight 0 and height 0.
            Assert.Equal(2, result.columns.Length);
            Assert.Equal(new[] { 0, 4 }, Array.ConvertAll(result.columns, c => c.WeightX));
            Assert.Equal(new[] { 10, 25 }, Array.ConvertAll(result.columns, c => c.MinWidth));
            Assert.Equal(new[] { 1, 0 }, Array.ConvertAll(result.rows, r => r.WeightY));
            Assert.Equal(new[] { 5, 0 }, Array.ConvertAll(result.rows, r => r.MinHeight));
            // the dialog edited a copy
            Assert.Equal(new[] { 0, 1, 2 }, Array.ConvertAll(panel.ColumnRow.columns, c => c.WeightX));
            Assert.Single(panel.ColumnRow.rows);

            // Assigning the returned copy is what makes the edit take effect on the panel.
            panel.ColumnRow = result;
            Assert.Equal(25, panel.ColumnRow.columns[1].MinWidth);
        }

        [Fact]
        public void CancelAndTextThatIsNoNumberKeepTheValues()
        {
            DynamicGridPanel panel = Panel();
            ColumnRowProperties value = panel.ColumnRow;
            // Cancel returns the very object passed in, even though the weight box was changed
            // first.
            object cancelled = Edit(panel, value, dialog =>
            {
                Find(dialog, "textBoxWeightX").Text = "7";
                ((Button)Find(dialog, "buttonCancel")).PerformClick();
            });
            Assert.Same(value, cancelled);

            // An empty weight box and a width box holding a word are no numbers, so after Okay
            // column 0 keeps weight 0 and width 10.
            ColumnRowProperties result = (ColumnRowProperties)Edit(panel, value, dialog =>
            {
                Find(dialog, "textBoxWeightX").Text = "";
                Find(dialog, "textBoxMinWidth").Text = "wide";
                ((Button)Find(dialog, "buttonOkay")).PerformClick();
            });
            Assert.Equal(0, result.columns[0].WeightX);
            Assert.Equal(10, result.columns[0].MinWidth);
        }

        [Fact]
        public void ConvertersDescribeTheConstructorCalls()
        {
            ColumnRowProperties columnRow = new ColumnRowProperties(
                new[] { new RowProperty(2, 30) }, new[] { new ColumnProperty(3, 40) });
            // Invoke runs the described constructor, so getting the same fields back shows the
            // descriptor rebuilds the value.
            ColumnRowProperties built = (ColumnRowProperties)Describe(columnRow).Invoke();
            Assert.Equal(30, built.rows[0].MinHeight);
            Assert.Equal(3, built.columns[0].WeightX);

            ColumnProperty column = (ColumnProperty)Describe(new ColumnProperty(3, 40)).Invoke();
            Assert.Equal(new[] { 3, 40 }, new[] { column.WeightX, column.MinWidth });

            RowProperty row = (RowProperty)Describe(new RowProperty(2, 30)).Invoke();
            Assert.Equal(new[] { 2, 30 }, new[] { row.WeightY, row.MinHeight });

            // the property grid's text stays a string
            foreach (object value in new object[] { columnRow, columnRow.columns[0], columnRow.rows[0] })
                Assert.Equal(value.ToString(), TypeDescriptor.GetConverter(value).ConvertToString(value));
        }

        /// <summary>
        /// Asks the value's converter for an InstanceDescriptor, the form in which the designer's
        /// code serializer writes a value as a constructor call.
        /// </summary>
        static InstanceDescriptor Describe(object value)
        {
            return (InstanceDescriptor)TypeDescriptor.GetConverter(value).ConvertTo(value, typeof(InstanceDescriptor));
        }
    }
}
