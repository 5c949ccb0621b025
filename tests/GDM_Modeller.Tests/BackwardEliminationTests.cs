/*
 * Runs backward elimination under each stopping rule on new copies of a fitted model, then reads
 * back from the parameter file which predictors were marked dropped and how many runs were made;
 * the expected outcomes follow from the sums given in the comments: geographic distance 0, temp
 * 0.6, rain 0.8. Further tests check the CSV summary's layout, the failure when a data file is
 * missing, the error box raised by a click with no log path, and how UpdateBWEPredictors sets each
 * predictor's state and figures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GDM_Modeller.Tests
{
    /// <summary>
    /// BatchBackwardElim's runs over a fitted file whose geographic distance has no effect.
    /// </summary>
    public class BackwardEliminationTests
    {
        /// <summary>
        /// Each call makes a new folder and a new fitted model and switches UseEuclidean on, so
        /// every run starts unreduced and has geographic distance as an extra predictor.
        /// </summary>
        static string ModelWithGeo(out string dir)
        {
            dir = Priv.TempDir();
            string par = ModelTests.FittedModel(dir);
            ProfileString.SetProfileInt("GDMODEL", "UseEuclidean", 1, par);
            return par;
        }

        /// <summary>
        /// The list item's columns are, in order, the parameter file, the stopping rule, the
        /// deviance cut, the predictor count and the sum cut; the returned bool reports whether the
        /// run succeeded.
        /// </summary>
        static bool Run(string par, string type, string dev, string preds, string sum)
        {
            BatchBackwardElim be = new BatchBackwardElim((s, n) => true);
            return (bool)Priv.Call(be, "RunThisBackwardElimination", new ListViewItem(new[] { par, type, dev, preds, sum }));
        }

        [Fact]
        public void AutoPredDropsWeakestUntilMinimumCountAndWritesCsv()
        {
            string dir;
            string par = ModelWithGeo(out dir);
            // Run 1 drops geographic distance (3 left), run 2 temp (sum 0.6 below rain's 0.8),
            // reaching 1; the file is written before each run, so it shows run 2's set.
            Assert.True(Run(par, "AutoPred", "0", "1", "0"));
            Assert.Equal(1, ProfileString.GetProfileInt("PREDICTORS", "DroppedEuclPred", par));
            // The second predictor, temp, is not yet marked as dropped.
            Assert.Equal(0, ProfileString.GetProfileInt("PREDICTORS", "DroppedPred2", par));
            Assert.Equal(2, ProfileString.GetProfileInt("Elimination_Runs", "NumRuns", par));

            Priv.Call(new BatchBackwardElim((s, n) => true), "WriteEliminationCSV", par);
            string[] csv = File.ReadAllLines(Path.Combine(dir, "model_BWE.csv"));
            Assert.EndsWith(",GeoDist,S1_rain,S1_temp", csv[0]);
            // One row per tested predictor: geographic distance, rain and temp, then rain and temp.
            Assert.Equal(6, csv.Length);
            // A row label is the run number followed by the tested predictor's place, with
            // geographic distance at place 0, ahead of the grids.
            Assert.StartsWith("Elimination_Run_1.0,Geographic,", csv[1]);
            Assert.StartsWith("Elimination_Run_1.1,S1_rain,", csv[2]);
        }

        [Fact]
        public void AutoDevStopsWhenEveryLossIsAboveTheCut()
        {
            string dir;
            string par = ModelWithGeo(out dir);
            // With a deviance cut of 1, run 1 drops geographic distance; in run 2, dropping rain
            // or temp would lose more than 1, so both are kept.
            Assert.True(Run(par, "AutoDev", "1", "0", "0"));
            Assert.Equal(1, ProfileString.GetProfileInt("PREDICTORS", "DroppedEuclPred", par));
            Assert.Equal(0, ProfileString.GetProfileInt("PREDICTORS", "DroppedPred1", par));
            Assert.Equal(0, ProfileString.GetProfileInt("PREDICTORS", "DroppedPred2", par));
            Assert.Equal(2, ProfileString.GetProfileInt("Elimination_Runs", "NumRuns", par));
        }

        [Fact]
        public void AutoSumAndAutoPredAndSumStopOnTheirCuts()
        {
            string dir;
            string par = ModelWithGeo(out dir);
            Assert.True(Run(par, "AutoSum", "0", "0", "0.7"));
            // Geographic distance (sum 0) and temp (0.6) are below 0.7; rain (0.8) stays.
            Assert.Equal(1, ProfileString.GetProfileInt("PREDICTORS", "DroppedEuclPred", par));
            Assert.Equal(1, ProfileString.GetProfileInt("PREDICTORS", "DroppedPred2", par));
            Assert.Equal(0, ProfileString.GetProfileInt("PREDICTORS", "DroppedPred1", par));

            // A new model is made for each rule, because every run writes its drops into the
            // parameter file.
            par = ModelWithGeo(out dir);
            Assert.True(Run(par, "AutoPredAndSum", "0", "1", "0.1"));
            // The sum cut is met once geographic distance goes, the count cut only after a
            // second run drops temp; AutoPredOrSum stops after the first run.
            Assert.Equal(2, ProfileString.GetProfileInt("Elimination_Runs", "NumRuns", par));
            par = ModelWithGeo(out dir);
            Assert.True(Run(par, "AutoPredOrSum", "0", "1", "0.1"));
            Assert.Equal(1, ProfileString.GetProfileInt("Elimination_Runs", "NumRuns", par));
        }

        [Fact]
        public void CsvRowsMatchTheHeaderWithoutGeoAndAFailedRunIsNoSuccess()
        {
            string dir = Priv.TempDir();
            // UseEuclidean is not switched on here, so the CSV has no geographic column and the
            // header ends with the two grid predictors.
            string par = ModelTests.FittedModel(dir);
            Assert.True(Run(par, "AutoDev", "1", "0", "0"));
            Priv.Call(new BatchBackwardElim((s, n) => true), "WriteEliminationCSV", par);
            string[] csv = File.ReadAllLines(Path.Combine(dir, "model_BWE.csv"));
            Assert.EndsWith("#Predictors,S1_rain,S1_temp", csv[0]);
            // Every line, the header included, has ten fields, so each row lines up with the
            // header's columns.
            Assert.All(csv, line => Assert.Equal(10, line.Split(',').Length));

            // Once known.csv is removed from the folder, the same run fails and returns false.
            File.Delete(Path.Combine(dir, "known.csv"));
            Assert.False(Run(par, "AutoDev", "1", "0", "0"));
        }

        [Fact]
        public void RunWithoutALogPathAsksForOne()
        {
            List<string> captions = new List<string>();
            // AnswerMessageBoxes records each message box's caption; a click on a new form, whose
            // log path is still empty, gives exactly one box, captioned ERROR.
            using (Priv.AnswerMessageBoxes(captions))
                Priv.Call(new BatchBackwardElim((s, n) => true), "button2_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "ERROR" }, captions);
        }

        [Fact]
        public void UpdateFlagsSetStateAndFigures()
        {
            string dir;
            string par = ModelWithGeo(out dir);
            BatchBackwardElim be = new BatchBackwardElim((s, n) => true);
            Priv.Call(be, "InitialiseBWEPredictors", par);
            BWEPredictor[] preds = Priv.Get<BWEPredictor[]>(be, "myPredictors");
            // As these checks read it, a negative third argument is a state code (-5 gives
            // Calculating, -10 gives InUse), while a non-negative one is stored as CoeffSum with
            // the second argument as IncExplained; the first argument sets Explained on every
            // predictor.
            Priv.Call(be, "UpdateBWEPredictors", 90.0, 0.0, -1.0, 0);
            Assert.All(preds, p => Assert.Equal(90.0, p.Explained));
            Priv.Call(be, "UpdateBWEPredictors", 90.0, 0.0, -5.0, 2);
            Assert.Equal(BWEState.Calculating, preds[2].State);
            Priv.Call(be, "UpdateBWEPredictors", 90.0, 0.0, -10.0, 2);
            Assert.Equal(BWEState.InUse, preds[2].State);
            Priv.Call(be, "UpdateBWEPredictors", 60.0, 30.0, 0.6, 2);
            Assert.Equal(30.0, preds[2].IncExplained);
            Assert.Equal(0.6, preds[2].CoeffSum);
        }
    }
}
