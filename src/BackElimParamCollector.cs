/*
 * Gathers one backward elimination batch item through InputDialog rows and hands it back as five
 * strings. The constructor builds all the rows; GetAllFields reads them back in a fixed order.
 * ValidateInputs returns FileMustExist's verdict on the parameter path, with the path in its
 * message.
 */
using System.Globalization;

namespace GDM_Modeller
{
    /// <summary>
    /// Collects one batch backward elimination item: the parameter file, the run type and its
    /// stopping figures (minimum % explained, minimum number of predictors, minimum coefficient sum).
    /// </summary>
    public class BackElimParamCollector : InputDialog
    {
        private System.Windows.Forms.TextBox tbParamPath;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.NumericUpDown nudExplained;
        private System.Windows.Forms.NumericUpDown nudMinPreds;
        private System.Windows.Forms.NumericUpDown nudMinSum;

        public BackElimParamCollector()
            : base("Backward Elimination Parameters...")
        {
            tbParamPath = AddPathRow("GDM parameter file:", "GDM Parameter Files (*.txt)|*.txt", false);
            cbType = AddChoiceRow("Run type:", new string[] { "Manual", "AutoDev", "AutoPred", "AutoSum", "AutoPredOrSum", "AutoPredAndSum" });
            nudExplained = AddNumberRow("AutoDev: drop while the loss in % deviance explained is below:", 0, 100, 1, 3);
            nudMinPreds = AddNumberRow("AutoPred: minimum number of predictors:", 0, 1000, 3, 0);
            nudMinSum = AddNumberRow("AutoSum: minimum sum of coefficients:", 0, 1000, 0.1m, 3);
            AddButtons("OK", true);
        }

        /// <summary>
        /// The order is path, run type, explained, minimum predictors, minimum sum, and a reader
        /// must index by that order. Main sets the UI thread's culture to invariant, so on that
        /// thread the numbers use a '.' decimal point, e.g. 2.5.
        /// </summary>
        public string[] GetAllFields()
        {
            return new string[] {
                tbParamPath.Text,
                cbType.Text,
                nudExplained.Value.ToString(CultureInfo.CurrentCulture),
                nudMinPreds.Value.ToString(CultureInfo.CurrentCulture),
                nudMinSum.Value.ToString(CultureInfo.CurrentCulture) };
        }

        protected override bool ValidateInputs()
        {
            return FileMustExist(tbParamPath.Text, tbParamPath.Text + " does NOT exist");
        }
    }
}
