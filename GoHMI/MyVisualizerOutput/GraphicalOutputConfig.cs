using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace GoHMI.MyVisualizerOutput
{
    /// <summary>
    /// Class represents the configuration of the output for the visualization.
    /// </summary>
    public class GraphicalOutputConfig
    {
        //auxiliary fields
        private string _name; //configuration name
        private int _ID; //number for identification of the configuration
        private int _serial; //number serial of the visualization
        private string _jobName; //name of the job

        //general settings
        private Types.VisType _visualizerType; //type of the visualization(2D or 3D)
        private int _visualizerID; //visualization identification
        private LabelledFrame _labelledFrame; //visualization frame with labels

        //elements to be outputted inside the frame
        private List<ElementBase> _elementList;

        /// <summary>
        /// Property contains the name of the configuration.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// Property contains the identification number of the configuration.
        /// </summary>
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// Property contains the serial number of the visualization.
        /// </summary>
        public int Serial
        {
            get
            {
                return _serial;
            }
            set
            {
                this._serial = value;
            }
        }

        /// <summary>
        /// Property contains the name of the job.
        /// </summary>
        public string JobName
        {
            get
            {
                return _jobName;
            }
            set
            {
                this._jobName = value;
            }
        }

        /// <summary>
        /// Property contains the visualizer type used.
        /// </summary>
        public Types.VisType VisualizerType
        {
            get
            {
                return this._visualizerType;
            }
            set
            {
                this._visualizerType = value;
            }
        }

        /// <summary>
        /// Property contains the identification number of the visualizer used.
        /// </summary>
        public int VisualizerID
        {
            get
            {
                return this._visualizerID;
            }
            set
            {
                this._visualizerID = value;
            }
        }

        /// <summary>
        /// Property returns the labelled frame instance.
        /// </summary>
        public LabelledFrame labelledFrame
        {
            get
            {
                return _labelledFrame;
            }
        }

        /// <summary>
        /// Property returns the number of the visualizer elements.
        /// </summary>
        public int ElementCount
        {
            get
            {
                if (_elementList == null)
                    return 0;
                else
                    return _elementList.Count;
            }
        }

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public GraphicalOutputConfig()
        {
            _elementList = new List<ElementBase>();
            _labelledFrame = new LabelledFrame();
            // Clear relies on both the list and the frame existing, so they must be created before
            // it is called.
            Clear();
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~GraphicalOutputConfig()
        {
            // The finalizer only drops references; it releases nothing else.
            for (int i = 0; i < _elementList.Count; i++)
            {
                _elementList[i] = null;
            }
            _elementList.Clear();
            _elementList = null;
            _labelledFrame = null;
        }

        /// <summary>
        /// Method clears the visualization consiguration.
        /// </summary>
        public void Clear()
        {
            // These are the defaults every new, cleared or failed-to-load configuration gets.
            _name = "Unnamed";
            _ID = CreateRandomID();
            // A serial of -1 means "not set"; IsValid rejects any serial below 0.
            _serial = -1; //empty value
            // An empty job name also fails IsValid, so a cleared configuration is never valid
            // until these values are set.
            _jobName = "";
            // The default is 3D; vis_Invalid is never set here.
            _visualizerType = Types.VisType.vis_3D;
            _visualizerID = 0; //default value
            // The frame object is kept and only cleared, so references to labelledFrame stay the
            // same object after Clear.
            _labelledFrame.Clear(); //clear frame from labels
            //remove all the elements
            for (int i = 0; i < _elementList.Count; i++)
            {
                _elementList[i] = null;
            }
            _elementList.Clear();
        }

        /// <summary>
        /// Method assigns general values to the current object from the source object.
        /// </summary>
        /// <param name="source">The source object</param>
        public void AssignFromOnlyGeneral(GraphicalOutputConfig source)
        {
            // Only the general settings and the frame are copied; the element list of this object
            // is left as it is.
            _name = source._name;
            _ID = source._ID;
            _serial = source._serial;
            _jobName = source._jobName;
            _visualizerType = source._visualizerType;
            _visualizerID = source._visualizerID;
            // The frame is copied into this object's own frame instance, not shared with the
            // source.
            _labelledFrame.AssignFrom(source._labelledFrame); //assign frame
        }

        /// <summary>
        /// Method assigns values to the current object from the source object.
        /// </summary>
        /// <param name="source">Source object</param>
        public void AssignFrom(GraphicalOutputConfig source)
        {
            _name = source._name;
            _ID = source._ID;
            _serial = source._serial;
            _jobName = source._jobName;
            _visualizerType = source._visualizerType;
            _visualizerID = source._visualizerID;
            _labelledFrame.AssignFrom(source._labelledFrame); //assign frame
            //assign element list
            for (int i = 0; i < _elementList.Count; i++)
            {//remove all the elements in the current list
                _elementList[i] = null;
            }
            _elementList.Clear();
            for (int i = 0; i < source._elementList.Count; i++)
            {
                // Each element is copied into a new object of its own type, so this configuration
                // never shares element objects with the source.
                Types.ElementType targettype = source._elementList[i].Type;
                switch (targettype)
                {
                    case Types.ElementType.elem_Surface3D:
                        {
                            ElementSurface3D source_element = new ElementSurface3D();
                            source_element.AssignFrom((ElementSurface3D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Point3D:
                        {
                            ElementPoint3D source_element = new ElementPoint3D();
                            source_element.AssignFrom((ElementPoint3D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Line3D:
                        {
                            ElementLine3D source_element = new ElementLine3D();
                            source_element.AssignFrom((ElementLine3D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Circle3D:
                        {
                            ElementCircle3D source_element = new ElementCircle3D();
                            source_element.AssignFrom((ElementCircle3D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Plane3D:
                        {
                            ElementPlane3D source_element = new ElementPlane3D();
                            source_element.AssignFrom((ElementPlane3D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Sphere3D:
                        {
                            ElementSphere3D source_element = new ElementSphere3D();
                            source_element.AssignFrom((ElementSphere3D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Cube3D:
                        {
                            ElementCube3D source_element = new ElementCube3D();
                            source_element.AssignFrom((ElementCube3D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Cylinder3D:
                        {
                            ElementCylinder3D source_element = new ElementCylinder3D();
                            source_element.AssignFrom((ElementCylinder3D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_PolygonPrism3D:
                        {
                            ElementPolygonPrism3D source_element = new ElementPolygonPrism3D();
                            source_element.AssignFrom((ElementPolygonPrism3D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Profile2D:
                        {
                            ElementProfile2D source_element = new ElementProfile2D();
                            source_element.AssignFrom((ElementProfile2D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Point2D:
                        {
                            ElementPoint2D source_element = new ElementPoint2D();
                            source_element.AssignFrom((ElementPoint2D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Line2D:
                        {
                            ElementLine2D source_element = new ElementLine2D();
                            source_element.AssignFrom((ElementLine2D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Circle2D:
                        {
                            ElementCircle2D source_element = new ElementCircle2D();
                            source_element.AssignFrom((ElementCircle2D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Rectangle2D:
                        {
                            ElementRectangle2D source_element = new ElementRectangle2D();
                            source_element.AssignFrom((ElementRectangle2D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    case Types.ElementType.elem_Polygon2D:
                        {
                            ElementPolygon2D source_element = new ElementPolygon2D();
                            source_element.AssignFrom((ElementPolygon2D)(source._elementList[i]));
                            this._elementList.Add(source_element); //addsource element into the config element list
                            break;
                        }
                    // An element of an unknown type is skipped, so the copy can hold fewer
                    // elements than the source.
                    default: break;
                }
            }
        }

        /// <summary>
        /// Method checks if the all general and element settings have valid values.
        /// </summary>
        /// <returns>true if all the settings are valid, false otherwise, the visualizer can not be run</returns>
        public bool IsValid()
        {
            // Any check that fails returns at once; the rest is not checked.
            if (_serial < 0)
                return false;
            if (_jobName == "")
                return false;
            if (_visualizerType == Types.VisType.vis_Invalid)
                return false;
            if (!(_labelledFrame.IsValid()))
                return false;
            // An empty element list is accepted; only the general values and the frame must then
            // be valid.
            for (int i = 0; i < ElementCount; i++)
            {
                // The cast for each type calls that type's own IsValid; the stored Type must
                // therefore match the real class of the element.
                switch (_elementList[i].Type)
                {
                    case Types.ElementType.elem_Surface3D:
                        {
                            if (!(((ElementSurface3D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Point3D:
                        {
                            if (!(((ElementPoint3D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Line3D:
                        {
                            if (!(((ElementLine3D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Circle3D:
                        {
                            if (!(((ElementCircle3D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Plane3D:
                        {
                            if (!(((ElementPlane3D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Sphere3D:
                        {
                            if (!(((ElementSphere3D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Cube3D:
                        {
                            if (!(((ElementCube3D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Cylinder3D:
                        {
                            if (!(((ElementCylinder3D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_PolygonPrism3D:
                        {
                            if (!(((ElementPolygonPrism3D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Profile2D:
                        {
                            if (!(((ElementProfile2D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Point2D:
                        {
                            if (!(((ElementPoint2D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Line2D:
                        {
                            if (!(((ElementLine2D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Circle2D:
                        {
                            if (!(((ElementCircle2D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Rectangle2D:
                        {
                            if (!(((ElementRectangle2D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    case Types.ElementType.elem_Polygon2D:
                        {
                            if (!(((ElementPolygon2D)(_elementList[i])).IsValid()))
                                return false;
                            break;
                        }
                    default:
                        // An element of an unknown type makes the whole configuration invalid.
                        return false;
                }
            }
            return true; //if all the settings are OK, return true
        }

        /// <summary>
        /// Method creates the list with the identification numbers of the measurement values required for 
        /// visualizatoin of the 2D\3D objects.
        /// </summary>
        /// <param name="MeasIDs">List of measurement outputs to be visualized inside labels</param>
        private void CreateMeasIDList(ref List<int> MeasIDs)
        {
            // The passed list is reused if it exists, so the caller keeps the same list object and
            // finds only the new IDs in it.
            if (MeasIDs == null) //if output list for results does not exist, create it, otherwise empty it
                MeasIDs = new List<int>();
            else
                MeasIDs.Clear();
            for (int i = 0; i < this.ElementCount; i++)
            {
                // Left null so that an element that has no IDs can leave it null; the check below
                // handles both null and empty.
                List<int> MeasIDList = null; //no initialization so that no memory is allocated
                _elementList[i].GetMeasIDList(ref MeasIDList); //get measurement IDs from the element
                //check if some identification numbers are returned
                if (MeasIDList != null && MeasIDList.Count() > 0)
                {
                    for (int j = 0; j < MeasIDList.Count(); j++)
                    {
                        // Duplicates are skipped, so each ID appears only once, in the order it
                        // was first met. Example: elements giving {3, 5} and {5, 7} yield {3, 5,
                        // 7}.
                        if (!(MeasIDs.Contains(MeasIDList[j])))
                            MeasIDs.Add(MeasIDList[j]); //add the identification number if it is not present in the list
                    }
                }
            }
        }

        /// <summary>
        /// Method creates the list with the identification numbers of the point features
        /// required for visualization of the 2D\3D objects.
        /// </summary>
        /// <param name="FeatIDs">List of feature identification numbers to be visualized inside labels</param>
        private void CreatePointFeatureIDList(ref List<int> FeatIDs)
        {
            // The passed list is reused if it exists, otherwise a new one is created; either way
            // it starts empty.
            if (FeatIDs == null) //if output list for results does not exist, create it, otherwise empty it
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
            for (int i = 0; i < this.ElementCount; i++)
            {
                List<int> FeatIDList = null; //no initialization so that no memory is allocated
                _elementList[i].GetPointFeatureIDList(ref FeatIDList); //get feature IDs from the element
                //check if some identification numbers are returned
                if (FeatIDList != null && FeatIDList.Count() > 0)
                {
                    for (int j = 0; j < FeatIDList.Count(); j++)
                    {
                        // Each ID appears only once, in the order of first appearance across the
                        // elements.
                        if (!(FeatIDs.Contains(FeatIDList[j])))
                            FeatIDs.Add(FeatIDList[j]); //add the identification number if it is not present in the list
                    }
                }
            }
        }

        /// <summary>
        /// Method creates the list with the identification numbers of the line features required for 
        /// visualization of the 2D\3D objects.
        /// </summary>
        /// <param name="FeatIDs">List of feature identification numbers to be visualized inside labels</param>
        private void CreateLineFeatureIDList(ref List<int> FeatIDs)
        {
            // The passed list is reused if it exists, otherwise a new one is created; either way
            // it starts empty.
            if (FeatIDs == null) //if output list for results does not exist, create it, otherwise empty it
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
            for (int i = 0; i < this.ElementCount; i++)
            {
                List<int> FeatIDList = null; //no initialization so that no memory is allocated
                _elementList[i].GetLineFeatureIDList(ref FeatIDList); //get feature IDs from the element
                //check if some identification numbers are returned
                if (FeatIDList != null && FeatIDList.Count() > 0)
                {
                    for (int j = 0; j < FeatIDList.Count(); j++)
                    {
                        // Each ID appears only once, in the order of first appearance across the
                        // elements.
                        if (!(FeatIDs.Contains(FeatIDList[j])))
                            FeatIDs.Add(FeatIDList[j]); //add the identification number if it is not present in the list
                    }
                }
            }
        }

        /// <summary>
        /// Method creates the list with the identification numbers of the plane features required for 
        /// visualization of the 2D\3D objects.
        /// </summary>
        /// <param name="FeatIDs">List of feature identification numbers to be visualized inside labels</param>
        private void CreatePlaneFeatureIDList(ref List<int> FeatIDs)
        {
            // The passed list is reused if it exists, otherwise a new one is created; either way
            // it starts empty.
            if (FeatIDs == null) //if output list for results does not exist, create it, otherwise empty it
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
            for (int i = 0; i < this.ElementCount; i++)
            {
                List<int> FeatIDList = null; //no initialization so that no memory is allocated
                _elementList[i].GetPlaneFeatureIDList(ref FeatIDList); //get feature IDs from the element
                //check if some identification numbers are returned
                if (FeatIDList != null && FeatIDList.Count() > 0)
                {
                    for (int j = 0; j < FeatIDList.Count(); j++)
                    {
                        // Each ID appears only once, in the order of first appearance across the
                        // elements.
                        if (!(FeatIDs.Contains(FeatIDList[j])))
                            FeatIDs.Add(FeatIDList[j]); //add the identification number if it is not present in the list
                    }
                }
            }
        }

        /// <summary>
        /// Method creates the list with the identification numbers of the circle features
        /// required for visualization of the 2D\3D objects.
        /// </summary>
        /// <param name="FeatIDs">List of feature identification numbers to be visualized inside labels</param>
        private void CreateCircleFeatureIDList(ref List<int> FeatIDs)
        {
            // The passed list is reused if it exists, otherwise a new one is created; either way
            // it starts empty.
            if (FeatIDs == null) //if output list for results does not exist, create it, otherwise empty it
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
            for (int i = 0; i < this.ElementCount; i++)
            {
                List<int> FeatIDList = null; //no initialization so that no memory is allocated
                _elementList[i].GetCircleFeatureIDList(ref FeatIDList); //get feature IDs from the element
                //check if some identification numbers are returned
                if (FeatIDList != null && FeatIDList.Count() > 0)
                {
                    for (int j = 0; j < FeatIDList.Count(); j++)
                    {
                        // Each ID appears only once, in the order of first appearance across the
                        // elements.
                        if (!(FeatIDs.Contains(FeatIDList[j])))
                            FeatIDs.Add(FeatIDList[j]); //add the identification number if it is not present in the list
                    }
                }
            }
        }

        /// <summary>
        /// Method creates the list of identification numbers of the tool data.
        /// </summary>
        /// <param name="ToolDataIDs">List of tool data to be used inside labels</param>
        private void CreateToolDataIDList(ref List<int> ToolDataIDs)
        {
            // The passed list is reused if it exists, otherwise a new one is created; either way
            // it starts empty.
            if (ToolDataIDs == null) //if output list for results does not exist, create it, otherwise empty it
                ToolDataIDs = new List<int>();
            else
                ToolDataIDs.Clear();
            for (int i = 0; i < this.ElementCount; i++)
            {
                List<int> ToolDataIDList = null; //no initialization so that no memory is allocated
                _elementList[i].GetToolDataIDList(ref ToolDataIDList); //get tool data IDs from the element
                //check if some identification numbers are returned
                if (ToolDataIDList != null && ToolDataIDList.Count() > 0)
                {
                    for (int j = 0; j < ToolDataIDList.Count(); j++)
                    {
                        // Each ID appears only once, in the order of first appearance across the
                        // elements.
                        if (!(ToolDataIDs.Contains(ToolDataIDList[j])))
                            ToolDataIDs.Add(ToolDataIDList[j]); //add the identification number if it is not present in the list
                    }
                }
            }
        }

        /// <summary>
        /// Method creates the list with the identification numbers of the data sources which are required for the surfaces visualization.
        /// </summary>
        /// <param name="DataSources">List of data source identification numbers</param>
        private void CreateSurfaceDataSourceList(ref List<int> DataSources)
        {
            // The passed list is reused if it exists, otherwise a new one is created; either way
            // it starts empty.
            if (DataSources == null) //if output list for results does not exist, create it, otherwise empty it
                DataSources = new List<int>();
            else
                DataSources.Clear();
            for (int i = 0; i < this.ElementCount; i++)
            {
                List<int> DataSourceList = null; //no initialization so that no memory is allocated
                _elementList[i].GetSurfaceDataSourceList(ref DataSourceList); //get data source IDs from the element
                //check if some identification numbers are returned
                if (DataSourceList != null && DataSourceList.Count() > 0)
                {
                    for (int j = 0; j < DataSourceList.Count(); j++)
                    {
                        // Each data source appears only once, in the order of first appearance
                        // across the elements.
                        if (!(DataSources.Contains(DataSourceList[j])))
                            DataSources.Add(DataSourceList[j]); //add the identification number if it is not present in the list
                    }
                }
            }
        }

        /// <summary>
        /// Method creates the list os identification numbers of intensity data sources.
        /// </summary>
        /// <param name="DataSources">List of data sources to use</param>
        private void CreateSurfaceIntensityDataSourceList(ref List<int> DataSources)
        {
            // The passed list is reused if it exists, otherwise a new one is created; either way
            // it starts empty.
            if (DataSources == null) //if output list for results does not exist, create it, otherwise empty it
                DataSources = new List<int>();
            else
                DataSources.Clear();
            for (int i = 0; i < this.ElementCount; i++)
            {
                List<int> DataSourceList = null; //no initialization so that no memory is allocated
                _elementList[i].GetSurfaceIntensityDataSourceList(ref DataSourceList); //get data source IDs from the element
                //check if some identification numbers are returned
                if (DataSourceList != null && DataSourceList.Count() > 0)
                {
                    for (int j = 0; j < DataSourceList.Count(); j++)
                    {
                        // Each data source appears only once, in the order of first appearance
                        // across the elements.
                        if (!(DataSources.Contains(DataSourceList[j])))
                            DataSources.Add(DataSourceList[j]); //add the identification number if it is not present in the list
                    }
                }
            }
        }

        /// <summary>
        /// Method creates the list identification numbers of profile data sources.
        /// </summary>
        /// <param name="DataSources">List of data sources to use</param>
        private void CreateProfileDataSourceList(ref List<int> DataSources)
        {
            // The passed list is reused if it exists, otherwise a new one is created; either way
            // it starts empty.
            if (DataSources == null) //if output list for results does not exist, create it, otherwise empty it
                DataSources = new List<int>();
            else
                DataSources.Clear();
            for (int i = 0; i < this.ElementCount; i++)
            {
                List<int> DataSourceList = null; //no initialization so that no memory is allocated
                _elementList[i].GetProfileDataSourceList(ref DataSourceList); //get data source IDs from the element
                //check if some identification numbers are returned
                if (DataSourceList != null && DataSourceList.Count() > 0)
                {
                    for (int j = 0; j < DataSourceList.Count(); j++)
                    {
                        // Each data source appears only once, in the order of first appearance
                        // across the elements.
                        if (!(DataSources.Contains(DataSourceList[j])))
                            DataSources.Add(DataSourceList[j]); //add the identification number if it is not present in the list
                    }
                }
            }
        }

        /// <summary>
        /// Method creates random identification number ranged from the min value to the max value of integer nummber.
        /// </summary>
        /// <returns>Random identification number</returns>
        private int CreateRandomID()
        {
            // The upper bound of Random.Next is exclusive, so Int32.MaxValue itself is never
            // returned, but negative IDs are.
            return new Random().Next(Int32.MinValue, Int32.MaxValue);
        }

        /// <summary>
        /// Method attaches an empty element with the default values to the list.
        /// </summary>
        /// <param name="type">Type of the 2D\3D object</param>
        /// <returns>true if no error occured. false otherwise</returns>
        public bool AttachEmptyElement(Types.ElementType type)
        {
            // The new element is appended at the end with the defaults of its own constructor.
            switch (type)
            {
                case Types.ElementType.elem_Surface3D:
                    {
                        ElementSurface3D newelement = new ElementSurface3D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Point3D:
                    {
                        ElementPoint3D newelement = new ElementPoint3D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Line3D:
                    {
                        ElementLine3D newelement = new ElementLine3D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Circle3D:
                    {
                        ElementCircle3D newelement = new ElementCircle3D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Plane3D:
                    {
                        ElementPlane3D newelement = new ElementPlane3D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Sphere3D:
                    {
                        ElementSphere3D newelement = new ElementSphere3D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Cube3D:
                    {
                        ElementCube3D newelement = new ElementCube3D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Cylinder3D:
                    {
                        ElementCylinder3D newelement = new ElementCylinder3D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_PolygonPrism3D:
                    {
                        ElementPolygonPrism3D newelement = new ElementPolygonPrism3D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Profile2D:
                    {
                        ElementProfile2D newelement = new ElementProfile2D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Point2D:
                    {
                        ElementPoint2D newelement = new ElementPoint2D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Line2D:
                    {
                        ElementLine2D newelement = new ElementLine2D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Circle2D:
                    {
                        ElementCircle2D newelement = new ElementCircle2D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Rectangle2D:
                    {
                        ElementRectangle2D newelement = new ElementRectangle2D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                case Types.ElementType.elem_Polygon2D:
                    {
                        ElementPolygon2D newelement = new ElementPolygon2D();
                        this._elementList.Add(newelement);
                        return true;
                    }
                // An unknown type adds nothing and is logged.
                default:
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: AttachEmptyElement: Unknown element type");
                        }
                        return false;
                    }
            }
        }

        /// <summary>
        /// Method attaches existing element as a new element. Only specific element properties are copied the other are not.
        /// </summary>
        /// <param name="element">The source element</param>
        /// <returns>true if no error occured</returns>
        public bool AttachElement(ElementBase element)
        {
            // Stays false for an unknown type, so such an element is never added and the error is
            // logged.
            bool bResult = false;
            Types.ElementType eletype = element.Type;
            switch (eletype)
            {
                case Types.ElementType.elem_Surface3D:
                    {
                        ElementSurface3D newelement = new ElementSurface3D();
                        // Only what AssignFromBase copies is taken over; the element is added only
                        // when that copy succeeds.
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Point3D:
                    {
                        ElementPoint3D newelement = new ElementPoint3D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Line3D:
                    {
                        ElementLine3D newelement = new ElementLine3D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Circle3D:
                    {
                        ElementCircle3D newelement = new ElementCircle3D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Plane3D:
                    {
                        ElementPlane3D newelement = new ElementPlane3D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Sphere3D:
                    {
                        ElementSphere3D newelement = new ElementSphere3D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Cube3D:
                    {
                        ElementCube3D newelement = new ElementCube3D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Cylinder3D:
                    {
                        ElementCylinder3D newelement = new ElementCylinder3D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_PolygonPrism3D:
                    {
                        ElementPolygonPrism3D newelement = new ElementPolygonPrism3D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Profile2D:
                    {
                        ElementProfile2D newelement = new ElementProfile2D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Point2D:
                    {
                        ElementPoint2D newelement = new ElementPoint2D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Line2D:
                    {
                        ElementLine2D newelement = new ElementLine2D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Circle2D:
                    {
                        ElementCircle2D newelement = new ElementCircle2D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Rectangle2D:
                    {
                        ElementRectangle2D newelement = new ElementRectangle2D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
                case Types.ElementType.elem_Polygon2D:
                    {
                        ElementPolygon2D newelement = new ElementPolygon2D();
                        bResult = newelement.AssignFromBase(element);
                        if (bResult == true)
                        {
                            this._elementList.Add(newelement);
                        }
                        break;
                    }
            }
            if (!bResult)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: AttachElement: Error");
                }
            }
            return bResult;
        }

        /// <summary>
        /// Method inserts empty element to the index place in the list.
        /// </summary>
        /// <param name="index">Index of the position in the list, where the new element is to be inserted</param>
        /// <param name="type">Element type to insert</param>
        /// <returns>true if no error occured</returns>
        public bool InsertEmptyElement(int index, Types.ElementType type)
        {
            // Index equal to the count is allowed and appends at the end; anything outside
            // 0..Count is refused.
            if (index < 0 || index > this._elementList.Count)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: InsertEmptyElement: Index out of range");
                }
                return false;
            }
            switch (type)
            {
                case Types.ElementType.elem_Surface3D:
                    {
                        ElementSurface3D newelement = new ElementSurface3D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Point3D:
                    {
                        ElementPoint3D newelement = new ElementPoint3D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Line3D:
                    {
                        ElementLine3D newelement = new ElementLine3D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Circle3D:
                    {
                        ElementCircle3D newelement = new ElementCircle3D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Plane3D:
                    {
                        ElementPlane3D newelement = new ElementPlane3D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Sphere3D:
                    {
                        ElementSphere3D newelement = new ElementSphere3D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Cube3D:
                    {
                        ElementCube3D newelement = new ElementCube3D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Cylinder3D:
                    {
                        ElementCylinder3D newelement = new ElementCylinder3D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_PolygonPrism3D:
                    {
                        ElementPolygonPrism3D newelement = new ElementPolygonPrism3D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Profile2D:
                    {
                        ElementProfile2D newelement = new ElementProfile2D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Point2D:
                    {
                        ElementPoint2D newelement = new ElementPoint2D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Line2D:
                    {
                        ElementLine2D newelement = new ElementLine2D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Circle2D:
                    {
                        ElementCircle2D newelement = new ElementCircle2D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Rectangle2D:
                    {
                        ElementRectangle2D newelement = new ElementRectangle2D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                case Types.ElementType.elem_Polygon2D:
                    {
                        ElementPolygon2D newelement = new ElementPolygon2D();
                        this._elementList.Insert(index, newelement);
                        return true;
                    }
                default:
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: InsertEmptyElement: Unknown element type");
                        }
                        return false;
                    }
            }
        }

        /// <summary>
        /// Method removes all the elements from the list.
        /// </summary>
        public void RemoveAllElements()
        {
            for (int i = 0; i < this._elementList.Count; i++)
            {
                _elementList[i] = null;
            }
            _elementList.Clear();
        }

        /// <summary>
        /// Method removes the element on the given index from the list.
        /// </summary>
        /// <param name="index">The index position of the element to remove</param>
        /// <returns>true if no error occured</returns>
        public bool RemoveAtElement(int index)
        {
            // Only existing positions 0..Count-1 can be removed.
            if (index < 0 || index >= _elementList.Count)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: RemoveElement: Index out of range");
                }
                return false;
            }
            _elementList[index] = null;
            _elementList.RemoveAt(index);
            return true;
        }

        /// <summary>
        /// Method returns the visualization element from the list on defined position.
        /// </summary>
        /// <param name="index">Index of the position in the list</param>
        /// <returns>The element on the defined position (copy) or null</returns>
        public ElementBase GetElement(int index)
        {
            if (index < 0 || index >= this.ElementCount)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: GetElement: Index out of range");
                }
                return null; //if index is out of range, return null
            }
            // A copy is returned, so changes to the returned element do not affect the list until
            // passed back through SetElement.
            switch (_elementList[index].Type)
            {
                case Types.ElementType.elem_Surface3D:
                    {
                        ElementSurface3D returnElement = new ElementSurface3D();
                        returnElement.AssignFrom((ElementSurface3D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Point3D:
                    {
                        ElementPoint3D returnElement = new ElementPoint3D();
                        returnElement.AssignFrom((ElementPoint3D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Line3D:
                    {
                        ElementLine3D returnElement = new ElementLine3D();
                        returnElement.AssignFrom((ElementLine3D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Circle3D:
                    {
                        ElementCircle3D returnElement = new ElementCircle3D();
                        returnElement.AssignFrom((ElementCircle3D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Plane3D:
                    {
                        ElementPlane3D returnElement = new ElementPlane3D();
                        returnElement.AssignFrom((ElementPlane3D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Sphere3D:
                    {
                        ElementSphere3D returnElement = new ElementSphere3D();
                        returnElement.AssignFrom((ElementSphere3D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Cube3D:
                    {
                        ElementCube3D returnElement = new ElementCube3D();
                        returnElement.AssignFrom((ElementCube3D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Cylinder3D:
                    {
                        ElementCylinder3D returnElement = new ElementCylinder3D();
                        returnElement.AssignFrom((ElementCylinder3D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_PolygonPrism3D:
                    {
                        ElementPolygonPrism3D returnElement = new ElementPolygonPrism3D();
                        returnElement.AssignFrom((ElementPolygonPrism3D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Profile2D:
                    {
                        ElementProfile2D returnElement = new ElementProfile2D();
                        returnElement.AssignFrom((ElementProfile2D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Point2D:
                    {
                        ElementPoint2D returnElement = new ElementPoint2D();
                        returnElement.AssignFrom((ElementPoint2D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Line2D:
                    {
                        ElementLine2D returnElement = new ElementLine2D();
                        returnElement.AssignFrom((ElementLine2D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Circle2D:
                    {
                        ElementCircle2D returnElement = new ElementCircle2D();
                        returnElement.AssignFrom((ElementCircle2D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Rectangle2D:
                    {
                        ElementRectangle2D returnElement = new ElementRectangle2D();
                        returnElement.AssignFrom((ElementRectangle2D)(_elementList[index]));
                        return returnElement;
                    }
                case Types.ElementType.elem_Polygon2D:
                    {
                        ElementPolygon2D returnElement = new ElementPolygon2D();
                        returnElement.AssignFrom((ElementPolygon2D)(_elementList[index]));
                        return returnElement;
                    }
                default:
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: GetElement: Unknown element type");
                        }
                        // Null is returned both for a bad index and for an unknown type, so
                        // callers must check for null.
                        return null; //if unknown type is defined, return null
                    }
            }
        }

        /// <summary>
        /// Method assigns the values to the element on the defined position from the source element.
        /// </summary>
        /// <param name="index">Position of the element in the list to be assigned</param>
        /// <param name="element">Source element</param>
        /// <returns>true if no error occured</returns>
        public bool SetElement(int index, ElementBase element)
        {
            // Only an existing position can be replaced; SetElement never adds an element.
            if (index < 0 || index >= ElementCount) //check if the index is valid
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: SetElement: Index out of range");
                }
                return false; //if not, return invalid operation
            }
            // The new element must have the same type as the one it replaces; use RemoveAtElement
            // and InsertEmptyElement to change the type.
            if (_elementList[index].Type != element.Type) //check if the element types match
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: SetElement: Wrong element type");
                }
                return false;
            }
            Types.ElementType eletype = _elementList[index].Type;
            switch (eletype)
            {
                case Types.ElementType.elem_Surface3D:
                    {
                        // A copy of the passed element is stored, so the caller keeps its own
                        // object separate from the list.
                        ElementSurface3D newElement = new ElementSurface3D();
                        newElement.AssignFrom((ElementSurface3D)(element));
                        // Removing and inserting at the same index keeps the position of every
                        // other element unchanged.
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Point3D:
                    {
                        ElementPoint3D newElement = new ElementPoint3D();
                        newElement.AssignFrom((ElementPoint3D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Line3D:
                    {
                        ElementLine3D newElement = new ElementLine3D();
                        newElement.AssignFrom((ElementLine3D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Circle3D:
                    {
                        ElementCircle3D newElement = new ElementCircle3D();
                        newElement.AssignFrom((ElementCircle3D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Plane3D:
                    {
                        ElementPlane3D newElement = new ElementPlane3D();
                        newElement.AssignFrom((ElementPlane3D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Sphere3D:
                    {
                        ElementSphere3D newElement = new ElementSphere3D();
                        newElement.AssignFrom((ElementSphere3D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Cube3D:
                    {
                        ElementCube3D newElement = new ElementCube3D();
                        newElement.AssignFrom((ElementCube3D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Cylinder3D:
                    {
                        ElementCylinder3D newElement = new ElementCylinder3D();
                        newElement.AssignFrom((ElementCylinder3D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_PolygonPrism3D:
                    {
                        ElementPolygonPrism3D newElement = new ElementPolygonPrism3D();
                        newElement.AssignFrom((ElementPolygonPrism3D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Profile2D:
                    {
                        ElementProfile2D newElement = new ElementProfile2D();
                        newElement.AssignFrom((ElementProfile2D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Point2D:
                    {
                        ElementPoint2D newElement = new ElementPoint2D();
                        newElement.AssignFrom((ElementPoint2D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Line2D:
                    {
                        ElementLine2D newElement = new ElementLine2D();
                        newElement.AssignFrom((ElementLine2D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Circle2D:
                    {
                        ElementCircle2D newElement = new ElementCircle2D();
                        newElement.AssignFrom((ElementCircle2D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Rectangle2D:
                    {
                        ElementRectangle2D newElement = new ElementRectangle2D();
                        newElement.AssignFrom((ElementRectangle2D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                case Types.ElementType.elem_Polygon2D:
                    {
                        ElementPolygon2D newElement = new ElementPolygon2D();
                        newElement.AssignFrom((ElementPolygon2D)(element));
                        _elementList.RemoveAt(index); //remove the old element
                        this._elementList.Insert(index, newElement); //insert the element to the index position in the element list
                        return true;
                    }
                default:
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: SetElement: Unknown element type");
                        }
                        return false;
                    }
            }
        }

        /// <summary>
        /// Method returns the name of the XML node used for saving and loading of the visualizer config object.
        /// </summary>
        /// <returns>Name of the XML node</returns>
        public string GetNodeName()
        {
            // This name is used for the root node on save and is required on read; changing it
            // makes existing files unreadable.
            return "OutputConfig_Visualizer";
        }

        /// <summary>
        /// Method checks if the passed node is valid and saves all the configuration values to it.
        /// </summary>
        /// <param name="node">XML node for the config saving</param>
        /// <returns>true if no error occured. false otherwise</returns>
        public bool WriteXML(ref XmlNode node)
        {
            if (node == null)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Missing node");
                }
                return false;
            }
            bool bResult = true;
            //check the name of the passed node
            if (node.Name != this.GetNodeName())
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Wrong node name");
                }
                return false;
            }
            //check if the passed node has children. If yes, delete them
            if (node.HasChildNodes)
                node.RemoveAll();
            //check the owner XML document
            XmlDocument ownerDoc = node.OwnerDocument;
            // A document node has no owner document, so in that case the node itself is used to
            // create the new children.
            if (ownerDoc == null) //node is XML document
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    ownerDoc = (XmlDocument)node;
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Node owner is not a XML document");
                    }
                    return false; //if owner document can not be determined, return invalid operation value
                }
            }
            XmlElement newElem = null;
            XmlText newText = null;
            XmlNode subnode;
            //try to save general parameters
            try
            {
                //save name
                newElem = ownerDoc.CreateElement(string.Empty, "Name", string.Empty);
                newText = ownerDoc.CreateTextNode(this._name);
                newElem.AppendChild(newText);
                node.AppendChild(newElem);
                //save ID
                newElem = ownerDoc.CreateElement(string.Empty, "ID", string.Empty);
                newText = ownerDoc.CreateTextNode(this._ID.ToString());
                newElem.AppendChild(newText);
                node.AppendChild(newElem);
                //save serial
                newElem = ownerDoc.CreateElement(string.Empty, "Serial", string.Empty);
                newText = ownerDoc.CreateTextNode(this._serial.ToString());
                newElem.AppendChild(newText);
                node.AppendChild(newElem);
                //save job name
                newElem = ownerDoc.CreateElement(string.Empty, "JobName", string.Empty);
                newText = ownerDoc.CreateTextNode(this._jobName);
                newElem.AppendChild(newText);
                node.AppendChild(newElem);
                //save visualizer type
                newElem = ownerDoc.CreateElement(string.Empty, "Dim_2_or_3", string.Empty);
                // Every type other than vis_2D, including vis_Invalid, is written as "3D", so
                // after a save and reload an invalid type becomes vis_3D.
                if (_visualizerType == Types.VisType.vis_2D)
                    newText = ownerDoc.CreateTextNode("2D");
                else
                    newText = ownerDoc.CreateTextNode("3D");
                newElem.AppendChild(newText);
                node.AppendChild(newElem);
                //save frame node
                newElem = ownerDoc.CreateElement(string.Empty, labelledFrame.GetNodeName(), string.Empty);
                node.AppendChild(newElem);
            }
            catch (InvalidOperationException e) //"Memory allocation error"
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Exception: " + e.Message);
                }
                bResult = false;
            }
            catch (ArgumentException e) //"Invalid charakters"
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Exception: " + e.Message);
                }
                bResult = false;
            }
            //save visualizer frame
            subnode = null;
            if (bResult)
            {
                string expPath = labelledFrame.GetNodeName(); //search for the subnode with label frame and get this node
                try
                {
                    // The frame node is found again by its name so that the frame writes into the
                    // node that is now part of the tree.
                    bResult = XMLTools.GetSubNode(node, expPath, out subnode);
                }
                catch (System.Xml.XPath.XPathException e) //invalid xpath expression
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Exception: " + e.Message);
                    }
                    bResult = false;
                }
            }
            if (bResult)
            {
                bResult = this.labelledFrame.WriteXML(ref subnode); //call WriteXML method from the labelled frame
                if (!bResult)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Error on reading the general settings");
                    }
                }
            }
            if (bResult)
            {
                try
                {
                    //save element count
                    newElem = ownerDoc.CreateElement(string.Empty, "ElementCount", string.Empty);
                    // The element count is written before the element nodes; ReadXML uses it to
                    // know how many "Element_N" nodes to expect.
                    newText = ownerDoc.CreateTextNode(this.ElementCount.ToString());
                    newElem.AppendChild(newText);
                    node.AppendChild(newElem);
                }
                catch (InvalidOperationException e) //"Memory allocation error"
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Exception: " + e.Message);
                    }
                    bResult = false;
                }
                catch (ArgumentException e) //"Invalid charakters"
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Exception: " + e.Message);
                    }
                    bResult = false;
                }
            }
            if (bResult)
            {
                for (int i = 0; i < this.ElementCount; i++)
                {
                    // Element nodes are numbered from 1, so index 0 is written as "Element_1", and
                    // ReadXML expects the same numbering.
                    newElem = ownerDoc.CreateElement(string.Empty, "Element_" + (i + 1).ToString(), string.Empty); //add a subnode for every single element
                    node.AppendChild(newElem);
                    string expPath = "Element_" + (i + 1).ToString();
                    subnode = null;
                    try
                    {
                        bResult = XMLTools.GetSubNode(node, expPath, out subnode);
                    }
                    catch (System.Xml.XPath.XPathException e) //invalid xpath expression
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Exception: " + e.Message);
                        }
                        bResult = false;
                    }
                    if (!bResult)
                        break; //quit, if an error has occured
                    // The element's own node name is written as the first child of its wrapper;
                    // ReadXML takes the element type from that child name.
                    newElem = ownerDoc.CreateElement(string.Empty, _elementList[i].GetNodeName(), string.Empty);
                    subnode.AppendChild(newElem);
                    XmlNode valuesnode = null;
                    // Example: for the first element of a type whose node name is "Point3D" the
                    // path is "Element_1/Point3D".
                    expPath = "Element_" + (i + 1).ToString() + "/" + _elementList[i].GetNodeName();
                    try
                    {
                        bResult = XMLTools.GetSubNode(node, expPath, out valuesnode);
                    }
                    catch (System.Xml.XPath.XPathException e) //invalid xpath expression
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Exception: " + e.Message);
                        }
                        bResult = false;
                    }
                    if (!bResult)
                    {
                        break; //quit, if an error has occured
                    }
                    bResult = _elementList[i].WriteXML(ref valuesnode); //call WriteXML method from the element
                    if (!bResult)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXML: Error on writing of element " + (i + 1).ToString());
                        }
                        break;
                    }
                }
            }
            //check if an error has occured and clear the passed node if yes
            if (!bResult)
            {
                // On any failure every child is removed, so the node is never left partly written.
                node.RemoveAll();
            }
            return bResult; //return operation status
        }

        /// <summary>
        /// Method writess all the configuration parameters to the XML file. The current content of the file is deleted.
        /// </summary>
        /// <param name="filename">Name of the XML file</param>
        /// <returns>true if no error occured</returns>
        public bool WriteToXMLFile(string filename)
        {
            XMLDoc xmldoc = new XMLDoc();
            // The root is created with this class's node name because WriteXML refuses a node with
            // any other name.
            bool bResult = xmldoc.CreateEmptyXMLDoc(this.GetNodeName());
            if (bResult) //if the document was created successfully
            {
                System.Xml.XmlNode rootnode = xmldoc.GetRootNode();
                bResult = this.WriteXML(ref rootnode);
                if (!bResult)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXMLToFile: Error on writing XML to the file " + filename);
                    }
                }
                else
                {
                    // The file is saved only when the whole tree has been written without error,
                    // so a failed write does not change the file.
                    bResult = xmldoc.SaveXMLDoc(filename); //save the document
                    if (!bResult)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXMLToFile: Error on saving the file " + filename);
                        }
                    }
                }
            }
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: WriteXMLToFile: Error on opening the file " + filename);
                }
            }
            return bResult;
        }

        /// <summary>
        /// Method returns the Element_Type according to the node name.
        /// </summary>
        /// <param name="nodeName">Node name which represents the element</param>
        /// <param name="elemtype">Return element type</param>
        /// <returns>true if no error occured, false otherwise. If the operation is not successful, the return type is Element_Invalid</returns>
        private bool GetElementTypeFromNodeName(string nodeName, out Types.ElementType elemtype)
        {
            // The output is set before the switch so that the caller sees elem_Invalid whenever
            // false is returned.
            elemtype = Types.ElementType.elem_Invalid; //at the beginning, set the return type to the invalid value
            switch (nodeName)
            {
                // These names must be the same as the node names the element classes write, or a
                // saved file cannot be loaded again.
                case "Surface3D": { elemtype = Types.ElementType.elem_Surface3D; break; }
                case "Point3D": { elemtype = Types.ElementType.elem_Point3D; break; }
                case "Line3D": { elemtype = Types.ElementType.elem_Line3D; break; }
                case "Circle3D": { elemtype = Types.ElementType.elem_Circle3D; break; }
                case "Plane3D": { elemtype = Types.ElementType.elem_Plane3D; break; }
                case "Sphere3D": { elemtype = Types.ElementType.elem_Sphere3D; break; }
                case "Cube3D": { elemtype = Types.ElementType.elem_Cube3D; break; }
                case "Cylinder3D": { elemtype = Types.ElementType.elem_Cylinder3D; break; }
                case "PolygonPrism3D": { elemtype = Types.ElementType.elem_PolygonPrism3D; break; }
                case "Profile2D": { elemtype = Types.ElementType.elem_Profile2D; break; }
                case "Point2D": { elemtype = Types.ElementType.elem_Point2D; break; }
                case "Line2D": { elemtype = Types.ElementType.elem_Line2D; break; }
                case "Circle2D": { elemtype = Types.ElementType.elem_Circle2D; break; }
                case "Rectangle2D": { elemtype = Types.ElementType.elem_Rectangle2D; break; }
                case "Polygon2D": { elemtype = Types.ElementType.elem_Polygon2D; break; }
                default:
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: GetElementTypeFromNodeName: Unknown node name");
                        }
                        return false; //if node name does not match any element, return invalid operation
                    }
            }
            return true;
        }

        /// <summary>
        /// Method reads all the configuration parameters from the valid XML node.
        /// </summary>
        /// <param name="node">XML node with valid data</param>
        /// <returns>true if no error occured. false otherwise</returns>
        public bool ReadXML(XmlNode node)
        {
            if (node == null) //check if the passed node exists, return invalid operation if not
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Missing node");
                }
                return false;
            }
            bool bRes = true;
            //check the node name
            if (node.Name != this.GetNodeName())
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Wrong node name");
                }
                return false;
            }
            //check the owner XML document
            if (node.OwnerDocument == null)
            {
                // A document node has no owner document, so it is accepted here as the root; any
                // other node without an owner is rejected.
                if (node.NodeType == XmlNodeType.Document) //the node is the root node
                {
                    XmlDocument doc = (XmlDocument)node;
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Node owner is not a XML document");
                    }
                    return false; //if owner document can not be determined, return invalid operation value
                }
            }
            //clear data in the configuration
            Clear();
            //try to search for the single values
            string expPath = "";
            string readPath = "";
            string str = "";
            int val_int = -1;
            // expPath is empty, so every value is searched for as a direct child of the passed
            // node, with the same names WriteXML uses.
            readPath = expPath + "Name"; //search for the value with the path name
            bRes = XMLTools.GetXMLStringValue(node, readPath, out str);
            // Each later read runs only while bRes is still true, so the first missing or
            // unreadable value stops all the reads that follow it.
            if (bRes)
                this._name = str;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Error on reading of \"Name\"");
                }
            }
            if (bRes)
            {
                readPath = expPath + "ID"; //search for the value with the path ID
                bRes = XMLTools.GetXMLInt32Value(node, readPath, out val_int);
                if (bRes)
                    this._ID = val_int;
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Error on reading of \"ID\"");
                    }
                }
            }
            if (bRes)
            {
                readPath = expPath + "Serial"; //search for the value with the path Serial
                bRes = XMLTools.GetXMLInt32Value(node, readPath, out val_int);
                if (bRes)
                    this._serial = val_int;
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Error on reading of \"Serial\"");
                    }
                }
            }
            if (bRes)
            {
                readPath = expPath + "JobName";
                bRes = XMLTools.GetXMLStringValue(node, readPath, out str);
                if (bRes)
                    this._jobName = str;
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Error on reading of \"JobName\"");
                    }
                }
            }
            if (bRes)
            {
                readPath = expPath + "Dim_2_or_3";
                bRes = XMLTools.GetXMLStringValue(node, readPath, out str);
                if (bRes)
                {
                    // Only the exact texts "2D" and "3D" are accepted; any other text fails the
                    // read, the same as a missing value.
                    if (str == "2D")
                        this._visualizerType = Types.VisType.vis_2D;
                    else if (str == "3D")
                        this._visualizerType = Types.VisType.vis_3D;
                    else
                    {
                        bRes = false;
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Visualizer type is not 2D and not 3D");
                        }
                    }
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Error on reading of \"Dim_2_or_3\"");
                    }
                }
            }
            //Find the subnode with the element/frame settings and check the result
            XmlNode subnode = null;
            string expPath2 = "";
            int ElementCount = 0;
            //frame
            if (bRes)
            {
                // The frame node is found by the frame's own node name, which must be the same
                // name WriteXML used when it created that subnode.
                expPath2 = labelledFrame.GetNodeName(); //search for the subnode with the visualizer label frame
                try
                {
                    bRes = XMLTools.GetSubNode(node, expPath2, out subnode);
                }
                catch (System.Xml.XPath.XPathException e) //invalid xpath expression
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Exception: " + e.Message);
                    }
                    bRes = false;
                }
            }
            if (bRes)
            {
                bRes = this.labelledFrame.ReadXML(subnode);
            }
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Error on reading the general settings");
                }
            }
            //general
            if (bRes)
            {
                readPath = expPath + "ElementCount"; //search for the value with the path ElementCount
                bRes = XMLTools.GetXMLInt32Value(node, readPath, out val_int);
                if (bRes)
                    ElementCount = val_int;
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: Error on reading of \"ElementCount\"");
                    }
                }
            }
            // ElementCount comes from the file, not from the list, so each index from 1 to that
            // count must have its own "Element_N" node; if the count was never read it stays 0 and
            // no element is loaded.
            for (int i = 0; i < ElementCount; i++) //check element nodes for data
            {
                subnode = null;
                // Element nodes are numbered from 1, which matches the names WriteXML writes
                // (index 0 becomes "Element_1").
                expPath2 = "Element_" + (i + 1).ToString();
                try
                {
                    bRes = XMLTools.GetSubNode(node, expPath2, out subnode);
                    if (!bRes || subnode == null) //check the result of the operation
                    {
                        bRes = false;
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXML: The node \"" + expPath2 + "\" is not present");
                        }
                        break;
                    }

                }
                catch (System.Xml.XPath.XPathException e) //invalid xpath expression
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: Exception: " + e.Message);
                    }
                    bRes = false;
                }
                if (!bRes)
                    break; //quit, if an error has occured
                if (!(subnode.HasChildNodes))
                {
                    bRes = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: Missing child node");
                    }
                    break;
                }
                if (subnode.FirstChild == null)
                {
                    bRes = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: Missing 1st child node");
                    }
                    break;
                }
                Types.ElementType newElementType = Types.ElementType.elem_Invalid;
                bRes = GetElementTypeFromNodeName(subnode.FirstChild.Name, out newElementType);
                // The element type comes only from the name of the first child under "Element_N",
                // so the element's own node must be the first child of that wrapper; an unknown
                // name stops the loop and the whole read is undone by Clear below.
                if (!bRes)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: Error on determination of the element type from the child node name");
                    }
                    break;
                }
                switch (newElementType)
                {
                    case Types.ElementType.elem_Surface3D:
                        {
                            // Each element is added to the list before it reads its values, so
                            // list position i always matches the order of the "Element_1",
                            // "Element_2", ... nodes.
                            ElementSurface3D element = new ElementSurface3D();
                            this._elementList.Add(element);
                            // The element's ReadXML result is not assigned to bRes, so only a
                            // missing wrapper, a missing child or an unknown type name stops the
                            // loading.
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Point3D:
                        {
                            ElementPoint3D element = new ElementPoint3D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Line3D:
                        {
                            ElementLine3D element = new ElementLine3D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Circle3D:
                        {
                            ElementCircle3D element = new ElementCircle3D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Plane3D:
                        {
                            ElementPlane3D element = new ElementPlane3D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Sphere3D:
                        {
                            ElementSphere3D element = new ElementSphere3D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Cube3D:
                        {
                            ElementCube3D element = new ElementCube3D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Cylinder3D:
                        {
                            ElementCylinder3D element = new ElementCylinder3D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_PolygonPrism3D:
                        {
                            ElementPolygonPrism3D element = new ElementPolygonPrism3D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Profile2D:
                        {
                            ElementProfile2D element = new ElementProfile2D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Point2D:
                        {
                            ElementPoint2D element = new ElementPoint2D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Line2D:
                        {
                            ElementLine2D element = new ElementLine2D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Circle2D:
                        {
                            ElementCircle2D element = new ElementCircle2D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Rectangle2D:
                        {
                            ElementRectangle2D element = new ElementRectangle2D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    case Types.ElementType.elem_Polygon2D:
                        {
                            ElementPolygon2D element = new ElementPolygon2D();
                            this._elementList.Add(element);
                            this._elementList[this._elementList.Count - 1].ReadXML(subnode.FirstChild);
                            break;
                        }
                    default: break;
                }
            }
            if (!bRes)
            {
                // Clear runs on any failure, so a half-read configuration is never left behind;
                // the caller gets the defaults, including a newly drawn random ID.
                this.Clear(); //if error has occured, clear the data
            }
            return bRes;
        }

        /// <summary>
        /// Method reads the configuration values from the XML file.
        /// </summary>
        /// <param name="fileName">Name of the XML file</param>
        /// <returns>true if no error occured, false otherwise</returns>
        public bool ReadXMLFromFile(string fileName)
        {
            XMLDoc xmldoc = new XMLDoc();
            bool bResult = xmldoc.OpenXMLDoc(fileName);
            if (bResult) //if file was opened successfully
            {
                System.Xml.XmlNode rootnode = xmldoc.GetRootNode();
                // A document that opens but has no root node is treated as a failed read.
                if (rootnode != null)
                {
                    bResult = this.ReadXML(rootnode); //fill all the config values from the XML node
                    if (!bResult)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXMLFromFile: Error on reading the file  " + fileName);
                        }
                    }
                }
                else
                {
                    bResult = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXMLFromFile: Error on root node determination from the file " + fileName);
                    }
                }
            }
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "VisualizerConfig: ReadXMLFromFile: Error on opening the file " + fileName);
                }
            }
            if (!bResult)
            {
                // The configuration is reset to defaults whenever opening or reading fails,
                // including when ReadXML already ran and cleared it.
                Clear();
            }
            return bResult;
        }

    }

}
