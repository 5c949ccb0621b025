/*
 * Lets the user pick a comma-delimited table when the viewer loads, then lists it in a grid that
 * fills the window. Cancelling the file dialog closes the viewer instead of showing it empty.
 */
using System.IO;
using System.Windows.Forms;

namespace GDM_Modeller
{
    /// <summary>
    /// Shows a composite table chosen when the viewer opens.
    /// </summary>
    public class CompTableViewer : Form
    {
        private ListView lvTable;

        public CompTableViewer()
        {
            lvTable = new ListView();
            lvTable.Dock = DockStyle.Fill;
            lvTable.View = View.Details;
            lvTable.FullRowSelect = true;
            lvTable.GridLines = true;
            this.Controls.Add(lvTable);
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Text = "GDM Composite Table Viewer";
            this.Load += new System.EventHandler(this.CompTableViewer_Load);
        }

        private void CompTableViewer_Load(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Open GDM Composite Table File";
            dlg.Filter = "Comma delimited Text (*.csv)| *.csv";
            if (DialogResult.OK != dlg.ShowDialog())
            {
                Close();
                return;
            }
            this.Text = "GDM Composite Table Viewer <" + dlg.FileName + ">";
            StreamReader sr = new StreamReader(dlg.FileName);
            // The first line supplies the column headers, and every later line becomes one row
            // split at each comma, so the line a,b,c fills three cells.
            foreach (string sName in sr.ReadLine().Split(','))
            {
                lvTable.Columns.Add(sName, 80);
            }
            // A row with more cells than there are headers keeps the extra cells in its item, but
            // they have no column to appear in.
            while (!sr.EndOfStream)
            {
                lvTable.Items.Add(new ListViewItem(sr.ReadLine().Split(',')));
            }
            sr.Close();
        }
    }
}
