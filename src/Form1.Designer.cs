using System;
using System.Windows.Forms;

namespace GDM_Modeller
{
    /// <summary>
    /// Class <c>Form1</c> The main GDM form. 
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the three-tab form; layout is suspended until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewGDMModeltoolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.loadParameterFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToParamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.miFilterTableThruGrids = new System.Windows.Forms.ToolStripMenuItem();
            this.gDMCompositeTableViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.batchAddPredictorsToCompositeTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchRunGDMModelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchCreateGDMTransformedGridsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchRunBackwardEliminationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchDoGDMPredictionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchRunUnsupervisedClassificationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.miBatchAddPreds = new System.Windows.Forms.ToolStripMenuItem();
            this.miBatchModel = new System.Windows.Forms.ToolStripMenuItem();
            this.miBatchTransform = new System.Windows.Forms.ToolStripMenuItem();
            this.miBackElim = new System.Windows.Forms.ToolStripMenuItem();
            this.miBatchPredict = new System.Windows.Forms.ToolStripMenuItem();
            this.miBatchClassification = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.miBackwardElimination = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.SummarytoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plotResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.createTransfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.miUpdateMinMax = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.DropUnusedPredsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.TestGridsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.ConvertSitePLUSSpeciesTabletoSiteBYSpeciesTable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.convertDataToSitePairsPlusDistanceTablesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.joinSitePairsPlusDistanceTablesToNewFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.generateGridPercentilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.doUnsupervisedClassificationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.miCreateTrainingTable = new System.Windows.Forms.ToolStripMenuItem();
            this.miClassifyFromTable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.createDensityGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.CreateJRTrainingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miGetBestJRVals = new System.Windows.Forms.ToolStripMenuItem();
            this.CreateProbGridsFromExternalJRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testPlatformToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbStatus = new System.Windows.Forms.Label();
            this.btRun = new System.Windows.Forms.Button();
            this.btExit = new System.Windows.Forms.Button();
            this.panelStep3 = new System.Windows.Forms.Panel();
            this.cbHideUnusedPreds = new System.Windows.Forms.CheckBox();
            this.btInvert = new System.Windows.Forms.Button();
            this.btSelectNone = new System.Windows.Forms.Button();
            this.btSelectAll = new System.Windows.Forms.Button();
            this.lvComposite = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.lbSitePairs = new System.Windows.Forms.Label();
            this.tbSitePairs = new System.Windows.Forms.TextBox();
            this.lbTablePath = new System.Windows.Forms.Label();
            this.btTablePath = new System.Windows.Forms.Button();
            this.tbTablePath = new System.Windows.Forms.TextBox();
            this.lbWorkspace = new System.Windows.Forms.Label();
            this.btWSPath = new System.Windows.Forms.Button();
            this.tbWSPath = new System.Windows.Forms.TextBox();
            this.lbLoadTableData = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panelStep1 = new System.Windows.Forms.Panel();
            this.btTest = new System.Windows.Forms.Button();
            this.btMask = new System.Windows.Forms.Button();
            this.tbMask = new System.Windows.Forms.TextBox();
            this.cbAggregate = new System.Windows.Forms.CheckBox();
            this.cbMask = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbWeightNone = new System.Windows.Forms.RadioButton();
            this.rbWeightSqrtSum = new System.Windows.Forms.RadioButton();
            this.rbWeightSum = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.btInputTable = new System.Windows.Forms.Button();
            this.tbInputTable = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btCoreCompositeOut = new System.Windows.Forms.Button();
            this.tbCoreCompositeOut = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btStats = new System.Windows.Forms.Button();
            this.cbAbundance = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbRichness = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.rbFromSiteBySpecies = new System.Windows.Forms.RadioButton();
            this.rbFromSitePlusSpecies = new System.Windows.Forms.RadioButton();
            this.rbFromComposite = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btPredDown = new System.Windows.Forms.Button();
            this.btPredUp = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btPredTableOut = new System.Windows.Forms.Button();
            this.tbPredTableOut = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btCoreTableIn = new System.Windows.Forms.Button();
            this.tbCoreTableIn = new System.Windows.Forms.TextBox();
            this.btAddCategorical = new System.Windows.Forms.Button();
            this.btAddCov = new System.Windows.Forms.Button();
            this.btAddGrid = new System.Windows.Forms.Button();
            this.btRemove = new System.Windows.Forms.Button();
            this.lvPredictors = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelStep3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panelStep1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.toolStripMenuItem8,
                this.toolStripMenuItem9,
                this.toolStripMenuItem2,
                this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(692, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.NewGDMModeltoolStripMenuItem3,
                this.toolStripSeparator1,
                this.loadParameterFileToolStripMenuItem,
                this.saveToParamToolStripMenuItem,
                this.toolStripMenuItem1,
                this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // NewGDMModeltoolStripMenuItem3
            // 
            this.NewGDMModeltoolStripMenuItem3.Name = "NewGDMModeltoolStripMenuItem3";
            this.NewGDMModeltoolStripMenuItem3.Size = new System.Drawing.Size(208, 22);
            this.NewGDMModeltoolStripMenuItem3.Text = "New GDM Model";
            this.NewGDMModeltoolStripMenuItem3.Click += new System.EventHandler(this.NewGDMModeltoolStripMenuItem3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(205, 6);
            // 
            // loadParameterFileToolStripMenuItem
            // 
            this.loadParameterFileToolStripMenuItem.Name = "loadParameterFileToolStripMenuItem";
            this.loadParameterFileToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.loadParameterFileToolStripMenuItem.Text = "Load Parameter File";
            this.loadParameterFileToolStripMenuItem.Click += new System.EventHandler(this.loadParameterFileToolStripMenuItem_Click);
            // 
            // saveToParamToolStripMenuItem
            // 
            this.saveToParamToolStripMenuItem.Name = "saveToParamToolStripMenuItem";
            this.saveToParamToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.saveToParamToolStripMenuItem.Text = "Save To Parameter File...";
            this.saveToParamToolStripMenuItem.Click += new System.EventHandler(this.saveToParamToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(205, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miFilterTableThruGrids,
                this.gDMCompositeTableViewerToolStripMenuItem});
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(50, 20);
            this.toolStripMenuItem8.Text = "Tables";
            // 
            // miFilterTableThruGrids
            // 
            this.miFilterTableThruGrids.Name = "miFilterTableThruGrids";
            this.miFilterTableThruGrids.Size = new System.Drawing.Size(327, 22);
            this.miFilterTableThruGrids.Text = "Filter GDM Table Through ESRI Binary Export Grids";
            this.miFilterTableThruGrids.Click += new System.EventHandler(this.miFilterTableThruGrids_Click);
            // 
            // gDMCompositeTableViewerToolStripMenuItem
            // 
            this.gDMCompositeTableViewerToolStripMenuItem.Name = "gDMCompositeTableViewerToolStripMenuItem";
            this.gDMCompositeTableViewerToolStripMenuItem.Size = new System.Drawing.Size(327, 22);
            this.gDMCompositeTableViewerToolStripMenuItem.Text = "GDM Composite Table Viewer";
            this.gDMCompositeTableViewerToolStripMenuItem.Visible = false;
            this.gDMCompositeTableViewerToolStripMenuItem.Click += new System.EventHandler(this.gDMCompositeTableViewerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.batchAddPredictorsToCompositeTableToolStripMenuItem,
                this.batchRunGDMModelsToolStripMenuItem,
                this.batchCreateGDMTransformedGridsToolStripMenuItem,
                this.batchRunBackwardEliminationToolStripMenuItem,
                this.batchDoGDMPredictionsToolStripMenuItem,
                this.batchRunUnsupervisedClassificationsToolStripMenuItem});
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(68, 20);
            this.toolStripMenuItem9.Text = "Batch Run";
            // 
            // batchAddPredictorsToCompositeTableToolStripMenuItem
            // 
            this.batchAddPredictorsToCompositeTableToolStripMenuItem.Name = "batchAddPredictorsToCompositeTableToolStripMenuItem";
            this.batchAddPredictorsToCompositeTableToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.batchAddPredictorsToCompositeTableToolStripMenuItem.Text = "Batch Add Predictors To Composite Table";
            this.batchAddPredictorsToCompositeTableToolStripMenuItem.Click += new System.EventHandler(this.batchAddPredictorsToCompositeTableToolStripMenuItem_Click);
            // 
            // batchRunGDMModelsToolStripMenuItem
            // 
            this.batchRunGDMModelsToolStripMenuItem.Name = "batchRunGDMModelsToolStripMenuItem";
            this.batchRunGDMModelsToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.batchRunGDMModelsToolStripMenuItem.Text = "Batch Run GDM Models";
            this.batchRunGDMModelsToolStripMenuItem.Click += new System.EventHandler(this.batchRunGDMModelsToolStripMenuItem_Click);
            // 
            // batchCreateGDMTransformedGridsToolStripMenuItem
            // 
            this.batchCreateGDMTransformedGridsToolStripMenuItem.Name = "batchCreateGDMTransformedGridsToolStripMenuItem";
            this.batchCreateGDMTransformedGridsToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.batchCreateGDMTransformedGridsToolStripMenuItem.Text = "Batch Create GDM Transformed Grids";
            this.batchCreateGDMTransformedGridsToolStripMenuItem.Click += new System.EventHandler(this.batchCreateGDMTransformedGridsToolStripMenuItem_Click);
            // 
            // batchRunBackwardEliminationToolStripMenuItem
            // 
            this.batchRunBackwardEliminationToolStripMenuItem.Enabled = false;
            this.batchRunBackwardEliminationToolStripMenuItem.Name = "batchRunBackwardEliminationToolStripMenuItem";
            this.batchRunBackwardEliminationToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.batchRunBackwardEliminationToolStripMenuItem.Text = "Batch Run Backward Elimination";
            this.batchRunBackwardEliminationToolStripMenuItem.Visible = false;
            this.batchRunBackwardEliminationToolStripMenuItem.Click += new System.EventHandler(this.batchRunBackwardEliminationToolStripMenuItem_Click);
            // 
            // batchDoGDMPredictionsToolStripMenuItem
            // 
            this.batchDoGDMPredictionsToolStripMenuItem.Name = "batchDoGDMPredictionsToolStripMenuItem";
            this.batchDoGDMPredictionsToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.batchDoGDMPredictionsToolStripMenuItem.Text = "Batch Do GDM Predictions";
            this.batchDoGDMPredictionsToolStripMenuItem.Click += new System.EventHandler(this.batchDoGDMPredictionsToolStripMenuItem_Click);
            // 
            // batchRunUnsupervisedClassificationsToolStripMenuItem
            // 
            this.batchRunUnsupervisedClassificationsToolStripMenuItem.Name = "batchRunUnsupervisedClassificationsToolStripMenuItem";
            this.batchRunUnsupervisedClassificationsToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.batchRunUnsupervisedClassificationsToolStripMenuItem.Text = "Batch Run Unsupervised Classifications";
            this.batchRunUnsupervisedClassificationsToolStripMenuItem.Click += new System.EventHandler(this.batchRunUnsupervisedClassificationsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miBatchAddPreds,
                this.miBatchModel,
                this.miBatchTransform,
                this.miBackElim,
                this.miBatchPredict,
                this.miBatchClassification,
                this.toolStripSeparator5,
                this.miBackwardElimination,
                this.toolStripSeparator8,
                this.SummarytoolStripMenuItem,
                this.plotResultsToolStripMenuItem,
                this.toolStripSeparator14,
                this.createTransfToolStripMenuItem,
                this.toolStripSeparator15,
                this.miUpdateMinMax,
                this.toolStripMenuItem3,
                this.toolStripMenuItem4,
                this.DropUnusedPredsToolStripMenuItem,
                this.toolStripSeparator4,
                this.toolStripMenuItem7,
                this.toolStripMenuItem5});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItem2.Text = "Tools";
            // 
            // miBatchAddPreds
            // 
            this.miBatchAddPreds.Name = "miBatchAddPreds";
            this.miBatchAddPreds.Size = new System.Drawing.Size(399, 22);
            this.miBatchAddPreds.Text = "Batch Add Predictors To Composite Table";
            this.miBatchAddPreds.Visible = false;
            this.miBatchAddPreds.Click += new System.EventHandler(this.miBatchAddPreds_Click);
            // 
            // miBatchModel
            // 
            this.miBatchModel.Name = "miBatchModel";
            this.miBatchModel.Size = new System.Drawing.Size(399, 22);
            this.miBatchModel.Text = "Batch Run GDM Models";
            this.miBatchModel.Visible = false;
            this.miBatchModel.Click += new System.EventHandler(this.miBatchModel_Click);
            // 
            // miBatchTransform
            // 
            this.miBatchTransform.Name = "miBatchTransform";
            this.miBatchTransform.Size = new System.Drawing.Size(399, 22);
            this.miBatchTransform.Text = "Batch Create GDM Transformed Grids";
            this.miBatchTransform.Visible = false;
            this.miBatchTransform.Click += new System.EventHandler(this.miBatchTransform_Click);
            // 
            // miBackElim
            // 
            this.miBackElim.Name = "miBackElim";
            this.miBackElim.Size = new System.Drawing.Size(399, 22);
            this.miBackElim.Text = "Batch Run Backward Elimination";
            this.miBackElim.Visible = false;
            this.miBackElim.Click += new System.EventHandler(this.miBackElim_Click);
            // 
            // miBatchPredict
            // 
            this.miBatchPredict.Name = "miBatchPredict";
            this.miBatchPredict.Size = new System.Drawing.Size(399, 22);
            this.miBatchPredict.Text = "Batch Do GDM Predictions";
            this.miBatchPredict.Visible = false;
            this.miBatchPredict.Click += new System.EventHandler(this.miBatchPredict_Click);
            // 
            // miBatchClassification
            // 
            this.miBatchClassification.Name = "miBatchClassification";
            this.miBatchClassification.Size = new System.Drawing.Size(399, 22);
            this.miBatchClassification.Text = "Batch Run Unsupervised Classifications";
            this.miBatchClassification.Visible = false;
            this.miBatchClassification.Click += new System.EventHandler(this.miBatchClassification_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(396, 6);
            this.toolStripSeparator5.Visible = false;
            // 
            // miBackwardElimination
            // 
            this.miBackwardElimination.Name = "miBackwardElimination";
            this.miBackwardElimination.Size = new System.Drawing.Size(399, 22);
            this.miBackwardElimination.Text = "Perform Backward Elimination of Predictors";
            this.miBackwardElimination.Click += new System.EventHandler(this.miBackwardElimination_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(396, 6);
            // 
            // SummarytoolStripMenuItem
            // 
            this.SummarytoolStripMenuItem.Name = "SummarytoolStripMenuItem";
            this.SummarytoolStripMenuItem.Size = new System.Drawing.Size(399, 22);
            this.SummarytoolStripMenuItem.Text = "Show Model Summary";
            this.SummarytoolStripMenuItem.Click += new System.EventHandler(this.SummarytoolStripMenuItem_Click);
            // 
            // plotResultsToolStripMenuItem
            // 
            this.plotResultsToolStripMenuItem.Name = "plotResultsToolStripMenuItem";
            this.plotResultsToolStripMenuItem.Size = new System.Drawing.Size(399, 22);
            this.plotResultsToolStripMenuItem.Text = "Show Plot Results";
            this.plotResultsToolStripMenuItem.Click += new System.EventHandler(this.plotResultsToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(396, 6);
            // 
            // createTransfToolStripMenuItem
            // 
            this.createTransfToolStripMenuItem.Name = "createTransfToolStripMenuItem";
            this.createTransfToolStripMenuItem.Size = new System.Drawing.Size(399, 22);
            this.createTransfToolStripMenuItem.Text = "Create Transformed Grids";
            this.createTransfToolStripMenuItem.Click += new System.EventHandler(this.createTransfToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(396, 6);
            // 
            // miUpdateMinMax
            // 
            this.miUpdateMinMax.Name = "miUpdateMinMax";
            this.miUpdateMinMax.Size = new System.Drawing.Size(399, 22);
            this.miUpdateMinMax.Text = "Update Min, Max and Quantiles in Parameter File";
            this.miUpdateMinMax.Click += new System.EventHandler(this.miUpdateMinMax_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(396, 6);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(399, 22);
            this.toolStripMenuItem4.Text = "Create Min,Max Table for Data and Predictors";
            this.toolStripMenuItem4.Visible = false;
            // 
            // DropUnusedPredsToolStripMenuItem
            // 
            this.DropUnusedPredsToolStripMenuItem.Name = "DropUnusedPredsToolStripMenuItem";
            this.DropUnusedPredsToolStripMenuItem.Size = new System.Drawing.Size(399, 22);
            this.DropUnusedPredsToolStripMenuItem.Text = "Remove Unused Predictors (Zero Coefficients) From Predictor List";
            this.DropUnusedPredsToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(396, 6);
            this.toolStripSeparator4.Visible = false;
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.TestGridsMenuItem,
                this.toolStripSeparator10,
                this.ConvertSitePLUSSpeciesTabletoSiteBYSpeciesTable,
                this.toolStripSeparator12,
                this.convertDataToSitePairsPlusDistanceTablesToolStripMenuItem,
                this.joinSitePairsPlusDistanceTablesToNewFileToolStripMenuItem,
                this.toolStripSeparator9,
                this.generateGridPercentilesToolStripMenuItem});
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(399, 22);
            this.toolStripMenuItem7.Text = "GDM Pre-processing Tools";
            // 
            // TestGridsMenuItem
            // 
            this.TestGridsMenuItem.Name = "TestGridsMenuItem";
            this.TestGridsMenuItem.Size = new System.Drawing.Size(357, 22);
            this.TestGridsMenuItem.Text = "Test ESRI Binary Grids for Continuity";
            this.TestGridsMenuItem.Click += new System.EventHandler(this.TestGridsMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(354, 6);
            // 
            // ConvertSitePLUSSpeciesTabletoSiteBYSpeciesTable
            // 
            this.ConvertSitePLUSSpeciesTabletoSiteBYSpeciesTable.Name = "ConvertSitePLUSSpeciesTabletoSiteBYSpeciesTable";
            this.ConvertSitePLUSSpeciesTabletoSiteBYSpeciesTable.Size = new System.Drawing.Size(357, 22);
            this.ConvertSitePLUSSpeciesTabletoSiteBYSpeciesTable.Text = "Convert Site PLUS Species Table to Site BY Species Table";
            this.ConvertSitePLUSSpeciesTabletoSiteBYSpeciesTable.Visible = false;
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(354, 6);
            this.toolStripSeparator12.Visible = false;
            // 
            // convertDataToSitePairsPlusDistanceTablesToolStripMenuItem
            // 
            this.convertDataToSitePairsPlusDistanceTablesToolStripMenuItem.Name = "convertDataToSitePairsPlusDistanceTablesToolStripMenuItem";
            this.convertDataToSitePairsPlusDistanceTablesToolStripMenuItem.Size = new System.Drawing.Size(357, 22);
            this.convertDataToSitePairsPlusDistanceTablesToolStripMenuItem.Text = "Convert Data To Site Pairs Plus Distance Tables";
            this.convertDataToSitePairsPlusDistanceTablesToolStripMenuItem.Visible = false;
            // 
            // joinSitePairsPlusDistanceTablesToNewFileToolStripMenuItem
            // 
            this.joinSitePairsPlusDistanceTablesToNewFileToolStripMenuItem.Name = "joinSitePairsPlusDistanceTablesToNewFileToolStripMenuItem";
            this.joinSitePairsPlusDistanceTablesToNewFileToolStripMenuItem.Size = new System.Drawing.Size(357, 22);
            this.joinSitePairsPlusDistanceTablesToNewFileToolStripMenuItem.Text = "Join Site Pairs Plus Distance Tables To New File";
            this.joinSitePairsPlusDistanceTablesToNewFileToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(354, 6);
            this.toolStripSeparator9.Visible = false;
            // 
            // generateGridPercentilesToolStripMenuItem
            // 
            this.generateGridPercentilesToolStripMenuItem.Name = "generateGridPercentilesToolStripMenuItem";
            this.generateGridPercentilesToolStripMenuItem.Size = new System.Drawing.Size(357, 22);
            this.generateGridPercentilesToolStripMenuItem.Text = "Generate Grid Percentiles";
            this.generateGridPercentilesToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.doUnsupervisedClassificationToolStripMenuItem,
                this.toolStripSeparator16,
                this.miCreateTrainingTable,
                this.miClassifyFromTable,
                this.toolStripSeparator2,
                this.createDensityGridToolStripMenuItem,
                this.toolStripSeparator3,
                this.CreateJRTrainingToolStripMenuItem,
                this.miGetBestJRVals,
                this.CreateProbGridsFromExternalJRToolStripMenuItem});
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(399, 22);
            this.toolStripMenuItem5.Text = "GDM Post Modelling Tools";
            // 
            // doUnsupervisedClassificationToolStripMenuItem
            // 
            this.doUnsupervisedClassificationToolStripMenuItem.Name = "doUnsupervisedClassificationToolStripMenuItem";
            this.doUnsupervisedClassificationToolStripMenuItem.Size = new System.Drawing.Size(456, 22);
            this.doUnsupervisedClassificationToolStripMenuItem.Text = "Do Unsupervised Classification";
            this.doUnsupervisedClassificationToolStripMenuItem.Click += new System.EventHandler(this.doUnsupervisedClassificationToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(453, 6);
            // 
            // miCreateTrainingTable
            // 
            this.miCreateTrainingTable.Name = "miCreateTrainingTable";
            this.miCreateTrainingTable.Size = new System.Drawing.Size(456, 22);
            this.miCreateTrainingTable.Text = "Create Training Sample Table From Current GDM Model";
            this.miCreateTrainingTable.Click += new System.EventHandler(this.miCreateTrainingTable_Click);
            // 
            // miClassifyFromTable
            // 
            this.miClassifyFromTable.Name = "miClassifyFromTable";
            this.miClassifyFromTable.Size = new System.Drawing.Size(456, 22);
            this.miClassifyFromTable.Text = "Do Unsupervised Classification From Training Sample Table";
            this.miClassifyFromTable.Click += new System.EventHandler(this.miClassifyFromTable_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(453, 6);
            // 
            // createDensityGridToolStripMenuItem
            // 
            this.createDensityGridToolStripMenuItem.Name = "createDensityGridToolStripMenuItem";
            this.createDensityGridToolStripMenuItem.Size = new System.Drawing.Size(456, 22);
            this.createDensityGridToolStripMenuItem.Text = "Create Density Grid";
            this.createDensityGridToolStripMenuItem.Click += new System.EventHandler(this.createDensityGridToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(453, 6);
            // 
            // CreateJRTrainingToolStripMenuItem
            // 
            this.CreateJRTrainingToolStripMenuItem.Name = "CreateJRTrainingToolStripMenuItem";
            this.CreateJRTrainingToolStripMenuItem.Size = new System.Drawing.Size(456, 22);
            this.CreateJRTrainingToolStripMenuItem.Text = "Create Kernel Regression Training Table From Current GDM Model";
            this.CreateJRTrainingToolStripMenuItem.Click += new System.EventHandler(this.CreateJRTrainingToolStripMenuItem_Click);
            // 
            // miGetBestJRVals
            // 
            this.miGetBestJRVals.Name = "miGetBestJRVals";
            this.miGetBestJRVals.Size = new System.Drawing.Size(456, 22);
            this.miGetBestJRVals.Text = "Get Optimal Kernel Regression Parameters";
            this.miGetBestJRVals.Visible = false;
            this.miGetBestJRVals.Click += new System.EventHandler(this.miGetBestJRVals_Click);
            // 
            // CreateProbGridsFromExternalJRToolStripMenuItem
            // 
            this.CreateProbGridsFromExternalJRToolStripMenuItem.Name = "CreateProbGridsFromExternalJRToolStripMenuItem";
            this.CreateProbGridsFromExternalJRToolStripMenuItem.Size = new System.Drawing.Size(456, 22);
            this.CreateProbGridsFromExternalJRToolStripMenuItem.Text = "Create Unconstrained Probability Grids From Kernel Regression Training Table";
            this.CreateProbGridsFromExternalJRToolStripMenuItem.Click += new System.EventHandler(this.CreateProbGridsFromExternalJRToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.aboutToolStripMenuItem,
                this.documentationToolStripMenuItem,
                this.testPlatformToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // documentationToolStripMenuItem
            // 
            this.documentationToolStripMenuItem.Name = "documentationToolStripMenuItem";
            this.documentationToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.documentationToolStripMenuItem.Text = "Documentation";
            this.documentationToolStripMenuItem.Click += new System.EventHandler(this.documentationToolStripMenuItem_Click);
            // 
            // testPlatformToolStripMenuItem
            // 
            this.testPlatformToolStripMenuItem.Name = "testPlatformToolStripMenuItem";
            this.testPlatformToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.testPlatformToolStripMenuItem.Text = "Platform Information";
            this.testPlatformToolStripMenuItem.Click += new System.EventHandler(this.testPlatformToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.lbStatus);
            this.panel1.Controls.Add(this.btRun);
            this.panel1.Controls.Add(this.btExit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 576);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(692, 76);
            this.panel1.TabIndex = 6;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(120, 150, 120);
            this.progressBar1.Location = new System.Drawing.Point(11, 14);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(587, 23);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 12;
            // 
            // lbStatus
            // 
            this.lbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(8, 43);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(74, 13);
            this.lbStatus.TabIndex = 11;
            this.lbStatus.Text = "Status: Ready";
            // 
            // btRun
            // 
            this.btRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRun.Location = new System.Drawing.Point(604, 14);
            this.btRun.Name = "btRun";
            this.btRun.Size = new System.Drawing.Size(75, 23);
            this.btRun.TabIndex = 10;
            this.btRun.Text = "Run";
            this.btRun.UseVisualStyleBackColor = true;
            this.btRun.Click += new System.EventHandler(this.btRun_Click);
            // 
            // btExit
            // 
            this.btExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btExit.Location = new System.Drawing.Point(604, 43);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(75, 23);
            this.btExit.TabIndex = 1;
            this.btExit.Text = "Exit";
            this.btExit.UseVisualStyleBackColor = true;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // panelStep3
            // 
            this.panelStep3.BackColor = System.Drawing.Color.FromArgb(160, 190, 160);
            this.panelStep3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStep3.Controls.Add(this.cbHideUnusedPreds);
            this.panelStep3.Controls.Add(this.btInvert);
            this.panelStep3.Controls.Add(this.btSelectNone);
            this.panelStep3.Controls.Add(this.btSelectAll);
            this.panelStep3.Controls.Add(this.lvComposite);
            this.panelStep3.Controls.Add(this.lbSitePairs);
            this.panelStep3.Controls.Add(this.tbSitePairs);
            this.panelStep3.Controls.Add(this.lbTablePath);
            this.panelStep3.Controls.Add(this.btTablePath);
            this.panelStep3.Controls.Add(this.tbTablePath);
            this.panelStep3.Controls.Add(this.lbWorkspace);
            this.panelStep3.Controls.Add(this.btWSPath);
            this.panelStep3.Controls.Add(this.tbWSPath);
            this.panelStep3.Controls.Add(this.lbLoadTableData);
            this.panelStep3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep3.Location = new System.Drawing.Point(0, 0);
            this.panelStep3.Name = "panelStep3";
            this.panelStep3.Size = new System.Drawing.Size(684, 526);
            this.panelStep3.TabIndex = 7;
            // 
            // cbHideUnusedPreds
            // 
            this.cbHideUnusedPreds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbHideUnusedPreds.AutoSize = true;
            this.cbHideUnusedPreds.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbHideUnusedPreds.Location = new System.Drawing.Point(489, 494);
            this.cbHideUnusedPreds.Name = "cbHideUnusedPreds";
            this.cbHideUnusedPreds.Size = new System.Drawing.Size(135, 17);
            this.cbHideUnusedPreds.TabIndex = 22;
            this.cbHideUnusedPreds.Text = "Hide Unused Predictors";
            this.cbHideUnusedPreds.UseVisualStyleBackColor = true;
            this.cbHideUnusedPreds.Visible = false;
            this.cbHideUnusedPreds.CheckedChanged += new System.EventHandler(this.cbHideUnusedPreds_CheckedChanged);
            // 
            // btInvert
            // 
            this.btInvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btInvert.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btInvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btInvert.Location = new System.Drawing.Point(198, 491);
            this.btInvert.Name = "btInvert";
            this.btInvert.Size = new System.Drawing.Size(70, 21);
            this.btInvert.TabIndex = 21;
            this.btInvert.Text = "Invert Selection";
            this.btInvert.UseVisualStyleBackColor = false;
            this.btInvert.Click += new System.EventHandler(this.btInvert_Click);
            // 
            // btSelectNone
            // 
            this.btSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSelectNone.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btSelectNone.Location = new System.Drawing.Point(112, 491);
            this.btSelectNone.Name = "btSelectNone";
            this.btSelectNone.Size = new System.Drawing.Size(80, 21);
            this.btSelectNone.TabIndex = 20;
            this.btSelectNone.Text = "Select None";
            this.btSelectNone.UseVisualStyleBackColor = false;
            this.btSelectNone.Click += new System.EventHandler(this.btSelectNone_Click);
            // 
            // btSelectAll
            // 
            this.btSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSelectAll.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btSelectAll.Location = new System.Drawing.Point(37, 491);
            this.btSelectAll.Name = "btSelectAll";
            this.btSelectAll.Size = new System.Drawing.Size(69, 21);
            this.btSelectAll.TabIndex = 19;
            this.btSelectAll.Text = "Select All";
            this.btSelectAll.UseVisualStyleBackColor = false;
            this.btSelectAll.Click += new System.EventHandler(this.btSelectAll_Click);
            // 
            // lvComposite
            // 
            this.lvComposite.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lvComposite.BackColor = System.Drawing.Color.Linen;
            this.lvComposite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvComposite.CheckBoxes = true;
            this.lvComposite.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4});
            this.lvComposite.FullRowSelect = true;
            this.lvComposite.Location = new System.Drawing.Point(37, 225);
            this.lvComposite.MultiSelect = false;
            this.lvComposite.Name = "lvComposite";
            this.lvComposite.Size = new System.Drawing.Size(599, 259);
            this.lvComposite.TabIndex = 18;
            this.lvComposite.UseCompatibleStateImageBehavior = false;
            this.lvComposite.View = System.Windows.Forms.View.Details;
            this.lvComposite.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvComposite_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Predictor";
            this.columnHeader1.Width = 288;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Min.";
            this.columnHeader2.Width = 112;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Max.";
            this.columnHeader3.Width = 88;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Splines";
            this.columnHeader4.Width = 83;
            // 
            // lbSitePairs
            // 
            this.lbSitePairs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSitePairs.AutoSize = true;
            this.lbSitePairs.Location = new System.Drawing.Point(606, 184);
            this.lbSitePairs.Name = "lbSitePairs";
            this.lbSitePairs.Size = new System.Drawing.Size(51, 13);
            this.lbSitePairs.TabIndex = 17;
            this.lbSitePairs.Text = "Site Pairs";
            // 
            // tbSitePairs
            // 
            this.tbSitePairs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSitePairs.BackColor = System.Drawing.Color.Linen;
            this.tbSitePairs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSitePairs.Location = new System.Drawing.Point(516, 182);
            this.tbSitePairs.Name = "tbSitePairs";
            this.tbSitePairs.ReadOnly = true;
            this.tbSitePairs.Size = new System.Drawing.Size(88, 20);
            this.tbSitePairs.TabIndex = 16;
            this.tbSitePairs.Text = "0";
            this.tbSitePairs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbTablePath
            // 
            this.lbTablePath.AutoSize = true;
            this.lbTablePath.Location = new System.Drawing.Point(34, 160);
            this.lbTablePath.Name = "lbTablePath";
            this.lbTablePath.Size = new System.Drawing.Size(381, 26);
            this.lbTablePath.TabIndex = 15;
            this.lbTablePath.Text = "Composite Table Path...\r\nFormat:  Response,Weights,Xa,Ya,Xb,Yb,Pred1a,...,PredNa,Pred1b,...,PredNb.";
            // 
            // btTablePath
            // 
            this.btTablePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTablePath.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btTablePath.Image = ((System.Drawing.Image)(resources.GetObject("btTablePath.Image")));
            this.btTablePath.Location = new System.Drawing.Point(610, 132);
            this.btTablePath.Name = "btTablePath";
            this.btTablePath.Size = new System.Drawing.Size(26, 27);
            this.btTablePath.TabIndex = 14;
            this.btTablePath.UseVisualStyleBackColor = false;
            this.btTablePath.Click += new System.EventHandler(this.btTablePath_Click);
            // 
            // tbTablePath
            // 
            this.tbTablePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTablePath.BackColor = System.Drawing.Color.Linen;
            this.tbTablePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTablePath.Location = new System.Drawing.Point(37, 137);
            this.tbTablePath.Name = "tbTablePath";
            this.tbTablePath.Size = new System.Drawing.Size(567, 20);
            this.tbTablePath.TabIndex = 13;
            // 
            // lbWorkspace
            // 
            this.lbWorkspace.AutoSize = true;
            this.lbWorkspace.Location = new System.Drawing.Point(34, 98);
            this.lbWorkspace.Name = "lbWorkspace";
            this.lbWorkspace.Size = new System.Drawing.Size(96, 13);
            this.lbWorkspace.TabIndex = 12;
            this.lbWorkspace.Text = "Workspace Path...";
            // 
            // btWSPath
            // 
            this.btWSPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btWSPath.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btWSPath.Image = ((System.Drawing.Image)(resources.GetObject("btWSPath.Image")));
            this.btWSPath.Location = new System.Drawing.Point(610, 70);
            this.btWSPath.Name = "btWSPath";
            this.btWSPath.Size = new System.Drawing.Size(26, 27);
            this.btWSPath.TabIndex = 11;
            this.btWSPath.UseVisualStyleBackColor = false;
            this.btWSPath.Click += new System.EventHandler(this.btWSPath_Click);
            // 
            // tbWSPath
            // 
            this.tbWSPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tbWSPath.BackColor = System.Drawing.Color.Linen;
            this.tbWSPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWSPath.Location = new System.Drawing.Point(37, 75);
            this.tbWSPath.Name = "tbWSPath";
            this.tbWSPath.Size = new System.Drawing.Size(567, 20);
            this.tbWSPath.TabIndex = 10;
            // 
            // lbLoadTableData
            // 
            this.lbLoadTableData.AutoSize = true;
            this.lbLoadTableData.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLoadTableData.Location = new System.Drawing.Point(273, 21);
            this.lbLoadTableData.Name = "lbLoadTableData";
            this.lbLoadTableData.Size = new System.Drawing.Size(108, 24);
            this.lbLoadTableData.TabIndex = 1;
            this.lbLoadTableData.Text = "Run GDM...";
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(692, 552);
            this.tabControl1.TabIndex = 10;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage4.Controls.Add(this.panelStep1);
            this.tabPage4.Location = new System.Drawing.Point(4, 4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(684, 526);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "   Create Response,Weights and Site Table...   ";
            // 
            // panelStep1
            // 
            this.panelStep1.BackColor = System.Drawing.Color.FromArgb(160, 190, 160);
            this.panelStep1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStep1.Controls.Add(this.btTest);
            this.panelStep1.Controls.Add(this.btMask);
            this.panelStep1.Controls.Add(this.tbMask);
            this.panelStep1.Controls.Add(this.cbAggregate);
            this.panelStep1.Controls.Add(this.cbMask);
            this.panelStep1.Controls.Add(this.groupBox1);
            this.panelStep1.Controls.Add(this.label6);
            this.panelStep1.Controls.Add(this.btInputTable);
            this.panelStep1.Controls.Add(this.tbInputTable);
            this.panelStep1.Controls.Add(this.label7);
            this.panelStep1.Controls.Add(this.btCoreCompositeOut);
            this.panelStep1.Controls.Add(this.tbCoreCompositeOut);
            this.panelStep1.Controls.Add(this.groupBox2);
            this.panelStep1.Controls.Add(this.label10);
            this.panelStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep1.Location = new System.Drawing.Point(0, 0);
            this.panelStep1.Name = "panelStep1";
            this.panelStep1.Size = new System.Drawing.Size(684, 526);
            this.panelStep1.TabIndex = 10;
            // 
            // btTest
            // 
            this.btTest.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btTest.Location = new System.Drawing.Point(8, 14);
            this.btTest.Name = "btTest";
            this.btTest.Size = new System.Drawing.Size(45, 23);
            this.btTest.TabIndex = 27;
            this.btTest.Text = "Test";
            this.btTest.UseVisualStyleBackColor = false;
            this.btTest.Visible = false;
            this.btTest.Click += new System.EventHandler(this.btTest_Click);
            // 
            // btMask
            // 
            this.btMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btMask.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btMask.Enabled = false;
            this.btMask.Image = ((System.Drawing.Image)(resources.GetObject("btMask.Image")));
            this.btMask.Location = new System.Drawing.Point(636, 413);
            this.btMask.Name = "btMask";
            this.btMask.Size = new System.Drawing.Size(26, 27);
            this.btMask.TabIndex = 26;
            this.btMask.UseVisualStyleBackColor = false;
            this.btMask.Click += new System.EventHandler(this.btMask_Click);
            // 
            // tbMask
            // 
            this.tbMask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMask.BackColor = System.Drawing.Color.Linen;
            this.tbMask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMask.Enabled = false;
            this.tbMask.Location = new System.Drawing.Point(55, 418);
            this.tbMask.Name = "tbMask";
            this.tbMask.Size = new System.Drawing.Size(575, 20);
            this.tbMask.TabIndex = 25;
            // 
            // cbAggregate
            // 
            this.cbAggregate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbAggregate.AutoSize = true;
            this.cbAggregate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbAggregate.Location = new System.Drawing.Point(221, 395);
            this.cbAggregate.Name = "cbAggregate";
            this.cbAggregate.Size = new System.Drawing.Size(126, 17);
            this.cbAggregate.TabIndex = 24;
            this.cbAggregate.Text = "Aggregate to Centroid";
            this.cbAggregate.UseVisualStyleBackColor = true;
            this.cbAggregate.CheckedChanged += new System.EventHandler(this.cbAggregate_CheckedChanged);
            // 
            // cbMask
            // 
            this.cbMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbMask.AutoSize = true;
            this.cbMask.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbMask.Location = new System.Drawing.Point(55, 395);
            this.cbMask.Name = "cbMask";
            this.cbMask.Size = new System.Drawing.Size(142, 17);
            this.cbMask.TabIndex = 23;
            this.cbMask.Text = "Apply Grid Mask To Sites";
            this.cbMask.UseVisualStyleBackColor = true;
            this.cbMask.CheckedChanged += new System.EventHandler(this.cbMask_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.rbWeightNone);
            this.groupBox1.Controls.Add(this.rbWeightSqrtSum);
            this.groupBox1.Controls.Add(this.rbWeightSum);
            this.groupBox1.Location = new System.Drawing.Point(496, 102);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(134, 271);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Weighting:";
            // 
            // rbWeightNone
            // 
            this.rbWeightNone.AutoSize = true;
            this.rbWeightNone.Checked = true;
            this.rbWeightNone.Location = new System.Drawing.Point(15, 43);
            this.rbWeightNone.Name = "rbWeightNone";
            this.rbWeightNone.Size = new System.Drawing.Size(90, 17);
            this.rbWeightNone.TabIndex = 2;
            this.rbWeightNone.TabStop = true;
            this.rbWeightNone.Text = "No Weighting";
            this.rbWeightNone.UseVisualStyleBackColor = true;
            // 
            // rbWeightSqrtSum
            // 
            this.rbWeightSqrtSum.AutoSize = true;
            this.rbWeightSqrtSum.Enabled = false;
            this.rbWeightSqrtSum.Location = new System.Drawing.Point(15, 160);
            this.rbWeightSqrtSum.Name = "rbWeightSqrtSum";
            this.rbWeightSqrtSum.Size = new System.Drawing.Size(113, 30);
            this.rbWeightSqrtSum.TabIndex = 1;
            this.rbWeightSqrtSum.Text = "Weight by Square \r\n    Root of sum";
            this.rbWeightSqrtSum.UseVisualStyleBackColor = true;
            // 
            // rbWeightSum
            // 
            this.rbWeightSum.AutoSize = true;
            this.rbWeightSum.Enabled = false;
            this.rbWeightSum.Location = new System.Drawing.Point(15, 102);
            this.rbWeightSum.Name = "rbWeightSum";
            this.rbWeightSum.Size = new System.Drawing.Size(104, 17);
            this.rbWeightSum.TabIndex = 0;
            this.rbWeightSum.Text = "   Weight by sum";
            this.rbWeightSum.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(60, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Input Path:";
            // 
            // btInputTable
            // 
            this.btInputTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btInputTable.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btInputTable.Image = ((System.Drawing.Image)(resources.GetObject("btInputTable.Image")));
            this.btInputTable.Location = new System.Drawing.Point(636, 55);
            this.btInputTable.Name = "btInputTable";
            this.btInputTable.Size = new System.Drawing.Size(26, 27);
            this.btInputTable.TabIndex = 20;
            this.btInputTable.UseVisualStyleBackColor = false;
            this.btInputTable.Click += new System.EventHandler(this.btInputTable_Click);
            // 
            // tbInputTable
            // 
            this.tbInputTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tbInputTable.BackColor = System.Drawing.Color.Linen;
            this.tbInputTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbInputTable.Location = new System.Drawing.Point(55, 60);
            this.tbInputTable.Name = "tbInputTable";
            this.tbInputTable.Size = new System.Drawing.Size(575, 20);
            this.tbInputTable.TabIndex = 19;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(60, 464);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Output Path:";
            // 
            // btCoreCompositeOut
            // 
            this.btCoreCompositeOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCoreCompositeOut.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btCoreCompositeOut.Image = ((System.Drawing.Image)(resources.GetObject("btCoreCompositeOut.Image")));
            this.btCoreCompositeOut.Location = new System.Drawing.Point(636, 476);
            this.btCoreCompositeOut.Name = "btCoreCompositeOut";
            this.btCoreCompositeOut.Size = new System.Drawing.Size(26, 27);
            this.btCoreCompositeOut.TabIndex = 17;
            this.btCoreCompositeOut.UseVisualStyleBackColor = false;
            this.btCoreCompositeOut.Click += new System.EventHandler(this.btCoreCompositeOut_Click);
            // 
            // tbCoreCompositeOut
            // 
            this.tbCoreCompositeOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCoreCompositeOut.BackColor = System.Drawing.Color.Linen;
            this.tbCoreCompositeOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCoreCompositeOut.Location = new System.Drawing.Point(55, 480);
            this.tbCoreCompositeOut.Name = "tbCoreCompositeOut";
            this.tbCoreCompositeOut.Size = new System.Drawing.Size(575, 20);
            this.tbCoreCompositeOut.TabIndex = 16;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btStats);
            this.groupBox2.Controls.Add(this.cbAbundance);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.tbRichness);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.rbFromSiteBySpecies);
            this.groupBox2.Controls.Add(this.rbFromSitePlusSpecies);
            this.groupBox2.Controls.Add(this.rbFromComposite);
            this.groupBox2.Location = new System.Drawing.Point(55, 102);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(423, 271);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Input Type:";
            // 
            // btStats
            // 
            this.btStats.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btStats.Location = new System.Drawing.Point(311, 235);
            this.btStats.Name = "btStats";
            this.btStats.Size = new System.Drawing.Size(73, 20);
            this.btStats.TabIndex = 12;
            this.btStats.Text = "Show Stats.";
            this.btStats.UseVisualStyleBackColor = false;
            this.btStats.Click += new System.EventHandler(this.btStats_Click);
            // 
            // cbAbundance
            // 
            this.cbAbundance.AutoSize = true;
            this.cbAbundance.Enabled = false;
            this.cbAbundance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbAbundance.Location = new System.Drawing.Point(47, 134);
            this.cbAbundance.Name = "cbAbundance";
            this.cbAbundance.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbAbundance.Size = new System.Drawing.Size(125, 17);
            this.cbAbundance.TabIndex = 11;
            this.cbAbundance.Text = "---> Have Abundance";
            this.cbAbundance.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(80, 250);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(167, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "if data is Absence/Presence (0/1)";
            this.label8.Visible = false;
            // 
            // tbRichness
            // 
            this.tbRichness.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbRichness.Location = new System.Drawing.Point(277, 235);
            this.tbRichness.Name = "tbRichness";
            this.tbRichness.Size = new System.Drawing.Size(28, 20);
            this.tbRichness.TabIndex = 9;
            this.tbRichness.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(53, 237);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(224, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "---> Filtered by site richness count greater than";
            // 
            // rbFromSiteBySpecies
            // 
            this.rbFromSiteBySpecies.AutoSize = true;
            this.rbFromSiteBySpecies.Location = new System.Drawing.Point(25, 175);
            this.rbFromSiteBySpecies.Name = "rbFromSiteBySpecies";
            this.rbFromSiteBySpecies.Size = new System.Drawing.Size(348, 56);
            this.rbFromSiteBySpecies.TabIndex = 2;
            this.rbFromSiteBySpecies.Text = resources.GetString("rbFromSiteBySpecies.Text");
            this.rbFromSiteBySpecies.UseVisualStyleBackColor = true;
            this.rbFromSiteBySpecies.CheckedChanged += new System.EventHandler(this.rbFromSiteBySpecies_CheckedChanged);
            // 
            // rbFromSitePlusSpecies
            // 
            this.rbFromSitePlusSpecies.AutoSize = true;
            this.rbFromSitePlusSpecies.Location = new System.Drawing.Point(25, 100);
            this.rbFromSitePlusSpecies.Name = "rbFromSitePlusSpecies";
            this.rbFromSitePlusSpecies.Size = new System.Drawing.Size(322, 30);
            this.rbFromSitePlusSpecies.TabIndex = 1;
            this.rbFromSitePlusSpecies.Text = "Create from a Site Plus Species table plus optional Abundance.\r\n        (X,Y,Species_Code,Optional Abundance).\r\n";
            this.rbFromSitePlusSpecies.UseVisualStyleBackColor = true;
            this.rbFromSitePlusSpecies.CheckedChanged += new System.EventHandler(this.rbFromSitePlusSpecies_CheckedChanged);
            // 
            // rbFromComposite
            // 
            this.rbFromComposite.AutoSize = true;
            this.rbFromComposite.Checked = true;
            this.rbFromComposite.Location = new System.Drawing.Point(25, 20);
            this.rbFromComposite.Name = "rbFromComposite";
            this.rbFromComposite.Size = new System.Drawing.Size(309, 43);
            this.rbFromComposite.TabIndex = 0;
            this.rbFromComposite.TabStop = true;
            this.rbFromComposite.Text = "Create from an existing GDM composite table.\r\n        (All predictor data will be removed).\r\n        (Only Response,Weights,X0,Y0,X1,Y1 will be retained).\r\n";
            this.rbFromComposite.UseVisualStyleBackColor = true;
            this.rbFromComposite.CheckedChanged += new System.EventHandler(this.rbFromComposite_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(224, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(227, 24);
            this.label10.TabIndex = 2;
            this.label10.Text = "Create Core GDM Table...";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.panel3);
            this.tabPage5.Location = new System.Drawing.Point(4, 4);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(684, 526);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "                  Add Predictors To Table...                  ";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(160, 190, 160);
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.btPredDown);
            this.panel3.Controls.Add(this.btPredUp);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.btPredTableOut);
            this.panel3.Controls.Add(this.tbPredTableOut);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.btCoreTableIn);
            this.panel3.Controls.Add(this.tbCoreTableIn);
            this.panel3.Controls.Add(this.btAddCategorical);
            this.panel3.Controls.Add(this.btAddCov);
            this.panel3.Controls.Add(this.btAddGrid);
            this.panel3.Controls.Add(this.btRemove);
            this.panel3.Controls.Add(this.lvPredictors);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(684, 526);
            this.panel3.TabIndex = 9;
            // 
            // btPredDown
            // 
            this.btPredDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPredDown.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btPredDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btPredDown.BackgroundImage")));
            this.btPredDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btPredDown.Location = new System.Drawing.Point(628, 162);
            this.btPredDown.Name = "btPredDown";
            this.btPredDown.Size = new System.Drawing.Size(27, 23);
            this.btPredDown.TabIndex = 23;
            this.btPredDown.UseVisualStyleBackColor = false;
            this.btPredDown.Click += new System.EventHandler(this.btPredDown_Click);
            // 
            // btPredUp
            // 
            this.btPredUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPredUp.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btPredUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btPredUp.BackgroundImage")));
            this.btPredUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btPredUp.Location = new System.Drawing.Point(628, 133);
            this.btPredUp.Name = "btPredUp";
            this.btPredUp.Size = new System.Drawing.Size(27, 23);
            this.btPredUp.TabIndex = 22;
            this.btPredUp.UseVisualStyleBackColor = false;
            this.btPredUp.Click += new System.EventHandler(this.btPredUp_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 499);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Output Path:";
            // 
            // btPredTableOut
            // 
            this.btPredTableOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPredTableOut.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btPredTableOut.Image = ((System.Drawing.Image)(resources.GetObject("btPredTableOut.Image")));
            this.btPredTableOut.Location = new System.Drawing.Point(628, 471);
            this.btPredTableOut.Name = "btPredTableOut";
            this.btPredTableOut.Size = new System.Drawing.Size(26, 27);
            this.btPredTableOut.TabIndex = 20;
            this.btPredTableOut.UseVisualStyleBackColor = false;
            this.btPredTableOut.Click += new System.EventHandler(this.btPredTableOut_Click);
            // 
            // tbPredTableOut
            // 
            this.tbPredTableOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPredTableOut.BackColor = System.Drawing.Color.Linen;
            this.tbPredTableOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPredTableOut.Location = new System.Drawing.Point(25, 476);
            this.tbPredTableOut.Name = "tbPredTableOut";
            this.tbPredTableOut.Size = new System.Drawing.Size(597, 20);
            this.tbPredTableOut.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(290, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Input Table Path...Format:  Response,Weights,X0,Y0,X0,Y0";
            // 
            // btCoreTableIn
            // 
            this.btCoreTableIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCoreTableIn.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btCoreTableIn.Image = ((System.Drawing.Image)(resources.GetObject("btCoreTableIn.Image")));
            this.btCoreTableIn.Location = new System.Drawing.Point(628, 50);
            this.btCoreTableIn.Name = "btCoreTableIn";
            this.btCoreTableIn.Size = new System.Drawing.Size(26, 27);
            this.btCoreTableIn.TabIndex = 17;
            this.btCoreTableIn.UseVisualStyleBackColor = false;
            this.btCoreTableIn.Click += new System.EventHandler(this.btCoreTableIn_Click);
            // 
            // tbCoreTableIn
            // 
            this.tbCoreTableIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCoreTableIn.BackColor = System.Drawing.Color.Linen;
            this.tbCoreTableIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCoreTableIn.Location = new System.Drawing.Point(27, 55);
            this.tbCoreTableIn.Name = "tbCoreTableIn";
            this.tbCoreTableIn.Size = new System.Drawing.Size(595, 20);
            this.tbCoreTableIn.TabIndex = 16;
            // 
            // btAddCategorical
            // 
            this.btAddCategorical.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAddCategorical.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btAddCategorical.Location = new System.Drawing.Point(315, 438);
            this.btAddCategorical.Name = "btAddCategorical";
            this.btAddCategorical.Size = new System.Drawing.Size(119, 23);
            this.btAddCategorical.TabIndex = 7;
            this.btAddCategorical.Text = "Add Categorical Pred.";
            this.btAddCategorical.UseVisualStyleBackColor = false;
            this.btAddCategorical.Click += new System.EventHandler(this.btAddCategorical_Click);
            // 
            // btAddCov
            // 
            this.btAddCov.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAddCov.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btAddCov.Location = new System.Drawing.Point(198, 438);
            this.btAddCov.Name = "btAddCov";
            this.btAddCov.Size = new System.Drawing.Size(111, 23);
            this.btAddCov.TabIndex = 6;
            this.btAddCov.Text = "Add Covariate Pred.";
            this.btAddCov.UseVisualStyleBackColor = false;
            this.btAddCov.Click += new System.EventHandler(this.btAddCov_Click);
            // 
            // btAddGrid
            // 
            this.btAddGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAddGrid.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btAddGrid.Location = new System.Drawing.Point(104, 438);
            this.btAddGrid.Name = "btAddGrid";
            this.btAddGrid.Size = new System.Drawing.Size(88, 23);
            this.btAddGrid.TabIndex = 5;
            this.btAddGrid.Text = "Add Grid Pred.\r\n\r\n";
            this.btAddGrid.UseVisualStyleBackColor = false;
            this.btAddGrid.Click += new System.EventHandler(this.btAddGrid_Click);
            // 
            // btRemove
            // 
            this.btRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRemove.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btRemove.Location = new System.Drawing.Point(440, 438);
            this.btRemove.Name = "btRemove";
            this.btRemove.Size = new System.Drawing.Size(101, 23);
            this.btRemove.TabIndex = 4;
            this.btRemove.Text = "Remove Selected";
            this.btRemove.UseVisualStyleBackColor = false;
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // lvPredictors
            // 
            this.lvPredictors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPredictors.BackColor = System.Drawing.Color.Linen;
            this.lvPredictors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvPredictors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader5,
                this.columnHeader7,
                this.columnHeader6});
            this.lvPredictors.FullRowSelect = true;
            this.lvPredictors.HideSelection = false;
            this.lvPredictors.Location = new System.Drawing.Point(26, 106);
            this.lvPredictors.Name = "lvPredictors";
            this.lvPredictors.Size = new System.Drawing.Size(596, 315);
            this.lvPredictors.TabIndex = 3;
            this.lvPredictors.UseCompatibleStateImageBehavior = false;
            this.lvPredictors.View = System.Windows.Forms.View.Details;
            this.lvPredictors.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvPredictors_ColumnClick);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Predictor Name";
            this.columnHeader5.Width = 100;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Predictor Type";
            this.columnHeader7.Width = 100;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Predictor Path";
            this.columnHeader6.Width = 421;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(164, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(311, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "Add Predictor Data To GDM Table...";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panelStep3);
            this.tabPage3.Location = new System.Drawing.Point(4, 4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(684, 526);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "                  Run GDM Model...              ";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "openFileDialog2";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 652);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.MinimumSize = new System.Drawing.Size(700, 680);
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generalised Dissimilarity Modeller (GDM)";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelStep3.ResumeLayout(false);
            this.panelStep3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panelStep1.ResumeLayout(false);
            this.panelStep1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
