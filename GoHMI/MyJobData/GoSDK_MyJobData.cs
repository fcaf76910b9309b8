using System;
using System.Collections.Generic;

namespace GoHMI.MyJobData
{
    /// <summary>
    /// Contains general settings for one tool.
    /// </summary>
    public class Tool
    {
        /// <summary>
        /// Set only by Dispose; once true, further Dispose calls do nothing.
        /// </summary>
        private bool Disposed;

        private string _toolName;                                               // name of the tool
        private int _toolID;                                                    // ID of the tool (valid inside one job)
        private int _toolType;                                                      // one of the GoToolType constants
        private string _extToolTypeName;                                        // external name of the tool type

        /// <summary>
        /// If the tool has a result image [pixel] this parameter defines the source dimension of 
        /// the result image and therefore the visualizer in the HMI.
        /// </summary>
        private int _sourceDim;

        /// <summary>
        /// Contains all measurements of the current tool
        /// </summary>
        private List<Measurement> _measurements;

        private List<Feature> _features;

        /// <summary>
        /// Not all tools have tool raw data results.
        /// </summary>
        private List<ToolData> _toolData;

        #region Properties
        public string ToolName
        {
            get
            {
                return _toolName;
            }
            set
            {
                _toolName = value;
            }
        }
        public int ToolID
        {
            get
            {
                return _toolID;
            }
            set
            {
                _toolID = value;
            }
        }
        public int ToolType
        {
            get
            {
                return _toolType;
            }
            set
            {
                _toolType = value;
            }
        }
        public string ExtToolTypeName
        {
            get
            {
                return _extToolTypeName;
            }
            set
            {
                _extToolTypeName = value;
            }
        }
        public int SourceDim
        {
            get
            {
                return _sourceDim;
            }
            set
            {
                _sourceDim = value;
            }
        }

        /// <summary>
        /// Contains the number of measurements
        /// </summary>
        public int MeasurementCount
        {
            get
            {
                return _measurements.Count;
            }
        }

        /// <summary>
        /// Contains the number of features
        /// </summary>
        public int FeatureCount
        {
            get
            {
                return _features.Count;
            }
        }

        /// <summary>
        /// Contains the number of raw data
        /// </summary>
        public int ToolDataCount
        {
            get
            {
                return _toolData.Count;
            }
        }
        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Tool()
        {
            Disposed = false;

            // The lists must exist before Clear runs, because Clear empties them instead of
            // creating them.
            _measurements = new List<Measurement>();
            _features = new List<Feature>();
            _toolData = new List<ToolData>();

            Clear();
        }

        /// <summary>
        /// Implements the Dispose-Pattern which is suggested by MSDN.
        /// This Function is required by the destructor.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // The finalizer would only repeat the same work, so it is switched off after an
            // explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implements the Dispose-Pattern which is suggested by MSDN.
        /// </summary>
        /// <param name="disposing">True if the class is not yet in the GC-process.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls, and the finalizer after an explicit Dispose, end here.
            if (Disposed) return;

            // Afterwards the lists are null, so the count properties, Clear and every list method
            // throw. A disposed tool must not be used again.
            if (_measurements != null)
            {
                _measurements.Clear();
                _measurements = null;
            }

            if (_features != null)
            {
                _features.Clear();
                _features = null;
            }

            if (_toolData != null)
            {
                _toolData.Clear();
                _toolData = null;
            }

            Disposed = true;
        }

        /// <summary>
        /// Calls the Dispose-Function if the user forgets to call it.
        /// </summary>
        ~Tool()
        {
            Dispose(false);
        }

        /// <summary>
        /// Clears all parameters and removes all measurements, features and tool data.
        /// </summary>
        public void Clear()
        {
            _toolName = "";
            _toolID = -1;           // -1 is invalid
            _toolType = GoSDK_Constants.GoToolType_Unknown;
            _extToolTypeName = "";

            _sourceDim = 0;

            _measurements.Clear();
            _features.Clear();
            _toolData.Clear();
        }

