/*
 * Holds statistics for a set of measurements as parallel lists. Per frame it keeps indexes and
 * stamp times. Per measurement it keeps IDs, averages, mins, maxs, optional standard deviations,
 * and one value list per measurement ID. SetData replaces everything after checking sizes.
 * AttachData appends a batch whose measurement IDs match the stored ones in order. AssignFrom
 * copies another instance. Exceptions during list work are caught and logged to the General log
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoHMI
{
    public class StatsData_Message
    {
        private List<Int64> _frameÍndezes;
        private List<double> _stampTimes;
        private List<Int32> _measIDs;
        private List<double> _averages;
        private List<double> _mins;
        private List<double> _maxs;
        private List<double> _stdDevs;  // option
        private List<List<double>> _values;

        /// <summary>
        /// The properties return the internal lists themselves, so changes made through them alter
        /// this object.
        /// </summary>
        public List<Int64> FrameIndezes { get => _frameÍndezes; } 
        public List<double> StampTimes { get => _stampTimes;}
        public List<Int32> MeasIDs { get => _measIDs;}
        public List<double> Averages { get => _averages;}
        public List<double> Mins { get => _mins; }
        public List<double> Maxs { get => _maxs;}
        public List<double> StdDevs { get => _stdDevs; }
        public List<List<double>> Values { get => _values;}

        public StatsData_Message()
        {
            _frameÍndezes = new List<Int64>();
            _stampTimes = new List<double>();
            _measIDs = new List<Int32>();
            _averages = new List<double>();
            _mins = new List<double>();
            _maxs = new List<double>();
            _stdDevs = new List<double>();
            _values = new List<List<double>>();            
        }

        /// <summary>
        /// Empties each inner value list and nulls its slot, then clears every outer list. The
        /// index runs over _measIDs.Count, so the loop assumes _values holds at least that many
        /// entries.
        /// </summary>
        public void Clear()
        {
            try
            {
                    for (int i = 0; i < _measIDs.Count; i++)
                    {
                        if (_values[i] != null)
                            _values[i].Clear();
                        _values[i] = null;
                    }
                    _values.Clear();
                    _frameÍndezes.Clear();
                    _stampTimes.Clear();
                    _measIDs.Clear();
                    _averages.Clear();
                    _mins.Clear();
                    _maxs.Clear();
                    _stdDevs.Clear();
            }
            catch (Exception e)
            {
                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(
                        Types.LogLevel.Error,
                        DateTime.Now,
                        "StatsDataMessage: Clear: Exception: " + e.Message);
            }
        }

        /// <summary>
        /// Clears, then inserts at index 0 of each now-empty list, which copies the source lists in
        /// order. Each inner value list gets its own new list, so later edits to the source's inner
        /// lists do not reach this copy.
        /// </summary>
        public void AssignFrom(StatsData_Message source)
        {

            // レベルはself が完全に空でも仕上がっていても，ひとまず元を削除して入力
            Clear();

            if (source._frameÍndezes != null)
                _frameÍndezes.InsertRange(0, source._frameÍndezes);
            if (source._stampTimes != null)
                _stampTimes.InsertRange(0, source._stampTimes);
            if (source._measIDs != null)
                _measIDs.InsertRange(0, source._measIDs);
            if (source._averages != null)
                _averages.InsertRange(0, source._averages);
            if (source._mins != null)
                _mins.InsertRange(0, source._mins);
            if (source._maxs != null)
                _maxs.InsertRange(0, source._maxs);
            if (source._stdDevs != null)
                _stdDevs.InsertRange(0, source._stdDevs);

            if (source._values != null)
            {
                for (int i = 0; i < source._values.Count; i++)
                {
                    List<double> added = new List<double>(source._values[i]);
                    _values.Add(added);
                }
            }
        }

        /// <summary>
        /// Replaces all data after checks: non-null lists except stdDevs, at least one frame index
        /// and one measurement ID, one stamp time per frame index, and one value list and one
        /// average per ID. All value lists must be the same non-zero length. Clear runs first, so a
        /// false return leaves the object empty.
        /// </summary>
        public bool SetData(
            List<Int64> frameIndezes,
            List<double> stampTimes,
            List<Int32> measIDs,
            List<List<double>> values,
            List<double> averages,
            List<double> mins,
            List<double> maxs,
            List<double> stdDevs
            )
        {
            Clear();

            bool ret = true;

            if (frameIndezes == null)
                return false;
            if (stampTimes == null)
                return false;
            if (measIDs == null)
                return false;
            if (values == null)
                return false;
            if (averages == null)
                return false;
            if (mins == null)
                return false;
            if (maxs == null)
                return false;
          
            if (frameIndezes.Count == 0)
                return false;
            if (frameIndezes.Count != stampTimes.Count)
                return false;
            if (measIDs.Count == 0)
                return false;
            if (measIDs.Count != values.Count)
                return false;
            if (measIDs.Count != averages.Count)
                return false;
            // stdDevs is optional: when null, _stdDevs stays empty; when given, it needs one entry
            // per ID.
            if (stdDevs != null)
            {
                if (measIDs.Count != stdDevs.Count)
                    return false;
            }
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] == null)
                    return false;
            }
            // values[0] exists here because measIDs is non-empty and values has the same count.
            // For example, three value lists of 50 pass, while 50, 50 and 49 return false.
            int count = values[0].Count;
            if (count == 0)
                return false;
            for (int i = 1; i < values.Count; i++)
            {
                if (count != values[i].Count)
                    return false;
            }
            try
            {
                    _frameÍndezes.InsertRange(0, frameIndezes);
                    _stampTimes.InsertRange(0, stampTimes);
                    _measIDs.InsertRange(0, measIDs);
                    _averages.InsertRange(0, averages);
                    _mins.InsertRange(0, mins);
                    _maxs.InsertRange(0, maxs);
                    if (stdDevs != null)
                        _stdDevs.InsertRange(0, stdDevs);
                    for (int i = 0; i < measIDs.Count; i++)
                    {
                        List<double> added = new List<double>(values[i]);
                        _values.Add(added);
                    }
            }
            catch (Exception e)
            {
                ret = false;
                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(
                        Types.LogLevel.Error,
                        DateTime.Now,
                        "StatsDataMessageForGraph: SetData: Exception: " + e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Appends a batch to data already set. It applies the same checks as SetData, and also
        /// requires mins and maxs to have one entry per ID and measIDs to equal the stored IDs in
        /// the same order. All checks run before any list changes, so a false return leaves the
        /// data as it was.
        /// </summary>
        public bool AttachData(
            List<Int64> frameIndezes,
            List<double> stampTimes,
            List<Int32> measIDs,
            List<List<double>> values,
            List<double> averages,
            List<double> mins,
            List<double> maxs,
            List<double> stdDevs
            )
        {
            bool ret = true;
            if (frameIndezes == null)
                return false;
            if (stampTimes == null)
                return false;
            if (measIDs == null)
                return false;
            if (values == null)
                return false;
            if (averages == null)
                return false;
            if (mins == null)
                return false;
            if (maxs == null)
                return false;

            if (frameIndezes.Count == 0)
                return false;
            if (frameIndezes.Count != stampTimes.Count)
                return false;
            // An empty instance has no stored IDs, so it rejects every batch; SetData must run
            // first.
            if (measIDs.Count == 0 || measIDs.Count != _measIDs.Count)
                return false;
            if (measIDs.Count != values.Count)
                return false;
            if (measIDs.Count != averages.Count ||
                measIDs.Count != mins.Count ||
                measIDs.Count != maxs.Count)
                return false;
            if (stdDevs != null)
            {
                if (measIDs.Count != stdDevs.Count)
                    return false;
            }
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] == null)
                    return false;
            }
            int count = values[0].Count;
            if (count == 0)
                return false;
            for (int i = 1; i < values.Count; i++)
            {
                if (count != values[i].Count)
                    return false;
            }

            for (int i = 0; i < _measIDs.Count; i++)
            {
                if (_measIDs[i] != measIDs[i])
                    return false;
            }

            try
            {
                    _frameÍndezes.InsertRange(_frameÍndezes.Count, frameIndezes);
                    _stampTimes.InsertRange(_stampTimes.Count, stampTimes);
                    // Averages, mins, maxs and standard deviations grow by one entry per ID for
                    // each batch, while _measIDs does not. For example, two IDs after SetData and
                    // one AttachData give four averages.
                    _averages.InsertRange(_averages.Count, averages);
                    _mins.InsertRange(_mins.Count, mins);
                    _maxs.InsertRange(_maxs.Count, maxs);
                    if (stdDevs != null)
                        _stdDevs.InsertRange(_stdDevs.Count, stdDevs);
                    for (int i = 0; i < measIDs.Count; i++)
                    {
                        // Each measurement's values are appended to its own list, matched by
                        // position, which the ID check above makes line up.
                        _values[i].InsertRange(_values[i].Count, values[i]);
                    }
            }
            catch (Exception e)
            {
                ret = false;
                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(
                        Types.LogLevel.Error,
                        DateTime.Now,
                        "StatsDataMessageForGraph: AttachData: Exception: " + e.Message);
            }

            return ret;
        }

        /// <summary>
        /// The finalizer empties the lists through Clear, which can write to the General log if it
        /// throws.
        /// </summary>
        ~StatsData_Message()
        {
            Clear();
        }
    }
}
