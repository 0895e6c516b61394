/*
 * Demonstrates two plan controls side by side: PlanControlArray1 keeps PlanObject instances in
 * named layers, and PlanControlDB1 keeps layer and object rows in its own DataSet, whose T_OBJECT
 * table is also shown in a grid. The "Common properties" controls send each setting to both plans,
 * so the two always share zoom, grid, read-only state and selection mode. Each plan's selection
 * and move events go through toEventLogArray or toEventLogDB into one shared log list. Painting
 * radio buttons switch the plans between their own drawing and the external Painting and
 * ObjectPainting handlers, and clicking any of them calls buttonRefresh_Click. Both save handlers
 * copy the selected rectangle, or the whole plan when nothing is selected, from whichever plan the
 * sender belongs to.
 */
namespace PlanDemoApplication
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using Galrivia.Plan;

	/// <summary>
	/// Demo application for PlanControl's 
	/// contains two controls - PlanControlArray and PlanControlDB
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.GroupBox groupBoxSelectMode;
		private System.Windows.Forms.RadioButton radioButtonMultiSelect;
		private System.Windows.Forms.RadioButton radioButtonSingleSelect;
		private System.Windows.Forms.RadioButton radioButtonSelectNone;
		private System.Windows.Forms.CheckBox checkBoxGridAlign;
		private System.Windows.Forms.CheckBox checkBoxReadOnly;
		private System.Windows.Forms.NumericUpDown numericUpDownZoom;
		private System.Windows.Forms.GroupBox groupBoxGrid;
		private System.Windows.Forms.CheckBox checkBoxGridVisible;
		private System.Windows.Forms.NumericUpDown numericUpDownGridY;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDownGridX;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.StatusStrip statusStrip1;
		/// <summary>
		/// Plan whose objects are rows of dataViewObject; its dataSet also supplies the T_OBJECT
		/// table that the grid is bound to.
		/// </summary>
		private PlanControlDB PlanControlDB1;
		private System.Windows.Forms.Button buttonDeleteSelected;
		private GroupBox groupBoxEventsLog;
		private ListBox listBoxEventLog;
		private LinkLabel linkLabelEventLogClear;
		/// <summary>
		/// Plan whose objects are PlanObject instances; buttonAdd_Click puts them in the layer
		/// named "CELL".
		/// </summary>
		private PlanControlArray PlanControlArray1;
		private Button buttonAddDB;
		/// <summary>
		/// Bound to T_OBJECT in the constructor; buttonFindDB_Click reads its current row through
		/// the binding context.
		/// </summary>
		private DataGridView dataGridViewObject;
		private GroupBox groupBoxDB;
		private CheckBox checkBoxAutoRefreshDB;
		private Button buttonRefresh;
		private Button buttonDeleteSelectedDB;
		private GroupBox groupBoxArray;
		private GroupBox groupBoxCommon;
        private Button buttonFindDB;
        private Button buttonSaveToGraphics;
        private Button buttonSaveToGraphicsDB;
        private Button buttonSaveToFileDB;
        private Button buttonSaveToFile;
        /// <summary>
        /// Named DEMO_COLUMN in InitializeComponent and added to T_OBJECT by the constructor;
        /// buttonAddDB_Click fills it and the DB painting mode 1 prints it.
        /// </summary>
        private System.Data.DataColumn dataColumnDemo;
        /// <summary>
        /// The painting handlers index these images from 0 to 9 by the first digit of an object ID,
        /// and use index 10 for a selected row in DB painting mode 2.
        /// </summary>
        private ImageList imageList1;
        /// <summary>
        /// Second external mode for the DB plan: draws images instead of ellipses with text.
        /// </summary>
        private RadioButton radioButtonExternalPaintingDB_2;
        /// <summary>
        /// First external mode for the DB plan: draws ellipses with the DEMO_COLUMN text.
        /// </summary>
        private RadioButton radioButtonExternalPaintingDB_1;
        /// <summary>
        /// When checked, both DB painting handlers return at once and the control paints by itself.
        /// </summary>
        private RadioButton radioButtonInternalPaintingDB;
        private RadioButton radioButtonExternalPainting;
        /// <summary>
        /// When checked, both Array painting handlers return at once and the control paints by
        /// itself.
        /// </summary>
        private RadioButton radioButtonInternalPainting;
        /// <summary>
        /// Shows the mouse position over either plan, converted back to unzoomed plan units.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabel1;
        //===========================================
        private System.ComponentModel.IContainer components;

		//-------------------------------------------
		public Form1()
		{
			// Must come first, because it creates PlanControlDB1, dataColumnDemo and the grid used
			// below.
			InitializeComponent();

            // The extra column is added before the grid binds, so the grid shows it and the
            // painting code can read DEMO_COLUMN.
            PlanControlDB1.dataSet.Tables["T_OBJECT"].Columns.Add(dataColumnDemo);
            // Rows come from "Add object": under Mono a grid that also offers a row of its own for
            // adding shows the last added row as that empty one.
            dataGridViewObject.AllowUserToAddRows = false;
            // The grid is bound to the table itself, so rows added or deleted through
            // dataViewObject show up in it.
            dataGridViewObject.DataSource = PlanControlDB1.dataSet.Tables["T_OBJECT"];
            // Sets both captions to their starting counts; the add and delete handlers refresh
            // them later.
            groupBoxArrayCaption();
            groupBoxDBCaption();
        }
        //-------------------------------------------
        protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call; a finalizer call must not touch
			// other managed objects.
			if( disposing )
			{
				if (components != null) 
				{
					// components owns imageList1, so the images are released here.
					components.Dispose();
				}
			}
			// The base form disposes the child controls and the window handle.
			base.Dispose( disposing );
		}
        //-------------------------------------------
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.groupBoxSelectMode = new System.Windows.Forms.GroupBox();
            this.radioButtonSingleSelect = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectNone = new System.Windows.Forms.RadioButton();
            this.radioButtonMultiSelect = new System.Windows.Forms.RadioButton();
            this.checkBoxReadOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxGridAlign = new System.Windows.Forms.CheckBox();
            this.numericUpDownZoom = new System.Windows.Forms.NumericUpDown();
            this.groupBoxGrid = new System.Windows.Forms.GroupBox();
            this.numericUpDownGridY = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownGridX = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxGridVisible = new System.Windows.Forms.CheckBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonDeleteSelected = new System.Windows.Forms.Button();
            this.groupBoxEventsLog = new System.Windows.Forms.GroupBox();
            this.linkLabelEventLogClear = new System.Windows.Forms.LinkLabel();
            this.listBoxEventLog = new System.Windows.Forms.ListBox();
            this.buttonAddDB = new System.Windows.Forms.Button();
            this.dataGridViewObject = new System.Windows.Forms.DataGridView();
            this.groupBoxDB = new System.Windows.Forms.GroupBox();
            this.radioButtonExternalPaintingDB_2 = new System.Windows.Forms.RadioButton();
            this.radioButtonExternalPaintingDB_1 = new System.Windows.Forms.RadioButton();
            this.radioButtonInternalPaintingDB = new System.Windows.Forms.RadioButton();
            this.buttonSaveToFileDB = new System.Windows.Forms.Button();
            this.buttonSaveToGraphicsDB = new System.Windows.Forms.Button();
            this.buttonFindDB = new System.Windows.Forms.Button();
            this.buttonDeleteSelectedDB = new System.Windows.Forms.Button();
            this.PlanControlDB1 = new Galrivia.Plan.PlanControlDB();
            this.checkBoxAutoRefreshDB = new System.Windows.Forms.CheckBox();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.groupBoxArray = new System.Windows.Forms.GroupBox();
            this.radioButtonExternalPainting = new System.Windows.Forms.RadioButton();
            this.radioButtonInternalPainting = new System.Windows.Forms.RadioButton();
            this.buttonSaveToFile = new System.Windows.Forms.Button();
            this.buttonSaveToGraphics = new System.Windows.Forms.Button();
            this.PlanControlArray1 = new Galrivia.Plan.PlanControlArray();
            this.groupBoxCommon = new System.Windows.Forms.GroupBox();
            this.dataColumnDemo = new System.Data.DataColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxSelectMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoom)).BeginInit();
            this.groupBoxGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGridY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGridX)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.groupBoxEventsLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewObject)).BeginInit();
            this.groupBoxDB.SuspendLayout();
            this.groupBoxArray.SuspendLayout();
            this.groupBoxCommon.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Zoom:";
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(6, 274);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(100, 23);
            this.buttonAdd.TabIndex = 9;
            this.buttonAdd.Text = "Add object";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // groupBoxSelectMode
            // 
            this.groupBoxSelectMode.Controls.Add(this.radioButtonSingleSelect);
            this.groupBoxSelectMode.Controls.Add(this.radioButtonSelectNone);
            this.groupBoxSelectMode.Controls.Add(this.radioButtonMultiSelect);
            this.groupBoxSelectMode.Location = new System.Drawing.Point(9, 46);
            this.groupBoxSelectMode.Name = "groupBoxSelectMode";
            this.groupBoxSelectMode.Size = new System.Drawing.Size(175, 96);
            this.groupBoxSelectMode.TabIndex = 11;
            this.groupBoxSelectMode.TabStop = false;
            this.groupBoxSelectMode.Text = "Selecting mode";
            // 
            // radioButtonSingleSelect
            // 
            this.radioButtonSingleSelect.AutoSize = true;
            this.radioButtonSingleSelect.Checked = true;
            this.radioButtonSingleSelect.Location = new System.Drawing.Point(9, 44);
            this.radioButtonSingleSelect.Name = "radioButtonSingleSelect";
            this.radioButtonSingleSelect.Size = new System.Drawing.Size(97, 17);
            this.radioButtonSingleSelect.TabIndex = 1;
            this.radioButtonSingleSelect.TabStop = true;
            this.radioButtonSingleSelect.Text = "Single selected";
            this.radioButtonSingleSelect.UseVisualStyleBackColor = true;
            this.radioButtonSingleSelect.CheckedChanged += new System.EventHandler(this.radioButtonSelectMode_CheckedChanged);
            // 
            // radioButtonSelectNone
            // 
            this.radioButtonSelectNone.AutoSize = true;
            this.radioButtonSelectNone.Location = new System.Drawing.Point(9, 23);
            this.radioButtonSelectNone.Name = "radioButtonSelectNone";
            this.radioButtonSelectNone.Size = new System.Drawing.Size(51, 17);
            this.radioButtonSelectNone.TabIndex = 0;
            this.radioButtonSelectNone.Text = "None";
            this.radioButtonSelectNone.UseVisualStyleBackColor = true;
            this.radioButtonSelectNone.CheckedChanged += new System.EventHandler(this.radioButtonSelectMode_CheckedChanged);
            // 
            // radioButtonMultiSelect
            // 
            this.radioButtonMultiSelect.AutoSize = true;
            this.radioButtonMultiSelect.Location = new System.Drawing.Point(9, 67);
            this.radioButtonMultiSelect.Name = "radioButtonMultiSelect";
            this.radioButtonMultiSelect.Size = new System.Drawing.Size(152, 17);
            this.radioButtonMultiSelect.TabIndex = 2;
            this.radioButtonMultiSelect.Text = "Multi selected (Mouse+Ctrl)";
            this.radioButtonMultiSelect.UseVisualStyleBackColor = true;
            this.radioButtonMultiSelect.CheckedChanged += new System.EventHandler(this.radioButtonSelectMode_CheckedChanged);
            // 
            // checkBoxReadOnly
            // 
            this.checkBoxReadOnly.AutoSize = true;
            this.checkBoxReadOnly.Location = new System.Drawing.Point(18, 148);
            this.checkBoxReadOnly.Name = "checkBoxReadOnly";
            this.checkBoxReadOnly.Size = new System.Drawing.Size(73, 17);
            this.checkBoxReadOnly.TabIndex = 14;
            this.checkBoxReadOnly.Text = "ReadOnly";
            this.checkBoxReadOnly.UseVisualStyleBackColor = true;
            this.checkBoxReadOnly.CheckedChanged += new System.EventHandler(this.checkBoxReadOnly_CheckedChanged);
            // 
            // checkBoxGridAlign
            // 
            this.checkBoxGridAlign.AutoSize = true;
            this.checkBoxGridAlign.Location = new System.Drawing.Point(6, 88);
            this.checkBoxGridAlign.Name = "checkBoxGridAlign";
            this.checkBoxGridAlign.Size = new System.Drawing.Size(81, 17);
            this.checkBoxGridAlign.TabIndex = 12;
            this.checkBoxGridAlign.Text = "Align to grid";
            this.checkBoxGridAlign.UseVisualStyleBackColor = true;
            this.checkBoxGridAlign.CheckedChanged += new System.EventHandler(this.checkBoxGridAlign_CheckedChanged);
            // 
            // numericUpDownZoom
            // 
            this.numericUpDownZoom.DecimalPlaces = 1;
            this.numericUpDownZoom.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownZoom.Location = new System.Drawing.Point(52, 20);
            this.numericUpDownZoom.Name = "numericUpDownZoom";
            this.numericUpDownZoom.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownZoom.TabIndex = 15;
            this.numericUpDownZoom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownZoom.ValueChanged += new System.EventHandler(this.numericUpDownZoom_ValueChanged);
            // 
            // groupBoxGrid
            // 
            this.groupBoxGrid.Controls.Add(this.numericUpDownGridY);
            this.groupBoxGrid.Controls.Add(this.label4);
            this.groupBoxGrid.Controls.Add(this.numericUpDownGridX);
            this.groupBoxGrid.Controls.Add(this.label3);
            this.groupBoxGrid.Controls.Add(this.checkBoxGridVisible);
            this.groupBoxGrid.Controls.Add(this.checkBoxGridAlign);
            this.groupBoxGrid.Location = new System.Drawing.Point(190, 46);
            this.groupBoxGrid.Name = "groupBoxGrid";
            this.groupBoxGrid.Size = new System.Drawing.Size(110, 113);
            this.groupBoxGrid.TabIndex = 17;
            this.groupBoxGrid.TabStop = false;
            this.groupBoxGrid.Text = "Grid";
            // 
            // numericUpDownGridY
            // 
            this.numericUpDownGridY.Location = new System.Drawing.Point(52, 39);
            this.numericUpDownGridY.Name = "numericUpDownGridY";
            this.numericUpDownGridY.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownGridY.TabIndex = 17;
            this.numericUpDownGridY.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownGridY.ValueChanged += new System.EventHandler(this.numericUpDownGridX_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Size.Y:";
            // 
            // numericUpDownGridX
            // 
            this.numericUpDownGridX.Location = new System.Drawing.Point(52, 13);
            this.numericUpDownGridX.Name = "numericUpDownGridX";
            this.numericUpDownGridX.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownGridX.TabIndex = 15;
            this.numericUpDownGridX.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownGridX.ValueChanged += new System.EventHandler(this.numericUpDownGridX_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Size.X:";
            // 
            // checkBoxGridVisible
            // 
            this.checkBoxGridVisible.AutoSize = true;
            this.checkBoxGridVisible.Checked = true;
            this.checkBoxGridVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGridVisible.Location = new System.Drawing.Point(6, 65);
            this.checkBoxGridVisible.Name = "checkBoxGridVisible";
            this.checkBoxGridVisible.Size = new System.Drawing.Size(56, 17);
            this.checkBoxGridVisible.TabIndex = 13;
            this.checkBoxGridVisible.Text = "Visible";
            this.checkBoxGridVisible.UseVisualStyleBackColor = true;
            this.checkBoxGridVisible.CheckedChanged += new System.EventHandler(this.checkBoxGridVisible_CheckedChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 552);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(741, 22);
            this.statusStrip1.TabIndex = 19;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
            this.toolStripStatusLabel1.Text = "X:0 Y:0";
            // 
            // buttonDeleteSelected
            // 
            this.buttonDeleteSelected.Location = new System.Drawing.Point(6, 303);
            this.buttonDeleteSelected.Name = "buttonDeleteSelected";
            this.buttonDeleteSelected.Size = new System.Drawing.Size(100, 23);
            this.buttonDeleteSelected.TabIndex = 22;
            this.buttonDeleteSelected.Text = "Delete selected";
            this.buttonDeleteSelected.UseVisualStyleBackColor = true;
            this.buttonDeleteSelected.Click += new System.EventHandler(this.buttonDeleteSelected_Click);
            // 
            // groupBoxEventsLog
            // 
            this.groupBoxEventsLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEventsLog.Controls.Add(this.linkLabelEventLogClear);
            this.groupBoxEventsLog.Controls.Add(this.listBoxEventLog);
            this.groupBoxEventsLog.Location = new System.Drawing.Point(319, 371);
            this.groupBoxEventsLog.Name = "groupBoxEventsLog";
            this.groupBoxEventsLog.Size = new System.Drawing.Size(419, 176);
            this.groupBoxEventsLog.TabIndex = 24;
            this.groupBoxEventsLog.TabStop = false;
            this.groupBoxEventsLog.Text = "Common events log";
            // 
            // linkLabelEventLogClear
            // 
            this.linkLabelEventLogClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelEventLogClear.AutoSize = true;
            this.linkLabelEventLogClear.Location = new System.Drawing.Point(382, 16);
            this.linkLabelEventLogClear.Name = "linkLabelEventLogClear";
            this.linkLabelEventLogClear.Size = new System.Drawing.Size(31, 13);
            this.linkLabelEventLogClear.TabIndex = 1;
            this.linkLabelEventLogClear.TabStop = true;
            this.linkLabelEventLogClear.Text = "Clear";
            this.linkLabelEventLogClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelEventLogClear_LinkClicked);
            // 
            // listBoxEventLog
            // 
            this.listBoxEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxEventLog.FormattingEnabled = true;
            this.listBoxEventLog.HorizontalScrollbar = true;
            this.listBoxEventLog.Location = new System.Drawing.Point(6, 16);
            this.listBoxEventLog.Name = "listBoxEventLog";
            this.listBoxEventLog.Size = new System.Drawing.Size(369, 134);
            this.listBoxEventLog.TabIndex = 0;
            // 
            // buttonAddDB
            // 
            this.buttonAddDB.Location = new System.Drawing.Point(8, 274);
            this.buttonAddDB.Name = "buttonAddDB";
            this.buttonAddDB.Size = new System.Drawing.Size(100, 23);
            this.buttonAddDB.TabIndex = 26;
            this.buttonAddDB.Text = "Add object";
            this.buttonAddDB.UseVisualStyleBackColor = true;
            this.buttonAddDB.Click += new System.EventHandler(this.buttonAddDB_Click);
            // 
            // dataGridViewObject
            // 
            this.dataGridViewObject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewObject.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewObject.Location = new System.Drawing.Point(263, 19);
            this.dataGridViewObject.Name = "dataGridViewObject";
            this.dataGridViewObject.Size = new System.Drawing.Size(196, 249);
            this.dataGridViewObject.TabIndex = 29;
            // 
            // groupBoxDB
            // 
            this.groupBoxDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDB.Controls.Add(this.radioButtonExternalPaintingDB_2);
            this.groupBoxDB.Controls.Add(this.radioButtonExternalPaintingDB_1);
            this.groupBoxDB.Controls.Add(this.radioButtonInternalPaintingDB);
            this.groupBoxDB.Controls.Add(this.buttonSaveToFileDB);
            this.groupBoxDB.Controls.Add(this.buttonSaveToGraphicsDB);
            this.groupBoxDB.Controls.Add(this.buttonFindDB);
            this.groupBoxDB.Controls.Add(this.dataGridViewObject);
            this.groupBoxDB.Controls.Add(this.buttonDeleteSelectedDB);
            this.groupBoxDB.Controls.Add(this.PlanControlDB1);
            this.groupBoxDB.Controls.Add(this.checkBoxAutoRefreshDB);
            this.groupBoxDB.Controls.Add(this.buttonAddDB);
            this.groupBoxDB.Location = new System.Drawing.Point(272, 3);
            this.groupBoxDB.Name = "groupBoxDB";
            this.groupBoxDB.Size = new System.Drawing.Size(466, 364);
            this.groupBoxDB.TabIndex = 30;
            this.groupBoxDB.TabStop = false;
            this.groupBoxDB.Text = "PlanControlDB";
            // 
            // radioButtonExternalPaintingDB_2
            // 
            this.radioButtonExternalPaintingDB_2.AutoSize = true;
            this.radioButtonExternalPaintingDB_2.Location = new System.Drawing.Point(263, 335);
            this.radioButtonExternalPaintingDB_2.Name = "radioButtonExternalPaintingDB_2";
            this.radioButtonExternalPaintingDB_2.Size = new System.Drawing.Size(108, 17);
            this.radioButtonExternalPaintingDB_2.TabIndex = 40;
            this.radioButtonExternalPaintingDB_2.Text = "Painting event (2)";
            this.radioButtonExternalPaintingDB_2.UseVisualStyleBackColor = true;
            this.radioButtonExternalPaintingDB_2.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // radioButtonExternalPaintingDB_1
            // 
            this.radioButtonExternalPaintingDB_1.AutoSize = true;
            this.radioButtonExternalPaintingDB_1.Location = new System.Drawing.Point(157, 335);
            this.radioButtonExternalPaintingDB_1.Name = "radioButtonExternalPaintingDB_1";
            this.radioButtonExternalPaintingDB_1.Size = new System.Drawing.Size(108, 17);
            this.radioButtonExternalPaintingDB_1.TabIndex = 39;
            this.radioButtonExternalPaintingDB_1.Text = "Painting event (1)";
            this.radioButtonExternalPaintingDB_1.UseVisualStyleBackColor = true;
            this.radioButtonExternalPaintingDB_1.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // radioButtonInternalPaintingDB
            // 
            this.radioButtonInternalPaintingDB.AutoSize = true;
            this.radioButtonInternalPaintingDB.Checked = true;
            this.radioButtonInternalPaintingDB.Location = new System.Drawing.Point(8, 335);
            this.radioButtonInternalPaintingDB.Name = "radioButtonInternalPaintingDB";
            this.radioButtonInternalPaintingDB.Size = new System.Drawing.Size(135, 17);
            this.radioButtonInternalPaintingDB.TabIndex = 38;
            this.radioButtonInternalPaintingDB.TabStop = true;
            this.radioButtonInternalPaintingDB.Text = "Painting event disabled";
            this.radioButtonInternalPaintingDB.UseVisualStyleBackColor = true;
            this.radioButtonInternalPaintingDB.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonSaveToFileDB
            // 
            this.buttonSaveToFileDB.Location = new System.Drawing.Point(157, 303);
            this.buttonSaveToFileDB.Name = "buttonSaveToFileDB";
            this.buttonSaveToFileDB.Size = new System.Drawing.Size(100, 23);
            this.buttonSaveToFileDB.TabIndex = 37;
            this.buttonSaveToFileDB.Text = "Save to file";
            this.buttonSaveToFileDB.UseVisualStyleBackColor = true;
            this.buttonSaveToFileDB.Click += new System.EventHandler(this.buttonSaveToFile_Click);
            // 
            // buttonSaveToGraphicsDB
            // 
            this.buttonSaveToGraphicsDB.Location = new System.Drawing.Point(157, 275);
            this.buttonSaveToGraphicsDB.Name = "buttonSaveToGraphicsDB";
            this.buttonSaveToGraphicsDB.Size = new System.Drawing.Size(100, 23);
            this.buttonSaveToGraphicsDB.TabIndex = 36;
            this.buttonSaveToGraphicsDB.Text = "Save to image";
            this.buttonSaveToGraphicsDB.UseVisualStyleBackColor = true;
            this.buttonSaveToGraphicsDB.Click += new System.EventHandler(this.buttonSaveToGraphics_Click);
            // 
            // buttonFindDB
            // 
            this.buttonFindDB.Location = new System.Drawing.Point(263, 274);
            this.buttonFindDB.Name = "buttonFindDB";
            this.buttonFindDB.Size = new System.Drawing.Size(100, 52);
            this.buttonFindDB.TabIndex = 35;
            this.buttonFindDB.Text = "Find on Plan\r\nand select";
            this.buttonFindDB.UseVisualStyleBackColor = true;
            this.buttonFindDB.Click += new System.EventHandler(this.buttonFindDB_Click);
            // 
            // buttonDeleteSelectedDB
            // 
            this.buttonDeleteSelectedDB.Location = new System.Drawing.Point(8, 303);
            this.buttonDeleteSelectedDB.Name = "buttonDeleteSelectedDB";
            this.buttonDeleteSelectedDB.Size = new System.Drawing.Size(100, 23);
            this.buttonDeleteSelectedDB.TabIndex = 33;
            this.buttonDeleteSelectedDB.Text = "Delete selected";
            this.buttonDeleteSelectedDB.UseVisualStyleBackColor = true;
            this.buttonDeleteSelectedDB.Click += new System.EventHandler(this.buttonDeleteSelectedDB_Click);
            // 
            // PlanControlDB1
            // 
            this.PlanControlDB1.AlignToGridSelectedRectangle = false;
            this.PlanControlDB1.AutoRefresh = true;
            this.PlanControlDB1.Background = new Galrivia.Plan.PlanBackground(new System.Drawing.Size(600, 400), System.Drawing.Color.White);
            this.PlanControlDB1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PlanControlDB1.Grid = new Galrivia.Plan.PlanGrid(false, new System.Drawing.Size(5, 5), true);
            this.PlanControlDB1.Image = null;
            this.PlanControlDB1.Location = new System.Drawing.Point(7, 19);
            this.PlanControlDB1.Name = "PlanControlDB1";
            this.PlanControlDB1.ReadOnly = false;
            this.PlanControlDB1.SelectedObject = null;
            this.PlanControlDB1.SelectedObjects = ((System.Collections.ArrayList)(resources.GetObject("PlanControlDB1.SelectedObjects")));
            this.PlanControlDB1.SelectedRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.PlanControlDB1.Size = new System.Drawing.Size(250, 250);
            this.PlanControlDB1.TabIndex = 20;
            this.PlanControlDB1.TabStop = true;
            this.PlanControlDB1.ObjectPainting += new Galrivia.Plan.PlanControlDB.ObjectPaintingEventHandler(this.PlanControlDB1_ObjectPainting);
            this.PlanControlDB1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PlanControlDB1_MouseMove);
            this.PlanControlDB1.ObjectMoved += new Galrivia.Plan.PlanControl.ObjectMovedEventHandler(this.PlanControlDB1_ObjectMoved);
            this.PlanControlDB1.Painting += new Galrivia.Plan.PlanControl.PaintingEventHandler(this.PlanControlDB1_Painting);
            this.PlanControlDB1.ObjectMoving += new Galrivia.Plan.PlanControl.ObjectMovingEventHandler(this.PlanControlDB1_ObjectMoving);
            this.PlanControlDB1.ObjectSelected += new Galrivia.Plan.PlanControl.ObjectSelectedEventHandler(this.PlanControlDB1_ObjectSelected);
            // 
            // checkBoxAutoRefreshDB
            // 
            this.checkBoxAutoRefreshDB.AutoSize = true;
            this.checkBoxAutoRefreshDB.Checked = true;
            this.checkBoxAutoRefreshDB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoRefreshDB.Location = new System.Drawing.Point(376, 279);
            this.checkBoxAutoRefreshDB.Name = "checkBoxAutoRefreshDB";
            this.checkBoxAutoRefreshDB.Size = new System.Drawing.Size(83, 17);
            this.checkBoxAutoRefreshDB.TabIndex = 31;
            this.checkBoxAutoRefreshDB.Text = "Auto refresh";
            this.checkBoxAutoRefreshDB.UseVisualStyleBackColor = true;
            this.checkBoxAutoRefreshDB.CheckedChanged += new System.EventHandler(this.checkBoxAutoRefreshDB_CheckedChanged);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(200, 19);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(100, 23);
            this.buttonRefresh.TabIndex = 32;
            this.buttonRefresh.Text = "Refresh!";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // groupBoxArray
            // 
            this.groupBoxArray.Controls.Add(this.radioButtonExternalPainting);
            this.groupBoxArray.Controls.Add(this.radioButtonInternalPainting);
            this.groupBoxArray.Controls.Add(this.buttonSaveToFile);
            this.groupBoxArray.Controls.Add(this.buttonSaveToGraphics);
            this.groupBoxArray.Controls.Add(this.PlanControlArray1);
            this.groupBoxArray.Controls.Add(this.buttonAdd);
            this.groupBoxArray.Controls.Add(this.buttonDeleteSelected);
            this.groupBoxArray.Location = new System.Drawing.Point(4, 3);
            this.groupBoxArray.Name = "groupBoxArray";
            this.groupBoxArray.Size = new System.Drawing.Size(262, 364);
            this.groupBoxArray.TabIndex = 34;
            this.groupBoxArray.TabStop = false;
            this.groupBoxArray.Text = "PlanControlArray";
            // 
            // radioButtonExternalPainting
            // 
            this.radioButtonExternalPainting.AutoSize = true;
            this.radioButtonExternalPainting.Location = new System.Drawing.Point(156, 335);
            this.radioButtonExternalPainting.Name = "radioButtonExternalPainting";
            this.radioButtonExternalPainting.Size = new System.Drawing.Size(93, 17);
            this.radioButtonExternalPainting.TabIndex = 36;
            this.radioButtonExternalPainting.Text = "Painting event";
            this.radioButtonExternalPainting.UseVisualStyleBackColor = true;
            this.radioButtonExternalPainting.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // radioButtonInternalPainting
            // 
            this.radioButtonInternalPainting.AutoSize = true;
            this.radioButtonInternalPainting.Checked = true;
            this.radioButtonInternalPainting.Location = new System.Drawing.Point(13, 335);
            this.radioButtonInternalPainting.Name = "radioButtonInternalPainting";
            this.radioButtonInternalPainting.Size = new System.Drawing.Size(135, 17);
            this.radioButtonInternalPainting.TabIndex = 35;
            this.radioButtonInternalPainting.TabStop = true;
            this.radioButtonInternalPainting.Text = "Painting event disabled";
            this.radioButtonInternalPainting.UseVisualStyleBackColor = true;
            this.radioButtonInternalPainting.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonSaveToFile
            // 
            this.buttonSaveToFile.Location = new System.Drawing.Point(156, 303);
            this.buttonSaveToFile.Name = "buttonSaveToFile";
            this.buttonSaveToFile.Size = new System.Drawing.Size(100, 23);
            this.buttonSaveToFile.TabIndex = 34;
            this.buttonSaveToFile.Text = "Save to file";
            this.buttonSaveToFile.UseVisualStyleBackColor = true;
            this.buttonSaveToFile.Click += new System.EventHandler(this.buttonSaveToFile_Click);
            // 
            // buttonSaveToGraphics
            // 
            this.buttonSaveToGraphics.Location = new System.Drawing.Point(156, 275);
            this.buttonSaveToGraphics.Name = "buttonSaveToGraphics";
            this.buttonSaveToGraphics.Size = new System.Drawing.Size(100, 23);
            this.buttonSaveToGraphics.TabIndex = 33;
            this.buttonSaveToGraphics.Text = "Save to image";
            this.buttonSaveToGraphics.UseVisualStyleBackColor = true;
            this.buttonSaveToGraphics.Click += new System.EventHandler(this.buttonSaveToGraphics_Click);
            // 
            // PlanControlArray1
            // 
            this.PlanControlArray1.AlignToGridSelectedRectangle = false;
            this.PlanControlArray1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PlanControlArray1.Background = new Galrivia.Plan.PlanBackground(new System.Drawing.Size(600, 400), System.Drawing.Color.White);
            this.PlanControlArray1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PlanControlArray1.Grid = new Galrivia.Plan.PlanGrid(false, new System.Drawing.Size(5, 5), true);
            this.PlanControlArray1.Image = null;
            this.PlanControlArray1.Layers = ((System.Collections.ArrayList)(resources.GetObject("PlanControlArray1.Layers")));
            this.PlanControlArray1.Location = new System.Drawing.Point(6, 19);
            this.PlanControlArray1.Name = "PlanControlArray1";
            this.PlanControlArray1.ReadOnly = false;
            this.PlanControlArray1.SelectedObject = null;
            this.PlanControlArray1.SelectedObjects = ((System.Collections.ArrayList)(resources.GetObject("PlanControlArray1.SelectedObjects")));
            this.PlanControlArray1.SelectedRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.PlanControlArray1.Size = new System.Drawing.Size(250, 250);
            this.PlanControlArray1.TabIndex = 25;
            this.PlanControlArray1.TabStop = true;
            this.PlanControlArray1.ObjectSelecting += new Galrivia.Plan.PlanControl.ObjectSelectingEventHandler(this.PlanControlArray1_ObjectSelecting);
            this.PlanControlArray1.ObjectPainting += new Galrivia.Plan.PlanControlArray.ObjectPaintingEventHandler(this.PlanControlArray1_ObjectPainting);
            this.PlanControlArray1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PlanControlArray1_MouseMove);
            this.PlanControlArray1.ObjectMoved += new Galrivia.Plan.PlanControl.ObjectMovedEventHandler(this.PlanControlArray1_ObjectMoved);
            this.PlanControlArray1.Painting += new Galrivia.Plan.PlanControl.PaintingEventHandler(this.PlanControlArray1_Painting);
            this.PlanControlArray1.ObjectMoving += new Galrivia.Plan.PlanControl.ObjectMovingEventHandler(this.PlanControlArray1_ObjectMoving);
            this.PlanControlArray1.ObjectSelected += new Galrivia.Plan.PlanControl.ObjectSelectedEventHandler(this.PlanControlArray1_ObjectSelected);
            // 
            // groupBoxCommon
            // 
            this.groupBoxCommon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxCommon.Controls.Add(this.label1);
            this.groupBoxCommon.Controls.Add(this.checkBoxReadOnly);
            this.groupBoxCommon.Controls.Add(this.numericUpDownZoom);
            this.groupBoxCommon.Controls.Add(this.buttonRefresh);
            this.groupBoxCommon.Controls.Add(this.groupBoxSelectMode);
            this.groupBoxCommon.Controls.Add(this.groupBoxGrid);
            this.groupBoxCommon.Location = new System.Drawing.Point(4, 371);
            this.groupBoxCommon.Name = "groupBoxCommon";
            this.groupBoxCommon.Size = new System.Drawing.Size(309, 176);
            this.groupBoxCommon.TabIndex = 35;
            this.groupBoxCommon.TabStop = false;
            this.groupBoxCommon.Text = "Common properties";
            // 
            // dataColumnDemo
            // 
            this.dataColumnDemo.ColumnName = "DEMO_COLUMN";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "helpdoc.ico");
            this.imageList1.Images.SetKeyName(1, "document.ico");
            this.imageList1.Images.SetKeyName(2, "camera.ico");
            this.imageList1.Images.SetKeyName(3, "cdmusic.ico");
            this.imageList1.Images.SetKeyName(4, "cellphone.ico");
            this.imageList1.Images.SetKeyName(5, "group.ico");
            this.imageList1.Images.SetKeyName(6, "mstsc.ico");
            this.imageList1.Images.SetKeyName(7, "GenMixedMediaDoc.ico");
            this.imageList1.Images.SetKeyName(8, "keys.ico");
            this.imageList1.Images.SetKeyName(9, "INFO.ICO");
            this.imageList1.Images.SetKeyName(10, "propertiesORoptions.ico");
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(741, 574);
            this.Controls.Add(this.groupBoxCommon);
            this.Controls.Add(this.groupBoxArray);
            this.Controls.Add(this.groupBoxDB);
            this.Controls.Add(this.groupBoxEventsLog);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.groupBoxSelectMode.ResumeLayout(false);
            this.groupBoxSelectMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoom)).EndInit();
            this.groupBoxGrid.ResumeLayout(false);
            this.groupBoxGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGridY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGridX)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBoxEventsLog.ResumeLayout(false);
            this.groupBoxEventsLog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewObject)).EndInit();
            this.groupBoxDB.ResumeLayout(false);
            this.groupBoxDB.PerformLayout();
            this.groupBoxArray.ResumeLayout(false);
            this.groupBoxArray.PerformLayout();
            this.groupBoxCommon.ResumeLayout(false);
            this.groupBoxCommon.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        //===============================================
        private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			// Both plans are redrawn together, because the painting radio buttons of each group
			// also call this handler.
			PlanControlArray1.Refresh();
			// Refresh repaints at once, which runs the Painting and ObjectPainting handlers that
			// read the radio buttons just clicked.
			PlanControlDB1.Refresh();
		}
        //-------------------------------------------
        private void radioButtonSelectMode_CheckedChanged(object sender, System.EventArgs e)
		{
            // The three radio buttons share this handler. Each one also fires it when it is
            // unchecked, so the mode is set from whichever is checked now. The DB plan then copies
            // the Array plan's mode, so both always match.
            if (radioButtonSelectNone.Checked) PlanControlArray1.ObjectSelectMode = ObjectSelectMode.None;
            // Separate ifs rather than else-if are fine, since at most one of the three buttons is
            // checked.
            if (radioButtonSingleSelect.Checked) PlanControlArray1.ObjectSelectMode = ObjectSelectMode.SingleSelect;
            if (radioButtonMultiSelect.Checked) PlanControlArray1.ObjectSelectMode = ObjectSelectMode.MultiSelect;

            // Copying from the Array plan keeps a single source for the mode.
            PlanControlDB1.ObjectSelectMode = PlanControlArray1.ObjectSelectMode;
        }
        //-------------------------------------------
        private void checkBoxGridAlign_CheckedChanged(object sender, System.EventArgs e)
		{
            // The grid objects are changed in place, and both plans get the same flag.
            PlanControlArray1.Grid.Align = checkBoxGridAlign.Checked;
            PlanControlDB1.Grid.Align = checkBoxGridAlign.Checked;
        }
        //-------------------------------------------
        private void checkBoxReadOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			// One checkbox drives both plans, so neither can be edited alone.
			PlanControlArray1.ReadOnly = checkBoxReadOnly.Checked;
			PlanControlDB1.ReadOnly = checkBoxReadOnly.Checked;
		}
        //-------------------------------------------
        private void PlanControlArray1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			MessageBox.Show("");
		}
        //-------------------------------------------
        private void numericUpDownZoom_ValueChanged(object sender, System.EventArgs e)
		{
            // Zoom is a decimal in steps of 0.5, starting at 1, converted to double for the
            // controls.
            PlanControlArray1.Zoom = (double)numericUpDownZoom.Value;
            // Both plans get the same factor, so their pixel positions stay comparable.
            PlanControlDB1.Zoom = (double)numericUpDownZoom.Value;
        }
        //-------------------------------------------
        private void numericUpDownGridX_ValueChanged(object sender, System.EventArgs e)
		{
            // The X and Y boxes share this handler, and both sizes are read each time, so a change
            // to either keeps the other.
            PlanControlArray1.Grid.Size = new Size((int)numericUpDownGridX.Value, (int)numericUpDownGridY.Value);
            // The (int) casts drop any fraction of the decimal values before building the Size.
            PlanControlDB1.Grid.Size = new Size((int)numericUpDownGridX.Value, (int)numericUpDownGridY.Value);
        }
        //-------------------------------------------
        private void checkBoxGridVisible_CheckedChanged(object sender, System.EventArgs e)
		{
            // The grid's visibility is changed in place on both plans.
            PlanControlArray1.Grid.Visible = checkBoxGridVisible.Checked;
            PlanControlDB1.Grid.Visible = checkBoxGridVisible.Checked;
        }
        //-------------------------------------------
        private void toEventLog(string theValue)
		{
			// Each entry is the time of day, a tab, then the text, so entries from both plans sort
			// by time in one list.
			listBoxEventLog.Items.Add(DateTime.Now.TimeOfDay + "\t" + theValue);
			// Selecting the last item scrolls the list so the newest entry stays visible.
			listBoxEventLog.SelectedIndex = listBoxEventLog.Items.Count - 1;
		}
        //-------------------------------------------
        private void buttonSaveToGraphics_Click(object sender, EventArgs e)
        {
            // Declared as the common base type so Draw and SelectedRectangle work for either plan.
            PlanControl planControl;
            // The Array and DB save buttons share this handler. The sender decides which plan is
            // copied.
            if (sender == buttonSaveToGraphics)
                planControl = PlanControlArray1;
            else
                planControl = PlanControlDB1;
            
            // Form2 is disposed by the using block once its dialog closes.
            using (Form2 theForm = new Form2())
            {
                // copying ...
                Rectangle theRectangle = planControl.SelectedRectangle;
                // No selection rectangle means the whole plan, at its actual unzoomed size, is
                // copied.
                if (theRectangle.IsEmpty)
                    theRectangle = new Rectangle(0, 0, planControl.getActualWidth(), planControl.getActualHeight());
                // The destination is the whole picture box, and the chosen plan rectangle is given
                // to Draw as the source.
                Rectangle theDestinationRectangle = new Rectangle(0, 0, theForm.pictureBox1.Size.Width, theForm.pictureBox1.Size.Height);
                // Draws into the picture box's bitmap through a Graphics made from it. An empty
                // clip rectangle is passed since nothing is painting on screen.
                using (Graphics theGraphics = Graphics.FromImage(theForm.pictureBox1.Image))
                using (PaintEventArgs theArgs = new PaintEventArgs(theGraphics, Rectangle.Empty))
                {
                    // Draw paints into the bitmap's Graphics, so the image exists before the
                    // dialog is shown.
                    planControl.Draw(theArgs, theDestinationRectangle, theRectangle);
                }

                // Modal, so the using block disposes the form only after the user closes it.
                theForm.ShowDialog();
            }
        }
        //-------------------------------------------
        private void buttonSaveToFile_Click(object sender, EventArgs e)
        {
            //Create an instance of a SaveFileDialog.
            using (SaveFileDialog theDialog = new SaveFileDialog())
            {
                // The chosen extension is only part of the file name given to saveGraphicsToFile.
                // The filter index is not read.
                theDialog.Filter = "Image Files (*.GIF)|*.GIF|Image Files (*.JPG)|*.JPG|Image Files (*.BMP)|*.BMP|All files (*.*)|*.*";
                // On Cancel nothing is saved and the cursor is never changed.
                if (theDialog.ShowDialog() != DialogResult.OK)
                    return;
            
                // The sender picks the plan, as in buttonSaveToGraphics_Click.
                PlanControl planControl;
                if (sender == buttonSaveToFile)
                    planControl = PlanControlArray1;
                else
                    planControl = PlanControlDB1;
            
                // The wait cursor is set inside try, so finally restores it even if the next lines
                // throw.
                try {
                    // The wait cursor is put back in finally, even when saving throws.
                    Cursor.Current = Cursors.WaitCursor;
                    // copying ...
                    Rectangle theRectangle = planControl.SelectedRectangle;
                    // An empty selection means the whole plan at actual size, the same rule as the
                    // image copy.
                    if (theRectangle.IsEmpty)
                        theRectangle = new Rectangle(0, 0, planControl.getActualWidth(), planControl.getActualHeight());
                    // The rectangle is in plan units; saveGraphicsToFile gets it together with the
                    // chosen path.
                    planControl.saveGraphicsToFile(theDialog.FileName, theRectangle);
                }
                finally {
                    // Restores the normal cursor whether saving succeeded or failed.
                    Cursor.Current = Cursors.Default;
                }
            }
        }
        //-------------------------------------------
        private void linkLabelEventLogClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Clears only the displayed log, not any plan state.
			listBoxEventLog.Items.Clear();
		}
        //===============================================
        private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			//	find free rectangle for the new object
			Random theGenerator = new Random();
            // Same cell layout as for the DB plan: one of 8 x 5 positions on a 30-unit pitch,
            // 20x20, then snapped to the current grid size.
            Rectangle theRectangle = new Rectangle(theGenerator.Next(8) * 30, theGenerator.Next(5) * 30, 20, 20);
            // Snapping uses the current grid size set through numericUpDownGridX and
            // numericUpDownGridY.
            theRectangle = PlanControlArray1.Grid.alignToGrid(theRectangle);

            // A random decimal string; its first digit later picks the image when external
            // painting is on, so "482913" gives image 4.
            string theId = theGenerator.Next(1000000).ToString();

            // The layer name must match the "CELL" that the delete and caption code look up.
            PlanControlArray1.addObject("CELL", theId, theRectangle);

            // Redraws explicitly so the new object shows at once.
            PlanControlArray1.Refresh();
            // Updates the object count in the group box title.
            groupBoxArrayCaption();
        }
        //-------------------------------------------
        private void buttonDeleteSelected_Click(object sender, System.EventArgs e)
		{
            // Null when no object has been added yet, so there is nothing to delete.
            PlanLayer theLayer = PlanControlArray1.getLayer("CELL");
            if (theLayer == null)
                return;

            // Deletes only from the "CELL" layer. Any entry that is not a PlanObject is passed on
            // as null by the as cast.
            foreach (object theObject in PlanControlArray1.SelectedObjects)
                theLayer.deletePlanObject(theObject as PlanObject);

            // Empties the selection so it does not keep deleted objects.
            PlanControlArray1.SelectedObjects = null;
            // Recounts the "CELL" layer after the deletions.
            groupBoxArrayCaption();
        }
        //-------------------------------------------
        private void PlanControlArray1_Painting(object theSender, double theZoom, PaintEventArgs e, CancelEventArgs c)
		{
			//#############################################
            if (radioButtonInternalPainting.Checked)
				return;
			//#############################################

			//	PlanControl = External painting
			Rectangle theRectangle = new Rectangle(1, 1, 102, 52);
            // The ellipse is given in plan units and scaled like the objects, so it keeps its
            // place on the plan at any zoom.
            theRectangle = PlanControl.getZoomedRectangle(theRectangle, theZoom);

			// c is left unset, so unlike ObjectPainting the ellipse does not replace the control's
			// own drawing.
			e.Graphics.FillEllipse(Brushes.Lime, theRectangle);
		}
        //-------------------------------------------
        private void PlanControlArray1_ObjectPainting(object theSender, PlanLayer theLayer, PlanObject theObject,
            double theZoom, PaintEventArgs e, CancelEventArgs c)
		{
			//#############################################
            if (radioButtonInternalPainting.Checked)
				return;
			//#############################################
			
			//	PlanControl = External painting
			int i = int.Parse(theObject.Id.Substring(0, 1));
            // The first character of the Id picks one of images 0 to 9; Ids from buttonAdd_Click
            // are decimal strings, so the index stays in range.
            e.Graphics.DrawImage(imageList1.Images[i], theObject.getZoomedRectangle(theZoom));
            // Cancel stops the control's default drawing, so only the image is shown.
            c.Cancel = true;
		}
        //-------------------------------------------
        private void groupBoxArrayCaption()
        {
            // Stays 0 when the "CELL" layer has not been created yet.
            int theCount = 0;
            if (PlanControlArray1.getLayer("CELL") != null)
                theCount = PlanControlArray1.getLayer("CELL").Count;
            // The caption shows the control's type name followed by the object count.
            groupBoxArray.Text = PlanControlArray1.GetType() + " Objects:" + theCount;
        }
        //-------------------------------------------
        private void PlanControlArray1_MouseMove(object sender, MouseEventArgs e)
        {
            // getActualInt turns mouse pixels back into plan units, so at zoom 2 a pixel X of 60
            // shows roughly as 30.
            toolStripStatusLabel1.Text = string.Format("X:{0} Y:{1}",
                PlanControlArray1.getActualInt(e.X), PlanControlArray1.getActualInt(e.Y));
        }
        //-------------------------------------------
        private void toEventLogArray(string theText, object theObject)
        {
            // Anything that is not a PlanObject is skipped and nothing is logged.
            PlanObject thePlanObject = theObject as PlanObject;
            if (thePlanObject != null)
                toEventLog(string.Format("{0} Id: {1}, Rect:{2}", theText, thePlanObject.Id, thePlanObject.Rect));
        }
        //-------------------------------------------
        private void PlanControlArray1_ObjectSelected(object theSender, object theObject)
        {
            // Logs each object the Array plan reports as selected.
            toEventLogArray("ObjectSelected.", theObject);
        }
        //-------------------------------------------
        private void PlanControlArray1_ObjectSelecting(object theSender, object theObject, CancelEventArgs e)
        {
            // The cast lets non-PlanObject entries pass without being vetoed.
            PlanObject thePlanObject = theObject as PlanObject;
            if (thePlanObject != null)
            {
                // Demo of a vetoed selection: only the object with Id "2" can never be selected.
                // All others pass.
                e.Cancel = thePlanObject.Id.Equals("2");
                // Only vetoed attempts are logged; allowed ones show up later as ObjectSelected.
                if (e.Cancel)
                    toEventLogArray("ObjectSelecting - CANCELED! Only for this object!", thePlanObject);
            }
        }
        //-------------------------------------------
        private void PlanControlArray1_ObjectMoved(object theSender, object theObject, 
            Rectangle theNewRectangle, CancelEventArgs e)
        {
            // Logs the object's own Rect; theNewRectangle is not written to the log.
            toEventLogArray("ObjectMoved.", theObject);
        }
        //-------------------------------------------
        private void PlanControlArray1_ObjectMoving(object theSender, object theObject, CancelEventArgs e)
        {
            // Fired during a drag, so it may log many lines for one move.
            toEventLogArray("ObjectMoving.", theObject);
        }
        //===============================================
        private void buttonAddDB_Click(object sender, System.EventArgs e)
        {
            //	InMemory-Layer
            DataRowView theLayer;
            // The object rows need an ID_LAYER. When no layer row exists yet, one is made with ID
            // "1" and both flags on. Otherwise the first layer is reused.
            if (PlanControlDB1.dataViewLayer.Count == 0)
            {   //	it is "empty" data-layer;	create a new layer;		we`lll add the new object to the layer:
                // AddNew on the view starts a pending row that the following assignments fill.
                theLayer = PlanControlDB1.dataViewLayer.AddNew();
                theLayer["ID"] = "1";
                theLayer["VISIBLE"] = true;
                theLayer["ENABLED"] = true;
                // The layer row is committed before any object refers to its ID.
                theLayer.EndEdit();
            }
            else 
                theLayer = PlanControlDB1.dataViewLayer[0];
            //--------------------------------

            //	find free rectangle for the new object
            Random theGenerator = new Random();
            // Picks one of 8 x 5 cells on a 30-unit pitch, for example (2*30, 4*30) = (60, 120),
            // with a 20x20 size. It is then snapped to the grid. Nothing checks for an overlap, so
            // two objects may share a cell.
            Rectangle theRectangle = new Rectangle(theGenerator.Next(8) * 30, theGenerator.Next(5) * 30, 20, 20);
            // Same snapping as the Array plan, using this plan's grid.
            theRectangle = PlanControlDB1.Grid.alignToGrid(theRectangle);

            // Another pending row, committed by EndEdit below.
            DataRowView theObject = PlanControlDB1.dataViewObject.AddNew();
            // A random ID can repeat. Uniqueness is left to the table's own constraints.
            theObject["ID"] = theGenerator.Next(1000000);
            // Links the object to the layer picked above, so it is drawn on that layer.
            theObject["ID_LAYER"] = theLayer["ID"];
            theObject["VISIBLE"] = true;
            theObject["ENABLED"] = true;
            // X, Y, W and H are later read with (double) casts, so these columns must hold double
            // values once stored.
            theObject["X"] = theRectangle.Left;
            theObject["Y"] = theRectangle.Top;
            theObject["W"] = theRectangle.Width;
            theObject["H"] = theRectangle.Height;
            // The delete handler casts SELECTED to bool, so it is given a value here rather than
            // left empty.
            theObject["SELECTED"] = false;
            // Gives "D0" to "D9"; painting mode 1 prints this text inside the ellipse.
            theObject["DEMO_COLUMN"] = "D" + theGenerator.Next(10);
            
            // EndEdit commits the new row to the table; before that the control and the grid do
            // not count it.
            theObject.EndEdit();

            // With AutoRefresh on, the control redraws itself on the data change. Without it, a
            // manual Refresh is needed to show the new object.
            if (!PlanControlDB1.AutoRefresh)
                PlanControlDB1.Refresh();

            // Recounts dataViewObject so the caption includes the new row.
            groupBoxDBCaption();
        }
        //-------------------------------------------
        private void buttonDeleteSelectedDB_Click(object sender, System.EventArgs e)
		{
            //	enumeration is invalid!
            for (int i = PlanControlDB1.dataViewObject.Count - 1; i >= 0; i--)
			{
				// The loop runs from the end, so deleting the row at i does not move rows that are
				// still to be checked.
				DataRowView theObject = PlanControlDB1.dataViewObject[i];
				// SELECTED is unboxed to bool, so it must never be DBNull. buttonAddDB_Click
				// always sets it to false for new rows.
				if ((bool)theObject["SELECTED"])
					theObject.Delete();
			}
            // Clears the control's selection list after the rows are gone, so it no longer holds
            // deleted rows.
            PlanControlDB1.SelectedObjects = null;
            // The count is read after the deletions, so the caption reflects the rows that remain.
            groupBoxDBCaption();
        }
        //-------------------------------------------
        private void PlanControlDB1_Painting(object theSender, double theZoom, PaintEventArgs e, CancelEventArgs c)
		{
			//#############################################
            if (radioButtonInternalPaintingDB.Checked)
				return;
			//#############################################

			//	PlanControl = External painting
			Rectangle theRectangle = new Rectangle(1, 1, 102, 52);
            // Scaled like the objects so the ellipse keeps its place on the plan at any zoom.
            theRectangle = PlanControl.getZoomedRectangle(theRectangle, theZoom);
			
			// c is not cancelled, so the control's own background painting still happens.
			e.Graphics.FillEllipse(Brushes.Lime, theRectangle);
		}
        //-------------------------------------------
        private void PlanControlDB1_ObjectPainting(object theSender, DataRowView theDataRow,
            double theZoom, PaintEventArgs e, CancelEventArgs c)
        {
         	//#############################################
            if (radioButtonInternalPaintingDB.Checked)
				return;
			//#############################################

			//	PlanControl = External painting
            int theLeft =(int)((double)theDataRow["X"] * theZoom);
            // Each value is multiplied by the zoom and then truncated; X=30 at zoom 1.5 gives 45,
            // and W=20 gives 30.
            int theTop = (int)((double)theDataRow["Y"] * theZoom);
            int theWidth = (int)((double)theDataRow["W"] * theZoom);
            int theHeight = (int)((double)theDataRow["H"] * theZoom);
            // Built by hand from the row, since a DataRowView has no zoom helper like PlanObject
            // does.
            Rectangle theZoomedRectangle = new Rectangle(theLeft, theTop, theWidth, theHeight);
            // Unboxed to bool, so the column must hold a value for every row drawn.
            bool theSelected = (bool)theDataRow["SELECTED"];

            // Mode 1 draws an ellipse with text; any other external mode falls through to mode 2,
            // which draws images.
            if (radioButtonExternalPaintingDB_1.Checked)
            {
                // The yellow fill goes first, so the outline and text are drawn on top of it.
                if (theSelected)
                    e.Graphics.FillEllipse(Brushes.Yellow, theZoomedRectangle);

                // The outline is always drawn, whether or not the row is selected.
                e.Graphics.DrawEllipse(Pens.Blue, theZoomedRectangle);
                // Shrinks the rectangle vertically by 4 plan units at each edge, scaled by zoom,
                // so the text sits inside the ellipse; at zoom 2 it loses 8 pixels top and bottom.
                theZoomedRectangle.Inflate(0, (int) (-4 * theZoom));
                // The font is scaled by the same zoom as the rectangle, so the text grows with the
                // ellipse.
                e.Graphics.DrawString((string) theDataRow["DEMO_COLUMN"], PlanUtil.getZoomedFont(SystemFonts.DefaultFont, theZoom), Brushes.Red, theZoomedRectangle);
            }
            else
            {
                // Image index: 10 for a selected row, otherwise the first digit of the ID.
                int theIndex;
                //	1       select object:
                if (theSelected)
                    theIndex = 10;
                else 
                    theIndex = int.Parse(((string) theDataRow["ID"]).Substring(0, 1));

                // The ID is cast to string before Substring, so the ID column must hold strings
                // for this branch.
                e.Graphics.DrawImage(imageList1.Images[theIndex], theZoomedRectangle);
            }
            
			//	skip DefaultPainting
			//	e.Graphics untouched
			c.Cancel = true;
		}
        //-------------------------------------------
        private void groupBoxDBCaption()
        {
            // Counts the rows visible in dataViewObject, which is the same view the add and delete
            // handlers use.
            groupBoxDB.Text = PlanControlDB1.GetType() + " Objects:" + PlanControlDB1.dataViewObject.Count;
        }
        //-------------------------------------------
        private void checkBoxAutoRefreshDB_CheckedChanged(object sender, System.EventArgs e)
        {
            // With this off, buttonAddDB_Click calls Refresh itself.
            PlanControlDB1.AutoRefresh = checkBoxAutoRefreshDB.Checked;
        }
        //-------------------------------------------
        private void PlanControlDB1_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as the Array plan's handler, writing to the shared status label.
            toolStripStatusLabel1.Text = string.Format("X:{0} Y:{1}",
                PlanControlDB1.getActualInt(e.X), PlanControlDB1.getActualInt(e.Y));
        }
        //-------------------------------------------
        private void toEventLogDB(string theText, object theObject)
        {
            // Anything that is not a DataRowView is skipped and nothing is logged.
            DataRowView theDataRow = theObject as DataRowView;
            // The rectangle is rebuilt from the double columns and truncated to int only for
            // display.
            if (theDataRow != null)
                toEventLog(string.Format("{0} Id: {1}, Rect:{2}", theText, theDataRow["Id"],
                    new Rectangle((int) (double) theDataRow["X"], (int) (double) theDataRow["Y"], (int) (double)theDataRow["W"], (int) (double) theDataRow["H"])));
        }
        //-------------------------------------------
        private void PlanControlDB1_ObjectSelected(object theSender, object theObject)
        {
            // Logs each row the DB plan reports as selected.
            toEventLogDB("ObjectSelected.", theObject);
        }
        //-------------------------------------------
        private void PlanControlDB1_ObjectMoved(object theSender, object theObject,
            Rectangle theNewRectangle, CancelEventArgs e)
        {
            // Logs the row's stored values; theNewRectangle is not used.
            toEventLogDB("ObjectMoved.", theObject);
        }
        //-------------------------------------------
        private void PlanControlDB1_ObjectMoving(object theSender, object theObject, CancelEventArgs e)
        {
            // Fired during a drag, so one move may log many lines.
            toEventLogDB("ObjectMoving.", theObject);
        }
        //-------------------------------------------
        private void buttonFindDB_Click(object sender, EventArgs e)
        {
            // Uses the grid's CurrencyManager, not the grid's selected cells, so the row found is
            // the current one of the bound T_OBJECT table. Position is -1 when the table has no
            // rows, which the next check returns on.
            CurrencyManager theCurrencyManager = (CurrencyManager)dataGridViewObject.BindingContext[
                       dataGridViewObject.DataSource, dataGridViewObject.DataMember];
            // Nothing to find when the grid has no current row.
            if (theCurrencyManager.Position < 0)
                return;
            
            // Current is a DataRowView because the grid is bound to a DataTable.
            DataRowView theObject = (DataRowView) theCurrencyManager.Current;
            // Centres the plan on the middle of the row's rectangle before selecting it; a row at
            // X=30, W=20 gives 30 + 20/2 = 40. X, Y, W and H are cast to double first, so the
            // columns must hold doubles or the unboxing casts throw.
            PlanControlDB1.findPoint((int)((double)theObject["X"] + (double)theObject["W"] / 2),
                (int)((double)theObject["Y"] + (double)theObject["H"] / 2));

            // Selecting the same DataRowView the control uses for its objects marks it on the
            // plan.
            PlanControlDB1.SelectedObject = theObject;
        }
        //-------------------------------------------
    }		//	Form
}
