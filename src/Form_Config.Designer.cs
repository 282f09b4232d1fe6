namespace eWeldadexClient
{
    partial class Form_Config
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
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_DispenseFormat = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_DispenseFilePath = new System.Windows.Forms.TextBox();
            this.button_RGBMatch = new System.Windows.Forms.Button();
            this.label_PickedColour = new System.Windows.Forms.Label();
            this.button_CustomFormula = new System.Windows.Forms.Button();
            this.label_AlbertStatus = new System.Windows.Forms.Label();
            this.label_Message = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Dispense format:";
            // 
            // comboBox_DispenseFormat
            // 
            this.comboBox_DispenseFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DispenseFormat.FormattingEnabled = true;
            this.comboBox_DispenseFormat.Items.AddRange(new object[] {
            "DataColor/ColorPro"});
            this.comboBox_DispenseFormat.Location = new System.Drawing.Point(120, 12);
            this.comboBox_DispenseFormat.Name = "comboBox_DispenseFormat";
            this.comboBox_DispenseFormat.Size = new System.Drawing.Size(260, 21);
            this.comboBox_DispenseFormat.TabIndex = 1;
            this.comboBox_DispenseFormat.SelectedIndexChanged += new System.EventHandler(this.comboBox_DispenseFormat_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Dispense file path:";
            // 
            // textBox_DispenseFilePath
            // 
            this.textBox_DispenseFilePath.Location = new System.Drawing.Point(120, 39);
            this.textBox_DispenseFilePath.Name = "textBox_DispenseFilePath";
            this.textBox_DispenseFilePath.Size = new System.Drawing.Size(260, 20);
            this.textBox_DispenseFilePath.TabIndex = 3;
            this.textBox_DispenseFilePath.TextChanged += new System.EventHandler(this.textBox_DispenseFilePath_TextChanged);
            // 
            // button_RGBMatch
            // 
            this.button_RGBMatch.Location = new System.Drawing.Point(12, 72);
            this.button_RGBMatch.Name = "button_RGBMatch";
            this.button_RGBMatch.Size = new System.Drawing.Size(110, 23);
            this.button_RGBMatch.TabIndex = 4;
            this.button_RGBMatch.Text = "RGB Match...";
            this.button_RGBMatch.UseVisualStyleBackColor = true;
            this.button_RGBMatch.Click += new System.EventHandler(this.button_RGBMatch_Click);
            // 
            // label_PickedColour
            // 
            this.label_PickedColour.AutoSize = true;
            this.label_PickedColour.Location = new System.Drawing.Point(130, 77);
            this.label_PickedColour.Name = "label_PickedColour";
            this.label_PickedColour.Size = new System.Drawing.Size(0, 13);
            this.label_PickedColour.TabIndex = 5;
            // 
            // button_CustomFormula
            // 
            this.button_CustomFormula.Location = new System.Drawing.Point(12, 101);
            this.button_CustomFormula.Name = "button_CustomFormula";
            this.button_CustomFormula.Size = new System.Drawing.Size(110, 23);
            this.button_CustomFormula.TabIndex = 6;
            this.button_CustomFormula.Text = "Custom Formula...";
            this.button_CustomFormula.UseVisualStyleBackColor = true;
            this.button_CustomFormula.Click += new System.EventHandler(this.button_CustomFormula_Click);
            // 
            // label_AlbertStatus
            // 
            this.label_AlbertStatus.AutoSize = true;
            this.label_AlbertStatus.Location = new System.Drawing.Point(12, 137);
            this.label_AlbertStatus.Name = "label_AlbertStatus";
            this.label_AlbertStatus.Size = new System.Drawing.Size(107, 13);
            this.label_AlbertStatus.TabIndex = 7;
            this.label_AlbertStatus.Text = "Albert: disconnected";
            // 
            // label_Message
            // 
            this.label_Message.AutoSize = true;
            this.label_Message.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(29)))), ((int)(((byte)(73)))));
            this.label_Message.Location = new System.Drawing.Point(12, 160);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(0, 13);
            this.label_Message.TabIndex = 8;
            // 
            // Form_Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 185);
            this.Controls.Add(this.label_Message);
            this.Controls.Add(this.label_AlbertStatus);
            this.Controls.Add(this.button_CustomFormula);
            this.Controls.Add(this.label_PickedColour);
            this.Controls.Add(this.button_RGBMatch);
            this.Controls.Add(this.textBox_DispenseFilePath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox_DispenseFormat);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form_Config";
            this.Text = "eWeldadex Client";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_DispenseFormat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_DispenseFilePath;
        private System.Windows.Forms.Button button_RGBMatch;
        private System.Windows.Forms.Label label_PickedColour;
        private System.Windows.Forms.Button button_CustomFormula;
        private System.Windows.Forms.Label label_AlbertStatus;
        private System.Windows.Forms.Label label_Message;
    }
}
