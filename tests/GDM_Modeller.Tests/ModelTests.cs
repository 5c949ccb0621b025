/*
 * Generates a composite table whose responses follow fixed spline coefficients exactly, fits it
 * through Form1's save-then-fit path, and checks that the fitted file recovers those coefficients.
 * KnownTable, FittedModel, RunGDMTab, SaveAndFit and Get are public and static so that
 * PostModellingTests can reuse them. Other tests cover data-driven knot updates next to user
 * knots, the batch quantile update, batch prediction and the plot window's export. Every engine
 * call gets a progress callback that returns true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GDM_Modeller.Tests
{
    /// <summary>
    /// The Run GDM tab's fit (SaveGDMParameters then the engine, as PerformGDMOperation joins
    /// them), the batch prediction and the plot window on the fitted file.
    /// </summary>
    public class ModelTests
    {
        /// <summary>
        /// Both predictors share these knots, and RAIN and TEMP hold one coefficient per knot.
        /// INTERCEPT is added to every pair's linear predictor.
        /// </summary>
        public static readonly double[] KNOTS = { 0, 5, 10 };
        public static readonly double[] RAIN = { 0.3, 0, 0.5 };
        public static readonly double[] TEMP = { 0, 0.4, 0.2 };
        public const double INTERCEPT = 0.2;

        /// <summary>
        /// Sums each coefficient times PlotForm1's spline basis. The neighbouring knots are clamped
        /// at the ends, so k=0 uses (0,0,5), k=1 uses (0,5,10) and k=2 uses (5,10,10).
        /// </summary>
        static double F(PlotForm1 plot, double[] coefs, double x)
        {
            double f = 0;
            for (int k = 0; k < 3; k++)
                f += coefs[k] * (double)Priv.Call(plot, "doSplineCalc", x, KNOTS[Math.Max(k - 1, 0)], KNOTS[k], KNOTS[Math.Min(k + 1, 2)]);
            return f;
        }

        /// <summary>
        /// A composite table whose dissimilarities follow the known coefficients exactly.
        /// </summary>
        public static string KnownTable(string dir)
        {
            PlotForm1 plot = new PlotForm1();
            List<string> lines = new List<string> { "Response,Weights,X0,Y0,X1,Y1,S1_rain,S1_temp,S2_rain,S2_temp" };
            for (int i = 0; i < 300; i++)
            {
                // Scatters values across 0 to 10 by modular arithmetic. For example, i*37 % 101
                // lies in 0..100, so a = that / 10 lies in 0..10, and the other three divide their
                // largest remainder down to 10 the same way.
                double a = i * 37 % 101 / 10.0, b = i * 53 % 97 / 9.6, c = i * 29 % 89 / 8.8, d = i * 61 % 83 / 8.2;
                // The GDM linear predictor: the intercept plus each predictor's absolute
                // difference in transformed value between the two sites. Geographic distance plays
                // no part.
                double eta = INTERCEPT + Math.Abs(F(plot, RAIN, a) - F(plot, RAIN, b)) + Math.Abs(F(plot, TEMP, c) - F(plot, TEMP, d));
                // For i=0 all four values are 0, so eta = 0.2 and the response is 1 - e^-0.2,
                // about 0.181. The columns go S1_rain a, S1_temp c, S2_rain b, S2_temp d.
                lines.Add(string.Join(",", 1 - Math.Exp(-eta), 1, i % 7, 0, i % 5, 1, a, c, b, d));
            }
            return Priv.Write(dir, "known.csv", lines.ToArray());
        }

        /// <summary>
        /// The Run GDM list on the known table, with user knots 0, 5, 10, saved and fitted.
        /// </summary>
        public static string FittedModel(string dir)
        {
            Form1 form = RunGDMTab(dir, KnownTable(dir));
            ListView lv = Priv.Get<ListView>(form, "lvComposite");
            // Rows 1 and 2 are rain and temp, because row 0 is geographic distance. Each gets user
            // knots 0, 5, 10 and a matching 0 to 10 range.
            for (int i = 1; i <= 2; i++)
            {
                Priv.Get<predState[]>(form, "PredStates")[i] = predState.psUser;
                Priv.Get<double[][]>(form, "Quantiles")[i] = KNOTS;
                lv.Items[i].SubItems[1].Text = "0";
                lv.Items[i].SubItems[2].Text = "10";
            }
            return SaveAndFit(form, dir);
        }

        /// <summary>
        /// The Run GDM tab with a workspace and a composite table chosen.
        /// </summary>
        public static Form1 RunGDMTab(string dir, string table)
        {
            Form1 form = new Form1();
            Priv.Get<TextBox>(form, "tbWSPath").Text = dir;
            Priv.Get<TextBox>(form, "tbTablePath").Text = table;
            Priv.Call(form, "UpdatePredictorListView", table);
            return form;
        }

        /// <summary>
        /// What PerformGDMOperation does once the file is chosen: save the parameters, then fit.
        /// </summary>
        public static string SaveAndFit(Form1 form, string dir)
        {
            string par = Path.Combine(dir, "model.txt");
            Priv.Call(form, "SaveGDMParameters", par);
            // The callback accepts every progress report, and the fit has to succeed.
            Assert.True(Form1.GDM_FitFromParamFile(par, false, (s, n) => true));
            return par;
        }

        public static double Get(string par, string key)
        {
            // Parsed with the invariant culture, so a machine with decimal commas still reads the
            // file's values.
            return double.Parse(ProfileString.GetProfileString("PREDICTORS", key, par), System.Globalization.CultureInfo.InvariantCulture);
        }

        [Fact]
        public void FitRecoversKnownCoefficients()
        {
            string dir = Priv.TempDir();
            string par = FittedModel(dir);
            // A user knot goes through the fit unchanged.
            Assert.Equal("5", ProfileString.GetProfileString("PREDICTORS", "PredSplVal1.2", par));
            for (int k = 0; k < 3; k++)
            {
                Assert.Equal(RAIN[k], Get(par, "PredCoef1." + (k + 1)), 2);
                Assert.Equal(TEMP[k], Get(par, "PredCoef2." + (k + 1)), 2);
            }
            // The responses were generated from the model form itself, so almost all deviance is
            // explained.
            Assert.True(double.Parse(ProfileString.GetProfileString("GDMODEL", "DevExplained", par)) > 99);
            Assert.Equal(300, ProfileString.GetProfileInt("GDMODEL", "NumberSitePairs", par));
            string[] observed = File.ReadAllLines(Path.Combine(dir, "ObservedVsPredicted.csv"));
            // The header plus one line for each of the 300 pairs.
            Assert.Equal(301, observed.Length);
            Assert.Equal(TestData.Cell(Path.Combine(dir, "ObservedVsPredicted.csv"), 1, 0), TestData.Cell(Path.Combine(dir, "ObservedVsPredicted.csv"), 1, 2), 2);
        }

        [Fact]
        public void DataKnotsAreUpdatedWhileUserKnotsAreKeptAndUnusedPredictorIsLeftOut()
        {
            string dir = Priv.TempDir();
            Form1 form = RunGDMTab(dir, KnownTable(dir));
            // Only rain gets user knots (0, 2, 10), so temp's knots come from its data. Its middle
            // knot lands near 5 because c and d spread over 0 to 10.
            Priv.Get<predState[]>(form, "PredStates")[1] = predState.psUser;
            Priv.Get<double[][]>(form, "Quantiles")[1] = new double[] { 0, 2, 10 };
            // Temp is unticked. Its knots are still written, but its coefficients sum to zero and
            // it does not count as active.
            Priv.Get<ListView>(form, "lvComposite").Items[2].Checked = false;
            string par = SaveAndFit(form, dir);
            Assert.Equal(2, Get(par, "PredSplVal1.2"));
            Assert.InRange(Get(par, "PredSplVal2.2"), 4.5, 5.5);
            Assert.Equal(0, Get(par, "PredCoef2.1") + Get(par, "PredCoef2.2") + Get(par, "PredCoef2.3"));
            Assert.Equal(1, ProfileString.GetProfileInt("GDMODEL", "NumberOfActivePredictors", par));
        }

        [Fact]
        public void BatchRunWithUpdateTickedWritesTheChangedTablesEnds()
        {
            string dir = Priv.TempDir();
            string table = KnownTable(dir);
            string par = SaveAndFit(RunGDMTab(dir, table), dir);
            // This pair's rain values, -3 and 20, lie outside 0 to 10, so updated quantiles must
            // widen rain's end knots to exactly those values.
            File.AppendAllText(table, "0.5,1,0,0,1,1,-3,1,20,1" + Environment.NewLine);
            BatchRun brd = new BatchRun("Run multiple GDM models as a batch...", true);
            // Showing and hiding the dialog runs its load, and the update option is then expected
            // to be ticked.
            brd.Show();
            brd.Hide();
            Assert.True(brd.UpdateQuants);
            Assert.True(Form1.ExtractAndUpdateAllQuantiles(par, false, (s, n) => true));
            Assert.Equal(-3, Get(par, "PredSplVal1.1"));
            Assert.Equal(20, Get(par, "PredSplVal1.3"));
        }

        [Fact]
        public void BatchPredictionChecksColumnsThenPredicts()
        {
            string dir = Priv.TempDir();
            string par = FittedModel(dir);
            string table = Path.Combine(dir, "known.csv");
            Form1 form = new Form1();
            Assert.True((bool)Priv.Call(form, "DataHasAllPreds", par, table));
            // A file written with no lines has no predictor columns, so the check fails.
            Assert.False((bool)Priv.Call(form, "DataHasAllPreds", par, Priv.Write(dir, "empty.csv")));
            string output = Path.Combine(dir, "pred.csv");
            Assert.True(Form1.GDM_PredictFromParamFile(par, table, output, (s, n) => true));
            Assert.Equal("X0,Y0,X1,Y1,PredictedEcoDist,PredictedDissimilarity", File.ReadAllLines(output)[0]);
            // The model fits the generated table closely, so the predicted dissimilarity for the
            // fifth pair matches that pair's response to two places.
            Assert.Equal(TestData.Cell(table, 5, 0), TestData.Cell(output, 5, 5), 2);
        }

        [Fact]
        public void PlotWindowDrawsAndExportsFittedCurves()
        {
            string dir = Priv.TempDir();
            string par = FittedModel(dir);
            PlotForm1 plot = new PlotForm1(par);
            plot.Show();
            // Pumps the message queue so that the load handler runs and draws one series per
            // fitted predictor.
            Application.DoEvents();
            Assert.Equal(2, Priv.Get<Steema.TeeChart.TChart>(plot, "tChart1").Series.Count);
            string export = Path.Combine(dir, "plots.csv");
            Priv.Call(plot, "SavePredictorPlotData", export);
            string[] lines = File.ReadAllLines(export);
            // The header plus 1000 rows of plotted points.
            Assert.Equal(1001, lines.Length);
            // The last point is each curve's height at the top of its range. The expected values
            // are the sums of the coefficients: 0.3 + 0 + 0.5 = 0.8 for rain and 0 + 0.4 + 0.2 =
            // 0.6 for temp.
            Assert.Equal(0.8, TestData.Cell(export, 1000, 0), 2);
            Assert.Equal(0.6, TestData.Cell(export, 1000, 1), 2);
            // A decimal comma does not split a value into two fields.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German formatting writes 0.5 as "0,5". The culture is put back in finally so that
            // later tests run under the original culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { Priv.Call(plot, "SavePredictorPlotData", export); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            Assert.All(File.ReadAllLines(export), line => Assert.Equal(2, line.Split(',').Length));
            plot.Close();

            // Without a parameter file only the notice shows.
            Priv.Call(new PlotForm1(), "PlotForm1_Load", null, EventArgs.Empty);
        }
    }
}
