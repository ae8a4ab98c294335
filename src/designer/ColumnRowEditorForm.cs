/*
 * Runs a modal dialog that edits a list of column properties and a list of row properties in
 * place. The caller assigns ColumnProperties and RowProperties before showing the form. On load,
 * each list box is filled with the index numbers of its entries and the first entry is selected,
 * which copies that entry's values into the text boxes. Each text change is parsed and written
 * straight back into the selected entry. Add and Delete change the list and its list box together,
 * so a list-box index always equals the list index.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace de.jalveren.dynamicgridpanel.designer
{
	public class ColumnRowEditorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOkay;
		private DynamicGridPanel DynamicGridPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonAddColumns;
		private de.jalveren.dynamicgridpanel.DynamicGridPanel DynamicGridPanel2;
		private System.Windows.Forms.Button buttonDeleteColumns;
		private de.jalveren.dynamicgridpanel.DynamicGridPanel DynamicGridPanel3;
		private System.Windows.Forms.Button buttonDeleteRows;
		private System.Windows.Forms.Button buttonAddRows;
		private de.jalveren.dynamicgridpanel.DynamicGridPanel DynamicGridPanel4;
		private de.jalveren.dynamicgridpanel.DynamicGridPanel DynamicGridPanel5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxMinWidth;
		private de.jalveren.dynamicgridpanel.DynamicGridPanel DynamicGridPanel6;
		private System.Windows.Forms.TextBox textBoxWeightY;
		private System.Windows.Forms.TextBox textBoxMinHeight;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxWeightX;

		/// <summary>
		/// The getter creates an empty list on first read, so this property never returns null. The
		/// setter keeps the reference it is given, so every edit made in the dialog lands in that
		/// same list object.
		/// </summary>
		internal ArrayList ColumnProperties 
		{
			get 
			{
				if(_columnProperties == null)
					_columnProperties = new ArrayList();
				return _columnProperties;
			}

			set 
			{
				_columnProperties = value;
			}
		}

		private ArrayList _columnProperties;

		private System.Windows.Forms.ListBox listBoxRows;
		private System.Windows.Forms.ListBox listBoxColumns;

		/// <summary>
		/// Same lazy creation and reference handling as ColumnProperties, for the row entries.
		/// </summary>
		internal ArrayList RowProperties 
		{
			get 
			{
				if(_rowProperties == null)
					_rowProperties = new ArrayList();
				return _rowProperties;
			}

			set 
			{
				_rowProperties = value;
			}
		}

		private ArrayList _rowProperties;

		private System.ComponentModel.Container components = null;

		public ColumnRowEditorForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.buttonOkay = new System.Windows.Forms.Button();
			this.DynamicGridPanel1 = new DynamicGridPanel();
			this.DynamicGridPanel6 = new de.jalveren.dynamicgridpanel.DynamicGridPanel();
			this.textBoxWeightY = new System.Windows.Forms.TextBox();
			this.textBoxMinHeight = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.listBoxRows = new System.Windows.Forms.ListBox();
			this.DynamicGridPanel5 = new de.jalveren.dynamicgridpanel.DynamicGridPanel();
			this.textBoxWeightX = new System.Windows.Forms.TextBox();
			this.textBoxMinWidth = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.listBoxColumns = new System.Windows.Forms.ListBox();
			this.DynamicGridPanel4 = new de.jalveren.dynamicgridpanel.DynamicGridPanel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.DynamicGridPanel3 = new de.jalveren.dynamicgridpanel.DynamicGridPanel();
			this.buttonDeleteRows = new System.Windows.Forms.Button();
			this.buttonAddRows = new System.Windows.Forms.Button();
			this.DynamicGridPanel2 = new de.jalveren.dynamicgridpanel.DynamicGridPanel();
			this.buttonDeleteColumns = new System.Windows.Forms.Button();
			this.buttonAddColumns = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.DynamicGridPanel1.SuspendLayout();
			this.DynamicGridPanel6.SuspendLayout();
			this.DynamicGridPanel5.SuspendLayout();
			this.DynamicGridPanel4.SuspendLayout();
			this.DynamicGridPanel3.SuspendLayout();
			this.DynamicGridPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOkay
			// 
			this.DynamicGridPanel4.SetAbsSize(this.buttonOkay, new System.Drawing.Size(75, 23));
			this.buttonOkay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOkay.Location = new System.Drawing.Point(0, 0);
			this.buttonOkay.Name = "buttonOkay";
			this.DynamicGridPanel4.SetPosition(this.buttonOkay, de.jalveren.dynamicgridpanel.types.PositionEnum.west);
			this.DynamicGridPanel4.SetSizeMode(this.buttonOkay, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.buttonOkay.TabIndex = 0;
			this.buttonOkay.Text = "Okay";
			this.DynamicGridPanel4.SetX(this.buttonOkay, 0);
			this.DynamicGridPanel4.SetY(this.buttonOkay, 0);
			this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
			// 
			// DynamicGridPanel1
			// 
			this.DynamicGridPanel1.ColumnRow = new de.jalveren.dynamicgridpanel.types.ColumnRowProperties(new de.jalveren.dynamicgridpanel.types.RowProperty[] {
																																									 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 10),
																																									 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																									 new de.jalveren.dynamicgridpanel.types.RowProperty(1, 0),
																																									 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 10),
																																									 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																									 new de.jalveren.dynamicgridpanel.types.RowProperty(1, 0),
																																									 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																									 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																									 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 10)
																																								 }, new de.jalveren.dynamicgridpanel.types.ColumnProperty[] {
																																																															  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 10),
																																																															  new de.jalveren.dynamicgridpanel.types.ColumnProperty(1, 0),
																																																															  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																															  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																															  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 10)
																																																														  });
			this.DynamicGridPanel1.Controls.Add(this.DynamicGridPanel6);
			this.DynamicGridPanel1.Controls.Add(this.DynamicGridPanel5);
			this.DynamicGridPanel1.Controls.Add(this.DynamicGridPanel4);
			this.DynamicGridPanel1.Controls.Add(this.DynamicGridPanel3);
			this.DynamicGridPanel1.Controls.Add(this.DynamicGridPanel2);
			this.DynamicGridPanel1.Controls.Add(this.label2);
			this.DynamicGridPanel1.Controls.Add(this.label1);
			this.DynamicGridPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DynamicGridPanel1.Location = new System.Drawing.Point(0, 0);
			this.DynamicGridPanel1.MinX = 5;
			this.DynamicGridPanel1.MinY = 5;
			this.DynamicGridPanel1.Name = "DynamicGridPanel1";
			this.DynamicGridPanel1.Size = new System.Drawing.Size(373, 380);
			this.DynamicGridPanel1.SizeAsElements = false;
			this.DynamicGridPanel1.TabIndex = 1;
			this.DynamicGridPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.DynamicGridPanel1_Paint);
			// 
			// DynamicGridPanel6
			// 
			this.DynamicGridPanel1.SetAbsSize(this.DynamicGridPanel6, new System.Drawing.Size(283, 147));
			this.DynamicGridPanel6.ColumnRow = new de.jalveren.dynamicgridpanel.types.ColumnRowProperties(new de.jalveren.dynamicgridpanel.types.RowProperty[] {
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(1, 0)
																																									 }, new de.jalveren.dynamicgridpanel.types.ColumnProperty[] {
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(1, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0)
																																																															  });
			this.DynamicGridPanel6.Controls.Add(this.textBoxWeightY);
			this.DynamicGridPanel6.Controls.Add(this.textBoxMinHeight);
			this.DynamicGridPanel6.Controls.Add(this.label5);
			this.DynamicGridPanel6.Controls.Add(this.label6);
			this.DynamicGridPanel6.Controls.Add(this.listBoxRows);
			this.DynamicGridPanel1.SetFill(this.DynamicGridPanel6, de.jalveren.dynamicgridpanel.types.FillEnum.both);
			this.DynamicGridPanel6.Location = new System.Drawing.Point(10, 195);
			this.DynamicGridPanel6.MinX = 5;
			this.DynamicGridPanel6.MinY = 5;
			this.DynamicGridPanel6.Name = "DynamicGridPanel6";
			this.DynamicGridPanel1.SetPosition(this.DynamicGridPanel6, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.DynamicGridPanel6.Size = new System.Drawing.Size(273, 147);
			this.DynamicGridPanel6.SizeAsElements = false;
			this.DynamicGridPanel1.SetSizeMode(this.DynamicGridPanel6, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.DynamicGridPanel6.TabIndex = 15;
			this.DynamicGridPanel1.SetX(this.DynamicGridPanel6, 1);
			this.DynamicGridPanel1.SetY(this.DynamicGridPanel6, 5);
			// 
			// textBoxWeightY
			// 
			this.DynamicGridPanel6.SetAbsSize(this.textBoxWeightY, new System.Drawing.Size(55, 20));
			this.textBoxWeightY.Location = new System.Drawing.Point(218, 0);
			this.textBoxWeightY.Name = "textBoxWeightY";
			this.DynamicGridPanel6.SetPosition(this.textBoxWeightY, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.textBoxWeightY.Size = new System.Drawing.Size(55, 20);
			this.textBoxWeightY.TabIndex = 5;
			this.textBoxWeightY.Text = "";
			this.DynamicGridPanel6.SetX(this.textBoxWeightY, 4);
			this.DynamicGridPanel6.SetY(this.textBoxWeightY, 0);
			this.textBoxWeightY.TextChanged += new System.EventHandler(this.textBoxWeightY_TextChanged);
			// 
			// textBoxMinHeight
			// 
			this.DynamicGridPanel6.SetAbsSize(this.textBoxMinHeight, new System.Drawing.Size(55, 20));
			this.textBoxMinHeight.Location = new System.Drawing.Point(218, 25);
			this.textBoxMinHeight.Name = "textBoxMinHeight";
			this.DynamicGridPanel6.SetPosition(this.textBoxMinHeight, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.textBoxMinHeight.Size = new System.Drawing.Size(55, 20);
			this.textBoxMinHeight.TabIndex = 4;
			this.textBoxMinHeight.Text = "";
			this.DynamicGridPanel6.SetX(this.textBoxMinHeight, 4);
			this.DynamicGridPanel6.SetY(this.textBoxMinHeight, 2);
			this.textBoxMinHeight.TextChanged += new System.EventHandler(this.textBoxMinHeight_TextChanged);
			// 
			// label5
			// 
			this.DynamicGridPanel6.SetAbsSize(this.label5, new System.Drawing.Size(59, 14));
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(155, 25);
			this.label5.Name = "label5";
			this.DynamicGridPanel6.SetPosition(this.label5, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.label5.Size = new System.Drawing.Size(58, 14);
			this.DynamicGridPanel6.SetSizeMode(this.label5, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.label5.TabIndex = 3;
			this.label5.Text = "MinHeight:";
			this.DynamicGridPanel6.SetX(this.label5, 2);
			this.DynamicGridPanel6.SetY(this.label5, 2);
			// 
			// label6
			// 
			this.DynamicGridPanel6.SetAbsSize(this.label6, new System.Drawing.Size(62, 14));
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(155, 0);
			this.label6.Name = "label6";
			this.DynamicGridPanel6.SetPosition(this.label6, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.label6.Size = new System.Drawing.Size(43, 14);
			this.DynamicGridPanel6.SetSizeMode(this.label6, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.label6.TabIndex = 2;
			this.label6.Text = "Weight:";
			this.DynamicGridPanel6.SetX(this.label6, 2);
			this.DynamicGridPanel6.SetY(this.label6, 0);
			// 
			// listBoxRows
			// 
			this.DynamicGridPanel6.SetAbsSize(this.listBoxRows, new System.Drawing.Size(150, 147));
			this.DynamicGridPanel6.SetFill(this.listBoxRows, de.jalveren.dynamicgridpanel.types.FillEnum.both);
			this.listBoxRows.IntegralHeight = false;
			this.listBoxRows.Location = new System.Drawing.Point(0, 0);
			this.listBoxRows.Name = "listBoxRows";
			this.DynamicGridPanel6.SetPosition(this.listBoxRows, de.jalveren.dynamicgridpanel.types.PositionEnum.north);
			this.listBoxRows.Size = new System.Drawing.Size(150, 147);
			this.DynamicGridPanel6.SetSizeMode(this.listBoxRows, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.DynamicGridPanel6.SetSpanY(this.listBoxRows, 2);
			this.listBoxRows.TabIndex = 1;
			this.DynamicGridPanel6.SetX(this.listBoxRows, 0);
			this.DynamicGridPanel6.SetY(this.listBoxRows, 0);
			this.listBoxRows.SelectedIndexChanged += new System.EventHandler(this.listBoxRows_SelectedIndexChanged);
			// 
			// DynamicGridPanel5
			// 
			this.DynamicGridPanel1.SetAbsSize(this.DynamicGridPanel5, new System.Drawing.Size(315, 152));
			this.DynamicGridPanel5.ColumnRow = new de.jalveren.dynamicgridpanel.types.ColumnRowProperties(new de.jalveren.dynamicgridpanel.types.RowProperty[] {
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(1, 0)
																																									 }, new de.jalveren.dynamicgridpanel.types.ColumnProperty[] {
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(1, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0)
																																																															  });
			this.DynamicGridPanel5.Controls.Add(this.textBoxWeightX);
			this.DynamicGridPanel5.Controls.Add(this.textBoxMinWidth);
			this.DynamicGridPanel5.Controls.Add(this.label4);
			this.DynamicGridPanel5.Controls.Add(this.label3);
			this.DynamicGridPanel5.Controls.Add(this.listBoxColumns);
			this.DynamicGridPanel1.SetFill(this.DynamicGridPanel5, de.jalveren.dynamicgridpanel.types.FillEnum.both);
			this.DynamicGridPanel5.Location = new System.Drawing.Point(10, 24);
			this.DynamicGridPanel5.MinX = 5;
			this.DynamicGridPanel5.MinY = 5;
			this.DynamicGridPanel5.Name = "DynamicGridPanel5";
			this.DynamicGridPanel1.SetPosition(this.DynamicGridPanel5, de.jalveren.dynamicgridpanel.types.PositionEnum.center);
			this.DynamicGridPanel5.Size = new System.Drawing.Size(273, 147);
			this.DynamicGridPanel5.SizeAsElements = false;
			this.DynamicGridPanel1.SetSizeMode(this.DynamicGridPanel5, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.DynamicGridPanel5.TabIndex = 14;
			this.DynamicGridPanel1.SetX(this.DynamicGridPanel5, 1);
			this.DynamicGridPanel1.SetY(this.DynamicGridPanel5, 2);
			// 
			// textBoxWeightX
			// 
			this.DynamicGridPanel5.SetAbsSize(this.textBoxWeightX, new System.Drawing.Size(55, 20));
			this.textBoxWeightX.Location = new System.Drawing.Point(218, 0);
			this.textBoxWeightX.Name = "textBoxWeightX";
			this.DynamicGridPanel5.SetPosition(this.textBoxWeightX, de.jalveren.dynamicgridpanel.types.PositionEnum.north);
			this.textBoxWeightX.Size = new System.Drawing.Size(55, 20);
			this.textBoxWeightX.TabIndex = 6;
			this.textBoxWeightX.Text = "";
			this.DynamicGridPanel5.SetX(this.textBoxWeightX, 4);
			this.DynamicGridPanel5.SetY(this.textBoxWeightX, 0);
			this.textBoxWeightX.TextChanged += new System.EventHandler(this.textBoxWeightX_TextChanged);
			// 
			// textBoxMinWidth
			// 
			this.DynamicGridPanel5.SetAbsSize(this.textBoxMinWidth, new System.Drawing.Size(55, 20));
			this.textBoxMinWidth.Location = new System.Drawing.Point(218, 25);
			this.textBoxMinWidth.Name = "textBoxMinWidth";
			this.DynamicGridPanel5.SetPosition(this.textBoxMinWidth, de.jalveren.dynamicgridpanel.types.PositionEnum.north);
			this.textBoxMinWidth.Size = new System.Drawing.Size(55, 20);
			this.textBoxMinWidth.TabIndex = 5;
			this.textBoxMinWidth.Text = "";
			this.DynamicGridPanel5.SetX(this.textBoxMinWidth, 4);
			this.DynamicGridPanel5.SetY(this.textBoxMinWidth, 2);
			this.textBoxMinWidth.TextChanged += new System.EventHandler(this.textBoxMinWidth_TextChanged);
			// 
			// label4
			// 
			this.DynamicGridPanel5.SetAbsSize(this.label4, new System.Drawing.Size(61, 14));
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(158, 25);
			this.label4.Name = "label4";
			this.DynamicGridPanel5.SetPosition(this.label4, de.jalveren.dynamicgridpanel.types.PositionEnum.north);
			this.label4.Size = new System.Drawing.Size(55, 14);
			this.DynamicGridPanel5.SetSizeMode(this.label4, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.label4.TabIndex = 3;
			this.label4.Text = "MinWidth:";
			this.DynamicGridPanel5.SetX(this.label4, 2);
			this.DynamicGridPanel5.SetY(this.label4, 2);
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// label3
			// 
			this.DynamicGridPanel5.SetAbsSize(this.label3, new System.Drawing.Size(62, 14));
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(158, 0);
			this.label3.Name = "label3";
			this.DynamicGridPanel5.SetPosition(this.label3, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.label3.Size = new System.Drawing.Size(43, 14);
			this.DynamicGridPanel5.SetSizeMode(this.label3, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.label3.TabIndex = 2;
			this.label3.Text = "Weight:";
			this.DynamicGridPanel5.SetX(this.label3, 2);
			this.DynamicGridPanel5.SetY(this.label3, 0);
			// 
			// listBoxColumns
			// 
			this.DynamicGridPanel5.SetAbsSize(this.listBoxColumns, new System.Drawing.Size(150, 147));
			this.DynamicGridPanel5.SetFill(this.listBoxColumns, de.jalveren.dynamicgridpanel.types.FillEnum.both);
			this.listBoxColumns.IntegralHeight = false;
			this.listBoxColumns.Location = new System.Drawing.Point(0, 0);
			this.listBoxColumns.Name = "listBoxColumns";
			this.DynamicGridPanel5.SetPosition(this.listBoxColumns, de.jalveren.dynamicgridpanel.types.PositionEnum.north);
			this.listBoxColumns.Size = new System.Drawing.Size(153, 147);
			this.DynamicGridPanel5.SetSizeMode(this.listBoxColumns, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.DynamicGridPanel5.SetSpanY(this.listBoxColumns, 2);
			this.listBoxColumns.TabIndex = 1;
			this.DynamicGridPanel5.SetX(this.listBoxColumns, 0);
			this.DynamicGridPanel5.SetY(this.listBoxColumns, 0);
			this.listBoxColumns.SelectedIndexChanged += new System.EventHandler(this.listBoxColumns_SelectedIndexChanged);
			// 
			// DynamicGridPanel4
			// 
			this.DynamicGridPanel1.SetAbsSize(this.DynamicGridPanel4, new System.Drawing.Size(200, 23));
			this.DynamicGridPanel4.ColumnRow = new de.jalveren.dynamicgridpanel.types.ColumnRowProperties(new de.jalveren.dynamicgridpanel.types.RowProperty[] {
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0)
																																									 }, new de.jalveren.dynamicgridpanel.types.ColumnProperty[] {
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(1, 0)
																																																															  });
			this.DynamicGridPanel4.Controls.Add(this.buttonOkay);
			this.DynamicGridPanel4.Controls.Add(this.buttonCancel);
			this.DynamicGridPanel1.SetFill(this.DynamicGridPanel4, de.jalveren.dynamicgridpanel.types.FillEnum.horizontal);
			this.DynamicGridPanel4.Location = new System.Drawing.Point(10, 347);
			this.DynamicGridPanel4.MinX = 5;
			this.DynamicGridPanel4.MinY = 5;
			this.DynamicGridPanel4.Name = "DynamicGridPanel4";
			this.DynamicGridPanel1.SetPosition(this.DynamicGridPanel4, de.jalveren.dynamicgridpanel.types.PositionEnum.center);
			this.DynamicGridPanel4.Size = new System.Drawing.Size(353, 23);
			this.DynamicGridPanel4.SizeAsElements = false;
			this.DynamicGridPanel1.SetSizeMode(this.DynamicGridPanel4, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.DynamicGridPanel1.SetSpanX(this.DynamicGridPanel4, 2);
			this.DynamicGridPanel4.TabIndex = 13;
			this.DynamicGridPanel1.SetX(this.DynamicGridPanel4, 1);
			this.DynamicGridPanel1.SetY(this.DynamicGridPanel4, 7);
			this.DynamicGridPanel4.Paint += new System.Windows.Forms.PaintEventHandler(this.DynamicGridPanel4_Paint);
			// 
			// buttonCancel
			// 
			this.DynamicGridPanel4.SetAbsSize(this.buttonCancel, new System.Drawing.Size(75, 23));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(278, 0);
			this.buttonCancel.Name = "buttonCancel";
			this.DynamicGridPanel4.SetPosition(this.buttonCancel, de.jalveren.dynamicgridpanel.types.PositionEnum.east);
			this.DynamicGridPanel4.SetSizeMode(this.buttonCancel, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.DynamicGridPanel4.SetX(this.buttonCancel, 1);
			this.DynamicGridPanel4.SetY(this.buttonCancel, 0);
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DynamicGridPanel3
			// 
			this.DynamicGridPanel1.SetAbsSize(this.DynamicGridPanel3, new System.Drawing.Size(75, 51));
			this.DynamicGridPanel3.ColumnRow = new de.jalveren.dynamicgridpanel.types.ColumnRowProperties(new de.jalveren.dynamicgridpanel.types.RowProperty[] {
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0)
																																									 }, new de.jalveren.dynamicgridpanel.types.ColumnProperty[] {
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0)
																																																															  });
			this.DynamicGridPanel3.Controls.Add(this.buttonDeleteRows);
			this.DynamicGridPanel3.Controls.Add(this.buttonAddRows);
			this.DynamicGridPanel3.Location = new System.Drawing.Point(288, 195);
			this.DynamicGridPanel3.MinX = 0;
			this.DynamicGridPanel3.MinY = 5;
			this.DynamicGridPanel3.Name = "DynamicGridPanel3";
			this.DynamicGridPanel1.SetPosition(this.DynamicGridPanel3, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.DynamicGridPanel3.Size = new System.Drawing.Size(75, 51);
			this.DynamicGridPanel3.SizeAsElements = false;
			this.DynamicGridPanel1.SetSizeMode(this.DynamicGridPanel3, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.DynamicGridPanel3.TabIndex = 12;
			this.DynamicGridPanel1.SetX(this.DynamicGridPanel3, 3);
			this.DynamicGridPanel1.SetY(this.DynamicGridPanel3, 5);
			// 
			// buttonDeleteRows
			// 
			this.DynamicGridPanel3.SetAbsSize(this.buttonDeleteRows, new System.Drawing.Size(75, 23));
			this.DynamicGridPanel3.SetFill(this.buttonDeleteRows, de.jalveren.dynamicgridpanel.types.FillEnum.horizontal);
			this.buttonDeleteRows.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDeleteRows.Location = new System.Drawing.Point(0, 28);
			this.buttonDeleteRows.Name = "buttonDeleteRows";
			this.DynamicGridPanel3.SetPosition(this.buttonDeleteRows, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.DynamicGridPanel3.SetSizeMode(this.buttonDeleteRows, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.buttonDeleteRows.TabIndex = 10;
			this.buttonDeleteRows.Text = "Delete";
			this.DynamicGridPanel3.SetX(this.buttonDeleteRows, 1);
			this.DynamicGridPanel3.SetY(this.buttonDeleteRows, 2);
			this.buttonDeleteRows.Click += new System.EventHandler(this.buttonDeleteRows_Click);
			// 
			// buttonAddRows
			// 
			this.DynamicGridPanel3.SetAbsSize(this.buttonAddRows, new System.Drawing.Size(75, 23));
			this.DynamicGridPanel3.SetFill(this.buttonAddRows, de.jalveren.dynamicgridpanel.types.FillEnum.horizontal);
			this.buttonAddRows.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonAddRows.Location = new System.Drawing.Point(0, 0);
			this.buttonAddRows.Name = "buttonAddRows";
			this.DynamicGridPanel3.SetPosition(this.buttonAddRows, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.DynamicGridPanel3.SetSizeMode(this.buttonAddRows, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.buttonAddRows.TabIndex = 6;
			this.buttonAddRows.Text = "Add";
			this.DynamicGridPanel3.SetX(this.buttonAddRows, 1);
			this.DynamicGridPanel3.SetY(this.buttonAddRows, 0);
			this.buttonAddRows.Click += new System.EventHandler(this.buttonAddRows_Click);
			// 
			// DynamicGridPanel2
			// 
			this.DynamicGridPanel1.SetAbsSize(this.DynamicGridPanel2, new System.Drawing.Size(75, 51));
			this.DynamicGridPanel2.ColumnRow = new de.jalveren.dynamicgridpanel.types.ColumnRowProperties(new de.jalveren.dynamicgridpanel.types.RowProperty[] {
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0),
																																										 new de.jalveren.dynamicgridpanel.types.RowProperty(0, 0)
																																									 }, new de.jalveren.dynamicgridpanel.types.ColumnProperty[] {
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0),
																																																																  new de.jalveren.dynamicgridpanel.types.ColumnProperty(0, 0)
																																																															  });
			this.DynamicGridPanel2.Controls.Add(this.buttonDeleteColumns);
			this.DynamicGridPanel2.Controls.Add(this.buttonAddColumns);
			this.DynamicGridPanel2.Location = new System.Drawing.Point(288, 24);
			this.DynamicGridPanel2.MinX = 0;
			this.DynamicGridPanel2.MinY = 5;
			this.DynamicGridPanel2.Name = "DynamicGridPanel2";
			this.DynamicGridPanel1.SetPosition(this.DynamicGridPanel2, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.DynamicGridPanel2.Size = new System.Drawing.Size(75, 51);
			this.DynamicGridPanel2.SizeAsElements = false;
			this.DynamicGridPanel1.SetSizeMode(this.DynamicGridPanel2, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.DynamicGridPanel2.TabIndex = 11;
			this.DynamicGridPanel1.SetX(this.DynamicGridPanel2, 3);
			this.DynamicGridPanel1.SetY(this.DynamicGridPanel2, 2);
			// 
			// buttonDeleteColumns
			// 
			this.DynamicGridPanel2.SetAbsSize(this.buttonDeleteColumns, new System.Drawing.Size(75, 23));
			this.DynamicGridPanel2.SetFill(this.buttonDeleteColumns, de.jalveren.dynamicgridpanel.types.FillEnum.horizontal);
			this.buttonDeleteColumns.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDeleteColumns.Location = new System.Drawing.Point(0, 28);
			this.buttonDeleteColumns.Name = "buttonDeleteColumns";
			this.DynamicGridPanel2.SetPosition(this.buttonDeleteColumns, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.DynamicGridPanel2.SetSizeMode(this.buttonDeleteColumns, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.buttonDeleteColumns.TabIndex = 10;
			this.buttonDeleteColumns.Text = "Delete";
			this.DynamicGridPanel2.SetX(this.buttonDeleteColumns, 1);
			this.DynamicGridPanel2.SetY(this.buttonDeleteColumns, 2);
			this.buttonDeleteColumns.Click += new System.EventHandler(this.buttonDeleteColumns_Click);
			// 
			// buttonAddColumns
			// 
			this.DynamicGridPanel2.SetAbsSize(this.buttonAddColumns, new System.Drawing.Size(75, 23));
			this.DynamicGridPanel2.SetFill(this.buttonAddColumns, de.jalveren.dynamicgridpanel.types.FillEnum.horizontal);
			this.buttonAddColumns.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonAddColumns.Location = new System.Drawing.Point(0, 0);
			this.buttonAddColumns.Name = "buttonAddColumns";
			this.DynamicGridPanel2.SetPosition(this.buttonAddColumns, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.DynamicGridPanel2.SetSizeMode(this.buttonAddColumns, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.buttonAddColumns.TabIndex = 6;
			this.buttonAddColumns.Text = "Add";
			this.DynamicGridPanel2.SetX(this.buttonAddColumns, 1);
			this.DynamicGridPanel2.SetY(this.buttonAddColumns, 0);
			this.buttonAddColumns.Click += new System.EventHandler(this.buttonAddColumns_Click);
			// 
			// label2
			// 
			this.DynamicGridPanel1.SetAbsSize(this.label2, new System.Drawing.Size(46, 14));
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(10, 10);
			this.label2.Name = "label2";
			this.DynamicGridPanel1.SetPosition(this.label2, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.label2.Size = new System.Drawing.Size(52, 14);
			this.DynamicGridPanel1.SetSizeMode(this.label2, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.label2.TabIndex = 4;
			this.label2.Text = "Columns:";
			this.DynamicGridPanel1.SetX(this.label2, 1);
			this.DynamicGridPanel1.SetY(this.label2, 1);
			// 
			// label1
			// 
			this.DynamicGridPanel1.SetAbsSize(this.label1, new System.Drawing.Size(38, 14));
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(10, 181);
			this.label1.Name = "label1";
			this.DynamicGridPanel1.SetPosition(this.label1, de.jalveren.dynamicgridpanel.types.PositionEnum.northwest);
			this.label1.Size = new System.Drawing.Size(36, 14);
			this.DynamicGridPanel1.SetSizeMode(this.label1, de.jalveren.dynamicgridpanel.types.SizeModeEnum.contents);
			this.label1.TabIndex = 3;
			this.label1.Text = "Rows:";
			this.DynamicGridPanel1.SetX(this.label1, 1);
			this.DynamicGridPanel1.SetY(this.label1, 4);
			// 
			// ColumnRowEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(373, 380);
			this.ControlBox = false;
			this.Controls.Add(this.DynamicGridPanel1);
			this.Name = "ColumnRowEditorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Row/Column Properties-Editor";
			this.Load += new System.EventHandler(this.EditorForm_Load);
			this.DynamicGridPanel1.ResumeLayout(false);
			this.DynamicGridPanel6.ResumeLayout(false);
			this.DynamicGridPanel5.ResumeLayout(false);
			this.DynamicGridPanel4.ResumeLayout(false);
			this.DynamicGridPanel3.ResumeLayout(false);
			this.DynamicGridPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The null checks below always pass because the getters create lists. Setting
		/// SelectedIndex to 0 raises SelectedIndexChanged, which fills both text boxes for entry 0.
		/// </summary>
		private void EditorForm_Load(object sender, System.EventArgs e)
		{
			// Nun wird die Größe des Client-Bereichs, den das Grid füllt, auf die
			// minimal benötigte Größe gesetzt.

			this.ClientSize = this.DynamicGridPanel1.MinSize;

			if(ColumnProperties != null && ColumnProperties.Count > 0)
			{
				for(int i=0; i<ColumnProperties.Count; i++)
					this.listBoxColumns.Items.Add(i.ToString());

				// WeightX is set while nothing is selected yet. Its TextChanged handler sees
				// SelectedIndex -1 and stores nothing.
				types.ColumnProperty columnProperty = (types.ColumnProperty)ColumnProperties[0];
				this.textBoxWeightX.Text = columnProperty.WeightX.ToString();

				listBoxColumns.SelectedIndex=0;
			}

			if(RowProperties != null && RowProperties.Count > 0)
			{
				for(int i=0; i<RowProperties.Count; i++)
					this.listBoxRows.Items.Add(i.ToString());
			
				types.RowProperty rowProperty = (types.RowProperty)RowProperties[0];
				this.textBoxWeightY.Text = rowProperty.WeightY.ToString();

				listBoxRows.SelectedIndex=0;
			}
		}

		/// <summary>
		/// The values are already stored in the lists by the TextChanged handlers, so Okay only
		/// reports the result.
		/// </summary>
		private void buttonOkay_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The selected list-box index is used directly as the index into the list. Setting the
		/// text raises TextChanged, which writes the same values back.
		/// </summary>
		private void listBoxColumns_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_columnProperties!=null && listBoxColumns.SelectedIndex > -1)
			{
				this.textBoxMinWidth.Text=((types.ColumnProperty)_columnProperties[listBoxColumns.SelectedIndex]).MinWidth.ToString();
				this.textBoxWeightX.Text=((types.ColumnProperty)_columnProperties[listBoxColumns.SelectedIndex]).WeightX.ToString();
			}
		}

		private void listBoxRows_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_rowProperties!=null && listBoxRows.SelectedIndex > -1)
			{
				this.textBoxMinHeight.Text=((types.RowProperty)_rowProperties[listBoxRows.SelectedIndex]).MinHeight.ToString();
				this.textBoxWeightY.Text=((types.RowProperty)_rowProperties[listBoxRows.SelectedIndex]).WeightY.ToString();
			}
		}

		/// <summary>
		/// Cancel does not undo anything. Edits already made to the lists remain whichever button
		/// closed the dialog.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// The new entry starts at (0, 0). Its label is the item count before the add, so with 3
		/// columns the new item reads "3", matching its list index. The selection is not changed.
		/// </summary>
		private void buttonAddColumns_Click(object sender, System.EventArgs e)
		{
			this.ColumnProperties.Add(new types.ColumnProperty(0,0));
			this.listBoxColumns.Items.Add(this.listBoxColumns.Items.Count.ToString());
		}

		private void buttonAddRows_Click(object sender, System.EventArgs e)
		{
			this.RowProperties.Add(new types.RowProperty(0,0));
			this.listBoxRows.Items.Add(this.listBoxRows.Items.Count.ToString());
		}

		private void DynamicGridPanel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// The value is stored only when a row is selected and the whole text parses as an int. For
		/// example, "12" sets WeightY to 12, while "", "1.5" or "12a" leave the stored value
		/// unchanged.
		/// </summary>
		private void textBoxWeightY_TextChanged(object sender, System.EventArgs e)
		{
			int value;
			if(RowProperties != null && RowProperties.Count > 0 && listBoxRows.SelectedIndex>-1 && int.TryParse(this.textBoxWeightY.Text, out value))
			{	
				((types.RowProperty)_rowProperties[listBoxRows.SelectedIndex]).WeightY = value;
			}
		}

		private void textBoxMinHeight_TextChanged(object sender, System.EventArgs e)
		{
			int value;
			if(RowProperties != null && RowProperties.Count > 0 && listBoxRows.SelectedIndex>-1 && int.TryParse(this.textBoxMinHeight.Text, out value))
			{
				((types.RowProperty)_rowProperties[listBoxRows.SelectedIndex]).MinHeight = value;
			}
		}

		private void textBoxWeightX_TextChanged(object sender, System.EventArgs e)
		{
			int value;
			if(ColumnProperties != null && ColumnProperties.Count > 0 && listBoxColumns.SelectedIndex>-1 && int.TryParse(this.textBoxWeightX.Text, out value))
			{
				((types.ColumnProperty)_columnProperties[listBoxColumns.SelectedIndex]).WeightX = value;
			}
		}

		private void textBoxMinWidth_TextChanged(object sender, System.EventArgs e)
		{
			int value;
			if(ColumnProperties != null && ColumnProperties.Count > 0 && listBoxColumns.SelectedIndex>-1 && int.TryParse(this.textBoxMinWidth.Text, out value))
			{
				((types.ColumnProperty)_columnProperties[listBoxColumns.SelectedIndex]).MinWidth = value;
			}
		}

		private void DynamicGridPanel4_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// The last entry is removed, not the selected one. The index comes from the list-box
		/// count, which equals the list count, so with 4 columns both remove index 3. Nothing
		/// happens on an empty list.
		/// </summary>
		private void buttonDeleteColumns_Click(object sender, System.EventArgs e)
		{
			if(ColumnProperties != null && ColumnProperties.Count > 0)
			{
				int index=this.listBoxColumns.Items.Count-1;

				this.listBoxColumns.Items.RemoveAt(index);
				this._columnProperties.RemoveAt(index);				
			}
		}

		/// <summary>
		/// Same as column deletion: with 2 rows, index 1 is removed from both the list box and the
		/// list.
		/// </summary>
		private void buttonDeleteRows_Click(object sender, System.EventArgs e)
		{
			if(RowProperties != null && RowProperties.Count > 0)
			{
				int index=this.listBoxRows.Items.Count-1;

				this.listBoxRows.Items.RemoveAt(index);
				this._rowProperties.RemoveAt(index);	
			}		
		}

		private void label4_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
