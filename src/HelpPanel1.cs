/*
 * Displays GDM.rtf from the start-up folder, read-only, in a fixed-size window.
 */
using System.IO;
using System.Windows.Forms;

namespace GDM_Modeller
{
    /// <summary>
    /// Shows GDM.rtf from the start-up folder.
    /// </summary>
    public class HelpPanel1 : Form
    {
        private RichTextBox rtbHelp;

        public HelpPanel1()
        {
            rtbHelp = new RichTextBox();
            rtbHelp.Dock = DockStyle.Fill;
            rtbHelp.ReadOnly = true;
            // LoadFile reads the file as RTF; an absent or non-RTF file throws here, during
            // construction.
            rtbHelp.LoadFile(Path.Combine(Application.StartupPath, "GDM.rtf"));
            this.Controls.Add(rtbHelp);
            this.ClientSize = new System.Drawing.Size(640, 520);
            this.Text = "GDM Documentation";
        }
    }
}
