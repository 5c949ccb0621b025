/*
 * Gathers the inputs for building a classification grid from a user table: the CSV table path, an
 * optional sub-domain grid and an output grid name. Choosing a table runs SetMetrics, which scans
 * the file and fills the read-only sample and class boxes. After the dialog closes with OK, the
 * caller reads these values back, along with a predictor count taken from the table's header line.
 * Run and Cancel only set the dialog result and close, with no checks on the fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GDM_Modeller
{
    public class ClassifyFromTableDlg : Form
    {
        private IContainer components;
        private Button button1;
        private TextBox tbTablePath;
        private Label label1;
        private TextBox tbSamples;
        private Label label2;
        private TextBox tbClass;
        private Label label3;
        private Label label4;
        private TextBox tbSubDomain;
        private Button btSubDomain;
        private Label label5;
        private Label label6;
        private TextBox tbOutputName;
        private Button btRun;
        private Button button2;
        private OpenFileDialog openFileDialog1;
        private string workspacePath;

        /// <summary>
        /// The workspace path is used only as the starting folder when browsing for the table.
        /// </summary>
        public ClassifyFromTableDlg(string wspath)
        {
            this.InitializeComponent();
            this.workspacePath = wspath;
        }

        public string GetTablePath
        {
            get
            {
                return this.tbTablePath.Text;
            }
        }

        /// <summary>
        /// An empty box gives the empty string, which stands for no sub-domain.
        /// </summary>
        public string GetSubDomain
        {
            get
            {
                if (this.tbSubDomain.Text.Length < 1)
                {
                    return "";
                }
                return this.tbSubDomain.Text;
            }
        }

        public string GetOutputName
        {
            get
            {
                return this.tbOutputName.Text;
            }
        }

        /// <summary>
        /// Parses the sample count that SetMetrics wrote, so it depends on a table having been
        /// chosen first.
        /// </summary>
        public int GetNumSamples
        {
            get
            {
                return Convert.ToInt32(this.tbSamples.Text);
            }
        }

        /// <summary>
        /// Reopens the table and counts the fields in its header line, less the three leading
        /// Class, X and Y columns; e.g. "Class,X,Y,P1,P2" splits into 5 fields, giving 2.
        /// </summary>
        public int getNumPreds
        {
            get
            {
                StreamReader streamReader = new StreamReader(this.GetTablePath);
                string sHeader = streamReader.ReadLine();
                streamReader.Close();
                return sHeader.Split(",\n".ToCharArray()).Length - 3;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Title = "Open Training Table...";
            this.openFileDialog1.Filter = "Comma Delimited Files (*.csv) | *.csv";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.InitialDirectory = this.workspacePath;
            this.openFileDialog1.FileName = "*.csv";
            if (System.Windows.Forms.DialogResult.OK != this.openFileDialog1.ShowDialog())
                return;
            this.tbTablePath.Text = this.openFileDialog1.FileName;
            this.SetMetrics(this.tbTablePath.Text);
        }

        /// <summary>
        /// Skips the header line, then counts every row whose first field parses as an integer and
        /// keeps the largest class code seen.
        /// </summary>
        private void SetMetrics(string sTable)
        {
            int nSamples = 0;
            int nClasses = 0;
            using (StreamReader streamReader = new StreamReader(sTable))
            {
                streamReader.ReadLine();
                while (!streamReader.EndOfStream)
                {
                    string sLine = streamReader.ReadLine();
                    // The first field is the class code; the highest code seen is reported as the
                    // number of classes, e.g. classes 1, 3 and 7 give 7. A blank line or a row
                    // without a whole-number class is not a sample.
                    int nClass;
                    if (int.TryParse(sLine.Split(",".ToCharArray())[0], out nClass))
                    {
                        ++nSamples;
                        if (nClass > nClasses)
                        {
                            nClasses = nClass;
                        }
                    }
                }
            }
            this.tbSamples.Text = nSamples.ToString();
            this.tbClass.Text = nClasses.ToString();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btRun_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Stores the chosen grid path without its extension, e.g. D:\grids\mask.flt becomes
        /// D:\grids\mask.
        /// </summary>
        private void btSubDomain_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Title = "Select Grid Sub-Domain";
            this.openFileDialog1.Multiselect = false;
            this.openFileDialog1.Filter = "ESRI Binary Export Grids (*.flt) | *.FLT";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.FileName = "*.flt";
            if (System.Windows.Forms.DialogResult.OK != this.openFileDialog1.ShowDialog())
                return;
            this.tbSubDomain.Text = System.IO.Path.ChangeExtension(this.openFileDialog1.FileName, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClassifyFromTableDlg));
            this.button1 = new System.Windows.Forms.Button();
            this.tbTablePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSamples = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbClass = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbSubDomain = new System.Windows.Forms.TextBox();
            this.btSubDomain = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbOutputName = new System.Windows.Forms.TextBox();
            this.btRun = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            this.button1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.button1.Image = (Image)resources.GetObject("button1.Image");
            this.button1.Location = new System.Drawing.Point(442, 47);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(26, 27);
            this.button1.TabIndex = 52;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.tbTablePath.BackColor = System.Drawing.Color.Linen;
            this.tbTablePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTablePath.Location = new System.Drawing.Point(23, 53);
            this.tbTablePath.Name = "tbTablePath";
            this.tbTablePath.Size = new System.Drawing.Size(413, 20);
            this.tbTablePath.TabIndex = 51;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(372, 13);
            this.label1.TabIndex = 53;
            this.label1.Text = "User Defined Classification Table:  (Format = Class,X,Y,Pred1,Pred2,...,Predn)";
            this.tbSamples.BackColor = System.Drawing.Color.Linen;
            this.tbSamples.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSamples.Location = new System.Drawing.Point(23, 94);
            this.tbSamples.Name = "tbSamples";
            this.tbSamples.ReadOnly = true;
            this.tbSamples.Size = new System.Drawing.Size(81, 20);
            this.tbSamples.TabIndex = 54;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(110, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(252, 13);
            this.label2.TabIndex = 55;
            this.label2.Text = "Training Sample Density (Row count in above table)";
            this.tbClass.BackColor = System.Drawing.Color.Linen;
            this.tbClass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbClass.Location = new System.Drawing.Point(23, 135);
            this.tbClass.Name = "tbClass";
            this.tbClass.ReadOnly = true;
            this.tbClass.Size = new System.Drawing.Size(81, 20);
            this.tbClass.TabIndex = 56;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(110, 137);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(331, 13);
            this.label3.TabIndex = 57;
            this.label3.Text = "Maximum Number of Classes (Derived from Class field in above table)";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 218);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(395, 52);
            this.label4.TabIndex = 60;
            this.label4.Text = resources.GetString("label4.Text");
            this.tbSubDomain.BackColor = System.Drawing.Color.Linen;
            this.tbSubDomain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSubDomain.Location = new System.Drawing.Point(23, 195);
            this.tbSubDomain.Name = "tbSubDomain";
            this.tbSubDomain.Size = new System.Drawing.Size(413, 20);
            this.tbSubDomain.TabIndex = 58;
            this.btSubDomain.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btSubDomain.Image = (Image)resources.GetObject("btSubDomain.Image");
            this.btSubDomain.Location = new System.Drawing.Point(442, 190);
            this.btSubDomain.Name = "btSubDomain";
            this.btSubDomain.Size = new System.Drawing.Size(26, 27);
            this.btSubDomain.TabIndex = 59;
            this.btSubDomain.UseVisualStyleBackColor = false;
            this.btSubDomain.Click += new EventHandler(this.btSubDomain_Click);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(314, 13);
            this.label5.TabIndex = 61;
            this.label5.Text = "Optional sub-domain to limit the spatial extent of the classification:";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 309);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(275, 13);
            this.label6.TabIndex = 63;
            this.label6.Text = "Classification grid name: (written to Workspace Directory)";
            this.tbOutputName.BackColor = System.Drawing.Color.Linen;
            this.tbOutputName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbOutputName.Location = new System.Drawing.Point(23, 325);
            this.tbOutputName.Name = "tbOutputName";
            this.tbOutputName.Size = new System.Drawing.Size(272, 20);
            this.tbOutputName.TabIndex = 62;
            this.btRun.Location = new System.Drawing.Point(315, 377);
            this.btRun.Name = "btRun";
            this.btRun.Size = new System.Drawing.Size(75, 23);
            this.btRun.TabIndex = 65;
            this.btRun.Text = "Run";
            this.btRun.UseVisualStyleBackColor = true;
            this.btRun.Click += new EventHandler(this.btRun_Click);
            this.button2.Location = new System.Drawing.Point(393, 377);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 64;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.openFileDialog1.FileName = "openFileDialog1";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 422);
            this.Controls.Add(this.btRun);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbOutputName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbSubDomain);
            this.Controls.Add(this.btSubDomain);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbClass);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbSamples);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tbTablePath);
            this.MaximumSize = new System.Drawing.Size(500, 450);
            this.MinimumSize = new System.Drawing.Size(500, 450);
            this.Name = "ClassifyFromTableDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Create Unsupervised Classification Grid From Classification Table...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
