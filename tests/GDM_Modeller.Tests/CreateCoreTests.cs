/*
 * Each test builds its input CSV in a fresh temporary directory, fills a Form1's text boxes and
 * radio buttons through the Priv helpers, runs PerformCreateCoreTable, and reads the written core
 * table back. The checks cover three paths: site-plus-species input with Sorensen dissimilarity,
 * masked abundance site-by-species input with Bray-Curtis, and presence input filtered by
 * richness. Each row of the output is a site pair, with Response, Weights and the two sites' X and
 * Y. One test also checks that an unreadable mask makes the run return false and raise a message
 * box.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GDM_Modeller.Tests
{
    /// <summary>
    /// The Create Core tab's Run, through PerformCreateCoreTable as btRun_Click calls it.
    /// </summary>
    public class CreateCoreTests
    {
        /// <summary>
        /// Sets the input table, the output path and the named input-format radio button. Callers
        /// tick weighting, mask or richness options on the returned form afterwards.
        /// </summary>
        static Form1 CoreForm(string input, string output, string radio)
        {
            Form1 form = new Form1();
            Priv.Get<TextBox>(form, "tbInputTable").Text = input;
            Priv.Get<TextBox>(form, "tbCoreCompositeOut").Text = output;
            Priv.Get<RadioButton>(form, radio).Checked = true;
            return form;
        }

        [Fact]
        public void SitePlusSpeciesGivesSorensenPairsWeightedByRichness()
        {
            string dir = Priv.TempDir();
            // The rows give three sites: (0.5,0.5) with a, b and c, (2.5,0.5) with a and d, and
            // (4.5,0.5) with e alone. Three sites make three pairs.
            string input = Priv.Write(dir, "spp.csv", "X,Y,Species_Code", "0.5,0.5,a", "0.5,0.5,b", "0.5,0.5,c", "2.5,0.5,a", "2.5,0.5,d", "4.5,0.5,e");
            string output = Path.Combine(dir, "core.csv");
            Form1 form = CoreForm(input, output, "rbFromSitePlusSpecies");
            // With the sum weighting, a pair's weight is the species count of one site plus that
            // of the other.
            Priv.Get<RadioButton>(form, "rbWeightSum").Checked = true;
            Assert.True((bool)Priv.Call(form, "PerformCreateCoreTable"));
            Assert.Equal(new[] { "Response", "Weights", "X0", "Y0", "X1", "Y1" }, TestData.ReadRow(output, 0));
            // Sites {a,b,c} and {a,d}: 1 - 2*1/(3+2) = 0.6, weight 3 + 2.
            Assert.Equal(new[] { "0.6", "5", "0.5", "0.5", "2.5", "0.5" }, TestData.ReadRow(output, 1));
            // Sites {a,b,c} and {e} share no species, so the dissimilarity is 1 - 0 = 1 and the
            // weight is 3 + 1 = 4.
            Assert.Equal(new[] { "1", "4", "0.5", "0.5", "4.5", "0.5" }, TestData.ReadRow(output, 2));
            Assert.Equal(4, File.ReadAllLines(output).Length);
        }

        [Fact]
        public void MaskedAbundanceSiteBySpeciesGivesBrayCurtisAndRemovesTempTable()
        {
            string dir = Priv.TempDir();
            // A three-column, one-row mask whose third column is NODATA, so the site at X 2.5 is
            // dropped.
            string mask = TestData.Grid(dir, "mask", 3, 1, (r, c) => c == 2 ? TestData.NODATA : 1f);
            string input = Priv.Write(dir, "sxs.csv", "X,Y,a,b", "0.5,0.5,2.5,1", "1.5,0.5,0.5,3", "2.5,0.5,1,1");
            string output = Path.Combine(dir, "core.csv");
            Form1 form = CoreForm(input, output, "rbFromSiteBySpecies");
            Priv.Get<CheckBox>(form, "cbMask").Checked = true;
            Priv.Get<TextBox>(form, "tbMask").Text = mask + ".flt";
            Assert.True((bool)Priv.Call(form, "PerformCreateCoreTable"));
            // 1 - 2*(0.5+1)/(3.5+3.5); the third site is off the mask.
            string[] lines = File.ReadAllLines(output);
            // The header and one pair, because only two sites remain once the mask is applied.
            Assert.Equal(2, lines.Length);
            Assert.Equal(1 - 3.0 / 7, TestData.Cell(output, 1, 0), 6);
            // No weighting radio button is set in this test, and the pair's weight is written as
            // 1.
            Assert.Equal("1", TestData.ReadRow(output, 1)[1]);
            // The temporary site-by-species table used during the masked run is gone once the
            // build finishes.
            Assert.False(File.Exists(Path.Combine(dir, "tmpSxS.csv")));

            // A mask the engine cannot read stops the build with a message.
            File.WriteAllText(mask + ".flt", "");
            // The helper answers each message box and records its caption, so the test can assert
            // that exactly one box, captioned "Run GDM", appeared.
            List<string> captions = new List<string>();
            using (Priv.AnswerMessageBoxes(captions))
                Assert.False((bool)Priv.Call(form, "PerformCreateCoreTable"));
            Assert.Equal(new[] { "Run GDM" }, captions);
        }

        [Fact]
        public void PresenceSiteBySpeciesKeepsSitesAboveRichness()
        {
            string dir = Priv.TempDir();
            // Species counts are 2 at (0,0), 2 at (1,0) and 1 at (2,0), so a richness limit of 1
            // drops the third site.
            string input = Priv.Write(dir, "sxs.csv", "X,Y,a,b,c", "0,0,1,1,0", "1,0,1,0,1", "2,0,1,0,0");
            string output = Path.Combine(dir, "core.csv");
            Form1 form = CoreForm(input, output, "rbFromSiteBySpecies");
            Priv.Get<TextBox>(form, "tbRichness").Text = "1";
            Priv.Get<RadioButton>(form, "rbWeightSqrtSum").Checked = true;
            Assert.True((bool)Priv.Call(form, "PerformCreateCoreTable"));
            // The two kept sites share only a: 1 - 2*1/(2+2) = 0.5, and the square-root weight is
            // sqrt(2+2) = 2.
            Assert.Equal(new[] { "0.5", "2", "0", "0", "1", "0" }, TestData.ReadRow(output, 1));
            Assert.Equal(2, File.ReadAllLines(output).Length);
        }
    }
}