        /// <summary>
        /// Assigns all parameters and all Measurements from Data to this instance.
        /// </summary>
        /// <param name="_data">Source Tool</param>
        public void AssignFrom(Tool _data)
        {
            // Clear runs before the source is read. Assigning a tool from itself therefore leaves
            // it empty, and a null source throws after this tool is already cleared.
            Clear();

            _toolName = _data._toolName;
            _toolID = _data._toolID;
            _toolType = _data._toolType;
            _extToolTypeName = _data._extToolTypeName;

            _sourceDim = _data._sourceDim;

            // Each entry is rebuilt through its constructor, so the copy shares no entry objects
            // with the source. Later edits to either side stay separate.
            for (int i = 0; i < _data._measurements.Count; i++)
            {
                Measurement TempMeas = new Measurement(_data._measurements[i].MeasName,
                                                        _data._measurements[i].ID,
                                                        _data._measurements[i].Type,
                                                        _data._measurements[i].MeasEnabled,
                                                        _data._measurements[i].OutputEnabled,
                                                        _data._measurements[i].DecisionMin,
                                                        _data._measurements[i].DecisionMax);
                _measurements.Add(TempMeas);
            }

            for (int i = 0; i < _data._features.Count; i++)
            {
                Feature TempFeature = new Feature(_data._features[i].FeatName,
                                           _data._features[i].ID,
                                           _data._features[i].DataType,
                                           _data._features[i].Type,
                                           _data._features[i].FeatEnabled,
                                           _data._features[i].OutputEnabled);
                _features.Add(TempFeature);
            }

            for (int i = 0; i < _data._toolData.Count; i++)
            {
                ToolData TempRawData = new ToolData(_data._toolData[i].ToolDataName,
                                                  _data._toolData[i].ID,
                                                  _data._toolData[i].ToolDataEnabled,
                                                  _data._toolData[i].OutputEnabled,
                                                  _data._toolData[i].ToolDataType);
                _toolData.Add(TempRawData);
            }
        }

        /// <summary>
        /// Returns the measurement with index idx. If idx is invalid,
        /// null is returned. 
        /// </summary>
        /// <param name="index">Index of the required measurement. Must be greater equal 0 and less than MeasurementCount</param>
        /// <returns>Measurement</returns>
        public Measurement GetMeasurement(int index)
        {
            Measurement result = null;

            // Returns a new object built from the stored entry, never the entry itself. Edits to
            // it reach the tool only through SetMeasurement.
            if ((index >= 0) && (index < _measurements.Count))
            {
                result = new Measurement(_measurements[index].MeasName, _measurements[index].ID, _measurements[index].Type,
                                            _measurements[index].MeasEnabled, _measurements[index].OutputEnabled,
                                            _measurements[index].DecisionMin, _measurements[index].DecisionMax);
            }
            return result;
        }

        /// <summary>
        /// Same rules as GetMeasurement: null outside 0 to FeatureCount - 1, otherwise a detached
        /// copy.
        /// </summary>
        public Feature GetFeature(int index)
        {
            Feature result = null;

            if ((index >= 0) && (index < _features.Count))
            {
                result = new Feature(_features[index].FeatName, _features[index].ID, _features[index].DataType, _features[index].Type, 
                                        _features[index].FeatEnabled, _features[index].OutputEnabled);
            }
            return result;
        }

        /// <summary>
        /// Same rules as GetMeasurement: null outside 0 to ToolDataCount - 1, otherwise a detached
        /// copy.
        /// </summary>
        public ToolData GetToolData(int index)
        {
            ToolData result = null;

            if ((index >= 0) && (index < _toolData.Count))
            {
                result = new ToolData(_toolData[index].ToolDataName, _toolData[index].ID,
                                          _toolData[index].ToolDataEnabled, _toolData[index].OutputEnabled, _toolData[index].ToolDataType);
            }

            return result;
        }

