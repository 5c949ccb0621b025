/*
 * Runs an unsupervised classification for each parameter file in the batch, once the batch form
 * closes with OK. The batch list and log path come from the BatchRun base. The class count, sample
 * count and output name come from a GetClassificationParams dialog. The caller's progress
 * callback, kept in myProgress, goes to every engine call. Each model adds one line to the log,
 * which is opened for appending: success with elapsed time, or failure.
 */
using System;
using System.IO;
using System.Windows.Forms;
using auSURFACE;

namespace GDM_Modeller
{
    /// <summary>
    /// Batch of unsupervised classifications: the list of fitted parameter files and the log come
    /// from BatchRun, the classification figures from GetClassificationParams; each model is
    /// classified over its first transform grid into a folder of its workspace.
    /// </summary>
    public class BatchClassification : BatchRun
    {
        private FPtr myProgress;

        public BatchClassification(FPtr fptr)
            : base("Batch Run Unsupervised Classifications...", false)
        {
            myProgress = fptr;
            this.FormClosed += new FormClosedEventHandler(this.BatchClassification_FormClosed);
        }

        private void BatchClassification_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A cancelled batch form, or a cancelled parameters dialog below, ends here before the
            // log is opened.
            if (DialogResult.OK != this.DialogResult)
                return;
            GetClassificationParams dlg = new GetClassificationParams("", true);
            if (DialogResult.OK != dlg.ShowDialog())
                return;
            Cursor.Current = Cursors.WaitCursor;
            StreamWriter sw = new StreamWriter(GetLogPath, true);
            sw.WriteLine();
            sw.WriteLine("GDM Batch Classification started on " + DateTime.Now.ToString());
            foreach (string sPath in GetParamPaths)
            {
                string sDomain = Form1.GetValidTransformGridPath(sPath);
                string sOutDir = ProfileString.GetProfileString("GDMODEL", "WorkspacePath", sPath) + "\\" + dlg.GetOutName;
                Directory.CreateDirectory(sOutDir);
                DateTime t0 = DateTime.Now;
                // A null transform grid skips the engine call by short-circuit and logs failure.
                // Elapsed seconds are truncated, so 12.9 s logs as 12.
                if (sDomain != null && Form1.DoGDMClassification(sPath, sDomain, dlg.GetOutName, sOutDir, dlg.GetNumClasses, dlg.GetNumSamples, true, DateTime.Now.ToString(), myProgress))
                    sw.WriteLine("Successful Classification with: " + sPath + " to " + sOutDir + " in " + ((int)(DateTime.Now - t0).TotalSeconds).ToString() + " seconds.");
                else
                    sw.WriteLine("Unsuccessful Classification with: " + sPath);
            }
            sw.Close();
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Batch Classification Complete", "INFO");
        }
    }
}
