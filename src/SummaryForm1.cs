/*
 * Fills a two-column list with a fitted model's headline figures from the GDMODEL section. It then
 * adds one row per active predictor giving the sum of its spline coefficients from the PREDICTORS
 * section. Every value comes through ProfileString, so a missing figure shows as NOVALUE_NOVALUE.
 * A missing NumPredictors reads as 0 and gives no predictor rows. CoefficientSum is public and
 * static, so it can be used without opening the form.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GDM_Modeller
{
    /// <summary>
    /// Shows a fitted model's figures and each predictor's sum of coefficients.
    /// </summary>
    public class SummaryForm1 : Form
    {
        private ListView lvSummary;

        public SummaryForm1(string sParamPath)
        {
            lvSummary = new ListView();
            lvSummary.Dock = DockStyle.Fill;
            lvSummary.View = View.Details;
            lvSummary.FullRowSelect = true;
            lvSummary.Columns.Add("Item", 260);
            lvSummary.Columns.Add("Value", 200);
            this.Controls.Add(lvSummary);
            this.ClientSize = new System.Drawing.Size(480, 460);
            this.Text = "GDM Model Summary <" + sParamPath + ">";

            AddRow("GDM Parameter File", Path.GetFileName(sParamPath));
            // Each figure is shown as the raw text after '=', with no parsing or formatting.
            foreach (string sKey in new string[] { "Intercept", "NullDeviance", "GDMDeviance", "DevExplained", "NumberSitePairs", "SumOfCoefficients", "NumberOfActivePredictors", "NumberCoefficients>0" })
            {
                AddRow(sKey, ProfileString.GetProfileString("GDMODEL", sKey, sParamPath));
            }
            AddRow("", "");
            AddRow("Predictor", "Sum of Coefficients");
            // Geographic distance is listed only when the leading integer of UseEuclidean is 1.
            // Its spline count is under EuclSpl and its coefficients under EuclCoef1..n.
            if (ProfileString.GetProfileInt("GDMODEL", "UseEuclidean", sParamPath) == 1)
            {
                AddRow("Geographic Distance", CoefficientSum(sParamPath, "EuclSpl", "EuclCoef").ToString());
            }
            int nPreds = ProfileString.GetProfileInt("PREDICTORS", "NumPredictors", sParamPath);
            // Predictors are numbered from 1 to NumPredictors. One whose UseEnv is not 1 is
            // skipped, and each row is labelled with the predictor's EnvTab value.
            for (int i = 1; i <= nPreds; i++)
            {
                if (ProfileString.GetProfileInt("PREDICTORS", "UseEnv" + i.ToString(), sParamPath) == 1)
                {
                    // The coefficient prefix ends in a dot, so predictor 3 with 2 splines sums
                    // PredCoef3.1 and PredCoef3.2.
                    AddRow(ProfileString.GetProfileString("PREDICTORS", "EnvTab" + i.ToString(), sParamPath),
                           CoefficientSum(sParamPath, "PredSpl" + i.ToString(), "PredCoef" + i.ToString() + ".").ToString());
                }
            }
        }

        private void AddRow(string sItem, string sValue)
        {
            lvSummary.Items.Add(new ListViewItem(new string[] { sItem, sValue }));
        }

        /// <summary>
        /// Adds the coefficients sCoefKey1 .. sCoefKeyN, N being the spline count under sSplKey.
        /// </summary>
        public static double CoefficientSum(string sParamPath, string sSplKey, string sCoefKey)
        {
            double dSum = 0.0;
            int nSpl = ProfileString.GetProfileInt("PREDICTORS", sSplKey, sParamPath);
            // A key that is missing or does not parse as a double adds nothing. With a spline
            // count of 3 and values 0.5, missing and 1.25, the sum is 1.75.
            for (int k = 1; k <= nSpl; k++)
            {
                double dCoef;
                if (double.TryParse(ProfileString.GetProfileString("PREDICTORS", sCoefKey + k.ToString(), sParamPath), out dCoef))
                    dSum += dCoef;
            }
            return dSum;
        }
    }
}