        /// <summary>
        /// Copies the values into the stored entry, which keeps its position. A null argument or an
        /// index outside 0 to MeasurementCount - 1 is ignored without any signal, unlike Insert and
        /// RemoveAt, which return false.
        /// </summary>
        public void SetMeasurement(int index, Measurement measurement)
        {
            if ((measurement != null) && (index >= 0) && (index < _measurements.Count))
            {
                _measurements[index].AssignFrom(measurement);
            }
        }

        /// <summary>
        /// Same rules as SetMeasurement, bounded by FeatureCount.
        /// </summary>
        public void SetFeature(int index, Feature feature)
        {
            if ((feature != null) && (index >= 0) && (index < _features.Count))
            {
                _features[index].AssignFrom(feature);
            }
        }

        /// <summary>
        /// Same rules as SetMeasurement, bounded by ToolDataCount.
        /// </summary>
        public void SetToolData(int index, ToolData toolData)
        {
            if ((toolData != null) && (index >= 0) && (index < _toolData.Count))
            {
                _toolData[index].AssignFrom(toolData);
            }
        }

        /// <summary>
        /// The argument is copied into a fresh entry, so the caller keeps its own object and later
        /// changes to it do not reach the tool.
        /// </summary>
        public void AttachMeasurement(Measurement measurement)
        {
            Measurement newMeasurement = new Measurement();
            newMeasurement.AssignFrom(measurement);
            _measurements.Add(newMeasurement);
        }

        public void AttachFeature(Feature feature)
        {
            Feature newFeature = new Feature();
            newFeature.AssignFrom(feature);
            _features.Add(newFeature);
        }

        public void AttachToolData(ToolData toolData)
        {
            ToolData newToolData = new ToolData();
            newToolData.AssignFrom(toolData);
            _toolData.Add(newToolData);
        }


        /// <summary>
        /// The index may equal MeasurementCount, which appends: with 3 entries, index 3 adds a
        /// fourth and index 4 returns false. A copy of the argument is stored.
        /// </summary>
        public bool InsertMeasurement(int index, Measurement measurement)
        {
            if ((index < 0) || (index > _measurements.Count))
            {
                return false;
            }
            else
            {
                Measurement newMeasurement = new Measurement();
                newMeasurement.AssignFrom(measurement);
                _measurements.Insert(index, newMeasurement);
                return true;
            }
        }

        /// <summary>
        /// Same rules as InsertMeasurement, bounded by FeatureCount.
        /// </summary>
        public bool InsertFeature(int index, Feature feature)
        {
            if ((index < 0) || (index > _features.Count))
            {
                return false;
            }
            else
            {
                Feature newFeature = new Feature();
                newFeature.AssignFrom(feature);
                _features.Insert(index, newFeature);
                return true;
            }
        }


        /// <summary>
        /// Same rules as InsertMeasurement, bounded by ToolDataCount.
        /// </summary>
        public bool InsertToolData(int index, ToolData toolData)
        {
            if ((index < 0) || (index > _toolData.Count))
            {
                return false;
            }
            else
            {
                ToolData newToolData = new ToolData();
                newToolData.AssignFrom(toolData);
                _toolData.Insert(index, newToolData);
                return true;
            }
        }

        /// <summary>
        /// Unlike Insert, the index must be below MeasurementCount. Later entries move down by one,
        /// so an index kept from before now addresses the next entry.
        /// </summary>
        public bool RemoveAtMeasurement(int index)
        {
            if ((index < 0) || (index >= _measurements.Count))
            {
                return false;
            }
            else
            {
                _measurements.RemoveAt(index);
                return true;
            }
        }

        /// <summary>
        /// Same rules as RemoveAtMeasurement, bounded by FeatureCount.
        /// </summary>
        public bool RemoveAtFeature(int index)
        {
            if ((index < 0) || (index >= _features.Count))
            {
                return false;
            }
            else
            {
                _features.RemoveAt(index);
                return true;
            }
        }

