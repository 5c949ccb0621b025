namespace GDM_Modeller
{
    public partial class CreateUnconstProbGridsExternal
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateUnconstProbGridsExternal));
            this.cbMask = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btMask = new System.Windows.Forms.Button();
            this.tbMask = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btOutDir = new System.Windows.Forms.Button();
            this.tbOutDir = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btLoadTable = new System.Windows.Forms.Button();
            this.tbTrainingData = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cbUserParams = new System.Windows.Forms.CheckBox();
            this.cbRParams = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nudJParams = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudJParams)).BeginInit();
            this.SuspendLayout();
            // 
            // cbMask
            // 
            this.cbMask.AutoSize = true;
            this.cbMask.Location = new System.Drawing.Point(23, 160);
            this.cbMask.Name = "cbMask";
            this.cbMask.Size = new System.Drawing.Size(15, 14);
            this.cbMask.TabIndex = 60;
            this.cbMask.UseVisualStyleBackColor = true;
            this.cbMask.CheckedChanged += new System.EventHandler(this.cbMask_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(44, 160);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(154, 13);
            this.label3.TabIndex = 59;
            this.label3.Text = "Optional sub-domain mask grid:";
            // 
            // btMask
            // 
            this.btMask.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btMask.Enabled = false;
            this.btMask.Image = ((System.Drawing.Image)(resources.GetObject("btMask.Image")));
            this.btMask.Location = new System.Drawing.Point(508, 171);
            this.btMask.Name = "btMask";
            this.btMask.Size = new System.Drawing.Size(26, 27);
            this.btMask.TabIndex = 58;
            this.btMask.UseVisualStyleBackColor = false;
            this.btMask.Click += new System.EventHandler(this.btMask_Click);
            // 
            // tbMask
            // 
            this.tbMask.BackColor = System.Drawing.Color.Linen;
            this.tbMask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMask.Enabled = false;
            this.tbMask.Location = new System.Drawing.Point(47, 176);
            this.tbMask.Name = "tbMask";
            this.tbMask.Size = new System.Drawing.Size(455, 20);
            this.tbMask.TabIndex = 57;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(23, 268);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(194, 17);
            this.checkBox1.TabIndex = 56;
            this.checkBox1.Text = "Ignore Empty Training Data Classes";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(378, 278);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 55;
            this.button2.Text = "Run";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(459, 278);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 54;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(175, 13);
            this.label1.TabIndex = 53;
            this.label1.Text = "Output directory for probability grids:";
            // 
            // btOutDir
            // 
            this.btOutDir.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btOutDir.Image = ((System.Drawing.Image)(resources.GetObject("btOutDir.Image")));
            this.btOutDir.Location = new System.Drawing.Point(508, 104);
            this.btOutDir.Name = "btOutDir";
            this.btOutDir.Size = new System.Drawing.Size(26, 27);
            this.btOutDir.TabIndex = 52;
            this.btOutDir.UseVisualStyleBackColor = false;
            this.btOutDir.Click += new System.EventHandler(this.btOutDir_Click);
            // 
            // tbOutDir
            // 
            this.tbOutDir.BackColor = System.Drawing.Color.Linen;
            this.tbOutDir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbOutDir.Location = new System.Drawing.Point(47, 109);
            this.tbOutDir.Name = "tbOutDir";
            this.tbOutDir.Size = new System.Drawing.Size(455, 20);
            this.tbOutDir.TabIndex = 51;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(44, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(389, 13);
            this.label2.TabIndex = 50;
            this.label2.Text = "INPUT: Comma delimited training data file ( ClassID, X, Y,Pred1,Pred2,...,PredN )" +
                ".";
            // 
            // btLoadTable
            // 
            this.btLoadTable.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btLoadTable.Image = ((System.Drawing.Image)(resources.GetObject("btLoadTable.Image")));
            this.btLoadTable.Location = new System.Drawing.Point(508, 35);
            this.btLoadTable.Name = "btLoadTable";
            this.btLoadTable.Size = new System.Drawing.Size(26, 27);
            this.btLoadTable.TabIndex = 49;
            this.btLoadTable.UseVisualStyleBackColor = false;
            this.btLoadTable.Click += new System.EventHandler(this.btLoadTable_Click);
            // 
            // tbTrainingData
            // 
            this.tbTrainingData.BackColor = System.Drawing.Color.Linen;
            this.tbTrainingData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTrainingData.Location = new System.Drawing.Point(47, 40);
            this.tbTrainingData.Name = "tbTrainingData";
            this.tbTrainingData.Size = new System.Drawing.Size(455, 20);
            this.tbTrainingData.TabIndex = 48;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // cbUserParams
            // 
            this.cbUserParams.AutoSize = true;
            this.cbUserParams.Checked = true;
            this.cbUserParams.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUserParams.Location = new System.Drawing.Point(23, 227);
            this.cbUserParams.Name = "cbUserParams";
            this.cbUserParams.Size = new System.Drawing.Size(184, 17);
            this.cbUserParams.TabIndex = 61;
            this.cbUserParams.Text = "User Defined J and R Parameters";
            this.cbUserParams.UseVisualStyleBackColor = true;
            this.cbUserParams.Visible = false;
            this.cbUserParams.CheckedChanged += new System.EventHandler(this.cbUserParams_CheckedChanged);
            // 
            // cbRParams
            // 
            this.cbRParams.FormattingEnabled = true;
            this.cbRParams.Items.AddRange(new object[] {
            "0.1",
            "0.2",
            "0.3",
            "0.4",
            "0.5",
            "0.6",
            "0.7",
            "0.8",
            "0.9"});
            this.cbRParams.Location = new System.Drawing.Point(459, 225);
            this.cbRParams.Name = "cbRParams";
            this.cbRParams.Size = new System.Drawing.Size(44, 21);
            this.cbRParams.TabIndex = 62;
            this.cbRParams.Text = "0.6";
            this.cbRParams.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(397, 228);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 63;
            this.label4.Text = "R Param:";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(242, 228);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 64;
            this.label5.Text = "J Param:";
            this.label5.Visible = false;
            // 
            // nudJParams
            // 
            this.nudJParams.Location = new System.Drawing.Point(301, 226);
            this.nudJParams.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudJParams.Name = "nudJParams";
            this.nudJParams.Size = new System.Drawing.Size(49, 20);
            this.nudJParams.TabIndex = 65;
            this.nudJParams.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudJParams.Visible = false;
            // 
            // CreateUnconstProbGridsExternal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 322);
            this.Controls.Add(this.nudJParams);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbRParams);
            this.Controls.Add(this.cbUserParams);
            this.Controls.Add(this.cbMask);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btMask);
            this.Controls.Add(this.tbMask);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btOutDir);
            this.Controls.Add(this.tbOutDir);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btLoadTable);
            this.Controls.Add(this.tbTrainingData);
            this.MaximumSize = new System.Drawing.Size(565, 350);
            this.MinimumSize = new System.Drawing.Size(565, 350);
            this.Name = "CreateUnconstProbGridsExternal";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create Unconstrained Probability Grids...";
            ((System.ComponentModel.ISupportInitialize)(this.nudJParams)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbMask;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btMask;
        private System.Windows.Forms.TextBox tbMask;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btOutDir;
        private System.Windows.Forms.TextBox tbOutDir;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btLoadTable;
        private System.Windows.Forms.TextBox tbTrainingData;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox cbUserParams;
        private System.Windows.Forms.ComboBox cbRParams;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudJParams;
    }
}
