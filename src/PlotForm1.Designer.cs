namespace GDM_Modeller
{
    partial class PlotForm1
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Active Predictors", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Unused Predictors", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Total GDM Fit", System.Windows.Forms.HorizontalAlignment.Left);
            this.btExportPlotData = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lvPredList = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tChart1 = new Steema.TeeChart.TChart();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btPlotEdit = new System.Windows.Forms.Button();
            this.bPlotClose = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btSaveBMP = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.rbVRangeCurrent = new System.Windows.Forms.RadioButton();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.rbVRangeMax = new System.Windows.Forms.RadioButton();
            this.lbStatus = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btLoadSettings = new System.Windows.Forms.Button();
            this.btSerialize = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.editor1 = new Steema.TeeChart.Editor(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btExportPlotData
            // 
            this.btExportPlotData.Location = new System.Drawing.Point(8, 15);
            this.btExportPlotData.Name = "btExportPlotData";
            this.btExportPlotData.Size = new System.Drawing.Size(115, 23);
            this.btExportPlotData.TabIndex = 3;
            this.btExportPlotData.Text = "Export Plot Data";
            this.btExportPlotData.UseVisualStyleBackColor = true;
            this.btExportPlotData.Click += new System.EventHandler(this.btExportPlotData_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Info;
            this.splitContainer1.Panel1.Controls.Add(this.lvPredList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tChart1);
            this.splitContainer1.Size = new System.Drawing.Size(755, 519);
            this.splitContainer1.SplitterDistance = 152;
            this.splitContainer1.TabIndex = 5;
            // 
            // lvPredList
            // 
            this.lvPredList.BackColor = System.Drawing.SystemColors.Info;
            this.lvPredList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvPredList.CheckBoxes = true;
            this.lvPredList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.lvPredList.Dock = System.Windows.Forms.DockStyle.Fill;
            listViewGroup1.Header = "Active Predictors";
            listViewGroup1.Name = "listViewGroup1";
            listViewGroup2.Header = "Unused Predictors";
            listViewGroup2.Name = "listViewGroup2";
            listViewGroup3.Header = "Total GDM Fit";
            listViewGroup3.Name = "listViewGroup3";
            this.lvPredList.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3});
            this.lvPredList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvPredList.Location = new System.Drawing.Point(0, 0);
            this.lvPredList.MultiSelect = false;
            this.lvPredList.Name = "lvPredList";
            this.lvPredList.Size = new System.Drawing.Size(150, 517);
            this.lvPredList.TabIndex = 0;
            this.lvPredList.UseCompatibleStateImageBehavior = false;
            this.lvPredList.View = System.Windows.Forms.View.Details;
            this.lvPredList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvPredList_ItemChecked);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 147;
            // 
            // tChart1
            // 
            this.tChart1.Aspect.View3D = false;
            this.tChart1.Axes.Depth.LabelsAsSeriesTitles = true;
            this.tChart1.Axes.DepthTop.LabelsAsSeriesTitles = true;
            this.tChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tChart1.Location = new System.Drawing.Point(0, 0);
            this.tChart1.Name = "tChart1";
            this.tChart1.Size = new System.Drawing.Size(597, 517);
            this.tChart1.TabIndex = 0;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Geographic Distance";
            this.columnHeader1.Width = 160;
            // 
            // btPlotEdit
            // 
            this.btPlotEdit.Location = new System.Drawing.Point(8, 43);
            this.btPlotEdit.Name = "btPlotEdit";
            this.btPlotEdit.Size = new System.Drawing.Size(115, 23);
            this.btPlotEdit.TabIndex = 1;
            this.btPlotEdit.Text = "Edit Current Plot";
            this.btPlotEdit.UseVisualStyleBackColor = true;
            this.btPlotEdit.Click += new System.EventHandler(this.btPlotEdit_Click);
            // 
            // bPlotClose
            // 
            this.bPlotClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bPlotClose.Location = new System.Drawing.Point(667, 50);
            this.bPlotClose.Name = "bPlotClose";
            this.bPlotClose.Size = new System.Drawing.Size(75, 23);
            this.bPlotClose.TabIndex = 0;
            this.bPlotClose.Text = "Close";
            this.bPlotClose.UseVisualStyleBackColor = true;
            this.bPlotClose.Click += new System.EventHandler(this.bPlotClose_Click);
            // 
            // btSaveBMP
            // 
            this.btSaveBMP.Location = new System.Drawing.Point(11, 15);
            this.btSaveBMP.Name = "btSaveBMP";
            this.btSaveBMP.Size = new System.Drawing.Size(11, 15);
            this.btSaveBMP.TabIndex = 2;
            this.btSaveBMP.Text = "Save to workspace as BMP";
            this.btSaveBMP.UseVisualStyleBackColor = true;
            this.btSaveBMP.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // rbVRangeCurrent
            // 
            this.rbVRangeCurrent.AutoSize = true;
            this.rbVRangeCurrent.Location = new System.Drawing.Point(15, 44);
            this.rbVRangeCurrent.Name = "rbVRangeCurrent";
            this.rbVRangeCurrent.Size = new System.Drawing.Size(104, 17);
            this.rbVRangeCurrent.TabIndex = 1;
            this.rbVRangeCurrent.Text = "Current Predictor";
            this.rbVRangeCurrent.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(572, 56);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(67, 17);
            this.checkBox1.TabIndex = 9;
            this.checkBox1.Text = "Show All";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // rbVRangeMax
            // 
            this.rbVRangeMax.AutoSize = true;
            this.rbVRangeMax.Checked = true;
            this.rbVRangeMax.Location = new System.Drawing.Point(15, 21);
            this.rbVRangeMax.Name = "rbVRangeMax";
            this.rbVRangeMax.Size = new System.Drawing.Size(110, 17);
            this.rbVRangeMax.TabIndex = 0;
            this.rbVRangeMax.TabStop = true;
            this.rbVRangeMax.Text = "Max. of Predictors";
            this.rbVRangeMax.UseVisualStyleBackColor = true;
            this.rbVRangeMax.CheckedChanged += new System.EventHandler(this.rbVRangeMax_CheckedChanged);
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(433, 41);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(35, 13);
            this.lbStatus.TabIndex = 8;
            this.lbStatus.Text = "label1";
            this.lbStatus.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.lbStatus);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.btLoadSettings);
            this.panel1.Controls.Add(this.btSerialize);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btSaveBMP);
            this.panel1.Controls.Add(this.btExportPlotData);
            this.panel1.Controls.Add(this.btPlotEdit);
            this.panel1.Controls.Add(this.bPlotClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 519);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(755, 80);
            this.panel1.TabIndex = 4;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(436, 15);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(306, 23);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 7;
            this.progressBar1.Visible = false;
            // 
            // btLoadSettings
            // 
            this.btLoadSettings.Location = new System.Drawing.Point(129, 43);
            this.btLoadSettings.Name = "btLoadSettings";
            this.btLoadSettings.Size = new System.Drawing.Size(115, 23);
            this.btLoadSettings.TabIndex = 6;
            this.btLoadSettings.Text = "Load Chart Settings";
            this.btLoadSettings.UseVisualStyleBackColor = true;
            this.btLoadSettings.Click += new System.EventHandler(this.btLoadSettings_Click);
            // 
            // btSerialize
            // 
            this.btSerialize.Location = new System.Drawing.Point(129, 15);
            this.btSerialize.Name = "btSerialize";
            this.btSerialize.Size = new System.Drawing.Size(115, 23);
            this.btSerialize.TabIndex = 5;
            this.btSerialize.Text = "Save Chart Settings";
            this.btSerialize.UseVisualStyleBackColor = true;
            this.btSerialize.Click += new System.EventHandler(this.btSerialize_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbVRangeCurrent);
            this.groupBox1.Controls.Add(this.rbVRangeMax);
            this.groupBox1.Location = new System.Drawing.Point(278, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(139, 70);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Vertical Range:";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Geographic Distance";
            this.columnHeader2.Width = 160;
            // 
            // editor1
            // 
            this.editor1.HighLightTabs = false;
            this.editor1.Location = new System.Drawing.Point(0, 0);
            this.editor1.Name = "editor1";
            this.editor1.Options = null;
            this.editor1.TabIndex = 0;
            // 
            // PlotForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(755, 599);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Name = "PlotForm1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PlotForm1";
            this.Load += new System.EventHandler(this.PlotForm1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btExportPlotData;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView lvPredList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btPlotEdit;
        private System.Windows.Forms.Button bPlotClose;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btSaveBMP;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.RadioButton rbVRangeCurrent;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.RadioButton rbVRangeMax;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btLoadSettings;
        private System.Windows.Forms.Button btSerialize;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private Steema.TeeChart.Editor editor1;
        private Steema.TeeChart.TChart tChart1;
    }
}
