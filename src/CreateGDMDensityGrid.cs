/*
 * Gathers the settings for a density grid run and hands them out through getters that turn the raw
 * controls into the forms the caller needs. The output grid and the optional sub-domain pass
 * through GridPath, the sample count becomes an int, and the cutoff choice becomes its list index.
 * Both file dialogs start in the workspace folder given to the constructor.
 */
using System;
using GDM_Modeller;

namespace auSURFACE
{
    /// <summary>
    /// Asks for the density grid to write, the sample table, the number of samples, an optional
    /// sub-domain and how similarity is summed: nearest sample or mean, a cut point 0..9 (0: no
    /// cutoff) and sum of squares.
    /// </summary>
    public class CreateGDMDensityGrid : InputDialog
    {
        private System.Windows.Forms.TextBox tbOutPath;
        private System.Windows.Forms.TextBox tbSamplePath;
        private System.Windows.Forms.NumericUpDown nudSamples;
        private System.Windows.Forms.TextBox tbSubDomain;
        private System.Windows.Forms.CheckBox cbNearest;
        private System.Windows.Forms.ComboBox cbCutpoint;
        private System.Windows.Forms.CheckBox cbSOS;

        public CreateGDMDensityGrid(string wspath)
            : base("Create GDM Density Grid...")
        {
            tbOutPath = AddPathRow("Output density grid:", "ESRI Binary Export Grids (*.flt)|*.flt", true);
            tbSamplePath = AddPathRow("Output sample table:", "CSV Files (*.csv)|*.csv", true);
            nudSamples = AddNumberRow("Number of samples:", 0, 1000000, 1000, 0);
            tbSubDomain = AddPathRow("Optional sub-domain grid:", "ESRI Binary Export Grids (*.flt)|*.flt", false);
            cbNearest = AddCheckRow("Use the nearest sample only");
            cbCutpoint = AddChoiceRow("Cutoff distance:", new string[] { "Standard (no cutoff)", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
            cbSOS = AddCheckRow("Sum the similarities (sum of squares)");
            saveFileDialog1.InitialDirectory = openFileDialog1.InitialDirectory = wspath;
            AddButtons("Run", true);
        }

        public string GetOutPath
        {
            get { return GridPath(tbOutPath.Text); }
        }

        public string GetSamplePath
        {
            get { return tbSamplePath.Text; }
        }

        public int GetNumSamples
        {
            get { return Convert.ToInt32(nudSamples.Value); }
        }

        /// <summary>
        /// "0" when no sub-domain was chosen.
        /// </summary>
        public string GetSubDomain
        {
            // A non-empty entry goes through GridPath like the output grid; only an empty box
            // yields "0".
            get { return tbSubDomain.Text.Length < 1 ? "0" : GridPath(tbSubDomain.Text); }
        }

        public bool GetNearest
        {
            get { return cbNearest.Checked; }
        }

        public int GetCutpoint
        {
            // The list puts the no-cutoff entry first, so the index equals the number shown:
            // Standard gives 0 and "3" gives 3.
            get { return cbCutpoint.SelectedIndex; }
        }

        public bool GetSOS
        {
            get { return cbSOS.Checked; }
        }

        /// <summary>
        /// Only the two output paths are required; the sub-domain may stay empty and is not checked
        /// here.
        /// </summary>
        protected override bool ValidateInputs()
        {
            return PathMustBeGiven(tbOutPath.Text, "Invalid Output Grid Path")
                && PathMustBeGiven(tbSamplePath.Text, "Invalid Sample Table Path");
        }
    }
}
