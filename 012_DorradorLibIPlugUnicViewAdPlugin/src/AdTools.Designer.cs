namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    partial class AdTools
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdTools));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnClearRxData = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageCommonOperations = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSendWriteReg = new System.Windows.Forms.Button();
            this.btnSendReadReg = new System.Windows.Forms.Button();
            this.btnSendWriteVp = new System.Windows.Forms.Button();
            this.btnSendReadVp = new System.Windows.Forms.Button();
            this.btnSendBuzzer = new System.Windows.Forms.Button();
            this.btnSendBrightness = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.numWriteRegAddress = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.numWriteRegValue = new System.Windows.Forms.NumericUpDown();
            this.numReadRegLength = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numReadRegAddress = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.numWriteVpAddress = new System.Windows.Forms.NumericUpDown();
            this.numReadVpAddress = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.numWriteVpValue = new System.Windows.Forms.NumericUpDown();
            this.numReadVpLength = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.numBuzzer = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numBrightness = new System.Windows.Forms.NumericUpDown();
            this.numPicId = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.btnSendPicId = new System.Windows.Forms.Button();
            this.btnSendReadVersion = new System.Windows.Forms.Button();
            this.btnSendCalibrate = new System.Windows.Forms.Button();
            this.btnSendReset = new System.Windows.Forms.Button();
            this.tabPageConfiguration = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelFolderPath = new System.Windows.Forms.Label();
            this.richTxtStatus = new System.Windows.Forms.RichTextBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSendConfigFiles = new System.Windows.Forms.Button();
            this.checkConfig = new System.Windows.Forms.CheckBox();
            this.check13 = new System.Windows.Forms.CheckBox();
            this.check14 = new System.Windows.Forms.CheckBox();
            this.check22 = new System.Windows.Forms.CheckBox();
            this.check23 = new System.Windows.Forms.CheckBox();
            this.txtFolderPath = new System.Windows.Forms.TextBox();
            this.btnBrowseFolderPath = new System.Windows.Forms.Button();
            this.tabPageLibDownload = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddFiles = new System.Windows.Forms.Button();
            this.btnSendFiles = new System.Windows.Forms.Button();
            this.btnSendFont0 = new System.Windows.Forms.Button();
            this.dgvLibFiles = new System.Windows.Forms.DataGridView();
            this.colSendFile = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colLibId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIdsUsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPagePicDownload = new System.Windows.Forms.TabPage();
            this.tabPageCommandList = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.checkAutoSend = new System.Windows.Forms.CheckBox();
            this.btnSaveCommands = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.btnLoadCommands = new System.Windows.Forms.Button();
            this.checkUseGlobal = new System.Windows.Forms.CheckBox();
            this.numGlobalDelay = new System.Windows.Forms.NumericUpDown();
            this.dataGridViewCommandList = new System.Windows.Forms.DataGridView();
            this.labelLasCommandListFilePathText = new System.Windows.Forms.Label();
            this.labelLasCommandListFilePath = new System.Windows.Forms.Label();
            this.richTxtRxData = new System.Windows.Forms.RichTextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFrameHeader = new System.Windows.Forms.TextBox();
            this.ColSend = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColAuto = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColDelay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageCommonOperations.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteRegAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteRegValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadRegLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadRegAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteVpAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadVpAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteVpValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadVpLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBuzzer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPicId)).BeginInit();
            this.tabPageConfiguration.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tabPageLibDownload.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLibFiles)).BeginInit();
            this.tabPageCommandList.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGlobalDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCommandList)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClearRxData
            // 
            resources.ApplyResources(this.btnClearRxData, "btnClearRxData");
            this.btnClearRxData.Name = "btnClearRxData";
            this.btnClearRxData.UseVisualStyleBackColor = true;
            this.btnClearRxData.Click += new System.EventHandler(this.btnClearRxData_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            resources.ApplyResources(this.clearToolStripMenuItem, "clearToolStripMenuItem");
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            // Column and row styles stay in code: Mono cannot apply TableLayoutSettings read from a .resx.
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.btnClearRxData, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.richTxtRxData);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageCommonOperations);
            this.tabControl1.Controls.Add(this.tabPageConfiguration);
            this.tabControl1.Controls.Add(this.tabPageLibDownload);
            this.tabControl1.Controls.Add(this.tabPagePicDownload);
            this.tabControl1.Controls.Add(this.tabPageCommandList);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPageCommonOperations
            // 
            resources.ApplyResources(this.tabPageCommonOperations, "tabPageCommonOperations");
            this.tabPageCommonOperations.Controls.Add(this.tableLayoutPanel1);
            this.tabPageCommonOperations.Name = "tabPageCommonOperations";
            this.tabPageCommonOperations.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnSendWriteReg, 6, 9);
            this.tableLayoutPanel1.Controls.Add(this.btnSendReadReg, 6, 8);
            this.tableLayoutPanel1.Controls.Add(this.btnSendWriteVp, 6, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnSendReadVp, 6, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnSendBuzzer, 6, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnSendBrightness, 6, 4);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.label16, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.numWriteRegAddress, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.label12, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.label17, 4, 9);
            this.tableLayoutPanel1.Controls.Add(this.numWriteRegValue, 5, 9);
            this.tableLayoutPanel1.Controls.Add(this.numReadRegLength, 5, 8);
            this.tableLayoutPanel1.Controls.Add(this.label10, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.numReadRegAddress, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.label15, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label14, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.label13, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.numWriteVpAddress, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.numReadVpAddress, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.label11, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.label9, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.label19, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this.numWriteVpValue, 5, 7);
            this.tableLayoutPanel1.Controls.Add(this.numReadVpLength, 5, 6);
            this.tableLayoutPanel1.Controls.Add(this.label18, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.numBuzzer, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.numBrightness, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.numPicId, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label20, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label21, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label22, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnSendPicId, 6, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSendReadVersion, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSendCalibrate, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSendReset, 6, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnSendWriteReg
            // 
            resources.ApplyResources(this.btnSendWriteReg, "btnSendWriteReg");
            this.btnSendWriteReg.Name = "btnSendWriteReg";
            this.btnSendWriteReg.UseVisualStyleBackColor = true;
            this.btnSendWriteReg.Click += new System.EventHandler(this.btnSendWriteReg_Click);
            // 
            // btnSendReadReg
            // 
            resources.ApplyResources(this.btnSendReadReg, "btnSendReadReg");
            this.btnSendReadReg.Name = "btnSendReadReg";
            this.btnSendReadReg.UseVisualStyleBackColor = true;
            this.btnSendReadReg.Click += new System.EventHandler(this.btnSendReadReg_Click);
            // 
            // btnSendWriteVp
            // 
            resources.ApplyResources(this.btnSendWriteVp, "btnSendWriteVp");
            this.btnSendWriteVp.Name = "btnSendWriteVp";
            this.btnSendWriteVp.UseVisualStyleBackColor = true;
            this.btnSendWriteVp.Click += new System.EventHandler(this.btnSendWriteVp_Click);
            // 
            // btnSendReadVp
            // 
            resources.ApplyResources(this.btnSendReadVp, "btnSendReadVp");
            this.btnSendReadVp.Name = "btnSendReadVp";
            this.btnSendReadVp.UseVisualStyleBackColor = true;
            this.btnSendReadVp.Click += new System.EventHandler(this.btnSendReadVp_Click);
            // 
            // btnSendBuzzer
            // 
            resources.ApplyResources(this.btnSendBuzzer, "btnSendBuzzer");
            this.btnSendBuzzer.Name = "btnSendBuzzer";
            this.btnSendBuzzer.UseVisualStyleBackColor = true;
            this.btnSendBuzzer.Click += new System.EventHandler(this.btnSendBuzzer_Click);
            // 
            // btnSendBrightness
            // 
            resources.ApplyResources(this.btnSendBrightness, "btnSendBrightness");
            this.btnSendBrightness.Name = "btnSendBrightness";
            this.btnSendBrightness.UseVisualStyleBackColor = true;
            this.btnSendBrightness.Click += new System.EventHandler(this.btnSendBrightness_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // numWriteRegAddress
            // 
            resources.ApplyResources(this.numWriteRegAddress, "numWriteRegAddress");
            this.numWriteRegAddress.Hexadecimal = true;
            this.numWriteRegAddress.Maximum = new decimal(new int[] {
            28671,
            0,
            0,
            0});
            this.numWriteRegAddress.Name = "numWriteRegAddress";
            this.numWriteRegAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numWriteRegAddress_KeyDown);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // numWriteRegValue
            // 
            resources.ApplyResources(this.numWriteRegValue, "numWriteRegValue");
            this.numWriteRegValue.Hexadecimal = true;
            this.numWriteRegValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numWriteRegValue.Name = "numWriteRegValue";
            this.numWriteRegValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numWriteRegAddress_KeyDown);
            // 
            // numReadRegLength
            // 
            resources.ApplyResources(this.numReadRegLength, "numReadRegLength");
            this.numReadRegLength.Maximum = new decimal(new int[] {
            249,
            0,
            0,
            0});
            this.numReadRegLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numReadRegLength.Name = "numReadRegLength";
            this.numReadRegLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numReadRegLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numReadRegAddress_KeyDown);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numReadRegAddress
            // 
            resources.ApplyResources(this.numReadRegAddress, "numReadRegAddress");
            this.numReadRegAddress.Hexadecimal = true;
            this.numReadRegAddress.Maximum = new decimal(new int[] {
            28671,
            0,
            0,
            0});
            this.numReadRegAddress.Name = "numReadRegAddress";
            this.numReadRegAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numReadRegAddress_KeyDown);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // numWriteVpAddress
            // 
            resources.ApplyResources(this.numWriteVpAddress, "numWriteVpAddress");
            this.numWriteVpAddress.Hexadecimal = true;
            this.numWriteVpAddress.Maximum = new decimal(new int[] {
            28671,
            0,
            0,
            0});
            this.numWriteVpAddress.Name = "numWriteVpAddress";
            this.numWriteVpAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numWriteVpAddress_KeyDown);
            // 
            // numReadVpAddress
            // 
            resources.ApplyResources(this.numReadVpAddress, "numReadVpAddress");
            this.numReadVpAddress.Hexadecimal = true;
            this.numReadVpAddress.Maximum = new decimal(new int[] {
            28671,
            0,
            0,
            0});
            this.numReadVpAddress.Name = "numReadVpAddress";
            this.numReadVpAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numReadVpAddress_KeyDown);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // numWriteVpValue
            // 
            resources.ApplyResources(this.numWriteVpValue, "numWriteVpValue");
            this.numWriteVpValue.Hexadecimal = true;
            this.numWriteVpValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numWriteVpValue.Name = "numWriteVpValue";
            this.numWriteVpValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numWriteVpAddress_KeyDown);
            // 
            // numReadVpLength
            // 
            resources.ApplyResources(this.numReadVpLength, "numReadVpLength");
            this.numReadVpLength.Maximum = new decimal(new int[] {
            124,
            0,
            0,
            0});
            this.numReadVpLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numReadVpLength.Name = "numReadVpLength";
            this.numReadVpLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numReadVpLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numReadVpAddress_KeyDown);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // numBuzzer
            // 
            resources.ApplyResources(this.numBuzzer, "numBuzzer");
            this.numBuzzer.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numBuzzer.Name = "numBuzzer";
            this.numBuzzer.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numBuzzer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numBuzzer_KeyDown);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numBrightness
            // 
            resources.ApplyResources(this.numBrightness, "numBrightness");
            this.numBrightness.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numBrightness.Name = "numBrightness";
            this.numBrightness.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numBrightness.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numBrightness_KeyDown);
            // 
            // numPicId
            // 
            resources.ApplyResources(this.numPicId, "numPicId");
            this.numPicId.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numPicId.Name = "numPicId";
            this.numPicId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numPicId_KeyDown);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // btnSendPicId
            // 
            resources.ApplyResources(this.btnSendPicId, "btnSendPicId");
            this.btnSendPicId.Name = "btnSendPicId";
            this.btnSendPicId.UseVisualStyleBackColor = true;
            this.btnSendPicId.Click += new System.EventHandler(this.btnSendPicId_Click);
            // 
            // btnSendReadVersion
            // 
            resources.ApplyResources(this.btnSendReadVersion, "btnSendReadVersion");
            this.btnSendReadVersion.Name = "btnSendReadVersion";
            this.btnSendReadVersion.UseVisualStyleBackColor = true;
            this.btnSendReadVersion.Click += new System.EventHandler(this.btnSendReadVersion_Click);
            // 
            // btnSendCalibrate
            // 
            resources.ApplyResources(this.btnSendCalibrate, "btnSendCalibrate");
            this.btnSendCalibrate.Name = "btnSendCalibrate";
            this.btnSendCalibrate.UseVisualStyleBackColor = true;
            this.btnSendCalibrate.Click += new System.EventHandler(this.btnSendCalibrate_Click);
            // 
            // btnSendReset
            // 
            resources.ApplyResources(this.btnSendReset, "btnSendReset");
            this.btnSendReset.Name = "btnSendReset";
            this.btnSendReset.UseVisualStyleBackColor = true;
            this.btnSendReset.Click += new System.EventHandler(this.btnSendReset_Click);
            // 
            // tabPageConfiguration
            // 
            resources.ApplyResources(this.tabPageConfiguration, "tabPageConfiguration");
            this.tabPageConfiguration.Controls.Add(this.tableLayoutPanel3);
            this.tabPageConfiguration.Name = "tabPageConfiguration";
            this.tabPageConfiguration.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.labelFolderPath, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.richTxtStatus, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel2, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtFolderPath, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnBrowseFolderPath, 2, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // labelFolderPath
            // 
            resources.ApplyResources(this.labelFolderPath, "labelFolderPath");
            this.labelFolderPath.Name = "labelFolderPath";
            // 
            // richTxtStatus
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.richTxtStatus, 2);
            this.richTxtStatus.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.richTxtStatus, "richTxtStatus");
            this.richTxtStatus.Name = "richTxtStatus";
            this.richTxtStatus.ReadOnly = true;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.btnSendConfigFiles);
            this.flowLayoutPanel2.Controls.Add(this.checkConfig);
            this.flowLayoutPanel2.Controls.Add(this.check13);
            this.flowLayoutPanel2.Controls.Add(this.check14);
            this.flowLayoutPanel2.Controls.Add(this.check22);
            this.flowLayoutPanel2.Controls.Add(this.check23);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // btnSendConfigFiles
            // 
            resources.ApplyResources(this.btnSendConfigFiles, "btnSendConfigFiles");
            this.btnSendConfigFiles.Name = "btnSendConfigFiles";
            this.btnSendConfigFiles.UseVisualStyleBackColor = true;
            this.btnSendConfigFiles.Click += new System.EventHandler(this.btnSendConfigFiles_Click);
            // 
            // checkConfig
            // 
            resources.ApplyResources(this.checkConfig, "checkConfig");
            this.checkConfig.Name = "checkConfig";
            this.checkConfig.UseVisualStyleBackColor = true;
            // 
            // check13
            // 
            resources.ApplyResources(this.check13, "check13");
            this.check13.Name = "check13";
            this.check13.UseVisualStyleBackColor = true;
            // 
            // check14
            // 
            resources.ApplyResources(this.check14, "check14");
            this.check14.Name = "check14";
            this.check14.UseVisualStyleBackColor = true;
            // 
            // check22
            // 
            resources.ApplyResources(this.check22, "check22");
            this.check22.Name = "check22";
            this.check22.UseVisualStyleBackColor = true;
            // 
            // check23
            // 
            resources.ApplyResources(this.check23, "check23");
            this.check23.Name = "check23";
            this.check23.UseVisualStyleBackColor = true;
            // 
            // txtFolderPath
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.txtFolderPath, 2);
            resources.ApplyResources(this.txtFolderPath, "txtFolderPath");
            this.txtFolderPath.Name = "txtFolderPath";
            // 
            // btnBrowseFolderPath
            // 
            resources.ApplyResources(this.btnBrowseFolderPath, "btnBrowseFolderPath");
            this.btnBrowseFolderPath.Name = "btnBrowseFolderPath";
            this.btnBrowseFolderPath.UseVisualStyleBackColor = true;
            this.btnBrowseFolderPath.Click += new System.EventHandler(this.btnBrowseFolderPath_Click);
            // 
            // tabPageLibDownload
            // 
            this.tabPageLibDownload.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.tabPageLibDownload, "tabPageLibDownload");
            this.tabPageLibDownload.Name = "tabPageLibDownload";
            this.tabPageLibDownload.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.dgvLibFiles, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.btnAddFiles);
            this.flowLayoutPanel3.Controls.Add(this.btnSendFiles);
            this.flowLayoutPanel3.Controls.Add(this.btnSendFont0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // btnAddFiles
            // 
            resources.ApplyResources(this.btnAddFiles, "btnAddFiles");
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.UseVisualStyleBackColor = true;
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // btnSendFiles
            // 
            resources.ApplyResources(this.btnSendFiles, "btnSendFiles");
            this.btnSendFiles.Name = "btnSendFiles";
            this.btnSendFiles.UseVisualStyleBackColor = true;
            this.btnSendFiles.Click += new System.EventHandler(this.btnSendFiles_Click);
            // 
            // btnSendFont0
            // 
            resources.ApplyResources(this.btnSendFont0, "btnSendFont0");
            this.btnSendFont0.Name = "btnSendFont0";
            this.btnSendFont0.UseVisualStyleBackColor = true;
            this.btnSendFont0.Click += new System.EventHandler(this.btnSendFont0_Click);
            // 
            // dgvLibFiles
            // 
            resources.ApplyResources(this.dgvLibFiles, "dgvLibFiles");
            this.dgvLibFiles.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLibFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLibFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSendFile,
            this.colLibId,
            this.colFileName,
            this.colIdsUsed});
            this.dgvLibFiles.Name = "dgvLibFiles";
            this.dgvLibFiles.RowHeadersVisible = false;
            this.dgvLibFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // colSendFile
            // 
            this.colSendFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.colSendFile, "colSendFile");
            this.colSendFile.Name = "colSendFile";
            this.colSendFile.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colLibId
            // 
            this.colLibId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.colLibId, "colLibId");
            this.colLibId.MaxInputLength = 3;
            this.colLibId.Name = "colLibId";
            // 
            // colFileName
            // 
            this.colFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colFileName.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colFileName, "colFileName");
            this.colFileName.Name = "colFileName";
            this.colFileName.ReadOnly = true;
            // 
            // colIdsUsed
            // 
            this.colIdsUsed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.colIdsUsed, "colIdsUsed");
            this.colIdsUsed.MaxInputLength = 3;
            this.colIdsUsed.Name = "colIdsUsed";
            this.colIdsUsed.ReadOnly = true;
            this.colIdsUsed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPagePicDownload
            // 
            resources.ApplyResources(this.tabPagePicDownload, "tabPagePicDownload");
            this.tabPagePicDownload.Name = "tabPagePicDownload";
            this.tabPagePicDownload.UseVisualStyleBackColor = true;
            // 
            // tabPageCommandList
            // 
            this.tabPageCommandList.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.tabPageCommandList, "tabPageCommandList");
            this.tabPageCommandList.Name = "tabPageCommandList";
            this.tabPageCommandList.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.checkAutoSend, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnSaveCommands, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.label23, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnLoadCommands, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.checkUseGlobal, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.numGlobalDelay, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.dataGridViewCommandList, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.labelLasCommandListFilePathText, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelLasCommandListFilePath, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // checkAutoSend
            // 
            resources.ApplyResources(this.checkAutoSend, "checkAutoSend");
            this.checkAutoSend.Name = "checkAutoSend";
            this.checkAutoSend.UseVisualStyleBackColor = true;
            this.checkAutoSend.CheckedChanged += new System.EventHandler(this.checkAutoSend_CheckedChanged);
            // 
            // btnSaveCommands
            // 
            resources.ApplyResources(this.btnSaveCommands, "btnSaveCommands");
            this.btnSaveCommands.Name = "btnSaveCommands";
            this.btnSaveCommands.UseVisualStyleBackColor = true;
            this.btnSaveCommands.Click += new System.EventHandler(this.btnSaveCommands_Click);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // btnLoadCommands
            // 
            resources.ApplyResources(this.btnLoadCommands, "btnLoadCommands");
            this.btnLoadCommands.Name = "btnLoadCommands";
            this.btnLoadCommands.UseVisualStyleBackColor = true;
            this.btnLoadCommands.Click += new System.EventHandler(this.btnLoadCommands_Click);
            // 
            // checkUseGlobal
            // 
            resources.ApplyResources(this.checkUseGlobal, "checkUseGlobal");
            this.checkUseGlobal.Name = "checkUseGlobal";
            this.checkUseGlobal.UseVisualStyleBackColor = true;
            // 
            // numGlobalDelay
            // 
            resources.ApplyResources(this.numGlobalDelay, "numGlobalDelay");
            this.numGlobalDelay.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numGlobalDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numGlobalDelay.Name = "numGlobalDelay";
            this.numGlobalDelay.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // dataGridViewCommandList
            // 
            this.dataGridViewCommandList.AllowDrop = true;
            this.dataGridViewCommandList.AllowUserToResizeRows = false;
            this.dataGridViewCommandList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewCommandList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCommandList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSend,
            this.ColAuto,
            this.ColDelay,
            this.ColName,
            this.ColData});
            // Set after the columns are added: Mono fails to auto-size columns added to a grid that already auto-sizes.
            this.dataGridViewCommandList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.tableLayoutPanel4.SetColumnSpan(this.dataGridViewCommandList, 6);
            resources.ApplyResources(this.dataGridViewCommandList, "dataGridViewCommandList");
            this.dataGridViewCommandList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewCommandList.Name = "dataGridViewCommandList";
            this.dataGridViewCommandList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewCommandList.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewCommandList_CellValidating);
            // 
            // labelLasCommandListFilePathText
            // 
            resources.ApplyResources(this.labelLasCommandListFilePathText, "labelLasCommandListFilePathText");
            this.tableLayoutPanel4.SetColumnSpan(this.labelLasCommandListFilePathText, 5);
            this.labelLasCommandListFilePathText.Name = "labelLasCommandListFilePathText";
            // 
            // labelLasCommandListFilePath
            // 
            resources.ApplyResources(this.labelLasCommandListFilePath, "labelLasCommandListFilePath");
            this.labelLasCommandListFilePath.Name = "labelLasCommandListFilePath";
            // 
            // richTxtRxData
            // 
            resources.ApplyResources(this.richTxtRxData, "richTxtRxData");
            this.richTxtRxData.Name = "richTxtRxData";
            this.richTxtRxData.ReadOnly = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.txtFrameHeader);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFrameHeader
            // 
            resources.ApplyResources(this.txtFrameHeader, "txtFrameHeader");
            this.txtFrameHeader.Name = "txtFrameHeader";
            this.txtFrameHeader.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFrameHeader_PreviewKeyDown);
            this.txtFrameHeader.Validating += new System.ComponentModel.CancelEventHandler(this.txtFrameHeader_Validating);
            // 
            // ColSend
            // 
            resources.ApplyResources(this.ColSend, "ColSend");
            this.ColSend.Name = "ColSend";
            this.ColSend.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColAuto
            // 
            resources.ApplyResources(this.ColAuto, "ColAuto");
            this.ColAuto.Name = "ColAuto";
            this.ColAuto.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColDelay
            // 
            this.ColDelay.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.ColDelay, "ColDelay");
            this.ColDelay.MaxInputLength = 5;
            this.ColDelay.Name = "ColDelay";
            this.ColDelay.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColDelay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColName
            // 
            resources.ApplyResources(this.ColName, "ColName");
            this.ColName.Name = "ColName";
            this.ColName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColData
            // 
            this.ColData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColData, "ColData");
            this.ColData.MaxInputLength = 512;
            this.ColData.Name = "ColData";
            this.ColData.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AdTools
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.DoubleBuffered = true;
            this.Name = "AdTools";
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageCommonOperations.ResumeLayout(false);
            this.tabPageCommonOperations.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteRegAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteRegValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadRegLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadRegAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteVpAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadVpAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteVpValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadVpLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBuzzer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPicId)).EndInit();
            this.tabPageConfiguration.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tabPageLibDownload.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLibFiles)).EndInit();
            this.tabPageCommandList.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGlobalDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCommandList)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClearRxData;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageCommonOperations;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnSendWriteReg;
        private System.Windows.Forms.Button btnSendReadReg;
        private System.Windows.Forms.Button btnSendWriteVp;
        private System.Windows.Forms.Button btnSendReadVp;
        private System.Windows.Forms.Button btnSendBuzzer;
        private System.Windows.Forms.Button btnSendBrightness;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numWriteRegAddress;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numWriteRegValue;
        private System.Windows.Forms.NumericUpDown numReadRegLength;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numReadRegAddress;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numWriteVpAddress;
        private System.Windows.Forms.NumericUpDown numReadVpAddress;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numWriteVpValue;
        private System.Windows.Forms.NumericUpDown numReadVpLength;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown numBuzzer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numBrightness;
        private System.Windows.Forms.NumericUpDown numPicId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnSendPicId;
        private System.Windows.Forms.Button btnSendReadVersion;
        private System.Windows.Forms.Button btnSendCalibrate;
        private System.Windows.Forms.Button btnSendReset;
        private System.Windows.Forms.TabPage tabPageConfiguration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label labelFolderPath;
        private System.Windows.Forms.RichTextBox richTxtStatus;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btnSendConfigFiles;
        private System.Windows.Forms.CheckBox checkConfig;
        private System.Windows.Forms.CheckBox check13;
        private System.Windows.Forms.CheckBox check14;
        private System.Windows.Forms.CheckBox check22;
        private System.Windows.Forms.CheckBox check23;
        private System.Windows.Forms.TextBox txtFolderPath;
        private System.Windows.Forms.Button btnBrowseFolderPath;
        private System.Windows.Forms.TabPage tabPageLibDownload;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button btnAddFiles;
        private System.Windows.Forms.Button btnSendFiles;
        private System.Windows.Forms.Button btnSendFont0;
        private System.Windows.Forms.DataGridView dgvLibFiles;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSendFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLibId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIdsUsed;
        private System.Windows.Forms.TabPage tabPagePicDownload;
        private System.Windows.Forms.TabPage tabPageCommandList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.CheckBox checkAutoSend;
        private System.Windows.Forms.Button btnSaveCommands;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button btnLoadCommands;
        private System.Windows.Forms.CheckBox checkUseGlobal;
        private System.Windows.Forms.NumericUpDown numGlobalDelay;
        private System.Windows.Forms.DataGridView dataGridViewCommandList;
        private System.Windows.Forms.Label labelLasCommandListFilePathText;
        private System.Windows.Forms.Label labelLasCommandListFilePath;
        private System.Windows.Forms.RichTextBox richTxtRxData;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFrameHeader;
        private System.Windows.Forms.DataGridViewButtonColumn ColSend;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColAuto;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData;
    }
}
