namespace Tc3LicReqGen
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnActivateLicenseResponse = new System.Windows.Forms.Button();
            this.btnSaveLicenseRequest = new System.Windows.Forms.Button();
            this.tbVolumeSystemId = new System.Windows.Forms.TextBox();
            this.lblVolid = new System.Windows.Forms.Label();
            this.lblVolumeNo = new System.Windows.Forms.Label();
            this.tbVolumeNo = new System.Windows.Forms.TextBox();
            this.checkBoxVolumeSystemId = new System.Windows.Forms.CheckBox();
            this.tbSystemId = new System.Windows.Forms.TextBox();
            this.tbPurchaseOrder = new System.Windows.Forms.TextBox();
            this.tbPlatformId = new System.Windows.Forms.TextBox();
            this.lblPlatformId = new System.Windows.Forms.Label();
            this.lblPurchaseOrder = new System.Windows.Forms.Label();
            this.lblSystemId = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCustomerComment = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCustomerId = new System.Windows.Forms.TextBox();
            this.dgwSelectedLicenses = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxcolumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxcolumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxcolumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxcolumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxcolumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxcolumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectedLicensesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgwLicenses = new System.Windows.Forms.DataGridView();
            this.column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.licensesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importLicenseRequestFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importLicenseResponseFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSystemDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadLicenseDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LvLog = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgwSelectedLicenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedLicensesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgwLicenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licensesBindingSource)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel1.Controls.Add(this.dgwSelectedLicenses);
            this.splitContainer1.Panel1.Controls.Add(this.dgwLicenses);
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.LvLog);
            this.splitContainer1.Size = new System.Drawing.Size(624, 442);
            this.splitContainer1.SplitterDistance = 344;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 167);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 37;
            this.label2.Text = "Available Licenses";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 167);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Selected Licenses";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(6, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(615, 140);
            this.tabControl1.TabIndex = 35;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnActivateLicenseResponse);
            this.tabPage1.Controls.Add(this.btnSaveLicenseRequest);
            this.tabPage1.Controls.Add(this.tbVolumeSystemId);
            this.tabPage1.Controls.Add(this.lblVolid);
            this.tabPage1.Controls.Add(this.lblVolumeNo);
            this.tabPage1.Controls.Add(this.tbVolumeNo);
            this.tabPage1.Controls.Add(this.checkBoxVolumeSystemId);
            this.tabPage1.Controls.Add(this.tbSystemId);
            this.tabPage1.Controls.Add(this.tbPurchaseOrder);
            this.tabPage1.Controls.Add(this.tbPlatformId);
            this.tabPage1.Controls.Add(this.lblPlatformId);
            this.tabPage1.Controls.Add(this.lblPurchaseOrder);
            this.tabPage1.Controls.Add(this.lblSystemId);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(607, 114);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General Information";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnActivateLicenseResponse
            // 
            this.btnActivateLicenseResponse.Location = new System.Drawing.Point(287, 83);
            this.btnActivateLicenseResponse.Name = "btnActivateLicenseResponse";
            this.btnActivateLicenseResponse.Size = new System.Drawing.Size(151, 23);
            this.btnActivateLicenseResponse.TabIndex = 40;
            this.btnActivateLicenseResponse.Text = "Activate License Response";
            this.btnActivateLicenseResponse.UseVisualStyleBackColor = true;
            this.btnActivateLicenseResponse.Click += new System.EventHandler(this.btnActivateLicenseResponse_Click);
            // 
            // btnSaveLicenseRequest
            // 
            this.btnSaveLicenseRequest.Location = new System.Drawing.Point(444, 83);
            this.btnSaveLicenseRequest.Name = "btnSaveLicenseRequest";
            this.btnSaveLicenseRequest.Size = new System.Drawing.Size(151, 23);
            this.btnSaveLicenseRequest.TabIndex = 39;
            this.btnSaveLicenseRequest.Text = "Save License Request";
            this.btnSaveLicenseRequest.UseVisualStyleBackColor = true;
            this.btnSaveLicenseRequest.Click += new System.EventHandler(this.btnSaveLicenseRequest_Click);
            // 
            // tbVolumeSystemId
            // 
            this.tbVolumeSystemId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbVolumeSystemId.Location = new System.Drawing.Point(278, 22);
            this.tbVolumeSystemId.Name = "tbVolumeSystemId";
            this.tbVolumeSystemId.Size = new System.Drawing.Size(230, 20);
            this.tbVolumeSystemId.TabIndex = 35;
            this.tbVolumeSystemId.Visible = false;
            // 
            // lblVolid
            // 
            this.lblVolid.AutoSize = true;
            this.lblVolid.Location = new System.Drawing.Point(275, 6);
            this.lblVolid.Name = "lblVolid";
            this.lblVolid.Size = new System.Drawing.Size(93, 13);
            this.lblVolid.TabIndex = 36;
            this.lblVolid.Text = "Volume System ID";
            this.lblVolid.Visible = false;
            // 
            // lblVolumeNo
            // 
            this.lblVolumeNo.AutoSize = true;
            this.lblVolumeNo.Location = new System.Drawing.Point(513, 6);
            this.lblVolumeNo.Name = "lblVolumeNo";
            this.lblVolumeNo.Size = new System.Drawing.Size(82, 13);
            this.lblVolumeNo.TabIndex = 34;
            this.lblVolumeNo.Text = "Volume Number";
            this.lblVolumeNo.Visible = false;
            // 
            // tbVolumeNo
            // 
            this.tbVolumeNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbVolumeNo.Location = new System.Drawing.Point(516, 22);
            this.tbVolumeNo.Name = "tbVolumeNo";
            this.tbVolumeNo.Size = new System.Drawing.Size(79, 20);
            this.tbVolumeNo.TabIndex = 33;
            this.tbVolumeNo.Visible = false;
            // 
            // checkBoxVolumeSystemId
            // 
            this.checkBoxVolumeSystemId.AutoSize = true;
            this.checkBoxVolumeSystemId.Location = new System.Drawing.Point(6, 48);
            this.checkBoxVolumeSystemId.Name = "checkBoxVolumeSystemId";
            this.checkBoxVolumeSystemId.Size = new System.Drawing.Size(112, 17);
            this.checkBoxVolumeSystemId.TabIndex = 24;
            this.checkBoxVolumeSystemId.Text = "Volume System ID";
            this.checkBoxVolumeSystemId.UseVisualStyleBackColor = true;
            this.checkBoxVolumeSystemId.CheckedChanged += new System.EventHandler(this.checkBoxVolumeSystemId_CheckedChanged);
            // 
            // tbSystemId
            // 
            this.tbSystemId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSystemId.Location = new System.Drawing.Point(6, 22);
            this.tbSystemId.Name = "tbSystemId";
            this.tbSystemId.Size = new System.Drawing.Size(230, 20);
            this.tbSystemId.TabIndex = 18;
            // 
            // tbPurchaseOrder
            // 
            this.tbPurchaseOrder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPurchaseOrder.Location = new System.Drawing.Point(6, 86);
            this.tbPurchaseOrder.Name = "tbPurchaseOrder";
            this.tbPurchaseOrder.Size = new System.Drawing.Size(153, 20);
            this.tbPurchaseOrder.TabIndex = 20;
            // 
            // tbPlatformId
            // 
            this.tbPlatformId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPlatformId.Location = new System.Drawing.Point(242, 22);
            this.tbPlatformId.Name = "tbPlatformId";
            this.tbPlatformId.Size = new System.Drawing.Size(28, 20);
            this.tbPlatformId.TabIndex = 19;
            // 
            // lblPlatformId
            // 
            this.lblPlatformId.AutoSize = true;
            this.lblPlatformId.Location = new System.Drawing.Point(239, 6);
            this.lblPlatformId.Name = "lblPlatformId";
            this.lblPlatformId.Size = new System.Drawing.Size(33, 13);
            this.lblPlatformId.TabIndex = 22;
            this.lblPlatformId.Text = "Level";
            // 
            // lblPurchaseOrder
            // 
            this.lblPurchaseOrder.AutoSize = true;
            this.lblPurchaseOrder.Location = new System.Drawing.Point(3, 71);
            this.lblPurchaseOrder.Name = "lblPurchaseOrder";
            this.lblPurchaseOrder.Size = new System.Drawing.Size(81, 13);
            this.lblPurchaseOrder.TabIndex = 23;
            this.lblPurchaseOrder.Text = "Purchase Order";
            // 
            // lblSystemId
            // 
            this.lblSystemId.AutoSize = true;
            this.lblSystemId.Location = new System.Drawing.Point(3, 6);
            this.lblSystemId.Name = "lblSystemId";
            this.lblSystemId.Size = new System.Drawing.Size(55, 13);
            this.lblSystemId.TabIndex = 21;
            this.lblSystemId.Text = "System ID";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.tbCustomerComment);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.tbCustomerId);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(607, 114);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Customer Information";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(244, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Customer Comment";
            // 
            // tbCustomerComment
            // 
            this.tbCustomerComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCustomerComment.Location = new System.Drawing.Point(242, 23);
            this.tbCustomerComment.Multiline = true;
            this.tbCustomerComment.Name = "tbCustomerComment";
            this.tbCustomerComment.Size = new System.Drawing.Size(359, 85);
            this.tbCustomerComment.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Customer ID";
            // 
            // tbCustomerId
            // 
            this.tbCustomerId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCustomerId.Location = new System.Drawing.Point(6, 23);
            this.tbCustomerId.Name = "tbCustomerId";
            this.tbCustomerId.Size = new System.Drawing.Size(230, 20);
            this.tbCustomerId.TabIndex = 0;
            // 
            // dgwSelectedLicenses
            // 
            this.dgwSelectedLicenses.AllowUserToAddRows = false;
            this.dgwSelectedLicenses.AllowUserToDeleteRows = false;
            this.dgwSelectedLicenses.AllowUserToResizeColumns = false;
            this.dgwSelectedLicenses.AllowUserToResizeRows = false;
            this.dgwSelectedLicenses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.dgwSelectedLicenses.AutoGenerateColumns = false;
            this.dgwSelectedLicenses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgwSelectedLicenses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxcolumn2,
            this.dataGridViewTextBoxcolumn1,
            this.dataGridViewCheckBoxcolumn1,
            this.dataGridViewTextBoxcolumn3,
            this.dataGridViewTextBoxcolumn4,
            this.dataGridViewTextBoxcolumn5});
            this.selectedLicensesBindingSource.DataSource = typeof(Tc3LicReqGenLite.Model.Tc3License);
            this.dgwSelectedLicenses.DataSource = this.selectedLicensesBindingSource;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGreen;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightGreen;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgwSelectedLicenses.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgwSelectedLicenses.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgwSelectedLicenses.GridColor = System.Drawing.Color.Black;
            this.dgwSelectedLicenses.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dgwSelectedLicenses.Location = new System.Drawing.Point(6, 180);
            this.dgwSelectedLicenses.Margin = new System.Windows.Forms.Padding(0);
            this.dgwSelectedLicenses.Name = "dgwSelectedLicenses";
            this.dgwSelectedLicenses.RowHeadersVisible = false;
            this.dgwSelectedLicenses.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgwSelectedLicenses.Size = new System.Drawing.Size(153, 164);
            this.dgwSelectedLicenses.TabIndex = 32;
            // 
            // dataGridViewTextBoxcolumn2
            // 
            this.dataGridViewTextBoxcolumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxcolumn2.DataPropertyName = "OrderNo";
            this.dataGridViewTextBoxcolumn2.HeaderText = "Order No.";
            this.dataGridViewTextBoxcolumn2.MinimumWidth = 50;
            this.dataGridViewTextBoxcolumn2.Name = "dataGridViewTextBoxcolumn2";
            this.dataGridViewTextBoxcolumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxcolumn1
            // 
            this.dataGridViewTextBoxcolumn1.DataPropertyName = "Instances";
            this.dataGridViewTextBoxcolumn1.HeaderText = "Inst.";
            this.dataGridViewTextBoxcolumn1.MinimumWidth = 35;
            this.dataGridViewTextBoxcolumn1.Name = "dataGridViewTextBoxcolumn1";
            this.dataGridViewTextBoxcolumn1.ReadOnly = true;
            this.dataGridViewTextBoxcolumn1.Width = 35;
            // 
            // dataGridViewCheckBoxcolumn1
            // 
            this.dataGridViewCheckBoxcolumn1.DataPropertyName = "IsChecked";
            this.dataGridViewCheckBoxcolumn1.HeaderText = "";
            this.dataGridViewCheckBoxcolumn1.Name = "dataGridViewCheckBoxcolumn1";
            this.dataGridViewCheckBoxcolumn1.ReadOnly = true;
            this.dataGridViewCheckBoxcolumn1.Visible = false;
            this.dataGridViewCheckBoxcolumn1.Width = 25;
            // 
            // dataGridViewTextBoxcolumn3
            // 
            this.dataGridViewTextBoxcolumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxcolumn3.DataPropertyName = "DisplayName";
            this.dataGridViewTextBoxcolumn3.HeaderText = "Name";
            this.dataGridViewTextBoxcolumn3.Name = "dataGridViewTextBoxcolumn3";
            this.dataGridViewTextBoxcolumn3.ReadOnly = true;
            this.dataGridViewTextBoxcolumn3.Visible = false;
            // 
            // dataGridViewTextBoxcolumn4
            // 
            this.dataGridViewTextBoxcolumn4.DataPropertyName = "LicenseId";
            this.dataGridViewTextBoxcolumn4.HeaderText = "LicenseId";
            this.dataGridViewTextBoxcolumn4.Name = "dataGridViewTextBoxcolumn4";
            this.dataGridViewTextBoxcolumn4.Visible = false;
            // 
            // dataGridViewTextBoxcolumn5
            // 
            this.dataGridViewTextBoxcolumn5.DataPropertyName = "CanHaveMultipleInstances";
            this.dataGridViewTextBoxcolumn5.HeaderText = "CanHaveMultipleInstances";
            this.dataGridViewTextBoxcolumn5.Name = "dataGridViewTextBoxcolumn5";
            this.dataGridViewTextBoxcolumn5.Visible = false;
            // 
            // dgwLicenses
            // 
            this.dgwLicenses.AllowUserToAddRows = false;
            this.dgwLicenses.AllowUserToDeleteRows = false;
            this.dgwLicenses.AllowUserToResizeColumns = false;
            this.dgwLicenses.AllowUserToResizeRows = false;
            this.dgwLicenses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgwLicenses.AutoGenerateColumns = false;
            this.dgwLicenses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgwLicenses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column1,
            this.column2,
            this.column3,
            this.column4,
            this.column5,
            this.column6});
            this.licensesBindingSource.DataSource = typeof(Tc3LicReqGenLite.Model.Tc3License);
            this.dgwLicenses.DataSource = this.licensesBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgwLicenses.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgwLicenses.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgwLicenses.GridColor = System.Drawing.Color.Black;
            this.dgwLicenses.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dgwLicenses.Location = new System.Drawing.Point(166, 180);
            this.dgwLicenses.Margin = new System.Windows.Forms.Padding(0);
            this.dgwLicenses.Name = "dgwLicenses";
            this.dgwLicenses.RowHeadersVisible = false;
            this.dgwLicenses.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgwLicenses.Size = new System.Drawing.Size(451, 164);
            this.dgwLicenses.TabIndex = 29;
            this.dgwLicenses.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgwLicenses_CellBeginEdit);
            this.dgwLicenses.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgwLicenses_CellValueChanged);
            this.dgwLicenses.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgwLicenses_CurrentCellDirtyStateChanged);
            // 
            // column1
            // 
            this.column1.DataPropertyName = "IsChecked";
            this.column1.HeaderText = "";
            this.column1.Name = "column1";
            this.column1.Width = 25;
            // 
            // column2
            // 
            this.column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.column2.DataPropertyName = "Instances";
            this.column2.HeaderText = "Inst.";
            this.column2.MinimumWidth = 35;
            this.column2.Name = "column2";
            this.column2.Width = 52;
            // 
            // column3
            // 
            this.column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.column3.DataPropertyName = "OrderNo";
            this.column3.HeaderText = "Order No.";
            this.column3.MinimumWidth = 50;
            this.column3.Name = "column3";
            this.column3.ReadOnly = true;
            this.column3.Width = 78;
            // 
            // column4
            // 
            this.column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.column4.DataPropertyName = "DisplayName";
            this.column4.HeaderText = "Name";
            this.column4.Name = "column4";
            this.column4.ReadOnly = true;
            // 
            // column5
            // 
            this.column5.DataPropertyName = "LicenseId";
            this.column5.HeaderText = "LicenseId";
            this.column5.Name = "column5";
            this.column5.Visible = false;
            // 
            // column6
            // 
            this.column6.DataPropertyName = "CanHaveMultipleInstances";
            this.column6.HeaderText = "CanHaveMultipleInstances";
            this.column6.Name = "column6";
            this.column6.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(624, 24);
            this.menuStrip1.TabIndex = 28;
            this.menuStrip1.Text = "MenuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importToolStripMenuItem,
            this.loadSystemDataToolStripMenuItem,
            this.loadLicenseDataToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importLicenseRequestFileToolStripMenuItem,
            this.importLicenseResponseFileToolStripMenuItem});
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.importToolStripMenuItem.Text = "Import";
            // 
            // importLicenseRequestFileToolStripMenuItem
            // 
            this.importLicenseRequestFileToolStripMenuItem.Image = global::Tc3LicReqGenLite.Properties.Resources.Import;
            this.importLicenseRequestFileToolStripMenuItem.Name = "importLicenseRequestFileToolStripMenuItem";
            this.importLicenseRequestFileToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.importLicenseRequestFileToolStripMenuItem.Text = "License Request File";
            this.importLicenseRequestFileToolStripMenuItem.Click += new System.EventHandler(this.importLicenseRequestFileToolStripMenuItem_Click);
            // 
            // importLicenseResponseFileToolStripMenuItem
            // 
            this.importLicenseResponseFileToolStripMenuItem.Image = global::Tc3LicReqGenLite.Properties.Resources.Import;
            this.importLicenseResponseFileToolStripMenuItem.Name = "importLicenseResponseFileToolStripMenuItem";
            this.importLicenseResponseFileToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.importLicenseResponseFileToolStripMenuItem.Text = "License Response File";
            this.importLicenseResponseFileToolStripMenuItem.Click += new System.EventHandler(this.importLicenseResponseFileToolStripMenuItem_Click);
            // 
            // loadSystemDataToolStripMenuItem
            // 
            this.loadSystemDataToolStripMenuItem.Image = global::Tc3LicReqGenLite.Properties.Resources.base_cylinder_32;
            this.loadSystemDataToolStripMenuItem.Name = "loadSystemDataToolStripMenuItem";
            this.loadSystemDataToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.loadSystemDataToolStripMenuItem.Text = "Load System Data";
            this.loadSystemDataToolStripMenuItem.Click += new System.EventHandler(this.loadSystemDataToolStripMenuItem_Click);
            // 
            // loadLicenseDataToolStripMenuItem
            // 
            this.loadLicenseDataToolStripMenuItem.Image = global::Tc3LicReqGenLite.Properties.Resources.base_cylinder_32;
            this.loadLicenseDataToolStripMenuItem.Name = "loadLicenseDataToolStripMenuItem";
            this.loadLicenseDataToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.loadLicenseDataToolStripMenuItem.Text = "Load License Data";
            this.loadLicenseDataToolStripMenuItem.Click += new System.EventHandler(this.loadLicenseDataToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // LvLog
            // 
            this.LvLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LvLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.LvLog.GridLines = true;
            this.LvLog.Location = new System.Drawing.Point(0, 3);
            this.LvLog.Name = "LvLog";
            this.LvLog.Size = new System.Drawing.Size(624, 93);
            this.LvLog.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.LvLog.TabIndex = 27;
            this.LvLog.UseCompatibleStateImageBehavior = false;
            this.LvLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 30;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Date/Time";
            this.columnHeader2.Width = 125;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Message";
            this.columnHeader3.Width = 496;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(271, 240);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 29;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TwinCAT 3 License Request Generator";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgwSelectedLicenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedLicensesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgwLicenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licensesBindingSource)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblSystemId;
        private System.Windows.Forms.Label lblPurchaseOrder;
        private System.Windows.Forms.TextBox tbSystemId;
        private System.Windows.Forms.Label lblPlatformId;
        private System.Windows.Forms.TextBox tbPlatformId;
        private System.Windows.Forms.TextBox tbPurchaseOrder;
        private System.Windows.Forms.ListView LvLog;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        
        // data grid view for localy available tc3licenses
        private System.Windows.Forms.DataGridView dgwLicenses;
        private System.Windows.Forms.BindingSource selectedLicensesBindingSource;
        private System.Windows.Forms.BindingSource licensesBindingSource;
        private System.Windows.Forms.DataGridView dgwSelectedLicenses;

        private System.Windows.Forms.DataGridViewCheckBoxColumn column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn column6;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbCustomerComment;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbCustomerId;
        private System.Windows.Forms.CheckBox checkBoxVolumeSystemId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblVolumeNo;
        private System.Windows.Forms.TextBox tbVolumeNo;
        private System.Windows.Forms.TextBox tbVolumeSystemId;
        private System.Windows.Forms.Label lblVolid;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxcolumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxcolumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxcolumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxcolumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxcolumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxcolumn5;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importLicenseRequestFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importLicenseResponseFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSystemDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadLicenseDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.Button btnSaveLicenseRequest;

        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Button btnActivateLicenseResponse;
    }
}
