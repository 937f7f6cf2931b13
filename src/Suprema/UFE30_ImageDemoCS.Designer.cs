using System;

namespace Suprema
{
    partial class UFE30_ImageDemo
    {
        #region Windows Designer 
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox tbxMessage;
        private System.Windows.Forms.Button btnExtract;
        private System.Windows.Forms.Button btnMatch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbTemplateType;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnLoad1;
        private System.Windows.Forms.Button btnload2;
        private System.Windows.Forms.Button btnExtact;
        private System.Windows.Forms.Button btnExtarct2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
    
            private void InitializeComponent()
        {
            this.tbxMessage = new System.Windows.Forms.TextBox();
            this.btnExtract = new System.Windows.Forms.Button();
            this.btnMatch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbTemplateType = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnLoad1 = new System.Windows.Forms.Button();
            this.btnload2 = new System.Windows.Forms.Button();
            this.btnExtact = new System.Windows.Forms.Button();
            this.btnExtarct2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxMessage
            // 
            this.tbxMessage.Location = new System.Drawing.Point(25, 407);
            this.tbxMessage.Multiline = true;
            this.tbxMessage.Name = "tbxMessage";
            this.tbxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxMessage.Size = new System.Drawing.Size(503, 94);
            this.tbxMessage.TabIndex = 0;
            this.tbxMessage.WordWrap = false;
            // 
            // btnExtract
            // 
            this.btnExtract.Location = new System.Drawing.Point(348, 22);
            this.btnExtract.Name = "btnExtract";
            this.btnExtract.Size = new System.Drawing.Size(180, 24);
            this.btnExtract.TabIndex = 1;
            this.btnExtract.Text = "Extract from an image";
            this.btnExtract.UseVisualStyleBackColor = true;
            this.btnExtract.Click += new System.EventHandler(this.btnExtract_Click);
            // 
            // btnMatch
            // 
            this.btnMatch.Location = new System.Drawing.Point(181, 377);
            this.btnMatch.Name = "btnMatch";
            this.btnMatch.Size = new System.Drawing.Size(180, 24);
            this.btnMatch.TabIndex = 2;
            this.btnMatch.Text = "Match using two images";
            this.btnMatch.UseVisualStyleBackColor = true;
            this.btnMatch.Click += new System.EventHandler(this.btnMatch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "Mode (Scanner Type)";
            // 
            // cbMode
            // 
            this.cbMode.FormattingEnabled = true;
            this.cbMode.Items.AddRange(new object[] { "SFR200", "SFR300", "SFR300v2", "SFR300v2_Ver2", "SFR500", "SFR600", "GENERAL*" });
            this.cbMode.Location = new System.Drawing.Point(25, 42);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(112, 20);
            this.cbMode.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(179, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "Match (template type)";
            // 
            // cbTemplateType
            // 
            this.cbTemplateType.FormattingEnabled = true;
            this.cbTemplateType.Items.AddRange(new object[] { "suprema", "iso19794_2", "ansi378" });
            this.cbTemplateType.Location = new System.Drawing.Point(181, 42);
            this.cbTemplateType.Name = "cbTemplateType";
            this.cbTemplateType.Size = new System.Drawing.Size(112, 20);
            this.cbTemplateType.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(6, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(228, 252);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Location = new System.Drawing.Point(7, 17);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(228, 252);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // btnLoad1
            // 
            this.btnLoad1.Location = new System.Drawing.Point(6, 275);
            this.btnLoad1.Name = "btnLoad1";
            this.btnLoad1.Size = new System.Drawing.Size(112, 23);
            this.btnLoad1.TabIndex = 7;
            this.btnLoad1.Text = "Load Image";
            this.btnLoad1.UseVisualStyleBackColor = true;
            this.btnLoad1.Click += new System.EventHandler(this.btnLoad1_Click);
            // 
            // btnload2
            // 
            this.btnload2.Location = new System.Drawing.Point(7, 275);
            this.btnload2.Name = "btnload2";
            this.btnload2.Size = new System.Drawing.Size(108, 23);
            this.btnload2.TabIndex = 8;
            this.btnload2.Text = "Load Image";
            this.btnload2.UseVisualStyleBackColor = true;
            this.btnload2.Click += new System.EventHandler(this.btnload2_Click);
            // 
            // btnExtact
            // 
            this.btnExtact.Location = new System.Drawing.Point(124, 275);
            this.btnExtact.Name = "btnExtact";
            this.btnExtact.Size = new System.Drawing.Size(110, 22);
            this.btnExtact.TabIndex = 9;
            this.btnExtact.Text = "Extract";
            this.btnExtact.UseVisualStyleBackColor = true;
            this.btnExtact.Click += new System.EventHandler(this.btnExtact_Click);
            // 
            // btnExtarct2
            // 
            this.btnExtarct2.Location = new System.Drawing.Point(121, 276);
            this.btnExtarct2.Name = "btnExtarct2";
            this.btnExtarct2.Size = new System.Drawing.Size(114, 22);
            this.btnExtarct2.TabIndex = 10;
            this.btnExtarct2.Text = "Extract";
            this.btnExtarct2.UseVisualStyleBackColor = true;
            this.btnExtarct2.Click += new System.EventHandler(this.btnExtarct2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnExtact);
            this.groupBox1.Controls.Add(this.btnLoad1);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(25, 67);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(241, 304);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Image1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnExtarct2);
            this.groupBox2.Controls.Add(this.btnload2);
            this.groupBox2.Controls.Add(this.pictureBox2);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(287, 67);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(241, 304);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Image2";
            // 
            // UFE30_ImageDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Honeydew;
            this.ClientSize = new System.Drawing.Size(553, 521);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbTemplateType);
            this.Controls.Add(this.cbMode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnMatch);
            this.Controls.Add(this.btnExtract);
            this.Controls.Add(this.tbxMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "UFE30_ImageDemo";
            this.Text = "Suprema PC SDK Image Demo (VC#)";
            this.Load += new System.EventHandler(this.UFE30_ImageDemo_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UFE30_ImageDemo_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
