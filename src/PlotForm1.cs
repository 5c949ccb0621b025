/*
 * Draws the fitted GDM model stored in a parameter file as TeeChart plots: one curve per
 * predictor, two observed-versus-predicted scatter plots, two bar histograms and a composite of
 * all predictor curves. The path constructor fills the checkbox list from parameter file keys and
 * sorts predictors into active, unused and whole-model groups. Load then computes the shared axis
 * maximum and checks the composite item, and after that every check goes through
 * lvPredList_ItemChecked to DoPredictorPlot, which picks a plot routine from the checked item's
 * group. Each predictor curve is built the same way: coefficient-weighted quadratic spline bases
 * from doSplineCalc are summed over 1000 points from the first knot towards the last. The handler
 * keeps one item checked at a time, and ParamFilePath, GeoIndex, LatestPredIndex and dMaxAxisValue
 * are the state the handlers share.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using System.IO;

namespace GDM_Modeller
{
    public partial class PlotForm1 : Form
    {
        /// <summary>
        /// Position of the geographic distance item in the whole list, not within its group. It is
        /// set only when UseEuclidean is 1, so DoPredictorPlot tests that key before comparing
        /// against it.
        /// </summary>
        private int GeoIndex;
        /// <summary>
        /// True while the path constructor fills the list, so lvPredList_ItemChecked ignores check
        /// events before dMaxAxisValue has been computed.
        /// </summary>
        private bool AtStart;
        /// <summary>
        /// Path of the parameter file that every lookup reads. It is null when the parameterless
        /// constructor is used, which makes PlotForm1_Load return at once.
        /// </summary>
        private string ParamFilePath;
        /// <summary>
        /// List index of the item plotted last. Unchecking that item, and no other, clears the
        /// chart.
        /// </summary>
        private int LatestPredIndex;
        /// <summary>
        /// Text of the geographic list item. DoCompositePlot tells it apart from environmental
        /// predictors by this exact text.
        /// </summary>
        private string GeoLabel = "Geographic Distance";
        /// <summary>
        /// Eight series colours, used in turn by index modulo the array length, so the ninth
        /// predictor starts again at red.
        /// </summary>
        Color[] myColors = new Color[] {Color.Red,Color.Green,Color.Orange,Color.DarkBlue,Color.DarkGoldenrod,
                                        Color.Crimson,Color.DarkGray,Color.DarkOliveGreen};
        /// <summary>
        /// Number of sample points in each predictor curve and in each exported CSV column.
        /// </summary>
        private int PlotDataVectorLength = 1000;
        /// <summary>
        /// Number of steps in the red reference line drawn over the observed-versus-predicted
        /// scatter plots.
        /// </summary>
        private int RegressionLineSegments = 100;
        /// <summary>
        /// Largest end value among the active predictor curves, computed once in PlotForm1_Load. It
        /// is the shared upper bound of the left axis when Max. of Predictors is selected.
        /// </summary>
        private double dMaxAxisValue;

        /// <summary>
        /// Used when there is no parameter file. The chart shows only a red notice that the model
        /// has no significant predictors, and the list stays empty.
        /// </summary>
        public PlotForm1()
        {
            InitializeComponent();
            // ParamFilePath is still null here, and concatenating null adds nothing, so the angle
            // brackets in the title are empty.
            this.Text = "Plot GDM Results: <" + this.ParamFilePath + ">";
            this.tChart1.Aspect.View3D = false;
            this.tChart1.SubHeader.Text = "Model Has No Significant Predictors";
            this.tChart1.SubHeader.Color = Color.Red;
            this.tChart1.SubHeader.Font.Size = 12;
            this.tChart1.SubHeader.Visible = true;
            this.tChart1.Refresh();
            AtStart = false;
        }

        /// <summary>
        /// Opens the form for one parameter file and fills the predictor list from it. Plotting
        /// waits until the Load event.
        /// </summary>
        public PlotForm1(string sPath)
        {
            InitializeComponent();
            ParamFilePath = sPath;
            this.Text = "Plot GDM Results: <" + this.ParamFilePath + ">";
            this.tChart1.Aspect.View3D = false;
            // AtStart is set around PopulatePredictorList so that no check event can start a plot
            // while the list is half built.
            AtStart = true;
            PopulatePredictorList(ParamFilePath);
            AtStart = false;
        }

        /// <summary>
        /// Rebuilds the list in a fixed order that the rest of the form relies on: used
        /// environmental predictors, then geographic distance if enabled, then five whole-model
        /// items in group 2. PlotFullModel picks its plot by the position of the checked item
        /// within group 2 (0 raw data, 1 link function, 2 predictor histogram, 3 response
        /// histogram, 4 composite). Inserting or reordering those items therefore changes which
        /// plot each one draws.
        /// </summary>
        private void PopulatePredictorList(string sPath)
        {
            int nRows;
            this.lvPredList.Items.Clear();
            // NumPredictors counts every predictor in the file, including ones switched off.
            // Predictors are numbered from 1.
            nRows = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "NumPredictors", sPath));
            for (int j = 1; j <= nRows; j++)
            {
                // Only the exact text 0 leaves a predictor out; any other value keeps it in the
                // list.
                if (!ProfileString.GetProfileString("PREDICTORS", "UseEnv" + j.ToString(), sPath).Equals("0"))
                {
                    // The item text is the predictor's column name from the response table header.
                    // FindIndexInParamFile later has to find that same text among the EnvTab keys.
                    lvPredList.Items.Add(GetCompositeTablePred(sPath, j).Trim());
                    // A positive coefficient sum puts the predictor in group 0 (active); a sum of
                    // zero or less puts it in group 1 (unused).
                    if (NonZeroPredictor(j, sPath))
                    {
                        lvPredList.Items[lvPredList.Items.Count - 1].Group = lvPredList.Groups[0];
                    }
                    else
                    {
                        lvPredList.Items[lvPredList.Items.Count - 1].Group = lvPredList.Groups[1];
                    }
                }
            }

            /////////////////
            if (1 == Convert.ToInt32(ProfileString.GetProfileString("GDMODEL", "UseEuclidean", sPath)))
            {
                // GeoLabel has no directory part or extension, so this adds the text unchanged.
                this.lvPredList.Items.Add(Path.GetFileNameWithoutExtension(this.GeoLabel.Trim()));
                if (NonZeroGeographicDistancePredictor(sPath))
                {
                    this.lvPredList.Items[lvPredList.Items.Count - 1].Group = lvPredList.Groups[0];
                }
                else
                {
                    this.lvPredList.Items[lvPredList.Items.Count - 1].Group = lvPredList.Groups[1];
                }
                // Recorded right after the item is added, so it is the item's index in the whole
                // list, which is what SelectedIndices returns.
                this.GeoIndex = lvPredList.Items.Count - 1;
            }
            /////////////////
            this.lvPredList.Items.Add("Raw Data Plot");
            // Group 2 holds the whole-model plots. Their order within the group is the index that
            // PlotFullModel tests.
            this.lvPredList.Items[lvPredList.Items.Count - 1].Group = lvPredList.Groups[2];

            this.lvPredList.Items.Add("Link function applied");
            this.lvPredList.Items[lvPredList.Items.Count - 1].Group = lvPredList.Groups[2];
            
            this.lvPredList.Items.Add("Predictor Histogram");
            this.lvPredList.Items[lvPredList.Items.Count - 1].Group = lvPredList.Groups[2];

            this.lvPredList.Items.Add("Response Histogram");
            this.lvPredList.Items[lvPredList.Items.Count - 1].Group = lvPredList.Groups[2];

            this.lvPredList.Items.Add("Predictor Composite");
            this.lvPredList.Items[lvPredList.Items.Count - 1].Group = lvPredList.Groups[2]; 
        }

        /// <summary>
        /// Returns the name of predictor Index. It reads only the header line of the response table
        /// named by the InputData key and takes the field at zero-based position Index + 5, so
        /// predictor 1 gives field 6. Commas and newlines both split fields.
        /// </summary>
        private string GetCompositeTablePred(string sPath, int Index)
        {
            string sResponseTable = ProfileString.GetProfileString("RESPONSE", "InputData", sPath);
            // Only the first line is read, and the reader is closed straight after.
            StreamReader mySt = new StreamReader(sResponseTable);
            string sLine = mySt.ReadLine();
            mySt.Close();
            string[] sArr = sLine.Split(",\n".ToCharArray());
            return sArr[Index + 5];
        }

        /// <summary>
        /// Decides a predictor's group by summing its PredCoef&lt;Index&gt;.&lt;i&gt; coefficients
        /// for i = 1 to PredSpl&lt;Index&gt;; only a sum above zero counts as active. With
        /// coefficients 0, 0.12 and 0 the sum is 0.12 and the predictor is active. With no splines
        /// the sum stays 0 and it is unused.
        /// </summary>
        private bool NonZeroPredictor(int Index, string sPath)
        {
            int nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "PredSpl" + Index.ToString(), sPath));
            double dContSum = 0;
            for (int i = 1; i <= nSpl; i++)
            {
                dContSum += Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", "PredCoef" + Index.ToString() + "." + i.ToString(), sPath));
            }
            if (dContSum > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same test for geographic distance, using the EuclSpl count and the EuclCoef&lt;i&gt;
        /// keys.
        /// </summary>
        private bool NonZeroGeographicDistancePredictor(string sPath)
        {
            int nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "EuclSpl", sPath));
            double dContSum = 0;
            for (int i = 1; i <= nSpl; i++)
            {
                dContSum += Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", "EuclCoef" + i.ToString(), sPath));
            }
            if (dContSum > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The form has its control box turned off, so this button is how the user closes it.
        /// </summary>
        private void bPlotClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens TeeChart's own editor on the chart so the user can restyle the current plot.
        /// </summary>
        private void btPlotEdit_Click(object sender, EventArgs e)
        {
            this.tChart1.ShowEditor();
        }

        /// <summary>
        /// The shared maximum is computed here, not in the constructor, because it needs the filled
        /// list. Checking the composite item (group 2, item 4) raises ItemChecked with AtStart
        /// already false, which draws the first plot. Without a parameter file the list is empty
        /// and the notice stays.
        /// </summary>
        private void PlotForm1_Load(object sender, EventArgs e)
        {
            if (ParamFilePath == null) return;
            dMaxAxisValue = GetMaxNonZeroPredictorValue(ParamFilePath);

            // Selection is set as well as the check because DoPredictorPlot returns without
            // drawing when SelectedIndices is empty.
            this.lvPredList.Groups[2].Items[4].Selected = true;
            this.lvPredList.Groups[2].Items[4].Checked = true;
        }

        //find maximum spline sum (f() value) in all non zero envir. predictors
        private double GetMaxNonZeroPredictorValue(string sPath)
        {
            // Rebuilds each active predictor's curve the same way the plots do and keeps the
            // largest value at a curve's last sample. Geographic distance is included when
            // UseEuclidean is 1. If group 0 is empty, it returns 0 at once, before the geographic
            // terms are read.
            double dMax = 0;
            
            if (this.lvPredList.Groups[0].Items.Count < 1)
            {
                return dMax;
            }
            for (int i = 0; i < lvPredList.Groups[0].Items.Count; i++)
            {
                // Items whose text matches no EnvTab key get 0 back and are skipped.
                int iIndexInTable = FindIndexInParamFile(lvPredList.Groups[0].Items[i].Text, sPath);
                if (iIndexInTable >= 1)
                {
                    int nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "PredSpl" + iIndexInTable.ToString(), sPath));
                    // The loop below reads index 1 for the first basis, so each predictor needs at
                    // least two knots.
                    double[] pdSplVals = new double[nSpl];
                    double[] pdSplConts = new double[nSpl];
                    for (int ii = 1; ii <= nSpl; ii++)
                    {
                        string strKey = "PredCoef" + iIndexInTable.ToString() + "." + ii.ToString();
                        pdSplConts[ii - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strKey, sPath));
                        string strSplKey = "PredSplVal" + iIndexInTable.ToString() + "." + ii.ToString();
                        pdSplVals[ii - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strSplKey, sPath));
                    }
                    //now do the plots
                    double dRangeSpl = (pdSplVals[nSpl - 1] - pdSplVals[0]);
                    // The curve is sampled at 1000 points from the first knot towards the last.
                    // With knots 10, 20 and 40 the step is 0.03 and the samples run from 10 to
                    // 39.97, so the last knot itself is not sampled.
                    double dStep = dRangeSpl / PlotDataVectorLength;
                    double[] xValues = new double[PlotDataVectorLength];
                    double[] yValues = new double[PlotDataVectorLength];
                    for (int j = 0; j < PlotDataVectorLength; j++)
                    {
                        xValues[j] = (j * dStep) + pdSplVals[0];
                        yValues[j] = 0;
                    }
                    for (int k = 0; k < nSpl; k++)
                    {

                        // Each basis uses three neighbouring knots. At the ends the missing
                        // neighbour is replaced by repeating the end knot, so the first basis
                        // starts rising at the first knot and the last one reaches 1 at the last
                        // knot.
                        double q1, q2, q3;
                        if (k == 0)
                        {
                            q1 = q2 = pdSplVals[k];
                            q3 = pdSplVals[k + 1];
                        }
                        else if (k == nSpl - 1)
                        {
                            q1 = pdSplVals[k - 1];
                            q2 = q3 = pdSplVals[k];
                        }
                        else
                        {
                            q1 = pdSplVals[k - 1];
                            q2 = pdSplVals[k];
                            q3 = pdSplVals[k + 1];
                        }
                        // _t is the basis value at the first knot, subtracted so the curve starts
                        // at 0. When the knots are in ascending order every basis is 0 there, so
                        // _t is 0.
                        double _t = doSplineCalc(pdSplVals[0], q1, q2, q3);
                        for (int l = 0; l < PlotDataVectorLength; l++)
                        {
                            double splVal = doSplineCalc(xValues[l], q1, q2, q3);
                            yValues[l] += pdSplConts[k] * (splVal - _t);
                        }
                    }

                    // The last sample is the curve's highest point when all coefficients are
                    // non-negative, because every basis rises from 0 to 1 and never falls.
                    if (dMax < yValues[PlotDataVectorLength - 1])
                    {
                        dMax = yValues[PlotDataVectorLength - 1];
                    }
                }
            }

            //geographic distance
            if (1 == Convert.ToInt32(ProfileString.GetProfileString("GDMODEL", "UseEuclidean", sPath)))
            {
                // Same construction for geographic distance, using the EuclSpl, EuclCoef and
                // EuclSplVal keys.
                int nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "EuclSpl", sPath));
                double[] pdSplVals = new double[nSpl];
                double[] pdSplConts = new double[nSpl];
                for (int ii = 1; ii <= nSpl; ii++)
                {
                    string strKey = "EuclCoef" + ii.ToString();
                    pdSplConts[ii - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strKey, sPath));
                    string strSplKey = "EuclSplVal" + ii.ToString();
                    pdSplVals[ii - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strSplKey, sPath));
                }
                //now do the plots
                double dRangeSpl = (pdSplVals[nSpl - 1] - pdSplVals[0]);
                double dStep = dRangeSpl / PlotDataVectorLength;
                double[] xValues = new double[PlotDataVectorLength];
                double[] yValues = new double[PlotDataVectorLength];
                for (int j = 0; j < PlotDataVectorLength; j++)
                {
                    xValues[j] = (j * dStep) + pdSplVals[0];
                    yValues[j] = 0;
                }
                for (int k = 0; k < nSpl; k++)
                {

                    double q1, q2, q3;
                    if (k == 0)
                    {
                        q1 = q2 = pdSplVals[k];
                        q3 = pdSplVals[k + 1];
                    }
                    else if (k == nSpl - 1)
                    {
                        q1 = pdSplVals[k - 1];
                        q2 = q3 = pdSplVals[k];
                    }
                    else
                    {
                        q1 = pdSplVals[k - 1];
                        q2 = pdSplVals[k];
                        q3 = pdSplVals[k + 1];
                    }
                    double _t = doSplineCalc(pdSplVals[0], q1, q2, q3);
                    for (int l = 0; l < PlotDataVectorLength; l++)
                    {
                        double splVal = doSplineCalc(xValues[l], q1, q2, q3);
                        yValues[l] += pdSplConts[k] * (splVal - _t);
                    }
                    // This comparison sits inside the spline loop, so it sees the partial sum
                    // after each basis is added. With non-negative coefficients the final pass
                    // gives the largest of them.
                    if (yValues[PlotDataVectorLength - 1] > dMax)
                    {
                        dMax = yValues[PlotDataVectorLength - 1];
                    }
                }
            }

            return dMax;
        }

        //Find Envir. Preditor Index in Parameter file
        private int FindIndexInParamFile(string Name, string sPath)
        {
            // Scans EnvTab1 to EnvTab<NumPredictors> for an exact, case-sensitive match and
            // returns the first number found. It returns 0 when nothing matches, and callers treat
            // anything below 1 as not found.
            int nPreds = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "NumPredictors", sPath));
            for (int i = 1; i <= nPreds; i++)
            {
                string strKey = "EnvTab" + i.ToString();
                string strVal = ProfileString.GetProfileString("PREDICTORS", strKey, sPath);
                if (strVal.Equals(Name))
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Quadratic spline basis over knots q1 ≤ q2 ≤ q3. It is 0 up to q1, 1 from q3 on, and
        /// between them two quadratic pieces that meet at q2. With q1 = 0, q2 = 1 and q3 = 2, x =
        /// 0.5 gives 0.25 / 2 = 0.125 and x = 1.5 gives 1 − 0.25 / 2 = 0.875.
        /// </summary>
        private double doSplineCalc(double dVal, double q1, double q2, double q3)
        {
            if (dVal <= q1)
            {
                return 0.0;
            }
            else if (dVal >= q3)
            {
                return 1.0;
            }
            else if ((q1 < dVal) && (dVal < q2))
            {
                // When q1 equals q2, as for the first basis, this piece can never be taken and the
                // second piece covers the whole rise. Each piece only runs when its denominator is
                // non-zero.
                return ((dVal - q1) * (dVal - q1) / ((q2 - q1) * (q3 - q1)));
            }
            else
            {
                // Reached only for q2 ≤ x < q3, so q3 − q2 and q3 − q1 are both positive. When q2
                // equals q3, as for the last basis, x ≥ q3 has already returned 1.
                return (1.0 - (((q3 - dVal) * (q3 - dVal)) / ((q3 - q2) * (q3 - q1))));
            }
        }

        /// <summary>
        /// Picks the plot for the selected item. Geographic distance is found by its list index;
        /// active predictors, unused predictors and whole-model items are found by group
        /// membership. Nothing happens without a selection, and the wait cursor is shown while
        /// plotting.
        /// </summary>
        private void DoPredictorPlot(string sPath)
        {
            if (this.lvPredList.SelectedIndices.Count < 1)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            if (1 == Convert.ToInt32(ProfileString.GetProfileString("GDMODEL", "UseEuclidean", sPath)) &&
                (lvPredList.SelectedIndices[0] == GeoIndex))
            {
                PlotGeographicDistPredictor(sPath);
            }
            else if (this.lvPredList.Groups[0].Items.Contains(this.lvPredList.SelectedItems[0]))
            {
                PlotNonZero_predictor(sPath);
            }
            else if (this.lvPredList.Groups[1].Items.Contains(this.lvPredList.SelectedItems[0]))
            {
                PlotNonZero_predictor(sPath);
                // An unused predictor's coefficients sum to zero or less, so its end value gives
                // no usable axis range. The left axis is pinned to −1..1 after
                // PlotNonZero_predictor has set it.
                this.tChart1.Axes.Left.SetMinMax(-1, 1);
            }
            else if (this.lvPredList.Groups[2].Items.Contains(this.lvPredList.SelectedItems[0]))
            {
                // PlotFullModel looks at which group 2 item is checked, not which one is selected.
                PlotFullModel(sPath);
            }
            this.Cursor = Cursors.Arrow;
        }

        //Plots geographic distance preditor
        private void PlotGeographicDistPredictor(string sPath)
        {
            // Replaces whatever is on the chart with one red line for the geographic distance
            // function. The line is built from the EuclSpl knots and EuclCoef coefficients in the
            // same way as the environmental curves.
            this.tChart1.Series.Clear();

            Steema.TeeChart.Styles.Line aChart1Series = new Steema.TeeChart.Styles.Line(this.tChart1.Chart);
            this.tChart1.Series.Add(aChart1Series);

            //Get Spline Info
            int nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "EuclSpl", sPath));
            double[] pdSplVals = new double[nSpl];
            double[] pdSplConts = new double[nSpl];
            for (int i = 1; i <= nSpl; i++)
            {
                string strKey = "EuclCoef" + i.ToString();
                pdSplConts[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strKey, sPath));
                string strSplKey = "EuclSplVal" + i.ToString();
                pdSplVals[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strSplKey, sPath));
            }
            //now do the plots
            double dRangeSpl = (pdSplVals[nSpl - 1] - pdSplVals[0]);
            double dStep = dRangeSpl / PlotDataVectorLength;
            double[] xValues = new double[PlotDataVectorLength];
            double[] yValues = new double[PlotDataVectorLength];
            for (int i = 0; i < PlotDataVectorLength; i++)
            {
                xValues[i] = (i * dStep) + pdSplVals[0];
                yValues[i] = 0;
            }
            for (int i = 0; i < nSpl; i++)
            {
                double q1, q2, q3;
                if (i == 0)
                {
                    q1 = q2 = pdSplVals[i];
                    q3 = pdSplVals[i + 1];
                }
                else if (i == nSpl - 1)
                {
                    q1 = pdSplVals[i - 1];
                    q2 = q3 = pdSplVals[i];
                }
                else
                {
                    q1 = pdSplVals[i - 1];
                    q2 = pdSplVals[i];
                    q3 = pdSplVals[i + 1];
                }
                double _t = doSplineCalc(pdSplVals[0], q1, q2, q3);
                for (int j = 0; j < PlotDataVectorLength; j++)
                {
                    double splVal = doSplineCalc(xValues[j], q1, q2, q3);
                    yValues[j] += pdSplConts[i] * (splVal - _t);
                }
            }

            // x and y are added as pairs, so the x axis shows distance in the units of the knot
            // values.
            aChart1Series.Add(xValues, yValues);
            aChart1Series.Color = Color.Red;
            this.tChart1.Legend.Visible = false;

            // The bottom axis spans the first knot to the last.
            this.tChart1.Axes.Bottom.Minimum = pdSplVals[0];
            this.tChart1.Axes.Bottom.Maximum = pdSplVals[nSpl - 1];
            this.tChart1.Axes.Bottom.Labels.ValueFormat = "#,##0.00;(#,##0.00)";
            // Current Predictor scales this curve alone, from 0 to its own end value. Max. of
            // Predictors uses the shared dMaxAxisValue so that curves can be compared by height.
            if (this.rbVRangeCurrent.Checked == true)//another option is to show relative values
            {
                this.tChart1.Axes.Left.SetMinMax(0.0, yValues[PlotDataVectorLength - 1]);                
            }
            else
            {
                this.tChart1.Axes.Left.SetMinMax(0.0, dMaxAxisValue);                
            }
            this.tChart1.Axes.Left.MinimumOffset = 1;
            this.tChart1.Axes.Left.MaximumOffset = 1;
            //get values
            string myPred = "Geographic Distance";
            this.tChart1.Axes.Left.Title.Font.Name = "Arial";
            this.tChart1.Axes.Left.Title.Font.Size = 12;
            this.tChart1.Axes.Left.Title.Font.Bold = true;
            this.tChart1.Axes.Left.Labels.ValueFormat = "#,##0.00;(#,##0.00)";
            this.tChart1.Axes.Left.Title.Text = "f(" + myPred + ")";
            this.tChart1.Header.Visible = false;
            tChart1.Footer.Font.Name = "Arial";
            tChart1.Footer.Font.Color = Color.Black;
            tChart1.Footer.Font.Size = 12;
            tChart1.Footer.Font.Bold = true;
            tChart1.Footer.Text = myPred;
        }

        //plots Environmental Predictors
        private void PlotNonZero_predictor(string sPath)
        {
            // Draws the selected environmental predictor's curve. The selected item's text is
            // turned back into its parameter file number, and an unknown name returns before the
            // chart is touched.
            if (lvPredList.SelectedIndices.Count < 1)
            {
                return;
            }
            int iIndexInTable = FindIndexInParamFile(lvPredList.Items[lvPredList.SelectedIndices[0]].Text, sPath);
            if (iIndexInTable < 1)
            {
                return;
            }

            // The chart is cleared and an empty series added even if the item turns out to be
            // unchecked below, so an unchecked selection leaves a blank chart.
            this.tChart1.Series.Clear();

            Steema.TeeChart.Styles.Line aChart1Series = new Steema.TeeChart.Styles.Line(this.tChart1.Chart);
            this.tChart1.Series.Add(aChart1Series);
            //check if we need to plot this at all
            if (lvPredList.Items[lvPredList.SelectedIndices[0]].Checked)
            {
                //get spline values
                int nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "PredSpl" + iIndexInTable.ToString(), sPath));
                // In the keys, knot values and coefficients are numbered from 1 (PredSplVal3.1 to
                // PredSplVal3.<nSpl>); in the arrays they are stored from 0.
                double[] pdSplVals = new double[nSpl];
                double[] pdSplConts = new double[nSpl];
                for (int i = 1; i <= nSpl; i++)
                {
                    string strKey = "PredCoef" + iIndexInTable.ToString() + "." + i.ToString();
                    pdSplConts[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strKey, sPath));
                    string strSplKey = "PredSplVal" + iIndexInTable.ToString() + "." + i.ToString();
                    pdSplVals[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strSplKey, sPath));
                }
                //now do the plots
                double dRangeSpl = (pdSplVals[nSpl - 1] - pdSplVals[0]);
                double dStep = dRangeSpl / this.PlotDataVectorLength;
                double[] xValues = new double[this.PlotDataVectorLength];
                double[] yValues = new double[this.PlotDataVectorLength];
                for (int i = 0; i < this.PlotDataVectorLength; i++)
                {
                    xValues[i] = (i * dStep) + pdSplVals[0];
                    yValues[i] = 0;
                }
                for (int i = 0; i < nSpl; i++)
                {

                    double q1, q2, q3;
                    if (i == 0)
                    {
                        q1 = q2 = pdSplVals[i];
                        q3 = pdSplVals[i + 1];
                    }
                    else if (i == nSpl - 1)
                    {
                        q1 = pdSplVals[i - 1];
                        q2 = q3 = pdSplVals[i];
                    }
                    else
                    {
                        q1 = pdSplVals[i - 1];
                        q2 = pdSplVals[i];
                        q3 = pdSplVals[i + 1];
                    }
                    double _t = doSplineCalc(pdSplVals[0], q1, q2, q3);
                    for (int j = 0; j < this.PlotDataVectorLength; j++)
                    {
                        double splVal = doSplineCalc(xValues[j], q1, q2, q3);
                        yValues[j] += pdSplConts[i] * (splVal - _t);
                    }
                }

                aChart1Series.Add(xValues, yValues);
                aChart1Series.Color = Color.Red;
                this.tChart1.Legend.Visible = false;

                this.tChart1.Axes.Bottom.Minimum = pdSplVals[0];
                this.tChart1.Axes.Bottom.Maximum = pdSplVals[nSpl - 1];
                this.tChart1.Axes.Bottom.Labels.ValueFormat = "#,##0.00;(#,##0.00)";
                if (this.rbVRangeCurrent.Checked == true)//another option is to show relative values
                {
                    this.tChart1.Axes.Left.SetMinMax(0.0, yValues[PlotDataVectorLength - 1]);
                }
                else
                {
                    // Here the lower bound is the curve's first value, which is 0 when the knots
                    // are in ascending order.
                    this.tChart1.Axes.Left.SetMinMax(yValues[0], dMaxAxisValue);
                }
                this.tChart1.Axes.Left.MinimumOffset = 1;
                this.tChart1.Axes.Left.MaximumOffset = 1;
                this.tChart1.Axes.Left.Labels.ValueFormat = "#,##0.00;(#,##0.00)";
                //get values
                string myPred = GetCompositeTablePred(sPath, iIndexInTable);
                this.tChart1.Axes.Left.Title.Font.Size = 12;
                this.tChart1.Axes.Left.Title.Font.Bold = true;
                this.tChart1.Axes.Left.Title.Font.Name = "Arial";
                // The axis title and footer use the header name from the response table, fetched
                // by the predictor's parameter file number.
                this.tChart1.Axes.Left.Title.Text = "f(" + myPred + ")";
                this.tChart1.Header.Visible = false;
                tChart1.Footer.Font.Name = "Arial";
                tChart1.Footer.Font.Color = Color.Black;
                tChart1.Footer.Font.Size = 12;
                tChart1.Footer.Font.Bold = true;
                tChart1.Footer.Text = myPred;
            }//if(checked...)
        }

        //Gget Name of Environmental Predictor from table
        private string GetEnvTablePred(string sPath, int Index)
        {
            // Reads the header line of the table named by the EnvTable key and returns the field
            // at zero-based position Index + 1, so predictor 1 gives field 2.
            string sEnvTable = ProfileString.GetProfileString("PREDICTORS", "EnvTable", sPath);
            StreamReader mySt = new StreamReader(sEnvTable);
            string sLine = mySt.ReadLine();
            mySt.Close();
            string[] sArr = sLine.Split(",\n".ToCharArray());
            return sArr[Index + 1];
        }

        //Plot raw data or link function applied
        private void PlotFullModel(string sPath)
        {
            // Draws one of the whole-model plots according to which group 2 item is checked,
            // testing them in list order. If none of the first four is checked, the composite is
            // drawn. The progress bar and status label are shown for the whole call and hidden at
            // its end.
            this.progressBar1.Visible = this.lbStatus.Visible = true;
            tChart1.Legend.Visible = false;
            // Refresh repaints at once so the progress bar is visible before the long read starts.
            this.Refresh();
            if (lvPredList.Groups[2].Items[0].Checked)//do raw data plot
            {
                // Show All is offered only for the two scatter plots, where it turns point
                // thinning off.
                checkBox1.Visible = true;
                tChart1.Series.Clear();
                this.Update();
                Steema.TeeChart.Styles.Points aChart1Series = new Steema.TeeChart.Styles.Points(tChart1.Chart);
                this.tChart1.Series.Add(aChart1Series);
                aChart1Series.Color = Color.Black;
                aChart1Series.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Circle;
                aChart1Series.Pointer.HorizSize = 1;
                aChart1Series.Pointer.VertSize = 1;

                this.tChart1.Axes.Left.Labels.Angle = 90;
                this.tChart1.Axes.Left.Title.Font.Size = 12;
                this.tChart1.Axes.Bottom.Title.Font.Size = 12;

                this.tChart1.Axes.Left.Title.Text = "Observed Compositional Dissimilarity";
                this.tChart1.Header.Visible = false;
                this.tChart1.Footer.Font.Size = 12;
                this.tChart1.Footer.Text = "Predicted Compositional Dissimilarity";
                this.tChart1.Axes.Left.Labels.ValueFormat = "#,##0.00;(#,##0.00)";
                this.tChart1.Axes.Bottom.Labels.ValueFormat = "#,##0.00;(#,##0.00)";

                //get workspace path
                string sWorkspacePath = ProfileString.GetProfileString("GDMODEL", "WorkspacePath", sPath);
                // These are range sentinels. A minimum is recorded only for values below 100000,
                // and a maximum stays 0 if every value is negative. The final values set the axis
                // ranges.
                double X_min = 100000;
                double X_max = 0;
                double XX4_min = 100000;
                double XX4_max = 0;

                // The binary pair is used when both files exist; if either one is missing, the CSV
                // is read instead.
                if (File.Exists(sWorkspacePath + "\\Observed.bin") &&
                    (File.Exists(sWorkspacePath + "\\Predicted.bin")))
                {
                    byte[] pszObserved, pszPredicted;
                    pszObserved = File.ReadAllBytes(sWorkspacePath + "\\Observed.bin");
                    pszPredicted = File.ReadAllBytes(sWorkspacePath + "\\Predicted.bin");
                    // Each file holds raw 8-byte doubles in the machine's byte order. Its length
                    // must be a multiple of 8, because the copy below moves the whole byte length
                    // into an array of length / 8 doubles.
                    double[] pdObserved = new double[pszObserved.Length / sizeof(double)];
                    double[] pdPredicted = new double[pszPredicted.Length / sizeof(double)];
                    Buffer.BlockCopy(pszObserved, 0, pdObserved, 0, pszObserved.Length);
                    Buffer.BlockCopy(pszPredicted, 0, pdPredicted, 0, pszPredicted.Length);
                    // The count comes from the observed file, so the predicted file must hold at
                    // least as many values.
                    int nDataValues = pdObserved.GetLength(0);
                    for (int i = 0; i < nDataValues; i++)
                    {
                        // Predicted ecological distance is mapped to dissimilarity by 1 − e^(−x).
                        // 0 stays 0, 0.5 becomes about 0.393, and large distances approach 1, so
                        // both axes share the 0..1 scale.
                        pdPredicted[i] = 1.0 - Math.Exp(-1 * pdPredicted[i]);
                        if (pdPredicted[i] < X_min)
                        {
                            X_min = pdPredicted[i];
                        }
                        if (pdPredicted[i] > X_max)
                        {
                            X_max = pdPredicted[i];
                        }
                        if (pdObserved[i] < XX4_min)
                        {
                            XX4_min = pdObserved[i];
                        }
                        if (pdObserved[i] > XX4_max)
                        {
                            XX4_max = pdObserved[i];
                        }
                    }

                    // Show All plots every pair. Otherwise fewer than 10000 pairs are all plotted,
                    // up to 99999 keep every 50th, and larger sets keep every 100th. For 25000
                    // pairs, indices 0, 50, … 24950 give 500 points.
                    if (checkBox1.Checked)
                    {
                        aChart1Series.Add(pdPredicted, pdObserved);
                    }
                    else
                    {
                        //add only some points to series
                        if (nDataValues < 10000)
                        {
                            aChart1Series.Add(pdPredicted, pdObserved);
                        }
                        else if (nDataValues < 100000)
                        {
                            for (int i = 0; i < nDataValues; i++)
                            {
                                if (i % 50 == 0)
                                {
                                    aChart1Series.Add(pdPredicted[i], pdObserved[i]);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < nDataValues; i++)
                            {
                                if (i % 100 == 0)
                                {
                                    aChart1Series.Add(pdPredicted[i], pdObserved[i]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // CSV fallback. The rows are counted first so the arrays can be sized, and
                    // then the file is read again from the start.
                    int nRows = GetNumRowsLessHeader(sWorkspacePath + "\\ObservedVsPredicted.csv");
                    StreamReader mySt = new StreamReader(sWorkspacePath + "\\ObservedVsPredicted.csv");
                    // This first read consumes the header line.
                    string sLine = mySt.ReadLine();
                    string[] sArr;

                    double[] myX = new double[nRows];
                    double[] myY = new double[nRows];
                        lbStatus.Text = "Reading Data...";
                        this.Refresh();
                        int loopOld = 0;
                        // GetNumRowsLessHeader has set the bar maximum back to 100, so these
                        // percent values fit it.
                        progressBar1.Value = loopOld;
                        for (int i = 0; i < nRows; i++)
                        {
                            // Integer percent of rows read; the bar is updated only when that
                            // percent rises. With 2000 rows, row 20 gives 1 and row 40 gives 2.
                            if (((i * 100) / nRows) > loopOld)
                            {
                                loopOld = ((i * 100) / nRows);
                                progressBar1.Value = loopOld;
                            }
                            sLine = mySt.ReadLine();
                            // If the file is shorter than the count, reading stops here and the
                            // remaining array slots stay 0.
                            if (sLine == null)
                            {
                                break;
                            }
                            sArr = sLine.Split(",\n".ToCharArray());
                            // Column 2 gives x and column 0 gives y. Unlike the binary branch, no
                            // 1 − e^(−x) step is applied here; the link function plot takes x from
                            // column 1 instead.
                            double XX3 = Convert.ToDouble(sArr[2]);
                            double XX4 = Convert.ToDouble(sArr[0]);
                            myX[i] = XX3;
                            myY[i] = XX4;
                            if (XX3 < X_min) { X_min = XX3; }
                            if (XX3 > X_max) { X_max = XX3; }
                            if (XX4 < XX4_min) { XX4_min = XX4; }
                            if (XX4 > XX4_max) { XX4_max = XX4; }
                        }
                        mySt.Close();
                        if (checkBox1.Checked)
                        {
                            aChart1Series.Add(myX, myY);
                        }
                        else
                        {
                            //add only some points to series
                            if (nRows < 10000)
                            {
                                aChart1Series.Add(myX, myY);
                            }
                            else
                            {
                                // Large CSV sets are still plotted in full, one point at a time so
                                // the progress bar can follow.
                                lbStatus.Text = "Plotting Data...";
                                this.Refresh();
                                loopOld = 0;
                                progressBar1.Value = loopOld;
                                for (int i = 0; i < nRows; i++)
                                {
                                    if (((i * 100) / nRows) > loopOld)
                                    {
                                        loopOld = ((i * 100) / nRows);
                                        progressBar1.Value = loopOld;
                                    }
                                    aChart1Series.Add(myX[i], myY[i]);
                                }
                            }

                        }
                        myX = null;
                        myY = null;
                }

                // The axes are fitted to the data range rather than to 0..1.
                tChart1.Axes.Left.SetMinMax(XX4_min, XX4_max);
                tChart1.Axes.Bottom.SetMinMax(X_min, X_max);
                tChart1.Axes.Bottom.Labels.ValueFormat = "#,##0.00;(#,##0.00)";

                // Red reference line y = x from 0 to 1 in steps of 0.01. A point lying on it was
                // predicted exactly.
                Line regLine1 = new Line(tChart1.Chart);
                regLine1.Color = Color.Red;
                double dStep = ((double)1.0F / RegressionLineSegments);
                for (double d = 0.0F; d <= 1.0F; d += dStep)
                {
                    regLine1.Add(d, d);
                }
                this.tChart1.Series.Add(regLine1);
            }
            else if (lvPredList.Groups[2].Items[1].Checked)
            {
                // Link function plot: the same data, but x is the predicted ecological distance
                // without the transform, and the red line is the link curve 1 − e^(−x).
                checkBox1.Visible = true;
                tChart1.Series.Clear();
                this.Update();
                Steema.TeeChart.Styles.Points aChart1Series1 = new Steema.TeeChart.Styles.Points(tChart1.Chart);
                this.tChart1.Series.Add(aChart1Series1);
                aChart1Series1.Color = Color.Black;
                aChart1Series1.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Circle;
                aChart1Series1.Pointer.HorizSize = 1;
                aChart1Series1.Pointer.VertSize = 1;

                this.tChart1.Axes.Left.Labels.Angle = 90;
                this.tChart1.Axes.Left.Title.Font.Size = 12;
                this.tChart1.Axes.Bottom.Title.Font.Size = 12; 
                this.tChart1.Axes.Bottom.Labels.ValueFormat = "#,##0.00;(#,##0.00)";

                this.tChart1.Axes.Left.Title.Text = "Observed Compositional Dissimilarity";
                this.tChart1.Header.Visible = false;
                this.tChart1.Footer.Font.Size = 12;
                this.tChart1.Footer.Text = "Predicted Ecological Distance";
                this.tChart1.Axes.Left.Labels.ValueFormat = "#,##0.00;(#,##0.00)";
                
                //get workspace path
                string sWorkspacePath = ProfileString.GetProfileString("GDMODEL", "WorkspacePath", sPath);

                double X1_min = 100000;
                double X1_max = 0;
                double YY4_min = 100000;
                double YY4_max = 0;

                if (File.Exists(sWorkspacePath + "\\Observed.bin") &&
                    (File.Exists(sWorkspacePath + "\\Predicted.bin")))
                {
                    byte[] pszObserved, pszPredicted;
                    pszObserved = File.ReadAllBytes(sWorkspacePath + "\\Observed.bin");
                    pszPredicted = File.ReadAllBytes(sWorkspacePath + "\\Predicted.bin");
                    double[] pdObserved = new double[pszObserved.Length / sizeof(double)];
                    double[] pdPredicted = new double[pszPredicted.Length / sizeof(double)];
                    Buffer.BlockCopy(pszObserved, 0, pdObserved, 0, pszObserved.Length);
                    Buffer.BlockCopy(pszPredicted, 0, pdPredicted, 0, pszPredicted.Length);
                    int nDataValues = pdObserved.GetLength(0);
                    // No transform here, unlike the raw data plot; x stays the predicted
                    // ecological distance.
                    for (int i = 0; i < nDataValues; i++)
                    {
                        if (pdPredicted[i] < X1_min) { X1_min = pdPredicted[i]; }
                        if (pdPredicted[i] > X1_max) { X1_max = pdPredicted[i]; }
                        if (pdObserved[i] < YY4_min) { YY4_min = pdObserved[i]; }
                        if (pdObserved[i] > YY4_max) { YY4_max = pdObserved[i]; }
                    }

                    if (checkBox1.Checked == true)
                    {
                        aChart1Series1.Add(pdPredicted, pdObserved);
                    }
                    else
                    {
                        //add only some points to series
                        if (nDataValues < 10000)
                        {
                            aChart1Series1.Add(pdPredicted, pdObserved);
                        }
                        else if (nDataValues < 100000)
                        {
                            for (int i = 0; i < nDataValues; i++)
                            {
                                if (i % 50 == 0)
                                {
                                    aChart1Series1.Add(pdPredicted[i], pdObserved[i]);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < nDataValues; i++)
                            {
                                if (i % 100 == 0)
                                {
                                    aChart1Series1.Add(pdPredicted[i], pdObserved[i]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    lbStatus.Text = "Reading Data...";
                    this.Refresh();
                    int loopOld = 0;
                    progressBar1.Value = loopOld;

                    int nRows = GetNumRowsLessHeader(sWorkspacePath + "\\ObservedVsPredicted.csv");
                    StreamReader mySt = new StreamReader(sWorkspacePath + "\\ObservedVsPredicted.csv");
                    string sLine = mySt.ReadLine();
                    string[] sArr;

                    double[] myX = new double[nRows];
                    double[] myY = new double[nRows];

                    for (int i = 0; i < nRows; i++)
                    {
                        if (((i * 100) / nRows) > loopOld)
                        {
                            loopOld = ((i * 100) / nRows);
                            progressBar1.Value = loopOld;
                        }
                        sLine = mySt.ReadLine();
                        if (sLine == null)
                        {
                            break;
                        }
                        sArr = sLine.Split(",\n".ToCharArray());
                        // x comes from column 1 here, not column 2 as in the raw data plot.
                        double XX3 = Convert.ToDouble(sArr[1]);
                        double XX4 = Convert.ToDouble(sArr[0]);
                        myX[i] = XX3;
                        myY[i] = XX4;
                        if (XX3 < X1_min) { X1_min = XX3; }
                        if (XX3 > X1_max) { X1_max = XX3; }
                        if (XX4 < YY4_min) { YY4_min = XX4; }
                        if (XX4 > YY4_max) { YY4_max = XX4; }
                    }
                    mySt.Close();
                    if (checkBox1.Checked)
                    {
                        aChart1Series1.Add(myX, myY);
                    }
                    else
                    {
                        // In this CSV branch, thinning keeps every 50th row for any set of 10000
                        // rows or more.
                        if (nRows < 10000)
                        {
                            aChart1Series1.Add(myX, myY);
                        }
                        else
                        {
                            for (int i = 0; i < nRows; i++)
                            {
                                if (i % 50 == 0)
                                {
                                    aChart1Series1.Add(myX[i], myY[i]);
                                }
                            }
                        }
                    }
                    myX = null;
                    myY = null;
                }

                tChart1.Axes.Left.SetMinMax(YY4_min, YY4_max);
                tChart1.Axes.Bottom.SetMinMax(X1_min, X1_max);
                tChart1.Axes.Bottom.Labels.ValueFormat = "#,##0.00;(#,##0.00)";

                Line regLine2 = new Line(tChart1.Chart);
                regLine2.Color = Color.Red;
                // The curve spans the data's x range in 100 steps. With X1_min 0 and X1_max 2 the
                // step is 0.02, and the points run from (0, 0) towards (2, 0.865).
                double d = X1_max - X1_min;
                double incr = d / RegressionLineSegments;
                for (double xx = X1_min; xx <= X1_max; xx += incr)
                {
                    regLine2.Add(xx, (1 - Math.Exp(-1 * xx)));
                }
                this.tChart1.Series.Add(regLine2);
            }
            else if (lvPredList.Groups[2].Items[2].Checked)
            {
                // Predictor histogram: one bar per active predictor, whose height is that
                // predictor's total rise from PlotHistogramForGeographic or
                // PlotHistogramForEnvironmental. Bar colours follow the item's position in group
                // 0.
                checkBox1.Visible = false;
                tChart1.Series.Clear();

                // Marks and outlines are switched off, so each bar shows only its fill colour.
                Steema.TeeChart.Styles.Bar aChart1Series1 = new Steema.TeeChart.Styles.Bar(tChart1.Chart);
                aChart1Series1.Marks.Visible = false;
                aChart1Series1.Pen.Visible = false;
                this.tChart1.Series.Add(aChart1Series1);

                tChart1.Axes.Bottom.Labels.Angle = 90;
                tChart1.Axes.Left.Labels.Angle = 90;
                tChart1.Axes.Left.Title.Font.Size = 12;
                tChart1.Axes.Bottom.Title.Font.Size = 12;
                tChart1.Axes.Bottom.Labels.ValueFormat = "#,##0.00;(#,##0.00)";

                tChart1.Axes.Left.Title.Text = "Relative Contribution";
                tChart1.Header.Visible = false;
                tChart1.Footer.Font.Size = 12;
                tChart1.Footer.Text = "Predictor";
                tChart1.Axes.Left.Labels.ValueFormat = "#,##0.00;(#,##0.00)";
                tChart1.Axes.Bottom.Automatic = true;

                double dMax = 0.0;
                for (int i = 0; i < lvPredList.Groups[0].Items.Count; i++)
                {
                    string sPred = lvPredList.Groups[0].Items[i].SubItems[0].Text;
                    
                    // Geographic distance is recognised by its literal label and uses the Eucl
                    // keys. Every other item is looked up among the EnvTab keys.
                    if (sPred.Equals("Geographic Distance"))
                    {
                        double Val = PlotHistogramForGeographic(sPath);
                        if (Val > dMax)
                        {
                            dMax = Val;
                        }
                        aChart1Series1.Add(Val, sPred, myColors[i%myColors.GetLength(0)]);
                    }
                    else//if environmental preditor
                    {
                        int IndexInParamFile = FindIndexInParamFile(lvPredList.Items[lvPredList.Groups[0].Items[i].Index].Text, sPath);
                        // A name with no parameter file number gets no bar but still uses up its
                        // colour index.
                        if (IndexInParamFile < 1) continue;
                        double Val = PlotHistogramForEnvironmental(sPath, IndexInParamFile);
                        if (Val > dMax)
                        {
                            dMax = Val;
                        }
                        // GetFileNameWithoutExtension drops any directory part and trailing
                        // extension, so a name such as soil.flt is labelled soil.
                        aChart1Series1.Add(Val, Path.GetFileNameWithoutExtension(sPred), myColors[i % myColors.GetLength(0)]);
                    }
                }
                // The left axis runs from 0 to the tallest bar.
                tChart1.Axes.Left.Minimum = 0.0;
                tChart1.Axes.Left.Maximum = dMax;
            }
            else if (lvPredList.Groups[2].Items[3].Checked)
            {
                // Response histogram: counts the observed dissimilarities in classes of width 0.1
                // and draws one bar per class.
                checkBox1.Visible = false;
                tChart1.Series.Clear();
                this.tChart1.Legend.Visible = false;
                this.tChart1.Header.Visible = false;
                Steema.TeeChart.Styles.Bar aChart1Series1 = new Steema.TeeChart.Styles.Bar(tChart1.Chart);
                aChart1Series1.Marks.Visible = false;
                aChart1Series1.Pen.Visible = false;
                this.tChart1.Series.Add(aChart1Series1);

                tChart1.Axes.Bottom.Labels.Angle = 90;
                tChart1.Axes.Left.Labels.Angle = 90;
                tChart1.Axes.Left.Title.Font.Size = 12;
                tChart1.Axes.Left.Title.Font.Bold = true;
                tChart1.Axes.Left.Title.Color = Color.Black;
                tChart1.Axes.Left.Title.Text = "Number of Site Pairs";
                tChart1.Axes.Bottom.Title.Font.Size = 12;
                tChart1.Axes.Bottom.Title.Font.Bold = true;
                tChart1.Axes.Bottom.Title.Color = Color.Black;

                tChart1.Footer.Font.Size = 12;
                tChart1.Footer.Font.Bold = true;
                tChart1.Footer.Font.Color = Color.Black;
                tChart1.Footer.Text = "Observed Dissimilarity Class";
                tChart1.Axes.Left.Labels.ValueFormat = "0";
                tChart1.Axes.Bottom.Automatic = true;

                //get workspace path
                string sWorkspacePath = ProfileString.GetProfileString("GDMODEL", "WorkspacePath", sPath);
                // Eleven classes: ten of width 0.1, plus one that takes values from 1.0 up to just
                // under 1.1.
                int[] nBins = new int[11];
                for (int i = 0; i < 11; i++)
                {
                    nBins[i] = 0;
                }
                string[] sBinNames = { "0.0-0.1", "0.1-0.2", "0.2-0.3", "0.3-0.4", "0.4-0.5", 
                                       "0.5-0.6", "0.6-0.7", "0.7-0.8", "0.8-0.9", "0.9-1.0", "1.0-1.0" };

                // Both binary files must exist for this branch, though only the observed one is
                // read.
                if (File.Exists(sWorkspacePath + "\\Observed.bin") &&
                    (File.Exists(sWorkspacePath + "\\Predicted.bin")))
                {
                    byte[] pszObserved;
                    pszObserved = File.ReadAllBytes(sWorkspacePath + "\\Observed.bin");				
                    double[] pdObserved = new double[pszObserved.Length / sizeof(double)];
                    Buffer.BlockCopy(pszObserved, 0, pdObserved, 0, pszObserved.Length);
                    int nDataValues = pdObserved.GetLength(0);
                    for (int i = 0; i < nDataValues; i++)
                    {
                        // The class is the observed value times ten, truncated: 0.37 goes to class
                        // 3 (0.3-0.4) and 1.0 to class 10 (1.0-1.0). A value must lie above −0.1
                        // and below 1.1 to land in one of the eleven classes.
                        nBins[(int)(pdObserved[i] * 10)]++;
                    }
                }
                else
                {
                    int nRows = GetNumRowsLessHeader(sWorkspacePath + "\\ObservedVsPredicted.csv");
                    StreamReader mySt = new StreamReader(sWorkspacePath + "\\ObservedVsPredicted.csv");
                    string sLine = mySt.ReadLine();
                    string[] sArr;
                    for (int i = 0; i < nRows; i++)
                    {
                        sLine = mySt.ReadLine();
                        if (sLine == null)
                        {
                            break;
                        }
                        sArr = sLine.Split(",\n".ToCharArray());
                        // The observed value is column 0, as in the scatter plots.
                        double dObsVal = Convert.ToDouble(sArr[0]);
                        nBins[(int)(dObsVal * 10)]++;
                    }
                    mySt.Close();
                }
                //ADD Bins
                int nMaxScaleVal = 0;
                for (int i = 0; i < 11; i++)
                {
                    // Each bar gets its own colour, cycling through the eight, so class 8 starts
                    // again at red. The largest count sets the top of the left axis.
                    aChart1Series1.Add(nBins[i], sBinNames[i], myColors[i % myColors.GetLength(0)]);
                    if (nBins[i] > nMaxScaleVal)
                    {
                        nMaxScaleVal = nBins[i];
                    }
                }
                tChart1.Axes.Left.Minimum = 0.0;
                tChart1.Axes.Left.Maximum = nMaxScaleVal;
            }
            else
            {
                checkBox1.Visible = false;
                // Composite of all active predictors on one chart.
                this.DoCompositePlot(sPath); //plot composite with all predictors
            }
            this.progressBar1.Visible = this.lbStatus.Visible = false;
        }

        //counts lines in csv file
        private int GetNumRowsLessHeader(string sPath)
        {
            // Counts the lines after the first one by reading the whole file. The bar cannot show
            // a percentage before the count is known, so it climbs from 0 to 25000 and wraps
            // around. Its maximum is then set back to 100 for the percentage loops that follow.
            lbStatus.Text = "Counting...";
            this.Refresh();
            int loopOld = 0;
            progressBar1.Maximum = 25000;
            progressBar1.Value = loopOld;

            StreamReader mySt = new StreamReader(sPath);
            string sLine = mySt.ReadLine();
            int nRows = 0;
            while (!mySt.EndOfStream)
            {               
                ++loopOld;
                if (loopOld > progressBar1.Maximum) loopOld = 0;
                progressBar1.Value = loopOld;
                sLine = mySt.ReadLine();
                ++nRows;
            }
            progressBar1.Maximum = 100;
            mySt.Close();
            return nRows;
        }

        //Plot histogram for geographi distance function 
        private double PlotHistogramForGeographic(string sPath)
        {
            //Get Spline Info
            int nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "EuclSpl", sPath));
            // Returns the geographic function's total rise: the sum over splines of coefficient ×
            // (basis at last knot − basis at first knot). With ascending knots this is just the
            // sum of the EuclCoef values, for example 0.2 + 0 + 0.5 = 0.7. No chart is drawn here.
            double[] pdSplVals = new double[nSpl];
            double[] pdSplConts = new double[nSpl];
            for (int i = 1; i <= nSpl; i++)
            {
                string strKey = "EuclCoef" + i.ToString();
                pdSplConts[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strKey, sPath));
                string strSplKey = "EuclSplVal" + i.ToString();
                pdSplVals[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strSplKey, sPath));
            }

            //now do the plots
            double dHistXvalue = 0;
            for (int i = 0; i < nSpl; i++)
            {
                double q1, q2, q3;
                if (i == 0)
                {
                    q1 = q2 = pdSplVals[i];
                    q3 = pdSplVals[i + 1];
                }
                else if (i == nSpl - 1)
                {
                    q1 = pdSplVals[i - 1];
                    q2 = q3 = pdSplVals[i];
                }
                else
                {
                    q1 = pdSplVals[i - 1];
                    q2 = pdSplVals[i];
                    q3 = pdSplVals[i + 1];
                }
                double _t = doSplineCalc(pdSplVals[0], q1, q2, q3);
                // With ascending knots every basis is 1 at the last knot, since each basis's q3 is
                // at or below it.
                double tmp = doSplineCalc(pdSplVals[nSpl - 1], q1, q2, q3);
                dHistXvalue += pdSplConts[i] * (tmp - _t);
            }
            return dHistXvalue;
        }

        //Plot histogram for environmental function 
        private double PlotHistogramForEnvironmental(string sPath, int Index)
        {
            //Get Spline info
            int nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "PredSpl" + Index.ToString(), sPath));
            // Same total rise for environmental predictor Index, read from its PredSpl, PredCoef
            // and PredSplVal keys.
            double[] pdSplVals = new double[nSpl];
            double[] pdSplConts = new double[nSpl];
            for (int i = 1; i <= nSpl; i++)
            {
                string strKey = "PredCoef" + Index.ToString() + "." + i.ToString();
                pdSplConts[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strKey, sPath));
                string strSplKey = "PredSplVal" + Index.ToString() + "." + i.ToString();
                pdSplVals[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strSplKey, sPath));
            }

            //now do the plots
            double dHistXvalue = 0;
            for (int i = 0; i < nSpl; i++)
            {
                double q1, q2, q3;
                if (i == 0)
                {
                    q1 = q2 = pdSplVals[i];
                    q3 = pdSplVals[i + 1];
                }
                else if (i == nSpl - 1)
                {
                    q1 = pdSplVals[i - 1];
                    q2 = q3 = pdSplVals[i];
                }
                else
                {
                    q1 = pdSplVals[i - 1];
                    q2 = pdSplVals[i];
                    q3 = pdSplVals[i + 1];
                }
                double _t = doSplineCalc(pdSplVals[0], q1, q2, q3);
                double tmp = doSplineCalc(pdSplVals[nSpl - 1], q1, q2, q3);
                dHistXvalue += pdSplConts[i] * (tmp - _t);
            }
            return dHistXvalue;
        }

        //do only composite plot // all predictors
        private void DoCompositePlot(string sPath)
        {
            // Overlays one line per active predictor, each plotted against the percentage of its
            // own knot range, so predictors in different units share one x axis. Returns without
            // drawing if nothing is selected.
            if (this.lvPredList.SelectedIndices.Count < 1)
            {
                return;
            }
            tChart1.Series.Clear();
            // Sentinels for the left axis range, narrowed by each curve's first and last values.
            double dMin = 1000000;
            double dMax = -1000000;
            int nLine = 0;
            //x-axis as percent of each predictor's range
            double[] pdPercentValues = new double[PlotDataVectorLength];
            for (int i = 0; i < PlotDataVectorLength; i++)
            {
                // x is i × 100 / 1000, giving 0, 0.1, … 99.9 to match the 1000 samples of each
                // curve.
                pdPercentValues[i] = i * 100.0 / PlotDataVectorLength;
            }
            //do the full plot
            int iIndexInTable;
            foreach (ListViewItem myItem in lvPredList.Groups[0].Items)
            {
                int nSpl = 0;
                double[] pdSplVals = null;
                double[] pdSplConts = null;
                // A series is created for each item before the index check; an item skipped below
                // is never added to the chart.
                Line aChart1Series = new Line(tChart1.Chart);
                if (!myItem.Text.Equals(this.GeoLabel))
                {
                    iIndexInTable = FindIndexInParamFile(myItem.Text, sPath);
                    if (iIndexInTable < 1)
                    {
                        // The item has no keys to read, so it is left out of the plot.
                        MessageBox.Show("Cannot get a valid index for " + myItem.Text, "ERROR");
                        continue;
                    }
                    // Only environmental lines advance the colour counter; the geographic line is
                    // set to black.
                    aChart1Series.Color = myColors[nLine % 8];
                    ++nLine;
                    string strKey = "EnvTab" + iIndexInTable.ToString();
                    // The legend shows the EnvTab value, the same text the item was matched on.
                    aChart1Series.Title = ProfileString.GetProfileString("PREDICTORS", strKey, sPath);

                    //get spline values
                    nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "PredSpl" + iIndexInTable.ToString(), sPath));
                    pdSplVals = new double[nSpl];
                    pdSplConts = new double[nSpl];
                    for (int i = 1; i <= nSpl; i++)
                    {
                        string tstKey = "PredCoef" + iIndexInTable.ToString() + "." + i.ToString();
                        pdSplConts[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", tstKey, sPath));
                        string strSplKey = "PredSplVal" + iIndexInTable.ToString() + "." + i.ToString();
                        pdSplVals[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strSplKey, sPath));
                    }
                }
                else//if(geographic distance)
                {
                    aChart1Series.Color = Color.Black;
                    aChart1Series.Title = "Geo.Dist.";
                    
                    //Get Spline Info
                    nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "EuclSpl", sPath));
                    pdSplVals = new double[nSpl];
                    pdSplConts = new double[nSpl];
                    for (int i = 1; i <= nSpl; i++)
                    {
                        string strKey = "EuclCoef" + i.ToString();
                        pdSplConts[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strKey, sPath));
                        string strSplKey = "EuclSplVal" + i.ToString();
                        pdSplVals[i - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strSplKey, sPath));
                    }
                }//end of else - plot geographic distance

                //now do the plots
                double dRangeSpl = pdSplVals[nSpl - 1] - pdSplVals[0];
                double dStep = dRangeSpl / PlotDataVectorLength;
                double[] xValues = new double[PlotDataVectorLength];
                double[] yValues = new double[PlotDataVectorLength];
                for (int i = 0; i < PlotDataVectorLength; i++)
                {
                    xValues[i] = (i * dStep) + pdSplVals[0];
                    yValues[i] = 0;
                }
                for (int i = 0; i < nSpl; i++)
                {
                    double q1, q2, q3;
                    if (i == 0)
                    {
                        q1 = q2 = pdSplVals[i];
                        q3 = pdSplVals[i + 1];
                    }
                    else if (i == nSpl - 1)
                    {
                        q1 = pdSplVals[i - 1];
                        q2 = q3 = pdSplVals[i];
                    }
                    else
                    {
                        q1 = pdSplVals[i - 1];
                        q2 = pdSplVals[i];
                        q3 = pdSplVals[i + 1];
                    }
                    double _t = doSplineCalc(pdSplVals[0], q1, q2, q3);
                    for (int j = 0; j < PlotDataVectorLength; j++)
                    {
                        double splVal = doSplineCalc(xValues[j], q1, q2, q3);
                        yValues[j] += pdSplConts[i] * (splVal - _t);
                    }
                }

                // Plotted against percentages, not knot values, so every line spans 0 to 99.9 on
                // the x axis.
                aChart1Series.Add(pdPercentValues, yValues);
                tChart1.Series.Add(aChart1Series);
                // The first and last samples are taken as the curve's extremes, which holds for
                // curves that never fall.
                if (dMin > yValues[0])
                {
                    dMin = yValues[0];
                }
                if (dMax < yValues[PlotDataVectorLength - 1])
                {
                    dMax = yValues[PlotDataVectorLength - 1];
                }
            }//end of foreach

            // The composite is the only predictor plot with a legend, since it holds several
            // lines.
            this.tChart1.Legend.Visible = true;

            this.tChart1.Axes.Left.SetMinMax(dMin, dMax);
            // The x axis is fixed at 0..100 percent whatever the knot units.
            this.tChart1.Axes.Bottom.SetMinMax(0.0, 100.0);
            this.tChart1.Axes.Bottom.Labels.ValueFormat = "0.#\"%";
            this.tChart1.Axes.Bottom.Labels.Angle = 0;
            this.tChart1.Axes.Left.MinimumOffset = 1;
            this.tChart1.Axes.Left.MaximumOffset = 1;
            this.tChart1.Axes.Left.Labels.ValueFormat = "#,##0.00;(#,##0.00)";

            this.tChart1.Axes.Left.Title.Font.Name = "Arial";
            this.tChart1.Axes.Left.Title.Text = "f( All Predictors )";
            this.tChart1.Footer.Text = "All Predictors";
        }		

        /// <summary>
        /// Keeps at most one item checked and plots it. Unchecking the others inside this handler
        /// raises ItemChecked again for each of them. Those calls take the else branch, and the one
        /// for LatestPredIndex clears the old plot before the new one is drawn.
        /// </summary>
        private void lvPredList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Returns early while the constructor is filling the list.
            if (AtStart == true) { return; }
            if (e.Item.Checked)
            {
                // Selection follows the check because DoPredictorPlot and the plot methods read
                // SelectedIndices.
                e.Item.Selected = true;
                {
                    for (int i = 0; i < this.lvPredList.Items.Count; i++)
                    {
                        if (i != e.Item.Index)
                        {
                            this.lvPredList.Items[i].Checked = false;
                        }
                    }
                }
                this.DoPredictorPlot(ParamFilePath);
                // Recorded after plotting, so while the loop above unchecks items it still holds
                // the previous plot's index.
                this.LatestPredIndex = e.Item.Index;
            }
            else//if unchecked
            {
                // Unchecking any other item leaves the chart as it is.
                if (e.Item.Index == this.LatestPredIndex)
                {
                    this.tChart1.Series.Clear();
                    tChart1.Footer.Text = "";
                    tChart1.Axes.Left.Title.Text = "";
                }
            }
        }

        /// <summary>
        /// Show All changes point thinning, so the current plot is drawn again.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            DoPredictorPlot(ParamFilePath);
        }

        /// <summary>
        /// Writes the curve values of all active predictors, plus geographic distance when enabled,
        /// to a CSV file the user picks.
        /// </summary>
        private void btExportPlotData_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.Title = "Save Predictor Plots to CSV File";
            this.saveFileDialog1.Filter = "csv files (*.csv) | *.csv";
            this.saveFileDialog1.FilterIndex = 1;
            this.saveFileDialog1.FileName = "PredictorPlots.csv";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                SavePredictorPlotData(saveFileDialog1.FileName);
                MessageBox.Show("Done Export");
            }
        }

        /// <summary>
        /// Collects one 1000-value column per curve, in group 0 order with geographic distance
        /// last, then writes a header of names followed by 1000 rows. Only y values are written.
        /// Row i lies i/1000 of the way from each predictor's first knot towards its last, so a row
        /// compares predictors at the same fraction of their ranges, not at the same x.
        /// </summary>
        private void SavePredictorPlotData(string Path)
        {
            List<double[]> lPerPredData = new List<double[]>();
            List<string> lPerPredNames = new List<string>();
            
            //predictors
            for (int i = 0; i < this.lvPredList.Groups[0].Items.Count; i++)
            {
                // All lookups use ParamFilePath, not a parameter. Geographic distance is added
                // below from the Eucl keys whenever UseEuclidean is 1, whether its item is active
                // or unused.
                int iIndexInTable = FindIndexInParamFile(this.lvPredList.Groups[0].Items[i].Text, ParamFilePath);
                if (iIndexInTable >= 1)
                {
                    int nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "PredSpl" + iIndexInTable.ToString(), ParamFilePath));
                    double[] pdSplVals = new double[nSpl];
                    double[] pdSplConts = new double[nSpl];
                    for (int ii = 1; ii <= nSpl; ii++)
                    {
                        string strKey = "PredCoef" + iIndexInTable.ToString() + "." + ii.ToString();
                        pdSplConts[ii - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strKey, ParamFilePath));
                        string strSplKey = "PredSplVal" + iIndexInTable.ToString() + "." + ii.ToString();
                        pdSplVals[ii - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strSplKey, ParamFilePath));
                    }
                    //now do the plots
                    double dRangeSpl = (pdSplVals[nSpl - 1] - pdSplVals[0]);
                    double dStep = dRangeSpl / PlotDataVectorLength;
                    double[] xValues = new double[PlotDataVectorLength];
                    double[] yValues = new double[PlotDataVectorLength];
                    for (int j = 0; j < PlotDataVectorLength; j++)
                    {
                        xValues[j] = (j * dStep) + pdSplVals[0];
                        yValues[j] = 0;
                    }
                    for (int k = 0; k < nSpl; k++)
                    {

                        double q1, q2, q3;
                        if (k == 0)
                        {
                            q1 = q2 = pdSplVals[k];
                            q3 = pdSplVals[k + 1];
                        }
                        else if (k == nSpl - 1)
                        {
                            q1 = pdSplVals[k - 1];
                            q2 = q3 = pdSplVals[k];
                        }
                        else
                        {
                            q1 = pdSplVals[k - 1];
                            q2 = pdSplVals[k];
                            q3 = pdSplVals[k + 1];
                        }
                        double _t = doSplineCalc(pdSplVals[0], q1, q2, q3);
                        for (int l = 0; l < PlotDataVectorLength; l++)
                        {
                            double splVal = doSplineCalc(xValues[l], q1, q2, q3);
                            yValues[l] += pdSplConts[k] * (splVal - _t);
                        }
                    }
                    lPerPredData.Add(yValues);
                    // Column names come from the list item text; the geographic column is named
                    // Geographic.
                    lPerPredNames.Add(this.lvPredList.Groups[0].Items[i].Text);
                }//if we found good param index in the param file
            }//endfor. predictors

            //geographic distance
            if (1 == Convert.ToInt32(ProfileString.GetProfileString("GDMODEL", "UseEuclidean", ParamFilePath)))
            {
                int nSpl = Convert.ToInt32(ProfileString.GetProfileString("PREDICTORS", "EuclSpl", ParamFilePath));
                double[] pdSplVals = new double[nSpl];
                double[] pdSplConts = new double[nSpl];
                for (int ii = 1; ii <= nSpl; ii++)
                {
                    string strKey = "EuclCoef" + ii.ToString();
                    pdSplConts[ii - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strKey, ParamFilePath));
                    string strSplKey = "EuclSplVal" + ii.ToString();
                    pdSplVals[ii - 1] = Convert.ToDouble(ProfileString.GetProfileString("PREDICTORS", strSplKey, ParamFilePath));
                }
                //now do the plots
                double dRangeSpl = (pdSplVals[nSpl - 1] - pdSplVals[0]);
                double dStep = dRangeSpl / PlotDataVectorLength;
                double[] xValues = new double[PlotDataVectorLength];
                double[] yValues = new double[PlotDataVectorLength];
                for (int j = 0; j < PlotDataVectorLength; j++)
                {
                    xValues[j] = (j * dStep) + pdSplVals[0];
                    yValues[j] = 0;
                }
                for (int k = 0; k < nSpl; k++)
                {

                    double q1, q2, q3;
                    if (k == 0)
                    {
                        q1 = q2 = pdSplVals[k];
                        q3 = pdSplVals[k + 1];
                    }
                    else if (k == nSpl - 1)
                    {
                        q1 = pdSplVals[k - 1];
                        q2 = q3 = pdSplVals[k];
                    }
                    else
                    {
                        q1 = pdSplVals[k - 1];
                        q2 = pdSplVals[k];
                        q3 = pdSplVals[k + 1];
                    }
                    double _t = doSplineCalc(pdSplVals[0], q1, q2, q3);
                    for (int l = 0; l < PlotDataVectorLength; l++)
                    {
                        double splVal = doSplineCalc(xValues[l], q1, q2, q3);
                        yValues[l] += pdSplConts[k] * (splVal - _t);
                    }
                }
                lPerPredData.Add(yValues);
                lPerPredNames.Add("Geographic");
            }
            //write results
            StreamWriter mySt = new StreamWriter(Path);
            // Header: names separated by commas, with a line break after the last one.
            for (int i = 0; i < lPerPredNames.Count; i++)
            {
                mySt.Write(lPerPredNames[i]);
                if (i < lPerPredNames.Count - 1)
                {
                    mySt.Write(",");
                }
                else
                {
                    mySt.WriteLine();
                }
            }
            // With no columns, the header is empty and the file holds 1000 blank lines.
            for (int i = 0; i < PlotDataVectorLength; i++)
            {
                string sStr = "";
                for (int j = 0; j < lPerPredData.Count; j++)
                {
                    double[] pdValues = lPerPredData[j];
                    // Written with a '.' decimal point whatever the culture, so a decimal comma
                    // cannot clash with the field separator.
                    sStr += Convert.ToString(pdValues[i], System.Globalization.CultureInfo.InvariantCulture);
                    // A comma goes only between values, never after the last.
                    if (lPerPredData.Count > 1 && j < lPerPredData.Count - 1)
                    {
                        sStr += ",";
                    }
                }
                mySt.WriteLine(sStr);
            }
            mySt.Close();
        }

        /// <summary>
        /// Saves the chart's current formatting as a TeeChart template. File.Create replaces an
        /// existing file of that name, and the using block closes the stream even if serialising
        /// fails.
        /// </summary>
        private void btSerialize_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.Title = "Save chart settings";
            this.saveFileDialog1.Filter = "tem files (*.tem) | *.tem";
            this.saveFileDialog1.FilterIndex = 1;
            this.saveFileDialog1.FileName = "*.tem";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using (System.IO.FileStream fs = System.IO.File.Create(saveFileDialog1.FileName))
                {
                    tChart1.Export.Template.Serialize(fs);
                }
            }
        }

        /// <summary>
        /// Applies a saved template, then switches the first checked item off and on again.
        /// Unchecking clears the chart through lvPredList_ItemChecked when that item was the latest
        /// plotted, and checking redraws its data on top of the loaded formatting.
        /// </summary>
        private void btLoadSettings_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Title = "Load chart settings";
            this.openFileDialog1.Filter = "tem files (*.tem) | *.tem";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.FileName = "*.tem";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.tChart1.Import.Template.Load(openFileDialog1.FileName);
                //check if any predictors is checked
                for (int i = 0; i < this.lvPredList.Items.Count; i++)
                {
                    if (this.lvPredList.Items[i].Checked == true)
                    {
                        this.lvPredList.Items[i].Checked = false;
                        // Toggling off then on raises two ItemChecked events, one for each change,
                        // and the break stops after the first checked item.
                        this.lvPredList.Items[i].Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The two range buttons share a group box, so switching either way changes this button's
        /// state, and one handler redraws for both.
        /// </summary>
        private void rbVRangeMax_CheckedChanged(object sender, EventArgs e)
        {
            DoPredictorPlot(ParamFilePath);
        }

    }//end of class PLotForm1
}
