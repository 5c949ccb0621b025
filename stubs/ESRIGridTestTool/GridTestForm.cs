// Stand-in for the grid checking program that Tools > GDM Pre-processing Tools > Test ESRI Binary
// Grids for Continuity starts: the user chooses ESRI binary export grids and it reports whether
// their headers agree and whether their no-data cells coincide.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace ESRIGridTestTool
{
    public class GridTestForm : Form
    {
        private ListBox lbGrids = new ListBox();
        private TextBox tbReport = new TextBox();

        public GridTestForm()
        {
            Text = "Test ESRI Binary Grids for Continuity";
            ClientSize = new Size(560, 420);
            lbGrids.SetBounds(10, 10, 440, 150);
            Button btAdd = new Button { Text = "Add Grids", Bounds = new Rectangle(460, 10, 90, 23) };
            Button btTest = new Button { Text = "Test", Bounds = new Rectangle(460, 40, 90, 23) };
            Button btClear = new Button { Text = "Clear", Bounds = new Rectangle(460, 70, 90, 23) };
            tbReport.Multiline = true;
            tbReport.ReadOnly = true;
            tbReport.ScrollBars = ScrollBars.Vertical;
            tbReport.SetBounds(10, 170, 540, 240);
            btAdd.Click += delegate
            {
                OpenFileDialog dlg = new OpenFileDialog { Title = "Select ESRI Binary Export Grids", Filter = "ESRI Binary Export Grids (*.flt)|*.flt", Multiselect = true };
                if (dlg.ShowDialog() == DialogResult.OK)
                    lbGrids.Items.AddRange(dlg.FileNames);
            };
            btTest.Click += delegate
            {
                List<string> grids = new List<string>();
                foreach (object o in lbGrids.Items) grids.Add(o.ToString());
                tbReport.Text = Report(grids);
            };
            btClear.Click += delegate { lbGrids.Items.Clear(); tbReport.Text = ""; };
            Controls.AddRange(new Control[] { lbGrids, btAdd, btTest, btClear, tbReport });
        }

        /// <summary>
        /// Compares every grid with the first: the header figures, then the no-data cells.
        /// </summary>
        public static string Report(List<string> grids)
        {
            if (grids.Count < 2)
                return "Choose at least two grids.";
            List<string> lines = new List<string>();
            Dictionary<string, string> first = Header(grids[0]);
            bool[] firstMask = NoData(grids[0], first);
            bool allOK = true;
            for (int i = 1; i < grids.Count; i++)
            {
                Dictionary<string, string> h = Header(grids[i]);
                string name = Path.GetFileName(grids[i]);
                List<string> differ = new List<string>();
                foreach (string key in new[] { "ncols", "nrows", "xllcorner", "yllcorner", "cellsize" })
                {
                    string a, b;
                    double x, y;
                    first.TryGetValue(key, out a);
                    h.TryGetValue(key, out b);
                    bool same = double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                        && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out y) && x == y;
                    if (!same) differ.Add(key + " " + b + " (first grid " + a + ")");
                }
                if (differ.Count > 0)
                {
                    lines.Add(name + ": headers do NOT agree: " + string.Join(", ", differ.ToArray()));
                    allOK = false;
                    continue;
                }
                bool[] mask = NoData(grids[i], h);
                int mismatched = 0;
                for (int c = 0; c < mask.Length; c++)
                    if (mask[c] != firstMask[c]) mismatched++;
                if (mismatched > 0)
                {
                    lines.Add(name + ": headers agree; no-data cells do NOT coincide in " + mismatched + " cells");
                    allOK = false;
                }
                else
                    lines.Add(name + ": headers agree; no-data cells coincide");
            }
            lines.Insert(0, (allOK ? "PASSED: " : "FAILED: ") + grids.Count + " grids compared with " + Path.GetFileName(grids[0]));
            return string.Join(Environment.NewLine, lines.ToArray());
        }

        static Dictionary<string, string> Header(string flt)
        {
            Dictionary<string, string> h = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(Path.ChangeExtension(flt, ".hdr")))
            {
                string[] kv = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (kv.Length >= 2) h[kv[0].ToLowerInvariant()] = kv[1];
            }
            return h;
        }

        static bool[] NoData(string flt, Dictionary<string, string> h)
        {
            float nodata = float.Parse(h["nodata_value"], CultureInfo.InvariantCulture);
            byte[] bytes = File.ReadAllBytes(Path.ChangeExtension(flt, ".flt"));
            bool[] mask = new bool[bytes.Length / 4];
            for (int i = 0; i < mask.Length; i++)
                mask[i] = BitConverter.ToSingle(bytes, i * 4) == nodata;
            return mask;
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new GridTestForm());
        }
    }
}
