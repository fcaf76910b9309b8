/*
 * Shows one grid row per statistic, with name, ID and limits in the first four columns and results
 * from column 4 on. Every public change first copies the incoming StatsConfigItem objects on the
 * calling thread, then applies them inside RunOnUI, so _stats and the grid rows change together
 * and stay index-parallel. SetCurrentResults matches its lists to rows purely by position. The
 * graph list is replaced and read under the lock object passed in, and the context menu is rebuilt
 * each time it opens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GoHMI
{
    /// <summary>
    /// Table of the running statistics, one row per attached stat, in the order of RunStats'
    /// config list. RunStats keeps the rows in step with its list and writes the results with
    /// SetCurrentResults from its calculation thread. The context menu of a row adds that
    /// measurement to one of RunStats' graphs (the graph list is shared under RunStats' lock).
    /// </summary>
    public class ShowStats : UserControl
    {
        #region member variables
        /// <summary>
        /// This order is the column order, 18 columns in all. FillRow fills indices 0 to 3 and
        /// SetCurrentResults fills the rest.
        /// </summary>
        private static readonly string[] ColumnNames = { "Name", "Meas-ID", "Min limit", "Max limit",
            "Average", "Minimum", "Maximum", "Range", "Std dev", "Count", "Valid count",
            "Count avg/std dev", "Valid count avg/std dev", "Pass", "Fail", "Warn", "Invalid", "Overflow" };
        /// <summary>
        /// This is the index of "Average". The 14 result cells written from here reach the last
        /// column, 17.
        /// </summary>
        private const int FirstResultColumn = 4;

        private DataGridView _grid;
        private ContextMenuStrip _menu;
        private object _lockGraphList;
        private List<ShowStatsGraph> _graphList = new List<ShowStatsGraph>();
        /// <summary>Copies of the stats, index-parallel to the rows.</summary>
        private List<StatsConfigItem> _stats = new List<StatsConfigItem>();
        #endregion

        #region constructors
        public ShowStats(Control parent, DockStyle dock, object lockGraphList)
        {
            // Without a shared lock, a private object is used, so the lock only orders this
            // control's own accesses.
            _lockGraphList = lockGraphList ?? new object();
            _grid = new DataGridView();
            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.RowHeadersVisible = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The column name drops the spaces, so "Min limit" becomes "MinLimit", while the
            // header keeps the text as shown.
            foreach (string name in ColumnNames) { _grid.Columns.Add(name.Replace(" ", ""), name); }
            _menu = new ContextMenuStrip();
            // The items are built on every opening from the current row and graph list.
            _menu.Opening += Menu_Opening;
            _grid.ContextMenuStrip = _menu;
            Controls.Add(_grid);
            Name = "ShowStats";
            Dock = dock;
            if (parent != null) { parent.Controls.Add(this); }
        }
        #endregion

        #region member functions
        /// <summary>Runs the action on the UI thread once a window exists, else at once.</summary>
        private void RunOnUI(Action action)
        {
            // Updates that arrive after disposal are dropped.
            if (IsDisposed) { return; }
            // BeginInvoke only posts the action and returns, so the calculation thread does not
            // wait for the grid.
            if (InvokeRequired) { BeginInvoke(action); }
            else { action(); }
        }

        private static StatsConfigItem Copy(StatsConfigItem stat)
        {
            StatsConfigItem item = new StatsConfigItem();
            // A new item is filled through AssignFrom, so _stats holds its own objects rather than
            // the caller's references.
            item.AssignFrom(stat);
            return item;
        }

        /// <summary>Name, ID and limits of the row; the results are emptied.</summary>
        private void FillRow(int index)
        {
            StatsConfigItem stat = _stats[index];
            DataGridViewRow row = _grid.Rows[index];
            // An empty name falls back to the ID; for example, MeasID 7 shows "ID_7".
            row.Cells[0].Value = stat.Name.Length > 0 ? stat.Name : "ID_" + stat.MeasID.ToString();
            row.Cells[1].Value = stat.MeasID.ToString();
            // Limits from the sensor are shown once UpdateGocatorLimits brings them.
            bool limits = stat.LimitType == Types.LimitConfig.lc_UserValues;
            // Other limit types leave both cells empty. User limits show three decimals, so 2.5
            // becomes "2.500".
            row.Cells[2].Value = limits ? stat.UserLimitMin.ToString("F3") : "";
            row.Cells[3].Value = limits ? stat.UserLimitMax.ToString("F3") : "";
            // A new or replaced row does not keep results that belonged to the previous stat.
            ClearResults(index);
        }

        private void ClearResults(int index)
        {
            for (int c = FirstResultColumn; c < ColumnNames.Length; c++) { _grid.Rows[index].Cells[c].Value = ""; }
        }

        public void SetConfigList(List<StatsConfigItem> configList)
        {
            // The snapshot is taken before posting. A null list gives no rows, which is how
            // RemoveAllStats empties the grid.
            List<StatsConfigItem> copies = new List<StatsConfigItem>();
            if (configList != null) { foreach (StatsConfigItem stat in configList) { copies.Add(Copy(stat)); } }
            RunOnUI(() =>
            {
                // The list is swapped before the rows are rebuilt, because FillRow reads _stats by
                // index.
                _stats = copies;
                _grid.Rows.Clear();
                for (int i = 0; i < _stats.Count; i++) { _grid.Rows.Add(); FillRow(i); }
            });
        }

        public void AttachStat(StatsConfigItem stat) { InsertStat(-1, stat); }

        /// <summary>Index -1 appends.</summary>
        public void InsertStat(int index, StatsConfigItem stat)
        {
            StatsConfigItem item = Copy(stat);
            RunOnUI(() =>
            {
                // Any out-of-range index appends; with 3 rows, an index of 5 or -1 inserts at 3.
                int i = (index < 0 || index > _stats.Count) ? _stats.Count : index;
                _stats.Insert(i, item);
                // Inserting the row at the same position as the stat keeps the grid and _stats
                // aligned.
                _grid.Rows.Insert(i, 1);
                FillRow(i);
            });
        }

        public void SetStat(int index, StatsConfigItem stat)
        {
            StatsConfigItem item = Copy(stat);
            RunOnUI(() =>
            {
                // The index is checked when the action runs, against the list as it is then, and
                // an invalid one is ignored.
                if (index < 0 || index >= _stats.Count) { return; }
                _stats[index] = item;
                FillRow(index);
            });
        }

        public void RemoveAtStat(int index)
        {
            RunOnUI(() =>
            {
                if (index < 0 || index >= _stats.Count) { return; }
                _stats.RemoveAt(index);
                // Removing the same index from both keeps the rows aligned with _stats.
                _grid.Rows.RemoveAt(index);
            });
        }

        public void RemoveAllStats() { SetConfigList(null); }

        /// <summary>Empties the result columns.</summary>
        public void ResetStats()
        {
            RunOnUI(() => { for (int i = 0; i < _stats.Count; i++) { ClearResults(i); } });
        }

        public void UpdateGraphList(List<ShowStatsGraph> graphList)
        {
            // The same lock is taken by Menu_Opening and ShowInGraph, so they never see the
            // reference change mid-use.
            lock (_lockGraphList)
            {
                _graphList = graphList;
            }
        }

        /// <summary>Shows the sensor's decision limits in the rows of measID that take them from the sensor.</summary>
        public void UpdateGocatorLimits(int measID, double min, double max)
        {
            RunOnUI(() =>
            {
                for (int i = 0; i < _stats.Count; i++)
                {
                    // Every row with this ID that takes its limits from the sensor is updated,
                    // while rows with user limits keep their own values.
                    if (_stats[i].MeasID == measID && _stats[i].LimitType == Types.LimitConfig.lc_Gocator)
                    {
                        _grid.Rows[i].Cells[2].Value = min.ToString("F3");
                        _grid.Rows[i].Cells[3].Value = max.ToString("F3");
                    }
                }
            });
        }

        /// <summary>
        /// Writes the results (lists indexed like the rows). A statistic that the stat does not
        /// calculate stays empty; without a valid value it shows "NAN", as in the CSV export.
        /// </summary>
        public void SetCurrentResults(List<long> totalCounts, List<long> totalCountsStdDev, List<long> validCounts, List<long> validCountsAvgStdDev,
                                      List<long> passCounts, List<long> failCounts, List<long> warnCounts, List<long> invalidCounts, List<long> overflowCounts,
                                      List<double> averages, List<double> mins, List<double> maxs, List<double> ranges, List<double> stdDevs)
        {
            RunOnUI(() =>
            {
                // The loop is bounded by the stat count and by totalCounts. Every other list must
                // reach the same index.
                for (int i = 0; i < _stats.Count && i < totalCounts.Count; i++)
                {
                    StatsConfigItem s = _stats[i];
                    // With no valid value, every calculated value column shows "NAN", while the
                    // count columns still show their numbers.
                    bool valid = validCounts[i] > 0;
                    // The entries follow ColumnNames from "Average" onward; pass, fail, warn,
                    // invalid and overflow stay empty when their flag is off.
                    object[] cells = {
                        Result(s.CalcAverage, valid, averages[i], "F3"), Result(s.CalcMinimum, valid, mins[i], "F3"),
                        Result(s.CalcMaximum, valid, maxs[i], "F3"), Result(s.CalcRange, valid, ranges[i], "F3"),
                        Result(s.CalcStdDev, valid, stdDevs[i], "F4"),
                        totalCounts[i].ToString(), validCounts[i].ToString(), totalCountsStdDev[i].ToString(), validCountsAvgStdDev[i].ToString(),
                        s.CalcPass ? passCounts[i].ToString() : "", s.CalcFail ? failCounts[i].ToString() : "",
                        s.CalcWarn ? warnCounts[i].ToString() : "", s.CalcInvalid ? invalidCounts[i].ToString() : "",
                        s.CalcOverflow ? overflowCounts[i].ToString() : "" };
                    // Entry c lands in column 4 + c, so the std dev at entry 4 goes to column 8.
                    for (int c = 0; c < cells.Length; c++) { _grid.Rows[i].Cells[FirstResultColumn + c].Value = cells[c]; }
                }
            });
        }

        private static string Result(bool calculated, bool valid, double value, string format)
        {
            // For example, a value that is calculated and valid, 1.23456 with "F3", gives "1.235";
            // calculated but not valid gives "NAN"; not calculated gives an empty cell.
            if (!calculated) { return ""; }
            return valid ? value.ToString(format) : "NAN";
        }

        /// <summary>One entry per graph: "Show in graph n" adds the measurement of the clicked row.</summary>
        private void Menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _menu.Items.Clear();
            // With no current cell, row is -1, which cancels the menu below.
            int row = _grid.CurrentCell != null ? _grid.CurrentCell.RowIndex : -1;
            lock (_lockGraphList)
            {
                // Cancelling keeps an empty menu from opening when there is no row or no graph.
                if (row < 0 || row >= _stats.Count || _graphList == null || _graphList.Count == 0) { e.Cancel = true; return; }
                for (int g = 0; g < _graphList.Count; g++)
                {
                    // The index is copied so that each handler captures its own graph number
                    // rather than the loop variable.
                    int graphIndex = g;
                    // The stat is read from _stats when the item is clicked, using the row chosen
                    // at opening.
                    _menu.Items.Add("Show in graph " + (g + 1).ToString(), null, (s, a) => ShowInGraph(graphIndex, _stats[row]));
                }
            }
        }

        private void ShowInGraph(int graphIndex, StatsConfigItem stat)
        {
            lock (_lockGraphList)
            {
                // The graph list can be replaced between opening the menu and the click, so the
                // index is checked again.
                if (_graphList == null || graphIndex >= _graphList.Count) { return; }
                bool limits = stat.LimitType != Types.LimitConfig.lc_None;
                // The four true flags turn on the average, std dev, minimum and maximum lines. The
                // limit values passed are the user limits for every limit type except lc_None, and
                // AddStat ignores an ID the graph already shows.
                _graphList[graphIndex].AddStat(stat.MeasID, true, true, true, true, limits, stat.UserLimitMin, stat.UserLimitMax);
            }
        }
        #endregion
    }
}
