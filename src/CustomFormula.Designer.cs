namespace eWeldadexClient
{
    partial class CustomFormula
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
            this.comboBox_CustomCanSizeActual = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.button_Done = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_ScaleByCan = new System.Windows.Forms.TabPage();
            this.textBox_ScaleCanSize = new System.Windows.Forms.TextBox();
            this.tabPage_ScaleByProportion = new System.Windows.Forms.TabPage();
            this.button_ScalePreset_ThreeQuarter = new System.Windows.Forms.Button();
            this.button_ScalePreset_TwoThird = new System.Windows.Forms.Button();
            this.button_ScalePreset_Third = new System.Windows.Forms.Button();
            this.button_ScalePreset_Half = new System.Windows.Forms.Button();
            this.button_ScalePreset_Quarter = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_ScaleProportion = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage_ScaleByCan.SuspendLayout();
            this.tabPage_ScaleByProportion.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_CustomCanSizeActual
            // 
            this.comboBox_CustomCanSizeActual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CustomCanSizeActual.FormattingEnabled = true;
            this.comboBox_CustomCanSizeActual.Items.AddRange(new object[] {
            "0.5",
            "1",
            "2",
            "4",
            "5",
            "6",
            "7.5",
            "8",
            "10",
            "15",
            "20"});
            this.comboBox_CustomCanSizeActual.Location = new System.Drawing.Point(12, 28);
            this.comboBox_CustomCanSizeActual.Name = "comboBox_CustomCanSizeActual";
            this.comboBox_CustomCanSizeActual.Size = new System.Drawing.Size(138, 21);
            this.comboBox_CustomCanSizeActual.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(29)))), ((int)(((byte)(73)))));
            this.label10.Location = new System.Drawing.Point(9, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(142, 16);
            this.label10.TabIndex = 8;
            this.label10.Text = "Actual Can Size (L):";
            // 
            // button_Done
            // 
            this.button_Done.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Done.Location = new System.Drawing.Point(162, 163);
            this.button_Done.Name = "button_Done";
            this.button_Done.Size = new System.Drawing.Size(75, 23);
            this.button_Done.TabIndex = 9;
            this.button_Done.Text = "Done";
            this.button_Done.UseVisualStyleBackColor = true;
            this.button_Done.Click += new System.EventHandler(this.button_Done_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(29)))), ((int)(((byte)(73)))));
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(142, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Tint to Can Size (L):";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_ScaleByCan);
            this.tabControl1.Controls.Add(this.tabPage_ScaleByProportion);
            this.tabControl1.Location = new System.Drawing.Point(12, 55);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(227, 106);
            this.tabControl1.TabIndex = 12;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage_ScaleByCan
            // 
            this.tabPage_ScaleByCan.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage_ScaleByCan.Controls.Add(this.textBox_ScaleCanSize);
            this.tabPage_ScaleByCan.Controls.Add(this.label1);
            this.tabPage_ScaleByCan.Location = new System.Drawing.Point(4, 22);
            this.tabPage_ScaleByCan.Name = "tabPage_ScaleByCan";
            this.tabPage_ScaleByCan.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_ScaleByCan.Size = new System.Drawing.Size(219, 80);
            this.tabPage_ScaleByCan.TabIndex = 0;
            this.tabPage_ScaleByCan.Text = "Scale to Can Size";
            // 
            // textBox_ScaleCanSize
            // 
            this.textBox_ScaleCanSize.Location = new System.Drawing.Point(9, 22);
            this.textBox_ScaleCanSize.Name = "textBox_ScaleCanSize";
            this.textBox_ScaleCanSize.Size = new System.Drawing.Size(100, 20);
            this.textBox_ScaleCanSize.TabIndex = 12;
            // 
            // tabPage_ScaleByProportion
            // 
            this.tabPage_ScaleByProportion.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage_ScaleByProportion.Controls.Add(this.button_ScalePreset_ThreeQuarter);
            this.tabPage_ScaleByProportion.Controls.Add(this.button_ScalePreset_TwoThird);
            this.tabPage_ScaleByProportion.Controls.Add(this.button_ScalePreset_Third);
            this.tabPage_ScaleByProportion.Controls.Add(this.button_ScalePreset_Half);
            this.tabPage_ScaleByProportion.Controls.Add(this.button_ScalePreset_Quarter);
            this.tabPage_ScaleByProportion.Controls.Add(this.label2);
            this.tabPage_ScaleByProportion.Controls.Add(this.textBox_ScaleProportion);
            this.tabPage_ScaleByProportion.Location = new System.Drawing.Point(4, 22);
            this.tabPage_ScaleByProportion.Name = "tabPage_ScaleByProportion";
            this.tabPage_ScaleByProportion.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_ScaleByProportion.Size = new System.Drawing.Size(219, 80);
            this.tabPage_ScaleByProportion.TabIndex = 1;
            this.tabPage_ScaleByProportion.Text = "Scale to Proportion";
            // 
            // button_ScalePreset_ThreeQuarter
            // 
            this.button_ScalePreset_ThreeQuarter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ScalePreset_ThreeQuarter.Location = new System.Drawing.Point(173, 48);
            this.button_ScalePreset_ThreeQuarter.Name = "button_ScalePreset_ThreeQuarter";
            this.button_ScalePreset_ThreeQuarter.Size = new System.Drawing.Size(35, 29);
            this.button_ScalePreset_ThreeQuarter.TabIndex = 17;
            this.button_ScalePreset_ThreeQuarter.Text = "¾";
            this.button_ScalePreset_ThreeQuarter.UseVisualStyleBackColor = true;
            this.button_ScalePreset_ThreeQuarter.Click += new System.EventHandler(this.button_ScalePreset_ThreeQuarter_Click);
            // 
            // button_ScalePreset_TwoThird
            // 
            this.button_ScalePreset_TwoThird.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ScalePreset_TwoThird.Location = new System.Drawing.Point(132, 48);
            this.button_ScalePreset_TwoThird.Name = "button_ScalePreset_TwoThird";
            this.button_ScalePreset_TwoThird.Size = new System.Drawing.Size(35, 29);
            this.button_ScalePreset_TwoThird.TabIndex = 16;
            this.button_ScalePreset_TwoThird.Text = "⅔";
            this.button_ScalePreset_TwoThird.UseVisualStyleBackColor = true;
            this.button_ScalePreset_TwoThird.Click += new System.EventHandler(this.button_ScalePreset_TwoThird_Click);
            // 
            // button_ScalePreset_Third
            // 
            this.button_ScalePreset_Third.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ScalePreset_Third.Location = new System.Drawing.Point(50, 48);
            this.button_ScalePreset_Third.Name = "button_ScalePreset_Third";
            this.button_ScalePreset_Third.Size = new System.Drawing.Size(35, 29);
            this.button_ScalePreset_Third.TabIndex = 15;
            this.button_ScalePreset_Third.Text = "⅓";
            this.button_ScalePreset_Third.UseVisualStyleBackColor = true;
            this.button_ScalePreset_Third.Click += new System.EventHandler(this.button_ScalePreset_Third_Click);
            // 
            // button_ScalePreset_Half
            // 
            this.button_ScalePreset_Half.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ScalePreset_Half.Location = new System.Drawing.Point(91, 48);
            this.button_ScalePreset_Half.Name = "button_ScalePreset_Half";
            this.button_ScalePreset_Half.Size = new System.Drawing.Size(35, 29);
            this.button_ScalePreset_Half.TabIndex = 14;
            this.button_ScalePreset_Half.Text = "½";
            this.button_ScalePreset_Half.UseVisualStyleBackColor = true;
            this.button_ScalePreset_Half.Click += new System.EventHandler(this.button_ScalePreset_Half_Click);
            // 
            // button_ScalePreset_Quarter
            // 
            this.button_ScalePreset_Quarter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ScalePreset_Quarter.Location = new System.Drawing.Point(9, 48);
            this.button_ScalePreset_Quarter.Name = "button_ScalePreset_Quarter";
            this.button_ScalePreset_Quarter.Size = new System.Drawing.Size(35, 29);
            this.button_ScalePreset_Quarter.TabIndex = 13;
            this.button_ScalePreset_Quarter.Text = "¼";
            this.button_ScalePreset_Quarter.UseVisualStyleBackColor = true;
            this.button_ScalePreset_Quarter.Click += new System.EventHandler(this.button_ScalePreset_Quarter_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(29)))), ((int)(((byte)(73)))));
            this.label2.Location = new System.Drawing.Point(6, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "Proportion:";
            // 
            // textBox_ScaleProportion
            // 
            this.textBox_ScaleProportion.Location = new System.Drawing.Point(9, 22);
            this.textBox_ScaleProportion.Name = "textBox_ScaleProportion";
            this.textBox_ScaleProportion.Size = new System.Drawing.Size(100, 20);
            this.textBox_ScaleProportion.TabIndex = 0;
            // 
            // CustomFormula
            // 
            this.AcceptButton = this.button_Done;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(245, 194);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button_Done);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.comboBox_CustomCanSizeActual);
            this.Name = "CustomFormula";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Set Custom Formula";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CustomFormula_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_ScaleByCan.ResumeLayout(false);
            this.tabPage_ScaleByCan.PerformLayout();
            this.tabPage_ScaleByProportion.ResumeLayout(false);
            this.tabPage_ScaleByProportion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBox_CustomCanSizeActual;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button_Done;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_ScaleByCan;
        private System.Windows.Forms.TabPage tabPage_ScaleByProportion;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_ScaleProportion;
        private System.Windows.Forms.Button button_ScalePreset_ThreeQuarter;
        private System.Windows.Forms.Button button_ScalePreset_TwoThird;
        private System.Windows.Forms.Button button_ScalePreset_Third;
        private System.Windows.Forms.Button button_ScalePreset_Half;
        private System.Windows.Forms.Button button_ScalePreset_Quarter;
        private System.Windows.Forms.TextBox textBox_ScaleCanSize;
    }
}
