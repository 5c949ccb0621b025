/*
 * Collects the inputs for a batch operation in a modal dialog: a log file path chosen through a
 * save dialog, and an ordered list of parameter file paths. The paths come from single files or
 * from a text file that lists one path per line. The caller sets the window title and whether the
 * quantile checkbox appears, shows the dialog, and after it closes with OK reads the log path, the
 * paths and the checkbox state through the read-only properties. The up and down buttons reorder
 * the list, and that order is the order of the returned paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GDM_Modeller
{
    public class BatchRun : Form
    {
        private IContainer components;
        private Button btAddList;
        private Button button9;
        private Button button8;
        private Button button2;
        private Button button1;
        private Button btRemoveModel;
        private Button btAddModel;
        private Label label1;
        private ListBox lbParamPaths;
        private Label label3;
        private Button button3;
        private TextBox tbLogPath;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private CheckBox cbUpdateQuants;
        private bool bShowUpdateCheckBox;

        /// <summary>
        /// The caller supplies the window title and whether the checkbox is shown; the flag is
        /// stored so that UpdateQuants can report false for a checkbox the user never saw.
        /// </summary>
        public BatchRun(string sOperation, bool ShowUpdateCheckBox)
        {
            this.InitializeComponent();
            this.Text = sOperation;
            this.cbUpdateQuants.Visible = ShowUpdateCheckBox;
            this.bShowUpdateCheckBox = ShowUpdateCheckBox;
        }

        /// <summary>
        /// Holds whatever the save dialog last returned, or the empty string if none was chosen;
        /// the box is read-only, so no other edit reaches it.
        /// </summary>
        public string GetLogPath
        {
            get
            {
                return this.tbLogPath.Text;
            }
        }

        /// <summary>
        /// Copies the list items into a new array in their current on-screen order, so reordering
        /// with the up and down buttons changes the order of the result; an empty list gives an
        /// empty array.
        /// </summary>
        public string[] GetParamPaths
        {
            get
            {
                string[] paramPaths = new string[this.lbParamPaths.Items.Count];
                for (int index = 0; index < this.lbParamPaths.Items.Count; ++index)
                {
                    paramPaths[index] = this.lbParamPaths.Items[index].ToString();
                }
                return paramPaths;
            }
        }

        /// <summary>
        /// Reports false whenever the operation does not show the checkbox, so it never receives
        /// the default checked state; it is still read after the dialog has closed.
        /// </summary>
        public bool UpdateQuants
        {
            get
            {
                if (this.bShowUpdateCheckBox)
                    return this.cbUpdateQuants.Checked;
                return false;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.Title = "Save LOG file";
            this.saveFileDialog1.Filter = "txt Files (*.txt) | *.txt";
            this.saveFileDialog1.FilterIndex = 1;
            this.saveFileDialog1.FileName = "LOG.txt";
            if (System.Windows.Forms.DialogResult.OK != this.saveFileDialog1.ShowDialog())
                return;
            this.tbLogPath.Text = this.saveFileDialog1.FileName;
        }

        /// <summary>
        /// Reads the chosen text file one line at a time, treating each whole line as a path.
        /// </summary>
        private void btAddList_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Title = "Add GDM parameter file list";
            this.openFileDialog1.Filter = "txt Files (*.txt) | *.txt";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.Multiselect = false;
            if (System.Windows.Forms.DialogResult.OK != this.openFileDialog1.ShowDialog())
                return;
            StreamReader streamReader = new StreamReader(this.openFileDialog1.FileName);
            while (!streamReader.EndOfStream)
            {
                string path = streamReader.ReadLine();
                // The first path that does not exist stops the import with an error, but paths
                // added from earlier lines stay in the list.
                if (!File.Exists(path))
                {
                    MessageBox.Show(path + " does NOT exist", "ERROR");
                    streamReader.Close();
                    return;
                }
                // Paths already listed are skipped with a message, so the list never holds the
                // same path twice.
                if (!this.lbParamPaths.Items.Contains(path))
                {
                    this.lbParamPaths.Items.Add(path);
                }
                else
                {
                    MessageBox.Show(path + " is already in the list");
                }
            }
            streamReader.Close();
        }

        private void btAddModel_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Title = "Add GDM parameter file";
            this.openFileDialog1.Filter = "Parameter Files (*.par)|*.par|txt Files (*.txt)|*.txt";
            // Index 2 preselects the txt filter, the second pair in the filter string.
            this.openFileDialog1.FilterIndex = 2;
            this.openFileDialog1.Multiselect = true;
            if (System.Windows.Forms.DialogResult.OK != this.openFileDialog1.ShowDialog())
                return;
            foreach (string fileName in this.openFileDialog1.FileNames)
            {
                if (!this.lbParamPaths.Items.Contains(fileName))
                {
                    this.lbParamPaths.Items.Add(fileName);
                }
                else
                {
                    MessageBox.Show(fileName + " is already in the list");
                }
            }
        }

        /// <summary>
        /// Removes the selected entries from the highest index down, so each removal leaves the
        /// lower indices still waiting to be removed valid.
        /// </summary>
        private void btRemoveModel_Click(object sender, EventArgs e)
        {
            for (int index = this.lbParamPaths.SelectedIndices.Count - 1; index >= 0; --index)
            {
                this.lbParamPaths.Items.RemoveAt(this.lbParamPaths.SelectedIndices[index]);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Closes with OK only when a log path is set, its folder exists and at least one parameter
        /// file is listed; any failure shows a message and keeps the dialog open.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // A path shorter than three characters counts as unset; otherwise the folder part must
            // exist, e.g. C:\Logs\LOG.txt requires C:\Logs. Both cases show the same message.
            if (this.tbLogPath.Text.Length < 3)
            {
                MessageBox.Show("No Log Path defined", "ERROR");
            }
            else if (!Directory.Exists(Path.GetDirectoryName(this.tbLogPath.Text)))
            {
                MessageBox.Show("No Log Path defined", "ERROR");
            }
            else
            {
                if (this.lbParamPaths.Items.Count >= 1)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                    return;
                }
                MessageBox.Show("No GDM parameter files selected", "ERROR");
            }
        }

        /// <summary>
        /// Moves each selected entry up one place and reselects it so that the selection follows
        /// the moved items.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            // Does nothing if nothing is selected or the first selected entry is already at index
            // 0, so no item is pushed above the top.
            if (this.lbParamPaths.SelectedIndices.Count <= 0 || this.lbParamPaths.SelectedIndices[0] <= 0)
                return;
            // For example, an item at index 3 is removed, reinserted at index 2 and then selected
            // there.
            for (int i = 0; i < this.lbParamPaths.SelectedIndices.Count; ++i)
            {
                int selectedIndex = this.lbParamPaths.SelectedIndices[i];
                string selectedItem = this.lbParamPaths.SelectedItems[i].ToString();
                this.lbParamPaths.Items.RemoveAt(selectedIndex);
                this.lbParamPaths.Items.Insert(selectedIndex - 1, selectedItem);
                this.lbParamPaths.SetSelected(selectedIndex - 1, true);
            }
        }

        /// <summary>
        /// Moves each selected entry down one place, mirroring button8_Click.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            // Does nothing if nothing is selected or the last selected entry is already the final
            // item.
            if (this.lbParamPaths.SelectedIndices.Count <= 0 || this.lbParamPaths.SelectedIndices[this.lbParamPaths.SelectedIndices.Count - 1] >= this.lbParamPaths.Items.Count - 1)
                return;
            // Walks the selection from the last entry back, so the lower item moves first and has
            // made room before the one above it moves.
            for (int i = this.lbParamPaths.SelectedIndices.Count - 1; i >= 0; --i)
            {
                int selectedIndex = this.lbParamPaths.SelectedIndices[i];
                string selectedItem = this.lbParamPaths.SelectedItems[i].ToString();
                this.lbParamPaths.Items.RemoveAt(selectedIndex);
                this.lbParamPaths.Items.Insert(selectedIndex + 1, selectedItem);
                this.lbParamPaths.SetSelected(selectedIndex + 1, true);
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BatchRun));
            this.btAddList = new Button();
            this.button9 = new Button();
            this.button8 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
            this.btRemoveModel = new Button();
            this.btAddModel = new Button();
            this.label1 = new Label();
            this.lbParamPaths = new ListBox();
            this.label3 = new Label();
            this.button3 = new Button();
            this.tbLogPath = new TextBox();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.cbUpdateQuants = new CheckBox();
            this.SuspendLayout();
            this.btAddList.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btAddList.Location = new Point(428, 114);
            this.btAddList.Name = "btAddList";
            this.btAddList.Size = new Size(63, 23);
            this.btAddList.TabIndex = 42;
            this.btAddList.Text = "Add List";
            this.btAddList.UseVisualStyleBackColor = true;
            this.btAddList.Click += new System.EventHandler(this.btAddList_Click);
            this.button9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button9.BackColor = SystemColors.ButtonFace;
            this.button9.BackgroundImage = (Image)resources.GetObject("button9.BackgroundImage");
            this.button9.BackgroundImageLayout = ImageLayout.Center;
            this.button9.Location = new Point(454, 245);
            this.button9.Name = "button9";
            this.button9.Size = new Size(27, 23);
            this.button9.TabIndex = 41;
            this.button9.UseVisualStyleBackColor = false;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            this.button8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button8.BackColor = SystemColors.ButtonFace;
            this.button8.BackgroundImage = (Image)resources.GetObject("button8.BackgroundImage");
            this.button8.BackgroundImageLayout = ImageLayout.Center;
            this.button8.Location = new Point(454, 216);
            this.button8.Name = "button8";
            this.button8.Size = new Size(27, 23);
            this.button8.TabIndex = 40;
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.Location = new Point(309, 314);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 39;
            this.button2.Text = "Run";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Location = new Point(390, 314);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 38;
            this.button1.Text = "Exit";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.btRemoveModel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btRemoveModel.Location = new Point(428, 172);
            this.btRemoveModel.Name = "btRemoveModel";
            this.btRemoveModel.Size = new Size(63, 23);
            this.btRemoveModel.TabIndex = 37;
            this.btRemoveModel.Text = "Remove";
            this.btRemoveModel.UseVisualStyleBackColor = true;
            this.btRemoveModel.Click += new System.EventHandler(this.btRemoveModel_Click);
            this.btAddModel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btAddModel.Location = new Point(428, 143);
            this.btAddModel.Name = "btAddModel";
            this.btAddModel.Size = new Size(63, 23);
            this.btAddModel.TabIndex = 36;
            this.btAddModel.Text = "Add Files";
            this.btAddModel.UseVisualStyleBackColor = true;
            this.btAddModel.Click += new System.EventHandler(this.btAddModel_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 102);
            this.label1.Name = "label1";
            this.label1.Size = new Size(148, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "Paths to GDM parameter files:";
            this.lbParamPaths.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbParamPaths.FormattingEnabled = true;
            this.lbParamPaths.Location = new Point(15, 118);
            this.lbParamPaths.Name = "lbParamPaths";
            this.lbParamPaths.SelectionMode = SelectionMode.MultiExtended;
            this.lbParamPaths.Size = new Size(404, 160);
            this.lbParamPaths.TabIndex = 34;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 33);
            this.label3.Name = "label3";
            this.label3.Size = new Size(85, 13);
            this.label3.TabIndex = 33;
            this.label3.Text = "Path to LOG file:";
            this.button3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button3.BackColor = SystemColors.ControlLight;
            this.button3.Image = (Image)resources.GetObject("button3.Image");
            this.button3.Location = new Point(439, 44);
            this.button3.Name = "button3";
            this.button3.Size = new Size(26, 27);
            this.button3.TabIndex = 32;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.tbLogPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbLogPath.BackColor = Color.Linen;
            this.tbLogPath.BorderStyle = BorderStyle.FixedSingle;
            this.tbLogPath.Location = new Point(15, 49);
            this.tbLogPath.Name = "tbLogPath";
            this.tbLogPath.ReadOnly = true;
            this.tbLogPath.Size = new Size(404, 20);
            this.tbLogPath.TabIndex = 31;
            this.openFileDialog1.FileName = "openFileDialog1";
            this.cbUpdateQuants.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cbUpdateQuants.AutoSize = true;
            this.cbUpdateQuants.Checked = true;
            this.cbUpdateQuants.CheckState = CheckState.Checked;
            this.cbUpdateQuants.Location = new Point(15, 320);
            this.cbUpdateQuants.Name = "cbUpdateQuants";
            this.cbUpdateQuants.Size = new Size(213, 17);
            this.cbUpdateQuants.TabIndex = 43;
            this.cbUpdateQuants.Text = "Update Min, Max and Interior Quantiles.";
            this.cbUpdateQuants.UseVisualStyleBackColor = true;
            this.cbUpdateQuants.Visible = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(503, 354);
            this.Controls.Add(this.cbUpdateQuants);
            this.Controls.Add(this.btAddList);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btRemoveModel);
            this.Controls.Add(this.btAddModel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbParamPaths);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.tbLogPath);
            this.MaximumSize = new Size(911, 1000);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(511, 382);
            this.Name = "BatchRun";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BatchRun";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
