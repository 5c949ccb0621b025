/*
 * Gathers an existing training CSV and an output CSV path for the J,R search. OK is granted only
 * when the input file exists and the output path has at least three non-blank characters.
 */
using GDM_Modeller;

namespace auSURFACE
{
    /// <summary>
    /// Asks for a kernel regression training table and where to write the J,R search table.
    /// </summary>
    public class GetJRInputs : InputDialog
    {
        private System.Windows.Forms.TextBox tbInput;
        private System.Windows.Forms.TextBox tbOutput;

        public GetJRInputs()
            : base("Get Best J and R Parameters...")
        {
            tbInput = AddPathRow("Kernel regression training table (ClassID,X,Y,Pred1..PredN):", "CSV Files (*.csv)|*.csv", false);
            tbOutput = AddPathRow("Output table of J, R and sum of squares:", "CSV Files (*.csv)|*.csv", true);
            AddButtons("Run", true);
        }

        public string GetInputPath
        {
            get { return tbInput.Text; }
        }

        public string GetOutputPath
        {
            get { return tbOutput.Text; }
        }

        protected override bool ValidateInputs()
        {
            // The && stops at the first failure, so at most one error message shows, and a missing
            // input is reported first.
            return FileMustExist(tbInput.Text, "Training Table Path Does NOT Exist")
                && PathMustBeGiven(tbOutput.Text, "Invalid Output File Path");
        }
    }
}
