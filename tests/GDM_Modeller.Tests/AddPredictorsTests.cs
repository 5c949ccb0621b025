/*
 * Builds two one-row grids and a table of three site pairs in a temporary folder, lists one grid
 * predictor and one categorical predictor on a Form1, writes its parameter file and reloads it
 * into a fresh form, then has ExtractPredictors add each predictor's value at both sites of every
 * pair.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GDM_Modeller.Tests
{
    /// <summary>
    /// The Add Predictors tab's Run, as PerformAddPredictors joins WriteParameterFileForAddPreds
    /// and the engine's ExtractPredictors.
    /// </summary>
    public class AddPredictorsTests
    {
        [Fact]
        public void GridAndCategoricalPredictorsAreSampledAtBothSites()
        {
            string dir = Priv.TempDir();
            // Rain runs 10, 20, 30 along the row and its last cell is no-data; soil codes
            // alternate 1, 2, 1, 2, and the lookup turns them into 0.25 and 0.75.
            string rain = TestData.Grid(dir, "rain", 4, 1, (r, c) => c == 3 ? TestData.NODATA : 10f * (c + 1));
            string soil = TestData.Grid(dir, "soil", 4, 1, (r, c) => c % 2 + 1);
            string lookup = Priv.Write(dir, "soil_lookup.csv", "Code,Value", "1,0.25", "2,0.75");
            string core = Priv.Write(dir, "core.csv", "Response,Weights,X0,Y0,X1,Y1", "0.5,1,0.5,0.5,1.5,0.5", "0.7,2,0.5,0.5,3.5,0.5", "0.2,1,2.5,0.5,1.5,0.5");
            string output = Path.Combine(dir, "comp.csv");
            Form1 form = new Form1();
            Priv.Get<TextBox>(form, "tbCoreTableIn").Text = core;
            Priv.Get<TextBox>(form, "tbPredTableOut").Text = output;
            ListView lv = Priv.Get<ListView>(form, "lvPredictors");
            lv.Items.Add(new ListViewItem(new[] { "rain", "Grid Predictor", rain + ".flt" }));
            // A categorical predictor's path column holds the grid and its lookup table joined by
            // a plus sign.
            lv.Items.Add(new ListViewItem(new[] { "soil", "Categorical Predictor", soil + ".flt+" + lookup }));

            string par = Path.ChangeExtension(output, ".par");
            Priv.Call(form, "WriteParameterFileForAddPreds", par);
            // The grid is stored without its .flt extension, and backslashes are turned into
            // forward slashes before the comparison.
            Assert.Equal(rain, ProfileString.GetProfileString("PREDICTORS", "EnvGrid1", par).Replace('\\', '/'));
            Assert.Equal(2, ProfileString.GetProfileInt("PREDICTORS", "PredType2", par));
            Assert.Equal(lookup, ProfileString.GetProfileString("PREDICTORS", "CatLookup2", par));
            Form1 loaded = new Form1();
            Priv.Set(loaded, "ViewState", Form1.viewState.vsAddPred);
            Priv.Call(loaded, "LoadParametersToInterface", par, false);
            Assert.Equal(2, Priv.Get<ListView>(loaded, "lvPredictors").Items.Count);
            Assert.True(Form1.ExtractPredictors(par, false, (s, n) => true));

            string[] lines = File.ReadAllLines(output);
            Assert.Equal("Response,Weights,X0,Y0,X1,Y1,S1_rain,S1_soil,S2_rain,S2_soil", lines[0]);
            // The pair whose second site is on rain's no-data is gone.
            Assert.Equal(3, lines.Length);
            // The first pair's sites at x 0.5 and 1.5 give rain 10 and 20 and soil codes 1 and 2,
            // which the lookup turns into 0.25 and 0.75.
            Assert.Equal("0.5,1,0.5,0.5,1.5,0.5,10,0.25,20,0.75", lines[1]);
            Assert.Equal("0.2,1,2.5,0.5,1.5,0.5,30,0.25,20,0.75", lines[2]);
        }
    }
}
