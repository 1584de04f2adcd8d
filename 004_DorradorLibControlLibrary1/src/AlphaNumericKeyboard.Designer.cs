namespace Dorrador.Lib.ControlLibrary1
{
    partial class AlphaNumericKeyboard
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.keyboardCharacterButton48 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardControlButton8 = new Dorrador.Lib.ControlLibrary1.KeyboardControlButton();
            this.keyboardControlButton7 = new Dorrador.Lib.ControlLibrary1.KeyboardControlButton();
            this.keyboardControlButton4 = new Dorrador.Lib.ControlLibrary1.KeyboardControlButton();
            this.keyboardCharacterButton47 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardControlButton6 = new Dorrador.Lib.ControlLibrary1.KeyboardControlButton();
            this.keyboardControlButton5 = new Dorrador.Lib.ControlLibrary1.KeyboardControlButton();
            this.keyboardControlButton3 = new Dorrador.Lib.ControlLibrary1.KeyboardControlButton();
            this.keyboardControlButton2 = new Dorrador.Lib.ControlLibrary1.KeyboardControlButton();
            this.keyboardCharacterButton46 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton45 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton34 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton35 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton36 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton37 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton38 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton39 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton40 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton41 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton42 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton43 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton44 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton25 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton26 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton27 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton28 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton30 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton31 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton32 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton33 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton17 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton18 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton19 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton20 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton21 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton22 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton23 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton24 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton9 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton10 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton11 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton12 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton13 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton14 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton15 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton16 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton5 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton6 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton7 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton8 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton3 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton4 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardCharacterButton2 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardControlButton1 = new Dorrador.Lib.ControlLibrary1.KeyboardControlButton();
            this.keyboardCharacterButton1 = new Dorrador.Lib.ControlLibrary1.KeyboardCharacterButton();
            this.keyboardControlButton9 = new Dorrador.Lib.ControlLibrary1.KeyboardControlButton();
            this.SuspendLayout();
            // 
            // keyboardCharacterButton48
            // 
            this.keyboardCharacterButton48.CapitalCode = '|';
            this.keyboardCharacterButton48.Location = new System.Drawing.Point(567, 45);
            this.keyboardCharacterButton48.Name = "keyboardCharacterButton48";
            this.keyboardCharacterButton48.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton48.SmallCode = '\\';
            this.keyboardCharacterButton48.TabIndex = 113;
            this.keyboardCharacterButton48.Text = "|   \n    \\";
            this.keyboardCharacterButton48.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton48.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardControlButton8
            // 
            this.keyboardControlButton8.ControlCode = 241;
            this.keyboardControlButton8.ControlName = "Accept";
            this.keyboardControlButton8.Location = new System.Drawing.Point(627, 129);
            this.keyboardControlButton8.Name = "keyboardControlButton8";
            this.keyboardControlButton8.Size = new System.Drawing.Size(72, 36);
            this.keyboardControlButton8.TabIndex = 112;
            this.keyboardControlButton8.Text = "Accept";
            this.keyboardControlButton8.UseVisualStyleBackColor = true;
            this.keyboardControlButton8.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardControlButton7
            // 
            this.keyboardControlButton7.ControlCode = 243;
            this.keyboardControlButton7.ControlName = "Delete";
            this.keyboardControlButton7.Location = new System.Drawing.Point(627, 3);
            this.keyboardControlButton7.Name = "keyboardControlButton7";
            this.keyboardControlButton7.Size = new System.Drawing.Size(72, 36);
            this.keyboardControlButton7.TabIndex = 111;
            this.keyboardControlButton7.Text = "Delete";
            this.keyboardControlButton7.UseVisualStyleBackColor = true;
            this.keyboardControlButton7.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardControlButton4
            // 
            this.keyboardControlButton4.ControlCode = 240;
            this.keyboardControlButton4.ControlName = "Cancel";
            this.keyboardControlButton4.Location = new System.Drawing.Point(627, 171);
            this.keyboardControlButton4.Name = "keyboardControlButton4";
            this.keyboardControlButton4.Size = new System.Drawing.Size(72, 36);
            this.keyboardControlButton4.TabIndex = 110;
            this.keyboardControlButton4.Text = "Cancel";
            this.keyboardControlButton4.UseVisualStyleBackColor = true;
            this.keyboardControlButton4.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton47
            // 
            this.keyboardCharacterButton47.CapitalCode = '}';
            this.keyboardCharacterButton47.Location = new System.Drawing.Point(525, 45);
            this.keyboardCharacterButton47.Name = "keyboardCharacterButton47";
            this.keyboardCharacterButton47.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton47.SmallCode = ']';
            this.keyboardCharacterButton47.TabIndex = 109;
            this.keyboardCharacterButton47.Text = "}   \n    ]";
            this.keyboardCharacterButton47.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton47.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardControlButton6
            // 
            this.keyboardControlButton6.ControlCode = 248;
            this.keyboardControlButton6.ControlName = "→";
            this.keyboardControlButton6.Location = new System.Drawing.Point(585, 171);
            this.keyboardControlButton6.Name = "keyboardControlButton6";
            this.keyboardControlButton6.Size = new System.Drawing.Size(36, 36);
            this.keyboardControlButton6.TabIndex = 108;
            this.keyboardControlButton6.Text = "→";
            this.keyboardControlButton6.UseVisualStyleBackColor = true;
            this.keyboardControlButton6.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardControlButton5
            // 
            this.keyboardControlButton5.ControlCode = 247;
            this.keyboardControlButton5.ControlName = "←";
            this.keyboardControlButton5.Location = new System.Drawing.Point(543, 171);
            this.keyboardControlButton5.Name = "keyboardControlButton5";
            this.keyboardControlButton5.Size = new System.Drawing.Size(36, 36);
            this.keyboardControlButton5.TabIndex = 107;
            this.keyboardControlButton5.Text = "←";
            this.keyboardControlButton5.UseVisualStyleBackColor = true;
            this.keyboardControlButton5.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardControlButton3
            // 
            this.keyboardControlButton3.ControlCode = 244;
            this.keyboardControlButton3.ControlName = "CapsLock";
            this.keyboardControlButton3.Location = new System.Drawing.Point(3, 87);
            this.keyboardControlButton3.Name = "keyboardControlButton3";
            this.keyboardControlButton3.Size = new System.Drawing.Size(72, 36);
            this.keyboardControlButton3.TabIndex = 106;
            this.keyboardControlButton3.Text = "CapsLock";
            this.keyboardControlButton3.UseVisualStyleBackColor = true;
            this.keyboardControlButton3.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardControlButton2
            // 
            this.keyboardControlButton2.ControlCode = 3341;
            this.keyboardControlButton2.ControlName = "Enter";
            this.keyboardControlButton2.Location = new System.Drawing.Point(543, 87);
            this.keyboardControlButton2.Name = "keyboardControlButton2";
            this.keyboardControlButton2.Size = new System.Drawing.Size(78, 36);
            this.keyboardControlButton2.TabIndex = 105;
            this.keyboardControlButton2.Text = "Enter";
            this.keyboardControlButton2.UseVisualStyleBackColor = true;
            this.keyboardControlButton2.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton46
            // 
            this.keyboardCharacterButton46.CapitalCode = '{';
            this.keyboardCharacterButton46.Location = new System.Drawing.Point(483, 45);
            this.keyboardCharacterButton46.Name = "keyboardCharacterButton46";
            this.keyboardCharacterButton46.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton46.SmallCode = '[';
            this.keyboardCharacterButton46.TabIndex = 104;
            this.keyboardCharacterButton46.Text = "{   \n    [";
            this.keyboardCharacterButton46.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton46.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton45
            // 
            this.keyboardCharacterButton45.CapitalCode = '+';
            this.keyboardCharacterButton45.Location = new System.Drawing.Point(507, 3);
            this.keyboardCharacterButton45.Name = "keyboardCharacterButton45";
            this.keyboardCharacterButton45.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton45.SmallCode = '=';
            this.keyboardCharacterButton45.TabIndex = 103;
            this.keyboardCharacterButton45.Text = "+   \n    =";
            this.keyboardCharacterButton45.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton45.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton34
            // 
            this.keyboardCharacterButton34.CapitalCode = '_';
            this.keyboardCharacterButton34.Location = new System.Drawing.Point(465, 3);
            this.keyboardCharacterButton34.Name = "keyboardCharacterButton34";
            this.keyboardCharacterButton34.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton34.SmallCode = '-';
            this.keyboardCharacterButton34.TabIndex = 102;
            this.keyboardCharacterButton34.Text = "_   \n    -";
            this.keyboardCharacterButton34.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton34.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton35
            // 
            this.keyboardCharacterButton35.CapitalCode = ')';
            this.keyboardCharacterButton35.Location = new System.Drawing.Point(423, 3);
            this.keyboardCharacterButton35.Name = "keyboardCharacterButton35";
            this.keyboardCharacterButton35.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton35.SmallCode = '0';
            this.keyboardCharacterButton35.TabIndex = 101;
            this.keyboardCharacterButton35.Text = ")   \n    0";
            this.keyboardCharacterButton35.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton35.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton36
            // 
            this.keyboardCharacterButton36.CapitalCode = '(';
            this.keyboardCharacterButton36.Location = new System.Drawing.Point(381, 3);
            this.keyboardCharacterButton36.Name = "keyboardCharacterButton36";
            this.keyboardCharacterButton36.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton36.SmallCode = '9';
            this.keyboardCharacterButton36.TabIndex = 100;
            this.keyboardCharacterButton36.Text = "(   \n    9";
            this.keyboardCharacterButton36.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton36.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton37
            // 
            this.keyboardCharacterButton37.CapitalCode = '*';
            this.keyboardCharacterButton37.Location = new System.Drawing.Point(339, 3);
            this.keyboardCharacterButton37.Name = "keyboardCharacterButton37";
            this.keyboardCharacterButton37.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton37.SmallCode = '8';
            this.keyboardCharacterButton37.TabIndex = 99;
            this.keyboardCharacterButton37.Text = "*   \n    8";
            this.keyboardCharacterButton37.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton37.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton38
            // 
            this.keyboardCharacterButton38.CapitalCode = '&';
            this.keyboardCharacterButton38.Location = new System.Drawing.Point(297, 3);
            this.keyboardCharacterButton38.Name = "keyboardCharacterButton38";
            this.keyboardCharacterButton38.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton38.SmallCode = '7';
            this.keyboardCharacterButton38.TabIndex = 98;
            this.keyboardCharacterButton38.Text = "&   \n    7";
            this.keyboardCharacterButton38.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton38.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton39
            // 
            this.keyboardCharacterButton39.CapitalCode = '^';
            this.keyboardCharacterButton39.Location = new System.Drawing.Point(255, 3);
            this.keyboardCharacterButton39.Name = "keyboardCharacterButton39";
            this.keyboardCharacterButton39.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton39.SmallCode = '6';
            this.keyboardCharacterButton39.TabIndex = 97;
            this.keyboardCharacterButton39.Text = "^   \n    6";
            this.keyboardCharacterButton39.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton39.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton40
            // 
            this.keyboardCharacterButton40.CapitalCode = '%';
            this.keyboardCharacterButton40.Location = new System.Drawing.Point(213, 3);
            this.keyboardCharacterButton40.Name = "keyboardCharacterButton40";
            this.keyboardCharacterButton40.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton40.SmallCode = '5';
            this.keyboardCharacterButton40.TabIndex = 96;
            this.keyboardCharacterButton40.Text = "%   \n    5";
            this.keyboardCharacterButton40.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton40.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton41
            // 
            this.keyboardCharacterButton41.CapitalCode = '$';
            this.keyboardCharacterButton41.Location = new System.Drawing.Point(171, 3);
            this.keyboardCharacterButton41.Name = "keyboardCharacterButton41";
            this.keyboardCharacterButton41.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton41.SmallCode = '4';
            this.keyboardCharacterButton41.TabIndex = 95;
            this.keyboardCharacterButton41.Text = "$   \n    4";
            this.keyboardCharacterButton41.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton41.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton42
            // 
            this.keyboardCharacterButton42.CapitalCode = '#';
            this.keyboardCharacterButton42.Location = new System.Drawing.Point(129, 3);
            this.keyboardCharacterButton42.Name = "keyboardCharacterButton42";
            this.keyboardCharacterButton42.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton42.SmallCode = '3';
            this.keyboardCharacterButton42.TabIndex = 94;
            this.keyboardCharacterButton42.Text = "#   \n    3";
            this.keyboardCharacterButton42.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton42.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton43
            // 
            this.keyboardCharacterButton43.CapitalCode = '@';
            this.keyboardCharacterButton43.Location = new System.Drawing.Point(87, 3);
            this.keyboardCharacterButton43.Name = "keyboardCharacterButton43";
            this.keyboardCharacterButton43.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton43.SmallCode = '2';
            this.keyboardCharacterButton43.TabIndex = 93;
            this.keyboardCharacterButton43.Text = "@   \n    2";
            this.keyboardCharacterButton43.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton43.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton44
            // 
            this.keyboardCharacterButton44.CapitalCode = '!';
            this.keyboardCharacterButton44.Location = new System.Drawing.Point(45, 3);
            this.keyboardCharacterButton44.Name = "keyboardCharacterButton44";
            this.keyboardCharacterButton44.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton44.SmallCode = '1';
            this.keyboardCharacterButton44.TabIndex = 92;
            this.keyboardCharacterButton44.Text = "!   \n    1";
            this.keyboardCharacterButton44.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton44.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton25
            // 
            this.keyboardCharacterButton25.CapitalCode = '?';
            this.keyboardCharacterButton25.Location = new System.Drawing.Point(469, 129);
            this.keyboardCharacterButton25.Name = "keyboardCharacterButton25";
            this.keyboardCharacterButton25.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton25.SmallCode = '/';
            this.keyboardCharacterButton25.TabIndex = 91;
            this.keyboardCharacterButton25.Text = "?   \n    /";
            this.keyboardCharacterButton25.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton25.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton26
            // 
            this.keyboardCharacterButton26.CapitalCode = ':';
            this.keyboardCharacterButton26.Location = new System.Drawing.Point(459, 87);
            this.keyboardCharacterButton26.Name = "keyboardCharacterButton26";
            this.keyboardCharacterButton26.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton26.SmallCode = ';';
            this.keyboardCharacterButton26.TabIndex = 90;
            this.keyboardCharacterButton26.Text = ":   \n    ;";
            this.keyboardCharacterButton26.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton26.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton27
            // 
            this.keyboardCharacterButton27.CapitalCode = '>';
            this.keyboardCharacterButton27.Location = new System.Drawing.Point(427, 129);
            this.keyboardCharacterButton27.Name = "keyboardCharacterButton27";
            this.keyboardCharacterButton27.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton27.SmallCode = '.';
            this.keyboardCharacterButton27.TabIndex = 89;
            this.keyboardCharacterButton27.Text = ">   \n    .";
            this.keyboardCharacterButton27.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton27.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton28
            // 
            this.keyboardCharacterButton28.CapitalCode = '"';
            this.keyboardCharacterButton28.Location = new System.Drawing.Point(501, 87);
            this.keyboardCharacterButton28.Name = "keyboardCharacterButton28";
            this.keyboardCharacterButton28.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton28.SmallCode = '\'';
            this.keyboardCharacterButton28.TabIndex = 88;
            this.keyboardCharacterButton28.Text = "\"   \n    '";
            this.keyboardCharacterButton28.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton28.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton30
            // 
            this.keyboardCharacterButton30.CapitalCode = 'L';
            this.keyboardCharacterButton30.Location = new System.Drawing.Point(417, 87);
            this.keyboardCharacterButton30.Name = "keyboardCharacterButton30";
            this.keyboardCharacterButton30.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton30.SmallCode = 'l';
            this.keyboardCharacterButton30.TabIndex = 86;
            this.keyboardCharacterButton30.Text = "L   \n    l";
            this.keyboardCharacterButton30.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton30.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton31
            // 
            this.keyboardCharacterButton31.CapitalCode = '~';
            this.keyboardCharacterButton31.Location = new System.Drawing.Point(3, 3);
            this.keyboardCharacterButton31.Name = "keyboardCharacterButton31";
            this.keyboardCharacterButton31.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton31.SmallCode = '`';
            this.keyboardCharacterButton31.TabIndex = 85;
            this.keyboardCharacterButton31.Text = "~   \n    `";
            this.keyboardCharacterButton31.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton31.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton32
            // 
            this.keyboardCharacterButton32.CapitalCode = 'P';
            this.keyboardCharacterButton32.Location = new System.Drawing.Point(441, 45);
            this.keyboardCharacterButton32.Name = "keyboardCharacterButton32";
            this.keyboardCharacterButton32.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton32.SmallCode = 'p';
            this.keyboardCharacterButton32.TabIndex = 84;
            this.keyboardCharacterButton32.Text = "P   \n    p";
            this.keyboardCharacterButton32.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton32.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton33
            // 
            this.keyboardCharacterButton33.CapitalCode = 'O';
            this.keyboardCharacterButton33.Location = new System.Drawing.Point(399, 45);
            this.keyboardCharacterButton33.Name = "keyboardCharacterButton33";
            this.keyboardCharacterButton33.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton33.SmallCode = 'o';
            this.keyboardCharacterButton33.TabIndex = 83;
            this.keyboardCharacterButton33.Text = "O   \n    o";
            this.keyboardCharacterButton33.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton33.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton17
            // 
            this.keyboardCharacterButton17.CapitalCode = '<';
            this.keyboardCharacterButton17.Location = new System.Drawing.Point(385, 129);
            this.keyboardCharacterButton17.Name = "keyboardCharacterButton17";
            this.keyboardCharacterButton17.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton17.SmallCode = ',';
            this.keyboardCharacterButton17.TabIndex = 82;
            this.keyboardCharacterButton17.Text = "<   \n    ,";
            this.keyboardCharacterButton17.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton17.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton18
            // 
            this.keyboardCharacterButton18.CapitalCode = 'M';
            this.keyboardCharacterButton18.Location = new System.Drawing.Point(343, 129);
            this.keyboardCharacterButton18.Name = "keyboardCharacterButton18";
            this.keyboardCharacterButton18.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton18.SmallCode = 'm';
            this.keyboardCharacterButton18.TabIndex = 81;
            this.keyboardCharacterButton18.Text = "M   \n    m";
            this.keyboardCharacterButton18.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton18.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton19
            // 
            this.keyboardCharacterButton19.CapitalCode = 'N';
            this.keyboardCharacterButton19.Location = new System.Drawing.Point(301, 129);
            this.keyboardCharacterButton19.Name = "keyboardCharacterButton19";
            this.keyboardCharacterButton19.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton19.SmallCode = 'n';
            this.keyboardCharacterButton19.TabIndex = 80;
            this.keyboardCharacterButton19.Text = "N   \n    n";
            this.keyboardCharacterButton19.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton19.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton20
            // 
            this.keyboardCharacterButton20.CapitalCode = 'B';
            this.keyboardCharacterButton20.Location = new System.Drawing.Point(259, 129);
            this.keyboardCharacterButton20.Name = "keyboardCharacterButton20";
            this.keyboardCharacterButton20.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton20.SmallCode = 'b';
            this.keyboardCharacterButton20.TabIndex = 79;
            this.keyboardCharacterButton20.Text = "B   \n    b";
            this.keyboardCharacterButton20.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton20.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton21
            // 
            this.keyboardCharacterButton21.CapitalCode = 'V';
            this.keyboardCharacterButton21.Location = new System.Drawing.Point(217, 129);
            this.keyboardCharacterButton21.Name = "keyboardCharacterButton21";
            this.keyboardCharacterButton21.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton21.SmallCode = 'v';
            this.keyboardCharacterButton21.TabIndex = 78;
            this.keyboardCharacterButton21.Text = "V   \n    v";
            this.keyboardCharacterButton21.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton21.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton22
            // 
            this.keyboardCharacterButton22.CapitalCode = 'C';
            this.keyboardCharacterButton22.Location = new System.Drawing.Point(175, 129);
            this.keyboardCharacterButton22.Name = "keyboardCharacterButton22";
            this.keyboardCharacterButton22.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton22.SmallCode = 'c';
            this.keyboardCharacterButton22.TabIndex = 77;
            this.keyboardCharacterButton22.Text = "C   \n    c";
            this.keyboardCharacterButton22.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton22.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton23
            // 
            this.keyboardCharacterButton23.CapitalCode = 'X';
            this.keyboardCharacterButton23.Location = new System.Drawing.Point(133, 129);
            this.keyboardCharacterButton23.Name = "keyboardCharacterButton23";
            this.keyboardCharacterButton23.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton23.SmallCode = 'x';
            this.keyboardCharacterButton23.TabIndex = 76;
            this.keyboardCharacterButton23.Text = "X   \n    x";
            this.keyboardCharacterButton23.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton23.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton24
            // 
            this.keyboardCharacterButton24.CapitalCode = 'Z';
            this.keyboardCharacterButton24.Location = new System.Drawing.Point(91, 129);
            this.keyboardCharacterButton24.Name = "keyboardCharacterButton24";
            this.keyboardCharacterButton24.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton24.SmallCode = 'z';
            this.keyboardCharacterButton24.TabIndex = 75;
            this.keyboardCharacterButton24.Text = "Z   \n    z";
            this.keyboardCharacterButton24.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton24.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton9
            // 
            this.keyboardCharacterButton9.CapitalCode = 'K';
            this.keyboardCharacterButton9.Location = new System.Drawing.Point(375, 87);
            this.keyboardCharacterButton9.Name = "keyboardCharacterButton9";
            this.keyboardCharacterButton9.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton9.SmallCode = 'k';
            this.keyboardCharacterButton9.TabIndex = 74;
            this.keyboardCharacterButton9.Text = "K   \n    k";
            this.keyboardCharacterButton9.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton9.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton10
            // 
            this.keyboardCharacterButton10.CapitalCode = 'J';
            this.keyboardCharacterButton10.Location = new System.Drawing.Point(333, 87);
            this.keyboardCharacterButton10.Name = "keyboardCharacterButton10";
            this.keyboardCharacterButton10.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton10.SmallCode = 'j';
            this.keyboardCharacterButton10.TabIndex = 73;
            this.keyboardCharacterButton10.Text = "J   \n    j";
            this.keyboardCharacterButton10.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton10.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton11
            // 
            this.keyboardCharacterButton11.CapitalCode = 'H';
            this.keyboardCharacterButton11.Location = new System.Drawing.Point(291, 87);
            this.keyboardCharacterButton11.Name = "keyboardCharacterButton11";
            this.keyboardCharacterButton11.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton11.SmallCode = 'h';
            this.keyboardCharacterButton11.TabIndex = 72;
            this.keyboardCharacterButton11.Text = "H   \n    h";
            this.keyboardCharacterButton11.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton11.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton12
            // 
            this.keyboardCharacterButton12.CapitalCode = 'G';
            this.keyboardCharacterButton12.Location = new System.Drawing.Point(249, 87);
            this.keyboardCharacterButton12.Name = "keyboardCharacterButton12";
            this.keyboardCharacterButton12.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton12.SmallCode = 'g';
            this.keyboardCharacterButton12.TabIndex = 71;
            this.keyboardCharacterButton12.Text = "G   \n    g";
            this.keyboardCharacterButton12.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton12.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton13
            // 
            this.keyboardCharacterButton13.CapitalCode = 'F';
            this.keyboardCharacterButton13.Location = new System.Drawing.Point(207, 87);
            this.keyboardCharacterButton13.Name = "keyboardCharacterButton13";
            this.keyboardCharacterButton13.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton13.SmallCode = 'f';
            this.keyboardCharacterButton13.TabIndex = 70;
            this.keyboardCharacterButton13.Text = "F   \n    f";
            this.keyboardCharacterButton13.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton13.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton14
            // 
            this.keyboardCharacterButton14.CapitalCode = 'D';
            this.keyboardCharacterButton14.Location = new System.Drawing.Point(165, 87);
            this.keyboardCharacterButton14.Name = "keyboardCharacterButton14";
            this.keyboardCharacterButton14.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton14.SmallCode = 'd';
            this.keyboardCharacterButton14.TabIndex = 69;
            this.keyboardCharacterButton14.Text = "D   \n    d";
            this.keyboardCharacterButton14.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton14.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton15
            // 
            this.keyboardCharacterButton15.CapitalCode = 'S';
            this.keyboardCharacterButton15.Location = new System.Drawing.Point(123, 87);
            this.keyboardCharacterButton15.Name = "keyboardCharacterButton15";
            this.keyboardCharacterButton15.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton15.SmallCode = 's';
            this.keyboardCharacterButton15.TabIndex = 68;
            this.keyboardCharacterButton15.Text = "S   \n    s";
            this.keyboardCharacterButton15.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton15.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton16
            // 
            this.keyboardCharacterButton16.CapitalCode = 'A';
            this.keyboardCharacterButton16.Location = new System.Drawing.Point(81, 87);
            this.keyboardCharacterButton16.Name = "keyboardCharacterButton16";
            this.keyboardCharacterButton16.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton16.SmallCode = 'a';
            this.keyboardCharacterButton16.TabIndex = 67;
            this.keyboardCharacterButton16.Text = "A   \n    a";
            this.keyboardCharacterButton16.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton16.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton5
            // 
            this.keyboardCharacterButton5.CapitalCode = 'I';
            this.keyboardCharacterButton5.Location = new System.Drawing.Point(357, 45);
            this.keyboardCharacterButton5.Name = "keyboardCharacterButton5";
            this.keyboardCharacterButton5.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton5.SmallCode = 'i';
            this.keyboardCharacterButton5.TabIndex = 66;
            this.keyboardCharacterButton5.Text = "I   \n    i";
            this.keyboardCharacterButton5.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton5.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton6
            // 
            this.keyboardCharacterButton6.CapitalCode = 'U';
            this.keyboardCharacterButton6.Location = new System.Drawing.Point(315, 45);
            this.keyboardCharacterButton6.Name = "keyboardCharacterButton6";
            this.keyboardCharacterButton6.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton6.SmallCode = 'u';
            this.keyboardCharacterButton6.TabIndex = 65;
            this.keyboardCharacterButton6.Text = "U   \n    u";
            this.keyboardCharacterButton6.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton6.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton7
            // 
            this.keyboardCharacterButton7.CapitalCode = 'Y';
            this.keyboardCharacterButton7.Location = new System.Drawing.Point(273, 45);
            this.keyboardCharacterButton7.Name = "keyboardCharacterButton7";
            this.keyboardCharacterButton7.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton7.SmallCode = 'y';
            this.keyboardCharacterButton7.TabIndex = 64;
            this.keyboardCharacterButton7.Text = "Y   \n    y";
            this.keyboardCharacterButton7.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton7.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton8
            // 
            this.keyboardCharacterButton8.CapitalCode = 'T';
            this.keyboardCharacterButton8.Location = new System.Drawing.Point(231, 45);
            this.keyboardCharacterButton8.Name = "keyboardCharacterButton8";
            this.keyboardCharacterButton8.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton8.SmallCode = 't';
            this.keyboardCharacterButton8.TabIndex = 63;
            this.keyboardCharacterButton8.Text = "T   \n    t";
            this.keyboardCharacterButton8.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton8.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton3
            // 
            this.keyboardCharacterButton3.CapitalCode = 'R';
            this.keyboardCharacterButton3.Location = new System.Drawing.Point(189, 45);
            this.keyboardCharacterButton3.Name = "keyboardCharacterButton3";
            this.keyboardCharacterButton3.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton3.SmallCode = 'r';
            this.keyboardCharacterButton3.TabIndex = 62;
            this.keyboardCharacterButton3.Text = "R   \n    r";
            this.keyboardCharacterButton3.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton3.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton4
            // 
            this.keyboardCharacterButton4.CapitalCode = 'E';
            this.keyboardCharacterButton4.Location = new System.Drawing.Point(147, 45);
            this.keyboardCharacterButton4.Name = "keyboardCharacterButton4";
            this.keyboardCharacterButton4.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton4.SmallCode = 'e';
            this.keyboardCharacterButton4.TabIndex = 61;
            this.keyboardCharacterButton4.Text = "E   \n    e";
            this.keyboardCharacterButton4.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton4.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton2
            // 
            this.keyboardCharacterButton2.CapitalCode = 'W';
            this.keyboardCharacterButton2.Location = new System.Drawing.Point(105, 45);
            this.keyboardCharacterButton2.Name = "keyboardCharacterButton2";
            this.keyboardCharacterButton2.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton2.SmallCode = 'w';
            this.keyboardCharacterButton2.TabIndex = 60;
            this.keyboardCharacterButton2.Text = "W   \n    w";
            this.keyboardCharacterButton2.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton2.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardControlButton1
            // 
            this.keyboardControlButton1.ControlCode = 242;
            this.keyboardControlButton1.ControlName = "Backspace";
            this.keyboardControlButton1.Location = new System.Drawing.Point(549, 3);
            this.keyboardControlButton1.Name = "keyboardControlButton1";
            this.keyboardControlButton1.Size = new System.Drawing.Size(72, 36);
            this.keyboardControlButton1.TabIndex = 59;
            this.keyboardControlButton1.Text = "Backspace";
            this.keyboardControlButton1.UseVisualStyleBackColor = true;
            this.keyboardControlButton1.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardCharacterButton1
            // 
            this.keyboardCharacterButton1.CapitalCode = 'Q';
            this.keyboardCharacterButton1.Location = new System.Drawing.Point(63, 45);
            this.keyboardCharacterButton1.Name = "keyboardCharacterButton1";
            this.keyboardCharacterButton1.Size = new System.Drawing.Size(36, 36);
            this.keyboardCharacterButton1.SmallCode = 'q';
            this.keyboardCharacterButton1.TabIndex = 58;
            this.keyboardCharacterButton1.Text = "Q   \n    q";
            this.keyboardCharacterButton1.UseVisualStyleBackColor = true;
            this.keyboardCharacterButton1.Click += new System.EventHandler(this.button_Click);
            // 
            // keyboardControlButton9
            // 
            this.keyboardControlButton9.ControlCode = 8224;
            this.keyboardControlButton9.ControlName = "";
            this.keyboardControlButton9.Location = new System.Drawing.Point(165, 171);
            this.keyboardControlButton9.Name = "keyboardControlButton9";
            this.keyboardControlButton9.Size = new System.Drawing.Size(246, 36);
            this.keyboardControlButton9.TabIndex = 114;
            this.keyboardControlButton9.UseVisualStyleBackColor = true;
            this.keyboardControlButton9.Click += new System.EventHandler(this.button_Click);
            // 
            // AlphaNumericKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.keyboardControlButton9);
            this.Controls.Add(this.keyboardCharacterButton48);
            this.Controls.Add(this.keyboardControlButton8);
            this.Controls.Add(this.keyboardControlButton7);
            this.Controls.Add(this.keyboardControlButton4);
            this.Controls.Add(this.keyboardCharacterButton47);
            this.Controls.Add(this.keyboardControlButton6);
            this.Controls.Add(this.keyboardControlButton5);
            this.Controls.Add(this.keyboardControlButton3);
            this.Controls.Add(this.keyboardControlButton2);
            this.Controls.Add(this.keyboardCharacterButton46);
            this.Controls.Add(this.keyboardCharacterButton45);
            this.Controls.Add(this.keyboardCharacterButton34);
            this.Controls.Add(this.keyboardCharacterButton35);
            this.Controls.Add(this.keyboardCharacterButton36);
            this.Controls.Add(this.keyboardCharacterButton37);
            this.Controls.Add(this.keyboardCharacterButton38);
            this.Controls.Add(this.keyboardCharacterButton39);
            this.Controls.Add(this.keyboardCharacterButton40);
            this.Controls.Add(this.keyboardCharacterButton41);
            this.Controls.Add(this.keyboardCharacterButton42);
            this.Controls.Add(this.keyboardCharacterButton43);
            this.Controls.Add(this.keyboardCharacterButton44);
            this.Controls.Add(this.keyboardCharacterButton25);
            this.Controls.Add(this.keyboardCharacterButton26);
            this.Controls.Add(this.keyboardCharacterButton27);
            this.Controls.Add(this.keyboardCharacterButton28);
            this.Controls.Add(this.keyboardCharacterButton30);
            this.Controls.Add(this.keyboardCharacterButton31);
            this.Controls.Add(this.keyboardCharacterButton32);
            this.Controls.Add(this.keyboardCharacterButton33);
            this.Controls.Add(this.keyboardCharacterButton17);
            this.Controls.Add(this.keyboardCharacterButton18);
            this.Controls.Add(this.keyboardCharacterButton19);
            this.Controls.Add(this.keyboardCharacterButton20);
            this.Controls.Add(this.keyboardCharacterButton21);
            this.Controls.Add(this.keyboardCharacterButton22);
            this.Controls.Add(this.keyboardCharacterButton23);
            this.Controls.Add(this.keyboardCharacterButton24);
            this.Controls.Add(this.keyboardCharacterButton9);
            this.Controls.Add(this.keyboardCharacterButton10);
            this.Controls.Add(this.keyboardCharacterButton11);
            this.Controls.Add(this.keyboardCharacterButton12);
            this.Controls.Add(this.keyboardCharacterButton13);
            this.Controls.Add(this.keyboardCharacterButton14);
            this.Controls.Add(this.keyboardCharacterButton15);
            this.Controls.Add(this.keyboardCharacterButton16);
            this.Controls.Add(this.keyboardCharacterButton5);
            this.Controls.Add(this.keyboardCharacterButton6);
            this.Controls.Add(this.keyboardCharacterButton7);
            this.Controls.Add(this.keyboardCharacterButton8);
            this.Controls.Add(this.keyboardCharacterButton3);
            this.Controls.Add(this.keyboardCharacterButton4);
            this.Controls.Add(this.keyboardCharacterButton2);
            this.Controls.Add(this.keyboardControlButton1);
            this.Controls.Add(this.keyboardCharacterButton1);
            this.MaximumSize = new System.Drawing.Size(702, 210);
            this.MinimumSize = new System.Drawing.Size(702, 210);
            this.Name = "AlphaNumericKeyboard";
            this.Size = new System.Drawing.Size(702, 210);
            this.ResumeLayout(false);

        }

        #endregion

        private KeyboardControlButton keyboardControlButton8;
        private KeyboardControlButton keyboardControlButton7;
        private KeyboardControlButton keyboardControlButton4;
        private KeyboardCharacterButton keyboardCharacterButton47;
        private KeyboardControlButton keyboardControlButton6;
        private KeyboardControlButton keyboardControlButton5;
        private KeyboardControlButton keyboardControlButton3;
        private KeyboardControlButton keyboardControlButton2;
        private KeyboardCharacterButton keyboardCharacterButton46;
        private KeyboardCharacterButton keyboardCharacterButton45;
        private KeyboardCharacterButton keyboardCharacterButton34;
        private KeyboardCharacterButton keyboardCharacterButton35;
        private KeyboardCharacterButton keyboardCharacterButton36;
        private KeyboardCharacterButton keyboardCharacterButton37;
        private KeyboardCharacterButton keyboardCharacterButton38;
        private KeyboardCharacterButton keyboardCharacterButton39;
        private KeyboardCharacterButton keyboardCharacterButton40;
        private KeyboardCharacterButton keyboardCharacterButton41;
        private KeyboardCharacterButton keyboardCharacterButton42;
        private KeyboardCharacterButton keyboardCharacterButton43;
        private KeyboardCharacterButton keyboardCharacterButton44;
        private KeyboardCharacterButton keyboardCharacterButton25;
        private KeyboardCharacterButton keyboardCharacterButton26;
        private KeyboardCharacterButton keyboardCharacterButton27;
        private KeyboardCharacterButton keyboardCharacterButton28;
        private KeyboardCharacterButton keyboardCharacterButton30;
        private KeyboardCharacterButton keyboardCharacterButton31;
        private KeyboardCharacterButton keyboardCharacterButton32;
        private KeyboardCharacterButton keyboardCharacterButton33;
        private KeyboardCharacterButton keyboardCharacterButton17;
        private KeyboardCharacterButton keyboardCharacterButton18;
        private KeyboardCharacterButton keyboardCharacterButton19;
        private KeyboardCharacterButton keyboardCharacterButton20;
        private KeyboardCharacterButton keyboardCharacterButton21;
        private KeyboardCharacterButton keyboardCharacterButton22;
        private KeyboardCharacterButton keyboardCharacterButton23;
        private KeyboardCharacterButton keyboardCharacterButton24;
        private KeyboardCharacterButton keyboardCharacterButton9;
        private KeyboardCharacterButton keyboardCharacterButton10;
        private KeyboardCharacterButton keyboardCharacterButton11;
        private KeyboardCharacterButton keyboardCharacterButton12;
        private KeyboardCharacterButton keyboardCharacterButton13;
        private KeyboardCharacterButton keyboardCharacterButton14;
        private KeyboardCharacterButton keyboardCharacterButton15;
        private KeyboardCharacterButton keyboardCharacterButton16;
        private KeyboardCharacterButton keyboardCharacterButton5;
        private KeyboardCharacterButton keyboardCharacterButton6;
        private KeyboardCharacterButton keyboardCharacterButton7;
        private KeyboardCharacterButton keyboardCharacterButton8;
        private KeyboardCharacterButton keyboardCharacterButton3;
        private KeyboardCharacterButton keyboardCharacterButton4;
        private KeyboardCharacterButton keyboardCharacterButton2;
        private KeyboardControlButton keyboardControlButton1;
        private KeyboardCharacterButton keyboardCharacterButton1;
        private KeyboardCharacterButton keyboardCharacterButton48;
        private KeyboardControlButton keyboardControlButton9;
    }
}
