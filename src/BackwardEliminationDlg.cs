using System;
using System.IO;
using System.Windows.Forms;

namespace GDM_Modeller
{
    /// <summary>
    /// Runs a backward elimination on a parameter file and shows, for each predictor, the model's
    /// deviance explained, what is lost without it and its coefficient sum. Row 0 is geographic
    /// distance and row i predictor i, as in the Run GDM list. The user unticks the predictors
    /// to drop; Run fits again without them.
    /// </summary>
    public class BackwardEliminationDlg : InputDialog
    {
        private string m_ParamPath;
        private ListView lvPreds;
        private Label lbStatus;

        public BackwardEliminationDlg(string sParamPath)
            : base("Backward Elimination of Predictors for <" + Path.GetFileName(sParamPath) + ">")
        {
            m_ParamPath = sParamPath;
            lvPreds = new ListView();
            lvPreds.View = View.Details;
            lvPreds.CheckBoxes = true;
            lvPreds.FullRowSelect = true;
            lvPreds.Columns.Add("Predictor", 150);
            lvPreds.Columns.Add("%Expl.", 70);
            lvPreds.Columns.Add("%Lost When Dropped", 120);
            lvPreds.Columns.Add("Sum of Coefficients", 90);
            AddControlRow(lvPreds, 260);
            lbStatus = AddLabelRow("");
            Button btRun = new Button();
            btRun.Text = "Run";
            btRun.Click += new EventHandler(this.btRun_Click);
            AddControlRow(btRun, 23);
            AddButtons("OK", true);

            ListViewItem item = lvPreds.Items.Add("Geographic Distance");
            item.Checked = ProfileString.GetProfileInt("GDMODEL", "UseEuclidean", m_ParamPath) == 1;
            int nPreds = ProfileString.GetProfileInt("PREDICTORS", "NumPredictors", m_ParamPath);
            for (int i = 1; i <= nPreds; i++)
            {
                item = lvPreds.Items.Add(ProfileString.GetProfileString("PREDICTORS", "EnvTab" + i.ToString(), m_ParamPath));
                item.Checked = ProfileString.GetProfileInt("PREDICTORS", "UseEnv" + i.ToString(), m_ParamPath) == 1;
            }
            foreach (ListViewItem row in lvPreds.Items)
            {
                row.SubItems.Add("");
                row.SubItems.Add("");
                row.SubItems.Add("");
            }
            this.Shown += new EventHandler(this.btRun_Click);
        }

        /// <summary>
        /// One flag a row: true keeps the predictor in the model.
        /// </summary>
        public bool[] GetStateVector
        {
            get
            {
                bool[] bStates = new bool[lvPreds.Items.Count];
                for (int i = 0; i < bStates.Length; i++)
                    bStates[i] = lvPreds.Items[i].Checked;
                return bStates;
            }
        }

        /// <summary>
        /// Writes the ticks to the parameter file, then fits the model with and without each
        /// ticked predictor.
        /// </summary>
        private void btRun_Click(object sender, EventArgs e)
        {
            ProfileString.SetProfileInt("GDMODEL", "UseEuclidean", lvPreds.Items[0].Checked ? 1 : 0, m_ParamPath);
            ProfileString.SetProfileInt("PREDICTORS", "DroppedEuclPred", 0, m_ParamPath);
            for (int i = 1; i < lvPreds.Items.Count; i++)
            {
                ProfileString.SetProfileInt("PREDICTORS", "UseEnv" + i.ToString(), lvPreds.Items[i].Checked ? 1 : 0, m_ParamPath);
                ProfileString.SetProfileInt("PREDICTORS", "DroppedPred" + i.ToString(), 0, m_ParamPath);
            }
            foreach (ListViewItem row in lvPreds.Items)
            {
                row.SubItems[1].Text = row.SubItems[2].Text = row.SubItems[3].Text = "";
            }
            Cursor saveCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            if (!BatchBackwardElim.PerformBatchedBackwardEliminationGDM(m_ParamPath, new FPtr(this.UpdateProgress), new UPtr(this.UpdatePredictor)))
                MessageBox.Show("PerformBatchedBackwardEliminationGDM Failed", "ERROR");
            this.Cursor = saveCursor;
            UpdateProgress("Ready", 0);
        }

        private bool UpdateProgress(string s, int n)
        {
            lbStatus.Text = s;
            lbStatus.Refresh();
            Application.DoEvents();
            return true;
        }

        /// <summary>
        /// A negative coefficient sum is a flag: -1 the full model's deviance explained, -5 and
        /// -10 the start and end of a reduced fit; otherwise the figures of predictor nIndex.
        /// </summary>
        private bool UpdatePredictor(double dExplained, double dIncExplained, double dCoeffSum, int nIndex)
        {
            if (dCoeffSum == -1.0)
            {
                this.Text = "Backward Elimination: full model explains " + Math.Round(dExplained, 3).ToString() + "%";
            }
            else if (dCoeffSum >= 0.0)
            {
                ListViewItem row = lvPreds.Items[nIndex];
                row.SubItems[1].Text = Math.Round(dExplained, 3).ToString();
                row.SubItems[2].Text = Math.Round(dIncExplained, 3).ToString();
                row.SubItems[3].Text = Math.Round(dCoeffSum, 4).ToString();
            }
            return true;
        }
    }
}
