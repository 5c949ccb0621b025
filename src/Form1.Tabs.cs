/*
 * Drives the main form's tabs for three steps: building a core site-pair table, extracting grid
 * predictors into a table, and fitting GDM from a parameter file. Changing tab sets ViewState, and
 * btRun_Click picks a validate method and then a Perform method from it. The Perform methods call
 * library routines with UpdateProgress as the progress callback. Picking a composite table reads
 * it several times: once to count rows, once for the geographic distance range and once per
 * predictor. Those passes fill lvComposite and the parallel PredStates and Quantiles arrays, which
 * the bin editor reads and updates by row index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using GDM;

namespace GDM_Modeller
{
	public partial class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Reacts only when the button becomes checked, not when it is cleared. Site-by-species
        /// input takes a richness value and can show frequency stats, so those controls are
        /// enabled; the abundance checkbox is disabled because abundance is detected from the data
        /// instead (see IsSxSDataFloatingPoint).
        /// </summary>
        private void rbFromSiteBySpecies_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbFromSiteBySpecies.Checked)
            {
                InputType = inputType.itSiteBySpec;
                tbRichness.Enabled = true;
                cbAbundance.Enabled = false;
                btStats.Enabled = true;
                rbWeightSum.Enabled = rbWeightSqrtSum.Enabled = true;
            }
        }

        /// <summary>
        /// Builds a histogram of site richness from a site-by-species CSV: the key is the row's
        /// score and the value is how many rows have that score. The first two columns of each row
        /// are skipped and the rest are summed as integers, so the row "a,b,1,0,1,1" scores 3.
        /// </summary>
        private SortedDictionary<int,int> GetSxSCounts(string sFile)
        {
            SortedDictionary<int, int> mySD = new SortedDictionary<int, int>();
            int nInd = 0, nCount = 0, nScore = 0;

            // The progress value counts up by one every 100 rows and wraps from 100 back to 1, so
            // it shows activity rather than a true percentage.
            UpdateProgress("Extracting SXS richness scores...", 0);

            using (StreamReader sr = new StreamReader(sFile))
            {
                // The first line is the header and is read only to skip it.
                string sLine = sr.ReadLine();
                while (!sr.EndOfStream)
                {
                    if (0 == (++nCount % 100))
                    {
                        if (++nInd > 100) nInd = 1;

                        UpdateProgress("Extracting SXS richness scores...", nInd);
                    }

                    sLine = sr.ReadLine();

                    // Splitting on '\n' as well as ',' covers a stray newline character, although
                    // ReadLine already removes line endings.
                    string[] tmp = sLine.Split(",\n".ToCharArray());

                    nScore = 0;
                    for (int n = 2; n < tmp.Length; n++)
                    {
                        // Convert.ToInt32 throws on a decimal or empty cell, so callers first
                        // check with IsSxSDataFloatingPoint, as btStats_Click does.
                        nScore = nScore + Convert.ToInt32(tmp[n]);
                    }
                    // A SortedDictionary value can't be incremented in place through TryGetValue,
                    // so an existing count is removed and added back one higher: a second row
                    // scoring 3 turns {3:1} into {3:2}.
                    if (mySD.ContainsKey(nScore))
                    {
                        int nVal = 0;

                        if (mySD.TryGetValue(nScore, out nVal))
                        {
                            mySD.Remove(nScore);
                            mySD.Add(nScore, ++nVal);
                        }
                    }
                    else
                    {
                        mySD.Add(nScore, 1);
                    }
                }
            }

            UpdateProgress("Ready", 0);

            return mySD;
        }


        /// <summary>
        /// Returns true as soon as any data cell after the first two columns holds a '.', and false
        /// if none does. The header is skipped. The result picks between the abundance and
        /// presence/absence code paths.
        /// </summary>
        private bool IsSxSDataFloatingPoint(string sFile)
        {
            StreamReader sr = new StreamReader(sFile);
            string sLine = sr.ReadLine();
            while (!sr.EndOfStream)
            {
                sLine = sr.ReadLine();

                string[] tmp = sLine.Split(",\n".ToCharArray());


                for (int n = 2; n < tmp.Length; n++)
                {
                    if (tmp[n].Contains("."))
                    {
                        sr.Close();
                        return true;
                    }
                }
            }
            sr.Close();
            return false;
        }


        /// <summary>
        /// Shows the richness frequency window for the input table. Nothing happens if the path
        /// doesn't exist.
        /// </summary>
        private void btStats_Click(object sender, System.EventArgs e)
        {
            if (File.Exists(tbInputTable.Text))
            {

                // The counts come from integer sums, so tables with decimal cells are refused here
                // before GetSxSCounts could throw on them.
                if (IsSxSDataFloatingPoint(tbInputTable.Text))
                {
                    MessageBox.Show("Can only show frequencies for Non-Abundance Data", "INFO");
                    return;
                }

                SxSStats myStats = new SxSStats(tbInputTable.Text);
                SortedDictionary<int, int> mySD = GetSxSCounts(tbInputTable.Text);
                myStats.Populate(mySD);
                myStats.Show();
            }
        }
        /// <summary>
        /// The mask path box and its browse button follow the checkbox. Aggregation needs a mask,
        /// so clearing the mask also clears the aggregate option.
        /// </summary>
        private void cbMask_CheckedChanged(object sender, System.EventArgs e)
        {
            tbMask.Enabled = btMask.Enabled = cbMask.Checked;
            
            if (!cbMask.Checked) 
                cbAggregate.Checked = false;
        }
        /// <summary>
        /// Picks a single .flt grid to use as the mask; the chosen path is only stored in tbMask.
        /// </summary>
        private void btMask_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Title = "Select ESRI Grid Predictors";
            openFileDialog1.Multiselect = false;
            openFileDialog1.Filter = "ESRI Binary Export Grids (*.flt) | *.flt";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.FileName = "*.flt";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                tbMask.Text = openFileDialog1.FileName;
            }     
        }
        /// <summary>
        /// Picks the input core table for the predictor-extraction step. The title lists the column
        /// layout the table is expected to have.
        /// </summary>
        private void btCoreTableIn_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "Open GDM Core Table File (Response,Weights,X0,Y0,X1,Y1)";
            openFileDialog1.Filter = "Comma delimited Text (*.csv)| *.csv";
            openFileDialog1.FilterIndex = 1;
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                tbCoreTableIn.Text = openFileDialog1.FileName;
                this.Refresh();
            }
        }
        /// <summary>
        /// Picks the output path for the extraction step. PerformAddPredictors later writes its
        /// .par file next to this path.
        /// </summary>
        private void btPredTableOut_Click(object sender, System.EventArgs e)
        {
            saveFileDialog1.Title = "Save GDM Composite Data Table";
            saveFileDialog1.Filter = "GDM Composite Data Files (*.csv) | *.csv";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.FileName = "aaPredOut.csv";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                tbPredTableOut.Text = saveFileDialog1.FileName;
            }
        }
        /// <summary>
        /// Adds each chosen .flt file as a row in lvPredictors with three columns: file name
        /// without extension, the kind "Grid Predictor", and the full path.
        /// </summary>
        private void btAddGrid_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Title = "Select ESRI Grid Predictors";
            openFileDialog1.Multiselect = true;
            openFileDialog1.Filter = "ESRI Binary Export Grids (*.flt) | *.flt";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.FileName = "*.flt";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                ListViewItem item;
                foreach (string sFile in openFileDialog1.FileNames)
                {
                    item = new ListViewItem(Path.GetFileNameWithoutExtension(sFile));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, "Grid Predictor"));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, sFile));
                    lvPredictors.Items.Add(item);
                }
            }
        }
        /// <summary>
        /// Same as btAddGrid_Click, but the rows are marked "Covariate Predictor".
        /// </summary>
        private void btAddCov_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Title = "Select ESRI Grid Covariate Predictors";
            openFileDialog1.Multiselect = true;
            openFileDialog1.Filter = "ESRI Binary Export Grids (*.flt) | *.flt";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.FileName = "*.flt";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                ListViewItem item;
                foreach (string sFile in openFileDialog1.FileNames)
                {
                    item = new ListViewItem(Path.GetFileNameWithoutExtension(sFile));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, "Covariate Predictor"));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, sFile));
                    lvPredictors.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Multiselect is off, so the loop runs at most once. A categorical grid also needs a CSV
        /// lookup table, picked in a second dialog. If that dialog is cancelled no row is added.
        /// Otherwise the path column holds both paths joined by '+', as "grid.flt+lookup.csv".
        /// </summary>
        private void btAddCategorical_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Title = "Select ESRI Categorical Grid Predictors";
            openFileDialog1.Multiselect = false;
            openFileDialog1.Filter = "ESRI Binary Export Grids (*.flt) | *.flt";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.FileName = "*.flt";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                ListViewItem item;
                foreach (string sFile in openFileDialog1.FileNames)
                {
                    openFileDialog2.Title = "Select Lookup Table for Categorical Grid Predictor";
                    openFileDialog2.Multiselect = false;
                    openFileDialog2.Filter = "Comma Delimited Files (*.csv) | *.csv";
                    openFileDialog2.FilterIndex = 1;
                    openFileDialog2.FileName = "*.csv";
                    if (DialogResult.OK == openFileDialog2.ShowDialog())
                    {
                        item = new ListViewItem(Path.GetFileNameWithoutExtension(sFile));
                        item.SubItems.Add(new ListViewItem.ListViewSubItem(item, "Categorical Predictor"));
                        item.SubItems.Add(new ListViewItem.ListViewSubItem(item, sFile + "+" + openFileDialog2.FileName));
                        lvPredictors.Items.Add(item);
                    }
                }
            }
        }
        /// <summary>
        /// Removes every selected predictor row; does nothing when nothing is selected.
        /// </summary>
        private void btRemove_Click(object sender, System.EventArgs e)
        {
            if (lvPredictors.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in lvPredictors.SelectedItems)
                {
                    lvPredictors.Items.Remove(item);
                }
            }
        }
        /// <summary>
        /// Moves only the first selected row up by one. The row is cloned, removed and reinserted
        /// one place higher, then reselected and scrolled into view. The top row (index 0) stays
        /// put, and focus still returns to the list.
        /// </summary>
        private void btPredUp_Click(object sender, System.EventArgs e)
        {
            if (lvPredictors.SelectedItems.Count > 0)
            {
                int i = lvPredictors.SelectedItems[0].Index;
                if (i > 0 && i < lvPredictors.Items.Count)
                {
                    ListViewItem item = (ListViewItem)lvPredictors.Items[i].Clone();
                    lvPredictors.Items.RemoveAt(i);
                    lvPredictors.Items.Insert(i - 1, item);
                    item.Selected = true;
                    item.EnsureVisible();
                    lvPredictors.Select();
                }
                else
                {
                    lvPredictors.Select();
                }
            }
        }
        /// <summary>
        /// Mirror of btPredUp_Click: the first selected row moves down one place unless it is
        /// already last, checked by i &lt; Count - 1.
        /// </summary>
        private void btPredDown_Click(object sender, System.EventArgs e)
        {
            if (lvPredictors.SelectedItems.Count > 0)
            {
                int i = lvPredictors.SelectedItems[0].Index;
                if (i < lvPredictors.Items.Count - 1)
                {
                    ListViewItem item = (ListViewItem)lvPredictors.Items[i].Clone();
                    lvPredictors.Items.RemoveAt(i);
                    lvPredictors.Items.Insert(i + 1, item);
                    item.Selected = true;
                    item.EnsureVisible();
                    lvPredictors.Select();
                }
                else
                {
                    lvPredictors.Select();
                }
            }
        }

        /// <summary>
        /// Each column's Tag holds its sort direction: 0 means the next click sorts with
        /// ListViewItemComparerStd, 1 means it sorts with ListViewItemComparerRev. The Tag flips
        /// after each sort, so clicking the same column again reverses the order.
        /// </summary>
        private void lvPredictors_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if ((int)lvPredictors.Columns[e.Column].Tag == 0)
            {
                // Set the ListViewItemSorter property to a new ListViewItemComparer
                // object. Setting this property immediately sorts the 
                // ListView using the ListViewItemComparer object.
                this.lvPredictors.ListViewItemSorter = new ListViewItemComparerStd(e.Column);
            }
            else
            {
                // The cast above needs every column's Tag to be already set to a boxed int.
                this.lvPredictors.ListViewItemSorter = new ListViewItemComparerRev(e.Column);
            }

            // Sorting happens once here. Clearing the sorter afterwards keeps the list from
            // re-sorting items added later by the Add buttons, so new predictors go to the end in
            // the order they are added.
            this.lvPredictors.Sort();
            // Reset the ListViewItemSorter.
            this.lvPredictors.ListViewItemSorter = null;

            if ((int)lvPredictors.Columns[e.Column].Tag == 0)
            {
                lvPredictors.Columns[e.Column].Tag = 1;
            }
            else
            {
                lvPredictors.Columns[e.Column].Tag = 0;
            }
        }
        /// <summary>
        /// Sets the workspace folder. btTablePath_Click and the parameter-save dialogs start from
        /// this folder.
        /// </summary>
        private void btWSPath_Click(object sender, System.EventArgs e)
        {
            if (DialogResult.OK == this.folderBrowserDialog1.ShowDialog())
            {
                this.tbWSPath.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }
        /// <summary>
        /// Picks the composite table for the Run GDM tab, starting in the workspace folder, then
        /// fills the site-pair count and the predictor list from it.
        /// </summary>
        private void btTablePath_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "Open GDM Composite Table File";
            openFileDialog1.Filter = "Comma delimited Text (*.csv)| *.csv";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.InitialDirectory = tbWSPath.Text;
            openFileDialog1.FileName = "*.csv";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                // Refresh repaints the form before the long scans start, so it isn't shown with
                // the dialog's area still unpainted.
                tbTablePath.Text = openFileDialog1.FileName;

                // make certain we have refreshed the whole display
                this.Refresh();

                System.Windows.Forms.Cursor saveCursor;
                saveCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                // Counting the rows and min/max scans read the whole table, which can take a
                // while. The wait cursor is restored even if one of them throws.
                try
                {
                    this.NumTableRows = CountCompositeTableRows(tbTablePath.Text);
                    this.tbSitePairs.Text = NumTableRows.ToString();
                    UpdatePredictorListView(openFileDialog1.FileName);
                }
                finally
                {
                    this.Cursor = saveCursor;
                }
            }
        }

        /// <summary>
        /// Rebuilds lvComposite from the composite table. Row 0 is always geographic distance and
        /// is unchecked by default. Rows 1..nCount are the predictors in header order and are
        /// checked by default. PredStates and Quantiles are sized nCount + 1, so their indices
        /// match the list rows; lvComposite_MouseDoubleClick depends on that match.
        /// </summary>
        private void UpdatePredictorListView(string sPath)
        {
            lvComposite.Items.Clear();
            int nCount;

            nCount = GetNumPreds(sPath);
            
            // Every row starts in predState.psData, meaning its range comes from the data min/max.
            // Quantiles entries stay null until the bin editor supplies user-defined values.
            PredStates = new predState[nCount + 1];
            Quantiles = new double[nCount + 1][];
       
            double dMin = double.MaxValue;
            double dMax = double.MinValue;
           
            int nSC;

            // GEOGRAPHIC DISTANCE
            ListViewItem item = new ListViewItem();
            item.Checked = false;
            item.Text = "Geographic Distance";
            // The fourth column holds the spline count; every row starts at 3.
            nSC = 3;
            dMin = double.MaxValue;
            dMax = double.MinValue;

            // extract geographic distances
            GetGeographicMinMax(sPath, out dMin, out dMax, new FPtr(UpdateProgress));

            item.SubItems.Add(dMin.ToString());
            item.SubItems.Add(dMax.ToString());
            item.SubItems.Add(nSC.ToString());
            lvComposite.Items.Add(item);
            PredStates[0] = predState.psData;

            
            // PREDICTORS
            for (int i = 1; i <= nCount; i++)
            {
                item = new ListViewItem();
                item.Checked = true;
                // GetPredName and GetPredictorMinMax each reopen the file, so every predictor
                // costs a full read of the table.
                item.Text = GetPredName(sPath, i);
                nSC = 3;
                dMin = double.MaxValue;
                dMax = double.MinValue;

                GetPredictorMinMax(sPath, item.Text, i, nCount, out dMin, out dMax,new FPtr(UpdateProgress));

                item.SubItems.Add(dMin.ToString());
                item.SubItems.Add(dMax.ToString());
                item.SubItems.Add(nSC.ToString());
                lvComposite.Items.Add(item);
                PredStates[i] = predState.psData;
            }
        }

        /// <summary>
        /// Reads only the header line and returns the name of predictor Index (1-based) from its
        /// first occurrence, just after the LEADING_COLUMNS fixed columns. With Index 1 that is
        /// column LEADING_COLUMNS.
        /// </summary>
        private string GetPredName(string sPath, int Index)
        {
            StreamReader reader = new StreamReader(sPath);
            string sBuf = reader.ReadLine();
            reader.Close();
            string[] tmp = sBuf.Split(",\n".ToCharArray());
            string s = tmp[LEADING_COLUMNS + Index - 1];
            return s;
        }

        /// <summary>
        /// The header holds LEADING_COLUMNS fixed columns followed by each predictor twice: a block
        /// for the first site, then a block for the second. With 4 predictors the header has
        /// LEADING_COLUMNS + 8 columns, and (8) / 2 gives 4. Integer division drops an odd extra
        /// column.
        /// </summary>
        private int GetNumPreds(string sPath)
        {
            StreamReader reader = new StreamReader(sPath);
            string sBuf = reader.ReadLine();
            reader.Close();
            string[] tmp = sBuf.Split(",\n".ToCharArray());

            return (tmp.GetLength(0) - LEADING_COLUMNS) / 2;
        }



        /// <summary>
        /// Scans every data row and returns the smallest and largest value of predictor nIndex over
        /// both sites of the pair. Its first-site column is nIndex - 1 + LEADING_COLUMNS, and its
        /// second-site column is nPreds further on. With nIndex 2 and nPreds 4 these are
        /// LEADING_COLUMNS + 1 and LEADING_COLUMNS + 5. If the table has no data rows, the outputs
        /// stay at double.MaxValue and double.MinValue.
        /// </summary>
        private void GetPredictorMinMax(string sTable, string Name, int nIndex, int nPreds, out double dMin, out double dMax, FPtr fptr)
        {
            dMin = double.MaxValue;
            dMax = double.MinValue;
            double dVal;
            int nCount = 0, nInd = 0;

            fptr("Extracting Min,Max Values From " + Name, 0);

            using (StreamReader reader = new StreamReader(sTable))
            {
                string sBuf = reader.ReadLine();
                while (!reader.EndOfStream)
                {
                    ++nInd;
                    // Progress advances every 10000 rows and wraps from 100 back to 1.
                    if (0 == (nInd % 10000))
                    {
                        if (++nCount > 100) nCount = 1;

                        fptr("Extracting Min,Max Values From " + Name, nCount);
                    }

                    sBuf = reader.ReadLine();
                    string[] tmp = sBuf.Split(",\n".ToCharArray());
                    dVal = Convert.ToDouble(tmp[nIndex - 1 + LEADING_COLUMNS]);
                    if (dVal < dMin) dMin = dVal;
                    if (dVal > dMax) dMax = dVal;
                    dVal = Convert.ToDouble(tmp[nIndex - 1 + LEADING_COLUMNS + nPreds]);
                    if (dVal < dMin) dMin = dVal;
                    if (dVal > dMax) dMax = dVal;
                }

            }

            fptr("Ready...", 0);
        }

        /// <summary>
        /// Returns the range of straight-line distance between the two sites of every pair,
        /// sqrt(dx² + dy²) using the X0/Y0/X1/Y1 columns. A pair at (0,0) and (3,4) gives 5. The
        /// coordinates are treated as planar, so the distance is in the grid's coordinate units.
        /// </summary>
        private void GetGeographicMinMax(string sTable, out double dMin, out double dMax, FPtr fptr)
        {
            dMin = double.MaxValue;
            dMax = double.MinValue;
            int nCount = 0, nInd = 0;

            fptr("Extracting Min and Max Geographic Distance Values From Data...", 0);

            using (StreamReader reader = new StreamReader(sTable))
            {
                string sBuf = reader.ReadLine();
                // The running min and max are kept in locals and copied to the out parameters only
                // after the loop ends.
                double dMinTmp = double.MaxValue;
                double dMaxTmp = double.MinValue;
                while (!reader.EndOfStream)
                {
                    ++nInd;
                    if (0 == (nInd % 10000))
                    {
                        if (++nCount > 100) nCount = 1;

                        fptr("Extracting Min and Max Geographic Distance Values From Data...", nCount);
                    }

                    sBuf = reader.ReadLine();
                    string[] tmp = sBuf.Split(",\n".ToCharArray());
                    double x0 = Convert.ToDouble(tmp[X0_COL]);
                    double y0 = Convert.ToDouble(tmp[Y0_COL]);
                    double x1 = Convert.ToDouble(tmp[X1_COL]);
                    double y1 = Convert.ToDouble(tmp[Y1_COL]);

                    double dx = Math.Abs(x1 - x0);
                    double dy = Math.Abs(y1 - y0);
                    double dGeogDist = Math.Sqrt(dx * dx + dy * dy);

                    if (dGeogDist < dMinTmp) dMinTmp = dGeogDist;
                    if (dGeogDist > dMaxTmp) dMaxTmp = dGeogDist;
                }

                // 99 is the highest value UpdateProgress still shows, so the bar appears almost
                // full before "Ready..." resets it.
                fptr("Extracting Min and Max Geographic Distance Values From Data...", 99);
                dMin = dMinTmp;
                dMax = dMaxTmp;
            }

            fptr("Ready...", 0);
        }

        /// <summary>
        /// Saves the current settings to a chosen parameter file, suggested as NewParams.txt in the
        /// workspace. The path is kept in ParameterFilePath, which the bin editor receives.
        /// </summary>
        private void saveToParamToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            saveFileDialog1.Title = "Save GDM parameters";
            saveFileDialog1.Filter = "GDM Parameter Files (*.txt) | *.txt";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.FileName = tbWSPath.Text + "\\NewParams.txt";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                this.Refresh();
                ParameterFilePath = saveFileDialog1.FileName;
                SaveGDMParameters(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Opens the bin editor for the double-clicked row. The row's index in the list is also its
        /// index into PredStates and Quantiles.
        /// </summary>
        private void lvComposite_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Toggle checked property
            ((ListView)sender).SelectedItems[0].Checked = !((ListView)sender).SelectedItems[0].Checked;

            // The double-click also flips the row's checkbox (the line above). That happens before
            // the editor opens and is not undone if the editor is cancelled.
            int nIndex = ((ListView)sender).SelectedIndices[0];
            EditForm1 frmBinEditor;

            // CHECK TO MAKE CERTAN WE ARE USING THE USER DEFINED QUANTS NOT DERIVED QUANT
            
            if (PredStates[((ListView)sender).SelectedIndices[0]] == predState.psUser)
            {
                // We use different set of arguments to BinEditor1 if the predictor has user defined Quantiles
                frmBinEditor = new EditForm1(ParameterFilePath,
                                                      ((ListView)sender).SelectedIndices[0],
                                                      ((ListView)sender).SelectedItems[0].Text,
                                                      Quantiles[nIndex],
                    // nSCount is ustilised to pass the nMaxQuantileBins
                                                      Convert.ToInt32(((ListView)sender).SelectedItems[0].SubItems[3].Text),
                                                      new FPtr(UpdateProgress)
                                                     );
            }
            else 
            {
            // For data-derived or default ranges, the editor gets the row's min, max and spline
            // count parsed back from the list text. The text must still parse as numbers, which
            // holds for values this form wrote itself.
            frmBinEditor = new EditForm1(ParameterFilePath,
                                                  ((ListView)sender).SelectedIndices[0],
                                                  ((ListView)sender).SelectedItems[0].Text,
                                                  Convert.ToDouble(((ListView)sender).SelectedItems[0].SubItems[1].Text),
                                                  Convert.ToDouble(((ListView)sender).SelectedItems[0].SubItems[2].Text),
                                                  Convert.ToInt32(((ListView)sender).SelectedItems[0].SubItems[3].Text),
                                                  PredStates[nIndex], new FPtr(UpdateProgress)
                                                 );
            }
            // If the editor is cancelled, the state, quantiles and list text are all left
            // unchanged.
            if (DialogResult.OK == frmBinEditor.ShowDialog())
            {
                // The editor can switch a row between user-defined and derived quantiles, so the
                // new state is stored first and then decides which results to display.
                PredStates[nIndex] = frmBinEditor.GetPredState;

                if (PredStates[nIndex] != predState.psUser)
                {
                    ((ListView)sender).SelectedItems[0].SubItems[1].Text = frmBinEditor.GetMinQuant.ToString();
                    ((ListView)sender).SelectedItems[0].SubItems[2].Text = frmBinEditor.GetMaxQuant.ToString();
                    ((ListView)sender).SelectedItems[0].SubItems[3].Text = frmBinEditor.GetSplineCount.ToString();
                }
                else
                {
                    // For user-defined quantiles the editor's array is kept. The list then shows
                    // its first entry as the minimum and entry GetSplineCount - 1 as the maximum:
                    // with 4 splines these are Quantiles[n][0] and Quantiles[n][3].
                    Quantiles[nIndex] = frmBinEditor.GetUserDefinedQuants;
                    ((ListView)sender).SelectedItems[0].SubItems[1].Text = Quantiles[nIndex][0].ToString();
                    ((ListView)sender).SelectedItems[0].SubItems[2].Text = Quantiles[nIndex][frmBinEditor.GetSplineCount - 1].ToString();
                    ((ListView)sender).SelectedItems[0].SubItems[3].Text = frmBinEditor.GetSplineCount.ToString();
                }
            }
        }

        /// <summary>
        /// Checks every row, including the geographic distance row.
        /// </summary>
        private void btSelectAll_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem li in lvComposite.Items)
            {
                li.Checked = true;
            }
        }

        /// <summary>
        /// Unchecks every row.
        /// </summary>
        private void btSelectNone_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem li in lvComposite.Items)
            {
                li.Checked = false;
            }
        }

        /// <summary>
        /// Flips each row's checkbox.
        /// </summary>
        private void btInvert_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem li in lvComposite.Items)
            {
                li.Checked = !li.Checked;
            }
        }

        /// <summary>
        /// Maps the tab index to the ViewState that btRun_Click dispatches on. The parameter-file
        /// menu items are enabled only on the Run GDM tab (index 2). Other indices leave the state
        /// unchanged.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int indx = ((TabControl)sender).SelectedIndex;

            switch (indx)
            {
                case 0: // Create Core
                    this.ViewState = viewState.vsCreateCore;
                    this.loadParameterFileToolStripMenuItem.Enabled = this.saveToParamToolStripMenuItem.Enabled = false;
                    break;
                case 1: // Extract Predictors
                    this.ViewState = viewState.vsAddPred;
                    this.loadParameterFileToolStripMenuItem.Enabled = this.saveToParamToolStripMenuItem.Enabled = false;
                    break;
                case 2: // Run GDM
                    this.ViewState = viewState.vsRunGDM;
                    this.loadParameterFileToolStripMenuItem.Enabled = this.saveToParamToolStripMenuItem.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// One Run button serves all three tabs. Each branch validates its inputs first, and
        /// nothing runs if validation fails. The wait cursor is restored at the end, but an
        /// exception from a Perform method would skip that restore because there is no try/finally
        /// here.
        /// </summary>
        private void btRun_Click(object sender, System.EventArgs e)
        {
            // change the mouse cursor to wait cursor
            System.Windows.Forms.Cursor saveCursor;
            saveCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            if (this.ViewState == viewState.vsCreateCore)
            {
                if (ValidateCreateCoreParams())
                {
                    DateTime dtStart, dtFinish;
                    dtStart = System.DateTime.Now;
                    bool status = PerformCreateCoreTable();
                    dtFinish = System.DateTime.Now;
                    TimeSpan ts = (dtFinish - dtStart);
                    // Runs under 2 minutes are shown in seconds: 95 s gives Minutes 1 × 60 +
                    // Seconds 35 = 95. Longer runs are truncated to whole minutes, so 150 s shows
                    // as 2 minutes.
                    string sTime;
                    // Runs of 2 minutes or more are shown as whole minutes.
                    if (ts.TotalMinutes < 2) sTime = "Created Table " + System.IO.Path.GetFileName(this.tbCoreCompositeOut.Text) + " in " + ((dtFinish - dtStart).Minutes * 60 + (dtFinish - dtStart).Seconds).ToString() + " seconds.";
                    else sTime = "Created Table " + System.IO.Path.GetFileName(this.tbCoreCompositeOut.Text) + " in " + ((int)(dtFinish - dtStart).TotalMinutes).ToString() + " minutes.";

                    if (status)
                        MessageBox.Show("Successful " + sTime, "Perform Create Core Table");
                    else MessageBox.Show("Unsuccessful " + sTime, "Perform Create Core Table");
                }
            }
            else if (this.ViewState == viewState.vsAddPred)
            {
                if (ValidateAddPredParams()) PerformAddPredictors();
            }
            else if (this.ViewState == viewState.vsRunGDM)
            {
                if (ValidateRunGDMParams()) PerformGDMOperation();
            }

            this.Cursor = saveCursor;
        }

        /// <summary>
        /// Requires an existing input table and an output path of at least 3 characters. A mask
        /// grid file must exist only when masking is on.
        /// </summary>
        private bool ValidateCreateCoreParams()
        {
            if(!File.Exists(tbInputTable.Text)) 
            {
                MessageBox.Show("Input Table Path Does NOT Exist", "ERROR");
                return false;
            }
            if( tbCoreCompositeOut.Text.Length < 3 )
            {
                MessageBox.Show("Invalid Output File Path", "ERROR");
                return false;
            }
            if(this.cbMask.Checked )
            {
                if(!File.Exists(tbMask.Text))
                {
                    MessageBox.Show("Mask Grid Path Does NOT Exist", "ERROR");
                    return false;               
                }
            }
            return true;
        }

        /// <summary>
        /// Same checks for the extraction step: the input core table must exist and the output path
        /// must have at least 3 characters.
        /// </summary>
        private bool ValidateAddPredParams()
        {
            if (!File.Exists( tbCoreTableIn.Text)) 
            {
                MessageBox.Show("Input Table Path Does NOT Exist", "ERROR");
                return false;
            }
            if (tbPredTableOut.Text.Length < 3)
            {
                MessageBox.Show("Invalid Output File Path", "ERROR");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires an existing workspace folder and composite table; the parameter file is chosen
        /// later in PerformGDMOperation.
        /// </summary>
        private bool ValidateRunGDMParams()
        {
            if( !Directory.Exists(tbWSPath.Text))
            {
                MessageBox.Show("Workspace Path Does NOT Exist", "ERROR");
                return false;
            }
            if (!File.Exists(tbTablePath.Text)) 
            {
                MessageBox.Show("Composite Input Table Path Does NOT Exist", "ERROR");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks where to save the parameter file and returns without doing anything if the dialog
        /// is cancelled. Otherwise it saves the settings, puts the path in the window title, fits
        /// the model from that file and reports the elapsed time as a raw TimeSpan.
        /// </summary>
        private void PerformGDMOperation()
        {
            FPtr fAllowCancel = new FPtr(this.UpdateProgress);

            if (Directory.Exists(tbWSPath.Text))
            {
                Directory.CreateDirectory(tbWSPath.Text);
            }
            
            saveFileDialog1.Title = "Save GDM parameters";
            saveFileDialog1.Filter = "GDM Parameter Files (*.txt) | *.txt";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.InitialDirectory = tbWSPath.Text;
            saveFileDialog1.FileName = tbWSPath.Text + "\\NewParams.txt";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                ParameterFilePath = saveFileDialog1.FileName;
            }
            else return;
            SaveGDMParameters(ParameterFilePath);
            this.Text = "Generalised Dissimilarity Modeller (GDM)<" + ParameterFilePath + ">";
            this.Refresh();

            DateTime dtStart, dtFinish;
            dtStart = System.DateTime.Now;
            // false here is passed straight to the library fit call. UpdateProgress, passed as the
            // callback, always returns true.
            bool bStatus = GDM_FitFromParamFile(ParameterFilePath,false,fAllowCancel);
            if (false == bStatus)
            {
                MessageBox.Show("GDM_FitFromParamFile Failed", "Run GDM");
            }
            dtFinish = System.DateTime.Now;
            MessageBox.Show((dtFinish - dtStart).ToString());
        }

        /// <summary>
        /// Chooses one of three table builders from the input-type radio button, and for each uses
        /// a masked variant if masking is on. Every failure shows a message and returns false, and
        /// success sets the status label. If no radio button is checked, nothing is built and true
        /// is returned.
        /// </summary>
        private bool PerformCreateCoreTable()
        {
            FPtr fAllowCancel = new FPtr(this.UpdateProgress);

            if (this.rbFromComposite.Checked)
            {
                if (this.cbMask.Checked == true)
                {
                    bool status = CreateMaskedCompositeFromComposite(tbInputTable.Text, tbMask.Text, tbCoreCompositeOut.Text, cbAggregate.Checked, fAllowCancel);
                    if (!status)
                    {
                        MessageBox.Show("CreateMaskedCompositeFromComposite Failed", "Run GDM");
                        return false;
                    }
                }
                else
                {
                    bool status = CreateCompositeFromComposite(tbInputTable.Text, tbCoreCompositeOut.Text, fAllowCancel);
                    if (!status)
                    {
                        MessageBox.Show("CreateCompositeFromComposite Failed", "Run GDM");
                        return false;
                    }
                }
            }
            else if (this.rbFromSitePlusSpecies.Checked)
            {
                if (this.cbMask.Checked == true)
                {
                    bool status = CreateCompositeFromMaskedSitePlusSpecies(tbInputTable.Text, tbMask.Text, tbCoreCompositeOut.Text, cbAggregate.Checked, cbAbundance.Checked, GetWeightingType(), fAllowCancel);
                    if (!status)
                    {
                        MessageBox.Show("CreateCompositeFromSitePlusSpecies Failed", "Run GDM");
                        return false;
                    }
                }
                else
                {
                    bool status = CreateCompositeFromSitePlusSpecies(tbInputTable.Text, tbCoreCompositeOut.Text, cbAbundance.Checked, GetWeightingType(), fAllowCancel);
                    if (!status)
                    {
                        MessageBox.Show("CreateCompositeFromSitePlusSpecies Failed", "Run GDM");
                        return false;
                    }
                }
            }
            else if (this.rbFromSiteBySpecies.Checked)
            {
                if (this.cbMask.Checked == true)
                {

                    // Masking a site-by-species table writes a temporary tmpSxS.csv in the output
                    // folder, and the composite is built from that file. The delete below is
                    // reached only when both steps succeed, because each failure returns first.
                    string sTmpSxS = Path.GetDirectoryName(tbCoreCompositeOut.Text) + "\\tmpSxS.csv";

                    bool status = MaskSiteBySpeciesTable(tbInputTable.Text, sTmpSxS, tbMask.Text, cbAggregate.Checked, fAllowCancel);
                    if (!status)
                    {
                        MessageBox.Show("MaskSiteBySpeciesTable Failed", "Run GDM");
                        return false;
                    }

                    // Tables with decimals take the abundance build, which ignores the richness
                    // box.
                    if (IsSxSDataFloatingPoint(sTmpSxS))
                    {
                        status = CreateCompositeFromSiteBySpeciesAbundance(sTmpSxS, tbCoreCompositeOut.Text, this.GetWeightingType(), fAllowCancel);
                        if (!status)
                        {
                            MessageBox.Show("CreateCompositeFromSiteBySpeciesAbundance Failed", "Run GDM");
                            return false;
                        }
                    }
                    else
                    {
                        // Convert.ToInt32 throws if the richness box doesn't hold an integer;
                        // nothing on this path checks it first.
                        status = CreateCompositeFromSiteBySpecies(sTmpSxS, tbCoreCompositeOut.Text, Convert.ToInt32(tbRichness.Text), this.GetWeightingType(), fAllowCancel);
                        if (!status)
                        {
                            MessageBox.Show("CreateCompositeFromSiteBySpecies Failed", "Run GDM");
                            return false;
                        }
                    }

                    if (File.Exists(sTmpSxS)) File.Delete(sTmpSxS);
                }
                else
                {
                    if (IsSxSDataFloatingPoint(tbInputTable.Text))
                    {
                        bool status = CreateCompositeFromSiteBySpeciesAbundance(tbInputTable.Text, tbCoreCompositeOut.Text, this.GetWeightingType(), fAllowCancel);
                        if (!status)
                        {
                            MessageBox.Show("CreateCompositeFromSiteBySpeciesAbundance Failed", "Run GDM");
                            return false;
                        }
                    }
                    else
                    {
                        bool status = CreateCompositeFromSiteBySpecies(tbInputTable.Text, tbCoreCompositeOut.Text, Convert.ToInt32(tbRichness.Text), this.GetWeightingType(), fAllowCancel);
                        if (!status)
                        {
                            MessageBox.Show("CreateCompositeFromSiteBySpecies Failed", "Run GDM");
                            return false;
                        }
                    }
                }
            }
            lbStatus.Text = "Ready...";
            return true;
        }

        /// <summary>
        /// Writes a .par parameter file with the same path as the output table but a .par
        /// extension, then hands its path to ExtractPredictors. The timing message is built the
        /// same way as in btRun_Click.
        /// </summary>
        private void PerformAddPredictors()
        {
            FPtr fAllowCancel = new FPtr(this.UpdateProgress);

            bool status;
            string sPath = Path.ChangeExtension(tbPredTableOut.Text, ".par");
            WriteParameterFileForAddPreds(sPath);

            DateTime dtStart, dtFinish;
            dtStart = System.DateTime.Now;
            status = ExtractPredictors(sPath, false, fAllowCancel);
            dtFinish = System.DateTime.Now;
            TimeSpan ts = (dtFinish - dtStart);
            string sTime;
            if (ts.TotalMinutes < 2) sTime = "Extract Predictors in " + ((dtFinish - dtStart).Minutes * 60 + (dtFinish - dtStart).Seconds).ToString() + " seconds.";
            else sTime = "Extract Predictors in " + ((int)(dtFinish - dtStart).TotalMinutes).ToString() + " minutes.";
            if (status)
                MessageBox.Show(sTime, "INFO");
            else MessageBox.Show("Failed to " + sTime, "INFO");
        }

        private void btExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Progress callback for all long loops and library calls. A value of 100 or more changes
        /// nothing. Otherwise it sets the bar and status text, then calls Application.DoEvents so
        /// the form repaints while the work runs on the UI thread. It always returns true, so the
        /// callback never asks the caller to stop.
        /// </summary>
        private bool UpdateProgress(string s, int n)
        {
            if (n < 100) 
            {
                this.progressBar1.Value = n;
                this.lbStatus.Text = s;
                this.lbStatus.Refresh();
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Counts the data lines after the header, which is the number of site pairs. Progress is
        /// reported when the count is a multiple of 50000, starting at 0, and wraps from 100 back
        /// to 1.
        /// </summary>
        private int CountCompositeTableRows(string sPath)
        {
            int nCount = 0;
            StreamReader sr = new StreamReader(sPath);
            string sBuf = sr.ReadLine();

            int nInd = 0;
            while (sr.EndOfStream == false)
            {
                if (nCount % 50000 == 0)
                {
                    if (++nInd > 100) nInd = 1;

                    this.UpdateProgress("Counting Site Pairs in Composite Data...", nInd);
                }
                // Blank lines are counted too, because every line read adds one.
                sBuf = sr.ReadLine();
                ++nCount;
            }

            // 99 shows the bar almost full before the reset to "Ready...".
            this.UpdateProgress("Counting Site Pairs in Composite Data...", 99);
            sr.Close();
            this.UpdateProgress("Ready...", 0);

            return nCount;
        }
	}
}
