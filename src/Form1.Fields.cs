/*
 * Declares the callback delegates and enums shared across the program, along with the main form's
 * fields, start-up, menu handlers and native engine entry points. Handlers drive the GdmBinLib.dll
 * engine through the DllImport functions. A typical handler gathers paths with the shared open and
 * save dialogs, switches to the wait cursor, calls an engine function with an FPtr bound to its
 * progress method, restores the cursor and reports the returned bool. Main fixes the thread
 * culture before the form is built. ParameterFilePath, PredStates and Quantiles hold the loaded
 * model state, and New clears them.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GDM_Modeller
{
    /// <summary>
    /// Progress callback handed to the engine: a message and a percentage below 100.
    /// </summary>
    public delegate bool FPtr(string s, int n);

    /// <summary>
    /// Backward elimination callback: explained deviance, its change, the coefficient sum (or a
    /// negative flag) and the predictor index, 0 for geographic distance.
    /// </summary>
    public delegate bool UPtr(double dExplained, double dIncExplained, double dCoeffSum, int nIndex);

    /// <summary>
    /// Where a predictor's knots come from; the value is written as QuantType.
    /// </summary>
    public enum predState { psData, psGrid, psUser }

    public enum BWEState { InUse, Dropped, Locked, Calculating }

    /// <summary>
    /// Its four names match the last four run types offered in BackElimParamCollector's list;
    /// Manual and AutoDev have no member here.
    /// </summary>
    public enum batchBWElimType { AutoPred, AutoSum, AutoPredOrSum, AutoPredAndSum }

    /// <summary>
    /// Fields, state, start-up and the engine entry points of the main form.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        public enum viewState { vsCreateCore, vsAddPred, vsRunGDM, vsResponseTable }
        public enum inputType { itCompTable, itSitePlusSpec, itSiteBySpec }
        /// <summary>
        /// The explicit values pin each member to 0, 1 or 2, so the numbers stay the same even if
        /// the members are reordered.
        /// </summary>
        public enum PredictorType { Grid_Predictor = 0, Covariate_Predictor = 1, Categorical_Predictor = 2 }

        // The composite table starts with Response,Weights,X0,Y0,X1,Y1.
        private const int LEADING_COLUMNS = 6;
        /// <summary>
        /// These are zero-based indices into a composite row. Response sits at 0 and Weights at 1,
        /// so the two coordinate pairs fill 2 to 5 and the first predictor column is index
        /// LEADING_COLUMNS, 6.
        /// </summary>
        private const int X0_COL = 2;
        private const int Y0_COL = 3;
        private const int X1_COL = 4;
        private const int Y1_COL = 5;

        /// <summary>
        /// Null until a parameter file is loaded, and set back to null by New. The load handler
        /// stores the chosen path here and repeats it in the title bar.
        /// </summary>
        private string ParameterFilePath;
        /// <summary>
        /// New sets both arrays to null, so any reader must allow for null after a reset.
        /// </summary>
        private predState[] PredStates;
        private double[][] Quantiles;
        private int NumTableRows;
        private viewState ViewState;
        private inputType InputType;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Control fields for the menus, tabs and steps. The constructor expects
        /// InitializeComponent to have built them, since it reads lvPredictors.Columns right after
        /// that call.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewGDMModeltoolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem loadParameterFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToParamToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem miFilterTableThruGrids;
        private System.Windows.Forms.ToolStripMenuItem gDMCompositeTableViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem batchAddPredictorsToCompositeTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchRunGDMModelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchCreateGDMTransformedGridsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchRunBackwardEliminationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchDoGDMPredictionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchRunUnsupervisedClassificationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miBatchAddPreds;
        private System.Windows.Forms.ToolStripMenuItem miBatchModel;
        private System.Windows.Forms.ToolStripMenuItem miBatchTransform;
        private System.Windows.Forms.ToolStripMenuItem miBackElim;
        private System.Windows.Forms.ToolStripMenuItem miBatchPredict;
        private System.Windows.Forms.ToolStripMenuItem miBatchClassification;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem miBackwardElimination;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem SummarytoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plotResultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem createTransfToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem miUpdateMinMax;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem DropUnusedPredsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem TestGridsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem ConvertSitePLUSSpeciesTabletoSiteBYSpeciesTable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem convertDataToSitePairsPlusDistanceTablesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem joinSitePairsPlusDistanceTablesToNewFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem generateGridPercentilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem doUnsupervisedClassificationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem miCreateTrainingTable;
        private System.Windows.Forms.ToolStripMenuItem miClassifyFromTable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem createDensityGridToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem CreateJRTrainingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miGetBestJRVals;
        private System.Windows.Forms.ToolStripMenuItem CreateProbGridsFromExternalJRToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem documentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testPlatformToolStripMenuItem;
        /// <summary>
        /// Several handlers share these dialogs, so each handler sets Title, Filter, FileName and
        /// Multiselect itself rather than relying on what the last one left.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Button btRun;
        private System.Windows.Forms.Button btExit;
        private System.Windows.Forms.Panel panelStep3;
        private System.Windows.Forms.CheckBox cbHideUnusedPreds;
        private System.Windows.Forms.Button btInvert;
        private System.Windows.Forms.Button btSelectNone;
        private System.Windows.Forms.Button btSelectAll;
        private System.Windows.Forms.ListView lvComposite;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label lbSitePairs;
        private System.Windows.Forms.TextBox tbSitePairs;
        private System.Windows.Forms.Label lbTablePath;
        private System.Windows.Forms.Button btTablePath;
        private System.Windows.Forms.TextBox tbTablePath;
        private System.Windows.Forms.Label lbWorkspace;
        private System.Windows.Forms.Button btWSPath;
        private System.Windows.Forms.TextBox tbWSPath;
        private System.Windows.Forms.Label lbLoadTableData;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel panelStep1;
        private System.Windows.Forms.Button btTest;
        private System.Windows.Forms.Button btMask;
        private System.Windows.Forms.TextBox tbMask;
        private System.Windows.Forms.CheckBox cbAggregate;
        private System.Windows.Forms.CheckBox cbMask;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbWeightNone;
        private System.Windows.Forms.RadioButton rbWeightSqrtSum;
        private System.Windows.Forms.RadioButton rbWeightSum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btInputTable;
        private System.Windows.Forms.TextBox tbInputTable;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btCoreCompositeOut;
        private System.Windows.Forms.TextBox tbCoreCompositeOut;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btStats;
        private System.Windows.Forms.CheckBox cbAbundance;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbRichness;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton rbFromSiteBySpecies;
        private System.Windows.Forms.RadioButton rbFromSitePlusSpecies;
        private System.Windows.Forms.RadioButton rbFromComposite;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btPredDown;
        private System.Windows.Forms.Button btPredUp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btPredTableOut;
        private System.Windows.Forms.TextBox tbPredTableOut;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btCoreTableIn;
        private System.Windows.Forms.TextBox tbCoreTableIn;
        private System.Windows.Forms.Button btAddCategorical;
        private System.Windows.Forms.Button btAddCov;
        private System.Windows.Forms.Button btAddGrid;
        private System.Windows.Forms.Button btRemove;
        private System.Windows.Forms.ListView lvPredictors;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;

        #region GdmExtern

        /// <summary>
        /// Only the file name is given, so the loader searches the usual DLL locations when the
        /// first engine function is called. The library must have the same bit size as the process,
        /// or loading fails.
        /// </summary>
        const string GDM_LIB = "GdmBinLib.dll";

        /// <summary>
        /// Every engine entry point uses the cdecl convention. String arguments are marshalled as
        /// ANSI char pointers, the DllImport default, and bool arguments and returns as four-byte
        /// Windows BOOLs. The FPtr argument becomes a native function pointer that calls back into
        /// the managed delegate.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GDM_FitFromParamFile(string pParams, bool DoBatch, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GDM_PredictFromParamFile(string pParams, string pInTable, string pOutTable, FPtr fptr);

        /// <summary>
        /// For these extraction calls and TransformPredictors, the parameter file path is the only
        /// input besides the DoBatch flag and the callback.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ExtractAndUpdateAllQuantiles(string pParams, bool DoBatch, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ExtractAndUpdateQuantiles(string pParams, bool DoBatch, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ExtractPredictors(string pParams, bool DoBatch, FPtr fptr);

        /// <summary>
        /// A string[] marshals as an array of char pointers with no length, so the count travels
        /// separately in nGrids; the filter handler passes sGrids.Length.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool FilterTableThruGrids(string pInTable, string[] pGrids, int nGrids, string pOutTable, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateCompositeFromComposite(string pInTable, string pOutTable, FPtr fptr);

        /// <summary>
        /// Compared with CreateCompositeFromComposite, this takes two more arguments, pMask and
        /// Aggregate. CreateCompositeFromMaskedSitePlusSpecies adds the same pair to
        /// CreateCompositeFromSitePlusSpecies.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateMaskedCompositeFromComposite(string pInTable, string pMask, string pOutTable, bool Aggregate, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateCompositeFromSitePlusSpecies(string pInTable, string pOutTable, bool Abundance, int Weighting, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateCompositeFromMaskedSitePlusSpecies(string pInTable, string pMask, string pOutTable, bool Aggregate, bool Abundance, int Weighting, FPtr fptr);

        /// <summary>
        /// Unlike the masked composite functions, this one takes the output table before pMask, so
        /// positional calls must follow this order.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MaskSiteBySpeciesTable(string pInTable, string pOutTable, string pMask, bool Aggregate, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateCompositeFromSiteBySpecies(string pInTable, string pOutTable, int Richness, int Weighting, FPtr fptr);

        /// <summary>
        /// Unlike CreateCompositeFromSiteBySpecies, the abundance version takes no Richness
        /// argument.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateCompositeFromSiteBySpeciesAbundance(string pInTable, string pOutTable, int Weighting, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool TransformPredictors(string pParams, bool DoBatch, FPtr fptr);

        /// <summary>
        /// The only engine function here without a progress callback; it returns its answer
        /// directly.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DomainIsValidSubGridForClassification(string pSubDomain, string pReference);

        /// <summary>
        /// BatchClassification calls this with DoBatch true and the current time as pTimeStamp,
        /// after creating pOutDir itself.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DoGDMClassification(string pParams, string pDomain, string pName, string pOutDir, int nClasses, int nSamples, bool DoBatch, string pTimeStamp, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateClassTrainingTable(string pParams, string pDomain, string pOutTable, int nSamples, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ClassifyFromTable(string pParams, string pTable, int nSamples, int nPreds, string pDomain, string pName, FPtr fptr);

        /// <summary>
        /// Cutoff is a float, while CreateGDMDensityGrid hands out its cutoff choice as an int list
        /// index; an int passed here converts to float implicitly.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DoStandardGDMDensity(string pParams, string pDomain, string pOutGrid, string pSampleTable, int nSamples, bool UseNearest, float Cutoff, bool UseSOS, string pTimeStamp, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateJRTrainingFile(string pParams, string pTrainingTable, string pOutTable, FPtr fptr);

        /// <summary>
        /// The engine writes the three out arguments, and they are copied back when the call
        /// returns. JParam, RParam and MaxClassIndex have the same names and types as the inputs of
        /// the two probability grid functions below.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetBestJRParams(out int JParam, out double RParam, out int MaxClassIndex, string pTrainingTable, string pSOSTable, FPtr fptr);

        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DoUnconstrainedBinaryProbGridsExternal(string pParams, bool UserDefined, int JParam, double RParam, int MaxClassIndex, string pTrainingTable, string pOutDir, bool IgnoreEmpty, string pTimeStamp, FPtr fptr);

        /// <summary>
        /// Takes the same arguments as DoUnconstrainedBinaryProbGridsExternal, plus pMask placed
        /// before pOutDir.
        /// </summary>
        [DllImport(GDM_LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DoMaskedUnconstrainedBinaryProbGridsExternal(string pParams, bool UserDefined, int JParam, double RParam, int MaxClassIndex, string pTrainingTable, string pMask, string pOutDir, bool IgnoreEmpty, string pTimeStamp, FPtr fptr);

        /// <summary>
        /// Win32 helpers. GetModuleHandle returns the handle of a module already loaded in the
        /// process, or zero, without loading it. GetProcAddress returns an exported function's
        /// address in that module, or zero.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr GetModuleHandle(string moduleName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        /// <summary>
        /// Returns a pseudo-handle for this process that need not be closed.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Sets wow64Process to true when a 32-bit process runs on 64-bit Windows. The MarshalAs
        /// attributes match the Win32 BOOL type for both the result and the out value.
        /// </summary>
        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool IsWow64Process(IntPtr hProcess, [MarshalAs(UnmanagedType.Bool)] out bool wow64Process);

        #endregion GdmExtern

        public Form1()
        {
            // Must run first, since the loop below reads lvPredictors.Columns.
            InitializeComponent();
            // lvPredictors_ColumnClick reads each column's sort direction from its Tag.
            foreach (ColumnHeader column in lvPredictors.Columns)
            {
                column.Tag = 0;
            }
        }

        /// <summary>
        /// WinForms and the common file dialogs used throughout need a single-threaded apartment,
        /// which this attribute gives the main thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The engine's files hold numbers with a '.' decimal point whatever the culture, so the
            // program reads and writes them the same way.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            // Called before any form is created, so every control takes the visual style.
            Application.EnableVisualStyles();
            // Shows Form1 and runs the message loop on this thread until the form closes.
            Application.Run(new Form1());
        }

        /// <summary>
        /// Clears the loaded path, the workspace, table and site pair boxes, the composite list and
        /// the predictor state arrays, then resets the title. ParameterFilePath is null afterwards.
        /// </summary>
        private void NewGDMModeltoolStripMenuItem3_Click(object sender, EventArgs e)
        {
            ParameterFilePath = null;
            tbWSPath.Text = tbTablePath.Text = tbSitePairs.Text = "";
            lvComposite.Items.Clear();
            PredStates = null;
            Quantiles = null;
            this.Text = "Generalised Dissimilarity Modeller (GDM)";
        }

        private void loadParameterFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Multiselect is reset because the filter handler leaves this shared dialog allowing
            // several files.
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "Load GDM parameters";
            openFileDialog1.Filter = "GDM Parameter Files (*.txt) | *.txt";
            openFileDialog1.FilterIndex = 1;
            // The wildcard in the name box limits the listing to .txt files.
            openFileDialog1.FileName = "*.txt";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                ParameterFilePath = openFileDialog1.FileName;
                // The hide-unused tick is passed on, so the predictor list is filled the way the
                // checkbox currently asks.
                LoadParametersToInterface(ParameterFilePath, cbHideUnusedPreds.Checked);
                // The title changes only after the load call returns, so it shows the new path.
                this.Text = "Generalised Dissimilarity Modeller (GDM)<" + ParameterFilePath + ">";
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Asks for a composite table, the grids and an output path in three dialogs; cancelling
        /// any one of them returns with nothing run.
        /// </summary>
        private void miFilterTableThruGrids_Click(object sender, EventArgs e)
        {
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "Open GDM Composite Table File";
            openFileDialog1.Filter = "Comma delimited Text (*.csv)| *.csv";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.FileName = "*.csv";
            if (DialogResult.OK != openFileDialog1.ShowDialog()) return;
            string sInTable = openFileDialog1.FileName;

            openFileDialog1.Title = "Select ESRI Grids To Filter Through";
            // Left true on return; the other handlers that share this dialog set it back.
            openFileDialog1.Multiselect = true;
            openFileDialog1.Filter = "ESRI Binary Export Grids (*.flt) | *.flt";
            openFileDialog1.FileName = "*.flt";
            if (DialogResult.OK != openFileDialog1.ShowDialog()) return;
            // One slot per selected grid, so choosing three grids gives sGrids.Length 3 and nGrids
            // 3.
            string[] sGrids = new string[openFileDialog1.FileNames.Length];
            for (int i = 0; i < sGrids.Length; i++)
            {
                sGrids[i] = StripExtensionFromPath(openFileDialog1.FileNames[i]);
            }

            saveFileDialog1.Title = "Save Filtered GDM Composite Table";
            saveFileDialog1.Filter = "GDM Composite Data Files (*.csv) | *.csv";
            saveFileDialog1.FilterIndex = 1;
            // Filtered.csv is only the suggested name, and the user may change it.
            saveFileDialog1.FileName = "Filtered.csv";
            if (DialogResult.OK != saveFileDialog1.ShowDialog()) return;

            // The wait cursor covers only the blocking engine call, and it is restored before any
            // message box.
            Cursor saveCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            bool status = FilterTableThruGrids(sInTable, sGrids, sGrids.Length, saveFileDialog1.FileName, new FPtr(this.UpdateProgress));
            this.Cursor = saveCursor;
            // Runs after the engine returns, whatever the outcome, so the status line is reset
            // after success and failure alike.
            UpdateProgress("Status: Ready", 0);
            if (status)
                MessageBox.Show("Successful Filter of " + Path.GetFileName(sInTable) + " to " + saveFileDialog1.FileName, "Filter GDM Table");
            else
                MessageBox.Show("FilterTableThruGrids Failed", "Filter GDM Table");
        }

        // The hidden Tools items do what their Batch Run twins do.
        private void miBatchAddPreds_Click(object sender, EventArgs e)
        {
            // sender and e pass through unchanged, so the twin handler cannot tell which menu item
            // fired.
            batchAddPredictorsToCompositeTableToolStripMenuItem_Click(sender, e);
        }

        private void miBatchModel_Click(object sender, EventArgs e)
        {
            batchRunGDMModelsToolStripMenuItem_Click(sender, e);
        }

        private void miBatchTransform_Click(object sender, EventArgs e)
        {
            batchCreateGDMTransformedGridsToolStripMenuItem_Click(sender, e);
        }

        private void miBackElim_Click(object sender, EventArgs e)
        {
            batchRunBackwardEliminationToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// A native library loaded into this process has the process's pointer size, so loading
        /// the engine and reading IntPtr.Size gives its bit size.
        /// </summary>
        private void TestDLLBitSize()
        {
            // Marshal.Prelink resolves the DllImport for GDM_FitFromParamFile without calling it,
            // so the library is loaded and the entry point found at this point.
            try
            {
                Marshal.Prelink(typeof(Form1).GetMethod("GDM_FitFromParamFile"));
                // Reached only when loading succeeded; for example, IntPtr.Size 8 prints 64.
                MessageBox.Show(GDM_LIB + " is a " + (IntPtr.Size * 8).ToString() + " bit library", "INFO");
            }
            catch (Exception ex)
            {
                // A missing DLL, a missing entry point or a library of the other bit size raises
                // an exception here, and its message is shown instead.
                MessageBox.Show(GDM_LIB + " could not be loaded: " + ex.Message, "ERROR");
            }
        }
    }
}
