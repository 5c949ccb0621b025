/*
 * Each test builds the whole chain in its own temporary directory. It makes two 8 x 8 grids and a
 * core table of site pairs whose responses follow the grid values, extracts the predictors into a
 * composite table, fits it, and transforms the grids. The tests then check the transformed cell
 * values and the order in which transformed grids are picked as the domain. They also cover
 * classification and subgrid alignment, training-table classification, density with its cutoffs,
 * and class probability grids with and without a mask.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GDM_Modeller.Tests
{
    /// <summary>
    /// Transformed grids and what is made from them, on a model fitted from grids through the
    /// Add Predictors and Run GDM steps.
    /// </summary>
    public class PostModellingTests
    {
        /// <summary>
        /// A progress callback that accepts every report, passed to each engine call.
        /// </summary>
        static readonly FPtr Quiet = (s, n) => true;

        /// <summary>
        /// 8 x 8 grids: rain = col / 2 (so cells 2k and 2k + 1 of a row are alike), temp = row.
        /// Returns the fitted and transformed parameter file; form is the Form1 that made it.
        /// </summary>
        static string TransformedModel(string dir, out Form1 form)
        {
            // Integer division gives columns 0 and 1 rain 0, columns 2 and 3 rain 1, and so on.
            string rain = TestData.Grid(dir, "rain", 8, 8, (r, c) => c / 2);
            string temp = TestData.Grid(dir, "temp", 8, 8, (r, c) => r);
            List<string> core = new List<string> { "Response,Weights,X0,Y0,X1,Y1" };
            for (int i = 0; i < 200; i++)
            {
                // Column and row choices for both sites. c0 and r0 range over 0..7, c1 over 0..6
                // and r1 over 0..5.
                int c0 = i % 8, r0 = i * 3 % 8, c1 = i * 5 % 7, r1 = i * 7 % 6;
                // Adds 0.3 per step of rain and 0.1 per row of temp. For i=1, with c0=1, r0=3,
                // c1=5 and r1=1, eta = 0.1 + 0.3*2 + 0.1*2 = 0.9.
                double eta = 0.1 + 0.3 * Math.Abs(c0 / 2 - c1 / 2) + 0.1 * Math.Abs(r0 - r1);
                // Coordinates are cell centres. Row 0 is the top, at Y 7.5, so c0=1 and r0=3 give
                // (1.5, 4.5).
                core.Add(string.Join(",", 1 - Math.Exp(-eta), 1, c0 + 0.5, 7.5 - r0, c1 + 0.5, 7.5 - r1));
            }
            string comp = Path.Combine(dir, "comp.csv");
            form = new Form1();
            Priv.Get<TextBox>(form, "tbCoreTableIn").Text = Priv.Write(dir, "core.csv", core.ToArray());
            Priv.Get<TextBox>(form, "tbPredTableOut").Text = comp;
            ListView lvp = Priv.Get<ListView>(form, "lvPredictors");
            lvp.Items.Add(new ListViewItem(new[] { "rain", "Grid Predictor", rain + ".flt" }));
            lvp.Items.Add(new ListViewItem(new[] { "temp", "Grid Predictor", temp + ".flt" }));
            // Writes the Add Predictors parameter file from the list. ExtractPredictors then reads
            // both grids at each pair's sites into comp.csv.
            Priv.Call(form, "WriteParameterFileForAddPreds", Path.ChangeExtension(comp, ".par"));
            Assert.True(Form1.ExtractPredictors(Path.ChangeExtension(comp, ".par"), false, Quiet));

            form = ModelTests.RunGDMTab(dir, comp);
            string par = ModelTests.SaveAndFit(form, dir);
            // The fitted file is set as the form's ParameterFilePath before the grids are
            // transformed.
            Priv.Set(form, "ParameterFilePath", par);
            Priv.Call(form, "PerformTransformPredictors", false);
            return par;
        }

        static string ValidTransform(string par)
        {
            return (string)Priv.Call(typeof(Form1), "GetValidTransformGridPath", par);
        }

        /// <summary>
        /// Reads a .flt grid as raw 4-byte floats in row order, so the cell at (row, col) sits at
        /// index row*8 + col.
        /// </summary>
        static float[] Cells(string grid)
        {
            byte[] bytes = File.ReadAllBytes(grid + ".flt");
            float[] v = new float[bytes.Length / 4];
            Buffer.BlockCopy(bytes, 0, v, 0, bytes.Length);
            return v;
        }

        [Fact]
        public void TransformedCellsFollowTheFittedCurveAndGridsAreFoundInOrder()
        {
            string dir = Priv.TempDir();
            Form1 form;
            string par = TransformedModel(dir, out form);
            Assert.True((bool)Priv.Call(form, "HaveTransformedGrids", par));
            string rainTran = Path.Combine(dir, "rain_Tran");
            Assert.Equal(rainTran, ProfileString.GetProfileString("TRANSPREDS", "PredTran1", par));
            Assert.Equal(rainTran, ValidTransform(par));

            PlotForm1 plot = new PlotForm1();
            // Recomputes the transform at rain 2 from the fitted knots and coefficients, using the
            // same clamped spline basis as ModelTests.F.
            double[] q = { ModelTests.Get(par, "PredSplVal1.1"), ModelTests.Get(par, "PredSplVal1.2"), ModelTests.Get(par, "PredSplVal1.3") };
            double expected = 0;
            for (int k = 0; k < 3; k++)
                expected += ModelTests.Get(par, "PredCoef1." + (k + 1)) * (double)Priv.Call(plot, "doSplineCalc", 2.0, q[Math.Max(k - 1, 0)], q[k], q[Math.Min(k + 1, 2)]);
            Assert.True(expected > 0);
            Assert.Equal(expected, Cells(rainTran)[5], 5);  // row 0, col 5: rain 2

            // The geographic grids come first once they exist.
            File.AppendAllText(par, "\r\n");
            // Pointing EuclYTran at an existing grid makes GetValidTransformGridPath return it
            // instead of PredTran1.
            string text = File.ReadAllText(par).Replace("EuclYTran=NOVALUE", "EuclYTran=" + Path.Combine(dir, "temp_Tran"));
            File.WriteAllText(par, text);
            Assert.Equal(Path.Combine(dir, "temp_Tran"), ValidTransform(par));
        }

        [Fact]
        public void ClassificationPutsAlikeCellsInOneClassAndRefusesAMisalignedDomain()
        {
            string dir = Priv.TempDir();
            Form1 form;
            string par = TransformedModel(dir, out form);
            string domain = ValidTransform(par);
            Assert.True(Form1.DomainIsValidSubGridForClassification(domain, domain));
            // A 4 x 4 grid of ones that lies inside the 8 x 8 domain.
            string sub = TestData.Grid(dir, "sub", 4, 4, (r, c) => 1);
            Assert.True(Form1.DomainIsValidSubGridForClassification(sub, domain));
            // Moving the origin by half a cell puts the grid off the domain's cell lines, so the
            // check refuses it.
            File.WriteAllText(sub + ".hdr", File.ReadAllText(sub + ".hdr").Replace("xllcorner 0", "xllcorner 0.5"));
            Assert.False(Form1.DomainIsValidSubGridForClassification(sub, domain));

            string outDir = Path.Combine(dir, "Class01");
            Directory.CreateDirectory(outDir);
            Assert.True(Form1.DoGDMClassification(par, domain, "Class01", outDir, 4, 64, false, "", Quiet));
            float[] classes = Cells(Path.Combine(outDir, "Class01"));
            // Cells 2 and 3 share rain 1 and row 0, so their transformed values are identical and
            // they fall in the same class.
            Assert.Equal(classes[2], classes[3]);
            Assert.InRange(classes[0], 1, 4);
            // The four classes requested all appear.
            Assert.Equal(4, new HashSet<float>(classes).Count);
        }

        [Fact]
        public void TrainingTableClassifiesItsOwnSamples()
        {
            string dir = Priv.TempDir();
            Form1 form;
            string par = TransformedModel(dir, out form);
            string table = Path.Combine(dir, "training.csv");
            Assert.True(Form1.CreateClassTrainingTable(par, ValidTransform(par), table, 4, Quiet));
            Assert.Equal("Class,X,Y,rain_Tran,temp_Tran", File.ReadAllLines(table)[0]);
            ClassifyFromTableDlg dlg = new ClassifyFromTableDlg(par);
            Priv.Get<TextBox>(dlg, "tbTablePath").Text = table;
            // A trailing blank line is not a sample.
            File.AppendAllText(table, "\n");
            Priv.Call(dlg, "SetMetrics", table);
            // Four samples are counted, not five, despite the extra newline.
            Assert.Equal("4", Priv.Get<TextBox>(dlg, "tbSamples").Text);
            Assert.Equal("4", Priv.Get<TextBox>(dlg, "tbClass").Text);
            Assert.True(Form1.ClassifyFromTable(par, table, 4, dlg.getNumPreds, ValidTransform(par), "FromTable", Quiet));
            // Samples 0, 16, 32, 48 of the cells are rows 1 to 4.
            float[] classes = Cells(Path.Combine(dir, "FromTable"));
            Assert.Equal(new float[] { 1, 2, 3, 4 }, new[] { classes[0], classes[16], classes[32], classes[48] });
        }

        [Fact]
        public void DensityOfASampledCellIsOneAndCutoffsFollowTheTable()
        {
            string dir = Priv.TempDir();
            Form1 form;
            string par = TransformedModel(dir, out form);
            // The cutoff comes from a table indexed by position and flag: position 0 with true
            // gives 100, position 1 gives 0.1 with true and 2.3 with false.
            Assert.Equal(100f, (float)Priv.Call(form, "GetDensityCutoff", 0, true));
            Assert.Equal(0.1f, (float)Priv.Call(form, "GetDensityCutoff", 1, true));
            Assert.Equal(2.3f, (float)Priv.Call(form, "GetDensityCutoff", 1, false));
            string grid = Path.Combine(dir, "density");
            float cutoff = (float)Priv.Call(form, "GetDensityCutoff", 9, true);
            Assert.True(Form1.DoStandardGDMDensity(par, ProfileString.GetProfileString("TRANSPREDS", "PredTran1", par), grid, Path.Combine(dir, "samples.csv"), 4, true, cutoff, false, "", Quiet));
            float[] density = Cells(grid);
            Assert.Equal(1f, density[0]);
            Assert.InRange(density[1], 0f, 1f);
            // The header plus the 4 samples requested.
            Assert.Equal(5, File.ReadAllLines(Path.Combine(dir, "samples.csv")).Length);
        }

        [Fact]
        public void ProbabilityGridsOfAllClassesSumToOne()
        {
            string dir = Priv.TempDir();
            Form1 form;
            string par = TransformedModel(dir, out form);
            List<string> rows = new List<string> { "ClassID,X,Y" };
            for (int i = 0; i < 24; i++)
                rows.Add(string.Join(",", i % 8 < 4 ? 1 : 2, i % 8 + 0.5, i / 3 + 0.5));
            string training = Priv.Write(dir, "classes.csv", rows.ToArray());
            string jr = Path.Combine(dir, "jr.csv");
            Assert.True(Form1.CreateJRTrainingFile(par, training, jr, Quiet));
            int J, maxClass;
            double R;
            Assert.True(Form1.GetBestJRParams(out J, out R, out maxClass, jr, Path.Combine(dir, "tmpSOS.csv"), Quiet));
            Assert.Equal(2, maxClass);
            Assert.True(J >= 10 && R > 0);

            string outDir = Priv.TempDir();
            Assert.True(Form1.DoUnconstrainedBinaryProbGridsExternal(par, false, J, R, maxClass, jr, outDir, false, "", Quiet));
            float[] p1 = Cells(Path.Combine(outDir, "Prob_Class1")), p2 = Cells(Path.Combine(outDir, "Prob_Class2"));
            for (int i = 0; i < p1.Length; i++)
                Assert.Equal(1.0, p1[i] + p2[i], 5);
            // Cell 0 is at the top left, at X 0.5, inside class 1's half.
            Assert.True(p1[0] > p2[0]);

            // The mask keeps rows 0 and 1, which are cells 0 to 15.
            string mask = TestData.Grid(dir, "mask", 8, 8, (r, c) => r < 2 ? 1f : TestData.NODATA);
            Assert.True(Form1.DoMaskedUnconstrainedBinaryProbGridsExternal(par, false, J, R, maxClass, jr, mask, outDir, false, "", Quiet));
            p1 = Cells(Path.Combine(outDir, "Prob_Class1"));
            // Cell 16 is row 2, column 0, outside the mask, while cell 15 is row 1, column 7,
            // inside it.
            Assert.Equal(TestData.NODATA, p1[16]);
            Assert.NotEqual(TestData.NODATA, p1[15]);
        }
    }
}
