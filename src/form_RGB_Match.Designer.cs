namespace eWeldadexClient
{
    partial class form_RGB_Match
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
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_Search = new System.Windows.Forms.Button();
            this.textBox_B = new System.Windows.Forms.TextBox();
            this.textBox_G = new System.Windows.Forms.TextBox();
            this.textBox_R = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel_RGB = new System.Windows.Forms.Panel();
            this.button_pickColour = new System.Windows.Forms.Button();
            this.dataGridView_RGBMatches = new System.Windows.Forms.DataGridView();
            this.Column_RGBColour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Colour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Brand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_RGB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_colourId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_RGBMatches)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(517, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Note: RGB matching may not provide a close paint match. Always tint a simple pot " +
    "for customer acceptance.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "R";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.button_Search);
            this.panel1.Controls.Add(this.textBox_B);
            this.panel1.Controls.Add(this.textBox_G);
            this.panel1.Controls.Add(this.textBox_R);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(12, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(136, 97);
            this.panel1.TabIndex = 2;
            // 
            // button_Search
            // 
            this.button_Search.Location = new System.Drawing.Point(10, 54);
            this.button_Search.Name = "button_Search";
            this.button_Search.Size = new System.Drawing.Size(116, 23);
            this.button_Search.TabIndex = 4;
            this.button_Search.Text = "Search";
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            // 
            // textBox_B
            // 
            this.textBox_B.Location = new System.Drawing.Point(91, 28);
            this.textBox_B.Name = "textBox_B";
            this.textBox_B.Size = new System.Drawing.Size(35, 20);
            this.textBox_B.TabIndex = 3;
            this.textBox_B.TextChanged += new System.EventHandler(this.UpdateRGBPanel);
            // 
            // textBox_G
            // 
            this.textBox_G.Location = new System.Drawing.Point(50, 28);
            this.textBox_G.Name = "textBox_G";
            this.textBox_G.Size = new System.Drawing.Size(35, 20);
            this.textBox_G.TabIndex = 2;
            this.textBox_G.TextChanged += new System.EventHandler(this.UpdateRGBPanel);
            // 
            // textBox_R
            // 
            this.textBox_R.Location = new System.Drawing.Point(9, 28);
            this.textBox_R.Name = "textBox_R";
            this.textBox_R.Size = new System.Drawing.Size(35, 20);
            this.textBox_R.TabIndex = 1;
            this.textBox_R.TextChanged += new System.EventHandler(this.UpdateRGBPanel);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(103, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "B";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(60, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "G";
            // 
            // panel_RGB
            // 
            this.panel_RGB.BackColor = System.Drawing.Color.White;
            this.panel_RGB.Location = new System.Drawing.Point(154, 61);
            this.panel_RGB.Name = "panel_RGB";
            this.panel_RGB.Size = new System.Drawing.Size(108, 211);
            this.panel_RGB.TabIndex = 3;
            // 
            // button_pickColour
            // 
            this.button_pickColour.Location = new System.Drawing.Point(787, 281);
            this.button_pickColour.Name = "button_pickColour";
            this.button_pickColour.Size = new System.Drawing.Size(75, 23);
            this.button_pickColour.TabIndex = 4;
            this.button_pickColour.Text = "Pick";
            this.button_pickColour.UseVisualStyleBackColor = true;
            this.button_pickColour.Click += new System.EventHandler(this.button_pickColour_Click);
            // 
            // dataGridView_RGBMatches
            // 
            this.dataGridView_RGBMatches.AllowUserToAddRows = false;
            this.dataGridView_RGBMatches.AllowUserToDeleteRows = false;
            this.dataGridView_RGBMatches.AllowUserToResizeRows = false;
            this.dataGridView_RGBMatches.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView_RGBMatches.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView_RGBMatches.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_RGBMatches.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_RGBColour,
            this.Column_Colour,
            this.Column_Brand,
            this.Column_RGB,
            this.Column_colourId});
            this.dataGridView_RGBMatches.Location = new System.Drawing.Point(261, 41);
            this.dataGridView_RGBMatches.MultiSelect = false;
            this.dataGridView_RGBMatches.Name = "dataGridView_RGBMatches";
            this.dataGridView_RGBMatches.ReadOnly = true;
            this.dataGridView_RGBMatches.RowHeadersVisible = false;
            this.dataGridView_RGBMatches.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_RGBMatches.ShowCellErrors = false;
            this.dataGridView_RGBMatches.ShowCellToolTips = false;
            this.dataGridView_RGBMatches.ShowEditingIcon = false;
            this.dataGridView_RGBMatches.ShowRowErrors = false;
            this.dataGridView_RGBMatches.Size = new System.Drawing.Size(601, 231);
            this.dataGridView_RGBMatches.TabIndex = 5;
            this.dataGridView_RGBMatches.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_RGBMatches_CellContentClick);
            this.dataGridView_RGBMatches.DoubleClick += new System.EventHandler(this.button_pickColour_Click);
            // 
            // Column_RGBColour
            // 
            this.Column_RGBColour.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_RGBColour.HeaderText = "";
            this.Column_RGBColour.Name = "Column_RGBColour";
            this.Column_RGBColour.ReadOnly = true;
            // 
            // Column_Colour
            // 
            this.Column_Colour.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Colour.HeaderText = "Colour";
            this.Column_Colour.Name = "Column_Colour";
            this.Column_Colour.ReadOnly = true;
            // 
            // Column_Brand
            // 
            this.Column_Brand.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Brand.HeaderText = "Brand";
            this.Column_Brand.Name = "Column_Brand";
            this.Column_Brand.ReadOnly = true;
            // 
            // Column_RGB
            // 
            this.Column_RGB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_RGB.HeaderText = "RGB";
            this.Column_RGB.Name = "Column_RGB";
            this.Column_RGB.ReadOnly = true;
            // 
            // Column_colourId
            // 
            this.Column_colourId.HeaderText = "Colour ID";
            this.Column_colourId.Name = "Column_colourId";
            this.Column_colourId.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Location = new System.Drawing.Point(149, 35);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(719, 243);
            this.panel2.TabIndex = 6;
            // 
            // form_RGB_Match
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(874, 312);
            this.Controls.Add(this.dataGridView_RGBMatches);
            this.Controls.Add(this.button_pickColour);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel_RGB);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "form_RGB_Match";
            this.Text = "RGB Match";
            this.Shown += new System.EventHandler(this.form_RGB_Match_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_RGBMatches)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBox_B;
        private System.Windows.Forms.TextBox textBox_G;
        private System.Windows.Forms.TextBox textBox_R;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel_RGB;
        private System.Windows.Forms.Button button_pickColour;
        private System.Windows.Forms.Button button_Search;
        private System.Windows.Forms.DataGridView dataGridView_RGBMatches;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_RGBColour;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Colour;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Brand;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_RGB;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_colourId;
        private System.Windows.Forms.Panel panel2;
    }
}
