/*
 * Collects a sample count, a CSV path to write and an optional grid through rows built by
 * InputDialog. The caller reads them through the three properties after the dialog returns OK.
 * ValidateInputs allows OK only when the output path has at least three non-blank characters.
 */
using System;
using System.IO;
using GDM_Modeller;

namespace auSURFACE
{
    /// <summary>
    /// Asks for the number of samples, the training table to write and an optional sub-domain.
    /// </summary>
    public class GetClassTrainingTableDlg : InputDialog
    {
        private System.Windows.Forms.NumericUpDown nudSamples;
        private System.Windows.Forms.TextBox tbOutPath;
        private System.Windows.Forms.TextBox tbSubDomain;

        public GetClassTrainingTableDlg(string sParamPath)
            : base("Create Training Class Sample Table...")
        {
            // Samples run from 10 to 1,000,000, default 1000, with no decimals, so the conversion
            // in GetNumSamples drops no fraction.
            nudSamples = AddNumberRow("Number of samples:", 10, 1000000, 1000, 0);
            tbOutPath = AddPathRow("Output training sample table:", "CSV Files (*.csv)|*.csv", true);
            tbSubDomain = AddPathRow("Optional sub-domain grid:", "ESRI Binary Export Grids (*.flt)|*.flt", false);
            // The save dialog used by the output row and the open dialog used by the sub-domain
            // row both start in the folder holding sParamPath.
            saveFileDialog1.InitialDirectory = openFileDialog1.InitialDirectory = Path.GetDirectoryName(sParamPath);
            AddButtons("Run", true);
        }

        public int GetNumSamples
        {
            get { return Convert.ToInt32(nudSamples.Value); }
        }

        public string GetOutPath
        {
            get { return tbOutPath.Text; }
        }

        public string GetSubDomain
        {
            // An empty box gives ""; otherwise the extension is dropped, so mask.flt becomes mask.
            get { return tbSubDomain.Text.Length < 1 ? "" : GridPath(tbSubDomain.Text); }
        }

        protected override bool ValidateInputs()
        {
            return PathMustBeGiven(tbOutPath.Text, "Invalid Output File Path");
        }
    }
}
