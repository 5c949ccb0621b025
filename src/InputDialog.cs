using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GDM_Modeller
{
    /// <summary>
    /// A dialog of labelled rows, one under another, closed by OK or Cancel. The parameter
    /// dialogs add their rows in the constructor, then call AddButtons. OK closes the dialog
    /// only when ValidateInputs agrees.
    /// </summary>
    public class InputDialog : Form
    {
        private const int ROW_LEFT = 12;
        private const int ROW_WIDTH = 440;
        private int m_Top = 12;

        protected OpenFileDialog openFileDialog1 = new OpenFileDialog();
        protected SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        protected FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

        public InputDialog(string sTitle)
        {
            this.Text = sTitle;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = this.MinimizeBox = false;
        }

        /// <summary>
        /// Called when OK is pressed; a dialog that refuses shows its own message.
        /// </summary>
        protected virtual bool ValidateInputs()
        {
            return true;
        }

        protected Label AddLabelRow(string sText)
        {
            Label label = new Label();
            label.Text = sText;
            label.Location = new Point(ROW_LEFT, m_Top);
            label.Size = new Size(ROW_WIDTH, 16);
            this.Controls.Add(label);
            m_Top += 20;
            return label;
        }

        /// <summary>
        /// A text box with a browse button: sFilter null browses for a folder, otherwise for a
        /// file to open, or to save when bSave.
        /// </summary>
        protected TextBox AddPathRow(string sLabel, string sFilter, bool bSave)
        {
            AddLabelRow(sLabel);
            TextBox tb = new TextBox();
            tb.Location = new Point(ROW_LEFT, m_Top);
            tb.Size = new Size(ROW_WIDTH - 34, 20);
            Button bt = new Button();
            bt.Text = "...";
            bt.Location = new Point(ROW_LEFT + ROW_WIDTH - 28, m_Top - 1);
            bt.Size = new Size(28, 22);
            bt.Click += delegate(object sender, EventArgs e)
            {
                if (sFilter == null)
                {
                    if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
                        tb.Text = folderBrowserDialog1.SelectedPath;
                    return;
                }
                FileDialog dlg = bSave ? (FileDialog)saveFileDialog1 : openFileDialog1;
                dlg.Title = sLabel;
                dlg.Filter = sFilter;
                dlg.FilterIndex = 1;
                dlg.FileName = "";
                if (DialogResult.OK == dlg.ShowDialog())
                    tb.Text = dlg.FileName;
            };
            this.Controls.Add(tb);
            this.Controls.Add(bt);
            m_Top += 30;
            return tb;
        }

        protected TextBox AddTextRow(string sLabel, string sValue)
        {
            AddLabelRow(sLabel);
            TextBox tb = new TextBox();
            tb.Text = sValue;
            tb.Location = new Point(ROW_LEFT, m_Top);
            tb.Size = new Size(ROW_WIDTH, 20);
            this.Controls.Add(tb);
            m_Top += 30;
            return tb;
        }

        protected NumericUpDown AddNumberRow(string sLabel, decimal dMin, decimal dMax, decimal dValue, int nDecimals)
        {
            AddLabelRow(sLabel);
            NumericUpDown nud = new NumericUpDown();
            nud.Minimum = dMin;
            nud.Maximum = dMax;
            nud.DecimalPlaces = nDecimals;
            nud.Value = dValue;
            nud.Location = new Point(ROW_LEFT, m_Top);
            nud.Size = new Size(120, 20);
            this.Controls.Add(nud);
            m_Top += 30;
            return nud;
        }

        protected ComboBox AddChoiceRow(string sLabel, string[] sItems)
        {
            AddLabelRow(sLabel);
            ComboBox cb = new ComboBox();
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.Items.AddRange(sItems);
            cb.SelectedIndex = 0;
            cb.Location = new Point(ROW_LEFT, m_Top);
            cb.Size = new Size(200, 21);
            this.Controls.Add(cb);
            m_Top += 30;
            return cb;
        }

        protected CheckBox AddCheckRow(string sText)
        {
            return AddButtonRow<CheckBox>(sText);
        }

        protected RadioButton AddOptionRow(string sText)
        {
            return AddButtonRow<RadioButton>(sText);
        }

        private T AddButtonRow<T>(string sText) where T : ButtonBase, new()
        {
            T bt = new T();
            bt.Text = sText;
            bt.Location = new Point(ROW_LEFT, m_Top);
            bt.Size = new Size(ROW_WIDTH, 20);
            this.Controls.Add(bt);
            m_Top += 26;
            return bt;
        }

        /// <summary>
        /// A control placed by the caller that takes nHeight pixels of the column.
        /// </summary>
        protected void AddControlRow(Control control, int nHeight)
        {
            control.Location = new Point(ROW_LEFT, m_Top);
            control.Size = new Size(ROW_WIDTH, nHeight);
            this.Controls.Add(control);
            m_Top += nHeight + 8;
        }

        /// <summary>
        /// Adds OK (and Cancel when bCancel) under the rows and sizes the dialog to them.
        /// </summary>
        protected void AddButtons(string sOK, bool bCancel)
        {
            Button btOK = new Button();
            btOK.Text = sOK;
            btOK.Location = new Point(ROW_LEFT + ROW_WIDTH - 160, m_Top + 8);
            btOK.Size = new Size(75, 23);
            btOK.Click += delegate(object sender, EventArgs e)
            {
                if (ValidateInputs())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
            this.Controls.Add(btOK);
            this.AcceptButton = btOK;
            if (bCancel)
            {
                Button btCancel = new Button();
                btCancel.Text = "Cancel";
                btCancel.Location = new Point(ROW_LEFT + ROW_WIDTH - 75, m_Top + 8);
                btCancel.Size = new Size(75, 23);
                btCancel.DialogResult = DialogResult.Cancel;
                this.Controls.Add(btCancel);
                this.CancelButton = btCancel;
            }
            this.ClientSize = new Size(ROW_LEFT * 2 + ROW_WIDTH, m_Top + 44);
        }

        /// <summary>
        /// Shows sMessage and refuses when sPath names no file.
        /// </summary>
        protected static bool FileMustExist(string sPath, string sMessage)
        {
            if (File.Exists(sPath))
                return true;
            MessageBox.Show(sMessage, "ERROR");
            return false;
        }

        /// <summary>
        /// Shows sMessage and refuses when sPath is too short to name a file.
        /// </summary>
        protected static bool PathMustBeGiven(string sPath, string sMessage)
        {
            if (sPath.Trim().Length >= 3)
                return true;
            MessageBox.Show(sMessage, "ERROR");
            return false;
        }

        /// <summary>
        /// A grid is handed on by its path without extension, as the parameter files hold it.
        /// </summary>
        protected static string GridPath(string sPath)
        {
            return Path.ChangeExtension(sPath, null);
        }
    }
}
