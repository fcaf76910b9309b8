/*
 * Keeps a bounded history of measurement values for one counter, each with a decision code at the
 * same index, and turns it into running statistics: sum, average, min, max, range, sample standard
 * deviation, and pass, fail, warn, invalid and overflow counts. Configuration comes from a
 * StatsConfigItem (constructor or SetConfig) or from explicit flags. AttachValues then appends
 * batches, Calculate folds the entries not yet processed into the results, and the Get methods
 * copy results or stored values out. A cursor into the value list records how far Calculate has
 * got, so each entry is counted once, and trimming the oldest entries moves the cursor back. Apart
 * from ClearAll, ClearValues and the SetConfig overloads, the public methods take a shared lock
 * with a one-second timeout and return false on timeout or exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using scCs = System.Collections.Specialized;
using sdCol = System.Collections;
using sdcGen = System.Collections.Generic;
using sdCon = System.Configuration;
using sdData = System.Data;
using sdDia = System.Diagnostics;
using sdDra2 = System.Drawing.Drawing2D;
using sdDra = System.Drawing;
using sdGlo = System.Globalization;
using sdIo = System.IO;
using sdIo4 = System.IO.Ports;
using sdReg = System.Reflection;
using sdTas = System.Threading.Tasks;
using sdRes = System.Resources;
using sdRun = System.Runtime.InteropServices;
using sdThre = System.Threading;
using sdWf = System.Windows.Forms;
using sdXml = System.Xml;
using sysTe = System.Text;
using sysTim = System.Timers;


namespace GoHMI {
    /// <summary>
    /// Class implements all specific data that describes a counter. 
    /// </summary>
    public class StatsCalcItem {
        // Entscheidungen
        private const int DecisionValid = 0;
        /// <summary>
        /// Decision codes stored per value. Only DecisionValid entries feed sum, min, max, the
        /// limit checks and the standard deviation. Invalid and overflow entries only raise their
        /// own counters. Not-present entries raise no result counter and only count toward the
        /// scanned total.
        /// </summary>
        private const int DecisionInvalid = 1;
        private const int DecisionOverflow = 2;
        private const int DecisionNotPresent = 3;

        /// <summary>
        /// Guards the lists and results across threads. Each locking method uses Monitor.TryEnter
        /// with a 1000 ms timeout instead of waiting without limit, and exits only when the lock
        /// was actually acquired.
        /// </summary>
        private object _accessLock;

        /// <summary>
        /// Upper bound on stored entries; AttachValues drops the oldest entries beyond it. The
        /// configuring constructor clamps it to the Constants range, while the default constructor
        /// keeps 5,000,000.
        /// </summary>
        private int _maxValueCount = 5000000;

        // calculation related variables
        private int _lastCalcCount;                 // last total count
        /// <summary>
        /// _lastCalcCount grows by every entry that Calculate scans, whatever its decision.
        /// _lastCalcCount_AvgStdDev is the index in _values of the next entry not yet processed;
        /// Calculate moves it to _values.Count, and trimming old entries moves it back.
        /// </summary>
        private int _lastCalcCount_AvgStdDev;       // last total count for AvgStdDev (without not present)
        /// <summary>
        /// _values and _decisions are appended, trimmed and cleared together and kept the same
        /// length, so index ii in one belongs to index ii in the other.
        /// </summary>
        private List<double> _values;
        /// <summary>
        /// Stamp of the last attached batch; Calculate only works when it is greater than
        /// _lastStampTimeCalc, the stamp of the batch last processed. Example: processed stamp 10.0
        /// and a new batch stamped 12.5 triggers a run, while a batch stamped 9.0 is stored but not
        /// calculated until a later-stamped batch arrives.
        /// </summary>
        private double _lastStampTime;
        private double _lastStampTimeCalc;
        /// <summary>
        /// Frame index of the last attached batch, -1 when none is pending. When Calculate
        /// processes the batch, the value moves to _lastFrameIndexCalc and this field goes back to
        /// -1.
        /// </summary>
        private long _lastFrameIndex = -1;
        private long _lastFrameIndexCalc = -1;
        private List<int> _decisions;

        // calculation flags
        private bool _calcStdDev;
        private bool _calcPassCount;
        private bool _calcFailCount;
        private bool _calcWarnCount;
        private bool _calcInvalidCount;
        private bool _calcOverflowCount;
        /// <summary>
        /// Only this flag can be set on its own; the other calculation flags change only through
        /// the constructor, SetConfig or ClearAll.
        /// </summary>
        public bool CalcStdDev {
            get { return _calcStdDev; }
            set { _calcStdDev = value; }
        }
        public bool CalcPassCount { get { return _calcPassCount; } }
        public bool CalcFailCount { get { return _calcFailCount; } }
        public bool CalcWarnCount { get { return _calcWarnCount; } }
        public bool CalcInvalidCount { get { return _calcInvalidCount; } }
        public bool CalcOverflowCount { get { return _calcOverflowCount; } }

        // limits
        private bool _limitsUsed;
        /// <summary>
        /// True when the pass/fail limits came from the GocatorMinLimit/GocatorMaxLimit arguments
        /// rather than from user values in the configuration.
        /// </summary>
        private bool _limitsFromGocator;
        private double _minLimit;
        private double _maxLimit;
        /// <summary>
        /// A passing value counts as warn when it lies below _minWarnLimit or above _maxWarnLimit.
        /// These limits are only honoured when _limitsUsed is also set.
        /// </summary>
        private bool _warnLimitsUsed;
        private double _minWarnLimit;
        private double _maxWarnLimit;
        public bool LimitsUsed { get { return _limitsUsed; } }
        public bool LimitsFromGocator { get { return _limitsFromGocator; } }
        public double MinLimit { get { return _minLimit; } }
        public double MaxLimit { get { return _maxLimit; } }
        public bool WarnLimitsUsed { get { return _warnLimitsUsed; } }
        public double MinWarnLimit { get { return _minWarnLimit; } }
        public double MaxWarnLimit { get { return _maxWarnLimit; } }

        // calculation results
        private double _sum = double.NaN;
        /// <summary>
        /// These results start as NaN after ClearAll or ClearValues and stay NaN until Calculate
        /// sees a valid value. _sum starts at 0 and is reseeded by the first valid value.
        /// </summary>
        private double _average;
        private double _min;
        private double _max;
        /// <summary>
        /// Indices into _values where the current min and max were found, -1 before any valid
        /// value.
        /// </summary>
        private long _minIndex = -1;
        private long _maxIndex = -1;
        private double _range;
        private double _stdDev;
        private long _valueCount;                   // without NotPresent and invalid, but with overflow
        private long _valueCount_AvgStdDev;         // without NotPresent, Invalid, and Overflow
        /// <summary>
        /// Pass and fail are only incremented when limits are used, and warn only when warn limits
        /// are active as well. Invalid and overflow counts accumulate whenever such entries are
        /// scanned; their Calc flags only decide whether GetCurrentResults reports them.
        /// </summary>
        private long _passCount;
        private long _failCount;
        private long _warnCount;
        private long _invalidCount;
        private long _overflowCount;



        /// <summary>
        /// Creates an empty counter with no limits and no optional statistics; configuration has to
        /// follow through SetConfig.
        /// </summary>
        public StatsCalcItem() {
            _values = new List<double>();
            _decisions = new List<int>();

            _accessLock = new object();

            ClearAll();
        }



        /// <summary>
        /// Builds a configured counter. The cap is clamped first, then ClearAll resets everything
        /// else, and only after that are the flags and limits read from the configuration, because
        /// ClearAll would wipe them.
        /// </summary>
        public StatsCalcItem(StatsConfigItem source, double GocatorMinLimit, double GocatorMaxLimit, int maxValueCount) {
            _values = new List<double>();
            _decisions = new List<int>();

            _accessLock = new object();

            // A request below Constants.Min_MaxValueCount is raised to it, one above
            // Constants.Max_MaxValueCount is lowered to it, and anything in between is used as
            // given.
            if (maxValueCount > Constants.Max_MaxValueCount)
                _maxValueCount = Constants.Max_MaxValueCount;
            else if (maxValueCount < Constants.Min_MaxValueCount)
                _maxValueCount = Constants.Min_MaxValueCount;
            else
                _maxValueCount = maxValueCount;

            ClearAll();

            // CalcWhat is a bit mask, and each flag is set when its StatsCalc bit is present.
            // Example: a mask holding only sc_StdDev and sc_Invalid enables the standard deviation
            // and the invalid count and nothing else.
            _calcStdDev = (source.CalcWhat & (uint) Types.StatsCalc.sc_StdDev) != 0;
            _calcPassCount = (source.CalcWhat & (uint) Types.StatsCalc.sc_Pass) != 0;
            _calcFailCount = (source.CalcWhat & (uint) Types.StatsCalc.sc_Fail) != 0;
            _calcWarnCount = (source.CalcWhat & (uint) Types.StatsCalc.sc_Warn) != 0;
            _calcInvalidCount = (source.CalcWhat & (uint) Types.StatsCalc.sc_Invalid) != 0;
            _calcOverflowCount = (source.CalcWhat & (uint) Types.StatsCalc.sc_Overflow) != 0;

            // Without limits, pass, fail and warn cannot be decided, so those three flags are
            // forced off whatever the mask says. With limits, user values are taken for
            // lc_UserValues and the Gocator arguments for any other type that is not lc_None.
            _limitsUsed = (source.LimitType != Types.LimitConfig.lc_None);
            if (_limitsUsed) {
                // the case lc_UseOld is treated at previous levels (in StatsValueProcess or in UIHandling, so no further treatment is needed
                if (source.LimitType == Types.LimitConfig.lc_UserValues) {
                    _minLimit = source.UserLimitMin; _maxLimit = source.UserLimitMax;
                } else {
                    _minLimit = GocatorMinLimit; _maxLimit = GocatorMaxLimit;
                    _limitsFromGocator = true;
                }
            } else {
                _calcPassCount = false; _calcFailCount = false;  _calcWarnCount = false;
            }
            // Warn limits are copied only when pass/fail limits are used. UseWarnLimit decides
            // whether they apply, and GetCurrentResults also requires _warnLimitsUsed before
            // reporting a warn count.
            if (_limitsUsed) {
                _warnLimitsUsed = source.UseWarnLimit;
                _minWarnLimit = source.WarnLimitMin;
                _maxWarnLimit = source.WarnLimitMax;
            } else {
                _warnLimitsUsed = false; _calcWarnCount = false;
            }
        }



        // only used in class CustomControlCounter1 to change the Limits without reset of the results. But all stored single values are deleted!!
        public bool UpdateLimits(double newMinLimit, double newMaxLimit) {
            // Replaces only the pass/fail limits. ClearValues runs first under the lock, so the
            // stored values, the cursor, and all counters and statistics are zeroed, while warn
            // limits and flags stay. Returns false when the lock is not obtained within one second
            // or when an exception occurs.
            bool result = true;
            bool haveLock = false;

            try {
                // TryEnter sets haveLock only when the lock is taken; the finally block relies on
                // it to choose between Monitor.Exit and the timeout path.
                System.Threading.Monitor.TryEnter(_accessLock, 1000, ref haveLock);
                if (haveLock) {
                    ClearValues();

                    _minLimit = newMinLimit;
                    _maxLimit = newMaxLimit;
                }
            } catch (Exception) {
                result = false;
            } finally {
                if (haveLock)
                    System.Threading.Monitor.Exit(_accessLock);
                else {
                    result = false;
                    // The error is logged only when Constants.MyLogLevel is at or below Error in
                    // the LogLevel order; the same check guards every log call in this class.
                    if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                        System.DateTime.Now,
                                                                                        "StatsCalcItem: UpdateLimits: Timeout on waiting for the lock");
                    }
                }
            }

            return result;
        }



        // called by the constructors and by SetConfig
        public void ClearAll() {
            // Resets configuration as well as data, but leaves the cap _maxValueCount as it is.
            // Takes no lock itself.
            _lastCalcCount = 0;
            _lastCalcCount_AvgStdDev = 0;
            _lastStampTime = 0;
            _lastStampTimeCalc = 0;
            _lastFrameIndex = -1;
            _lastFrameIndexCalc = -1;

            // Setting Capacity back to 8 after Clear releases the large backing arrays that a long
            // history may have grown.
            _values.Clear(); _values.Capacity = 8;
            _decisions.Clear(); _decisions.Capacity = 8;

            _calcStdDev = false;
            _calcPassCount = false;
            _calcFailCount = false;
            _calcWarnCount = false;
            _calcInvalidCount = false;
            _calcOverflowCount = false;

            _limitsUsed = false;
            _limitsFromGocator = false;
            _minLimit = 0.0;
            _maxLimit = 0.0;
            _warnLimitsUsed = false;
            _minWarnLimit = 0.0;
            _maxWarnLimit = 0.0;

            _sum = 0.0;
            _average = double.NaN;
            _min = double.NaN;
            _max = double.NaN;
            _minIndex = -1;
            _maxIndex = -1;
            _range = double.NaN;
            _stdDev = double.NaN;
            _valueCount = 0;
            _valueCount_AvgStdDev = 0;
            _passCount = 0;
            _failCount = 0;
            _warnCount = 0;
            _invalidCount = 0;
            _overflowCount = 0;
        }



        // Same as ClearAll, but without change of the configuration paramters
        public void ClearValues() {
            // Resets the history, cursor, stamps and all results, but keeps flags, limits and the
            // cap. UpdateLimits calls it while holding the lock.
            _lastCalcCount = 0;
            _lastCalcCount_AvgStdDev = 0;
            _lastStampTime = 0;
            _lastStampTimeCalc = 0;
            _lastFrameIndex = -1;
            _lastFrameIndexCalc = -1;

            _values.Clear(); _values.Capacity = 8;
            _decisions.Clear(); _decisions.Capacity = 8;

            _sum = 0.0;
            _average = double.NaN;
            _min = double.NaN;
            _max = double.NaN;
            _minIndex = -1;
            _maxIndex = -1;
            _range = double.NaN;
            _stdDev = double.NaN;
            _valueCount = 0;
            _valueCount_AvgStdDev = 0;
            _passCount = 0;
            _failCount = 0;
            _warnCount = 0;
            _invalidCount = 0;
            _overflowCount = 0;
        }



        // called from counter control together with AttachValues, if a counter shall be simulated and calculated
        public void SetConfig(StatsConfigItem source, double GocatorMinLimit, double GocatorMaxLimit) {
            // Follows the same configuration rules as the configuring constructor, but the cap
            // stays unchanged and ClearAll discards the stored values and results first.
            ClearAll();

            _calcStdDev = (source.CalcWhat & (uint) Types.StatsCalc.sc_StdDev) != 0;
            _calcPassCount = (source.CalcWhat & (uint) Types.StatsCalc.sc_Pass) != 0;
            _calcFailCount = (source.CalcWhat & (uint) Types.StatsCalc.sc_Fail) != 0;
            _calcWarnCount = (source.CalcWhat & (uint) Types.StatsCalc.sc_Warn) != 0;
            _calcInvalidCount = (source.CalcWhat & (uint) Types.StatsCalc.sc_Invalid) != 0;
            _calcOverflowCount = (source.CalcWhat & (uint) Types.StatsCalc.sc_Overflow) != 0;

            _limitsUsed = (source.LimitType != Types.LimitConfig.lc_None);
            if (_limitsUsed) {
                // the case lc_UseOld is treated at previous levels (in StatsValueProcess or in UIHandling, so no further treatment is needed
                if (source.LimitType == Types.LimitConfig.lc_UserValues) {
                    _minLimit = source.UserLimitMin; _maxLimit = source.UserLimitMax;
                } else {
                    _limitsFromGocator = true;
                    _minLimit = GocatorMinLimit;
                    _maxLimit = GocatorMaxLimit;
                }
            } else {
                _calcPassCount = false; _calcFailCount = false; _calcWarnCount = false;
            }
            if (_limitsUsed) {
                _warnLimitsUsed = source.UseWarnLimit;
                _minWarnLimit = source.WarnLimitMin; _maxWarnLimit = source.WarnLimitMax;
            } else {
                _warnLimitsUsed = false; _calcWarnCount = false;
            }
        }



        // called from counter control together with SetConfig, if a counter shall be simulated and calculated
        public void SetConfig(bool caldStdDev, bool calcPassCount, bool calcFailCount, bool calcWarnCount, bool calcInvalidCount, bool calcOverflowCount,
                              bool limitsUsed, bool limitsFromGocator, double minLimit, double maxLimit, bool warnLimitsUsed, double warnMinLimit, double warnMaxLimit) {
            // Unlike the other overload, this one does not clear values or results; it overwrites
            // flags and limits directly. Warn limits are taken only when limitsUsed is true, and
            // the warn count is switched off when warn limits are not used. Without limits, pass,
            // fail and warn counting are all switched off.
            _calcStdDev = caldStdDev;
            _calcPassCount = calcPassCount;
            _calcFailCount = calcFailCount;
            _calcWarnCount = calcWarnCount;
            _calcInvalidCount = calcInvalidCount;
            _calcOverflowCount = calcOverflowCount;

            _limitsUsed = limitsUsed;
            _limitsFromGocator = limitsFromGocator;
            _minLimit = minLimit;
            _maxLimit = maxLimit;
            if (limitsUsed) {
                _warnLimitsUsed = warnLimitsUsed;
                _minWarnLimit = warnMinLimit;
                _maxWarnLimit = warnMaxLimit;
                if (!_warnLimitsUsed)
                    _calcWarnCount = false;
            } else {
                _calcPassCount = false; _calcFailCount = false;  _calcWarnCount = false;
            }
        }



        // called from counter control together with SetConfig, if a counter shall be simulated and calculated
        public bool AttachValues(sdcGen.List<double> values, sdcGen.List<int> decisions, double lastStampTime, long lastFrameIndex) {
            // Rejects null lists and lists of different lengths before the lock is tried, so
            // values and decisions stay paired by index.
            if (values == null || decisions == null)
                return false;
            if (values.Count != decisions.Count)
                return false;

            bool result = true;
            bool haveLock = false;

            try {
                System.Threading.Monitor.TryEnter(_accessLock, 1000, ref haveLock);
                if (haveLock) {
                    // When the combined history would exceed _maxValueCount, the oldest entries
                    // are dropped first; each dropped, already calculated valid value is taken
                    // back out of the running sum and the average count so the average stays
                    // consistent with what remains.
                    // Example: 4,999,990 stored plus 20 new with a cap of 5,000,000 drops the 10
                    // oldest.
                    if (_values.Count + values.Count > _maxValueCount) {
                        for (int ii = 0; ii < (_values.Count + values.Count) - _maxValueCount; ii++) {
                            if (ii < _lastCalcCount_AvgStdDev && _decisions[ii] == DecisionValid) {
                                _sum -= _values[ii];
                                _valueCount_AvgStdDev--;

                            }
                        }
                        // The calculation cursor moves back by the number of dropped entries, but
                        // not below zero, so the next Calculate starts at the same logical value
                        // (or the oldest remaining one) even though indices have shifted.
                        _lastCalcCount_AvgStdDev = Math.Max(0, _lastCalcCount_AvgStdDev - ((_values.Count + values.Count) - _maxValueCount));
                        _values.RemoveRange(0, (_values.Count + values.Count) - _maxValueCount);
                        _decisions.RemoveRange(0, (_decisions.Count + values.Count) - _maxValueCount);
                    }

                    ToolFunc.CheckListCapacity_Double(ref _values, values.Count, _maxValueCount);
                    ToolFunc.CheckListCapacity_Int32(ref _decisions, decisions.Count, _maxValueCount);

                    // Stores the batch stamp and frame index; Calculate compares this stamp with
                    // the last processed one to decide whether to run.
                    _lastStampTime = lastStampTime;
                    _lastFrameIndex = lastFrameIndex;

                    // Valid entries carrying double.MinValue or double.MaxValue are recorded as
                    // overflow, and the change is also written into the caller's decisions list.
                    // Example: a value of double.MaxValue with decision 0 is stored with decision
                    // 2 and later raises only the overflow count.
                    for (int ii = 0; ii < values.Count; ii++) {
                        if (decisions[ii] == DecisionValid) {
                            if (values[ii] == Double.MinValue)
                                decisions[ii] = DecisionOverflow;
                            else if (values[ii] == Double.MaxValue)
                                decisions[ii] = DecisionOverflow;
                        }

                        // Entries are appended in batch order behind the cursor, so Calculate
                        // picks them up on its next run.
                        _values.Add(values[ii]);
                        _decisions.Add(decisions[ii]);
                    }
                }
            } catch (Exception ex) {
                result = false;
                if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                    System.DateTime.Now,
                                                                                    "StatsCalcItem: AttachValues: Exception: " + ex.Message);
                }
            } finally {
                if (haveLock)
                    System.Threading.Monitor.Exit(_accessLock);
                else {
                    result = false;
                    if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                        System.DateTime.Now,
                                                                                        "StatsCalcItem: AttachValues: Timeout on waiting for the lock");
                    }
                }
            }

            return result;
        }



        // called by statistics manager
        public bool Calculate() {
            // Folds every entry from the cursor to the end of _values into the results, then
            // recomputes average, range and standard deviation. When no newer batch stamp is
            // pending, it returns true without changing anything. Returns false on lock timeout or
            // exception.
            bool result = true;
            bool haveLock = false;

            try {
                System.Threading.Monitor.TryEnter(_accessLock, 1000, ref haveLock);
                if (haveLock) {
                    if (_lastStampTimeCalc < _lastStampTime) {
                        int indexFirstValidValue = -1;
                        // With no valid value counted yet, InitCalc scans from the cursor for the
                        // first valid value and seeds sum, min and max with it. Otherwise the
                        // running values already hold a valid seed and the scan can continue
                        // directly.
                        if (_valueCount == 0) {
                            InitCalc(_lastCalcCount_AvgStdDev, out indexFirstValidValue);
                        } else {
                            indexFirstValidValue = 0;   // i.e. continue is necessary
                        }
                        // ContinueCalc is skipped when InitCalc found no valid value. In that case
                        // InitCalc has already moved the cursor to the end and counted the invalid
                        // and overflow entries it passed.
                        if (indexFirstValidValue > -1) {
                            ContinueCalc();
                        }

                        // Divides the running sum by the number of valid values it holds. Example:
                        // a sum of 12 over 3 valid values gives 4; with no valid values the
                        // average is NaN.
                        if (_valueCount_AvgStdDev > 0) {
                            _average = _sum / _valueCount_AvgStdDev;
                        } else {
                            _average = double.NaN;
                        }

                        // Range is only refreshed once a valid value exists; otherwise it keeps
                        // the NaN from the last reset.
                        if (_valueCount > 0) {
                            _range = _max - _min;
                        }

                        if (_calcStdDev) {
                            double sum = 0;
                            // Recomputes the deviation over all stored valid values each time, as
                            // a sample deviation with n - 1, and needs at least two values.
                            // Example: valid values 2, 4 and 6 with average 4 give (4 + 0 + 4) / 2
                            // = 4, so the deviation is 2.
                            if (_valueCount_AvgStdDev > 1) {
                                for (int ii = 0; ii < _values.Count; ii++) {
                                    if (_decisions[ii] == DecisionValid) {
                                        sum += (_values[ii] - _average) * (_values[ii] - _average);
                                    }
                                }
                                _stdDev = Math.Sqrt(sum / (_valueCount_AvgStdDev - 1));
                            }
                        }

                        // Marks all stored entries as processed; InitCalc or ContinueCalc has
                        // already set the same value by this point.
                        _lastCalcCount_AvgStdDev = _values.Count;
                    }
                }
            } catch (Exception ex) {
                result = false;
                if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                    System.DateTime.Now,
                                                                                    "StatsCalcItem: Calculate: Exception: " + ex.Message);
                }
            } finally {
                if (haveLock)
                    System.Threading.Monitor.Exit(_accessLock);
                else {
                    result = false;
                    if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                        System.DateTime.Now,
                                                                                        "StatsCalcItem: Calculate: Timeout on waiting on the lock");
                    }
                }
            }

            return result;
        }



        /// <summary>
        /// Scans from the cursor to the first valid value, counting invalid and overflow entries on
        /// the way. It seeds sum, min, max and their indices with that value and classifies it
        /// against the limits; the three loops differ only in which limit checks run. Afterwards
        /// the cursor points just past the seed, or to the end when none was found, and the pending
        /// stamp and frame index move to their Calc copies.
        /// </summary>
        private void InitCalc(int StartIndex, out int IndexFirstValidValue) {
            IndexFirstValidValue = -1;

            if (_limitsUsed && _warnLimitsUsed) {
                for (int ii = _lastCalcCount_AvgStdDev; ii < _values.Count; ii++) {
                    if (_decisions[ii] == DecisionValid) {
                        _sum = _min = _max = _values[ii];
                        _minIndex = ii;
                        _maxIndex = ii;

                        // Pass/fail uses inclusive limits, so a value equal to _minLimit or
                        // _maxLimit passes. Example: with limits 0 to 10, the value 10 passes and
                        // 10.5 fails.
                        if (_values[ii] < _minLimit || _values[ii] > _maxLimit) _failCount++;
                        else _passCount++;
                        // Warn applies to passing values outside the warn band. Example: with
                        // limits 0 to 10 and warn limits 1 to 9, 0.5 counts as pass and warn, 5
                        // only as pass, and 10.5 only as fail.
                        if ((_values[ii] < _minWarnLimit && _values[ii] >= _minLimit) ||
                           (_values[ii] > _maxWarnLimit && _values[ii] <= _maxLimit)) _warnCount++;

                        _valueCount++;
                        _valueCount_AvgStdDev++;

                        IndexFirstValidValue = ii;
                        // Counted here because the break skips the increment at the bottom of the
                        // loop, so each scanned entry is counted once.
                        _lastCalcCount++;
                        break;
                    } else if (_decisions[ii] == DecisionInvalid) {
                        _invalidCount++;
                    } else if (_decisions[ii] == DecisionOverflow) {
                        _overflowCount++;
                    }
                    // Reached for invalid, overflow and not-present entries alike, so every
                    // skipped entry still counts toward the scanned total.
                    _lastCalcCount++;
                }
            } else if (_limitsUsed) {
                for (int ii = _lastCalcCount_AvgStdDev; ii < _values.Count; ii++) {
                    if (_decisions[ii] == DecisionValid) {
                        _sum = _min = _max = _values[ii];
                        _minIndex = ii;
                        _maxIndex = ii;

                        if (_values[ii] < _minLimit || _values[ii] > _maxLimit) _failCount++;
                        else _passCount++;

                        _valueCount++;
                        _valueCount_AvgStdDev++;

                        IndexFirstValidValue = ii;
                        _lastCalcCount++;
                        break;
                    } else if (_decisions[ii] == DecisionInvalid) {
                        _invalidCount++;
                    } else if (_decisions[ii] == DecisionOverflow) {
                        _overflowCount++;
                    }
                    _lastCalcCount++;
                }
            } else {
                for (int ii = _lastCalcCount_AvgStdDev; ii < _values.Count; ii++) {
                    if (_decisions[ii] == DecisionValid) {
                        _sum = _min = _max = _values[ii];
                        _minIndex = ii;
                        _maxIndex = ii;

                        _valueCount++;
                        _valueCount_AvgStdDev++;

                        IndexFirstValidValue = ii;
                        _lastCalcCount++;
                        break;
                    } else if (_decisions[ii] == DecisionInvalid) {
                        _invalidCount++;
                    } else if (_decisions[ii] == DecisionOverflow) {
                        _overflowCount++;
                    }
                    _lastCalcCount++;
                }
            }
            // Example: cursor 3, entries 3 and 4 invalid and entry 5 valid. The seed is entry 5,
            // two invalid values are counted, the scanned total grows by 3, and the cursor is left
            // at 6 for ContinueCalc.
            if (IndexFirstValidValue > -1)
                _lastCalcCount_AvgStdDev = IndexFirstValidValue + 1;
            else
                _lastCalcCount_AvgStdDev = _values.Count;

            // The pending stamp is reset to 0, so Calculate stays idle until AttachValues delivers
            // a later stamp.
            _lastStampTimeCalc = _lastStampTime;
            _lastStampTime = 0.0;
            _lastFrameIndexCalc = _lastFrameIndex;
            _lastFrameIndex = -1;
        }



        /// <summary>
        /// Adds every entry from the cursor to the end to the running results. Valid values update
        /// sum, min and max (with their indices) and the pass, fail and warn counts for the active
        /// limits; invalid and overflow entries only update their own counters.
        /// </summary>
        private void ContinueCalc() {
            if (_limitsUsed && _warnLimitsUsed) {
                for (int ii = _lastCalcCount_AvgStdDev; ii < _values.Count; ii++) {
                    if (_decisions[ii] == DecisionValid) {
                        _sum += _values[ii];

                        // Strict comparisons keep the earliest index when a value ties the current
                        // min or max.
                        if (_min > _values[ii]) {
                            _min = _values[ii]; _minIndex = ii;
                        }
                        if (_max < _values[ii]) {
                            _max = _values[ii]; _maxIndex = ii;
                        }
                        if (_values[ii] < _minLimit || _values[ii] > _maxLimit) _failCount++;
                        else _passCount++;
                        if ((_values[ii] < _minWarnLimit && _values[ii] >= _minLimit) ||
                           (_values[ii] > _maxWarnLimit && _values[ii] <= _maxLimit)) _warnCount++;

                        _valueCount++;
                        _valueCount_AvgStdDev++;
                    } else if (_decisions[ii] == DecisionInvalid) {
                        _invalidCount++;
                    } else if (_decisions[ii] == DecisionOverflow) {
                        _overflowCount++;
                    }
                }
            } else if (_limitsUsed) {
                for (int ii = _lastCalcCount_AvgStdDev; ii < _values.Count; ii++) {
                    if (_decisions[ii] == DecisionValid) {
                        _sum += _values[ii];

                        if (_min > _values[ii]) {
                            _min = _values[ii]; _minIndex = ii;
                        }
                        if (_max < _values[ii]) {
                            _max = _values[ii]; _maxIndex = ii;
                        }
                        if (_values[ii] < _minLimit || _values[ii] > _maxLimit) _failCount++;
                        else _passCount++;

                        _valueCount++;
                        _valueCount_AvgStdDev++;
                    } else if (_decisions[ii] == DecisionInvalid) {
                        _invalidCount++;
                    } else if (_decisions[ii] == DecisionOverflow) {
                        _overflowCount++;
                    }
                }
            } else {
                for (int ii = _lastCalcCount_AvgStdDev; ii < _values.Count; ii++) {
                    if (_decisions[ii] == DecisionValid) {
                        _sum += _values[ii];

                        if (_min > _values[ii]) {
                            _min = _values[ii]; _minIndex = ii;
                        }
                        if (_max < _values[ii]) {
                            _max = _values[ii]; _maxIndex = ii;
                        }
                        _valueCount++;
                        _valueCount_AvgStdDev++;
                    } else if (_decisions[ii] == DecisionInvalid) {
                        _invalidCount++;
                    } else if (_decisions[ii] == DecisionOverflow) {
                        _overflowCount++;
                    }
                }
            }
            // Adds the number of entries just scanned before the cursor jumps to the end. Example:
            // cursor 6 with 10 stored entries adds 4.
            _lastCalcCount += _values.Count - _lastCalcCount_AvgStdDev;
            _lastCalcCount_AvgStdDev = _values.Count;

            _lastStampTimeCalc = _lastStampTime;
            _lastStampTime = 0.0;
            _lastFrameIndexCalc = _lastFrameIndex;
            _lastFrameIndex = -1;
        }



        // called by statistics manager
        public bool GetCurrentResults(out long totalCount, out long totalCountAvgStdDev, out long validCount, out long validCountAvgStdDev, out long passCount, out long failCount,
                                      out long warnCount, out long invalidCount, out long overflowCount, out double average, out double min, out double max, out double range,
                                      out double stdDev, out double usedMinLimit, out double usedMaxLimit, out double usedMinWarnLimit, out double usedMaxWarnLimit) {
            // Reports -1 for any counter whose calculation is switched off and NaN for statistics
            // that have no data, so callers can tell "not calculated" from zero. These defaults
            // are also what the caller gets, together with false, on lock timeout.
            totalCount = -1; totalCountAvgStdDev = -1; validCount = -1; validCountAvgStdDev = -1; passCount = -1; failCount = -1; warnCount = -1; invalidCount = -1; overflowCount = -1;
            average = Double.NaN; min = Double.NaN; max = Double.NaN; range = Double.NaN; stdDev = Double.NaN;
            usedMinLimit = Double.NaN; usedMaxLimit = Double.NaN; usedMinWarnLimit = Double.NaN; usedMaxWarnLimit = Double.NaN;
            bool result = true;
            bool haveLock = false;

            try {
                System.Threading.Monitor.TryEnter(_accessLock, 1000, ref haveLock);
                if (haveLock) {
                    totalCount = (long) _lastCalcCount;
                    totalCountAvgStdDev = (long) _lastCalcCount_AvgStdDev;
                    validCount = (long) _valueCount;
                    validCountAvgStdDev = (long) _valueCount_AvgStdDev;
                    // Pass and fail need limits as well as their flag; warn additionally needs
                    // active warn limits.
                    if (_limitsUsed && _calcPassCount)
                        passCount = (long) _passCount;
                    if (_limitsUsed && _calcFailCount)
                        failCount = (long) _failCount;
                    if (_limitsUsed && _warnLimitsUsed && _calcWarnCount)
                        warnCount = (long) _warnCount;
                    if (_calcInvalidCount)
                        invalidCount = (long) _invalidCount;
                    if (_calcOverflowCount)
                        overflowCount = (long) _overflowCount;

                    // Limits are reported even when limits are not used; they then hold whatever
                    // was last set.
                    usedMinLimit = _minLimit; usedMaxLimit = _maxLimit;
                    usedMinWarnLimit = _minWarnLimit; usedMaxWarnLimit = _maxWarnLimit;

                    // Average needs one valid value and standard deviation needs two, matching the
                    // n - 1 divisor used by Calculate.
                    if (_valueCount_AvgStdDev > 0) {
                        average = _average;
                        if (_calcStdDev && _valueCount_AvgStdDev > 1) {
                            stdDev = _stdDev;
                        }
                    }
                    if (_valueCount > 0) {
                        min = _min; max = _max; range = _range;
                    }
                }
            } catch (Exception ex) {
                result = false;
                if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                    System.DateTime.Now,
                                                                                    "StatsCalcItem: GetResults: Exception: " + ex.Message);
                }
            } finally {
                if (haveLock)
                    System.Threading.Monitor.Exit(_accessLock);
                else {
                    result = false;
                    if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                        System.DateTime.Now,
                                                                                        "StatsCalcItem: GetResults: Timeout on waiting on the lock");
                    }
                }
            }
            return result;
        }



        // called from StatsView1 (the window containing the statistics data) AND StatsControl1 (the result data box of stats counters)
        public bool GetCount(out long totalCount, out long calcCount, out long calcCountAvgStdDev) {
            // Returns the number of stored entries, the scanned total and the calculation cursor;
            // all three stay 0 on timeout.
            totalCount = 0;
            calcCount = 0;
            calcCountAvgStdDev = 0;
            bool haveLock = false;
            bool result = true;
            try {
                System.Threading.Monitor.TryEnter(_accessLock, 1000, ref haveLock);
                if (haveLock) {
                    if (_values != null) {
                        calcCount = _lastCalcCount;
                        calcCountAvgStdDev = _lastCalcCount_AvgStdDev;
                        totalCount = _values.Count;
                    }
                }
            } catch (Exception ex) {
                result = false;
                if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                    System.DateTime.Now,
                                                                                    "StatsCalcItem: GetCount: Exception: " + ex.Message);
                }
            } finally {
                if (haveLock)
                    System.Threading.Monitor.Exit(_accessLock);
                else {
                    result = false;
                    if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                        System.DateTime.Now,
                                                                                        "StatsCalcItem: GetCount: Timeout on waiting on the lock");
                    }
                }
            }
            return result;
        }



        // called from StatsView1 (the window containing the statistics data)
        public bool GetSingleValues(out sdcGen.List<double> values, out sdcGen.List<int> decisionCodes) {
            // Hands out copies of both lists taken under the lock, so the caller can read them
            // while new batches are attached. With no stored values the lock is never taken, and
            // the method returns false with both outputs null; any failure also leaves them null.
            values = null;
            decisionCodes = null;
            bool haveLock = false;
            bool result = true;

            try {
                if (_values != null && _values.Count > 0) {
                    System.Threading.Monitor.TryEnter(_accessLock, 1000, ref haveLock);
                    if (haveLock) {
                        values = new sdcGen.List<double>(_values);
                        decisionCodes = new sdcGen.List<int>(_decisions);
                    }
                }
            } catch (Exception ex) {
                result = false;
                if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                    System.DateTime.Now,
                                                                                    "StatsCalcItem: GetSingleValues: Exception: " + ex.Message);
                }
            } finally {
                if (haveLock)
                    System.Threading.Monitor.Exit(_accessLock);
                else {
                    result = false;
                    if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                        System.DateTime.Now,
                                                                                        "StatsCalcItem: GetSingleValues: Timeout on waiting on the lock");
                    }
                }
            }
            if (!result) {
                values = null;
                decisionCodes = null;
            }
            return result;
        }



        /// <summary>
        /// Copies count values starting at startIndex. A range that does not fit the stored values
        /// returns false with a null output before the lock is tried. Example: with 100 stored
        /// entries, startIndex 90 with count 10 succeeds and count 11 fails.
        /// </summary>
        public bool GetSingleValuesRange(int startIndex, int count, out sdcGen.List<double> values) {
            values = null;
            if (startIndex < 0 || startIndex + count > _values.Count)
                return false;
            bool haveLock = false;
            bool result = true;

            try {
                if (_values != null && _values.Count > 0) {
                    System.Threading.Monitor.TryEnter(_accessLock, 1000, ref haveLock);
                    if (haveLock) {
                        values = new sdcGen.List<double>(_values.GetRange(startIndex, count));
                    }
                }
            } catch (Exception ex) {
                result = false;
                if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                    System.DateTime.Now,
                                                                                    "StatsCalcItem: GetSingleValuesRange: Exception: " + ex.Message);
                }
            } finally {
                if (haveLock)
                    System.Threading.Monitor.Exit(_accessLock);
                else {
                    result = false;
                    if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                        System.DateTime.Now,
                                                                                        "StatsCalcItem: GetSingleValuesRange: Timeout on waiting on the lock");
                    }
                }
            }
            if (!result) {
                values = null;
            }
            return result;
        }



        // called from StatsManager
        public bool SetMaxValueCount_AndUpdateCalc(int maxValueCount) {
            // Out-of-range requests are rejected and logged rather than clamped as in the
            // constructor.
            if (maxValueCount < Constants.Min_MaxValueCount || maxValueCount > Constants.Max_MaxValueCount) {
                if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                    System.DateTime.Now,
                                                                                    "StatsCalcItem: SetMaxValueCount_AndUpdateCalc: new value lies not between "
                                                                                       + Constants.Min_MaxValueCount.ToString() + " and " + Constants.Max_MaxValueCount.ToString() + ".");
                }
                return false;
            }

            bool haveLock = false;
            bool result = true;

            try {
                System.Threading.Monitor.TryEnter(_accessLock, 1000, ref haveLock);
                if (haveLock) {
                    // The new cap applies to later AttachValues calls even when nothing has to be
                    // trimmed now.
                    _maxValueCount = maxValueCount;
                    if (_values != null && _values.Count > maxValueCount) {
                        // Each dropped entry that lies before the cursor and is valid is taken out
                        // of the sum and the average count, and the cursor moves back by one per
                        // dropped entry, stopping at 0. Example: with cursor 5 and 8 entries to
                        // drop, entries 0 to 4 are checked and subtracted, while entries 5 to 7
                        // were never processed and are only removed.
                        for (int ii = 0; ii < _values.Count - maxValueCount; ii++) {
                            if (_lastCalcCount_AvgStdDev > 0 && _decisions[ii] == DecisionValid) {
                                _sum -= _values[ii];
                                _valueCount_AvgStdDev--;
                            }
                            if (_lastCalcCount_AvgStdDev > 0) _lastCalcCount_AvgStdDev--;
                        }
                        // Average and standard deviation are recomputed for the remaining entries;
                        // min, max and range keep their previous values.
                        _average = _sum / _valueCount_AvgStdDev;
                        _values.RemoveRange(0, _values.Count - maxValueCount);
                        // Capacity is set to the cap, so the lists release the memory of the
                        // removed entries.
                        _values.Capacity = _maxValueCount;
                        _decisions.RemoveRange(0, _decisions.Count - maxValueCount);
                        _decisions.Capacity = _maxValueCount;
                        if (_calcStdDev) {
                            double sum = 0;
                            if (_valueCount_AvgStdDev > 1) {
                                for (int ii = 0; ii < _values.Count; ii++) {
                                    if (_decisions[ii] == DecisionValid) {
                                        sum += (_values[ii] - _average) * (_values[ii] - _average);
                                    }
                                }
                                _stdDev = Math.Sqrt(sum / (_valueCount_AvgStdDev - 1));
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                result = false;
                if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                    System.DateTime.Now,
                                                                                    "StatsCalcItem: SetMaxValueCount_AndUpdateCalc: Exception: " + ex.Message);
                }
            } finally {
                if (haveLock)
                    System.Threading.Monitor.Exit(_accessLock);
                else {
                    result = false;
                    if ((int) Types.LogLevel.Error >= (int) Constants.MyLogLevel) {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error,
                                                                                        System.DateTime.Now,
                                                                                        "StatsCalcItem: SetMaxValueCount_AndUpdateCalc: Timeout on waiting on the lock");
                    }
                }
            }

            return result;
        }



    }
}
