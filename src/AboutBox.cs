using System.Windows.Forms;

namespace GDM_Modeller
{
    /// <summary>
    /// Names the program and shows the version text it is given.
    /// </summary>
    public class AboutBox : InputDialog
    {
        public AboutBox(string sVersion)
            : base("About GDM Modeller")
        {
            AddLabelRow("Generalised Dissimilarity Modeller (GDM)");
            AddLabelRow(sVersion);
            AddLabelRow("Runtime " + System.Environment.Version.ToString() + ", " + (System.IntPtr.Size * 8).ToString() + " bit process");
            AddButtons("OK", false);
        }
    }
}
