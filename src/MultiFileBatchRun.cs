/*
 * Builds a list of batch predictions. Each Add asks in turn for a model parameter file, a
 * composite table and a save path, and it appends a three-column row only if all three dialogs
 * return OK. Remove deletes the selected rows. After the dialog closes with OK, which needs a log
 * path, the caller loops from 0 to NumItems-1 and reads each row's columns through the Get...At
 * methods.
 */
using System;
using System.Windows.Forms;

namespace GDM_Modeller
{
    /// <summary>
    /// Collects a log path and a list of (model parameter file, input table, output table) items
    /// for a batch of predictions.
    /// </summary>
    public class MultiFileBatchRun : InputDialog
    {
        private TextBox tbLogPath;
        private ListView lvItems;

        public MultiFileBatchRun()
            : base("Batch Do GDM Predictions...")
        {
            tbLogPath = AddPathRow("Path to LOG file:", "txt Files (*.txt)|*.txt", true);
            lvItems = new ListView();
            lvItems.View = View.Details;
            lvItems.FullRowSelect = true;
            lvItems.Columns.Add("GDM Model", 150);
            lvItems.Columns.Add("Input Table", 140);
            lvItems.Columns.Add("Output Table", 140);
            // The list takes 180 pixels of the column, and AddControlRow moves the layout down, so
            // Add and Remove stack beneath it at full row width.
            AddControlRow(lvItems, 180);
            Button btAdd = new Button();
            btAdd.Text = "Add";
            btAdd.Click += new EventHandler(this.btAdd_Click);
            AddControlRow(btAdd, 23);
            Button btRemove = new Button();
            btRemove.Text = "Remove";
            btRemove.Click += new EventHandler(this.btRemove_Click);
            AddControlRow(btRemove, 23);
            AddButtons("Run", true);
        }

        public string GetLogPath
        {
            get { return tbLogPath.Text; }
        }

        public int NumItems
        {
            get { return lvItems.Items.Count; }
        }

        /// <summary>
        /// Column 0 holds the model path, column 1 the input table and column 2 the output table,
        /// in the order btAdd_Click writes them. i must be below NumItems.
        /// </summary>
        public string GetGDModelAt(int i)
        {
            return lvItems.Items[i].SubItems[0].Text;
        }

        public string GetInputTableAt(int i)
        {
            return lvItems.Items[i].SubItems[1].Text;
        }

        public string GetOutputTableAt(int i)
        {
            return lvItems.Items[i].SubItems[2].Text;
        }

        /// <summary>
        /// Asks for a fitted model, the composite table to predict and the table to write.
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "Select GDM Model Parameter File";
            openFileDialog1.Filter = "GDM Parameter Files (*.txt)|*.txt";
            // Cancelling any of the three dialogs abandons the item, so no partial row is ever
            // added.
            if (DialogResult.OK != openFileDialog1.ShowDialog()) return;
            string sModel = openFileDialog1.FileName;
            // The one open dialog serves both picks, so its title and filter are reset after the
            // model path has been copied to sModel.
            openFileDialog1.Title = "Select Composite Table To Predict";
            openFileDialog1.Filter = "Comma delimited Text (*.csv)|*.csv";
            if (DialogResult.OK != openFileDialog1.ShowDialog()) return;
            string sInput = openFileDialog1.FileName;
            saveFileDialog1.Title = "Save GDM Prediction Table";
            saveFileDialog1.Filter = "Comma delimited Text (*.csv)|*.csv";
            // Prediction.csv is offered as the default name on every Add.
            saveFileDialog1.FileName = "Prediction.csv";
            if (DialogResult.OK != saveFileDialog1.ShowDialog()) return;
            lvItems.Items.Add(new ListViewItem(new string[] { sModel, sInput, saveFileDialog1.FileName }));
        }

        private void btRemove_Click(object sender, EventArgs e)
        {
            // Rows are removed from the highest selected index down, so the lower indices still to
            // be removed stay valid. Going upward, removing row 2 first would shift a selected row
            // 5 to 4.
            for (int i = lvItems.SelectedIndices.Count - 1; i >= 0; i--)
            {
                lvItems.Items.RemoveAt(lvItems.SelectedIndices[i]);
            }
        }

        protected override bool ValidateInputs()
        {
            // OK needs only a log path of at least three non-blank characters; the item list may
            // be empty.
            return PathMustBeGiven(tbLogPath.Text, "Invalid LOG File Path");
        }
    }
}
