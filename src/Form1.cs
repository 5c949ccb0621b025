/*
 * Menu and button handlers for the main GDM window that run model-based jobs: batch prediction,
 * unsupervised and table-driven classification, density grids, JR training tables, probability
 * grids, quantile updates, backward elimination, summaries, plots and input-table setup. Most
 * handlers follow the same path: check that the loaded parameter file exists, and for grid work
 * that transform grids exist. Then they set a wait cursor, collect options from a dialog and call
 * a routine with an FPtr wrapping UpdateProgress. Finally they report the result in a message box
 * and reset progressBar1, the cursor and lbStatus. ParameterFilePath and the workspace folder in
 * tbWSPath.Text are the state shared by all of them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using auSURFACE;

namespace GDM_Modeller
{
 public partial class Form1 : System.Windows.Forms.Form
 {
  /// <summary>
  /// For each row of the batch dialog, checks the input table's header against the model's
  /// predictors, then runs the prediction and appends an entry to one log file. A table with
  /// missing predictors is logged and skipped, and the loop goes on to the next row.
  /// </summary>
  private void miBatchPredict_Click(object sender, System.EventArgs e)
  {
   MultiFileBatchRun multiFileBatchDlg = new MultiFileBatchRun();
   if(multiFileBatchDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
   {
    string LogPath = multiFileBatchDlg.GetLogPath;
    // The cursor is saved here so it can be put back after the last row. The status and progress
    // reset further down also runs when the dialog is cancelled.
    System.Windows.Forms.Cursor PreviousCursor = this.Cursor ;
    this.Cursor = System.Windows.Forms.Cursors.WaitCursor ;
    for(int i=0;i<multiFileBatchDlg.NumItems;i++)
    {
     string ModelPath = multiFileBatchDlg.GetGDModelAt(i);
     string InTablePath = multiFileBatchDlg.GetInputTableAt(i);
     string OutputPath = multiFileBatchDlg.GetOutputTableAt(i);
     // The log file is reopened in append mode for each batch item and closed at the end of that
     // item, even when it throws, so the entries written so far stay on disk.
     using (StreamWriter sr = new StreamWriter(LogPath,true)) //open for output with data appending
     {
      sr.WriteLine();
      sr.WriteLine("////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////");
      sr.WriteLine("GDM Classification started on "+DateTime.Now.ToString());
      sr.WriteLine();

      // The header is checked before predicting, so a table without the model's columns is logged
      // as having missing predictors instead of being handed to the prediction routine.
      if(DataHasAllPreds(ModelPath,InTablePath))
      {
       DateTime t0,t1;
       t0=DateTime.Now;
       // Only this call falls inside t0..t1, so the logged seconds leave out the header check and
       // the log writes.
       bool OK = GDM_PredictFromParamFile(ModelPath,InTablePath,OutputPath,new FPtr(UpdateProgress));
       if(OK)
       {
        t1 = DateTime.Now;
        sr.WriteLine("Successful GDM Prediction in "+(t1-t0).TotalSeconds.ToString()+" seconds");
        sr.WriteLine("Model_Path: "+ModelPath);
        sr.WriteLine("Input Table: "+InTablePath);
        sr.WriteLine("Output Prediction: "+OutputPath);
        sr.WriteLine();
       }
       else
       {
        sr.WriteLine("Unsuccessful Prediction From Parameter File: "+ModelPath);
       }
      }
      else
      {
       sr.WriteLine("Unsuccessful Predict, Data has missing predictors: "+InTablePath);
      }
     
      sr.WriteLine();
     }
    }
    this.Cursor = PreviousCursor ;
   }

   // Reached after the dialog closes, whether it returned OK or not.
   lbStatus.Text = "Status: Ready";
   progressBar1.Value = 0;
  }

  /// <summary>
  /// The batch dialog receives the progress callback and does its own work. Afterwards the progress
  /// bar, cursor and status label are reset and the label hidden, however the dialog closed.
  /// </summary>
  private void miBatchClassification_Click(object sender, System.EventArgs e)
  {
   BatchClassification dlg = new BatchClassification(new FPtr(UpdateProgress));//batch classification with a list of input tables.
   dlg.ShowDialog();

   progressBar1.Value = 0;
   this.Cursor = Cursors.Default;
   lbStatus.Text = "Status: Ready";
   lbStatus.Visible = false;
  }

  /// <summary>
  /// Recomputes the quantiles stored in the loaded parameter file, which must exist on disk. The
  /// false flag is passed straight to ExtractAndUpdateAllQuantiles. Both the failure path and the
  /// success path end by resetting the status through UpdateProgress with 0.
  /// </summary>
  private void miUpdateMinMax_Click(object sender, System.EventArgs e)
  {
   if(!File.Exists(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("You need to load a valid GDM parameter file.", "No Parameter File");
    return;
   }
   bool OK = ExtractAndUpdateAllQuantiles(ParameterFilePath,false,new FPtr(UpdateProgress));
   if(!OK)
   {
    System.Windows.Forms.MessageBox.Show("ExtractAndUpdateAllQuantiles Failed","ERROR");
    UpdateProgress("Status:Ready", 0);
    return;
   }
   UpdateProgress("Status:Ready", 0);
  }
  /// <summary>
  /// Returns true only when the header holds both required columns for every predictor flagged
  /// UseEnvN = 1 in the model's PREDICTORS section. Those columns are the EnvTabN name and an S1_
  /// name built by dropping its first three characters: EnvTab2 = "ab_rain" requires "ab_rain" and
  /// "S1_rain". Unflagged predictors are not checked, a count of 0 returns true, and the first
  /// failing predictor ends the loop. Matching is exact and case-sensitive, and a name shorter than
  /// three characters makes Substring throw.
  /// </summary>
  bool DataHasAllPreds(string GDModelPath, string InTablePath)
  {//input table needs to be composite table with a set of X-vars: main and correlates (S1,S2, and S3) variables for every present predictor.
   bool OK=true;
   // Only the first line is read. An empty file has no header, so it lacks every predictor.
   StreamReader sr = new StreamReader(InTablePath);
   string line = sr.ReadLine();
   sr.Close();
   if(line == null)
    return false;

   // Splits the header on commas, so "X,Y,ab_rain,S1_rain" gives four column names. ReadLine has
   // already removed the line ending.
   char [] seps = ",\n".ToCharArray();
   string [] split = line.Split(seps);
   ArrayList items = new ArrayList();
   foreach(string s in split)
   {
    items.Add(s);
   }
   ArrayList MainVars = new ArrayList();
   ArrayList SumVars = new ArrayList();
   // Predictors are numbered from 1: with NumPredictors = 4, keys UseEnv1 to UseEnv4 are read.
   int n = ProfileString.GetProfileInt("PREDICTORS", "NumPredictors", GDModelPath);//num predictors in model (incl. coords).
   for(int i=1;i<=n;i++)
   {
    if(ProfileString.GetProfileInt("PREDICTORS", "UseEnv"+i, GDModelPath)==1)
    {
     string MName = ProfileString.GetProfileString("PREDICTORS", "EnvTab"+i, GDModelPath);
     string SName = "S1_"+MName.Substring(3);
     if(items.Contains(MName) && items.Contains(SName))
     {
      MainVars.Add(items.IndexOf(MName));
      SumVars.Add(items.IndexOf(SName));
     }
     else
     {
      OK = false;//no predictor match.
      break;
     }
    }
   }
   return OK;
  }

  /// <summary>
  /// Saves the current model settings as BackElim.txt in the workspace folder and refreshes that
  /// file's quantiles. It then opens the elimination dialog on it. On OK, the dialog's state vector
  /// re-checks lvComposite items by position, so the vector must have no more entries than the list
  /// and follow the same order.
  /// </summary>
  private void miBackwardElimination_Click(object sender, System.EventArgs e)
  {
   // A non-empty predictor list stands in for a loaded model here, whereas the other handlers test
   // that ParameterFilePath exists.
   if(lvComposite.Items.Count >0)
   {
    string FullName = tbWSPath.Text + "\\BackElim.txt";
    SaveGDMParameters(FullName);
    bool OK = ExtractAndUpdateQuantiles(FullName,false,new FPtr(UpdateProgress));//optimize fitting
    if(!OK)
    {
     System.Windows.Forms.MessageBox.Show("ExtractAndUpdateQuantiles Failed","miBackwardElimination_Click");
     UpdateProgress("Status:Ready", 0);
     return;
    }
    BackwardEliminationDlg dlg = new BackwardEliminationDlg(FullName);
    if(DialogResult.OK == dlg.ShowDialog())
    {
     bool [] StateVect = dlg.GetStateVector;
     for(int i=0;i<StateVect.Length;i++)
     {
      lvComposite.Items[i].Checked = StateVect[i];
     }
    }
    UpdateProgress("Status:Ready", 0);
   }
   else
   {
    System.Windows.Forms.MessageBox.Show("You need to load a valid GDM parameter file to perform a Backward Elimination.", "No Parameter File");
    return;
   }
  }

  private void SummarytoolStripMenuItem_Click(object sender, System.EventArgs e)
  {
   if(!File.Exists(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("You need to load a valid GDM parameter file to create a summary.", "No Parameter File");
    return;
   }
    // Show rather than ShowDialog, so the summary window stays open while the main form remains
    // usable.
    SummaryForm1 dlg = new SummaryForm1(ParameterFilePath);
    dlg.Show();
  }

  private void plotResultsToolStripMenuItem_Click(object sender, System.EventArgs e)
  {
   if(!File.Exists(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("You need to load a valid GDM parameter file to create a set of model plots.", "No Parameter File");
    return;
   }
   // Opened modeless like the summary window, taking the same parameter file path.
   PlotForm1 dlg = new PlotForm1(ParameterFilePath);
   dlg.Show();
  }

  private void createTransfToolStripMenuItem_Click(object sender, System.EventArgs e)
  {
   // Passing false selects the transform without the density option, the same value noted as the
   // default.
   bool DensOpt = false;//default behaviour
   PerformTransformPredictors(DensOpt);
  }

  /// <summary>
  /// Order of steps: parameter file, transform grids, options dialog, domain resolution, sub-grid
  /// validation, output folder, run, report. Each early exit after the cursor change restores the
  /// cursor and resets the status label, as the final lines do.
  /// </summary>
  private void doUnsupervisedClassificationToolStripMenuItem_Click(object sender, System.EventArgs e)
  {
   if(!File.Exists(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("You need to load a valid GDM parameter file to create a classification.", "No Parameter File");
    return;
   }
   if(!HaveTransformedGrids(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("Cannot do classification without GDM transform grids", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
    return;
   }
   Refresh();
   System.Windows.Forms.Cursor PreviousCursor = this.Cursor ;
   this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
   progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
   progressBar1.Maximum = 100;
   FPtr fptr = new FPtr(UpdateProgress);
   lbStatus.Visible = true;
   GetClassificationParams dlg = new GetClassificationParams(tbWSPath.Text,false);
   if(DialogResult.OK == dlg.ShowDialog())
   {
    Refresh();
    int nc = dlg.GetNumClasses;
    int nSamp = dlg.GetNumSamples;
    string FilePath = dlg.GetOutName;//subdirectory for outputs.
    string SubDomainPath = dlg.GetSubDomain;//optional input.
    // A sub-domain counts as present when a .hdr file with the same base name exists. For example,
    // "D:\ws\sub.flt" is checked as "D:\ws\sub.hdr". Otherwise the grid from
    // GetValidTransformGridPath becomes the domain.
    if(!File.Exists(Path.ChangeExtension(SubDomainPath,".hdr")))
    {
     SubDomainPath = GetValidTransformGridPath(ParameterFilePath);
     if(!File.Exists(Path.ChangeExtension(SubDomainPath,".hdr")))
     {
      System.Windows.Forms.MessageBox.Show("Have NO Domain Path for Classification Method", "ERROR");
      progressBar1.Value = 0;
      this.Cursor = PreviousCursor;
      lbStatus.Text = "Status: Ready";
      lbStatus.Visible = false;
      return;
     }
    }
    // The chosen domain, even the fallback grid itself, is validated against the model's transform
    // grid before any output is written.
    if(!DomainIsValidSubGridForClassification(SubDomainPath,GetValidTransformGridPath(ParameterFilePath)))
    {
     System.Windows.Forms.MessageBox.Show("Have Invalid Sub-Domain for Classification Method", "ERROR");
     progressBar1.Value = 0;
     this.Cursor = PreviousCursor;
     lbStatus.Text = "Status: Ready";
     lbStatus.Visible = false;
     return;
    }
    // The dialog returns a folder name, which is joined to the workspace path. The routine
    // receives both the name and the full path.
    string fpath = tbWSPath.Text + "\\" + FilePath;

    if(Directory.Exists(fpath))
    {
     // Confirming an existing folder reuses it as it is; nothing in it is deleted here. Answering
     // No aborts before the classification runs.
     if(DialogResult.Yes != System.Windows.Forms.MessageBox.Show(fpath + " exists. Do you wish to overwrite?", "Directory Exists...", System.Windows.Forms.MessageBoxButtons.YesNo))
     {
      progressBar1.Value = 0;
      this.Cursor = PreviousCursor;
      lbStatus.Text = "Status: Ready";
      lbStatus.Visible = false;
      return;
     }
    }
    else
    {//create new directory
     Directory.CreateDirectory(fpath);
     // Existence is checked again after CreateDirectory, and the handler gives up with a message
     // if the folder is still not there.
     if(!Directory.Exists(fpath))
     {
      System.Windows.Forms.MessageBox.Show("Cannot create directory: "+fpath, "ERROR");
      progressBar1.Value = 0;
      this.Cursor = PreviousCursor;
      lbStatus.Text = "Status: Ready";
      lbStatus.Visible = false;
      return;
     }
    }

    DateTime t0 = DateTime.Now;
    bool OK = false;
    // The current time is passed as text along with the class count, the sample count and the
    // progress callback.
    OK = DoGDMClassification(ParameterFilePath,SubDomainPath,FilePath,fpath,nc,nSamp,false,DateTime.Now.ToString(),fptr);

    DateTime t1 = DateTime.Now;
    string msg;
    // A run of 1 min 30 s reports "90 seconds", and from 2 minutes on only whole minutes are shown.
    if((t1-t0).TotalMinutes<2)
     msg = "classification for "+FilePath+" in "+((t1-t0).Minutes*60+(t1-t0).Seconds).ToString()+" seconds.";
    else
     msg = "classification for "+FilePath+" in "+((int)(t1-t0).TotalMinutes).ToString()+" minutes.";
    if(OK)
     System.Windows.Forms.MessageBox.Show("Successful "+msg, "GDM Unsupervised Classification");
    else
     System.Windows.Forms.MessageBox.Show("Unsuccessful "+msg, "GDM Unsupervised Classification");
   }
   progressBar1.Value = 0;
   this.Cursor = PreviousCursor;
   lbStatus.Text = "Status: Ready";
   lbStatus.Visible = false;
  }

  /// <summary>
  /// Builds a JR training file from the loaded model and the dialog's training data, written to the
  /// dialog's output path. The wait cursor is set only after the dialog returns OK, and the status
  /// is reset only on that path.
  /// </summary>
  private void CreateJRTrainingToolStripMenuItem_Click(object sender, System.EventArgs e)
  {
   if(!File.Exists(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("You need to load a valid GDM parameter file to create a training table.", "No Parameter File");
    return;
   }
   if(!HaveTransformedGrids(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("Cannot do create a training table without GDM transform grids", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
    return;
   }
   CreateJRTableFromCurrentGDM dlg = new CreateJRTableFromCurrentGDM();
   if(DialogResult.OK == dlg.ShowDialog())
   {
    Refresh();
    System.Windows.Forms.Cursor PreviousCursor = this.Cursor ;
    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
    string TrainingDataPath = dlg.GetTrainingDataPath;
    string JROutPath = dlg.GetJROutputPath;
    FPtr fptr = new FPtr(UpdateProgress);
    bool OK = CreateJRTrainingFile(ParameterFilePath,TrainingDataPath,JROutPath,fptr);
    if(!OK)
    {
     System.Windows.Forms.MessageBox.Show("Create JRTraining File Failed", "INFO");
    }
    progressBar1.Value = 0;
    this.Cursor = PreviousCursor;
    lbStatus.Text = "Status: Ready";
   }
  }

  /// <summary>
  /// GetBestJRParams fills J, R and the maximum class index through out parameters from the
  /// dialog's input and output paths. The three values are shown only when it reports success.
  /// </summary>
  private void miGetBestJRVals_Click(object sender, System.EventArgs e)
  {
   GetJRInputs dlg = new GetJRInputs();
   if(DialogResult.OK == dlg.ShowDialog())
   {
    int JParam = 0;
    double RParam = 0.0;
    int MaxClassIndex =0;
    bool OK = GetBestJRParams(out JParam,out RParam,out MaxClassIndex,dlg.GetInputPath,dlg.GetOutputPath,new FPtr(UpdateProgress));
    if(OK)
    {
     System.Windows.Forms.MessageBox.Show("JParam: "+JParam.ToString()+"   RParam: "+RParam.ToString()+"   Max Class Index: "+MaxClassIndex.ToString(), "INFO");
    }
    else
    {
     System.Windows.Forms.MessageBox.Show("GetBestJRParams Failed", "ERROR");
    }
    UpdateProgress("Ready:", 0);
   }
  }

  /// <summary>
  /// First derives J, R and the maximum class index from the training table. It rejects a failed
  /// call or any zero value before the cursor or status change. Only then does it build the grids,
  /// unmasked or masked depending on the mask value.
  /// </summary>
  private void CreateProbGridsFromExternalJRToolStripMenuItem_Click(object sender, System.EventArgs e)
  {
   if(!File.Exists(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("You need to load a valid GDM parameter file.", "No Parameter File");
    return;
   }
   if(!HaveTransformedGrids(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("Cannot do prediction without GDM transform grids", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
    return;
   }
   CreateUnconstProbGridsExternal dlg = new CreateUnconstProbGridsExternal(tbWSPath.Text);
   if(DialogResult.OK == dlg.ShowDialog())
   {
    string TrainingDataPath = dlg.GetTrainingDataPath;
    string OutputPath = dlg.GetOutPath;
    string MaskPath = dlg.GetMask;
    //Get the SOS table path for an existing JRTraining table that has the same directory as the given training table...
    int JParam;
    double RParam;
    int MaxClassIndex;
    // The SOS table goes next to the training table: "D:\data\train.csv" gives
    // "D:\data\tmpSOS.csv".
    string SOSTable = Path.GetDirectoryName(TrainingDataPath)+"\\tmpSOS.csv";
    bool BestJRParamsOK = GetBestJRParams(out JParam,out RParam,out MaxClassIndex,TrainingDataPath,SOSTable,new FPtr(UpdateProgress));
    if(BestJRParamsOK)
    {
     if(JParam==0)
     {
      System.Windows.Forms.MessageBox.Show("Got a ZERO J-Param","ERROR from GetBestJRParams");
      return;
     }
     if(RParam==0.0)
     {
      System.Windows.Forms.MessageBox.Show("Got a ZERO R-Param","ERROR from GetBestJRParams");
      return;
     }
     if(MaxClassIndex==0)
     {
      System.Windows.Forms.MessageBox.Show("Got a ZERO MaxClassIndex","ERROR from GetBestJRParams");
      return;
     }
    }
    else
    {
     System.Windows.Forms.MessageBox.Show("Unable to GetBestJRParams","ERROR from GetBestJRParams");
     return;
    }

    lbStatus.Visible = true;
    Refresh();
    System.Windows.Forms.Cursor PreviousCursor = this.Cursor ;
    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

    // The same flag is reused to hold the result of the grid routine below.
    BestJRParamsOK = false;

    // The text "0" from the dialog selects the unmasked routine. Any other value is passed on as a
    // mask path.
    if(MaskPath.Equals("0"))//All maps created within S_Extents - no numeric mask (i.e. mask = 0)
     BestJRParamsOK = DoUnconstrainedBinaryProbGridsExternal(ParameterFilePath,dlg.UserDefinedParams,JParam,RParam,MaxClassIndex,TrainingDataPath,OutputPath,dlg.IgnoreEmptyClasses,DateTime.Now.ToString(),new FPtr(UpdateProgress));
    else
     BestJRParamsOK = DoMaskedUnconstrainedBinaryProbGridsExternal(ParameterFilePath,dlg.UserDefinedParams,JParam,RParam,MaxClassIndex,TrainingDataPath,MaskPath,OutputPath,dlg.IgnoreEmptyClasses,DateTime.Now.ToString(),new FPtr(UpdateProgress));

    if(BestJRParamsOK)
    {
     System.Windows.Forms.MessageBox.Show("Successful creation of unconstrained probability grids", "INFO");
    }
    else
    {
     System.Windows.Forms.MessageBox.Show("Create unconstrained probability grids failed", "INFO");
    }
    progressBar1.Value = 0;
    this.Cursor = PreviousCursor;
    lbStatus.Text = "Status: Ready";
   }
  }

  /// <summary>
  /// Creates a density grid from the loaded model. Parameter-file and grid checks come first, then
  /// the wait cursor and a continuous 0-100 progress bar, then the options dialog.
  /// </summary>
  private void createDensityGridToolStripMenuItem_Click(object sender, System.EventArgs e)
  {
   if(!File.Exists(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("You need to load a valid GDM parameter file to create a density grid.", "No Parameter File");
    return;
   }
   if(!HaveTransformedGrids(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("Cannot create a density grid without GDM transform grids", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
    return;
   }
   Refresh();
   System.Windows.Forms.Cursor PreviousCursor = this.Cursor ;
   this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
   progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
   progressBar1.Maximum = 100;
   FPtr fptr = new FPtr(UpdateProgress);
   lbStatus.Visible = true;
   CreateGDMDensityGrid dlg = new CreateGDMDensityGrid(tbWSPath.Text);
   if(DialogResult.OK == dlg.ShowDialog())
   {
    // A sample count below 1 is refused before any domain or density work begins.
    if(dlg.GetNumSamples<1)
    {
     this.Cursor = PreviousCursor;
     lbStatus.Text = "Status: Ready";
     System.Windows.Forms.MessageBox.Show("Invalid number of Training Samples for Density Calculations", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
     return;
    }
    string SubDomainPath = dlg.GetSubDomain;
    // "0" means no sub-domain was chosen, so the first transformed predictor grid (PredTran1 in
    // the TRANSPREDS section of the parameter file) is used as the domain.
    if(SubDomainPath.Equals("0"))
    {
     SubDomainPath = ProfileString.GetProfileString("TRANSPREDS", "PredTran1", ParameterFilePath);
    }
    DateTime t0 = DateTime.Now;
    // The sample path's extension is forced to .csv. The dialog's nearest flag is passed both to
    // the routine and to GetDensityCutoff, so the same flag picks both the method and the matching
    // cutoff value.
    bool OK = DoStandardGDMDensity(ParameterFilePath,SubDomainPath,dlg.GetOutPath,Path.ChangeExtension(dlg.GetSamplePath,".csv"),dlg.GetNumSamples,dlg.GetNearest,GetDensityCutoff(dlg.GetCutpoint,dlg.GetNearest),dlg.GetSOS,DateTime.Now.ToString(),fptr);
    DateTime t1 = DateTime.Now;
    string msg;
    if((t1-t0).TotalMinutes<2)
     msg = "creation of "+dlg.GetOutPath+" in "+((t1-t0).Minutes*60+(t1-t0).Seconds).ToString()+" seconds.";
    else
     msg = "creation for "+dlg.GetOutPath+" in "+((int)(t1-t0).TotalMinutes).ToString()+" minutes.";
    if(OK)
     System.Windows.Forms.MessageBox.Show("Successfull "+msg, "Create GDM Density Grid");
    else
     System.Windows.Forms.MessageBox.Show("Unsuccessfull "+msg, "Create GDM Density Grid");
   }
   progressBar1.Value = 0;
   this.Cursor = PreviousCursor;
   lbStatus.Text = "Status: Ready";
  }
  /// <summary>
  /// Maps a cutpoint index to a cutoff distance. Each case from 1 to 9 holds a pair: UseNearest
  /// takes the first value, otherwise the second. The pairs mirror each other, so index k with
  /// nearest gives the same value as index 10-k without it. For example, index 2 with nearest gives
  /// 0.22, and index 8 without nearest also gives 0.22. Case 5 gives 0.7 either way. Index 0 and
  /// any value outside 0-9 give 100 whatever the flag.
  /// </summary>
  private float GetDensityCutoff(int nCutpoint,bool UseNearest)
  {
   float CutoffDist = 100.0f;//default to nearest=TRUE, plots exactly like the avg. density
   switch (nCutpoint)//Standard deviation range for cutoff: 2.3 to 0.1
   {
    case 0://Standard (no cutoff distance)
     CutoffDist = 100; break;
    case 1://One Std.Dev : 0.1,2.3
     CutoffDist = 0.1f; if(!UseNearest) CutoffDist = 2.3f; break;
    case 2://0.333 Std.Dev from centroid : 0.22,1.6
     CutoffDist = 0.22f; if(!UseNearest) CutoffDist = 1.6f; break;
    case 3://5.25 Std.Dev from centroid : 0.35,1.2
     CutoffDist = 0.35f; if(!UseNearest) CutoffDist = 1.2f; break;
    case 4://0.75 Std.Dev : 0.5,0.91
     CutoffDist = 0.5f; if(!UseNearest) CutoffDist = 0.91f; break;
    case 5://0.5 Std.Dev : 0.7,0.7
     CutoffDist = 0.7f; if(!UseNearest) CutoffDist = 0.7f; break;
    case 6://0.75 Std.Dev : 0.91,0.5
     CutoffDist = 0.91f; if(!UseNearest) CutoffDist = 0.5f; break;
    case 7://0.5 Std.Dev : 1.2,0.35
     CutoffDist = 1.2f; if(!UseNearest) CutoffDist = 0.35f; break;
    case 8://0.333 Std.Dev: 1.6,0.22
     CutoffDist = 1.6f; if(!UseNearest) CutoffDist = 0.22f; break;
    case 9://One Std.Dev : 2.3,0.1
     CutoffDist = 2.3f; if(!UseNearest) CutoffDist = 0.1f; break;
    default://Standard (no cutoff distance) : 100,100
     CutoffDist = 100; break;
   }
   return CutoffDist;
  }

  /// <summary>
  /// Resolves and validates the sub-domain the same way as the unsupervised classification. It then
  /// calls CreateClassTrainingTable with the dialog's sample count and output path. No output
  /// folder is created or checked here.
  /// </summary>
  private void miCreateTrainingTable_Click(object sender, System.EventArgs e)
  {//Binary classification - use the GDM fitted curves to generate cut points
   //for a set of user defined S_Extents.
   if(!File.Exists(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("You need to load a valid GDM parameter file to create a classification.", "No Parameter File");
    return;
   }
   if(!HaveTransformedGrids(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("Cannot do classification without GDM transform grids", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
    return;
   }
   Refresh();
   System.Windows.Forms.Cursor PreviousCursor = this.Cursor ;
   this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
   progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
   progressBar1.Maximum = 100;
   FPtr fptr = new FPtr(UpdateProgress);
   lbStatus.Visible = true;
   GetClassTrainingTableDlg dlg = new GetClassTrainingTableDlg(ParameterFilePath);
   if(DialogResult.OK == dlg.ShowDialog())
   {
    //need to ensure output table & domain are different from input table
    Refresh();
    int nSamp = dlg.GetNumSamples;
    string FilePath = dlg.GetOutPath;
    string SubDomainPath = dlg.GetSubDomain;
    if(!File.Exists(Path.ChangeExtension(SubDomainPath,".hdr")))
    {
     SubDomainPath = GetValidTransformGridPath(ParameterFilePath);
     if(!File.Exists(Path.ChangeExtension(SubDomainPath,".hdr")))
     {
      System.Windows.Forms.MessageBox.Show("Have NO Domain Path for Classification Method", "ERROR");
      progressBar1.Value = 0;
      this.Cursor = PreviousCursor;
      lbStatus.Text = "Status: Ready";
      lbStatus.Visible = false;
      return;
     }
    }
    if(!DomainIsValidSubGridForClassification(SubDomainPath,GetValidTransformGridPath(ParameterFilePath)))
    {
     System.Windows.Forms.MessageBox.Show("Have Invalid Sub-Domain for Classification Method", "ERROR");
     progressBar1.Value = 0;
     this.Cursor = PreviousCursor;
     lbStatus.Text = "Status: Ready";
     lbStatus.Visible = false;
     return;
    }

    DateTime t0 = DateTime.Now;
    // Only this call falls inside t0..t1, so the reported time leaves out the dialog and the
    // domain checks.
    bool OK = CreateClassTrainingTable(ParameterFilePath, SubDomainPath, FilePath, nSamp,fptr);
    DateTime t1 = DateTime.Now;
    string msg;
    if((t1-t0).TotalMinutes<2)
     msg = "classification for "+FilePath+" in "+((t1-t0).Minutes*60+(t1-t0).Seconds).ToString()+" seconds.";
    else
     msg = "classification for "+FilePath+" in "+((int)(t1-t0).TotalMinutes).ToString()+" minutes.";
    if(OK)
     System.Windows.Forms.MessageBox.Show("Successful Training Sample Table Creation "+msg, "Create Training Class Sample Table");
    else
     System.Windows.Forms.MessageBox.Show("Unsuccessful Training Sample Table Creation "+msg, "Create Training Class Sample Table");
   }

   progressBar1.Value = 0;
   this.Cursor = PreviousCursor;
   lbStatus.Text = "Status: Ready";
   lbStatus.Visible = false;
  }

  /// <summary>
  /// Classifies from a table of classes using the dialog's table path, sample count and predictor
  /// count. The domain fallback and validation match the other classification handlers, and the
  /// output name is passed without preparing any folder.
  /// </summary>
  private void miClassifyFromTable_Click(object sender, System.EventArgs e)
  {
   if(!File.Exists(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("You need to load a valid GDM parameter file to create a classification.", "No Parameter File");
    return;
   }
   if(!HaveTransformedGrids(ParameterFilePath))
   {
    System.Windows.Forms.MessageBox.Show("Cannot do classification without GDM transform grids", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
    return;
   }
   Refresh();
   System.Windows.Forms.Cursor PreviousCursor = this.Cursor ;
   this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
   progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
   progressBar1.Maximum = 100;
   FPtr fptr = new FPtr(UpdateProgress);
   lbStatus.Visible = true;
   ClassifyFromTableDlg dlg = new ClassifyFromTableDlg(ParameterFilePath);
   if(DialogResult.OK == dlg.ShowDialog())
   {
    Refresh();
    int nSamp = dlg.GetNumSamples;
    int nPreds = dlg.getNumPreds;
    string FilePath = dlg.GetOutputName;
    string TablePath = dlg.GetTablePath;
    string SubDomainPath = dlg.GetSubDomain;
    if(!File.Exists(Path.ChangeExtension(SubDomainPath,".hdr")))
    {
     SubDomainPath = GetValidTransformGridPath(ParameterFilePath);
     if(!File.Exists(Path.ChangeExtension(SubDomainPath,".hdr")))
     {
      System.Windows.Forms.MessageBox.Show("Have NO Domain Path for Classification Method", "ERROR");
      progressBar1.Value = 0;
      this.Cursor = PreviousCursor;
      lbStatus.Text = "Status: Ready";
      lbStatus.Visible = false;
      return;
     }
    }
    if(!DomainIsValidSubGridForClassification(SubDomainPath,GetValidTransformGridPath(ParameterFilePath)))
    {
     System.Windows.Forms.MessageBox.Show("Have Invalid Sub-Domain for Classification Method", "ERROR");
     progressBar1.Value = 0;
     this.Cursor = PreviousCursor;
     lbStatus.Text = "Status: Ready";
     lbStatus.Visible = false;
     return;
    }
    DateTime t0 = DateTime.Now;
    // ClassifyFromTable receives the resolved domain, which may be the fallback transform grid
    // rather than the dialog's choice.
    bool OK = ClassifyFromTable(ParameterFilePath,TablePath,nSamp,nPreds,SubDomainPath,FilePath,fptr);
    DateTime t1 = DateTime.Now;
    string msg;
    if((t1-t0).TotalMinutes<2)
     msg = "classification for "+FilePath+" in "+((t1-t0).Minutes*60+(t1-t0).Seconds).ToString()+" seconds.";
    else
     msg = "classification for "+FilePath+" in "+((int)(t1-t0).TotalMinutes).ToString()+" minutes.";
    if(OK)
     System.Windows.Forms.MessageBox.Show("Successful Training Sample Table Creation "+msg, "Create Training Class Sample Table");
    else
     System.Windows.Forms.MessageBox.Show("Unsuccessful Training Sample Table Creation "+msg, "Create Training Class Sample Table");
   }
   progressBar1.Value = 0;
   this.Cursor = PreviousCursor;
   lbStatus.Text = "Status: Ready";
   lbStatus.Visible = false;
  }

  private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
  {//shows version number of GDMViz.exe
   // The version shown is the application's product version, passed to the About box as ready-made
   // text.
   string str = "Version "+Application.ProductVersion;
   AboutBox dlg = new AboutBox(str);
   dlg.ShowDialog();
  }

  private void documentationToolStripMenuItem_Click(object sender, System.EventArgs e)
  {
   // The built-in help panel is used only when GDM.rtf sits in the application's startup folder.
   // Otherwise the user is pointed to the Word manual.
   if(File.Exists(Application.StartupPath+"\\GDM.rtf"))
   {
    HelpPanel1 hlp = new HelpPanel1();
    hlp.Show();
   }
   else
    System.Windows.Forms.MessageBox.Show("Please refer to the microsoft word file GDM_Manual.doc", "GDM Documentation");
  }
  /// <summary>
  /// Picks a .csv table, then asks what kind of table it is. Only when both dialogs return OK does
  /// the path go into tbInputTable and the controls change. Composite disables richness and
  /// weighting, and site-by-species is the only kind that enables the richness box, its labels and
  /// the stats button. The abundance box is enabled only for the abundance kind. A kind matching no
  /// branch stores the path but leaves the controls as they were.
  /// </summary>
  private void btInputTable_Click(object sender, System.EventArgs e)
  {
   openFileDialog1.Title = "Open Table as comma delimited file...";
   openFileDialog1.Filter = "GDM Input Files (*.csv) | *.csv";
   openFileDialog1.FilterIndex = 1;
   openFileDialog1.FileName = "*.csv";
   if(DialogResult.OK == openFileDialog1.ShowDialog())
   {
    InputTypeSelect input = new InputTypeSelect(Path.GetFileName(openFileDialog1.FileName));
    if(DialogResult.OK == input.ShowDialog())
    {
     tbInputTable.Text = openFileDialog1.FileName;
     // If the CheckedChanged handlers below are attached, setting a radio button's Checked runs
     // them first. The lines after it then override any enabled states those handlers set, such as
     // cbAbundance in the site-plus-species branch.
     if(input.GetInputType == InputTypeSelect.inputType.itComposite)
     {
      rbFromComposite.Checked = true;
      rbFromComposite.Enabled = true;
      rbFromSiteBySpecies.Enabled = rbFromSitePlusSpecies.Enabled = false;
      cbAbundance.Enabled = false;
      cbAbundance.Checked = false;
      label8.Enabled = label9.Enabled = false;
      tbRichness.Enabled = btStats.Enabled = false;
      rbWeightSum.Enabled = rbWeightSqrtSum.Enabled = false;
     }
     else if(input.GetInputType == InputTypeSelect.inputType.itSitePlusSpec)
     {
      rbFromSitePlusSpecies.Checked = true;
      cbAbundance.Checked = false;
      rbFromComposite.Enabled = false;
      rbFromSitePlusSpecies.Enabled = true;
      rbFromSiteBySpecies.Enabled = false;
      rbFromSitePlusSpecies.Enabled = true;
      cbAbundance.Enabled = false;
      label8.Enabled = label9.Enabled = false;
      tbRichness.Enabled = btStats.Enabled = false;
      rbWeightSum.Enabled = rbWeightSqrtSum.Enabled = true;
     }
     else if(input.GetInputType == InputTypeSelect.inputType.itSitePlusSpecAbundance)
     {
      rbFromSitePlusSpecies.Checked = true;
      cbAbundance.Checked = true;
      rbFromComposite.Enabled = false;
      rbFromSiteBySpecies.Enabled = false;
      rbFromSitePlusSpecies.Enabled = true;
      cbAbundance.Enabled = true;
      label8.Enabled = label9.Enabled = false;
      tbRichness.Enabled = btStats.Enabled = false;
      rbWeightSum.Enabled = rbWeightSqrtSum.Enabled = true;
     }
     else if(input.GetInputType == InputTypeSelect.inputType.itSiteBySpec)
     {//there will be a Core Composite menu item for output
      rbFromSiteBySpecies.Checked = true;
      rbFromComposite.Enabled = false;
      rbFromSiteBySpecies.Enabled = true;
      rbFromSitePlusSpecies.Enabled = false;
      // The chained assignment sets Enabled to false and then Checked to that same false.
      cbAbundance.Checked = cbAbundance.Enabled = false;
      label8.Enabled = label9.Enabled = true;
      tbRichness.Enabled = btStats.Enabled = true;
      rbWeightSum.Enabled = rbWeightSqrtSum.Enabled = true;
     }
    }
   }
  }
  /// <summary>
  /// Chooses where the composite table will be saved, suggesting GDM_Composite_01.csv. The path is
  /// stored only when the dialog returns OK.
  /// </summary>
  private void btCoreCompositeOut_Click(object sender, System.EventArgs e)
  {
   saveFileDialog1.Title = "Save Composite Table as comma delimited file...";
   saveFileDialog1.Filter = "GDM Composite Files (*.csv) | *.csv";
   saveFileDialog1.FilterIndex = 1;
   saveFileDialog1.FileName = "GDM_Composite_01.csv";
   if(DialogResult.OK == saveFileDialog1.ShowDialog())
   {
    tbCoreCompositeOut.Text = saveFileDialog1.FileName;
   }
  }
  /// <summary>
  /// Acts only when this button becomes checked, so unchecking it does nothing. It records the
  /// composite input type and disables the richness, abundance, stats and weighting controls.
  /// </summary>
  private void rbFromComposite_CheckedChanged(object sender, System.EventArgs e)
  {
   if(rbFromComposite.Checked)
   {
    InputType = inputType.itCompTable;
    tbRichness.Enabled=false;
    cbAbundance.Enabled=false;
    btStats.Enabled=false;
    rbWeightSum.Enabled = rbWeightSqrtSum.Enabled = false;
   }
  }

  /// <summary>
  /// Acts only when this button becomes checked. It records the site-plus-species input type,
  /// enables abundance and weighting, and disables richness and stats.
  /// </summary>
  private void rbFromSitePlusSpecies_CheckedChanged(object sender, System.EventArgs e)
  {
   if(rbFromSitePlusSpecies.Checked)
   {
    InputType = inputType.itSitePlusSpec;
    tbRichness.Enabled=false; cbAbundance.Enabled=true; btStats.Enabled=false;
    rbWeightSum.Enabled = rbWeightSqrtSum.Enabled = true;
   }
  }
 }//form1
}//namespace
