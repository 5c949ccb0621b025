using System;
using System.IO;
using GDM_Modeller;

namespace auSURFACE
{
    /// <summary>
    /// Asks for the number of classes, the number of samples, the output name (a folder in the
    /// workspace) and, except in batch mode where each model uses its own grids, a sub-domain.
    /// </summary>
    public class GetClassificationParams : InputDialog
    {
        private System.Windows.Forms.NumericUpDown nudClasses;
        private System.Windows.Forms.NumericUpDown nudSamples;
        private System.Windows.Forms.TextBox tbOutName;
        private System.Windows.Forms.TextBox tbSubDomain;

        public GetClassificationParams(string wspath, bool bBatch)
            : base("GDM Unsupervised Classification...")
        {
            nudClasses = AddNumberRow("Number of classes:", 2, 1000, 10, 0);
            nudSamples = AddNumberRow("Number of samples:", 10, 1000000, 1000, 0);
            tbOutName = AddTextRow("Classification name (a directory of that name is written in the workspace):", "Class01");
            if (!bBatch)
            {
                tbSubDomain = AddPathRow("Optional sub-domain grid:", "ESRI Binary Export Grids (*.flt)|*.flt", false);
            }
            openFileDialog1.InitialDirectory = wspath;
            AddButtons("Run", true);
        }

        public int GetNumClasses
        {
            get { return Convert.ToInt32(nudClasses.Value); }
        }

        public int GetNumSamples
        {
            get { return Convert.ToInt32(nudSamples.Value); }
        }

        public string GetOutName
        {
            get { return tbOutName.Text.Trim(); }
        }

        /// <summary>
        /// The grid path without extension, or "" when none was chosen.
        /// </summary>
        public string GetSubDomain
        {
            get { return (tbSubDomain == null || tbSubDomain.Text.Length < 1) ? "" : GridPath(tbSubDomain.Text); }
        }

        protected override bool ValidateInputs()
        {
            if (GetOutName.Length < 1 || GetOutName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                System.Windows.Forms.MessageBox.Show("Invalid Classification Name", "ERROR");
                return false;
            }
            return true;
        }
    }
}
