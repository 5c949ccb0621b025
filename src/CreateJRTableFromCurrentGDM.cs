/*
 * Asks for an existing training table and an output path, and returns both exactly as typed.
 */
using GDM_Modeller;

namespace auSURFACE
{
    /// <summary>
    /// Asks for a ClassID,X,Y training table and the kernel regression table to write from it.
    /// </summary>
    public class CreateJRTableFromCurrentGDM : InputDialog
    {
        private System.Windows.Forms.TextBox tbTraining;
        private System.Windows.Forms.TextBox tbOutput;

        public CreateJRTableFromCurrentGDM()
            : base("Create Kernel Regression Training Table...")
        {
            tbTraining = AddPathRow("Training data table (ClassID,X,Y):", "CSV Files (*.csv)|*.csv", false);
            tbOutput = AddPathRow("Output kernel regression training table:", "CSV Files (*.csv)|*.csv", true);
            AddButtons("Run", true);
        }

        public string GetTrainingDataPath
        {
            get { return tbTraining.Text; }
        }

        public string GetJROutputPath
        {
            get { return tbOutput.Text; }
        }

        /// <summary>
        /// The training table must already exist and the output path must be non-empty. Because of
        /// the short-circuit, the second check is not run when the first fails.
        /// </summary>
        protected override bool ValidateInputs()
        {
            return FileMustExist(tbTraining.Text, "Training Data Path Does NOT Exist")
                && PathMustBeGiven(tbOutput.Text, "Invalid Output File Path");
        }
    }
}