        /// <summary>
        /// Same rules as RemoveAtMeasurement, bounded by ToolDataCount.
        /// </summary>
        public bool RemoveAtToolData(int index)
        {
            if ((index < 0) || (index >= _toolData.Count))
            {
                return false;
            }
            else
            {
                _toolData.RemoveAt(index);
                return true;
            }
        }

        public void RemoveAllMeasurements()
        {
            _measurements.Clear();
        }
        public void RemoveAllFeatures()
        {
            _features.Clear();
        }
        public void RemoveAllToolData()
        {
            _toolData.Clear();
        }
    }

    /// <summary>
    /// Contains general job settings and measurements / features / raw data of
    /// all tools.
    /// </summary>
    public class Job
    {
        /// <summary>
        /// Same role as in Tool: set only by Dispose, so later calls return at once.
        /// </summary>
        private bool Disposed;

        private string _jobName;                            // Name of job
        private List<RawData> _rawData;                     // contains the job-raw data
        private List<Tool> _tools;                          // contains a list of tools

        public string JobName
        {
            get
            {
                return _jobName;
            }
            set
            {
                _jobName = value;
            }
        }

        /// <summary>
        /// Contains the number of job-raw data
        /// </summary>
        public int RawDataCount
        {
            get
            {
                return _rawData.Count;
            }
        }

        /// <summary>
        /// Contains the number of tools which are attached
        /// </summary>
        public int ToolCount
        {
            get
            {
                return _tools.Count;
            }
        }
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public Job()
        {
            Disposed = false;

            // Created before Clear, which only empties them.
            _rawData = new List<RawData>();
            _tools = new List<Tool>();

            Clear();
        }

        /// <summary>
        /// Implements the Dispose-Pattern which is suggested by MSDN.
        /// This Function is required by the destructor.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implements the Dispose-Pattern which is suggested by MSDN.
        /// </summary>
        /// <param name="disposing">True if the class is not yet in the GC-process.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed) return;

            if (_rawData != null)
            {
                _rawData.Clear();
                _rawData = null;
            }

            // The tools are dropped from the list, not disposed; each Tool is left to its own
            // finalizer.
            if (_tools != null)
            {
                _tools.Clear();
                _tools = null;
            }

            Disposed = true;
        }

        /// <summary>
        /// Calls the Dispose-Function if the user forgets to call it.
        /// </summary>
        ~Job()
        {
            Dispose(false);
        }

        /// <summary>
        /// Clears all parameters and removes all tools.
        /// </summary>
        public void Clear()
        {
            _jobName = "";
            _rawData.Clear();
            _tools.Clear();
        }

        /// <summary>
        /// Assigns all parameters and all tools from the source job to this instance.
        /// </summary>
        /// <param name="job">Source Job</param>
        public void AssignFrom(Job job)
        {
            // As in Tool.AssignFrom, Clear runs first. Assigning a job from itself leaves it
            // empty, and a null source throws after this job is already cleared.
            Clear();

            this._jobName = job._jobName;

            for (int i = 0; i < job._rawData.Count; i++)
            {
                RawData TempRawData = new RawData();
                TempRawData.AssignFrom(job._rawData[i]);
                _rawData.Add(TempRawData);
            }

            // Every tool is deep-copied through Tool.AssignFrom, so the new job shares no Tool
            // objects with the source.
            for (int i = 0; i < job._tools.Count; i++)
            {
                Tool TempTool = new Tool();
                TempTool.AssignFrom(job._tools[i]);
                _tools.Add(TempTool);
            }
        }

        /// <summary>
        /// Returns the job-raw data with index idx. If idx is invalid,
        /// null is returned. 
        /// </summary>
        /// <param name="index">Index of the required job-raw data. Must be greater equal 0 and less than RawDataCount</param>
        /// <returns>RawData</returns>
        public RawData GetRawData(int index)
        {
            RawData result = null;

            // Returns a copy; changes reach the job only through SetRawData.
            if ((index >= 0) && (index < _rawData.Count))
            {
                result = new RawData();
                result.AssignFrom(_rawData[index]);
            }
            return result;
        }

        /// <summary>
        /// Sets the job-raw data with index idx.
        /// </summary>
        /// <param name="index">Index of the job-raw data. Must be greater equal 0 and less than RawDataCount</param>
        /// <param name="rawData">Source job-raw data</param>
        /// <returns></returns>
        public bool SetRawData(int index, RawData rawData)
        {
            // Copies the values into the stored entry. An out-of-range index returns false and
            // changes nothing.
            if ((index >= 0) && (index < _rawData.Count))
            {
                _rawData[index].AssignFrom(rawData);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the caller's object itself, unlike the Attach methods of Tool. Later changes
        /// through that reference show up in the job.
        /// </summary>
        public void AttachRawData(RawData rawData)
        {
            _rawData.Add(rawData);
        }

        /// <summary>
        /// The index may equal RawDataCount, which appends. The object is stored by reference, as
        /// in AttachRawData.
        /// </summary>
        public bool InsertRawData(int index, RawData rawData)
        {
            if ((index < 0) || (index > _rawData.Count))
            {
                return false;
            }
            else
            {
                _rawData.Insert(index, rawData);
                return true;
            }
        }

        /// <summary>
        /// Later entries move down by one, so indexes kept from before shift.
        /// </summary>
        public bool RemoveAtRawData(int index)
        {
            if ((index < 0) || (index >= _rawData.Count))
            {
                return false;
            }
            else
            {
                _rawData.RemoveAt(index);
                return true;
            }
        }

        public void RemoveAllRawData()
        {
            _rawData.Clear();
        }

        /// <summary>
        /// Returns the tool with index idx. If idx is invalid,
        /// null is returned. 
        /// </summary>
        /// <param name="index">Index of the required tool. Must be greater equal 0 and less than ToolCount</param>
        /// <returns>A copy of the tool is returned. All measurement entries are copied, too.</returns>
        public Tool GetTool(int index)
        {
            Tool result = null;

            // Returns a deep copy including all entries. Editing it changes nothing in the job
            // until it is passed to SetTool.
            if ((index >= 0) && (index < _tools.Count))
            {
                result = new Tool();
                result.AssignFrom(_tools[index]);
            }
            return result;
        }

        /// <summary>
        /// Sets the tool with index idx.
        /// </summary>
        /// <param name="index">Index of the required tool. Must be greater equal 0 and less than ToolCount</param>
        /// <param name="tool">Source tool</param>
        /// <returns></returns>
        public bool SetTool(int index, Tool tool)
        {
            if ((index >= 0) && (index < _tools.Count))
            {
                // Copies into the stored Tool through Tool.AssignFrom. A null tool throws after
                // the stored tool has already been cleared.
                _tools[index].AssignFrom(tool);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the reference itself. A null tool is accepted here, but GetTool, SetTool and
        /// Job.AssignFrom then throw at that entry, because Tool.AssignFrom reads from its source.
        /// </summary>
        public void AttachTool(Tool tool)
        {
            _tools.Add(tool);
        }

        /// <summary>
        /// The index may equal ToolCount, which appends. The tool is stored by reference, as in
        /// AttachTool.
        /// </summary>
        public bool InsertTool(int index, Tool tool)
        {
            if ((index < 0) || (index > _tools.Count))
            {
                return false;
            }
            else
            {
                _tools.Insert(index, tool);
                return true;
            }
        }

        /// <summary>
        /// Later tools move down by one, so indexes kept from before shift.
        /// </summary>
        public bool RemoveAtTool(int index)
        {
            if ((index < 0) || (index >= _tools.Count))
            {
                return false;
            }
            else
            {
                _tools.RemoveAt(index);
                return true;
            }
        }

        public void RemoveAllTool()
        {
            _tools.Clear();
        }
    }
}
