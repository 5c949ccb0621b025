using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GDM
{
    /// <summary>
    /// Shows how many sites of a site-by-species table have each richness score.
    /// </summary>
    public class SxSStats : Form
    {
        private ListView lvStats;

        public SxSStats(string sPath)
        {
            lvStats = new ListView();
            lvStats.Dock = DockStyle.Fill;
            lvStats.View = View.Details;
            lvStats.FullRowSelect = true;
            lvStats.Columns.Add("Site Richness", 120);
            lvStats.Columns.Add("Number of Sites", 120);
            lvStats.Columns.Add("Sites With Greater Richness", 180);
            this.Controls.Add(lvStats);
            this.ClientSize = new System.Drawing.Size(440, 400);
            this.Text = "Site Richness Frequencies for <" + Path.GetFileName(sPath) + ">";
        }

        /// <summary>
        /// One row a richness score, in ascending order, with its site count and the count of
        /// sites above it, which the richness filter would keep.
        /// </summary>
        public void Populate(SortedDictionary<int, int> mySD)
        {
            int nAbove = 0;
            foreach (int nCount in mySD.Values)
                nAbove += nCount;
            lvStats.Items.Clear();
            foreach (KeyValuePair<int, int> kv in mySD)
            {
                nAbove -= kv.Value;
                ListViewItem item = new ListViewItem(kv.Key.ToString());
                item.SubItems.Add(kv.Value.ToString());
                item.SubItems.Add(nAbove.ToString());
                lvStats.Items.Add(item);
            }
        }
    }
}
