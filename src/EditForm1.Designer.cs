namespace GDM_Modeller
{
    partial class EditForm1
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

        private void InitializeComponent()
        {
            this.btCancel = new System.Windows.Forms.Button();
            this.btApply = new System.Windows.Forms.Button();
            this.rbData = new System.Windows.Forms.RadioButton();
            this.rbPred = new System.Windows.Forms.RadioButton();
            this.rbUser = new System.Windows.Forms.RadioButton();
            this.nudSplines = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.tbMin = new System.Windows.Forms.TextBox();
            this.tbMax = new System.Windows.Forms.TextBox();
            this.lbMin = new System.Windows.Forms.Label();
            this.lbMax = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lb1 = new System.Windows.Forms.Label();
            this.tb1 = new System.Windows.Forms.TextBox();
            this.lb2 = new System.Windows.Forms.Label();
            this.tb2 = new System.Windows.Forms.TextBox();
            this.lb3 = new System.Windows.Forms.Label();
            this.tb3 = new System.Windows.Forms.TextBox();
            this.lb4 = new System.Windows.Forms.Label();
            this.tb4 = new System.Windows.Forms.TextBox();
            this.lb5 = new System.Windows.Forms.Label();
            this.tb5 = new System.Windows.Forms.TextBox();
            this.lb6 = new System.Windows.Forms.Label();
            this.tb6 = new System.Windows.Forms.TextBox();
            this.lb7 = new System.Windows.Forms.Label();
            this.tb7 = new System.Windows.Forms.TextBox();
            this.lb8 = new System.Windows.Forms.Label();
            this.tb8 = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudSplines)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(460, 285);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 0;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btApply
            // 
            this.btApply.Location = new System.Drawing.Point(379, 285);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(75, 23);
            this.btApply.TabIndex = 1;
            this.btApply.Text = "Apply";
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // rbData
            // 
            this.rbData.AutoSize = true;
            this.rbData.Checked = true;
            this.rbData.Location = new System.Drawing.Point(26, 59);
            this.rbData.Name = "rbData";
            this.rbData.Size = new System.Drawing.Size(201, 17);
            this.rbData.TabIndex = 2;
            this.rbData.TabStop = true;
            this.rbData.Text = "All quantiles derived from tabular data";
            this.rbData.UseVisualStyleBackColor = true;
            this.rbData.CheckedChanged += new System.EventHandler(this.rbData_CheckedChanged);
            // 
            // rbPred
            // 
            this.rbPred.AutoSize = true;
            this.rbPred.Location = new System.Drawing.Point(26, 117);
            this.rbPred.Name = "rbPred";
            this.rbPred.Size = new System.Drawing.Size(217, 43);
            this.rbPred.TabIndex = 3;
            this.rbPred.Text = "Minimum and Maximum quantiles derived\r\nfrom grid predictor and interior quantiles \r\nderived from tabular data";
            this.rbPred.UseVisualStyleBackColor = true;
            this.rbPred.CheckedChanged += new System.EventHandler(this.rbPred_CheckedChanged);
            // 
            // rbUser
            // 
            this.rbUser.AutoSize = true;
            this.rbUser.Location = new System.Drawing.Point(26, 192);
            this.rbUser.Name = "rbUser";
            this.rbUser.Size = new System.Drawing.Size(160, 17);
            this.rbUser.TabIndex = 4;
            this.rbUser.Text = "All quantiles are user defined";
            this.rbUser.UseVisualStyleBackColor = true;
            this.rbUser.CheckedChanged += new System.EventHandler(this.rbUser_CheckedChanged);
            // 
            // nudSplines
            // 
            this.nudSplines.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudSplines.Location = new System.Drawing.Point(291, 287);
            this.nudSplines.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudSplines.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudSplines.Name = "nudSplines";
            this.nudSplines.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.nudSplines.Size = new System.Drawing.Size(33, 20);
            this.nudSplines.TabIndex = 5;
            this.nudSplines.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudSplines.ValueChanged += new System.EventHandler(this.nudSplines_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(324, 290);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Splines";
            // 
            // tbMin
            // 
            this.tbMin.BackColor = System.Drawing.Color.Linen;
            this.tbMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMin.Location = new System.Drawing.Point(127, 77);
            this.tbMin.Name = "tbMin";
            this.tbMin.ReadOnly = true;
            this.tbMin.Size = new System.Drawing.Size(100, 20);
            this.tbMin.TabIndex = 7;
            this.tbMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbMin.ReadOnlyChanged += new System.EventHandler(this.tbMin_ReadOnlyChanged);
            this.tbMin.TextChanged += new System.EventHandler(this.tbMin_TextChanged);
            // 
            // tbMax
            // 
            this.tbMax.BackColor = System.Drawing.Color.Linen;
            this.tbMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMax.Location = new System.Drawing.Point(127, 103);
            this.tbMax.Name = "tbMax";
            this.tbMax.ReadOnly = true;
            this.tbMax.Size = new System.Drawing.Size(100, 20);
            this.tbMax.TabIndex = 8;
            this.tbMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbMax.ReadOnlyChanged += new System.EventHandler(this.tbMax_ReadOnlyChanged);
            this.tbMax.TextChanged += new System.EventHandler(this.tbMax_TextChanged);
            // 
            // lbMin
            // 
            this.lbMin.AutoSize = true;
            this.lbMin.Location = new System.Drawing.Point(31, 79);
            this.lbMin.Name = "lbMin";
            this.lbMin.Size = new System.Drawing.Size(93, 13);
            this.lbMin.TabIndex = 9;
            this.lbMin.Text = "Minimum Quantile:";
            // 
            // lbMax
            // 
            this.lbMax.AutoSize = true;
            this.lbMax.Location = new System.Drawing.Point(28, 105);
            this.lbMax.Name = "lbMax";
            this.lbMax.Size = new System.Drawing.Size(96, 13);
            this.lbMax.TabIndex = 10;
            this.lbMax.Text = "Maximum Quantile:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbPred);
            this.groupBox1.Controls.Add(this.rbData);
            this.groupBox1.Controls.Add(this.rbUser);
            this.groupBox1.Location = new System.Drawing.Point(12, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox1.Size = new System.Drawing.Size(265, 274);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Quantile Extraction Mode:";
            // 
            // lb1
            // 
            this.lb1.AutoSize = true;
            this.lb1.Location = new System.Drawing.Point(31, 32);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(93, 13);
            this.lb1.TabIndex = 13;
            this.lb1.Text = "Minimum Quantile:";
            // 
            // tb1
            // 
            this.tb1.BackColor = System.Drawing.Color.Linen;
            this.tb1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb1.Location = new System.Drawing.Point(127, 30);
            this.tb1.Name = "tb1";
            this.tb1.Size = new System.Drawing.Size(100, 20);
            this.tb1.TabIndex = 12;
            this.tb1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lb2
            // 
            this.lb2.AutoSize = true;
            this.lb2.Location = new System.Drawing.Point(28, 58);
            this.lb2.Name = "lb2";
            this.lb2.Size = new System.Drawing.Size(93, 13);
            this.lb2.TabIndex = 15;
            this.lb2.Text = "   Interior Quantile:";
            // 
            // tb2
            // 
            this.tb2.BackColor = System.Drawing.Color.Linen;
            this.tb2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb2.Location = new System.Drawing.Point(127, 56);
            this.tb2.Name = "tb2";
            this.tb2.Size = new System.Drawing.Size(100, 20);
            this.tb2.TabIndex = 14;
            this.tb2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lb3
            // 
            this.lb3.AutoSize = true;
            this.lb3.Location = new System.Drawing.Point(31, 84);
            this.lb3.Name = "lb3";
            this.lb3.Size = new System.Drawing.Size(93, 13);
            this.lb3.TabIndex = 17;
            this.lb3.Text = "   Interior Quantile:";
            // 
            // tb3
            // 
            this.tb3.BackColor = System.Drawing.Color.Linen;
            this.tb3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb3.Location = new System.Drawing.Point(127, 82);
            this.tb3.Name = "tb3";
            this.tb3.Size = new System.Drawing.Size(100, 20);
            this.tb3.TabIndex = 16;
            this.tb3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lb4
            // 
            this.lb4.AutoSize = true;
            this.lb4.Location = new System.Drawing.Point(31, 110);
            this.lb4.Name = "lb4";
            this.lb4.Size = new System.Drawing.Size(93, 13);
            this.lb4.TabIndex = 19;
            this.lb4.Text = "   Interior Quantile:";
            // 
            // tb4
            // 
            this.tb4.BackColor = System.Drawing.Color.Linen;
            this.tb4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb4.Location = new System.Drawing.Point(127, 108);
            this.tb4.Name = "tb4";
            this.tb4.Size = new System.Drawing.Size(100, 20);
            this.tb4.TabIndex = 18;
            this.tb4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lb5
            // 
            this.lb5.AutoSize = true;
            this.lb5.Location = new System.Drawing.Point(31, 136);
            this.lb5.Name = "lb5";
            this.lb5.Size = new System.Drawing.Size(93, 13);
            this.lb5.TabIndex = 21;
            this.lb5.Text = "   Interior Quantile:";
            // 
            // tb5
            // 
            this.tb5.BackColor = System.Drawing.Color.Linen;
            this.tb5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb5.Location = new System.Drawing.Point(127, 134);
            this.tb5.Name = "tb5";
            this.tb5.Size = new System.Drawing.Size(100, 20);
            this.tb5.TabIndex = 20;
            this.tb5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lb6
            // 
            this.lb6.AutoSize = true;
            this.lb6.Location = new System.Drawing.Point(31, 162);
            this.lb6.Name = "lb6";
            this.lb6.Size = new System.Drawing.Size(93, 13);
            this.lb6.TabIndex = 23;
            this.lb6.Text = "   Interior Quantile:";
            // 
            // tb6
            // 
            this.tb6.BackColor = System.Drawing.Color.Linen;
            this.tb6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb6.Location = new System.Drawing.Point(127, 160);
            this.tb6.Name = "tb6";
            this.tb6.Size = new System.Drawing.Size(100, 20);
            this.tb6.TabIndex = 22;
            this.tb6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lb7
            // 
            this.lb7.AutoSize = true;
            this.lb7.Location = new System.Drawing.Point(31, 188);
            this.lb7.Name = "lb7";
            this.lb7.Size = new System.Drawing.Size(93, 13);
            this.lb7.TabIndex = 25;
            this.lb7.Text = "   Interior Quantile:";
            // 
            // tb7
            // 
            this.tb7.BackColor = System.Drawing.Color.Linen;
            this.tb7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb7.Location = new System.Drawing.Point(127, 186);
            this.tb7.Name = "tb7";
            this.tb7.Size = new System.Drawing.Size(100, 20);
            this.tb7.TabIndex = 24;
            this.tb7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lb8
            // 
            this.lb8.AutoSize = true;
            this.lb8.Location = new System.Drawing.Point(28, 214);
            this.lb8.Name = "lb8";
            this.lb8.Size = new System.Drawing.Size(96, 13);
            this.lb8.TabIndex = 27;
            this.lb8.Text = "Maximum Quantile:";
            // 
            // tb8
            // 
            this.tb8.BackColor = System.Drawing.Color.Linen;
            this.tb8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb8.Location = new System.Drawing.Point(127, 212);
            this.tb8.Name = "tb8";
            this.tb8.Size = new System.Drawing.Size(100, 20);
            this.tb8.TabIndex = 26;
            this.tb8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tb3);
            this.groupBox2.Controls.Add(this.lb8);
            this.groupBox2.Controls.Add(this.lbMax);
            this.groupBox2.Controls.Add(this.tb1);
            this.groupBox2.Controls.Add(this.lbMin);
            this.groupBox2.Controls.Add(this.tb8);
            this.groupBox2.Controls.Add(this.tbMax);
            this.groupBox2.Controls.Add(this.lb1);
            this.groupBox2.Controls.Add(this.tbMin);
            this.groupBox2.Controls.Add(this.lb7);
            this.groupBox2.Controls.Add(this.tb2);
            this.groupBox2.Controls.Add(this.tb7);
            this.groupBox2.Controls.Add(this.lb2);
            this.groupBox2.Controls.Add(this.lb6);
            this.groupBox2.Controls.Add(this.lb3);
            this.groupBox2.Controls.Add(this.tb6);
            this.groupBox2.Controls.Add(this.tb4);
            this.groupBox2.Controls.Add(this.lb5);
            this.groupBox2.Controls.Add(this.lb4);
            this.groupBox2.Controls.Add(this.tb5);
            this.groupBox2.Location = new System.Drawing.Point(291, 25);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(244, 245);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "User Defined Quantiles:";
            // 
            // EditForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 321);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudSplines);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btCancel);
            this.MaximumSize = new System.Drawing.Size(565, 349);
            this.MinimumSize = new System.Drawing.Size(565, 349);
            this.Name = "EditForm1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Predictor Parameters...";
            ((System.ComponentModel.ISupportInitialize)(this.nudSplines)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btApply;
        private System.Windows.Forms.RadioButton rbData;
        private System.Windows.Forms.RadioButton rbPred;
        private System.Windows.Forms.RadioButton rbUser;
        private System.Windows.Forms.NumericUpDown nudSplines;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbMin;
        private System.Windows.Forms.TextBox tbMax;
        private System.Windows.Forms.Label lbMin;
        private System.Windows.Forms.Label lbMax;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.TextBox tb1;
        private System.Windows.Forms.Label lb2;
        private System.Windows.Forms.TextBox tb2;
        private System.Windows.Forms.Label lb3;
        private System.Windows.Forms.TextBox tb3;
        private System.Windows.Forms.Label lb4;
        private System.Windows.Forms.TextBox tb4;
        private System.Windows.Forms.Label lb5;
        private System.Windows.Forms.TextBox tb5;
        private System.Windows.Forms.Label lb6;
        private System.Windows.Forms.TextBox tb6;
        private System.Windows.Forms.Label lb7;
        private System.Windows.Forms.TextBox tb7;
        private System.Windows.Forms.Label lb8;
        private System.Windows.Forms.TextBox tb8;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
