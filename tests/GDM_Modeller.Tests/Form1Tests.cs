/*
 * Exercises Form1 helpers outside the Create Core run: the save-then-load round trip of Run GDM
 * parameters, the scans of a site-by-species table, the predictor column check against a model
 * file, and column-click sorting of the predictor list. The tests call private members by name
 * through Priv and work on temporary files. The assembly attribute below makes every test class in
 * the assembly run one at a time.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GDM_Modeller.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Two site pairs with rain and temp for each site. Pair distances are 5, from (0,0) to
        /// (3,4), and 1, from (1,1) to (1,2). Rain runs from 10 to 30 over the four site values 10,
        /// 30, 15 and 12. Temp runs from 5 to 40 over 20, 5, 25 and 40.
        /// </summary>
        static string CompositeTable(string dir)
        {
            return Priv.Write(dir, "comp.csv",
                "Response,Weights,X0,Y0,X1,Y1,S1_rain,S1_temp,S2_rain,S2_temp",
                "0.5,1,0,0,3,4,10,20,30,5",
                "0.2,1,1,1,1,2,15,25,12,40");
        }

        /// <summary>
        /// Flattens a list row into its first four columns plus its checked state, so that rows can
        /// be compared as arrays.
        /// </summary>
        static string[] Row(ListViewItem item)
        {
            return new[] { item.Text, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text, item.Checked.ToString() };
        }

        [Fact]
        public void SavedParameterFileLoadsBackIntoRunGDMList()
        {
            string dir = Priv.TempDir();
            string table = CompositeTable(dir);
            Form1 form = new Form1();
            Priv.Get<TextBox>(form, "tbWSPath").Text = dir;
            Priv.Get<TextBox>(form, "tbTablePath").Text = table;
            Priv.Get<TextBox>(form, "tbSitePairs").Text = "2";
            // Fills lvComposite from the table header, with geographic distance first and then one
            // row per predictor.
            Priv.Call(form, "UpdatePredictorListView", table);
            ListView lv = Priv.Get<ListView>(form, "lvComposite");
            // The first row is ticked and the third unticked, so that the round trip has to carry
            // both states.
            lv.Items[0].Checked = true;
            lv.Items[2].Checked = false;
            string par = Path.Combine(dir, "p.txt");
            Priv.Call(form, "SaveGDMParameters", par);

            Form1 loaded = new Form1();
            // The file is loaded into a fresh form that has been set to the Run GDM view.
            Priv.Set(loaded, "ViewState", Form1.viewState.vsRunGDM);
            Priv.Call(loaded, "LoadParametersToInterface", par, false);
            ListView lv2 = Priv.Get<ListView>(loaded, "lvComposite");
            // The minimum and maximum columns match the table's ranges: distance 1 to 5, rain 10
            // to 30, temp 5 to 40.
            Assert.Equal(new[] { "Geographic Distance", "1", "5", "3", "True" }, Row(lv2.Items[0]));
            Assert.Equal(new[] { "S1_rain", "10", "30", "3", "True" }, Row(lv2.Items[1]));
            Assert.Equal(new[] { "S1_temp", "5", "40", "3", "False" }, Row(lv2.Items[2]));
            Assert.Equal(dir, Priv.Get<TextBox>(loaded, "tbWSPath").Text);
            Assert.Equal(table, Priv.Get<TextBox>(loaded, "tbTablePath").Text);
            Assert.Equal("2", Priv.Get<TextBox>(loaded, "tbSitePairs").Text);

            // Loaded again with the flag true, the same file leaves only two rows in the list.
            Priv.Call(loaded, "LoadParametersToInterface", par, true);
            Assert.Equal(2, lv2.Items.Count);
        }

        [Fact]
        public void SiteBySpeciesRichnessCountsAndDecimalCheck()
        {
            string dir = Priv.TempDir();
            // Species counts per site are 2, 1 and 2, so GetSxSCounts maps a count of 1 to one
            // site and a count of 2 to two sites.
            string presence = Priv.Write(dir, "sxs.csv", "X,Y,a,b,c", "1.5,1,1,0,1", "2,2,0,0,1", "3,3,1,1,0");
            // The 2.5 is the value that makes this table count as floating point, while the
            // presence table holds only 0 and 1.
            string abundance = Priv.Write(dir, "abund.csv", "X,Y,a,b,c", "1,1,1,0,1", "2,2,0,2.5,1");
            Form1 form = new Form1();
            SortedDictionary<int, int> counts = (SortedDictionary<int, int>)Priv.Call(form, "GetSxSCounts", presence);
            Assert.Equal(new Dictionary<int, int> { { 1, 1 }, { 2, 2 } }, counts);
            Assert.False((bool)Priv.Call(form, "IsSxSDataFloatingPoint", presence));
            Assert.True((bool)Priv.Call(form, "IsSxSDataFloatingPoint", abundance));
        }

        [Fact]
        public void DataHasAllPredsNeedsBothColumnsOfEachUsedPredictor()
        {
            string dir = Priv.TempDir();
            // A model that lists S1_rain and S1_temp and marks both as used.
            string model = Priv.Write(dir, "m.txt", "[PREDICTORS]", "NumPredictors=2", "EnvTab1=S1_rain", "EnvTab2=S1_temp", "UseEnv1=1", "UseEnv2=1");
            string full = CompositeTable(dir);
            // Has the rain columns for both sites but no temp column.
            string missing = Priv.Write(dir, "missing.csv", "Response,Weights,X0,Y0,X1,Y1,S1_rain,S2_rain", "0.5,1,0,0,3,4,10,30");
            Form1 form = new Form1();
            Assert.True((bool)Priv.Call(form, "DataHasAllPreds", model, full));
            Assert.False((bool)Priv.Call(form, "DataHasAllPreds", model, missing));
            // Once temp is marked unused, its missing columns no longer fail the check.
            ProfileString.SetProfileInt("PREDICTORS", "UseEnv2", 0, model);
            Assert.True((bool)Priv.Call(form, "DataHasAllPreds", model, missing));
        }

        [Fact]
        public void PredictorListSortsUpThenDownOnColumnClicks()
        {
            Form1 form = new Form1();
            // The list is sorted on a shown form with its tab selected, as it is when in use.
            form.Show();
            Priv.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
            ListView lv = Priv.Get<ListView>(form, "lvPredictors");
            foreach (string name in new[] { "rain", "elev", "temp" })
                lv.Items.Add(new ListViewItem(new[] { name, "Grid Predictor", name + ".flt" }));
            // The first click on column 0 sorts names ascending, and a second click on the same
            // column reverses the order.
            Priv.Call(form, "lvPredictors_ColumnClick", lv, new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "elev", "rain", "temp" }, Names(lv));
            Priv.Call(form, "lvPredictors_ColumnClick", lv, new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "temp", "rain", "elev" }, Names(lv));
        }

        static string[] Names(ListView lv)
        {
            string[] names = new string[lv.Items.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = lv.Items[i].Text;
            return names;
        }
    }
}
