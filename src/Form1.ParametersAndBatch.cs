/*
 * Moves GDM parameter files (INI-style sections read and written through ProfileString) in and out
 * of the form's controls, checks for transformed grids, reports the platform bitness, and runs
 * batch jobs over lists of parameter files while writing a plain-text message log.
 * LoadParametersToInterface, in the run view, fills lvComposite and the shared PredStates and
 * Quantiles arrays; SaveGDMParameters later reads those same arrays and rows, so a load must come
 * before a save. Index 0 of the arrays and row 0 of lvComposite stand for geographic distance, and
 * index or row j for predictor j. The batch handlers show a dialog, loop over its parameter paths,
 * call the fitting, transforming or extracting routines with the UpdateProgress delegate, and
 * append one success or failure line per file to the log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Steema.TeeChart.Tools;

namespace GDM_Modeller {
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form {
        /// <summary>
        /// Fills only the controls of the current ViewState from the profile at sPath, and each
        /// view's branch returns on its own; in any other view nothing changes. bHideUnused only
        /// matters in the run view.
        /// </summary>
        void LoadParametersToInterface (string sPath, bool bHideUnused) {
            if (viewState.vsResponseTable == ViewState) {
                // The response view needs only the input data path from the RESPONSE section.
                tbInputTable.Text = ProfileString.GetProfileString ("RESPONSE", "InputData", sPath);  //changed 140411
                return;
            }
            // Every listed entry is typed "Grid Predictor" in the second column, because the type
            // stored in the file is not read back here.
            if (viewState.vsAddPred == ViewState) {
                //need to clear the view to start off with
                lvPredictors.Items.Clear ();
                // The loop runs zero times when the count is zero or negative, which leaves the
                // list empty.
                int NumEnv1 = ProfileString.GetProfileInt ("PREDICTORS", "NumPredictors", sPath);
                // EnvGrid1..EnvGrid<NumPredictors> are listed, as WriteParameterFileForAddPreds
                // numbers them.
                for (int i = 1; i <= NumEnv1; i++) {
                    ListViewItem d = new ListViewItem ();
                    string sTestPath = ProfileString.GetProfileString ("PREDICTORS", "EnvGrid" + i.ToString (), sPath);
                    // The first column shows only the file name, while the third column keeps the
                    // full path; WriteParameterFileForAddPreds reads SubItems[2] back when it
                    // writes the file.
                    d.Text = Path.GetFileNameWithoutExtension (sTestPath);
                    d.SubItems.Add (new ListViewItem.ListViewSubItem (d, "Grid Predictor"));
                    d.SubItems.Add (new ListViewItem.ListViewSubItem (d, sTestPath));
                    lvPredictors.Items.Add (d);
                }
                return;
            }
            // The run view rebuilds lvComposite and the per-predictor spline state that
            // SaveGDMParameters needs.
            if (viewState.vsRunGDM == ViewState) {
                tbWSPath.Text = ProfileString.GetProfileString ("GDMODEL", "WorkspacePath", sPath);  //changed 140411
                tbTablePath.Text = ProfileString.GetProfileString ("RESPONSE", "InputData", sPath);  //changed 140411
                tbSitePairs.Text = ProfileString.GetProfileString ("GDMODEL", "NumberSitePairs", sPath);
                lvComposite.Items.Clear ();
                //170630
                int LocalNumPreds = ProfileString.GetProfileInt ("PREDICTORS", "NumPredictors", sPath);
                // The arrays are sized NumPredictors + 1 so slot 0 is geographic distance and slot
                // j is predictor j. They are replaced on every load, so knots from an earlier file
                // are dropped.
                PredStates = new predState[LocalNumPreds + 1];
                Quantiles = new double[LocalNumPreds + 1][];
                //170630
                ListViewItem LVItem = new ListViewItem ();
                // Row 0 is always the geographic distance row, and SaveGDMParameters and
                // UpdateGDMInUseParameters both rely on that position.
                LVItem.Checked = (ProfileString.GetProfileInt ("GDMODEL", "UseEuclidean", sPath) > 0 ? true : false);
                LVItem.Text = "Geographic Distance";
                int EuclSpl = ProfileString.GetProfileInt ("PREDICTORS", "EuclSpl", sPath);
                // The three subitems are the first knot, the last knot and the knot count. With
                // EuclSpl=3 the row shows EuclSplVal1, EuclSplVal3 and "3".
                LVItem.SubItems.Add (ProfileString.GetProfileString ("PREDICTORS", "EuclSplVal1", sPath));
                LVItem.SubItems.Add (ProfileString.GetProfileString ("PREDICTORS", "EuclSplVal" + EuclSpl.ToString (), sPath));
                LVItem.SubItems.Add (EuclSpl.ToString ());
                lvComposite.Items.Add (LVItem);
                // The stored integer is cast to predState without a range check; for any value
                // other than psUser, Quantiles[0] stays null and the save writes 0.0 for the inner
                // knots.
                PredStates[0] = (predState)(ProfileString.GetProfileInt ("PREDICTORS", "EuclQuantType", sPath));
                if (predState.psUser == PredStates[0]) {
                    Quantiles[0] = new double[EuclSpl];
                    for (int i = 0; i < EuclSpl; i++) {
                        Quantiles[0][i] = Convert.ToDouble (ProfileString.GetProfileString ("PREDICTORS", "EuclSplVal" + (i + 1).ToString (), sPath));
                    }
                }
                int PredNum;
                for (int j = 1; j <= LocalNumPreds; j++) {
                    ListViewItem LVItem1 = new ListViewItem ();
                    // Any UseEnv value above zero ticks the row.
                    LVItem1.Checked = (ProfileString.GetProfileInt ("PREDICTORS", "UseEnv" + j.ToString (), sPath) > 0 ? true : false);
                    LVItem1.Text = ProfileString.GetProfileString ("PREDICTORS", "EnvTab" + j.ToString (), sPath);
                    PredNum = ProfileString.GetProfileInt ("PREDICTORS", "PredSpl" + j.ToString (), sPath);
                    LVItem1.SubItems.Add (ProfileString.GetProfileString ("PREDICTORS", "PredSplVal" + j.ToString () + ".1", sPath));
                    LVItem1.SubItems.Add (ProfileString.GetProfileString ("PREDICTORS", "PredSplVal" + j.ToString () + "." + PredNum.ToString (), sPath));
                    LVItem1.SubItems.Add (PredNum.ToString ());
                    // When hiding, unticked predictors get no row, so list row positions stop
                    // matching predictor numbers j, while PredStates and Quantiles are still
                    // filled for every j.
                    if (bHideUnused) {
                        if (LVItem1.Checked) {
                            lvComposite.Items.Add (LVItem1);
                        }
                    }
                    else {
                        lvComposite.Items.Add (LVItem1);
                    }
                    //170630
                    PredStates[j] = (predState)(ProfileString.GetProfileInt ("PREDICTORS", "QuantType" + j.ToString (), sPath));
                    if (predState.psUser == PredStates[j]) {
                        Quantiles[j] = new double[PredNum];
                        for (int i = 0; i < PredNum; i++) {
                            Quantiles[j][i] = Convert.ToDouble (ProfileString.GetProfileString ("PREDICTORS", "PredSplVal" + j.ToString () + "." + (i + 1).ToString (), sPath));
                        }
                    }
                }
            }
        } //end of LoadParametersToInterface()

        /// <summary>
        /// Writes a new parameter file at sPath, replacing any existing one, from the run view's
        /// text boxes, the lvComposite rows and PredStates/Quantiles. Model statistics and
        /// coefficients are written as zero placeholders for the fit to fill in.
        /// </summary>
        void SaveGDMParameters (string sPath) {
            int i;
            StreamWriter sw = new StreamWriter (sPath);
            sw.WriteLine ("#######################################################################");
            sw.WriteLine ("###");
            sw.WriteLine ("### GDM .NET Parameter file: " + sPath);
            sw.WriteLine ("###");
            sw.WriteLine ("### Created " + System.DateTime.Now);
            sw.WriteLine ("###");
            sw.WriteLine ();
            sw.WriteLine ();
            sw.WriteLine ("[PROCESS]");
            // Only the modelling step is switched on in the PROCESS section.
            sw.WriteLine ("DoModelling=1");
            sw.WriteLine ("DoTransform=0");
            sw.WriteLine ("DoClassify=0");
            sw.WriteLine ("DoColoring=0");
            sw.WriteLine ("DoPredict=0");
            sw.WriteLine ();
            sw.WriteLine ();
            sw.WriteLine ("[GDMODEL]");
            sw.WriteLine ("WorkspacePath=" + tbWSPath.Text);
            //if use weighted distance by env vars, then need to set the euclidean pred to false
            if (lvComposite.Items.Count > 0) {
                if (lvComposite.Items[0].Checked) //Geographic Distance is checked
                    sw.WriteLine ("UseEuclidean=1");
                else
                    sw.WriteLine ("UseEuclidean=0");
            }
            // These statistics start at zero; GDM_FitFromParamFile is the step that saves fitted
            // stats into the file.
            sw.WriteLine ("UseSubSample=0");
            sw.WriteLine ("NumSamples=0");
            sw.WriteLine ("Intercept=0.0");
            sw.WriteLine ("NullDeviance=0.0");
            sw.WriteLine ("GDMDeviance=0.0");
            sw.WriteLine ("DevExplained=0.0");
            sw.WriteLine ("NumberSitePairs=" + tbSitePairs.Text);
            sw.WriteLine ("SumOfCoefficients=0.0");
            sw.WriteLine ("NumberOfActivePredictors=0");
            sw.WriteLine ("NumberCoefficients>0=0");
            sw.WriteLine ();
            sw.WriteLine ();
            sw.WriteLine ("[RESPONSE]");
            sw.WriteLine ("InputData=" + tbTablePath.Text);
            sw.WriteLine ();
            sw.WriteLine ();
            sw.WriteLine ("[PREDICTORS]");
            //first set up environmental grid names and the geographic distance grid
            //need to check and add transformed paths if the full set of paths are there.
            // env grids count without the geog. dist.
            int GridCountMinusGeoDist = lvComposite.Items.Count - 1;
            sw.WriteLine ("NumPredictors=" + GridCountMinusGeoDist);
            for (i = 1; i <= GridCountMinusGeoDist; i++) {
                // The EnvTab value is the row's displayed text, which LoadParametersToInterface
                // reads back as the row text.
                sw.WriteLine ("EnvTab" + (i) + "=" + lvComposite.Items[i].Text);
            }
            sw.WriteLine ();
            sw.WriteLine ();
            //Then the Use/NoUse environmental grids
            for (i = 1; i <= GridCountMinusGeoDist; i++) {
                // Tick state becomes 1 or 0, matching the "> 0" test used when loading.
                sw.WriteLine ("UseEnv" + (i) + "=" + (lvComposite.Items[i].Checked == true ? "1" : "0"));
            }
            sw.WriteLine ();
            sw.WriteLine ();
            //%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
            //Section 2: the predictor coefficients
            //%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
            //First, the Euclidean distance
            sw.WriteLine ("EuclSpl=" + lvComposite.Items[0].SubItems[3].Text);
            // The knot count comes from the fourth column; text that is not an integer throws a
            // FormatException.
            int ESpl = Convert.ToInt32 (lvComposite.Items[0].SubItems[3].Text);
            // Only the first and last spline values come from the view; inner knots are written as
            // 0.0 for the fit to fill in, or as the user's knots. For example, 3 splines with min 0
            // and max 500 write EuclSplVal1=0, EuclSplVal2=0.0 and EuclSplVal3=500. With a count of 1 only the start value is
            // written, because i==1 is tested first.
            for (i = 1; i <= ESpl; i++) {
                if (i == 1) {  //need to write the start and end values to the file
                    sw.WriteLine ("EuclSplVal" + (i) + "=" + lvComposite.Items[0].SubItems[1].Text);
                }
                else if (i == ESpl) {
                    sw.WriteLine ("EuclSplVal" + (i) + "=" + lvComposite.Items[0].SubItems[2].Text);
                }
                else { //write a zero (or the user's knot) to the file
                    sw.WriteLine ("EuclSplVal" + (i) + "=" + (PredStates[0] == predState.psUser ? Quantiles[0][i - 1].ToString () : "0.0"));
                }
            }
            // Coefficients are zeroed, one per spline.
            for (i = 1; i <= ESpl; i++) {
                sw.WriteLine ("EuclCoef" + (i) + "=0.0");
            }
            //write the quantile type for the Euclid predictor //170630
            sw.WriteLine ("EuclQuantType=" + (int)(PredStates[0]));
            sw.WriteLine ();
            sw.WriteLine ();
            // ____Now the other predictors
            for (i = 1; i <= GridCountMinusGeoDist; i++) {
                sw.WriteLine ("PredSpl" + (i) + "=" + lvComposite.Items[i].SubItems[3].Text);
            }
            sw.WriteLine ();
            sw.WriteLine ();
            //write the quantile type for the other predictors //170630
            for (i = 1; i <= GridCountMinusGeoDist; i++) {
                // PredStates is indexed by row number here, so it must hold at least one entry per
                // row beyond row 0. That size comes from the NumPredictors of the last load.
                sw.WriteLine ("QuantType" + (i) + "=" + (int)(PredStates[i]));
            }
            sw.WriteLine ();
            sw.WriteLine ();
            //need to find the num preds from the input table as we may have dropped columns from 
            //io files and would not know if this was in effect - seems to Bomb out otherwise
            if (System.IO.File.Exists (Path.ChangeExtension (tbTablePath.Text, ".par"))) {
                string sP;
                sP = Path.ChangeExtension (tbTablePath.Text, ".par");
                // On a count mismatch the writer is closed and the method returns, so the file
                // keeps only the lines written so far and has no spline values.
                if (GridCountMinusGeoDist != ProfileString.GetProfileInt ("PREDICTORS", "NumPredictors", sP)) {
                    MessageBox.Show ("Wrong number of Grid Predictor Paths in input data table", "ERROR");
                    sw.Close ();
                    return;
                }
                //here we need the GEOGRAPHIC /EUCLIDEAN distance at predNum = 0.   May change this...
                for (int PredNum = 1; PredNum <= GridCountMinusGeoDist; PredNum++) {
                    int k = ProfileString.GetProfileInt ("PREDICTORS", "PredType" + PredNum.ToString (), sP);
                    switch (k) {
                        case (int)PredictorType.Grid_Predictor:
                            string sGridPath = ProfileString.GetProfileString ("PREDICTORS", "EnvGrid" + PredNum.ToString (), sP);
                            sw.WriteLine ("EnvGrid" + PredNum.ToString () + "=" + sGridPath);
                            break;
                        case (int)PredictorType.Covariate_Predictor:
                            MessageBox.Show ("Covariant predictors not supported yet");
                            sw.WriteLine ("EnvGrid" + PredNum.ToString () + "=Covariant Predictors Not Supported Yet");
                            break;
                        case (int)PredictorType.Categorical_Predictor:
                            MessageBox.Show ("Categorical predictors not supported yet");
                            sw.WriteLine ("EnvGrid" + PredNum.ToString () + "=Categorical Predictors Not Supported Yet");
                            break;
                        default:
                            break;
                    }
                }
                sw.WriteLine ();
                sw.WriteLine ();
                // The second pass writes each PredType with a trailing "##" note naming the type.
                // Unknown type numbers are skipped.
                for (int PredNum = 1; PredNum <= GridCountMinusGeoDist; PredNum++) {
                    int k = ProfileString.GetProfileInt ("PREDICTORS", "PredType" + PredNum.ToString (), sP);
                    switch (k) {
                        case (int)PredictorType.Grid_Predictor:
                            sw.WriteLine ("PredType" + PredNum.ToString () + "=" + (int)PredictorType.Grid_Predictor + "  ## Grid_Predictor");
                            break;
                        case (int)PredictorType.Covariate_Predictor:
                            sw.WriteLine ("PredType" + PredNum.ToString () + "=" + (int)PredictorType.Covariate_Predictor + "  ## Covariate_Predictor");
                            break;
                        case (int)PredictorType.Categorical_Predictor:
                            sw.WriteLine ("PredType" + PredNum.ToString () + "=" + (int)PredictorType.Categorical_Predictor + "  ## Categorical_Predictor");
                            break;
                        default:
                            break;
                    }
                }
            }
            sw.WriteLine ();
            sw.WriteLine ();
            //now theGlmSplines
            for (int PredNum = 1; PredNum <= GridCountMinusGeoDist; PredNum++) {
                ESpl = Convert.ToInt32 (lvComposite.Items[PredNum].SubItems[3].Text);
                for (i = 1; i <= ESpl; i++) {
                    if (i == 1) {  //need to write the start value to the file
                        sw.WriteLine ("PredSplVal" + PredNum + "." + (i) + "=" + lvComposite.Items[PredNum].SubItems[1].Text);
                    }
                    else if (i == ESpl) {
                        sw.WriteLine ("PredSplVal" + PredNum + "." + (i) + "=" + lvComposite.Items[PredNum].SubItems[2].Text);
                    }
                    else { //write a zero (or the user's knot) to the file
                        sw.WriteLine ("PredSplVal" + PredNum + "." + (i) + "=" + (PredStates[PredNum] == predState.psUser ? Quantiles[PredNum][i - 1].ToString () : "0.0"));
                    }
                }
                // The coefficients are placeholders, one per spline, to be filled by the fit.
                for (i = 1; i <= ESpl; i++) {
                    sw.WriteLine ("PredCoef" + PredNum + "." + (i) + "=0.0");
                }
                sw.WriteLine ();
            }
            sw.Close ();
        } // end of SaveGDMParameters()


        /// <summary>
        /// Writes the Add Predictors parameter file with INPUT, PREDICTORS and OUTPUT sections.
        /// Predictor numbers are the 1-based list row positions, and LoadParametersToInterface
        /// reads the EnvGrid keys back in the same way.
        /// </summary>
        void WriteParameterFileForAddPreds (string sPath) {
            StreamWriter sw = new StreamWriter (sPath);
            sw.WriteLine ("#######################################################################");
            sw.WriteLine ("###");
            sw.WriteLine ("### GDM .NET Parameter file for the Add Predictors Panel");
            sw.WriteLine ("###");
            sw.WriteLine ("### Created " + System.DateTime.Now);
            sw.WriteLine ("###");
            sw.WriteLine ();
            sw.WriteLine ();
            //////////////////////////
            sw.WriteLine ("[INPUT]");
            sw.WriteLine ("InputTable=" + tbCoreTableIn.Text);
            sw.WriteLine ();
            sw.WriteLine ();
            //////////////////////////
            sw.WriteLine ("[PREDICTORS]");
            int LocalCountPreds = lvPredictors.Items.Count;
            sw.WriteLine ("NumPredictors=" + LocalCountPreds);
            for (int PredCounter = 0; PredCounter < LocalCountPreds; PredCounter++) {
                // The row type is read from the second column's text. A row with any other text
                // writes no line but still uses up a number, since NumPredictors counts every row.
                if (lvPredictors.Items[PredCounter].SubItems[1].Text.Equals ("Grid Predictor")) {
                    // The grid path is written without its extension, through
                    // StripExtensionFromPath.
                    sw.WriteLine ("EnvGrid" + (PredCounter + 1) + "=" + StripExtensionFromPath (lvPredictors.Items[PredCounter].SubItems[2].Text));
                }
                else if (lvPredictors.Items[PredCounter].SubItems[1].Text.Equals ("Covariate Predictor")) {
                    sw.WriteLine ("EnvGrid" + (PredCounter + 1) + "=" + StripExtensionFromPath (lvPredictors.Items[PredCounter].SubItems[2].Text));

                }
                else if (lvPredictors.Items[PredCounter].SubItems[1].Text.Equals ("Categorical Predictor")) {
                    // The third column of a categorical row holds "grid+lookup". For example,
                    // "C:\g\soil.flt+C:\g\soil.csv" gives EnvGrid C:\g\soil and CatLookup
                    // C:\g\soil.csv. Text without a '+' makes sSplit[1] throw an
                    // IndexOutOfRangeException.
                    string sPredAndLookup = lvPredictors.Items[PredCounter].SubItems[2].Text;
                    string[] sSplit = sPredAndLookup.Split ("+".ToCharArray ());
                    sw.WriteLine ("EnvGrid" + (PredCounter + 1) + "=" + StripExtensionFromPath (sSplit[0]));
                    sw.WriteLine ("CatLookup" + (PredCounter + 1) + "=" + sSplit[1]);

                }
            }
            sw.WriteLine ();
            // The second pass writes the matching PredType lines, in the same order and with the
            // same numbers as the EnvGrid pass.
            for (int PredCounter = 0; PredCounter < LocalCountPreds; PredCounter++) {
                if (lvPredictors.Items[PredCounter].SubItems[1].Text.Equals ("Grid Predictor")) {
                    sw.WriteLine ("PredType" + (PredCounter + 1) + "=" + (int)PredictorType.Grid_Predictor + "  ## Grid_Predictor");
                }
                else if (lvPredictors.Items[PredCounter].SubItems[1].Text.Equals ("Covariate Predictor")) {
                    sw.WriteLine ("PredType" + (PredCounter + 1) + "=" + (int)PredictorType.Covariate_Predictor + "  ## Covariate_Predictor");

                }
                else if (lvPredictors.Items[PredCounter].SubItems[1].Text.Equals ("Categorical Predictor")) {
                    sw.WriteLine ("PredType" + (PredCounter + 1) + "=" + (int)PredictorType.Categorical_Predictor + "  ## Categorical_Predictor");
                }
            }
            sw.WriteLine ();
            sw.WriteLine ();
            //////////////////////////
            sw.WriteLine ("[OUTPUT]");
            sw.WriteLine ("OutputTable=" + tbPredTableOut.Text);
            sw.WriteLine ();
            sw.WriteLine ();
            sw.Close ();
        }

        /// <summary>
        /// Joins the folder and the bare file name with a backslash; for example, C:\grids\tmax.flt
        /// becomes C:\grids\tmax. A name with no folder gives an empty directory, so the result
        /// starts with "\".
        /// </summary>
        string StripExtensionFromPath (string sPath) {
            return Path.GetDirectoryName (sPath) + "\\" + Path.GetFileNameWithoutExtension (sPath);
        }

        // this is a Form1 method because it needs to update the progress bar
        void PerformTransformPredictors (bool DoBatch) {
            // Needs a parameter file from a fitted model. In batch mode the message is suppressed
            // and the method just returns.
            if (!File.Exists (ParameterFilePath)) {
                if (!DoBatch) MessageBox.Show ("You need to load a fitted GDM model via a valid \n  GDM parameter file to Transform Predictors.", "No Parameter File");
                return;
            }
            //setup delegate
            FPtr fpt = new FPtr (this.UpdateProgress);

            bool bResult = TransformPredictors (ParameterFilePath, DoBatch, fpt); /* for batch mode, shut off Q */
            if (!bResult) {
                // The failure message is shown whether or not DoBatch is set.
                MessageBox.Show ("Failed To Transform Predictors", "ERROR");
            }
        } //end of PerformTransformPredictors ()

        private void Form1_Activated (object sender, System.EventArgs e) {
            this.Refresh ();
        }

        /// <summary>
        /// rbWeightNone is tested first, and any state with neither of the first two buttons ticked
        /// returns 2.
        /// </summary>
        int GetWeightingType () { //0 = norm, 1 = by sum of coefficients, 2 = by widths of splines in each env feature
            if (rbWeightNone.Checked) return 0;
            if (rbWeightSum.Checked) return 1;
            return 2;
        }

        /// <summary>
        /// The OS bitness message is shown first. A 32-bit process running on a 64-bit OS then also
        /// gets the WOW64 message, and TestDLLBitSize runs in every case.
        /// </summary>
        private void testPlatformToolStripMenuItem_Click (object sender, EventArgs e) {
            if (Is64BitOperatingSystem ()) {
                MessageBox.Show ("This is a 64 bit OS", "INFO");
            }
            else if (Is32BitOperatingSystem ()) {
                MessageBox.Show ("This is a 32 bit OS", "INFO");
            }
            bool isWow64;
            if (DoesWin32MethodExist ("kernel32.dll", "IsWow64Process") && IsWow64Process (GetCurrentProcess (), out isWow64) && isWow64) {
                MessageBox.Show ("32-bit process running on a 64-bit system", "INFO");
            }
            TestDLLBitSize ();
        } //. . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . 

        //. . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . 
        public static bool Is32BitOperatingSystem () {
            // if this property is 4 then it is running on a 32-bit OS in a native process
            // if this property is 8 then it is running on a 64-bit OS in a native process
            // if this property is 4 then the process is running under WoW64 on a 64-bit OS
            return IntPtr.Size == 4;
        } //. . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . .

        //. . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . .  
        public static bool Is64BitOperatingSystem () {
            // A pointer size of 8 is enough on its own; otherwise the process is 32-bit and the
            // WOW64 query settles the answer.
            if (IntPtr.Size == 8) { // 64-bit programs run only on Win64
                return true;
            } // >> it is a 64-bit OS in a native process, or a 32-bit process running on 64-bit OS

            // 32-bit programs run on both 32-bit and 64-bit OS using WOW64
            // Detect whether the current process is a 32-bit process running on a 64-bit system.

            bool isWow64;
            // IsWow64Process is only called when kernel32 exports it. If it is missing or the call
            // fails, the method returns false.
            if (DoesWin32MethodExist ("kernel32.dll", "IsWow64Process") && IsWow64Process (GetCurrentProcess (), out isWow64)) {
                return isWow64;
            } // >> if this call succeeds then it is a 32-bit process on a 64-bit OS, but no gurantees...           

            return false; // Today, this means it is a 32-bit OS
        } //. . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . 

        //. . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . .  
        static bool DoesWin32MethodExist (string moduleName, string methodName) {
            // Looks the module up among those loaded in the process, then the export inside it.
            // Either lookup giving zero means the method is not available.
            IntPtr moduleHandle = GetModuleHandle (moduleName);
            if (moduleHandle == IntPtr.Zero) {
                return false;
            }
            return (GetProcAddress (moduleHandle, methodName) != IntPtr.Zero);
        } //. . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . .  

        //. . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . . .  . . . . .  
        private bool HaveTransformedGrids (string sPath) {
            //find the Euclid grids, then x and y transformed grids, then combine count of climate grids
            //check if the Euclid gris are kosher - climateClustering fails is there are No Value grids after the transform grids
            string str = ProfileString.GetProfileString ("TRANSPREDS", "EuclXTran", sPath);
            // A value containing "NOVALUE" skips the check; otherwise only the ".hdr" file of the
            // geographic X transform grid must exist.
            if (!str.Contains ("NOVALUE")) {
                if (!File.Exists (str + ".hdr")) {
                    MessageBox.Show ("EuclXPath does not exist");
                    return false; //don't have them;
                }
            }
            str = ProfileString.GetProfileString ("TRANSPREDS", "EuclYTran", sPath);
            if (!str.Contains ("NOVALUE")) {
                if (!File.Exists (str + ".hdr")) {
                    MessageBox.Show ("EuclYPath does not exist");
                    return false; //don't have them;
                }
            }
            int NumFGrids;
            // The count is read as text and converted; text that is not an integer throws a
            // FormatException.
            NumFGrids = Convert.ToInt32 (ProfileString.GetProfileString ("PREDICTORS", "NumPredictors", sPath));//170306 changed GridCount to NumPredictors
            int CountGrids = 0;
            // Missing transform grids for single predictors are tolerated, but each counted
            // predictor needs both its ".hdr" and ".flt" files.
            for (int j = 1; j <= NumFGrids; j++) { //170629
                string sPredGrids = ProfileString.GetProfileString ("TRANSPREDS", "PredTran" + j.ToString (), sPath);
                if (File.Exists (sPredGrids + ".hdr") && File.Exists (sPredGrids + ".flt"))
                    CountGrids += 1;
            }
            // The method succeeds only when the geographic grids are present or marked NOVALUE and
            // at least one predictor transform grid exists.
            if (CountGrids < 1) {
                MessageBox.Show ("Transform Grids do not exist!", "ERROR");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the first usable transform grid base path in this order: geographic X,
        /// geographic Y, then PredTran1 to PredTranN. It returns null when none is found, so
        /// callers must handle null. The geographic grids need only a ".hdr", while predictor grids
        /// need both ".hdr" and ".flt".
        /// </summary>
        internal static string GetValidTransformGridPath (string sPath) {
            //choose a New Band extraction grid from an existing Transform Grids
            string str = ProfileString.GetProfileString ("TRANSPREDS", "EuclXTran", sPath);
            if (!str.Contains ("NOVALUE")) {
                if (File.Exists (str + ".hdr")) {
                    return str;
                }
            }
            str = ProfileString.GetProfileString ("TRANSPREDS", "EuclYTran", sPath);
            if (!str.Contains ("NOVALUE")) {
                if (File.Exists (str + ".hdr")) {
                    return str;
                }
            }
            int NumFGrids = Convert.ToInt32 (ProfileString.GetProfileString ("PREDICTORS", "NumPredictors", sPath));//170306 changed GridCount to NumPredictors
            for (int j = 1; j <= NumFGrids; j++) {//170629
                string sPredGrids = ProfileString.GetProfileString ("TRANSPREDS", "PredTran" + j.ToString (), sPath);
                if (File.Exists (sPredGrids + ".hdr") && File.Exists (sPredGrids + ".flt"))
                    return sPredGrids;
            }
            return null;
        }

        private void cbHideUnusedPreds_CheckedChanged (object sender, System.EventArgs e) {
            // When hiding is switched on, the on-screen ticks are first saved to the file so the
            // reload filters on them. When it is switched off, the file is reloaded as is, so
            // ticks changed since the last save are replaced by the file's values.
            if (cbHideUnusedPreds.Checked)
                UpdateGDMInUseParameters (ParameterFilePath);
            LoadParametersToInterface (ParameterFilePath, cbHideUnusedPreds.Checked);
        }

        private void UpdateGDMInUseParameters (string ParamPath) {
            // Starts at row 1 to skip geographic distance and writes row i as UseEnv i. It is
            // called when hiding is switched on, while the list still shows every row, so row i is
            // predictor i.
            for (int i = 1; i < lvComposite.Items.Count; i++) {
                if (lvComposite.Items[i].Checked)
                    ProfileString.SetProfileInt ("PREDICTORS", "UseEnv" + i.ToString (), 1, ParamPath);
                else
                    ProfileString.SetProfileInt ("PREDICTORS", "UseEnv" + i.ToString (), 0, ParamPath);
            }
        }
        private void btTest_Click (object sender, System.EventArgs e) {
        }
        private void TestGridsMenuItem_Click (object sender, EventArgs e) {
            string sGridSetTest;
            // The test tool is expected next to the application's executable; Process.Start throws
            // if it cannot be started.
            sGridSetTest = Path.GetDirectoryName (Application.ExecutablePath) + "\\ESRIGridTestTool.exe";
            System.Diagnostics.Process.Start (sGridSetTest);
        }

        private void cbAggregate_CheckedChanged (object sender, EventArgs e) {
            // Ticking aggregation forces masking on, but unticking aggregation leaves the mask
            // tick as it is.
            if (cbAggregate.Checked) {//cannot *not* mask aggregated grids
                cbMask.Checked = true;
            }
        }//end of cbAggregate_CheckedChanged

        /// <summary>
        /// Runs ExtractPredictors for each chosen Add Predictors parameter file. The log is first
        /// overwritten with a timestamp and the list of files, then reopened in append mode for
        /// each entry so earlier lines are already on disk if a later step fails.
        /// </summary>
        private void batchAddPredictorsToCompositeTableToolStripMenuItem_Click (object sender, EventArgs e) {
            BatchRun brd = new BatchRun ("Batch Run Add Predictors to Composite Table...", false);
            if (DialogResult.OK == brd.ShowDialog ()) {
                Cursor oldcursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor; // in GIS class, but this involves long grid Proc
                DateTime tStart = DateTime.Now;
                //setup delegate
                FPtr fpt = new FPtr (this.UpdateProgress);
                progressBar1.Visible = true;
                //msg log path:
                string sMsgLogPath = brd.GetLogPath;
                string[] sPaths = brd.GetParamPaths;
                StreamWriter sw;
                //first write the contents of the gdm parameter files used in the run(s):
                sw = new StreamWriter (sMsgLogPath);
                sw.WriteLine (System.DateTime.Now.ToString ());
                sw.WriteLine ();
                sw.WriteLine ("[ParameterFiles]");
                int i = 1;
                foreach (string s in sPaths) {
                    sw.WriteLine ("ParamFile" + i.ToString () + "=" + s);
                    i++;
                }
                sw.WriteLine ();
                sw.Close ();
                sw = new StreamWriter (sMsgLogPath, true);
                sw.WriteLine ();
                sw.WriteLine ("Commencing Add Predictors");
                sw.Close ();
                foreach (string sPath in sPaths) {
                    // The workspace is taken as the folder of the output table and is created when
                    // missing.
                    string sWSPath = Path.GetDirectoryName (ProfileString.GetProfileString ("OUTPUT", "OutputTable", sPath));
                    if (!Directory.Exists (sWSPath)) {//We don't really need a directory, since workspace not used...
                        Directory.CreateDirectory (sWSPath);
                        if (!Directory.Exists (sWSPath)) {
                            MessageBox.Show (sWSPath + " is an Invalid Workspace Path", "ERROR");
                            // This return ends the whole batch, skipping the remaining files and
                            // the clean-up and timing below.
                            return;
                        }
                    }
                    // The result is only logged, and a failure does not stop the remaining files.
                    if (!ExtractPredictors (sPath, true, fpt) /*DoBatch = true, No Q*/) {
                        sw = new StreamWriter (sMsgLogPath, true);
                        sw.WriteLine ("Unsuccessful Add Predictors with: " + sPath);
                        sw.Close ();
                    } else {
                        sw = new StreamWriter (sMsgLogPath, true);
                        sw.WriteLine ("Successful Add Predictors with: " + sPath);
                        sw.Close ();
                    }
                }
                //clean up status bar etc
                lbStatus.Text = "Status: Ready";
                progressBar1.Visible = true;
                progressBar1.Value = 0;
                this.Cursor = oldcursor;
                //final messages
                DateTime tEnd = DateTime.Now;
                // Convert.ToInt32 rounds to the nearest whole second, with halves going to the
                // even number; for example, 12.5 s becomes 12 and 13.5 s becomes 14.
                int tLapse = Convert.ToInt32 ((tEnd - tStart).TotalSeconds);
                sw = new StreamWriter (sMsgLogPath, true);
                sw.WriteLine ("Done in " + tLapse.ToString () + " seconds");
                sw.Close ();
                MessageBox.Show ("Batch Add Predictors Run in " + tLapse.ToString () + " seconds", "INFO");
            }
        }

        /// <summary>
        /// Fits a GDM for each chosen parameter file, optionally refreshing quantiles first, and
        /// logs each result the same way as the Add Predictors batch.
        /// </summary>
        private void batchRunGDMModelsToolStripMenuItem_Click (object sender, System.EventArgs e) {
            BatchRun brd = new BatchRun ("Run multiple GDM models as a batch...", true);
            if (DialogResult.OK == brd.ShowDialog ()) {
                Cursor oldcursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor; // in GIS class, but this involves long grid Proc
                DateTime tStart = DateTime.Now;
                //setup delegate
                FPtr fpt = new FPtr (this.UpdateProgress);
                progressBar1.Visible = true;
                //msg log path:
                string sMsgLogPath = brd.GetLogPath;
                string[] sPaths = brd.GetParamPaths;
                StreamWriter sw;
                //first write the contents of the gdm parameter files used in the run(s):
                sw = new StreamWriter (sMsgLogPath);
                sw.WriteLine (System.DateTime.Now.ToString ());
                sw.WriteLine ();
                sw.WriteLine ("[ParameterFiles]");
                int i = 1;
                foreach (string s in sPaths) {
                    sw.WriteLine ("ParamFile" + i.ToString () + "=" + s);
                    i++;
                }
                sw.WriteLine ();
                sw.Close ();
                sw = new StreamWriter (sMsgLogPath, true);
                sw.WriteLine ();
                sw.WriteLine ("Commencing GDM");
                sw.Close ();
                foreach (string sPath in sPaths) {
                    string sWSPath = ProfileString.GetProfileString ("GDMODEL", "WorkspacePath", sPath);
                    if (!Directory.Exists (sWSPath)) {
                        Directory.CreateDirectory (sWSPath);
                        if (!Directory.Exists (sWSPath)) {
                            MessageBox.Show (sWSPath + " is an Invalid Workspace Path", "ERROR");
                            return;
                        }
                    }
                    if (brd.UpdateQuants) {
                        // When quantile refresh is chosen and fails, the file is logged as
                        // unsuccessful and skipped by continue, with no fit attempted.
                        bool bResult = ExtractAndUpdateAllQuantiles (sPath, false, fpt);
                        if (!bResult) {
                            sw = new StreamWriter (sMsgLogPath, true);
                            sw.WriteLine ("Unsuccessful ExtractAndUpdateAllQuantiles with: " + sPath);
                            sw.Close ();
                            continue;
                        }
                    }
                    ParameterFilePath = sPath; //needs to be set for GDM_FitFromParamFile to save the stats to the param file
                    // The load fills the run view controls and PredStates/Quantiles only when
                    // ViewState is vsRunGDM; in other views it changes other controls or nothing.
                    LoadParametersToInterface (ParameterFilePath, false);
                    if (!GDM_FitFromParamFile (ParameterFilePath, true /* DoBatch*/, fpt)) {
                        sw = new StreamWriter (sMsgLogPath, true);
                        sw.WriteLine ("Unsuccessful GDM with: " + ParameterFilePath);
                        sw.Close ();
                    } else {
                        sw = new StreamWriter (sMsgLogPath, true);
                        sw.WriteLine ("Successful GDM with: " + ParameterFilePath);
                        sw.Close ();
                    }
                }
                //clean up status bar etc
                lbStatus.Text = "Status: Ready";
                progressBar1.Visible = true;
                progressBar1.Value = 0;
                this.Cursor = oldcursor;
                //final messages
                DateTime tEnd = DateTime.Now;
                int tLapse = Convert.ToInt32 ((tEnd - tStart).TotalSeconds);
                sw = new StreamWriter (sMsgLogPath, true);
                sw.WriteLine ("Done in " + tLapse.ToString () + " seconds");
                sw.Close ();
                MessageBox.Show ("Batch Run GDM Models Done in " + tLapse.ToString () + " seconds");
            }
        }//end of batchRunGDMModelsToolStripMenuItem_Click  

        /// <summary>
        /// Runs TransformPredictors in batch mode for each file and logs a per-file result. The log
        /// is overwritten with only a start timestamp, and the total time goes only to the message
        /// box.
        /// </summary>
        private void batchCreateGDMTransformedGridsToolStripMenuItem_Click (object sender, System.EventArgs e) {
            BatchRun brd = new BatchRun ("Batch Run GDM Transform Grid Creation...", false);
            if (DialogResult.OK == brd.ShowDialog ()) {
                string[] sPaths = brd.GetParamPaths;
                string sMsgLogPath = brd.GetLogPath;
                DateTime tStart = DateTime.Now;
                DateTime tEnd;
                FPtr fpt = new FPtr (this.UpdateProgress);
                //write times etc to message log
                StreamWriter sw = new StreamWriter (sMsgLogPath);
                sw.WriteLine (System.DateTime.Now.ToString ());
                sw.WriteLine ();
                sw.Close ();
                foreach (string sPath in sPaths) {
                    DateTime t1 = DateTime.Now;
                    bool res = TransformPredictors (sPath, true, fpt);
                    // The cast drops the fraction, so 9.8 s is logged as 9 seconds.
                    int lap = (int)(DateTime.Now - t1).TotalSeconds;
                    if (res) {
                        sw = new StreamWriter (sMsgLogPath, true);
                        sw.WriteLine ("Successful Transform of Predictors with: " + sPath + " in " + lap.ToString () + " seconds.");
                        sw.Close ();
                    } else {
                        sw = new StreamWriter (sMsgLogPath, true);
                        sw.WriteLine ("Unsuccessful Transform of Predictors with: " + sPath);
                        sw.Close ();
                    }
                }
                tEnd = DateTime.Now;
                int t = (int)(tEnd - tStart).TotalSeconds;
                MessageBox.Show ("Batch Transformation Completed in" + t.ToString () + " seconds.", "INFO");
            }
        }//end of batchCreateGDMTransformedGridsToolStripMenuItem_Click

        /// <summary>
        /// The dialog does its own batch work and gets the progress delegate so it can update the
        /// form's bar.
        /// </summary>
        private void batchRunBackwardEliminationToolStripMenuItem_Click (object sender, EventArgs e) {
            BatchBackwardElim be = new BatchBackwardElim (new FPtr (this.UpdateProgress));
            be.ShowDialog ();
        } //----------------------------------------------------

        /// <summary>
        /// Each dialog item pairs a model parameter file, an input table and an output path, taken
        /// by index from 0 to NumItems - 1.
        /// </summary>
        private void batchDoGDMPredictionsToolStripMenuItem_Click (object sender, System.EventArgs e) {
            FPtr fpt = new FPtr (this.UpdateProgress);
            MultiFileBatchRun mffbatch = new MultiFileBatchRun ();
            if (mffbatch.ShowDialog () == DialogResult.OK) {
                string LogFilePath = mffbatch.GetLogPath;
                Cursor curs = this.Cursor;
                this.Cursor = Cursors.WaitCursor; // in GIS class, but this involves long grid Proc
                for (int i = 0; i < mffbatch.NumItems; i++) {
                    string sModelPath, soutPath, sTabPath;
                    //setup all the paths for the grid merge
                    sModelPath = mffbatch.GetGDModelAt (i);
                    sTabPath = mffbatch.GetInputTableAt (i);
                    soutPath = mffbatch.GetOutputTableAt (i);
                    // The log is opened in append mode here, so an earlier log at this path keeps
                    // its old entries, and closed even when this item throws.
                    using (StreamWriter sw = new StreamWriter (LogFilePath, true)) {
                        sw.WriteLine ();
                        sw.WriteLine ("////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////");
                        sw.WriteLine ("GDM Batch Prediction started on " + System.DateTime.Now.ToString ());
                        sw.WriteLine ();
                        DateTime ts, te;
                        // Prediction runs only when the table holds every predictor the model
                        // needs; otherwise a single failure line is logged.
                        if (DataHasAllPreds (sModelPath, sTabPath)) {
                            ts = System.DateTime.Now;
                            if (GDM_PredictFromParamFile (sModelPath, sTabPath, soutPath, fpt)) {
                                te = System.DateTime.Now;
                                // The elapsed time is logged unrounded, as the double value of
                                // TotalSeconds.
                                sw.WriteLine ("Successful GDM Prediction in " + (te - ts).TotalSeconds.ToString () + " seconds");
                                sw.WriteLine ("Model_Path: " + sModelPath);
                                sw.WriteLine ("Input Table: " + sTabPath);
                                sw.WriteLine ("Output Prediction: " + soutPath);
                                sw.WriteLine ();
                            }
                            else {
                                sw.WriteLine ("Unsuccessful Prediction From Parameter File: " + sModelPath);
                            }
                        }
                        else {
                            sw.WriteLine ("Unsuccessful Predict, Data has missing predictors: " + sTabPath);
                        }
                        sw.WriteLine ();
                    }
                }
                // The cursor is restored only after the dialog returns OK, while the status text
                // and progress bar are reset in both cases.
                this.Cursor = curs;
            }
            //clean up status bar etc
            lbStatus.Text = "Status: Ready";
            progressBar1.Value = 0;
        }//end of batchDoGDMPredictionsToolStripMenuItem_Click

        private void batchRunUnsupervisedClassificationsToolStripMenuItem_Click (object sender, System.EventArgs e) {
            // After the dialog closes, the progress bar, cursor and status label are reset, and
            // the status label is also hidden.
            BatchClassification bc = new BatchClassification (new FPtr (this.UpdateProgress));
            bc.ShowDialog ();
            progressBar1.Value = 0;
            this.Cursor = Cursors.Default;
            lbStatus.Text = "Status: Ready";
            lbStatus.Visible = false;
        } //--------------------------------------

        private void gDMCompositeTableViewerToolStripMenuItem_Click (object sender, System.EventArgs e) {
            CompTableViewer ctv = new CompTableViewer ();
            ctv.ShowDialog ();
        }//end of gDMCompositeTableViewerToolStripMenuItem_Click

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing) {
            // Designer components are released only on an explicit dispose, when disposing is
            // true; the base form's disposal runs in both cases.
            if (disposing) {
                if (components != null) {
                    components.Dispose ();
                }
            }
            base.Dispose (disposing);
        }

    } //end of class Form1
} //end of namespace GDM_Modeller
