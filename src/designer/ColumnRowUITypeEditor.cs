using System;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using de.jalveren.dynamicgridpanel.types;

namespace de.jalveren.dynamicgridpanel.designer
{
    /// <summary>
    /// Editor class for Columns and Rows configuration.
    /// </summary>
    public class ColumnRowUITypeEditor : UITypeEditor
    {
        private IWindowsFormsEditorService edSvc = null;

        public ColumnRowUITypeEditor() : base() { }

        /// <summary>
        /// Redifine the UI Behaviour for the Columns+Rows property,
        /// offer a dialog in which the user can configure a panels columns and rows.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null)
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (edSvc != null)
                {
                    ColumnRowEditorForm dlg = new ColumnRowEditorForm();
                    // context.Instance is assumed to be a DynamicGridPanel; any other instance
                    // throws on this cast.
                    DynamicGridPanel panel = (DynamicGridPanel)context.Instance;

                    // get editable clone
                    ColumnRowProperties properties = (ColumnRowProperties)panel.ColumnRow.Clone();

                    dlg.ColumnProperties = new ArrayList(properties.columns);
                    dlg.RowProperties = new ArrayList(properties.rows);

                    // Only OK builds a new ColumnRowProperties; otherwise the original value is
                    // returned unchanged.
                    if (edSvc.ShowDialog(dlg) == DialogResult.OK)
                        value = new ColumnRowProperties((RowProperty[]) dlg.RowProperties.ToArray(typeof(RowProperty)), (ColumnProperty[])dlg.ColumnProperties.ToArray(typeof(ColumnProperty)));
                }
            }

            return value;
        }

        /// <summary>
        /// Redefine the Style of the UI Editor, use a modal dialog
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // The modal dialog is offered only when an instance is being edited; otherwise the
            // base style applies.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }

    }
}
