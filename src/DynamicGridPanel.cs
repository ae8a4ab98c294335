/*
 * A Windows Forms panel that acts as an extender provider. It gives each direct child grid
 * settings (cell X and Y, column and row spans, fill, position, size mode and absolute size), kept
 * in a hashtable keyed by the child. Every setter, and child text, removal or docking changes,
 * ends in PerformLayout and Refresh. The Layout handler then hands placement to the DynamicGrid
 * helper built in the constructor. Column and row settings live in two ArrayLists that the
 * designer edits as one ColumnRowProperties snapshot. Child size changes are not laid out here;
 * they are forwarded to subscribers of the internal ControlResized event.
 */
using de.jalveren.dynamicgridpanel.types;

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace de.jalveren.dynamicgridpanel {
    /// <summary>
    /// Each ProvideProperty name must match a public GetName/SetName pair below, because the
    /// designer finds extender accessors by that naming; renaming one side drops the property.
    /// </summary>
    [ProvideProperty("SpanX", typeof(Control))]
    [ProvideProperty("SizeMode", typeof(Control))]
    [ProvideProperty("SpanY", typeof(Control))]
    [ProvideProperty("Y", typeof(Control))]
    [ProvideProperty("X", typeof(Control))]
    [ProvideProperty("Position", typeof(Control))]
    [Designer(typeof(designer.DynamicGridDesigner))]
    [ProvideProperty("Fill", typeof(Control))]
    [ProvideProperty("AbsSize", typeof(Control))]
    public class DynamicGridPanel : Panel, IExtenderProvider, IDynamicGridPanelSize {

        internal delegate void controlResizedDelegate(Control c);
        /// <summary>
        /// Backing multicast delegate for ControlResized; it stays null until the first subscriber,
        /// which is why OnItemResized checks it before invoking.
        /// </summary>
        private controlResizedDelegate controlResizedHandlers;
        /// <summary>
        /// Raised only from OnItemResized, with the child whose size changed.
        /// </summary>
        internal event controlResizedDelegate ControlResized {
            add {
                controlResizedHandlers += value;
            }

            remove {
                controlResizedHandlers -= value;
            }
        }

        // mins
        internal int _minx = 5;
        /// <summary>
        /// Both minimums start at 5; changing them through MinX or MinY re-runs layout.
        /// </summary>
        internal int _miny = 5;

        /// <summary>
        /// Created in the constructor with a reference back to this panel, and used for both
        /// arranging and MinSize.
        /// </summary>
        private DynamicGrid _DynamicGrid;

        /// <summary>
        /// Read by layout; set through SizeAsElements, which re-lays out.
        /// </summary>
        internal bool _sizeAsElements = false;

        // colprops	
        internal ArrayList _columnProperties = new ArrayList();
        /// <summary>
        /// Hold ColumnProperty and RowProperty objects; the ColumnRow setter replaces each list
        /// whole rather than editing it.
        /// </summary>
        internal ArrayList _rowProperties = new ArrayList();

        // database holding properties from DynamicGridPanel
        private IDictionary itemProperties = new Hashtable();

        /// <summary>
        /// Wires this panel's own handlers for child add, child remove and layout, then builds the
        /// grid helper last, after the column and row lists exist.
        /// </summary>
        public DynamicGridPanel() {
            this.Layout += new LayoutEventHandler(OnLayout);
            this.ControlRemoved += new ControlEventHandler(OnControlRemoved);
            this.ControlAdded += new ControlEventHandler(OnControlAdded);

            this._rowProperties = new ArrayList();
            this._columnProperties = new ArrayList();
            this._DynamicGrid = new DynamicGrid(this);
        }

        private void OnControlAdded(object sender, ControlEventArgs e) {
            Control c = e.Control;

            // Makes the property grid re-query the extender properties, since CanExtend depends on
            // Controls membership, which just changed.
            TypeDescriptor.Refresh(c);

            e.Control.TextChanged += new EventHandler(OnTextChanged);
            e.Control.SizeChanged += new EventHandler(this.OnItemResized);
        }

        /// <summary>
        /// Unsubscribing with new delegate instances works because delegate equality compares
        /// target and method. A child's stored settings are dropped only outside design mode, so in
        /// the designer they are kept.
        /// </summary>
        private void OnControlRemoved(object sender, ControlEventArgs e) {
            Control thisControl = e.Control;
            TypeDescriptor.Refresh(thisControl);
            thisControl.TextChanged -= new EventHandler(this.OnTextChanged);
            thisControl.SizeChanged -= new EventHandler(this.OnItemResized);

            if (!this.DesignMode) {
                this.itemProperties.Remove(thisControl);
            }

            this.PerformLayout();
            this.Refresh();
        }

        private void OnItemResized(object sender, EventArgs e) {
            // Only children subscribe this handler, so the sender is a Control.
            Control c = (Control)sender;
            if (controlResizedHandlers != null)
                controlResizedHandlers(c);
        }

        internal DynamicGrid DynamicGrid {
            get {
                return this._DynamicGrid;
            }
        }

        /// <summary>
        /// Calculates the minimum size for the panel and all items within it.
        /// The main usage for this method is in combination with SizeAsElements. In this case the panels minimum
        /// is dependent on its items.
        /// </summary>
        /// <returns>An instance of <code>Size</code> containing the preferred size.</returns>
        public Size MinSize {
            // Delegates to the grid helper; this property also fulfils IDynamicGridPanelSize.
            get {
                return this._DynamicGrid.MinSize;
            }
        }

        [CategoryAttribute("DynamicGrid Container")]
        [DescriptionAttribute("Defines Column and Row properties of the panel")]
        [EditorAttribute(typeof(designer.ColumnRowUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(designer.ColumnRowPropertiesConverter))]
        public types.ColumnRowProperties ColumnRow {
            // The returned arrays are new on each call, but the ColumnProperty and RowProperty
            // objects in them are the panel's own, so changing a field on one alters the live
            // settings without triggering layout.
            get {
                ColumnProperty[] columns = null;
                RowProperty[] rows = null;

                if (this._columnProperties != null) {
                    columns = (ColumnProperty[])this._columnProperties.ToArray(typeof(ColumnProperty));
                }
                if (this._rowProperties != null) {
                    rows = (RowProperty[])this._rowProperties.ToArray(typeof(RowProperty));
                }
                return new ColumnRowProperties(rows, columns);
            }

            // Both arrays in value must be non-null, since an ArrayList cannot be built from null.
            set {
                this._columnProperties = new ArrayList(value.columns);
                this._rowProperties = new ArrayList(value.rows);

                this.PerformLayout();
                this.Refresh();
            }
        }

        /// <summary>
        /// define whether the size of the container should be adjusted to the minimum size of its elements
        /// </summary>
        [DescriptionAttribute("Set the size of the Container to the min size of its elements")]
        [CategoryAttribute("DynamicGrid Container")]
        public bool SizeAsElements {
            get {
                return this._sizeAsElements;
            }

            set {
                this._sizeAsElements = value;
                this.PerformLayout();
                this.Refresh();
            }
        }

        /// <summary>
        /// Sets the size of all columns to this, if not set by properties
        /// </summary>
        [DescriptionAttribute("Minimum size of Columns")]
        [CategoryAttribute("DynamicGrid Container")]
        public int MinX {
            get {
                return this._minx;
            }

            set {
                _minx = value;
                this.PerformLayout();
                this.Refresh();
            }
        }



        /// <summary>
        /// Sets the size of all rows to this, if not set by properties
        /// </summary>
        [DescriptionAttribute("Minimum size of Rows")]
        [CategoryAttribute("DynamicGrid Container")]
        public int MinY {
            get {
                return this._miny;
            }

            set {
                _miny = value;
                this.PerformLayout();
                this.Refresh();
            }
        }

        /// <summary>
        /// Each getter goes through GetItemProperties, so merely reading a value creates and stores
        /// a settings entry for that control.
        /// </summary>
        [DescriptionAttribute("X-Position on the grid Grid")]
        [CategoryAttribute("DynamicGrid Control")]
        public int GetX(Control control) {
            return ((DynamicGridItemProperties)this.GetItemProperties(control)).X;
        }

        // these are the extenders for child controls	
        public void SetX(Control control, int value) {

            ((DynamicGridItemProperties)this.GetItemProperties(control)).X = value;
            // Any extender change re-lays out and repaints the whole panel.
            this.PerformLayout();
            this.Refresh();
        }

        [DescriptionAttribute("Minimum size of the control")]
        [CategoryAttribute("DynamicGrid Control")]
        public Size GetAbsSize(System.Windows.Forms.Control control) {
            // Starts as the control's size at the moment its settings entry was created.
            return ((DynamicGridItemProperties)this.GetItemProperties(control)).Size;
        }

        public void SetAbsSize(System.Windows.Forms.Control control, Size value) {
            // A null control is ignored and nothing is laid out.
            if (control != null) {
                ((DynamicGridItemProperties)this.GetItemProperties(control)).Size = value;
                this.PerformLayout();
                this.Refresh();
            }
        }

        [DescriptionAttribute("Y-Position on the grid")]
        [CategoryAttribute("DynamicGrid Control")]
        public int GetY(Control control) {
            return ((DynamicGridItemProperties)this.GetItemProperties(control)).Y;
        }

        public void SetY(Control control, int value) {
            if (control != null) {
                ((DynamicGridItemProperties)this.GetItemProperties(control)).Y = value;
                this.PerformLayout();
                this.Refresh();
            }
        }

        /// <summary>
        /// DefaultValue lets the designer skip serializing the value and show it unbolded while it
        /// equals none; the same applies to the other DefaultValue attributes.
        /// </summary>
        [DescriptionAttribute("fill within the grid horizontal or/and vertical")]
        [DefaultValue(FillEnum.none)]
        [CategoryAttribute("DynamicGrid Control")]
        public FillEnum GetFill(Control control) {
            return ((DynamicGridItemProperties)this.GetItemProperties(control)).Fill;
        }

        public void SetFill(Control control, FillEnum value) {
            if (control != null) {
                ((DynamicGridItemProperties)this.GetItemProperties(control)).Fill = value;
                this.PerformLayout();
                this.Refresh();
            }
        }

        [DescriptionAttribute("the size mode")]
        [DefaultValue(SizeModeEnum.fix)]
        [CategoryAttribute("DynamicGrid Control")]
        public SizeModeEnum GetSizeMode(Control control) {
            return ((DynamicGridItemProperties)this.GetItemProperties(control)).SizeMode;
        }

        public void SetSizeMode(Control control, SizeModeEnum value) {
            if (control != null) {
                ((DynamicGridItemProperties)this.GetItemProperties(control)).SizeMode = value;
                this.PerformLayout();
                this.Refresh();
            }
        }

        [DescriptionAttribute("the position of the control")]
        [DefaultValue(PositionEnum.center)]
        [CategoryAttribute("DynamicGrid Control")]
        public PositionEnum GetPosition(Control control) {
            return ((DynamicGridItemProperties)this.GetItemProperties(control)).Position;
        }

        public void SetPosition(Control control, PositionEnum value) {
            if (control != null) {
                ((DynamicGridItemProperties)this.GetItemProperties(control)).Position = value;
                this.PerformLayout();
                this.Refresh();

            }
        }

        /// <summary>
        /// Default 0, so a span of 0 is what the designer treats as unset.
        /// </summary>
        [DescriptionAttribute("Number of columns to span")]
        [CategoryAttribute("DynamicGrid Control")]
        [DefaultValue(0)]
        public int GetSpanX(Control control) {
            return ((DynamicGridItemProperties)this.GetItemProperties(control)).SpanX;
        }

        public void SetSpanX(Control control, int value) {

            ((DynamicGridItemProperties)this.GetItemProperties(control)).SpanX = value;
            this.PerformLayout();
            this.Refresh();
        }

        [DescriptionAttribute("Number of rows to span")]
        [DefaultValue(0)]
        [CategoryAttribute("DynamicGrid Control")]
        public int GetSpanY(Control control) {
            return ((DynamicGridItemProperties)this.GetItemProperties(control)).SpanY;
        }

        public void SetSpanY(Control control, int value) {

            ((DynamicGridItemProperties)this.GetItemProperties(control)).SpanY = value;
            this.PerformLayout();
            this.Refresh();
        }

        /// <summary>
        /// Read here only by CreateItemProperties, to choose a new child's default column.
        /// </summary>
        internal Point _lastPoint;

        // events etc
        protected override void OnDockChanged(EventArgs e) {
            // Base runs first so DockChanged subscribers see the change, then the panel lays out
            // for its new bounds.
            base.OnDockChanged(e);
            this.PerformLayout();
            this.Refresh();
        }

        private void OnTextChanged(object sender, EventArgs e) {
            // Any child's text change re-lays out the whole panel.
            this.PerformLayout();
            this.Refresh();
        }

        private void OnLayout(object sender, LayoutEventArgs e) {
            // Skipped while the panel has no parent, so nothing is arranged before it is placed on
            // a form.
            if (this.Parent == null)
                return;
            // Suspending layout batches the bounds changes arrangeControls makes on children;
            // ResumeLayout then handles any pending layout once.
            this.SuspendLayout();
            this.DynamicGrid.arrangeControls();
            this.ResumeLayout();

        }

        /// <summary>
        /// Builds the default settings for a child on first access: the absolute size is copied
        /// from the control's current size. If the control already has a parent, X is set one past
        /// the last point, so a _lastPoint.X of 2 gives X = 3; otherwise X stays at the new
        /// instance's value.
        /// </summary>
        private types.DynamicGridItemProperties CreateItemProperties(Control control) {
            DynamicGridItemProperties itemProperties = new DynamicGridItemProperties();

            Size size = new Size(0, 0);
            if (control != null) {
                size = control.Size;
            }
            itemProperties.Size = size;

            if (control.Parent != null) {
                itemProperties.X = this._lastPoint.X + 1;
            }

            return itemProperties;
        }

        /// <summary>
        /// Lazy per-control lookup: a missing key yields null from the Hashtable, so an entry is
        /// created and stored once and then reused. Entries are keyed by control reference and
        /// returned as object for callers to cast.
        /// </summary>
        internal object GetItemProperties(Control control) {
            object properties = this.itemProperties[control];
            if (properties == null) {
                properties = this.CreateItemProperties(control);
                this.itemProperties[control] = properties;
            }

            return properties;
        }

        // IExtenderProvider
        bool IExtenderProvider.CanExtend(object target) {
            // Only direct children get the extender properties; controls nested inside a child
            // container do not.
            Control control = target as Control;
            return control != null && this.Controls.Contains(control);
        }
    }
}
