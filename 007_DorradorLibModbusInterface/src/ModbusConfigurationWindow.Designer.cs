namespace Dorrador.Lib.ModbusInterface
{
    partial class ModbusConfigurationWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusConfigurationWindow));
            this.label1 = new System.Windows.Forms.Label();
            this.cBoxModbusEnabled = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label5005L = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numDgusEnd = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label5000 = new System.Windows.Forms.Label();
            this.numDgusStart = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label5005H = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5003 = new System.Windows.Forms.Label();
            this.numBaudrate = new System.Windows.Forms.NumericUpDown();
            this.label5002 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cBoxSerialMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cBoxFuncEnabled = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.numSlaveID = new System.Windows.Forms.NumericUpDown();
            this.label5008H = new System.Windows.Forms.Label();
            this.label5008L = new System.Windows.Forms.Label();
            this.label5009L = new System.Windows.Forms.Label();
            this.label5009H = new System.Windows.Forms.Label();
            this.label500D = new System.Windows.Forms.Label();
            this.label500C = new System.Windows.Forms.Label();
            this.label500B = new System.Windows.Forms.Label();
            this.label500A = new System.Windows.Forms.Label();
            this.label500E = new System.Windows.Forms.Label();
            this.cBoxFunc = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.numLength = new System.Windows.Forms.NumericUpDown();
            this.numTimeout = new System.Windows.Forms.NumericUpDown();
            this.cBoxOpMode = new System.Windows.Forms.ComboBox();
            this.numOpModeParam = new System.Windows.Forms.NumericUpDown();
            this.numDgusAddress = new System.Windows.Forms.NumericUpDown();
            this.numModbusAddress = new System.Windows.Forms.NumericUpDown();
            this.numFunctionId = new System.Windows.Forms.NumericUpDown();
            this.btnPreview = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.label500F = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.groupFunction = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.checkUseModbus = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDgusEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDgusStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBaudrate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSlaveID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOpModeParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDgusAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModbusAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFunctionId)).BeginInit();
            this.groupFunction.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(59, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Enable Modbus Protocol";
            this.toolTip1.SetToolTip(this.label1, "Enables or disables the Modbus Protocol.");
            // 
            // cBoxModbusEnabled
            // 
            this.cBoxModbusEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cBoxModbusEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxModbusEnabled.FormattingEnabled = true;
            this.cBoxModbusEnabled.Location = new System.Drawing.Point(262, 3);
            this.cBoxModbusEnabled.MinimumSize = new System.Drawing.Size(170, 0);
            this.cBoxModbusEnabled.Name = "cBoxModbusEnabled";
            this.cBoxModbusEnabled.Size = new System.Drawing.Size(170, 21);
            this.cBoxModbusEnabled.TabIndex = 2;
            this.cBoxModbusEnabled.SelectedIndexChanged += new System.EventHandler(this.cBoxModbusEnabled_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Location = new System.Drawing.Point(11, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(447, 160);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General Settings";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label5005L, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label6, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.numDgusEnd, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.label7, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5000, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numDgusStart, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label5005H, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5003, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cBoxModbusEnabled, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.numBaudrate, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5002, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cBoxSerialMode, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(435, 135);
            this.tableLayoutPanel1.TabIndex = 46;
            // 
            // label5005L
            // 
            this.label5005L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5005L.AutoSize = true;
            this.label5005L.Location = new System.Drawing.Point(3, 115);
            this.label5005L.Name = "label5005L";
            this.label5005L.Size = new System.Drawing.Size(48, 13);
            this.label5005L.TabIndex = 22;
            this.label5005L.Text = "0x5005L";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(238, 115);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(18, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "0x";
            // 
            // numDgusEnd
            // 
            this.numDgusEnd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numDgusEnd.Hexadecimal = true;
            this.numDgusEnd.Increment = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numDgusEnd.Location = new System.Drawing.Point(262, 111);
            this.numDgusEnd.Maximum = new decimal(new int[] {
            28416,
            0,
            0,
            0});
            this.numDgusEnd.MinimumSize = new System.Drawing.Size(170, 0);
            this.numDgusEnd.Name = "numDgusEnd";
            this.numDgusEnd.Size = new System.Drawing.Size(170, 20);
            this.numDgusEnd.TabIndex = 12;
            this.numDgusEnd.ValueChanged += new System.EventHandler(this.numDgusEnd_ValueChanged);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(238, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "0x";
            // 
            // label5000
            // 
            this.label5000.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5000.AutoSize = true;
            this.label5000.Location = new System.Drawing.Point(3, 7);
            this.label5000.Name = "label5000";
            this.label5000.Size = new System.Drawing.Size(42, 13);
            this.label5000.TabIndex = 5;
            this.label5000.Text = "0x5000";
            // 
            // numDgusStart
            // 
            this.numDgusStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numDgusStart.Hexadecimal = true;
            this.numDgusStart.Increment = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numDgusStart.Location = new System.Drawing.Point(262, 84);
            this.numDgusStart.Maximum = new decimal(new int[] {
            28416,
            0,
            0,
            0});
            this.numDgusStart.MinimumSize = new System.Drawing.Size(170, 0);
            this.numDgusStart.Name = "numDgusStart";
            this.numDgusStart.Size = new System.Drawing.Size(170, 20);
            this.numDgusStart.TabIndex = 5;
            this.numDgusStart.ValueChanged += new System.EventHandler(this.numDgusStart_ValueChanged);
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(59, 115);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(143, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Modbus Variable Range End";
            this.toolTip1.SetToolTip(this.label5, "High byte of the last VP on the Modbus Variable Range. The low byte is fixed to 0x00.");
            // 
            // label5005H
            // 
            this.label5005H.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5005H.AutoSize = true;
            this.label5005H.Location = new System.Drawing.Point(3, 88);
            this.label5005H.Name = "label5005H";
            this.label5005H.Size = new System.Drawing.Size(50, 13);
            this.label5005H.TabIndex = 21;
            this.label5005H.Text = "0x5005H";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(59, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(146, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Modbus Variable Range Start";
            this.toolTip1.SetToolTip(this.label4, "High byte of the fist VP on the Modbus Variable Range. The low byte is fixed to 0x00.");
            // 
            // label5003
            // 
            this.label5003.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5003.AutoSize = true;
            this.label5003.Location = new System.Drawing.Point(3, 61);
            this.label5003.Name = "label5003";
            this.label5003.Size = new System.Drawing.Size(42, 13);
            this.label5003.TabIndex = 20;
            this.label5003.Text = "0x5003";
            // 
            // numBaudrate
            // 
            this.numBaudrate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numBaudrate.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numBaudrate.Location = new System.Drawing.Point(262, 30);
            this.numBaudrate.Maximum = new decimal(new int[] {
            999900,
            0,
            0,
            0});
            this.numBaudrate.MinimumSize = new System.Drawing.Size(170, 0);
            this.numBaudrate.Name = "numBaudrate";
            this.numBaudrate.Size = new System.Drawing.Size(170, 20);
            this.numBaudrate.TabIndex = 5;
            this.numBaudrate.Value = new decimal(new int[] {
            115200,
            0,
            0,
            0});
            this.numBaudrate.ValueChanged += new System.EventHandler(this.numBaudrate_ValueChanged);
            // 
            // label5002
            // 
            this.label5002.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5002.AutoSize = true;
            this.label5002.Location = new System.Drawing.Point(3, 34);
            this.label5002.Name = "label5002";
            this.label5002.Size = new System.Drawing.Size(42, 13);
            this.label5002.TabIndex = 19;
            this.label5002.Text = "0x5002";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(59, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Baud rate (kbps)";
            this.toolTip1.SetToolTip(this.label2, "Data transfer rate on the Serial Port.");
            // 
            // cBoxSerialMode
            // 
            this.cBoxSerialMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cBoxSerialMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxSerialMode.FormattingEnabled = true;
            this.cBoxSerialMode.Location = new System.Drawing.Point(262, 57);
            this.cBoxSerialMode.MinimumSize = new System.Drawing.Size(170, 0);
            this.cBoxSerialMode.Name = "cBoxSerialMode";
            this.cBoxSerialMode.Size = new System.Drawing.Size(170, 21);
            this.cBoxSerialMode.TabIndex = 6;
            this.cBoxSerialMode.SelectedIndexChanged += new System.EventHandler(this.cBoxSerialMode_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(59, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Serial Port Mode";
            this.toolTip1.SetToolTip(this.label3, "Serial Port data mode.");
            // 
            // cBoxFuncEnabled
            // 
            this.cBoxFuncEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cBoxFuncEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxFuncEnabled.FormattingEnabled = true;
            this.cBoxFuncEnabled.Location = new System.Drawing.Point(262, 28);
            this.cBoxFuncEnabled.MinimumSize = new System.Drawing.Size(170, 0);
            this.cBoxFuncEnabled.Name = "cBoxFuncEnabled";
            this.cBoxFuncEnabled.Size = new System.Drawing.Size(170, 21);
            this.cBoxFuncEnabled.TabIndex = 6;
            this.cBoxFuncEnabled.SelectedIndexChanged += new System.EventHandler(this.cBoxFuncEnabled_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(59, 31);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(84, 13);
            this.label13.TabIndex = 7;
            this.label13.Text = "Enable Function";
            this.toolTip1.SetToolTip(this.label13, "Enables or disables this Function.");
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(59, 56);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(48, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = "Slave ID";
            this.toolTip1.SetToolTip(this.label14, "Slave ID of the destination Modbus Device.");
            // 
            // numSlaveID
            // 
            this.numSlaveID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numSlaveID.Location = new System.Drawing.Point(262, 53);
            this.numSlaveID.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numSlaveID.MinimumSize = new System.Drawing.Size(170, 0);
            this.numSlaveID.Name = "numSlaveID";
            this.numSlaveID.Size = new System.Drawing.Size(170, 20);
            this.numSlaveID.TabIndex = 5;
            this.numSlaveID.ValueChanged += new System.EventHandler(this.numSlaveID_ValueChanged);
            // 
            // label5008H
            // 
            this.label5008H.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5008H.AutoSize = true;
            this.label5008H.Location = new System.Drawing.Point(3, 31);
            this.label5008H.Name = "label5008H";
            this.label5008H.Size = new System.Drawing.Size(42, 13);
            this.label5008H.TabIndex = 20;
            this.label5008H.Text = "0x5003";
            // 
            // label5008L
            // 
            this.label5008L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5008L.AutoSize = true;
            this.label5008L.Location = new System.Drawing.Point(3, 56);
            this.label5008L.Name = "label5008L";
            this.label5008L.Size = new System.Drawing.Size(50, 13);
            this.label5008L.TabIndex = 21;
            this.label5008L.Text = "0x5005H";
            // 
            // label5009L
            // 
            this.label5009L.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5009L.AutoSize = true;
            this.label5009L.Location = new System.Drawing.Point(3, 106);
            this.label5009L.Name = "label5009L";
            this.label5009L.Size = new System.Drawing.Size(50, 13);
            this.label5009L.TabIndex = 23;
            this.label5009L.Text = "0x5005H";
            // 
            // label5009H
            // 
            this.label5009H.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5009H.AutoSize = true;
            this.label5009H.Location = new System.Drawing.Point(3, 81);
            this.label5009H.Name = "label5009H";
            this.label5009H.Size = new System.Drawing.Size(42, 13);
            this.label5009H.TabIndex = 22;
            this.label5009H.Text = "0x5003";
            // 
            // label500D
            // 
            this.label500D.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label500D.AutoSize = true;
            this.label500D.Location = new System.Drawing.Point(3, 206);
            this.label500D.Name = "label500D";
            this.label500D.Size = new System.Drawing.Size(50, 13);
            this.label500D.TabIndex = 27;
            this.label500D.Text = "0x5005H";
            // 
            // label500C
            // 
            this.label500C.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label500C.AutoSize = true;
            this.label500C.Location = new System.Drawing.Point(3, 181);
            this.label500C.Name = "label500C";
            this.label500C.Size = new System.Drawing.Size(42, 13);
            this.label500C.TabIndex = 26;
            this.label500C.Text = "0x5003";
            // 
            // label500B
            // 
            this.label500B.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label500B.AutoSize = true;
            this.label500B.Location = new System.Drawing.Point(3, 156);
            this.label500B.Name = "label500B";
            this.label500B.Size = new System.Drawing.Size(50, 13);
            this.label500B.TabIndex = 25;
            this.label500B.Text = "0x5005H";
            // 
            // label500A
            // 
            this.label500A.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label500A.AutoSize = true;
            this.label500A.Location = new System.Drawing.Point(3, 131);
            this.label500A.Name = "label500A";
            this.label500A.Size = new System.Drawing.Size(42, 13);
            this.label500A.TabIndex = 24;
            this.label500A.Text = "0x5003";
            // 
            // label500E
            // 
            this.label500E.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label500E.AutoSize = true;
            this.label500E.Location = new System.Drawing.Point(3, 231);
            this.label500E.Name = "label500E";
            this.label500E.Size = new System.Drawing.Size(42, 13);
            this.label500E.TabIndex = 28;
            this.label500E.Text = "0x5003";
            // 
            // cBoxFunc
            // 
            this.cBoxFunc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cBoxFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxFunc.FormattingEnabled = true;
            this.cBoxFunc.Location = new System.Drawing.Point(262, 78);
            this.cBoxFunc.MinimumSize = new System.Drawing.Size(170, 0);
            this.cBoxFunc.Name = "cBoxFunc";
            this.cBoxFunc.Size = new System.Drawing.Size(170, 21);
            this.cBoxFunc.TabIndex = 30;
            this.cBoxFunc.SelectedIndexChanged += new System.EventHandler(this.cBoxFunc_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(59, 81);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(89, 13);
            this.label15.TabIndex = 31;
            this.label15.Text = "Modbus Function";
            this.toolTip1.SetToolTip(this.label15, "Function Code of the desired Modbus Function.");
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(59, 106);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 13);
            this.label16.TabIndex = 32;
            this.label16.Text = "Data Length";
            this.toolTip1.SetToolTip(this.label16, "Data Length, in bytes.");
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(59, 181);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(127, 13);
            this.label17.TabIndex = 35;
            this.label17.Text = "Sending Mode Parameter";
            this.toolTip1.SetToolTip(this.label17, "Value for the Sending Mode.");
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(59, 206);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(127, 13);
            this.label18.TabIndex = 36;
            this.label18.Text = "Modbus Variable Address";
            this.toolTip1.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            // 
            // label19
            // 
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(59, 131);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(118, 13);
            this.label19.TabIndex = 33;
            this.label19.Text = "Response Timeout (ms)";
            this.toolTip1.SetToolTip(this.label19, "The period, from the beginning of the transmission,\r\nwithin which the Slave Device must answer this Function, in ms.\r\nMaximum: 9999 ms.");
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(59, 156);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(76, 13);
            this.label20.TabIndex = 34;
            this.label20.Text = "Sending Mode";
            this.toolTip1.SetToolTip(this.label20, "Select when this Function should be sent.");
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(59, 231);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(112, 13);
            this.label21.TabIndex = 37;
            this.label21.Text = "Slave Device Address";
            this.toolTip1.SetToolTip(this.label21, "Indicates the target address on the Slave Device.");
            // 
            // numLength
            // 
            this.numLength.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numLength.Location = new System.Drawing.Point(262, 103);
            this.numLength.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numLength.MinimumSize = new System.Drawing.Size(170, 0);
            this.numLength.Name = "numLength";
            this.numLength.Size = new System.Drawing.Size(170, 20);
            this.numLength.TabIndex = 39;
            this.numLength.ValueChanged += new System.EventHandler(this.numLength_ValueChanged);
            // 
            // numTimeout
            // 
            this.numTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numTimeout.Location = new System.Drawing.Point(262, 128);
            this.numTimeout.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numTimeout.MinimumSize = new System.Drawing.Size(170, 0);
            this.numTimeout.Name = "numTimeout";
            this.numTimeout.Size = new System.Drawing.Size(170, 20);
            this.numTimeout.TabIndex = 40;
            this.numTimeout.ValueChanged += new System.EventHandler(this.numTimeout_ValueChanged);
            // 
            // cBoxOpMode
            // 
            this.cBoxOpMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cBoxOpMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxOpMode.FormattingEnabled = true;
            this.cBoxOpMode.Location = new System.Drawing.Point(262, 153);
            this.cBoxOpMode.MinimumSize = new System.Drawing.Size(170, 0);
            this.cBoxOpMode.Name = "cBoxOpMode";
            this.cBoxOpMode.Size = new System.Drawing.Size(170, 21);
            this.cBoxOpMode.TabIndex = 41;
            this.cBoxOpMode.SelectedIndexChanged += new System.EventHandler(this.cBoxOpMode_SelectedIndexChanged);
            // 
            // numOpModeParam
            // 
            this.numOpModeParam.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numOpModeParam.Hexadecimal = true;
            this.numOpModeParam.Location = new System.Drawing.Point(262, 178);
            this.numOpModeParam.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numOpModeParam.MinimumSize = new System.Drawing.Size(170, 0);
            this.numOpModeParam.Name = "numOpModeParam";
            this.numOpModeParam.Size = new System.Drawing.Size(170, 20);
            this.numOpModeParam.TabIndex = 42;
            this.numOpModeParam.ValueChanged += new System.EventHandler(this.numOpModeParam_ValueChanged);
            // 
            // numDgusAddress
            // 
            this.numDgusAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numDgusAddress.Hexadecimal = true;
            this.numDgusAddress.Location = new System.Drawing.Point(262, 203);
            this.numDgusAddress.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numDgusAddress.MinimumSize = new System.Drawing.Size(170, 0);
            this.numDgusAddress.Name = "numDgusAddress";
            this.numDgusAddress.Size = new System.Drawing.Size(170, 20);
            this.numDgusAddress.TabIndex = 23;
            this.numDgusAddress.ValueChanged += new System.EventHandler(this.numDgusAddress_ValueChanged);
            // 
            // numModbusAddress
            // 
            this.numModbusAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numModbusAddress.Hexadecimal = true;
            this.numModbusAddress.Location = new System.Drawing.Point(262, 228);
            this.numModbusAddress.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numModbusAddress.MinimumSize = new System.Drawing.Size(170, 0);
            this.numModbusAddress.Name = "numModbusAddress";
            this.numModbusAddress.Size = new System.Drawing.Size(170, 20);
            this.numModbusAddress.TabIndex = 43;
            this.numModbusAddress.ValueChanged += new System.EventHandler(this.numModbusAddress_ValueChanged);
            // 
            // numFunctionId
            // 
            this.numFunctionId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numFunctionId.Location = new System.Drawing.Point(262, 3);
            this.numFunctionId.Maximum = new decimal(new int[] {
            1022,
            0,
            0,
            0});
            this.numFunctionId.MinimumSize = new System.Drawing.Size(170, 0);
            this.numFunctionId.Name = "numFunctionId";
            this.numFunctionId.Size = new System.Drawing.Size(170, 20);
            this.numFunctionId.TabIndex = 5;
            this.numFunctionId.ValueChanged += new System.EventHandler(this.numFunctionId_ValueChanged);
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(335, 12);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(117, 23);
            this.btnPreview.TabIndex = 23;
            this.btnPreview.Text = "Mapping Preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // label26
            // 
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(59, 6);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(48, 13);
            this.label26.TabIndex = 20;
            this.label26.Text = "Function";
            this.toolTip1.SetToolTip(this.label26, "Function index in memory.");
            // 
            // label500F
            // 
            this.label500F.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label500F.AutoSize = true;
            this.label500F.Location = new System.Drawing.Point(3, 258);
            this.label500F.Name = "label500F";
            this.label500F.Size = new System.Drawing.Size(50, 13);
            this.label500F.TabIndex = 29;
            this.label500F.Text = "0x5005H";
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(238, 181);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(18, 13);
            this.label24.TabIndex = 23;
            this.label24.Text = "0x";
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(59, 258);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(37, 13);
            this.label22.TabIndex = 38;
            this.label22.Text = "Status";
            this.toolTip1.SetToolTip(this.label22, "Indicates the status of the last time this Function was sent. 0x00 = Failure, 0xFF = Success. Read-only.");
            // 
            // label23
            // 
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(238, 206);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(18, 13);
            this.label23.TabIndex = 24;
            this.label23.Text = "0x";
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(238, 231);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(18, 13);
            this.label25.TabIndex = 24;
            this.label25.Text = "0x";
            // 
            // groupFunction
            // 
            this.groupFunction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupFunction.Controls.Add(this.tableLayoutPanel2);
            this.groupFunction.Location = new System.Drawing.Point(11, 207);
            this.groupFunction.Name = "groupFunction";
            this.groupFunction.Size = new System.Drawing.Size(447, 305);
            this.groupFunction.TabIndex = 44;
            this.groupFunction.TabStop = false;
            this.groupFunction.Text = "Function Settings";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.label13, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.numFunctionId, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.label24, 3, 7);
            this.tableLayoutPanel2.Controls.Add(this.label23, 3, 8);
            this.tableLayoutPanel2.Controls.Add(this.label25, 3, 9);
            this.tableLayoutPanel2.Controls.Add(this.numModbusAddress, 4, 9);
            this.tableLayoutPanel2.Controls.Add(this.label5008H, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cBoxFuncEnabled, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.numSlaveID, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.label22, 1, 10);
            this.tableLayoutPanel2.Controls.Add(this.label14, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label5008L, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.numDgusAddress, 4, 8);
            this.tableLayoutPanel2.Controls.Add(this.label5009H, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.numOpModeParam, 4, 7);
            this.tableLayoutPanel2.Controls.Add(this.label5009L, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.cBoxOpMode, 4, 6);
            this.tableLayoutPanel2.Controls.Add(this.label500A, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.numTimeout, 4, 5);
            this.tableLayoutPanel2.Controls.Add(this.label500F, 0, 10);
            this.tableLayoutPanel2.Controls.Add(this.numLength, 4, 4);
            this.tableLayoutPanel2.Controls.Add(this.label500B, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.cBoxFunc, 4, 3);
            this.tableLayoutPanel2.Controls.Add(this.label500C, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.label500D, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.label21, 1, 9);
            this.tableLayoutPanel2.Controls.Add(this.label500E, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.label18, 1, 8);
            this.tableLayoutPanel2.Controls.Add(this.label17, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.label15, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label16, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.label20, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.label19, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.label26, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 11;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(435, 280);
            this.tableLayoutPanel2.TabIndex = 44;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(92, 178);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.flowLayoutPanel1.TabIndex = 48;
            // 
            // checkUseModbus
            // 
            this.checkUseModbus.AutoSize = true;
            this.checkUseModbus.Location = new System.Drawing.Point(17, 12);
            this.checkUseModbus.Name = "checkUseModbus";
            this.checkUseModbus.Size = new System.Drawing.Size(128, 17);
            this.checkUseModbus.TabIndex = 45;
            this.checkUseModbus.Text = "Use Modbus Protocol";
            this.toolTip1.SetToolTip(this.checkUseModbus, "Check this to overwrite the RAM Initialization with Modbus Configuration.");
            this.checkUseModbus.UseVisualStyleBackColor = true;
            // 
            // ModbusConfigurationWindow
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(570, 557);
            this.Controls.Add(this.checkUseModbus);
            this.Controls.Add(this.groupFunction);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(490, 600);
            this.Name = "ModbusConfigurationWindow";
            this.Text = "Modbus Settings";
            this.Controls.SetChildIndex(this.btnPreview, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupFunction, 0);
            this.Controls.SetChildIndex(this.checkUseModbus, 0);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDgusEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDgusStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBaudrate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSlaveID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOpModeParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDgusAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModbusAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFunctionId)).EndInit();
            this.groupFunction.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cBoxModbusEnabled;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numDgusEnd;
        private System.Windows.Forms.NumericUpDown numDgusStart;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cBoxSerialMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numBaudrate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5005L;
        private System.Windows.Forms.Label label5005H;
        private System.Windows.Forms.Label label5003;
        private System.Windows.Forms.Label label5002;
        private System.Windows.Forms.Label label5000;
        private System.Windows.Forms.ComboBox cBoxFuncEnabled;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numSlaveID;
        private System.Windows.Forms.Label label5008H;
        private System.Windows.Forms.Label label5008L;
        private System.Windows.Forms.Label label5009L;
        private System.Windows.Forms.Label label5009H;
        private System.Windows.Forms.Label label500D;
        private System.Windows.Forms.Label label500C;
        private System.Windows.Forms.Label label500B;
        private System.Windows.Forms.Label label500A;
        private System.Windows.Forms.Label label500E;
        private System.Windows.Forms.ComboBox cBoxFunc;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numLength;
        private System.Windows.Forms.NumericUpDown numTimeout;
        private System.Windows.Forms.ComboBox cBoxOpMode;
        private System.Windows.Forms.NumericUpDown numOpModeParam;
        private System.Windows.Forms.NumericUpDown numDgusAddress;
        private System.Windows.Forms.NumericUpDown numModbusAddress;
        private System.Windows.Forms.NumericUpDown numFunctionId;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label500F;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupFunction;
        private System.Windows.Forms.CheckBox checkUseModbus;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
