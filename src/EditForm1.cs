/*
 * Runs a modal dialog that edits one predictor's quantile settings: the smallest and largest
 * values, the spline count (3 to 8), and whether those values come from the table, from a grid, or
 * from the user. The constructors read the table path and predictor count from the parameter file
 * and then set the radio buttons. Checking a radio button raises its handler, which fills the min
 * and max boxes by scanning the table or by calling the native grid routine. When the form closes,
 * the caller reads the result from the Get* properties. Apply accepts the form only when any user
 * values parse as numbers and do not decrease.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;


namespace GDM_Modeller
{
    public partial class EditForm1 : Form
    {
        /// <summary>
        /// Parameter file read through ProfileString for the table path, predictor count and grid
        /// name.
        /// </summary>
        private string                  m_ParamFilePath;
        /// <summary>
        /// Comma-separated table scanned by GetDataMinMax and GetGeographicMinMax; its first row is
        /// a header.
        /// </summary>
        private string                  m_TablePath;
    
        /// <summary>
        /// Predictor count from the parameter file; it is the column offset between the two values
        /// of a predictor in a table row.
        /// </summary>
        private int                     m_Preds;
        /// <summary>
        /// Predictor index; 0 sends the data scan to GetGeographicMinMax, and other values pick
        /// table columns and the EnvGrid key.
        /// </summary>
        private int                     m_Index;
        /// <summary>
        /// Current minimum, kept equal to whatever number tbMin last parsed to, and returned by
        /// GetMinQuant.
        /// </summary>
        private double                  m_dMin;
        private double                  m_dMax;
        /// <summary>
        /// Callback given a status message and a number; it is invoked during the table scans and
        /// passed to the native grid routine.
        /// </summary>
        private FPtr                    m_fptr;
        /// <summary>
        /// Set only when the predictor name is "Geographic Distance"; it keeps rbPred disabled.
        /// </summary>
        private bool                    m_HaveGeo;


        /// <summary>
        /// Native routine that computes a grid's minimum and maximum. It gets the grid name without
        /// the ".flt" extension, writes both out values, and returns success. The private
        /// two-argument overload below calls it.
        /// </summary>
        [DllImport("GdmBinLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool       GetGridMinMax(
                                          string        GridPath, 
                                          out double    dMin, 
                                          out double    dMax,
                                          FPtr          fptr);

        /// <summary>
        /// Opens the dialog in data or grid mode with min and max already known.
        /// </summary>
        public EditForm1(string ParamFilePath, int nIndex, string sPredictor,
                         double dMin, double dMax, int nSplines, predState state, FPtr fptr)
        {
            // Must run first, because every assignment below writes to controls it creates.
            InitializeComponent();

            m_ParamFilePath = ParamFilePath;
            // Table path under RESPONSE/InputData, needed before a radio handler starts a scan.
            m_TablePath     = ProfileString.GetProfileString("RESPONSE", "InputData", m_ParamFilePath);

            m_Preds     = ProfileString.GetProfileInt("PREDICTORS", "NumPredictors", m_ParamFilePath);
            m_Index     = nIndex;
            m_dMin      = dMin;
            m_dMax      = dMax;
            m_fptr      = fptr;
            this.Text   = "Edit Predictor Parameters for <" + sPredictor +">";

            // Each assignment raises tbMin_TextChanged and tbMax_TextChanged, which parse the text
            // back into m_dMin and m_dMax.
            tbMin.Text  = dMin.ToString();
            tbMax.Text  = dMax.ToString();

            // NumericUpDown throws if nSplines is outside the designer range of 3 to 8. rbUser is
            // not checked yet, so nudSplines_ValueChanged does nothing here.
            nudSplines.Value = Convert.ToDecimal(nSplines);

            if (sPredictor.Equals("Geographic Distance"))
                m_HaveGeo = true;
            // Geographic distance has no grid, so the grid option needs both a predictor and its
            // grid file.
            rbPred.Enabled =  ! m_HaveGeo;
            // Both conditions must hold: for example, a gridded predictor whose .flt file is
            // missing still leaves rbPred disabled.
            rbPred.Enabled &= HaveGrid();

            // rbData is already checked by the designer, so psData raises no handler and the
            // passed min and max stay. psGrid raises rbPred_CheckedChanged, which may replace them
            // with the grid's values. Any other state leaves rbData checked.
            if (state == predState.psData)
            {
                rbData.Checked = true;
            }
            else if (state == predState.psGrid)
            {
                rbPred.Checked = true;
            }
            // Shows the min and max boxes and hides all eight user boxes.
            ToggleMinMax(true);
            ShowUserDefined(0);
            
         }

        /// <summary>
        /// Opens the dialog in user mode. UserQuants must hold at least nSplines values: its first
        /// and last entries become min and max.
        /// </summary>
        public EditForm1(string ParamFilePath, int nIndex, string sPredictor,
                         double[] UserQuants, int nSplines, FPtr fptr)
        {
            InitializeComponent();

            m_ParamFilePath = ParamFilePath;
            m_TablePath     = ProfileString.GetProfileString("RESPONSE", "InputData", m_ParamFilePath);
          
            m_Preds     = ProfileString.GetProfileInt("PREDICTORS", "NumPredictors", m_ParamFilePath);
            m_Index     = nIndex;
            // For example, nSplines 4 and UserQuants {0, 2, 5, 9} give m_dMin 0 and m_dMax 9.
            m_dMin      = UserQuants[0];
            m_dMax      = UserQuants[nSplines - 1];
            m_fptr      = fptr;
            this.Text   = "Edit Predictor Parameters for <" + sPredictor +">";

            tbMin.Text  = m_dMin.ToString();
            tbMax.Text  = m_dMax.ToString();

            nudSplines.Value = Convert.ToDecimal(nSplines);

            if (sPredictor.Equals("Geographic Distance"))
                m_HaveGeo = true;
            rbPred.Enabled =  ! m_HaveGeo;
            rbPred.Enabled &= HaveGrid();


            // Raises rbUser_CheckedChanged, which lays out the boxes and copies tbMin and tbMax
            // into the first and last of them.
            rbUser.Checked  = true;
            ToggleMinMax(false);
            // This layout call writes tbMin and tbMax into the end boxes, so
            // InitUserDefinedQuantiles must run after it to place all the passed values.
            ShowUserDefined(nSplines);
            InitUserDefinedQuantiles(UserQuants, nSplines);
         }
        
        /// <summary>
        /// Writes the first nSplines values into tb1 onward. A count of 1, 2 or above 8 writes
        /// nothing. Counts from 3 to 8 need that many entries in UserQuants.
        /// </summary>
        private void InitUserDefinedQuantiles(double[] UserQuants, int nSplines)
        {
            switch (nSplines)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    tb1.Text    = UserQuants[0].ToString();
                    tb2.Text    = UserQuants[1].ToString();
                    tb3.Text    = UserQuants[2].ToString();
                    break;
                case 4:
                    tb1.Text    = UserQuants[0].ToString();
                    tb2.Text    = UserQuants[1].ToString();
                    tb3.Text    = UserQuants[2].ToString();
                    tb4.Text    = UserQuants[3].ToString();
                    break;
                case 5:
                    tb1.Text    = UserQuants[0].ToString();
                    tb2.Text    = UserQuants[1].ToString();
                    tb3.Text    = UserQuants[2].ToString();
                    tb4.Text    = UserQuants[3].ToString();
                    tb5.Text    = UserQuants[4].ToString();
                    break;
                case 6:
                    tb1.Text    = UserQuants[0].ToString();
                    tb2.Text    = UserQuants[1].ToString();
                    tb3.Text    = UserQuants[2].ToString();
                    tb4.Text    = UserQuants[3].ToString();
                    tb5.Text    = UserQuants[4].ToString();
                    tb6.Text    = UserQuants[5].ToString();
                    break;
                case 7:
                    tb1.Text    = UserQuants[0].ToString();
                    tb2.Text    = UserQuants[1].ToString();
                    tb3.Text    = UserQuants[2].ToString();
                    tb4.Text    = UserQuants[3].ToString();
                    tb5.Text    = UserQuants[4].ToString();
                    tb6.Text    = UserQuants[5].ToString();
                    tb7.Text    = UserQuants[6].ToString();
                    break;
                case 8:
                    tb1.Text    = UserQuants[0].ToString();
                    tb2.Text    = UserQuants[1].ToString();
                    tb3.Text    = UserQuants[2].ToString();
                    tb4.Text    = UserQuants[3].ToString();
                    tb5.Text    = UserQuants[4].ToString();
                    tb6.Text    = UserQuants[5].ToString();
                    tb7.Text    = UserQuants[6].ToString();
                    tb8.Text    = UserQuants[7].ToString();
                    break;
                default:
                    break;
            }            
        }
        
        /// <summary>
        /// Builds the key from the index, so index 3 reads "EnvGrid3", and checks for that name
        /// with ".flt" appended. The result depends only on the file existing.
        /// </summary>
        private bool HaveGrid()
        {
            return (File.Exists(ProfileString.GetProfileString("PREDICTORS", "EnvGrid" + m_Index.ToString(), m_ParamFilePath) + ".flt"));
        }

        /// <summary>
        /// One chained assignment, so the two boxes and their labels are always shown or hidden
        /// together.
        /// </summary>
        private void ToggleMinMax(bool show)
        {
            tbMin.Visible = lbMin.Visible = tbMax.Visible = lbMax.Visible = show;
        }

        /// <summary>
        /// A count of 0 hides every user box. For a count n from 3 to 8, it shows tb1 to tbn and
        /// their labels and hides the rest. Label n reads "Maximum Quantile:". tbMin and tbMax are
        /// copied into tb1 and tbn. Any other count changes nothing.
        /// </summary>
        private void ShowUserDefined(int splines)
        {
            switch (splines)
            {
                case 0: // All quantiles derived from data
                    tb1.Visible = lb1.Visible = tb2.Visible = lb2.Visible = tb3.Visible = lb3.Visible = false;
                    tb4.Visible = lb4.Visible = tb5.Visible = lb5.Visible = tb6.Visible = lb6.Visible = false;
                    tb7.Visible = lb7.Visible = tb8.Visible = lb8.Visible = false;
                    break;
                case 3:
                    tb1.Visible = lb1.Visible = tb2.Visible = lb2.Visible = tb3.Visible = lb3.Visible = true;
                    tb4.Visible = lb4.Visible = tb5.Visible = lb5.Visible = tb6.Visible = lb6.Visible = false;
                    tb7.Visible = lb7.Visible = tb8.Visible = lb8.Visible = false;
                    // Only at count 3 is lb3 the maximum label; the larger cases reset it to the
                    // interior text.
                    lb3.Text = "Maximum Quantile:";
                    tb1.Text = tbMin.Text;
                    tb3.Text = tbMax.Text;
                    break;
                case 4:
                    tb1.Visible = lb1.Visible = tb2.Visible = lb2.Visible = true;
                    tb3.Visible = lb3.Visible = tb4.Visible = lb4.Visible = true;
                    tb5.Visible = lb5.Visible = tb6.Visible = lb6.Visible = false;
                    tb7.Visible = lb7.Visible = tb8.Visible = lb8.Visible = false;
                    // Relabels the boxes that a smaller count may have marked as maximum. For
                    // example, after count 3, lb3 must read "Interior" again.
                    lb2.Text = lb3.Text = "   Interior Quantile:";
                    lb4.Text = "Maximum Quantile:";
                    tb1.Text = tbMin.Text;
                    tb4.Text = tbMax.Text;
                    break;
                case 5:
                    tb1.Visible = lb1.Visible = tb2.Visible = lb2.Visible = tb3.Visible = lb3.Visible = true;
                    tb4.Visible = lb4.Visible = tb5.Visible = lb5.Visible = true;
                    tb6.Visible = lb6.Visible = tb7.Visible = lb7.Visible = tb8.Visible = lb8.Visible = false;
                    lb2.Text = lb3.Text = lb4.Text = "   Interior Quantile:";
                    lb5.Text = "Maximum Quantile:";
                    tb1.Text = tbMin.Text;
                    tb5.Text = tbMax.Text;
                    break;
                case 6:
                    tb1.Visible = lb1.Visible = tb2.Visible = lb2.Visible = tb3.Visible = lb3.Visible = true;
                    tb4.Visible = lb4.Visible = tb5.Visible = lb5.Visible = tb6.Visible = lb6.Visible = true;
                    tb7.Visible = lb7.Visible = tb8.Visible = lb8.Visible = false;
                    lb2.Text = lb3.Text = lb4.Text = lb5.Text = "   Interior Quantile:";
                    lb6.Text = "Maximum Quantile:";
                    tb1.Text = tbMin.Text;
                    tb6.Text = tbMax.Text;
                    break;
                case 7:
                    tb1.Visible = lb1.Visible = tb2.Visible = lb2.Visible = tb3.Visible = lb3.Visible = true;
                    tb4.Visible = lb4.Visible = tb5.Visible = lb5.Visible = tb6.Visible = lb6.Visible = true;
                    tb7.Visible = lb7.Visible = true;
                    tb8.Visible = lb8.Visible = false;
                    lb2.Text = lb3.Text = lb4.Text = lb5.Text = lb6.Text = "   Interior Quantile:";
                    lb7.Text = "Maximum Quantile:";
                    tb1.Text = tbMin.Text;
                    tb7.Text = tbMax.Text;
                    break;
                case 8:
                    tb1.Visible = lb1.Visible = tb2.Visible = lb2.Visible = tb3.Visible = lb3.Visible = true;
                    tb4.Visible = lb4.Visible = tb5.Visible = lb5.Visible = tb6.Visible = lb6.Visible = true;
                    tb7.Visible = lb7.Visible = tb8.Visible = lb8.Visible = true;
                    lb2.Text = lb3.Text = lb4.Text = lb5.Text = lb6.Text = lb7.Text = "   Interior Quantile:";
                    lb8.Text = "Maximum Quantile:";
                    tb1.Text = tbMin.Text;
                    tb8.Text = tbMax.Text;
                    break;
                default:
                    break;
             }
        }
        
        /// <summary>
        /// Reads the spinner, so the value is always between 3 and 8.
        /// </summary>
        public int GetSplineCount
        {
            get
            {
                return (int)nudSplines.Value;
            }
        }        

        /// <summary>
        /// Tracks the parsed tbMin text, so after a data or grid scan it holds the value rounded to
        /// 6 decimals.
        /// </summary>
        public double GetMinQuant
        {
            get
            {
                return m_dMin;
            }
        }

        public double GetMaxQuant
        {
            get
            {
                return m_dMax;
            }
        }

        public double[] GetUserDefinedQuants
        {
            get 
            {
                int nSplines            = GetSplineCount;                      
                double[] UserQuants     = new double[nSplines];

                switch (nSplines)
                {
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        UserQuants[0]   = Convert.ToDouble(tb1.Text);
                        UserQuants[1]   = Convert.ToDouble(tb2.Text);
                        UserQuants[2]   = Convert.ToDouble(tb3.Text);
                        break;
                    case 4:
                        UserQuants[0]   = Convert.ToDouble(tb1.Text);
                        UserQuants[1]   = Convert.ToDouble(tb2.Text);
                        UserQuants[2]   = Convert.ToDouble(tb3.Text);
                        UserQuants[3]   = Convert.ToDouble(tb4.Text);
                        break;
                    case 5:
                        UserQuants[0]   = Convert.ToDouble(tb1.Text);
                        UserQuants[1]   = Convert.ToDouble(tb2.Text);
                        UserQuants[2]   = Convert.ToDouble(tb3.Text);
                        UserQuants[3]   = Convert.ToDouble(tb4.Text);
                        UserQuants[4]   = Convert.ToDouble(tb5.Text);
                        break;
                    case 6:
                        UserQuants[0]   = Convert.ToDouble(tb1.Text);
                        UserQuants[1]   = Convert.ToDouble(tb2.Text);
                        UserQuants[2]   = Convert.ToDouble(tb3.Text);
                        UserQuants[3]   = Convert.ToDouble(tb4.Text);
                        UserQuants[4]   = Convert.ToDouble(tb5.Text);
                        UserQuants[5]   = Convert.ToDouble(tb6.Text);
                        break;
                    case 7:
                        UserQuants[0]   = Convert.ToDouble(tb1.Text);
                        UserQuants[1]   = Convert.ToDouble(tb2.Text);
                        UserQuants[2]   = Convert.ToDouble(tb3.Text);
                        UserQuants[3]   = Convert.ToDouble(tb4.Text);
                        UserQuants[4]   = Convert.ToDouble(tb5.Text);
                        UserQuants[5]   = Convert.ToDouble(tb6.Text);
                        UserQuants[6]   = Convert.ToDouble(tb7.Text);
                        break;
                    case 8:
                        UserQuants[0]   = Convert.ToDouble(tb1.Text);
                        UserQuants[1]   = Convert.ToDouble(tb2.Text);
                        UserQuants[2]   = Convert.ToDouble(tb3.Text);
                        UserQuants[3]   = Convert.ToDouble(tb4.Text);
                        UserQuants[4]   = Convert.ToDouble(tb5.Text);
                        UserQuants[5]   = Convert.ToDouble(tb6.Text);
                        UserQuants[6]   = Convert.ToDouble(tb7.Text);
                        UserQuants[7]   = Convert.ToDouble(tb8.Text);
                        break;
                    default:
                        break;
                }
                
                return UserQuants;
            }
        }

        /// <summary>
        /// Checks rbData first and then rbPred; with neither checked, the result is the user mode.
        /// </summary>
        public predState GetPredState
        {
            get 
            { 
                if (rbData.Checked) 
                    return predState.psData;
                if (rbPred.Checked)
                    return predState.psGrid;
                
                return predState.psUser;
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The order matters: parsing is checked before ordering, because the ordering check
        /// converts the text and would throw on bad input. Both checks pass when rbUser is not
        /// checked.
        /// </summary>
        private void btApply_Click(object sender, EventArgs e)
        {
            if (! ValidTextBoxValues())
            {
                MessageBox.Show("User defined quantiles MUST all have valid numerical values", "ERROR");
                return;
            }
                                   
            if (! UserDefinedQuantilesAreValid())
            {
                MessageBox.Show("User defined quantiles MUST all be in monotonic increasing value", "ERROR");
                return;
            }

            // Setting OK lets the caller read the Get* properties as final.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Compares each value with the one before it. Only a drop fails, so equal neighbours pass:
        /// {1, 2, 2, 5} is accepted and {1, 3, 2} fails at i = 2.
        /// </summary>
        private bool UserDefinedQuantilesAreValid()
        {            
            if (rbUser.Checked)
            {
               double[] UserQuants  = GetUserDefinedQuants;
        
               for (int i = 1; i < UserQuants.Length; ++i)
               {
                    if (UserQuants[i] < UserQuants[i-1])
                        return false;
               }
            }
            return true;
        }
        /// <summary>
        /// Tries to parse each visible user box in order with the same culture rules that
        /// GetUserDefinedQuants uses. It focuses the first box that fails and returns false at
        /// once. Outside user mode, it returns true without looking.
        /// </summary>
        private bool ValidTextBoxValues()
        {
            double  dValue = 0;

            if (rbUser.Checked)
            {
                int nSplines    = GetSplineCount;                      

                switch (nSplines)
                {
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        if (! double.TryParse(tb1.Text, out dValue))
                        {
                            tb1.Focus();
                            return false;
                        }
                        if (! double.TryParse(tb2.Text, out dValue))
                        {
                            tb2.Focus();
                            return false;
                        }
                       if (!double.TryParse(tb3.Text, out dValue))
                        {
                            tb3.Focus();
                            return false;
                        }
                        break;
                    case 4:
                         if (!double.TryParse(tb1.Text, out dValue))
                        {
                            tb1.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb2.Text, out dValue))
                        {
                            tb2.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb3.Text, out dValue))
                        {
                            tb3.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb4.Text, out dValue))
                        {
                            tb4.Focus();
                            return false;
                        }
                       break;
                    case 5:
                        if (!double.TryParse(tb1.Text, out dValue))
                        {
                            tb1.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb2.Text, out dValue))
                        {
                            tb2.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb3.Text, out dValue))
                        {
                            tb3.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb4.Text, out dValue))
                        {
                            tb4.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb5.Text, out dValue))
                        {
                            tb5.Focus();
                            return false;
                        }
                        break;
                    case 6:
                        if (!double.TryParse(tb1.Text, out dValue))
                        {
                            tb1.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb2.Text, out dValue))
                        {
                            tb2.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb3.Text, out dValue))
                        {
                            tb3.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb4.Text, out dValue))
                        {
                            tb4.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb5.Text, out dValue))
                        {
                            tb5.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb6.Text, out dValue))
                        {
                            tb6.Focus();
                            return false;
                        }
                        break;
                    case 7:
                        if (!double.TryParse(tb1.Text, out dValue))
                        {
                            tb1.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb2.Text, out dValue))
                        {
                            tb2.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb3.Text, out dValue))
                        {
                            tb3.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb4.Text, out dValue))
                        {
                            tb4.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb5.Text, out dValue))
                        {
                            tb5.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb6.Text, out dValue))
                        {
                            tb6.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb7.Text, out dValue))
                        {
                            tb7.Focus();
                            return false;
                        }
                        break;
                    case 8:
                        if (!double.TryParse(tb1.Text, out dValue))
                        {
                            tb1.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb2.Text, out dValue))
                        {
                            tb2.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb3.Text, out dValue))
                        {
                            tb3.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb4.Text, out dValue))
                        {
                            tb4.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb5.Text, out dValue))
                        {
                            tb5.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb6.Text, out dValue))
                        {
                            tb6.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb7.Text, out dValue))
                        {
                            tb7.Focus();
                            return false;
                        }
                        if (!double.TryParse(tb8.Text, out dValue))
                        {
                            tb8.Focus();
                            return false;
                        }
                        break;
                    default:
                        break;
                }
            }
            return true;
        }
        /// <summary>
        /// Scans every data row for the lowest and highest of this predictor's two values. If the
        /// table has only its header row, dMin stays double.MaxValue and dMax stays
        /// double.MinValue.
        /// </summary>
        private void GetDataMinMax(out double dMin, out double dMax)
        {
            dMin = double.MaxValue;
            dMax = double.MinValue;
            
            double  dValue;

            int     nProgress = 0;
            int     n = 0;
            
            // Passing 0 marks the start of the scan. After it, the count rises by 1 every 10000
            // rows and goes back to 1 after 100.
            m_fptr("Extracting Min,Max Values From Data...", 0);
            
            using (StreamReader srTable = new StreamReader(m_TablePath))
            {
                // Discards the header row, so only data rows are parsed.
                String line = srTable.ReadLine();       // header
                while (! srTable.EndOfStream )
                {
                    ++n;
                
                    if (n % 10000 == 0)
                    {
                        if (++nProgress > 100) nProgress = 1;
                        m_fptr("Extracting Min,Max Values From Data...", nProgress);
                    }

                    line    = srTable.ReadLine();
                    // Splits on commas and on newlines. Columns 0 to 5 come before the predictor
                    // columns.
                    string [] words = line.Split(",\n".ToCharArray());
                
                    // With m_Index 2 and m_Preds 5, this reads column 7 (zero-based), and the
                    // second read below takes column 12.
                    dValue  = Convert.ToDouble(words[(m_Index - 1) + 6]);
                    if (dValue < dMin) 
                        dMin = dValue;
                    if (dValue > dMax) 
                        dMax = dValue;     
                
                    // The matching value sits m_Preds columns further on. Both values are folded
                    // into one range.
                    dValue  = Convert.ToDouble(words[(m_Index - 1) + 6 + m_Preds]);
                    if (dValue < dMin) 
                        dMin = dValue;
                    if (dValue > dMax) 
                        dMax = dValue;     
                }
            }

            // Resets the status with a count of 0 once the file is closed.
            m_fptr("Ready...", 0);
        }
        
        /// <summary>
        /// Computes, for each row, the straight-line distance between the coordinate pairs in
        /// columns 2–3 and 4–5 and keeps the smallest and largest. From (0, 0) to (3, 4), dX is 4
        /// and dY is 3, giving 5.
        /// </summary>
        private void GetGeographicMinMax(out double dMin, out double dMax)
        {
            dMin = double.MaxValue;
            dMax = double.MinValue;
            
            int     nProgress = 0;
            int     n = 0;

            m_fptr("Extracting Min,Max Values From Data...", 0);
            
            using (StreamReader srTable = new StreamReader(m_TablePath))
            {
                String      line = srTable.ReadLine();       // header
            
                // Local accumulators, copied to the out values only after the loop; a file with
                // only a header leaves double.MaxValue and double.MinValue.
                double      dMinGeo = double.MaxValue;
                double      dMaxGeo = double.MinValue;
                while (! srTable.EndOfStream )
                {
                    ++n;
                
                    if (n % 10000 == 0)
                    {
                        if (++nProgress > 100)
                            nProgress = 1;
                        m_fptr("Extracting Min,Max Values From Data...", nProgress);
                    }

                    line                = srTable.ReadLine();
                    string[] words      = line.Split(",\n".ToCharArray());

                    double dLatFrom     = Convert.ToDouble(words[2]);
                    double dLonFrom     = Convert.ToDouble(words[3]);
                    double dLatTo       = Convert.ToDouble(words[4]);
                    double dLonTo       = Convert.ToDouble(words[5]);
                    double dX           = Math.Abs(dLonTo - dLonFrom);
                    double dY           = Math.Abs(dLatTo - dLatFrom);
                    double dDistance    = Math.Sqrt(dX * dX + dY * dY);

                    if (dDistance       < dMinGeo)	
                        dMinGeo         = dDistance;

                    if (dDistance       > dMaxGeo)
                        dMaxGeo         = dDistance;
                }

                dMin                    = dMinGeo;
                dMax                    = dMaxGeo;

            }
            m_fptr("Ready...", 0);
        }

           
        /// <summary>
        /// Reads the same EnvGrid key and ".flt" file that HaveGrid checks.
        /// </summary>
        private bool GetGridMinMax(out double dMin, out double dMax)
        {
            // Falls back to the current fields when the file is missing and returns false. Because
            // rbPred_CheckedChanged passes the fields themselves, they then keep their values.
            string  sGridName   = ProfileString.GetProfileString("PREDICTORS", "EnvGrid" + m_Index.ToString(), m_ParamFilePath);
            if (File.Exists(sGridName + ".flt"))
                return GetGridMinMax(sGridName, out dMin, out dMax, m_fptr);
            else
            {
                dMin = m_dMin;
                dMax = m_dMax;
                return false;
            }
        }

        /// <summary>
        /// Linen marks a box that only the program fills, and white marks one the user can type in.
        /// </summary>
        private void tbMin_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (tbMin.ReadOnly)
                tbMin.BackColor = Color.Linen;
            else
                tbMin.BackColor = Color.White;
        }

        private void tbMax_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (tbMax.ReadOnly)
                tbMax.BackColor = Color.Linen;
            else
                tbMax.BackColor = Color.White;
        }

        /// <summary>
        /// Writing the parsed number back normalises the text, for example "1.50" to "1.5". It
        /// raises this handler again, which parses to the same text. Text that is not a number
        /// leaves m_dMin unchanged.
        /// </summary>
        private void tbMin_TextChanged(object sender, EventArgs e)
        {
            double dValue = 0;

            if (double.TryParse(tbMin.Text, out dValue))
            {
                tbMin.Text  = dValue.ToString();
                m_dMin      = dValue;                
            }
        }

        private void tbMax_TextChanged(object sender, EventArgs e)
        {
             double dValue = 0;

            if (double.TryParse(tbMax.Text, out dValue))
            {
                tbMax.Text  = dValue.ToString();
                m_dMax      = dValue;               
            }           
        }

        /// <summary>
        /// Raised on both check and uncheck, so the guard runs the scan only for the button that
        /// was checked.
        /// </summary>
        private void rbData_CheckedChanged(object sender, EventArgs e)
        {
            if (rbData.Checked)
            {
                ToggleMinMax(true);
                ShowUserDefined(0);
                tbMin.ReadOnly = tbMax.ReadOnly = true;
                tbMin.Focus();
                // Index 0 takes the coordinate-distance range, and any other index takes the table
                // columns.
                if(m_Index == 0)
                    GetGeographicMinMax(out m_dMin, out m_dMax);
                else
                    GetDataMinMax(out m_dMin, out m_dMax);

                // Setting these raises the TextChanged handlers, which store the rounded numbers
                // back into the fields. For example, 0.12345678 is shown and kept as 0.123457.
                tbMin.Text = Math.Round(m_dMin, 6).ToString();
                tbMax.Text = Math.Round(m_dMax, 6).ToString();
                // Repaints at once with the new values.
                Refresh();
            }
        }

           private void rbPred_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPred.Checked)
            {
                ToggleMinMax(true);
                ShowUserDefined(0);
                tbMin.ReadOnly = tbMax.ReadOnly = true;
                tbMin.Focus();
                // The boxes change only when the native call succeeds; otherwise they keep the
                // previous min and max.
                if(GetGridMinMax(out m_dMin, out m_dMax))
                {
                    tbMin.Text = Math.Round(m_dMin, 6).ToString();
                    tbMax.Text = Math.Round(m_dMax, 6).ToString();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Hides the min and max boxes and shows as many user boxes as the spinner's count. The
        /// first and last boxes are refilled from tbMin and tbMax.
        /// </summary>
        private void rbUser_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUser.Checked)
            {
                ToggleMinMax(false);
                ShowUserDefined(Convert.ToInt32(nudSplines.Value));
                tb1.Focus();
            }
        }

        /// <summary>
        /// Relayouts only in user mode. Each change refills the first and last boxes from tbMin and
        /// tbMax, replacing anything typed there.
        /// </summary>
        private void nudSplines_ValueChanged(object sender, EventArgs e)
        {
            if (rbUser.Checked)
            {
                ToggleMinMax(false);
                ShowUserDefined(Convert.ToInt32(nudSplines.Value));
                tb1.Focus();
            }
        }
   }
}
