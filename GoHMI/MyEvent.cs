/*
 * Event-argument classes carrying a serial number, a job name or exposure settings, each stamped
 * with DateTime.Now when built. The constructors that take a list copy its elements into a new
 * list, so later edits to the caller's list do not show here. A null or empty list leaves the
 * stored list null. The list getters return that stored list itself.
 */
using System;
using System.Collections.Generic;

using static GoHMI.Types;
using GoHMI.MyFrameData;

namespace GoHMI
{
    // シリアル通知（１つ）
    //      イベント発生タイミングでサプライヤの計測結果をフレーム順に拾っていく
    //      引数はシリアル番号（１つ）
    public class MySerial_EventArgs : EventArgs
    {
        /// <summary>
        /// Every constructor overwrites the MinValue default with the construction time; the setter
        /// lets a handler restamp it.
        /// </summary>
        private DateTime _timeReached = DateTime.MinValue;
        public DateTime TimeReached
        {
            get { return this._timeReached; }
            set { this._timeReached = value; }
        }

        private int _serial;
        public int Serial { get { return this._serial; } }
        
        private List<int> _serials;
        /// <summary>
        /// Returns the stored list, not a copy, so edits by a handler change this object. It is
        /// null when the list-free constructor was used or the list given was null or empty.
        /// </summary>
        public List<int> GetSerialList()
        {
            return _serials;
        }

        public MySerial_EventArgs(int serial)
        {
            this._timeReached = DateTime.Now;
            this._serial = serial;
        }
        public MySerial_EventArgs(int serial, List<int> serials)
        {
            this._timeReached = DateTime.Now;
            this._serial = serial;

            // Only a non-empty list is copied, so handlers must allow for a null result from
            // GetSerialList.
            if (serials != null && serials.Count > 0)
            {
                _serials = new List<int>();
                for (int i = 0; i < serials.Count; i++)
                {
                    _serials.Add(serials[i]);
                }
            }
        }
    }

    // ジョブチェンジ通知
    // ジョブ名で通知するが，同じジョブ名の時でもチェンジ通知を出すので
    // 必ず実態が変わったわけではない．
    public class MyJob_EventArgs : EventArgs
    {
        private DateTime _timeReached = DateTime.MinValue;
        public DateTime TimeReached
        {
            get { return this._timeReached; }
            set { this._timeReached = value; }
        }


        private string _jobName = "";
        public string JobName { get { return this._jobName; } }
        private List<string> _jobNames;
        /// <summary>
        /// Same rule as the serial list: this is the stored list, and it is null unless a non-empty
        /// list was passed in.
        /// </summary>
        public List<string> GetJobNameList()
        {
            return _jobNames;
        }

        public MyJob_EventArgs(string jobName)
        {
            this._timeReached = DateTime.Now;
             this._jobName = jobName;
        }
        public MyJob_EventArgs(string jobName, List<string> jobNames)
        {
            this._timeReached = DateTime.Now;
            this._jobName = jobName;

            // A null or empty job name list leaves _jobNames null.
            if (jobNames != null && jobNames.Count > 0)
            {
                _jobNames = new List<string>();
                for (int i = 0; i < jobNames.Count; i++)
                {
                    _jobNames.Add(jobNames[i]);
                }
            }
        }
    }

    public class MyExposureSettings_EventArgs : EventArgs
    {
        private DateTime _timeReached = DateTime.MinValue;
        public DateTime TimeReached
        {
            get { return this._timeReached; }
            set { this._timeReached = value; }
        }
        /// <summary>
        /// The -1 defaults never survive, because the only constructor sets all three values.
        /// </summary>
        private int _exposureMode = -1;
        public int ExposureMode { get { return this._exposureMode; } }
        private double _minExposure = -1;
        public double MinExposure { get { return this._minExposure; } }
        private double _maxExposure = -1;
        public double MaxExposure { get { return this._maxExposure; } }
        private List<double> _exposureStepValues;
        public List<double> GetExposureStepValues()
        {
            return _exposureStepValues;
        }

        public MyExposureSettings_EventArgs(
            int exposureMode,
            double minExposure,
            double maxExposure,
            List<double> exposureStepValues)
        {
            this._timeReached = DateTime.Now;
            this._exposureMode = exposureMode;
            this._minExposure = minExposure;
            this._maxExposure = maxExposure;

            // A null or empty step list leaves GetExposureStepValues returning null.
            if (exposureStepValues != null && exposureStepValues.Count > 0)
            {
                _exposureStepValues = new List<double>();
                for (int i = 0; i < exposureStepValues.Count; i++)
                {
                    _exposureStepValues.Add(exposureStepValues[i]);
                }
            }
        }
    }
}
