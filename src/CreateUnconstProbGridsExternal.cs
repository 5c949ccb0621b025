/*
 * Modal dialog that gathers inputs for creating probability grids: a training data CSV path, an
 * output folder, an optional mask grid, an empty-class flag and J and R parameters. Browse buttons
 * fill the text boxes. Run sets DialogResult.OK and closes, and the caller then reads the getter
 * properties, which read the controls directly. Cancel sets DialogResult.Cancel instead.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace GDM_Modeller
{
    public partial class CreateUnconstProbGridsExternal : Form
    {
        /// <summary>
        /// Starting folder for the output-folder browser.
        /// </summary>
        private string workspacePath;

        public CreateUnconstProbGridsExternal( string wspath )
        {
            InitializeComponent();
            workspacePath = wspath;
        }
        public string GetTrainingDataPath
        {
            get
            {
                return tbTrainingData.Text;
            }
        }
        public string GetOutPath
        {
            get
            {
                return tbOutDir.Text;
            }
        }
        public bool IgnoreEmptyClasses
        {
            get
            {
                return checkBox1.Checked;
            }
        }
        public string GetMask
        {
            get
            {
                if (cbMask.Checked)
                {
                    return tbMask.Text;
                }
                else
                {
                    // An unchecked mask box yields the literal "0" rather than a path, so callers
                    // must treat that value as meaning no mask.
                    return "0";
                }
            }
        }
        public bool UserDefinedParams
        {
            get
            {
                return cbUserParams.Checked;
            }
        }
        public int GetUserJParam
        {
            get
            {
                    // The up-down control has a minimum of 10 and whole-number steps, so the value
                    // converts to an int without a fractional part.
                    return Convert.ToInt32(nudJParams.Value);
            }
        }
        public double GetUserRParam
        {
            get
            {
                    // The combo box accepts typed text as well as its listed values, so
                    // non-numeric text makes this parse throw a FormatException.
                    return Convert.ToDouble(cbRParams.Text);
            }
        }
        private void button1_Click( object sender, EventArgs e )
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void button2_Click( object sender, EventArgs e )
        {
            // Only the mask path is validated, and only when its box is checked.
            if (cbMask.Checked && !File.Exists(tbMask.Text))
            {
                MessageBox.Show("Got no Mask Grid Path", "ERROR");
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }
        private void btLoadTable_Click( object sender, EventArgs e )
        {
            // The mask browser reuses this dialog, so title, filter and file name are reset on
            // each click.
            openFileDialog1.Title = "Select Training Data File (ID,X,Y,Pred1,Pred2,...,PredN)";
            openFileDialog1.Multiselect = false;
            openFileDialog1.Filter = "CSV Files (*.csv) | *.csv";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.FileName = "*.csv";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                tbTrainingData.Text = openFileDialog1.FileName;
            }
        }
        private void btOutDir_Click( object sender, EventArgs e )
        {
            // Set on every click, so the browser opens at the workspace rather than at the last
            // folder picked.
            folderBrowserDialog1.SelectedPath = workspacePath;

            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                tbOutDir.Text = folderBrowserDialog1.SelectedPath;
            }
        }
        private void btMask_Click( object sender, EventArgs e )
        {
            openFileDialog1.Title = "Select Sub-Domain Mask Grid";
            openFileDialog1.Multiselect = false;
            openFileDialog1.Filter = "ESRI Binary Export Grids (*.flt) | *.flt";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.FileName = "*.flt";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                tbMask.Text = openFileDialog1.FileName;
            }
        }
        private void cbMask_CheckedChanged( object sender, EventArgs e )
        {
            tbMask.Enabled = btMask.Enabled = cbMask.Checked;
        }
        private void cbUserParams_CheckedChanged( object sender, EventArgs e )
        {
            // The box starts checked and, like these controls, hidden, so they start enabled but
            // not shown.
            label4.Enabled = label5.Enabled = cbRParams.Enabled = nudJParams.Enabled = cbUserParams.Checked;
        }
    }
}
