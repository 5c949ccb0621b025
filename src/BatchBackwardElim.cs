/*
 * Batch-runs backward eliminations for a list of GDM parameter files and records the results. Each
 * list row holds a parameter file path, a run type and its cutoffs. Run goes through the rows in
 * order. For each row it picks a manual or automated routine; the routine loads predictor states
 * from the file into myPredictors and writes them back to the file before every call to the native
 * elimination. That native call reports statistics into the same array through the
 * UpdateBWEPredictors callback, and the automated routines then drop one predictor per pass until
 * their stop rule holds. Successful rows get a results CSV beside the parameter file, and every
 * row gets an entry in the appended log file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace GDM_Modeller
{
    /// <summary>
    /// Batch runner for GDM backward eliminations.
    /// </summary>
    public class BatchBackwardElim : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer container; Dispose releases whatever components it holds.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region BackExtern

        //The batch mode version of the backwards elimination
        [DllImport("GdmBinLib.dll",
            EntryPoint = "PerformBatchedBackwardEliminationGDM",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern Boolean PerformBatchedBackwardEliminationGDM(
            String /*LPCSTR*/ pParams,			//Pathname to GDM parameters .ini file
            FPtr myProgress,					//Pointer to the Progress function
            UPtr myUpdate);						//Pointer to the Update function
        #endregion BackExtern

        private System.Windows.Forms.Button btAddList;
        /// <summary>
        /// button9 moves the selected rows down, button8 moves them up, button2 starts the batch
        /// run and button1 closes the form.
        /// </summary>
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btRemoveModel;
        private System.Windows.Forms.Button btAddModel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btLog;
        /// <summary>
        /// Read-only, so the log path can only be set through the btLog dialog; Run refuses to
        /// start while it holds fewer than 3 characters.
        /// </summary>
        private System.Windows.Forms.TextBox tbLogPath;

        /// <summary>
        /// One row per batch job: path, run type, minimum deviance explained, minimum predictor
        /// count and minimum coefficient sum. The columns are read by index 0 to 4 in
        /// RunThisBackwardElimination and when the log is written.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Shared by the log-path and CSV-save buttons, so settings made by one carry over to the
        /// other unless reset.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btSaveList;

        /// <summary>
        /// Progress callback given to the constructor; it is passed to every native run and reset
        /// to "Ready:" when a batch ends.
        /// </summary>
        private FPtr myProgress;
        /// <summary>
        /// Slot 0 is the geographic (Euclidean) distance term and slots 1..NumPredictors are the
        /// environmental predictors, matching the numbering of the parameter file keys.
        /// </summary>
        private BWEPredictor[] myPredictors; //To help pass a copy of the predictor data back to the GDM C++ code

        //Constructor
        public BatchBackwardElim(FPtr fptr)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            //
            // Other constructor stuff
            //
            myProgress = fptr;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no container-owned components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires each button to its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchBackwardElim));
            this.btAddList = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btRemoveModel = new System.Windows.Forms.Button();
            this.btAddModel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btLog = new System.Windows.Forms.Button();
            this.tbLogPath = new System.Windows.Forms.TextBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btSaveList = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btAddList
            // 
            this.btAddList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAddList.Location = new System.Drawing.Point(597, 145);
            this.btAddList.Name = "btAddList";
            this.btAddList.Size = new System.Drawing.Size(63, 23);
            this.btAddList.TabIndex = 52;
            this.btAddList.Text = "Add List";
            this.btAddList.UseVisualStyleBackColor = true;
            this.btAddList.Click += new System.EventHandler(this.btAddList_Click);
            // 
            // button9
            // 
            this.button9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button9.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button9.BackgroundImage")));
            this.button9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button9.Location = new System.Drawing.Point(616, 272);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(27, 23);
            this.button9.TabIndex = 51;
            this.button9.UseVisualStyleBackColor = false;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button8.BackgroundImage")));
            this.button8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button8.Location = new System.Drawing.Point(616, 243);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(27, 23);
            this.button8.TabIndex = 50;
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(510, 343);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 49;
            this.button2.Text = "Run";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(591, 343);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 48;
            this.button1.Text = "Exit";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btRemoveModel
            // 
            this.btRemoveModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRemoveModel.Location = new System.Drawing.Point(597, 203);
            this.btRemoveModel.Name = "btRemoveModel";
            this.btRemoveModel.Size = new System.Drawing.Size(63, 23);
            this.btRemoveModel.TabIndex = 47;
            this.btRemoveModel.Text = "Remove";
            this.btRemoveModel.UseVisualStyleBackColor = true;
            this.btRemoveModel.Click += new System.EventHandler(this.btRemoveModel_Click);
            // 
            // btAddModel
            // 
            this.btAddModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAddModel.Location = new System.Drawing.Point(597, 174);
            this.btAddModel.Name = "btAddModel";
            this.btAddModel.Size = new System.Drawing.Size(63, 23);
            this.btAddModel.TabIndex = 46;
            this.btAddModel.Text = "Add Files";
            this.btAddModel.UseVisualStyleBackColor = true;
            this.btAddModel.Click += new System.EventHandler(this.btAddModel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Path to LOG file:";
            // 
            // btLog
            // 
            this.btLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLog.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btLog.Image = ((System.Drawing.Image)(resources.GetObject("btLog.Image")));
            this.btLog.Location = new System.Drawing.Point(616, 27);
            this.btLog.Name = "btLog";
            this.btLog.Size = new System.Drawing.Size(26, 27);
            this.btLog.TabIndex = 44;
            this.btLog.UseVisualStyleBackColor = false;
            this.btLog.Click += new System.EventHandler(this.btLog_Click);
            // 
            // tbLogPath
            // 
            this.tbLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLogPath.BackColor = System.Drawing.Color.Linen;
            this.tbLogPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLogPath.Location = new System.Drawing.Point(20, 32);
            this.tbLogPath.Name = "tbLogPath";
            this.tbLogPath.ReadOnly = true;
            this.tbLogPath.Size = new System.Drawing.Size(565, 20);
            this.tbLogPath.TabIndex = 43;
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5});
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(20, 102);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(565, 221);
            this.listView1.TabIndex = 53;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Parameter File Path...";
            this.columnHeader1.Width = 298;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 82;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "%Expl.";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "MinPred";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "MinSum";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btSaveList
            // 
            this.btSaveList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSaveList.Location = new System.Drawing.Point(20, 343);
            this.btSaveList.Name = "btSaveList";
            this.btSaveList.Size = new System.Drawing.Size(150, 23);
            this.btSaveList.TabIndex = 54;
            this.btSaveList.Text = "Save List Items To .csv File";
            this.btSaveList.UseVisualStyleBackColor = true;
            this.btSaveList.Click += new System.EventHandler(this.btSaveList_Click);
            // 
            // BatchBackwardElim
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 392);
            this.Controls.Add(this.btSaveList);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.btAddList);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btRemoveModel);
            this.Controls.Add(this.btAddModel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btLog);
            this.Controls.Add(this.tbLogPath);
            this.MinimumSize = new System.Drawing.Size(686, 420);
            this.Name = "BatchBackwardElim";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Batch Run Backward Elimination...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //
        // A LOT OF CODE TO HANDLE NORMAL CMD BUTTON STUFF
        //

        //
        // Create a LOG file
        //
        private void btLog_Click(object sender, System.EventArgs e)
        {
            saveFileDialog1.Title = "Save LOG file";
            saveFileDialog1.Filter = "txt Files (*.txt) | *.txt";
            saveFileDialog1.FilterIndex = 1;
            // Choosing an existing log file gives no overwrite prompt because Run appends to it;
            // btSaveList does not reset this flag, so the CSV save dialog also skips the prompt
            // afterwards.
            saveFileDialog1.OverwritePrompt = false;
            saveFileDialog1.FileName = "LOG_BWElim_01.txt";
            // Only the path is stored here; the file itself is first created or opened when Run
            // writes to it.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //Save the LOG file filename, so we can add our LOG comments as we go along
                tbLogPath.Text = saveFileDialog1.FileName;
            }
        }

        //
        // Save list items to CSV
        //
        private void btSaveList_Click(object sender, System.EventArgs e)
        {
            saveFileDialog1.Title = "Save Items to a comma delimited text file";
            saveFileDialog1.Filter = "csv Files (*.csv) | *.csv";
            saveFileDialog1.FilterIndex = 1;
            // Each call sets the title, filter and default name again because the dialog is shared
            // with btLog_Click.
            saveFileDialog1.FileName = "mylist.csv";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //Now open a StreamWriter for ListView items
                using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
                {
                    // The header uses the same column order that btAddList_Click reads, and that
                    // loader skips the first line, so a saved list can be loaded back.
                    sw.WriteLine("GDM_Model_Path,Run_Type,Dev_Explained,Min_PredCount,Min_SumOfCoeff");
                    foreach (ListViewItem item in listView1.Items)
                    {
                        // Each item is expected to carry one sub-item per column; the last column
                        // ends the line instead of adding a comma.
                        for (int i = 0; i < listView1.Columns.Count; i++)
                        {
                            sw.Write(item.SubItems[i].Text);
                            if (i < listView1.Columns.Count - 1) sw.Write(",");
                            else sw.WriteLine();
                        }
                    }
                }
            }
        }

        //
        // Add a model parameter file path to listView
        //
        private void btAddModel_Click(object sender, System.EventArgs e)
        {
            // The collector dialog gathers one job's fields; GetAllFields supplies the strings
            // that become the row text and its sub-items.
            BackElimParamCollector myPC = new BackElimParamCollector();
            if (myPC.ShowDialog() == DialogResult.OK)
            {
                //Add new item to ListView
                listView1.Items.Add(new ListViewItem(myPC.GetAllFields()));
            }
        }

        //
        // Close
        //
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Reports Cancel to whoever opened the form with ShowDialog.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        //
        // Run GDM
        //
        private void button2_Click(object sender, System.EventArgs e)
        {
            // Guards against an empty path before the log writer is opened.
            if (tbLogPath.Text.Length < 3)
            {
                MessageBox.Show("No Log Path defined", "ERROR");
                return;
            }
            //Open a streamwriter to LOG file for adding more text
            using (StreamWriter sw = new StreamWriter(tbLogPath.Text, true))
            {
                sw.WriteLine();
                sw.WriteLine("////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////");
                sw.WriteLine("GDM Backward Eliminations started on " + DateTime.Now.ToString());
                sw.WriteLine();

                //Go through all the listView entries
                DateTime dtStart, dtEnd;
                string sDuration;
                string paramFilePath;
                bool ok;
                // Rows run one after another on the UI thread in list order, each blocking until
                // its native elimination returns.
                foreach (ListViewItem lvi in listView1.Items)
                {
                    //Get start time
                    dtStart = DateTime.Now;

                    //Flag this one is underway
                    lvi.BackColor = Color.Orange;

                    //Get param file path
                    paramFilePath = lvi.SubItems[0].Text;

                    //Run this backward elimination
                    ok = RunThisBackwardElimination(lvi);

                    //Get duration
                    dtEnd = DateTime.Now;
                    //Calc duration in minutes, or seconds if under a minute
                    sDuration = "";
                    // Whole minutes of the total, so 90 seconds logs "1 minutes".
                    if ((dtEnd - dtStart).TotalMinutes >= 1)
                        sDuration = ((int)(dtEnd - dtStart).TotalMinutes).ToString() + " minutes";
                    else
                        sDuration = (dtEnd - dtStart).Seconds.ToString() + " seconds";

                    //Was successful?
                    if (ok)
                    {
                        //Store data in a .csv file
                        WriteEliminationCSV(paramFilePath);

                        // Green marks success, salmon marks failure and orange (set before the
                        // run) marks the row in progress.
                        lvi.BackColor = Color.DarkSeaGreen;
                        sw.WriteLine("Successful Backward Elimination for " + paramFilePath + " in " + sDuration);
                        sw.WriteLine("Params:   Type=" + lvi.SubItems[1].Text + "   Min%Expl=" + lvi.SubItems[2].Text
                            + "   MinPreds=" + lvi.SubItems[3].Text + "   MinSumOfCoeffs=" + lvi.SubItems[4].Text);
                        // The CSV is written before this line, using the same GetCSVPath naming.
                        sw.WriteLine("Results written as a csv file to " + GetCSVPath(paramFilePath));
                    }
                    else
                    {
                        lvi.BackColor = Color.LightSalmon;
                        sw.WriteLine("Unuccessful Classification for " + paramFilePath);
                    }
                    sw.WriteLine();
                }
                sw.WriteLine();
                sw.WriteLine();
            }
            MessageBox.Show("Batch Backward Elimination Complete", "INFO");
            // Resets the shared progress display once every row has been processed.
            myProgress("Ready:", 0);
        }

        /// <summary>
        /// Construct output csv path from paramFilePath
        /// </summary>
        /// 
        private string GetCSVPath(string paramFilePath)
        {
            // Places the results next to the parameter file with the suffix _BWE.csv; for example,
            // a file at D:\runs\model.ini gives D:\runs\model_BWE.csv.
            return Path.GetDirectoryName(paramFilePath) + @"\" + Path.GetFileNameWithoutExtension(paramFilePath) + "_BWE.csv";
        }

        /// <summary>
        /// Get ini data and write CSV file of all stored stats from a previous elimination run
        /// </summary>
        /// 
        private void WriteEliminationCSV(string paramFilePath)
        {
            //Open file
            StreamWriter sw = new StreamWriter(GetCSVPath(paramFilePath));

            //Write headers
            sw.Write("Date: " + DateTime.Now.ToString() + ",Dropped Predictor,Intercept,%DevExplained,PartialDevExplained,PartialSumCoeffs,SumCoeffs,#Predictors");

            //Is there geo dist predictor?
            bool bUseGeo = 1 == ProfileString.GetProfileInt("GDMODEL", "UseEuclidean", paramFilePath);
            // The GeoDist column is added only when the parameter file's GDMODEL UseEuclidean key
            // reads 1, and the data loop at the end of this method uses the same flag for term 0.
            if (bUseGeo)
            {
                sw.Write(",GeoDist");
            }

            //Write predictor desriptions as the column headings
            int numPreds = ProfileString.GetProfileInt("PREDICTORS", "NumPredictors", paramFilePath);
            // Each column heading is the file name, without its folder, of the predictor's EnvTab
            // entry, numbered from 1.
            for (int i = 1; i <= numPreds; i++)
            {
                sw.Write("," + Path.GetFileName(ProfileString.GetProfileString("PREDICTORS", "EnvTab" + i.ToString(), paramFilePath)));
            }
            sw.WriteLine();

            //Write all elimination data for each section
            int NumRuns = ProfileString.GetProfileInt("Elimination_Runs", "NumRuns", paramFilePath);
            // The native run stores one Elimination_Run_i section per pass, numbered from 1 to
            // NumRuns.
            for (int i = 1; i <= NumRuns; i++)
            {
                // Within a section, key suffix j runs from 0 (the geographic term) to numPreds;
                // entries whose DroppedPred value contains NOVALUE are skipped.
                string SectionName = "Elimination_Run_" + i.ToString();

                //Look through .ini file for keys that had preds dropped
                for (int j = 0; j <= numPreds; j++)
                {
                    //Do if not 'NOVALUE_NOVALUE'
                    if (!ProfileString.GetProfileString(SectionName, "DroppedPred_" + j.ToString(), paramFilePath).Contains("NOVALUE"))
                    {
                        // The first cell is a row label such as Elimination_Run_2.3 and sits under
                        // the Date heading. ElimRunSumOfCoeffs has no j suffix, so every row of a
                        // section repeats the same value.
                        sw.Write(
                            SectionName + "." + j.ToString() + "," +
                            ProfileString.GetProfileString(SectionName, "DroppedPred_" + j.ToString(), paramFilePath) + "," +
                            ProfileString.GetProfileString(SectionName, "Intercept_" + j.ToString(), paramFilePath) + "," +
                            ProfileString.GetProfileString(SectionName, "DevianceExplained_" + j.ToString(), paramFilePath) + "," +
                            ProfileString.GetProfileString(SectionName, "PredictorExplainedDeviance_" + j.ToString(), paramFilePath) + "," +
                            ProfileString.GetProfileString(SectionName, "SumOfCoeffs_" + j.ToString(), paramFilePath) + "," +
                            ProfileString.GetProfileString(SectionName, "ElimRunSumOfCoeffs", paramFilePath) + "," +
                            ProfileString.GetProfileString(SectionName, "NumPreds_" + j.ToString(), paramFilePath));
                        //Now write the data for terms that WERE used in the test zeros for all others
                        //(geographic distance, term 0, only when it has a column)
                        for (int k = bUseGeo ? 0 : 1; k <= numPreds; k++)
                        {
                            // Reads the TestPred_j.k key of each term k; starting k at 1 when
                            // there is no geographic term keeps the row aligned with the header,
                            // which then has no GeoDist column.
                            sw.Write("," + ProfileString.GetProfileString(SectionName, "TestPred_" + j.ToString() + "." + k.ToString(), paramFilePath));
                        }
                        sw.WriteLine();
                    }
                }
            }
            // Closing flushes the buffered text to disk.
            sw.Close();
        }

        /// <summary>
        /// List Manipulators:
        /// </summary>
        /// 
        private void btAddList_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Title = "Add comma delimited list (GDM_Model_Path,Run_Type,Dev_Explained,Min_PredCount,Min_SumOfCoeff)";
            openFileDialog1.Filter = "csv Files (*.csv) | *.csv";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Multiselect = false;
            // The selected CSV must have a header line followed by rows in the order
            // GDM_Model_Path,Run_Type,Dev_Explained,Min_PredCount,Min_SumOfCoeff.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //Open a streamreader for list items in .csv file
                StreamReader sr = new StreamReader(openFileDialog1.FileName);
                //Ignore first line
                sr.ReadLine();
                while (!sr.EndOfStream)
                {
                    // A line such as model.ini,AutoPred,0,5,0 splits into five strings: the first
                    // becomes the row text and the rest its sub-items.
                    string s = sr.ReadLine();
                    //Split into array of strings separated by delimiters (comma, \n)
                    String[] arr = s.Split(",\n".ToCharArray());
                    //Make sure file exists:
                    if (!File.Exists(arr[0]))
                    {
                        // Loading stops at the first path that does not exist; rows read before it
                        // stay in the list.
                        MessageBox.Show(arr[0] + " does NOT exist", "ERROR");
                        sr.Close();
                        return;
                    }
                    ListViewItem myItem = new ListViewItem(arr);
                    //Add the ListViewItem.
                    listView1.Items.Add(myItem);
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Removes every selected row, going from the highest selected index to the lowest so that
        /// each removal leaves the lower indices still to be removed unchanged. For example, with
        /// rows 1 and 3 selected, row 3 is removed first and row 1 is still at index 1.
        /// </summary>
        private void btRemoveModel_Click(object sender, System.EventArgs e)
        {
            for (int i = listView1.SelectedIndices.Count - 1; i >= 0; i--)
            {
                listView1.Items.RemoveAt(listView1.SelectedIndices[i]);
            }
        }

        //Move item up
        private void button8_Click(object sender, System.EventArgs e)
        {
            // Moves each selected row up one place and reselects it; nothing moves when the
            // topmost selected row is already first.
            if (listView1.SelectedIndices.Count > 0 && listView1.SelectedIndices[0] > 0)
            {
                for (int i = 0; i < listView1.SelectedIndices.Count; i++)
                {
                    int index = listView1.SelectedIndices[i];
                    ListViewItem currItem = listView1.SelectedItems[i];
                    listView1.Items.RemoveAt(index);
                    // Reinserting the same ListViewItem object keeps its sub-items and colour.
                    listView1.Items.Insert(index - 1, currItem);
                    listView1.Items[index - 1].Selected = true;
                    listView1.Refresh();
                }
            }
        }

        //Move item down
        private void button9_Click(object sender, System.EventArgs e)
        {
            // The move is blocked when the last selected row is already at the bottom. Rows are
            // processed bottom-up, so each row moves down into a slot already cleared.
            if (listView1.SelectedIndices.Count>0 && (listView1.SelectedIndices[listView1.SelectedIndices.Count - 1] < listView1.Items.Count - 1))
            {
                for (int i = listView1.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    int index = listView1.SelectedIndices[i];
                    ListViewItem currItem = listView1.SelectedItems[i];
                    listView1.Items.RemoveAt(index);
                    listView1.Items.Insert(index + 1, currItem);
                    listView1.Items[index + 1].Selected = true;
                    listView1.Refresh();
                }
            }
        }

        //
        // Run that backward elimination
        //
        private bool RunThisBackwardElimination(ListViewItem lvi)
        {
            bool ok = false;
            //Get param file path
            string paramFilePath = lvi.SubItems[0].Text;

            //Do different things depending on type of run
            string type = lvi.SubItems[1].Text;
            // The callback lets the native code write statistics straight into myPredictors while
            // it runs.
            UPtr myUpdate = new UPtr(this.UpdateBWEPredictors);
            // Type names are matched exactly and case-sensitively. An unmatched type runs nothing
            // and returns false, so the row is logged as unsuccessful.
            if (type.Equals("Manual"))
            {
                ok = DoManualBackwardElimination(paramFilePath, myUpdate);
            }
            else if (type.Equals("AutoDev"))
            {
                // AutoDev uses a single cut point on the incremental deviance explained, read from
                // the %Expl. column.
                ok = DoAutomatedBackwardElimination1CP(
                    paramFilePath,
                    System.Convert.ToDouble(lvi.SubItems[2].Text),
                    myUpdate);
            }
            else if (type.Equals("AutoPred"))
            {
                // AutoPred checks only the minimum predictor count, so the sum cutoff passed here
                // is 0.0 and is not used.
                ok = DoAutomatedBackwardElimination2CP(
                    paramFilePath,
                    batchBWElimType.AutoPred,
                    System.Convert.ToInt32(lvi.SubItems[3].Text),
                    0.0,
                    myUpdate);
            }
            else if (type.Equals("AutoSum"))
            {
                // AutoSum checks only the coefficient-sum cutoff, so the count passed here is 0.
                ok = DoAutomatedBackwardElimination2CP(
                    paramFilePath,
                    batchBWElimType.AutoSum,
                    0,
                    System.Convert.ToDouble(lvi.SubItems[4].Text),
                    myUpdate);
            }
            else if (type.Equals("AutoPredOrSum"))
            {
                ok = DoAutomatedBackwardElimination2CP(
                    paramFilePath,
                    batchBWElimType.AutoPredOrSum,
                    System.Convert.ToInt32(lvi.SubItems[3].Text),
                    System.Convert.ToDouble(lvi.SubItems[4].Text),
                    myUpdate);
            }
            else if (type.Equals("AutoPredAndSum"))
            {
                ok = DoAutomatedBackwardElimination2CP(
                    paramFilePath,
                    batchBWElimType.AutoPredAndSum,
                    System.Convert.ToInt32(lvi.SubItems[3].Text),
                    System.Convert.ToDouble(lvi.SubItems[4].Text),
                    myUpdate);
            }

            // This is the result of the last native run, or true once an automated loop has
            // stopped normally.
            return ok;
        }

        //
        // Perform a Manual Backward Elimination
        //
        private bool DoManualBackwardElimination(string paramFilePath, UPtr myUpdate)
        {
            //Initialise BWE Predictors to initialise the myPredictors array
            InitialiseBWEPredictors(paramFilePath);

            //Update param file - we need the bPredictorsInUse[] int array to accept ALL predictors
            UpdateParameterFileFromCurrentState(paramFilePath);

            //Run GDM backward elimination, returning results to myPredictors array
            return PerformBatchedBackwardEliminationGDM(paramFilePath, myProgress, myUpdate);
        }

        //
        // Perform an Automated 1 Cut Point Backward Elimination, based on BWE dev ex
        //
        private bool DoAutomatedBackwardElimination1CP(string paramFilePath, double Cutpoint, UPtr myUpdate)
        {
            //Initialise BWE Predictors to initialise the myPredictors array
            //Initialise all predictors in use, because "Automated" means none are locked to use
            InitialiseBWEPredictors(paramFilePath);

            // Each pass writes the states to the file, runs the native elimination, then drops at
            // most one predictor, so the file always matches the set the next run will use.
            bool keepLooping = true;
            while (keepLooping)
            {
                //Update param file - we need the bPredictorsInUse[] int array to accept ALL predictors
                UpdateParameterFileFromCurrentState(paramFilePath);

                //Run GDM backward elimination, returning results to myPredictors array
                if (!PerformBatchedBackwardEliminationGDM(paramFilePath, myProgress, myUpdate))
                    return false;

                //Update param file, ready for next run of backward elimination
                bool dropped = false;
                double lowestDropped = double.MaxValue;
                int indexDropped = -1;
                // Finds the in-use, unlocked predictor whose removal costs the least deviance
                // explained, using IncExplained as filled by the callback during the run just
                // finished.
                for (int i = 0; i < myPredictors.Length; i++)
                {
                    if (myPredictors[i].State != BWEState.Dropped && myPredictors[i].State != BWEState.Locked)
                    {
                        if (myPredictors[i].IncExplained < lowestDropped)
                        {
                            lowestDropped = myPredictors[i].IncExplained;
                            indexDropped = i;
                        }
                    }
                }
                //Has our stopping criteria been met?
                if (lowestDropped < Cutpoint)
                {
                    myPredictors[indexDropped].State = BWEState.Dropped;
                    dropped = true;
                }
                if (dropped == false) keepLooping = false;
            }
            return true;
        }

        //
        // Perform an Automated 2 Cut Point Backward Elimination, based on BWE Sum of Coefficients, or
        // Number of predictors remaining in the model
        //
        private bool DoAutomatedBackwardElimination2CP(
        string paramFilePath,
        batchBWElimType RunType,
        int Cutpoint1,
        double Cutpoint2,
        UPtr myUpdate)
        {
            //Initialise BWE Predictors to initialise the myPredictors array
            //Initialise all predictors in use, because "Automated" means none are locked to use
            InitialiseBWEPredictors(paramFilePath);

            // Has the same pass structure as the single cut point routine, but ranks candidates by
            // CoeffSum and applies one of four stop rules chosen by RunType.
            bool keepLooping = true;
            while (keepLooping == true)
            {
                //Update param file - we need the bPredictorsInUse[] int array to accept ALL predictors
                UpdateParameterFileFromCurrentState(paramFilePath);

                //Run GDM backward elimination, returning results to myPredictors array
                if (!PerformBatchedBackwardEliminationGDM(paramFilePath, myProgress, myUpdate))
                    return false;

                //Update param file, ready for next run of backward elimination
                bool numberDropped, sumDropped;
                numberDropped = sumDropped = false;
                double lowestCoeffSum = double.MaxValue;
                int indexCoeffSum = -1;
                // indexCoeffSum stays at -1 and lowestCoeffSum at MaxValue when every predictor is
                // dropped or locked.
                for (int i = 0; i < myPredictors.Length; i++)
                {
                    if (myPredictors[i].State != BWEState.Dropped && myPredictors[i].State != BWEState.Locked)
                    {
                        if (myPredictors[i].CoeffSum < lowestCoeffSum)
                        {
                            lowestCoeffSum = myPredictors[i].CoeffSum;
                            indexCoeffSum = i;
                        }
                    }
                }

                //Has our stopping criteria been met?
                //Only Sum of Coeffs
                if (RunType == batchBWElimType.AutoSum)
                {
                    // Drops the weakest predictor while its coefficient sum is below the cutoff;
                    // for example, with Cutpoint2 = 0.1, sums of 0.04 then 0.25 give one drop
                    // followed by a stop.
                    if (lowestCoeffSum < Cutpoint2)
                        myPredictors[indexCoeffSum].State = BWEState.Dropped;
                    else
                        keepLooping = false;
                }
                //Only Number
                if (RunType == batchBWElimType.AutoPred)
                {
                    // Drops the weakest predictor on every pass, then checks the count. With 6
                    // predictors in use and Cutpoint1 = 4, the first pass leaves 5 and continues,
                    // and the second leaves 4 and stops.
                    if (indexCoeffSum >= 0)
                        myPredictors[indexCoeffSum].State = BWEState.Dropped;
                    if (GetNumberOfPredictorsInUse() <= Cutpoint1)
                        keepLooping = false;
                }
                //Sum OR Number
                if (RunType == batchBWElimType.AutoPredOrSum)
                {
                    // A drop happens if the weakest predictor's sum is at or below Cutpoint2, or
                    // if more than Cutpoint1 predictors remain.
                    if (lowestCoeffSum <= Cutpoint2 || GetNumberOfPredictorsInUse() > Cutpoint1)
                        myPredictors[indexCoeffSum].State = BWEState.Dropped;
                    if (HaveInUsePredictorsLessThanCoeffSumStopPoint(Cutpoint2) == false)
                        sumDropped = true;
                    if (GetNumberOfPredictorsInUse() <= Cutpoint1)
                        numberDropped = true;
                    // OR mode ends as soon as either no in-use predictor's sum is below Cutpoint2
                    // or the count has reached Cutpoint1.
                    if ((sumDropped == true) || (numberDropped == true))
                        keepLooping = false;
                }
                //Sum AND Number
                if (RunType == batchBWElimType.AutoPredAndSum)
                {
                    // The drop rule is the same as in OR mode; only the stop test differs.
                    if (lowestCoeffSum <= Cutpoint2 || GetNumberOfPredictorsInUse() > Cutpoint1)
                        myPredictors[indexCoeffSum].State = BWEState.Dropped;
                    if (HaveInUsePredictorsLessThanCoeffSumStopPoint(Cutpoint2) == false)
                        sumDropped = true;
                    if (GetNumberOfPredictorsInUse() <= Cutpoint1)
                        numberDropped = true;
                    // AND mode keeps looping until both stop tests hold in the same pass.
                    if (sumDropped == true)
                    {
                        if (numberDropped == true)
                            keepLooping = false;
                    }
                }
            }
            // Both automated routines return false as soon as a native run fails, so the caller
            // colours the row as unsuccessful and writes no CSV.
            return true;
        }

        /// <summary>
        /// Auto backward elimination helper function:
        /// Returns a count of the number of predictor variables that are in use.
        /// </summary>
        /// 
        private int GetNumberOfPredictorsInUse()
        {
            // Counts every entry not marked Dropped, including slot 0 and any Locked or
            // Calculating entries, so the geographic term counts toward the Cutpoint1 limit when
            // it is in use.
            int nInUse = 0;
            foreach (BWEPredictor pred in myPredictors)
            {
                if (pred.State != BWEState.Dropped)
                    nInUse++;
            }
            return nInUse;
        }

        /// <summary>
        /// Auto backward elimination helper function:
        /// Returns true if any predictor variables that are in use are BELOW the Stop Point.
        /// </summary>
        /// 
        private Boolean HaveInUsePredictorsLessThanCoeffSumStopPoint(double dStopPoint)
        {
            // Only entries in the InUse state are tested; Locked, Calculating and Dropped entries
            // are ignored.
            int nBelow = 0;
            double dCoeffSum;
            foreach (BWEPredictor pred in myPredictors)
            {
                if (pred.State == BWEState.InUse)
                {
                    dCoeffSum = pred.CoeffSum;
                    // The comparison is strict, so a sum equal to the stop point does not count as
                    // below it.
                    if (dCoeffSum < dStopPoint)
                        nBelow++;
                }
            }
            return nBelow > 0;
        }


        //
        // Initialise BWE Predictors to zero
        //
        private void InitialiseBWEPredictors(string paramFilePath)
        {
            // The array is sized NumPredictors + 1 so that slot numbers match the key numbers in
            // the file; all statistics start at zero.
            int numPreds = ProfileString.GetProfileInt("PREDICTORS", "NumPredictors", paramFilePath);
            myPredictors = new BWEPredictor[numPreds + 1];

            //Euclidean?
            if (1 == ProfileString.GetProfileInt("GDMODEL", "UseEuclidean", paramFilePath))
            {
                // The geographic term starts as in use only when GDMODEL UseEuclidean reads
                // exactly 1.
                myPredictors[0] = new BWEPredictor(BWEState.InUse, 0.0, 0.0, 0.0);
            }
            else
            {
                myPredictors[0] = new BWEPredictor(BWEState.Dropped, 0.0, 0.0, 0.0);
            }
            //Other Predictors
            for (int i = 1; i <= numPreds; i++)
            {
                // Any UseEnv value other than 1 marks the predictor as dropped from the start.
                if (1 == ProfileString.GetProfileInt("PREDICTORS", "UseEnv" + i.ToString(), paramFilePath))
                {
                    myPredictors[i] = new BWEPredictor(BWEState.InUse, 0.0, 0.0, 0.0);
                }
                else
                {
                    myPredictors[i] = new BWEPredictor(BWEState.Dropped, 0.0, 0.0, 0.0);
                }
            }
        }

        //
        // GDM callback Update routine adds goodness of fit info as BWE run proceeds
        //
        private bool UpdateBWEPredictors(double dExplained, double dIncExplained,
            double dCoeffSum, int nIndex)
        {
            //First check for special flags:
            if (dCoeffSum < 0.0)
            {
                //Flag for Overall Percent Deviance Explained
                if (dCoeffSum == -1.0)
                {
                    // The overall figure is copied into every predictor's Explained field, so each
                    // CSV row or display reads the same full-model value until a normal update
                    // replaces it.
                    foreach (BWEPredictor pred in myPredictors)
                    {
                        pred.Explained = dExplained;
                    }
                }
                //Flag to indicate we're just about to calculate a reduced model in BWE
                if (dCoeffSum == -5.0)
                    myPredictors[nIndex].State = BWEState.Calculating;
                //Flag to indicate we've just finished calculating a reduced model in BWE
                else if (dCoeffSum == -10.0)
                    myPredictors[nIndex].State = BWEState.InUse;
            }
            else //Normal case
            {
                // A normal update stores the full-model deviance, the deviance lost without
                // predictor nIndex, and that predictor's coefficient sum.
                myPredictors[nIndex].Explained = dExplained;
                myPredictors[nIndex].IncExplained = dIncExplained;
                myPredictors[nIndex].CoeffSum = dCoeffSum;
            }
            // Always returns true to the native caller.
            return true;
        }

        //
        // Function to write the current settings within myPredictors to GDM params .ini file
        //
        private void UpdateParameterFileFromCurrentState(string paramFilePath)
        {
            int paraf;
            //Euclidean
            if (1 == ProfileString.GetProfileInt("GDMODEL", "UseEuclidean", paramFilePath))
            {
                if (myPredictors[0].State == BWEState.Dropped)
                {
                    // DroppedPred-style flags use 1 for dropped, -1 for locked and 0 for in use.
                    ProfileString.SetProfileInt("PREDICTORS", "DroppedEuclPred", 1, paramFilePath);
                    ProfileString.SetProfileInt("PREDICTORS", "UseEuclidean", 0, paramFilePath);
                }
                else if (myPredictors[0].State == BWEState.Locked)
                {
                    ProfileString.SetProfileInt("PREDICTORS", "DroppedEuclPred", -1, paramFilePath);
                }
                else
                {
                    ProfileString.SetProfileInt("PREDICTORS", "DroppedEuclPred", 0, paramFilePath);
                }
            }
            //Others
            paraf = ProfileString.GetProfileInt("PREDICTORS", "NumPredictors", paramFilePath);
            for (int para = 1; para <= paraf; para++)
            {

                if (myPredictors[para].State == BWEState.Dropped)
                {
                    // Setting UseEnv to 0 makes the drop permanent in the file, so a later batch
                    // on the same file starts without this predictor.
                    ProfileString.SetProfileInt("PREDICTORS", "DroppedPred" + para.ToString(), 1, paramFilePath);
                    ProfileString.SetProfileInt("PREDICTORS", "UseEnv" + para.ToString(), 0, paramFilePath);
                }
                else
                {
                    if (myPredictors[para].State == BWEState.Locked)
                    {
                        ProfileString.SetProfileInt("PREDICTORS", "DroppedPred" + para.ToString(), -1, paramFilePath);
                    }
                    else
                    {
                        ProfileString.SetProfileInt("PREDICTORS", "DroppedPred" + para.ToString(), 0, paramFilePath);
                    }
                    // Locked and in-use predictors both stay enabled; only their DroppedPred flag
                    // tells them apart.
                    ProfileString.SetProfileInt("PREDICTORS", "UseEnv" + para.ToString(), 1, paramFilePath);
                }
            }
        }

    }
}
