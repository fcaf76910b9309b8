/*
 * Shows 2D sensor results in a WinForms chart: profiles, plus points, lines, circles, rectangles
 * or polygons built from the measurements and features that a graphical output configuration
 * names. Message-handler events only enqueue frames, sensor starts and active-area replies under
 * _lockMessage. A foreground worker thread drains those queues every 50 ms, merges the parts of
 * the newest frame, holds frames back for 100 ms after each drawn one and posts the drawing to the
 * UI thread. A 20 ms timer runs a state machine that applies configurations and clear requests.
 * Mouse handlers zoom and pan, and ChartAutoScale fits the axes in four modes.
 */
using GoHMI.MessageHandler_Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static GoHMI.Types;
using System.Threading;

using GoHMI.MyVisualizerOutput;
using GoHMI.MyFrameData;
using static GoHMI.Defines_GoVis;

namespace GoHMI
{
    /// <summary>
    /// Class GoHMI_Show2D
    /// </summary>
    public class GoHMI_Show2D : UserControl
    {
        #region - Fields -

        // Member variables for the state handling!
        enum AppState { AS_Undefined = -1, AS_OnInit = 0, AS_AddWindow = 1,
                        AS_WaitForOutputConfig = 2,
                        AS_Idle = 10, AS_OnAddingData = 20, AS_OnChangeAdditionalVisualization = 21, AS_OnClearVisualizer = 22
                      };
        /// <summary>
        /// Current step of the state machine that Set_State runs on each timer tick. AS_Idle and
        /// AS_WaitForOutputConfig count as idle for new requests (see AppIsInIdleState). The other
        /// values mark a start-up or work step in progress, during which Clear and SetOutputConfig
        /// queue their request instead of switching state directly.
        /// </summary>
        AppState App_State = AppState.AS_OnInit;
        /// <summary>
        /// State as it was before the latest Set_State step. Comparing it with App_State tells
        /// Set_State whether the step moved on: a change schedules another tick, no change lets the
        /// timer chain stop or takes the next queued request.
        /// </summary>
        AppState LastApp_State = AppState.AS_OnInit;
        /// <summary>
        /// Requests that arrive while a step is in progress, such as a clear or a new
        /// configuration. Set_State takes one out only after a step that left the state unchanged,
        /// so queued requests run one at a time and in arrival order.
        /// </summary>
        Queue<AppState> AppStateQueue = new Queue<AppState>();
        /// <summary>
        /// Set when the control becomes visible. chart2D_Paint resets it and rescales once, so the
        /// scaling runs when the chart is painted and has its final size, not at the moment Visible
        /// changes.
        /// </summary>
        private bool _autoScaleChart = false;
        /// <summary>
        /// Scaling mode for every automatic rescale: after each frame, on a right click, after the
        /// control is shown and after a menu choice. AutoScale and the View options menu change it.
        /// </summary>
        private Types.Show2DResetView myAutoScaleMode = Types.Show2DResetView.XY1To1_Frame;
        
        /// <summary>
        /// Kind of one data slot in an ElementData. It decides which Set* method may fill the slot
        /// with incoming values. This private enum is separate from Types.ElementType, which names
        /// the configured shape of the whole element.
        /// </summary>
        private enum ElementType { et_Empty = -1,
                                   et_Measurement = 0, et_Measurement2 = 1,
                                   et_PointFeature = 2, et_LineFeature = 3, et_CircleFeature = 4,
                                   et_RawProfile = 6,
                                   et_ToolDataProfile = 10
                                 };

        /// <summary>
        /// One data source of an element. ID, and ID2 for a measured X/Z pair, select the incoming
        /// values; ValueList holds them and ValueSet holds one received flag per expected value.
        /// The lists are sized once by the ElementData Add* method: a raw or tool-data profile gets
        /// one flag and no value, a point or measured pair two of each, a line four, a circle three
        /// and a single measurement one.
        /// </summary>
        class SingleItem
        {
            /// <summary>
            /// Starts with no kind, IDs of -1 and empty lists; the ElementData Add* method that
            /// creates the item then sets its kind and grows the lists.
            /// </summary>
            public SingleItem() 
            {
                this.ElementType = ElementType.et_Empty;
                this.ID = -1;
                this.ID2 = -1;
                ValueList = new List<double>();
                ValueSet  = new List<bool>();
            }

            /// <summary>
            /// Empties and drops both lists when the item is collected. ClearAll uses
            /// null-conditional calls because it can run after this.
            /// </summary>
            ~SingleItem()
            {
                if (ValueList != null)
                {
                    ValueList.Clear();
                    ValueList = null;
                }

                if (ValueSet != null)
                {
                    ValueSet.Clear();
                    ValueSet = null;
                }
            }

            /// <summary>
            /// Resets the item for a new frame without changing its layout. Each value becomes NaN
            /// and each flag false, so the sizes the Add* methods chose stay, and IsAllSet is false
            /// again until the sources report anew.
            /// </summary>
            public void ClearValues()
            {
                for (int i = 0; i < ValueList.Count(); i++)
                    ValueList[i] = double.NaN;
                //
                for (int i = 0; i < ValueSet.Count(); i++)
                    ValueSet[i] = false;
            }

            /// <summary>
            /// Returns the item to the state of its constructor. The lists are emptied rather than
            /// reset, so afterwards the item expects no value at all.
            /// </summary>
            public void ClearAll()
            {
                this.ElementType = ElementType.et_Empty;
                this.ID = -1;
                this.ID2 = -1;
                // ElementData's finalizer calls this too, possibly after this item's own finalizer dropped the lists.
                ValueList?.Clear();
                ValueSet?.Clear();
            }

            /// <summary>
            /// True when every expected value of this frame has been received. An item without
            /// flags, for example one added with an ID of -1, counts as complete at once, because
            /// the loop finds nothing unset.
            /// </summary>
            public bool IsAllSet()
            {
                bool allSet = true;

                for(int i=0;i< ValueSet.Count();i++)
                {
                    if(!ValueSet[i])
                    {
                        allSet = false;
                        break;
                    }
                }

                return allSet;
            }

            /// <summary>
            /// Decides which Set* method may fill this item. For et_Measurement2 each of the two
            /// IDs feeds its own value.
            /// </summary>
            public ElementType ElementType = ElementType.et_Empty;
            /// <summary>
            /// Source of the first value or of the whole item; -1 until an Add* method assigns a
            /// valid ID.
            /// </summary>
            public int ID;
            /// <summary>
            /// Only et_Measurement2 uses it, for the second value (the Z coordinate); other kinds
            /// leave it at -1.
            /// </summary>
            public int ID2;
            /// <summary>
            /// Values in the order the Add* method created them, for example X, Z, direction X,
            /// direction Z for a line feature. Each stays NaN until received.
            /// </summary>
            public List<double> ValueList = null;
            /// <summary>
            /// One flag per expected value, at the same index as ValueList; a profile item has a
            /// flag but no value. A flag turns true once its value arrived in the current frame.
            /// </summary>
            public List<bool> ValueSet    = null;
        };

        /// <summary>
        /// Collects, for one configured element, everything it needs from a frame.
        /// GetOutputConfigItem builds it through the Add* methods; ProcessFrameData offers each
        /// incoming profile, measurement and feature to every ElementData through the Set* methods;
        /// once IsAllSet is true, the element is drawn and Visualized is set. Items keep the order
        /// of the Add* calls, and ProcessFrameData relies on that order when it reads Items[0],
        /// Items[1] and so on.
        /// </summary>
        class ElementData
        {
            /// <summary>
            /// Starts with no frame, not drawn and without items; the Add* methods then give it its
            /// layout.
            /// </summary>
            public ElementData()
            {
                FrameIndex = -1;
                Visualized = false;
                Items      = new List<SingleItem>();
            }

            /// <summary>
            /// Clears each item and drops the list when the element is collected.
            /// </summary>
            ~ElementData()
            {
                if(Items != null)
                {
                    for (int i=0; i< Items.Count();i++)
                    {
                        Items[i].ClearAll();
                        Items[i] = null;
                    }

                    Items.Clear();
                }
                Items = null;
            }

            /// <summary>
            /// Prepares the element for a new frame. The items keep their IDs and list sizes and
            /// only values and flags are reset, so the element can complete and be drawn again.
            /// </summary>
            public void ClearValues()
            {
                this.Visualized = false;

                for (int i = 0; i < Items.Count(); i++)
                    Items[i].ClearValues();
            }

            /// <summary>
            /// Removes all items and forgets the frame. It is used when the configuration is
            /// replaced, after which State_SetOutputConfig builds new ElementData objects.
            /// </summary>
            public void ClearAll()
            {
                this.FrameIndex = -1;
                this.Visualized = false;

                for (int i = 0; i < Items.Count(); i++)
                {
                    Items[i].ClearAll();
                    Items[i] = null;
                }
                Items.Clear();
            }

            /// <summary>
            /// True when the element has at least one item and all its items have all values. An
            /// element without items, for example from an invalid configuration, never completes
            /// and is therefore never drawn.
            /// </summary>
            public bool IsAllSet()
            {
                if (Items.Count() < 1)
                    return false;

                bool allSet = true;

                for(int i=0; i<Items.Count();i++)
                {
                    if(!Items[i].IsAllSet())
                    {
                        allSet = false;
                        break;
                    }
                }

                return allSet;
            }

            /// <summary>
            /// Appends a slot for the profile with raw data source ProfileID. Its only flag is set
            /// by SetProfileRawDataID; the profile points are drawn straight from the frame, not
            /// from this slot. With a negative ID the slot gets no flag.
            /// </summary>
            public void AddRawDataProfile(int ProfileID)
            {
                int i = Items.Count();

                Items.Add(new SingleItem());

                Items[i].ElementType = ElementType.et_RawProfile;
                if (ProfileID>-1)
                {
                    Items[i].ID = ProfileID;
                    Items[i].ValueSet.Add(false);
                }
            }

            /// <summary>
            /// Appends a slot for the profile that carries tool data ToolDataID.
            /// SetProfileToolDataID sets its only flag. With a negative ID the slot gets no flag.
            /// </summary>
            public void AddToolDataProfile(int ToolDataID)
            {
                int i = Items.Count();

                Items.Add(new SingleItem());

                Items[i].ElementType = ElementType.et_ToolDataProfile;
                if (ToolDataID > -1)
                {
                    Items[i].ID = ToolDataID;
                    Items[i].ValueSet.Add(false);
                }
            }

            /// <summary>
            /// Appends a point-feature slot for X and Z. SetPointFeature fills both values in one
            /// call, so the slot is complete after one matching feature.
            /// </summary>
            public void AddPointFeature(int FeatureID)
            {
                int i = Items.Count();

                Items.Add(new SingleItem());

                Items[i].ElementType = ElementType.et_PointFeature;
                if(FeatureID>-1)
                {
                    Items[i].ID = FeatureID;
                    Items[i].ValueList.Add(double.NaN);
                    Items[i].ValueList.Add(double.NaN);
                    Items[i].ValueSet.Add(false);
                    Items[i].ValueSet.Add(false);
                }
            }

            /// <summary>
            /// Appends a slot for one measurement value, such as a slope, an angle, an offset, a
            /// size or a radius, filled by SetMeasurement.
            /// </summary>
            public void Add1Meas(int MeasID)
            {
                int i = Items.Count();

                Items.Add(new SingleItem());

                Items[i].ElementType = ElementType.et_Measurement;
                if (MeasID > -1)
                {
                    Items[i].ID = MeasID;
                    Items[i].ValueList.Add(double.NaN);
                    Items[i].ValueSet.Add(false);
                }
            }

            /// <summary>
            /// Appends a slot whose X comes from measurement XMeasID and whose Z from ZMeasID. Both
            /// IDs must be valid, otherwise the slot stays empty. The two halves are filled
            /// independently, so the slot completes when both measurements have arrived.
            /// </summary>
            public void Add2Meas(int XMeasID, int ZMeasID)
            {
                int i = Items.Count();

                Items.Add(new SingleItem());

                Items[i].ElementType = ElementType.et_Measurement2;
                if (XMeasID > -1 && ZMeasID>-1)
                {
                    Items[i].ID  = XMeasID;
                    Items[i].ID2 = ZMeasID;
                    //
                    Items[i].ValueList.Add(double.NaN);
                    Items[i].ValueList.Add(double.NaN);
                    Items[i].ValueSet.Add(false);
                    Items[i].ValueSet.Add(false);
                }
            }

            /// <summary>
            /// Appends a line-feature slot holding a point and a direction; SetLineFeature fills
            /// all four values together.
            /// </summary>
            public void AddLineFeature(int FeatureID)
            {
                int i = Items.Count();

                Items.Add(new SingleItem());

                Items[i].ElementType = ElementType.et_LineFeature;
                if (FeatureID > -1)
                {
                    Items[i].ID = FeatureID;
                    Items[i].ValueList.Add(double.NaN);//PX
                    Items[i].ValueList.Add(double.NaN);//PZ
                    Items[i].ValueList.Add(double.NaN);//DirX
                    Items[i].ValueList.Add(double.NaN);//DirZ
                    Items[i].ValueSet.Add(false);
                    Items[i].ValueSet.Add(false);
                    Items[i].ValueSet.Add(false);
                    Items[i].ValueSet.Add(false);
                }
            }

            /// <summary>
            /// Appends a circle-feature slot holding the centre and the radius; SetCircleFeature
            /// fills all three values together.
            /// </summary>
            public void AddCircleFeature(int FeatureID)
            {
                int i = Items.Count();

                Items.Add(new SingleItem());

                Items[i].ElementType = ElementType.et_CircleFeature;
                if (FeatureID > -1)
                {
                    Items[i].ID = FeatureID;
                    Items[i].ValueList.Add(double.NaN);//PX
                    Items[i].ValueList.Add(double.NaN);//PZ
                    Items[i].ValueList.Add(double.NaN);//Radius
                    Items[i].ValueSet.Add(false);
                    Items[i].ValueSet.Add(false);
                    Items[i].ValueSet.Add(false);
                }
            }

            /// <summary>
            /// Appends one slot per polygon point: a point-feature slot or a measured X/Z pair,
            /// chosen by each point's definition. A point with any other definition adds nothing. i
            /// is the index of the next slot and advances only when a slot was added.
            /// </summary>
            public void AddPolygon(List<ElementPoint2D> pointList)
            {
                int i = Items.Count();
                //
                for(int j=0;j< pointList.Count();j++)
                {
                    switch(pointList[j].Definition)
                    {
                        case ElementDefinitionMethod.edm_Point_Feat:
                            {
                                Items.Add(new SingleItem());

                                Items[i].ElementType = ElementType.et_PointFeature;
                                if (pointList[j].DataSource_PointFeatureID > -1)
                                {
                                    Items[i].ID = pointList[j].DataSource_PointFeatureID;
                                    Items[i].ValueList.Add(double.NaN);//X
                                    Items[i].ValueList.Add(double.NaN);//Z
                                    Items[i].ValueSet.Add(false);
                                    Items[i].ValueSet.Add(false);
                                }

                                i++;
                            }
                            break;
                        case ElementDefinitionMethod.edm_Point_Meas:
                            {
                                Items.Add(new SingleItem());

                                Items[i].ElementType = ElementType.et_Measurement2;
                                if (pointList[j].DataSource_XMeasID > -1 && pointList[j].DataSource_ZMeasID>-1)
                                {
                                    Items[i].ID  = pointList[j].DataSource_XMeasID;
                                    Items[i].ID2 = pointList[j].DataSource_ZMeasID;

                                    Items[i].ValueList.Add(double.NaN);//X
                                    Items[i].ValueList.Add(double.NaN);//Z
                                    Items[i].ValueSet.Add(false);
                                    Items[i].ValueSet.Add(false);
                                }
                                i++;
                            }
                            break;
                    }
                }
            }

            /// <summary>
            /// Marks every raw-profile slot with this data source as received and tells whether any
            /// matched. ProcessFrameData uses the result to decide whether this element shows the
            /// profile.
            /// </summary>
            public bool SetProfileRawDataID(int ID)
            {
                bool found = false;

                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].ElementType == ElementType.et_RawProfile)
                    {
                        if (Items[i].ID == ID)
                        {
                            Items[i].ValueSet[0] = true;
                            found = true;
                        }
                    }
                }

                return found;
            }

            /// <summary>
            /// Marks every tool-data profile slot with this ID as received and tells whether any
            /// matched; same use as SetProfileRawDataID.
            /// </summary>
            public bool SetProfileToolDataID(int ID)
            {
                bool found = false;

                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].ElementType == ElementType.et_ToolDataProfile)
                    {
                        if (Items[i].ID == ID)
                        {
                            Items[i].ValueSet[0] = true;
                            found = true;
                        }
                    }
                }

                return found;
            }

            /// <summary>
            /// Stores a measurement in every slot that expects it. For an X/Z pair the ID is
            /// compared with both halves separately, so a pair using the same ID twice gets the
            /// value in both. Example: a pair with ID 4 and ID2 7 and a call SetMeasurement(7, 1.5)
            /// set ValueList[1] to 1.5 and ValueSet[1] to true, while X stays pending.
            /// </summary>
            public bool SetMeasurement(int ID, double value)
            {
                bool found = false;

                for(int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].ElementType == ElementType.et_Measurement)
                    {
                        if (Items[i].ID == ID)
                        {
                            Items[i].ValueList[0] = value;
                            Items[i].ValueSet[0]  = true;
                            found = true;
                        }
                    }
                    else if (Items[i].ElementType == ElementType.et_Measurement2)
                    {
                        if (Items[i].ID == ID)
                        {
                            Items[i].ValueList[0] = value;
                            Items[i].ValueSet[0]  = true;
                            found = true;
                        }

                        if (Items[i].ID2 == ID)
                        {
                            Items[i].ValueList[1] = value;
                            Items[i].ValueSet[1]  = true;
                            found = true;
                        }
                    }
                }

                return found;
            }

            /// <summary>
            /// Stores X and Z in every point-feature slot with this ID and marks both as received;
            /// returns whether any slot matched.
            /// </summary>
            public bool SetPointFeature(int ID, double x, double z)
            {
                bool found = false;

                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].ElementType == ElementType.et_PointFeature)
                    {
                        if (Items[i].ID == ID)
                        {
                            Items[i].ValueList[0] = x;
                            Items[i].ValueSet[0]  = true;
                            Items[i].ValueList[1] = z;
                            Items[i].ValueSet[1]  = true;
                            found = true;
                        }
                    }
                }

                return found;
            }

            /// <summary>
            /// Stores point and direction in every line-feature slot with this ID, all four at
            /// once; returns whether any slot matched.
            /// </summary>
            public bool SetLineFeature(int ID, double x, double z, double dirx, double dirz)
            {
                bool found = false;

                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].ElementType == ElementType.et_LineFeature)
                    {
                        if (Items[i].ID == ID)
                        {
                            Items[i].ValueList[0] = x;
                            Items[i].ValueSet[0]  = true;
                            Items[i].ValueList[1] = z;
                            Items[i].ValueSet[1]  = true;
                            Items[i].ValueList[2] = dirx;
                            Items[i].ValueSet[2]  = true;
                            Items[i].ValueList[3] = dirz;
                            Items[i].ValueSet[3]  = true;
                            found = true;
                        }
                    }
                }

                return found;
            }

            /// <summary>
            /// Stores centre and radius in every circle-feature slot with this ID, all three at
            /// once; returns whether any slot matched.
            /// </summary>
            public bool SetCircleFeature(int ID, double x, double z, double radius)
            {
                bool found = false;

                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].ElementType == ElementType.et_CircleFeature)
                    {
                        if (Items[i].ID == ID)
                        {
                            Items[i].ValueList[0] = x;
                            Items[i].ValueSet[0] = true;
                            //
                            Items[i].ValueList[1] = z;
                            Items[i].ValueSet[1] = true;
                            //
                            Items[i].ValueList[2] = radius;
                            Items[i].ValueSet[2] = true;

                            found = true;
                        }
                    }
                }

                return found;
            }

            /// <summary>
            /// -1 when no frame is assigned; ClearAll sets it back.
            /// </summary>
            public int FrameIndex = -1;
            /// <summary>
            /// Set by ProcessFrameData after the shape was drawn, so further parts of the same
            /// frame do not redraw it. ClearValues and ClearAll reset it for the next frame.
            /// </summary>
            public bool Visualized = false;
            /// <summary>
            /// Slots in Add* order; null only after the finalizer ran.
            /// </summary>
            public List<SingleItem> Items = null;
        };

        /// <summary>
        /// Shared message handler. Its events deliver frames, sensor starts and active-area
        /// replies; the constructors subscribe to them and Dispose unsubscribes.
        /// </summary>
        private MessageHandler _messageHandler = MessageHandler.Instance;
        //
        // This is the Request!
        private MessageHandler.RequestSensorParam_EventHandler OnRequestActiveArea = null;
        // These are the Notifications!
        private Queue<FrameData_MessageInfo> queueBufferedMessage_FrameData = null;
        /// <summary>
        /// These three queues buffer events between the handler threads and Messages_ThreadProc.
        /// The Notify_* handlers fill them and the worker thread drains them, each holding
        /// _lockMessage.
        /// </summary>
        private Queue<int> queueBufferedMessage_StartSensor = null;
        private Queue<DoubleList_EventArgs> queueBufferedMessage_GetActiveArea = null;
        //
        private object _lockMessage              = null;
        /// <summary>
        /// Runs Messages_ThreadProc until Dispose sets Show2D_Finished.
        /// </summary>
        private Thread _processMessagesThread    = null;
        //
        private object _syncLock;
        /// <summary>
        /// Frames posted to the UI thread and not yet drawn. ProcessFrameDataExternal posts a new
        /// frame only while this is 0 or less, and the UI thread lowers it after drawing.
        /// </summary>
        int _framesInProcess = 0;
        /// <summary>
        /// Minimum time in milliseconds between two shown frames. Messages_ThreadProc compares it
        /// with _lastTimeFrameProcessed; 100 ms are 1,000,000 ticks. A value of 0 or less turns the
        /// hold off.
        /// </summary>
        int _showFrameTimeMS = 100;
        //
        private object _syncLockTimeFrameProcessed;
        /// <summary>
        /// DateTime ticks of the last drawn frame. 0 means the next frame may be shown at once;
        /// long.MaxValue means a frame is being drawn, which makes the elapsed time negative and
        /// holds newer frames back.
        /// </summary>
        long _lastTimeFrameProcessed = 0;

        /// <summary>
        /// Active configuration. Apart from Dispose, only State_SetOutputConfig replaces it, on the
        /// UI thread, from the pending copy in _outputConfigTemp.
        /// </summary>
        MyVisualizerOutput.GraphicalOutputConfig _outputConfig     = null;
        /// <summary>
        /// Copy made by SetOutputConfig or the second constructor. The next AS_WaitForOutputConfig
        /// step moves it into _outputConfig and drops it; null at that step means no configuration.
        /// </summary>
        MyVisualizerOutput.GraphicalOutputConfig _outputConfigTemp = null;
        //
        private List<System.Windows.Forms.DataVisualization.Charting.Series> _elemSeries = null;
        /// <summary>
        /// _elemSeries, _elementTypes and _currFrameData are indexed by the element index k of
        /// _outputConfig: entry k holds the chart series, the kind of shape last drawn and the data
        /// collected for element k.
        /// </summary>
        private List<Defines_GoVis.GoVis_ElementType> _elementTypes                       = null;
        private List<ElementData> _currFrameData = null;
        /// <summary>
        /// Index of the frame whose data is being collected. A frame part with another index first
        /// clears the collected values. -1 when none.
        /// </summary>
        long _currFrameIndex = -1;

        //
        bool workSpaceSet = false;

        /// <summary>
        /// Workspace: the X/Z box of the labelled frame, taken from the configuration's fixed range
        /// or from the sensor's active area. Lines are cut at it and the '_Frame' scaling modes
        /// show it, but only while workSpaceSet is true; otherwise a box of ±50 is used.
        /// </summary>
        double workSpace_XMin = 0.0;
        double workSpace_XMax = 0.0;
        double workSpace_ZMin = 0.0;
        double workSpace_ZMax = 0.0;

        // Actual used sensor information!
        int _lastSerial_GocatorArea = -1;

        /// <summary>
        /// Last active area received, for the sensor in the cached serial field above.
        /// SetLabelledFrame reuses it when a configuration for the same sensor is applied, so no
        /// new request is needed.
        /// </summary>
        double lastActiveArea_XMin = 0.0;
        double lastActiveArea_XMax = 0.0;
        double lastActiveArea_ZMin = 0.0;
        double lastActiveArea_ZMax = 0.0;

        /// <summary>
        /// Only one mouse button is tracked at a time: MouseDown ignores a new press while any flag
        /// is set, and MouseUp and MouseLeave clear all three.
        /// </summary>
        bool leftIsPressed   = false;
        bool middleIsPressed = false;
        bool rightIsPressed  = false;

        /// <summary>
        /// Pixel where the left-button drag started; one corner of the zoom rectangle.
        /// </summary>
        Point mousePosStart = new Point();
        /// <summary>
        /// Zoom rectangle in pixels, updated while dragging and drawn by chart2D_Paint.
        /// </summary>
        Rectangle lastFocusRect = new Rectangle();
        /// <summary>
        /// Axis values under the cursor when the middle button was pressed; MouseUp pans by their
        /// difference to the release position.
        /// </summary>
        double lastMouseX_AxisUnit = 0.0;
        double lastMouseY_AxisUnit = 0.0;
        /// <summary>
        /// Cursor position of the last hover check, so an unchanged position does not rebuild the
        /// tooltip.
        /// </summary>
        Point? lastPosition = null;
        /// <summary>
        /// Shows the coordinates of the data point under the cursor.
        /// </summary>
        ToolTip tooltipForLastPointCoord = new ToolTip();

        /// <summary>
        /// Set by Dispose to end the loop in Messages_ThreadProc, which checks it after each 50 ms
        /// sleep.
        /// </summary>
        private bool Show2D_Finished = false;


        /// <summary>
        /// Read the sensor id currently being displayed.
        /// @system
        /// @defaultValue -1
        /// </summary>
        public int SensorID { get { if (_outputConfig != null) return _outputConfig.Serial; else return -1; } }

        /// <summary>
        /// Read the name of the active job
        /// @system
        /// @property JobName
        /// </summary>
        public string JobName { get { if (_outputConfig != null) return _outputConfig.JobName; else return ""; } }

        /// <summary>
        /// Read the used configuration of the graphical output
        /// @system
        /// @defaultValue Undefined
        /// </summary>
        public MyVisualizerOutput.GraphicalOutputConfig OutputConfig { get { return _outputConfig; } }

        /// <summary>
        /// Read the index of the currently displayed frame
        /// @system
        /// @defaultValue Undefined
        /// </summary>
        public long CurrFrameIndex { get { return _currFrameIndex; } }

        /// <summary>
        /// Delegate types marked for native callers with the cdecl calling convention; both receive
        /// a window ID and an element ID.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void ElementAddedCallback(int WindowID, int ElemID);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void ElementDraggedCallback(int WindowID, int ElemID);
        #endregion

        #region *** CTOR ***
        /*****************************************************
        *
        *  Name: GoHMI_Show2D
        *
        *  Purpose: Public class constructor.  Creates an instance of the GoHMI_Show2D
        *  class.
        *
        *****************************************************/
        /// <summary>
        /// Class constructor
        /// </summary>
        public GoHMI_Show2D() 
        {
            // Must run first: it creates chart2D and timer_RunState, which the following lines
            // use.
            InitializeComponent();

            // The state machine starts in AS_OnInit; Set_State at the end moves it on.
            App_State = AppState.AS_OnInit;

            // Requests made during start-up are collected here until the state machine reaches an
            // idle state.
            AppStateQueue = new Queue<AppState>();
            //
            this.chart2D.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.myChart2D_MouseWheel);

            //
            // Init!
            _outputConfig      = null;
            _outputConfigTemp  = null;
            //
            _elemSeries   = new List<System.Windows.Forms.DataVisualization.Charting.Series>();
            _elementTypes = new List<GoVis_ElementType>();
            _currFrameData = new List<ElementData>();
            _currFrameIndex = -1;
            //
            _syncLock = new object();
            _framesInProcess = 0;
            _syncLockTimeFrameProcessed = new object();
            _lastTimeFrameProcessed = 0;

            //
            // The message queues etc.
            queueBufferedMessage_FrameData = new Queue<FrameData_MessageInfo>();
            queueBufferedMessage_StartSensor = new Queue<int>();
            queueBufferedMessage_GetActiveArea = new Queue<DoubleList_EventArgs>();
            _lockMessage = new object();
            // Lowest priority, so queue handling yields to the UI. As a foreground thread
            // (IsBackground false) it keeps the process alive until Dispose ends it.
            _processMessagesThread = new Thread(this.Messages_ThreadProc);
            _processMessagesThread.Priority = ThreadPriority.Lowest;
            _processMessagesThread.IsBackground = false;
            _processMessagesThread.Start();

            // Handling the events of the message handler for Show2D
            OnRequestActiveArea += _messageHandler.OnRequestSensorActiveArea_Receive;
            // The handlers may be raised on any thread; they only enqueue under _lockMessage and
            // leave the work to Messages_ThreadProc.
            _messageHandler.OnData_Send += Notify_OnData_Frame;
            _messageHandler.StartSensor_Send += Notify_OnStartSensor;
            _messageHandler.StartSnapshot_Send += Notify_OnStartSnapshotSensor;
            _messageHandler.GetSensorActiveArea_Send += Notify_ActiveArea;

            // No workspace yet: lines and '_Frame' scaling use the ±50 box until a configuration
            // provides one.
            workSpaceSet = false;
            workSpace_XMin = 0.0;
            workSpace_XMax = 0.0;
            workSpace_ZMin = 0.0;
            workSpace_ZMax = 0.0;

            // Actual used sensor information!
            _lastSerial_GocatorArea = -1;
            // No active area is cached until a reply from the sensor arrives.
            lastActiveArea_XMin = 0.0;
            lastActiveArea_XMax = 0.0;
            lastActiveArea_ZMin = 0.0;
            lastActiveArea_ZMax = 0.0;

            // Starts the state machine: AS_OnInit becomes AS_AddWindow and the timer is enabled,
            // so AS_WaitForOutputConfig follows one tick (20 ms) later.
            Set_State();
        }

        /*****************************************************
        *
        *  Name: GoHMI_Show2D
        *
        *  Purpose: Public class constructor.  Creates an instance of the GoHMI_Show2D
        *  class with the assigned parent, docking, location and output configuration.
        *
        For internal use.

        *****************************************************/
        /// <summary>
        /// Class constructor
        /// @hidden
        /// </summary>
        public GoHMI_Show2D(Control parent, DockStyle dockStyle, Point location, MyVisualizerOutput.GraphicalOutputConfig outputConfig)
        {
            // Must run first: it creates chart2D and timer_RunState used below.
            InitializeComponent();

            // We are in the init state
            App_State = AppState.AS_OnInit;

            // Requests made before the state machine is idle are collected here.
            AppStateQueue = new Queue<AppState>();
            //
            this.chart2D.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.myChart2D_MouseWheel);

            //
            // Init!
            _outputConfig      = null;
            _outputConfigTemp  = null;
            //
            if(outputConfig != null)
            {
                // Temp first...
                _outputConfigTemp = new MyVisualizerOutput.GraphicalOutputConfig();
                // Only a copy is kept; the AS_WaitForOutputConfig step applies it about two timer
                // ticks after construction, not here, so callers should not expect OutputConfig to
                // be set on return.
                _outputConfigTemp.AssignFrom(outputConfig);
            }

            //
            _elemSeries = new List<System.Windows.Forms.DataVisualization.Charting.Series>();
            _elementTypes = new List<GoVis_ElementType>();
            _currFrameData = new List<ElementData>();
            _currFrameIndex = -1;
            //
            _syncLock = new object();
            _framesInProcess = 0;
            _syncLockTimeFrameProcessed = new object();
            _lastTimeFrameProcessed = 0;

            //
            // The message queues etc.
            queueBufferedMessage_FrameData = new Queue<FrameData_MessageInfo>();
            queueBufferedMessage_StartSensor = new Queue<int>();
            queueBufferedMessage_GetActiveArea = new Queue<DoubleList_EventArgs>();
            _lockMessage = new object();
            _processMessagesThread = new Thread(this.Messages_ThreadProc);
            _processMessagesThread.Priority = ThreadPriority.Lowest;
            _processMessagesThread.IsBackground = false;
            _processMessagesThread.Start();

            //
            // Handling the events of the message handler for Show2D
            OnRequestActiveArea += _messageHandler.OnRequestSensorActiveArea_Receive;
            _messageHandler.OnData_Send += Notify_OnData_Frame;
            _messageHandler.StartSensor_Send += Notify_OnStartSensor;
            _messageHandler.StartSnapshot_Send += Notify_OnStartSnapshotSensor;
            _messageHandler.GetSensorActiveArea_Send += Notify_ActiveArea;

            workSpaceSet = false;
            workSpace_XMin = 0.0;
            workSpace_XMax = 0.0;
            workSpace_ZMin = 0.0;
            workSpace_ZMax = 0.0;

            // Actual used sensor informatoin!
            _lastSerial_GocatorArea = -1;
            lastActiveArea_XMin = 0.0;
            lastActiveArea_XMax = 0.0;
            lastActiveArea_ZMin = 0.0;
            lastActiveArea_ZMax = 0.0;

            // To be compatible with own object sensor!
            if (parent != null)
            {
                // Setting Parent adds the control to the parent's Controls collection.
                this.Parent = parent;

                // A dock style other than None wins over location.
                if (dockStyle != DockStyle.None)
                {
                    this.Dock = dockStyle;
                }
                else
                {
                    // A coordinate of -1 keeps the current value; for example location (-1, 40)
                    // keeps Left and sets Top to 40.
                    if (location.X > -1 || location.Y > -1)
                    {
                        int left = location.X > -1 ? location.X : this.Location.X;
                        int top  = location.Y > -1 ? location.Y : this.Location.Y;

                        this.Location   = new Point(left, top);
                    }
                }
            }
            else
            {
                // Without a parent only the location is applied, with the same -1 rule.
                if (location.X > -1 || location.Y > -1)
                {
                    int left = location.X > -1 ? location.X : this.Location.X;
                    int top  = location.Y > -1 ? location.Y : this.Location.Y;

                    this.Location   = new Point(left, top);
                }
            }

            // Starts the state machine as in the default constructor; the pending configuration is
            // applied on the AS_WaitForOutputConfig step.
            Set_State();
        }

        /// <summary>
        /// Load handler attached in InitializeComponent; all setup happens in the constructors.
        /// </summary>
        private void GoHMI_Show2D_Load(System.Object sender, System.EventArgs e)
        {
        }
        #endregion

        #region - Methods -

        #region --- DTOR ---
        /*****************************************************
         *
         *  Name: ~GoHMI_Show2D
         *
         *  Purpose: Class destructor
         *
         *****************************************************/
        /// <summary>
        /// Class destructor
        /// @system
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components, including the state timer, are disposed only on an explicit
            // Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            //
            // Stop the Messages_ThreadProc!
            if (_processMessagesThread!=null && (_processMessagesThread.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) == 0)
            {
                // The thread still runs when neither Stopped nor Unstarted is set. The flag lets
                // its loop end after the current 50 ms sleep; if it still runs after one second it
                // is aborted and given another second.
                Show2D_Finished = true;
                _processMessagesThread.Join(1000);
                if ((_processMessagesThread.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) == 0)
                {
                    _processMessagesThread.Abort();
                    _processMessagesThread.Join(1000);
                }
            }
            // From here on, no worker thread reads the queues or posts frames.
            _processMessagesThread = null;

            //
            // Getting rid of the event handlers...

            // Handling the events of the message handler for Show2D
            OnRequestActiveArea -= _messageHandler.OnRequestSensorActiveArea_Receive;
            //
            this.chart2D.MouseWheel -= new System.Windows.Forms.MouseEventHandler(this.myChart2D_MouseWheel);
            //
            _messageHandler.OnData_Send              -= Notify_OnData_Frame;
            // The same handler references as in the constructors are removed, so the message
            // handler no longer calls this control.
            _messageHandler.StartSensor_Send         -= Notify_OnStartSensor;
            _messageHandler.StartSnapshot_Send       -= Notify_OnStartSnapshotSensor;
            _messageHandler.GetSensorActiveArea_Send -= Notify_ActiveArea;
            //
            _lockMessage = null;


            // Remaining queued messages are discarded unprocessed.
            while (queueBufferedMessage_FrameData.Count() > 0)
            {
                FrameData_MessageInfo msg = queueBufferedMessage_FrameData.Dequeue();
                msg = null;
            }
            queueBufferedMessage_FrameData = null;
            //
            while (queueBufferedMessage_StartSensor.Count() > 0)
            {
                int msg = queueBufferedMessage_StartSensor.Dequeue();
            }
            queueBufferedMessage_StartSensor = null;
            //
            while (queueBufferedMessage_GetActiveArea.Count() > 0)
            {
                DoubleList_EventArgs msg = queueBufferedMessage_GetActiveArea.Dequeue();
            }
            queueBufferedMessage_GetActiveArea = null;
            //

            // Destroy the config structure!
            if (_outputConfig != null)
                _outputConfig.Clear();
            // The configuration and any pending copy are cleared and dropped; SensorID and JobName
            // fall back to -1 and "".
            _outputConfig = null;

            // Destroy the temporary structure...!
            if (_outputConfigTemp != null)
                _outputConfigTemp.Clear();
            _outputConfigTemp = null;
            //
            //
            if (chart2D != null && _elemSeries!=null)
            {
                // Series still in the chart are taken out before the list is dropped.
                SeriesCollection sers = chart2D.Series;
                if(sers!=null)
                {
                    for (int i = 0; i < _elemSeries.Count; i++)
                    {
                        if (_elemSeries[i] != null)
                        {
                            // A series already taken out by State_ClearVisualizer has index -1 and
                            // is skipped.
                            int ind = sers.IndexOf(_elemSeries[i]);
                            if (ind > -1)
                                sers.RemoveAt(ind);

                            _elemSeries[i] = null;
                        }
                    }
                }
                //
                _elemSeries.Clear();
            }
            _elemSeries = null;
            //
            if (_elementTypes != null)
                _elementTypes.Clear();
            _elementTypes = null;
            //
            if (_currFrameData != null)
            {
                // Element data is cleared item by item before the list is dropped.
                for (int i = 0; i < _currFrameData.Count(); i++)
                {
                    _currFrameData[i].ClearAll();
                    _currFrameData[i] = null;
                }

                _currFrameData.Clear();
                _currFrameData = null;
            }
            _syncLock = null;
            _currFrameIndex = -1;

            // Queued state requests are dropped with the queue.
            AppStateQueue.Clear();
            AppStateQueue = null;
            

            // The base class disposes the child controls.
            base.Dispose(disposing);
        }
        #endregion

        #region --- Public functions ---

        /// <summary>
        /// AS_WaitForOutputConfig counts as idle because it only waits for a configuration;
        /// requests then switch the state directly instead of waiting in the queue.
        /// </summary>
        private bool AppIsInIdleState()
        {
            return App_State == AppState.AS_Idle || App_State == AppState.AS_WaitForOutputConfig;
        }

        /// <summary>
        /// Runs one step and decides whether another follows. A step that changes App_State
        /// re-enables the 20 ms timer so the new state runs on the next tick; a step that leaves it
        /// unchanged lets the timer stay off unless a queued request waits, which then becomes the
        /// state. Example: Clear() while idle sets AS_OnClearVisualizer; the next tick clears and
        /// moves to AS_Idle; the tick after that sees no change and takes the next queued request,
        /// if any.
        /// </summary>
        private void Set_State()
        {
            LastApp_State = App_State;
            switch (App_State)
            {
                // Start-up passes through AS_AddWindow and AS_WaitForOutputConfig on consecutive
                // ticks.
                case AppState.AS_OnInit:
                    App_State = AppState.AS_AddWindow;
                    break;

                // From here on, a configuration given to the second constructor or to
                // SetOutputConfig during start-up is picked up.
                case AppState.AS_AddWindow:
                    App_State = AppState.AS_WaitForOutputConfig;
                    break;

                // Applies the pending copy. Without a valid configuration (none given, or one not
                // for 2D) the state stays here, and no further tick is scheduled until a request
                // arrives.
                case AppState.AS_WaitForOutputConfig:
                    State_SetOutputConfig();
                    if (_outputConfig == null)
                        App_State = AppState.AS_WaitForOutputConfig;
                    else
                        App_State = AppState.AS_Idle;
                    break;

                case AppState.AS_Idle:
                    break;

                case AppState.AS_OnAddingData:
                    break;

                case AppState.AS_OnChangeAdditionalVisualization:
                    break;

                // Takes the series out of the chart and returns to idle; the collected frame data
                // stays.
                case AppState.AS_OnClearVisualizer:
                    State_ClearVisualizer();
                    App_State = AppState.AS_Idle;
                    break;
            }

            // Fallback clause
            if (App_State != LastApp_State)
            {
                // Another step is due; timer_RunState_Tick runs it in 20 ms.
                timer_RunState.Enabled = true;
            }
            else
            {
                // The state did not change, so this step is finished and a waiting request may
                // start.
                if (AppStateQueue.Count > 0)
                {
                    App_State = AppStateQueue.Dequeue();
                    timer_RunState.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Sets the zoom level of the 2D Viewer to "best fit" which scales
        /// the point cloud so that is fills the entire visible area.
        /// </summary>
        /// <param scalingMode="ResetView2D_Type">Option defining the more options to scale and fill the whole visible area</param>
        /// @system
        /// @method AutoScale2D
        /// @param scalingMode ResetView2D_Type: Option defining the more options to scale and fill the whole visible area
        public void AutoScale(Show2DResetView scalingMode)
        {
            // Stores the mode for all later rescales, then scales immediately on the calling
            // thread.
            try
            {
                myAutoScaleMode = scalingMode;
                ChartAutoScale(myAutoScaleMode);
            }
            catch (Exception ex)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: AutoScale: Exception: " + ex.Message + " || " + ex.ToString());
            }
        }

        /// <summary>
        /// Clears the content of the visualizer
        /// @system
        /// @method Visualizer_Clear
        /// </summary>
        public void Clear()
        {
            // From another thread the request is posted to the UI thread, so App_State and
            // AppStateQueue are only touched there. When idle the clear runs on the next tick;
            // otherwise it waits in the queue until the running step ends.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (AppIsInIdleState())
                    {
                        App_State = AppState.AS_OnClearVisualizer;
                        timer_RunState.Enabled = true;
                    }
                    else
                    {
                        AppStateQueue.Enqueue(AppState.AS_OnClearVisualizer);
                    }
                }));
            }
            else
            {
                // Same decision as above, already on the UI thread.
                if (AppIsInIdleState())
                {
                    App_State = AppState.AS_OnClearVisualizer;
                    timer_RunState.Enabled = true;
                }
                else
                {
                    AppStateQueue.Enqueue(AppState.AS_OnClearVisualizer);
                }
            }
        }

        /// <summary>
        /// Takes every element series out of the chart, empties it and sets its Tag to -1. The
        /// AddSet* methods treat a negative Tag as not in the chart, so the next drawing configures
        /// the series again and adds it back. Collected frame data and series objects stay.
        /// </summary>
        private void State_ClearVisualizer()
        {
            //
            // Set the result frame related informations to Undefined!
            if (_elemSeries != null)
            {
                // First clear the background children visualizer objects
                if (chart2D != null)
                {
                    SeriesCollection sers = chart2D.Series;
                    if (sers != null)
                    {
                        for (int i = 0; i < _elemSeries.Count; i++)
                        {
                            if (_elemSeries[i] != null)
                            {
                                int ind = sers.IndexOf(_elemSeries[i]);
                                if (ind > -1)
                                    sers.RemoveAt(ind);

                                // Tag -1 marks the series for full setup on its next use.
                                _elemSeries[i].Points.Clear();
                                _elemSeries[i].Tag = -1;
                            }
                        }
                    }
                }
                else
                {
                    //
                    // In case of diagram does not exists, we suppose it is not 
                    //  added to the Series array of the chart!
                    for (int i = 0; i < _elemSeries.Count; i++)
                    {
                        if (_elemSeries[i] != null)
                        {
                            _elemSeries[i].Points.Clear();
                            _elemSeries[i].Tag = -1;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Two depths of reset. ClearOnlyFrameData keeps series and element layout and only resets
        /// collected values; it is used for a new frame index and for a sensor start. Otherwise the
        /// series leave the chart and all element data is dropped, as needed before a new
        /// configuration is built. ClearTime also sets _lastTimeFrameProcessed to 0, so the next
        /// frame is shown without the 100 ms hold.
        /// </summary>
        private void ClearVisualizedFrame(bool ClearOnlyFrameData, bool ClearTime)
        {
            if(ClearOnlyFrameData)
            {
                //
                // Clear only the values of the frame data, the series stay in the chart.
                _framesInProcess = 0;
                if (ClearTime)
                {
                    bool lockTaken = false;
                    try
                    {
                        // The hold time is shared with the worker thread, so it is changed only
                        // under _syncLockTimeFrameProcessed.
                        Monitor.Enter(_syncLockTimeFrameProcessed,ref lockTaken);
                        _lastTimeFrameProcessed = 0;
                    }
                    finally
                    {
                        if (lockTaken)
                            Monitor.Exit(_syncLockTimeFrameProcessed);
                    }
                }
                //
                if (_currFrameData != null)
                {
                    for (int i = 0; i < _currFrameData.Count(); i++)
                    {
                        _currFrameData[i].ClearValues();
                    }
                }
            }
            else
            {
                // Clear all
                State_ClearVisualizer();

                _framesInProcess = 0;
                if(ClearTime)
                {
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(_syncLockTimeFrameProcessed, ref lockTaken);
                        _lastTimeFrameProcessed = 0;
                    }
                    finally
                    {
                        if (lockTaken)
                            Monitor.Exit(_syncLockTimeFrameProcessed);
                    }
                }
                //
                _elementTypes.Clear();
                // The per-element lists are emptied; _elemSeries keeps its series objects, which
                // State_SetOutputConfig reuses by index for the new elements.
                if (_currFrameData != null)
                {
                    for (int i = 0; i < _currFrameData.Count(); i++)
                    {
                        _currFrameData[i].ClearAll();
                        _currFrameData[i] = null;
                    }

                    _currFrameData.Clear();
                }
            }

            // The label shows no frame until ProcessFrameData handles the next one.
            toolStripStatusLabel1.Text = "Frame: ----";
        }

        /// <summary>
        /// Stops the timer before the step so each tick runs exactly one step; Set_State enables it
        /// again when another step is due.
        /// </summary>
        private void timer_RunState_Tick(System.Object sender, System.EventArgs e)
        {
            // If it is needed, it will be enabled again at the end of the state handling...!
            timer_RunState.Enabled = false;

            Set_State();
        }
        #endregion
        #region --- Public coordinate transformation functions ---

        /// @system
        /// @method SetOutputConfig
        /// @param outputConfig GraphicalOutputConfig: An instance which contains the output configuration
        /// Setup the output visualization configuration
        public void SetOutputConfig(GraphicalOutputConfig outputConfig)
        {
            // Keeps a copy of the configuration, or drops the pending one for null, and schedules
            // the AS_WaitForOutputConfig step that applies it. Passing null thus removes the
            // configuration and clears the view on that step. Calls from other threads are posted
            // to the UI thread, so _outputConfigTemp and the state are only changed there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (outputConfig == null)
                    {
                        if (_outputConfigTemp != null)
                        {
                            _outputConfigTemp.Clear();
                        }
                        _outputConfigTemp = null;
                    }
                    else
                    {
                        if (_outputConfigTemp == null)
                        {
                            _outputConfigTemp = new MyVisualizerOutput.GraphicalOutputConfig();
                        }
                        _outputConfigTemp.AssignFrom(outputConfig);
                    }

                    // When idle the new configuration is applied on the next tick; otherwise it
                    // waits in the queue.
                    if (AppIsInIdleState())
                    {
                        App_State = AppState.AS_WaitForOutputConfig;
                        timer_RunState.Enabled = true;
                    }
                    // During start-up the coming WaitForOutputConfig step takes the copy.
                    else if (App_State != AppState.AS_OnInit && App_State != AppState.AS_AddWindow)
                    {
                        AppStateQueue.Enqueue(AppState.AS_WaitForOutputConfig);
                    }

                }));
            }
            else
            {
                // Same handling as above, already on the UI thread.
                if (outputConfig == null)
                {
                    if (_outputConfigTemp != null)
                        _outputConfigTemp.Clear();
                    _outputConfigTemp = null;
                }
                else
                {
                    if (_outputConfigTemp == null)
                        _outputConfigTemp = new MyVisualizerOutput.GraphicalOutputConfig();
                    _outputConfigTemp.AssignFrom(outputConfig);
                }

                if (AppIsInIdleState())
                {
                    App_State = AppState.AS_WaitForOutputConfig;
                    timer_RunState.Enabled = true;
                }
                // During start-up the coming WaitForOutputConfig step takes the copy.
                else if (App_State != AppState.AS_OnInit && App_State != AppState.AS_AddWindow)
                {
                    AppStateQueue.Enqueue(AppState.AS_WaitForOutputConfig);
                }
            }
        }

        /// <summary>
        /// Moves the pending copy into _outputConfig and rebuilds everything derived from it, in
        /// this order: clear the view, set the workspace from the labelled frame, then add one
        /// empty series (Tag -1), one undefined type and one ElementData per configured element.
        /// Returns false and leaves no configuration when the copy is not for the 2D visualizer.
        /// The pending copy is gone in either case.
        /// </summary>
        bool State_SetOutputConfig()
        {
            if (_outputConfigTemp == null)
            {
                if (_outputConfig != null)
                    _outputConfig.Clear();
                // No configuration: the view is emptied and frames are ignored until one arrives.
                _outputConfig = null;
                // Clear all variables...,but close listener
                ClearVisualizedFrame(false, true);
            }
            else
            {
                if (_outputConfig == null)
                    _outputConfig = new MyVisualizerOutput.GraphicalOutputConfig();

                // _outputConfig is reused if it exists and takes the pending values.
                _outputConfig.AssignFrom(_outputConfigTemp);

                // Destroy the temporary copy
                _outputConfigTemp.Clear();
                // Dropped so a later AS_WaitForOutputConfig step without a new request would find
                // no pending copy.
                _outputConfigTemp = null;

                // Be sure it is a 2D setup
                if (_outputConfig.VisualizerType != Types.VisType.vis_2D)
                {
                    // The view keeps the state of the previous configuration, since nothing was
                    // cleared yet.
                    _outputConfig.Clear();
                    _outputConfig = null;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: SetNewFrameConfig: Config is for 3D");
                    //
                    return false;
                }

                // Clear all
                ClearVisualizedFrame(false, true);

                // Set the workspace
                SetLabelledFrame();

                //
                // The element needs a pre-definition to be able to work with receiced data.
                if (_outputConfig.ElementCount > 0)
                {
                    //
                    for (int i = 0; i < _outputConfig.ElementCount; i++)
                    {
                        //
                        Series tmpSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
                        // Tag -1 marks the series as not yet in the chart; the first AddSet* call
                        // configures and adds it.
                        tmpSeries.Tag = -1;
                        _elemSeries.Add(tmpSeries);
                        _elementTypes.Add(GoVis_ElementType.elem_Undefined);
                        // The slot layout depends on the element's definition; see
                        // GetOutputConfigItem.
                        ElementData newElem = GetOutputConfigItem(i);

                        // Index i of _currFrameData matches element i of the configuration.
                        _currFrameData.Add(newElem);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Translates configured element elemIndex into the slots its drawing needs. The Add* order
        /// here is the order in which ProcessFrameData reads the slots back, for example first
        /// point then second point, or centre then radius. Returns null without a configuration or
        /// for an index out of range. An element that is not valid, or whose type or definition is
        /// not handled, yields an ElementData without items, which never completes.
        /// </summary>
        ElementData GetOutputConfigItem(int elemIndex)
        {
            if (_outputConfig == null)
                return null;

            // Valid indices run from 0 to ElementCount - 1.
            if (elemIndex < 0 || elemIndex >= _outputConfig.ElementCount)
                return null;

            ElementData ed = new ElementData();
            MyVisualizerOutput.ElementBase elemBase = _outputConfig.GetElement(elemIndex);

            if(elemBase != null)
            {
                switch(elemBase.Type)
                {

                    // A profile needs only a received flag; its points are drawn straight from the
                    // frame.
                    case Types.ElementType.elem_Profile2D:
                        {
                            MyVisualizerOutput.ElementProfile2D elem2Profile = (MyVisualizerOutput.ElementProfile2D)elemBase;
                            //
                            if (elem2Profile.IsValid())
                            {
                                switch(elem2Profile.Definition)
                                {
                                    case ElementDefinitionMethod.edm_Profile_RawData:
                                        ed.AddRawDataProfile(elem2Profile.DataSource_RawData);
                                        break;
                                    case ElementDefinitionMethod.edm_Profile_ToolData:
                                        ed.AddToolDataProfile(elem2Profile.DataSource_ToolDataID);
                                        break;
                                }
                            }
                        }
                        break;
                    // A point is either a point feature or a measured X/Z pair, both read as
                    // Items[0] with X then Z.
                    case Types.ElementType.elem_Point2D:
                        {
                            MyVisualizerOutput.ElementPoint2D elem2Point = (MyVisualizerOutput.ElementPoint2D)elemBase;
                            //
                            if (elem2Point.IsValid())
                            {
                                switch (elem2Point.Definition)
                                {
                                    case ElementDefinitionMethod.edm_Point_Feat:
                                        ed.AddPointFeature(elem2Point.DataSource_PointFeatureID);
                                        break;
                                    case ElementDefinitionMethod.edm_Point_Meas:
                                        ed.Add2Meas(elem2Point.DataSource_XMeasID, elem2Point.DataSource_ZMeasID);
                                        break;
                                }
                            }
                        }
                        break;
                    // Each definition adds the first point (or offset) as Items[0] and the second
                    // source as Items[1]; for example edm_Line2D_P1FeatSlope gives a point feature
                    // and a slope, drawn with direction (1, slope).
                    case Types.ElementType.elem_Line2D:
                        {
                            MyVisualizerOutput.ElementLine2D elem2Line = (MyVisualizerOutput.ElementLine2D)elemBase;
                            //
                            if (elem2Line.IsValid())
                            {
                                switch (elem2Line.Definition)
                                {
                                    case ElementDefinitionMethod.edm_Line2D_Feature:
                                        ed.AddLineFeature(elem2Line.DataSource_LineFeatureID);
                                        break;
                                    case ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat:
                                        ed.AddPointFeature(elem2Line.DataSource_Point1FeatureID);
                                        ed.AddPointFeature(elem2Line.DataSource_Point2FeatureID);
                                        break;
                                    case ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas:
                                        ed.AddPointFeature(elem2Line.DataSource_Point1FeatureID);
                                        ed.Add2Meas(elem2Line.DataSource_Point2XMeasID, elem2Line.DataSource_Point2ZMeasID);
                                        break;
                                    case ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat:
                                        ed.Add2Meas(elem2Line.DataSource_Point1XMeasID, elem2Line.DataSource_Point1ZMeasID);
                                        ed.AddPointFeature(elem2Line.DataSource_Point2FeatureID);
                                        break;
                                    case ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas:
                                        ed.Add2Meas(elem2Line.DataSource_Point1XMeasID, elem2Line.DataSource_Point1ZMeasID);
                                        ed.Add2Meas(elem2Line.DataSource_Point2XMeasID, elem2Line.DataSource_Point2ZMeasID);
                                        break;
                                    case ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas:
                                        ed.AddPointFeature(elem2Line.DataSource_Point1FeatureID);
                                        ed.Add2Meas(elem2Line.DataSource_DirectionXMeasID, elem2Line.DataSource_DirectionZMeasID);
                                        break;
                                    case ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas:
                                        ed.Add2Meas(elem2Line.DataSource_Point1XMeasID, elem2Line.DataSource_Point1ZMeasID);
                                        ed.Add2Meas(elem2Line.DataSource_DirectionXMeasID, elem2Line.DataSource_DirectionZMeasID);
                                        break;
                                    case ElementDefinitionMethod.edm_Line2D_P1FeatSlope:
                                        ed.AddPointFeature(elem2Line.DataSource_Point1FeatureID);
                                        ed.Add1Meas(elem2Line.DataSource_SlopeMeasID);
                                        break;
                                    case ElementDefinitionMethod.edm_Line2D_P1MeasSlope:
                                        ed.Add2Meas(elem2Line.DataSource_Point1XMeasID, elem2Line.DataSource_Point1ZMeasID);
                                        ed.Add1Meas(elem2Line.DataSource_SlopeMeasID);
                                        break;
                                    case ElementDefinitionMethod.edm_Line2D_P1FeatAngle:
                                        ed.AddPointFeature(elem2Line.DataSource_Point1FeatureID);
                                        ed.Add1Meas(elem2Line.DataSource_AngleMeasID);
                                        break;
                                    case ElementDefinitionMethod.edm_Line2D_P1MeasAngle:
                                        ed.Add2Meas(elem2Line.DataSource_Point1XMeasID, elem2Line.DataSource_Point1ZMeasID);
                                        ed.Add1Meas(elem2Line.DataSource_AngleMeasID);
                                        break;
                                    // Offset first, then angle: ProcessFrameData reads Items[0] as
                                    // Z at X = 0 and Items[1] as the angle.
                                    case ElementDefinitionMethod.edm_Line2D_OffsetAngle:
                                        ed.Add1Meas(elem2Line.DataSource_OffsetMeasID);
                                        ed.Add1Meas(elem2Line.DataSource_AngleMeasID);
                                        break;
                                }
                            }
                        }
                        break;
                    // The centre always comes before the radius when both are separate sources.
                    case Types.ElementType.elem_Circle2D:
                        {
                            MyVisualizerOutput.ElementCircle2D elem2Circle = (MyVisualizerOutput.ElementCircle2D)elemBase;
                            //
                            if (elem2Circle.IsValid())
                            {
                                switch (elem2Circle.Definition)
                                {
                                    case ElementDefinitionMethod.edm_Circle2D_Feature:
                                        // Definition according the feature...
                                        ed.AddCircleFeature(elem2Circle.DataSource_CircleFeatureID);
                                        break;
                                    // Centre from a point feature, radius from a single
                                    // measurement.
                                    case ElementDefinitionMethod.edm_Circle2D_CenterFeat:
                                        ed.AddPointFeature(elem2Circle.DataSource_CenterPointFeatureID);
                                        ed.Add1Meas(elem2Circle.DataSource_RadiusMeasID);
                                        break;
                                    case ElementDefinitionMethod.edm_Circle2D_CenterMeas:
                                        ed.Add2Meas(elem2Circle.DataSource_CenterPointXMeasID, elem2Circle.DataSource_CenterPointZMeasID);
                                        ed.Add1Meas(elem2Circle.DataSource_RadiusMeasID);
                                        break;
                                }
                            }
                        }
                        break;
                    // Centre first, then the corner or the size pair; the angle, if any, third.
                    case Types.ElementType.elem_Rectangle2D:
                        {
                            MyVisualizerOutput.ElementRectangle2D elem2Rectangle = (MyVisualizerOutput.ElementRectangle2D)elemBase;
                            //
                            if (elem2Rectangle.IsValid())
                            {
                                switch (elem2Rectangle.Definition)
                                {
                                    case ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat:
                                        ed.AddPointFeature(elem2Rectangle.DataSource_CenterPointFeatureID);
                                        ed.AddPointFeature(elem2Rectangle.DataSource_CornerPointFeatureID);
                                        break;
                                    case ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas:
                                        ed.AddPointFeature(elem2Rectangle.DataSource_CenterPointFeatureID);
                                        ed.Add2Meas(elem2Rectangle.DataSource_CornerPointXMeasID, elem2Rectangle.DataSource_CornerPointZMeasID);
                                        break;
                                    case ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat:
                                        ed.Add2Meas(elem2Rectangle.DataSource_CenterPointXMeasID, elem2Rectangle.DataSource_CenterPointZMeasID);
                                        ed.AddPointFeature(elem2Rectangle.DataSource_CornerPointFeatureID);
                                        break;
                                    case ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas:
                                        ed.Add2Meas(elem2Rectangle.DataSource_CenterPointXMeasID, elem2Rectangle.DataSource_CenterPointZMeasID);
                                        ed.Add2Meas(elem2Rectangle.DataSource_CornerPointXMeasID, elem2Rectangle.DataSource_CornerPointZMeasID);
                                        break;
                                    case ElementDefinitionMethod.edm_Rectangle_CenterFeatWH:
                                        ed.AddPointFeature(elem2Rectangle.DataSource_CenterPointFeatureID);
                                        ed.Add2Meas(elem2Rectangle.DataSource_SizeXMeasID, elem2Rectangle.DataSource_SizeZMeasID);
                                        // This is optional
                                        if (elem2Rectangle.DataSource_AngleMeasID > -1)
                                            ed.Add1Meas(elem2Rectangle.DataSource_AngleMeasID);
                                        // Without an angle source the element has two items;
                                        // ProcessFrameData sees this by Items.Count and draws it
                                        // unrotated.
                                        break;
                                    case ElementDefinitionMethod.edm_Rectangle_CenterMeasWH:
                                        ed.Add2Meas(elem2Rectangle.DataSource_CenterPointXMeasID, elem2Rectangle.DataSource_CenterPointZMeasID);
                                        ed.Add2Meas(elem2Rectangle.DataSource_SizeXMeasID, elem2Rectangle.DataSource_SizeZMeasID);
                                        // This is optional
                                        if (elem2Rectangle.DataSource_AngleMeasID > -1)
                                            ed.Add1Meas(elem2Rectangle.DataSource_AngleMeasID);
                                        break;
                                }
                            }
                        }
                        break;
                    // One slot per polygon point in point order, so Items[l] belongs to point l
                    // when the polygon is drawn.
                    case Types.ElementType.elem_Polygon2D:
                        {
                            MyVisualizerOutput.ElementPolygon2D elem2Polygon = (MyVisualizerOutput.ElementPolygon2D)elemBase;
                            //
                            if (elem2Polygon.IsValid())
                            {
                                switch (elem2Polygon.Definition)
                                {
                                    case ElementDefinitionMethod.edm_Polygon_AllPointsFeat:
                                        for (int i = 0; i < elem2Polygon.PointCount; i++)
                                        {
                                            MyVisualizerOutput.ElementPoint2D elemPoint = elem2Polygon.GetPoint(i);
                                            ed.AddPointFeature(elemPoint.DataSource_PointFeatureID);
                                        }
                                        break;
                                    case ElementDefinitionMethod.edm_Polygon_AllPointsMeas:
                                        for (int i = 0; i < elem2Polygon.PointCount; i++)
                                        {
                                            MyVisualizerOutput.ElementPoint2D elemPoint = elem2Polygon.GetPoint(i);
                                            ed.Add2Meas(elemPoint.DataSource_XMeasID, elemPoint.DataSource_ZMeasID);
                                        }
                                        break;
                                    // Mixed polygons choose per point: any definition other than a
                                    // point feature is taken as a measured pair.
                                    case ElementDefinitionMethod.edm_Polygon_Mixed:
                                        for (int i = 0; i < elem2Polygon.PointCount; i++)
                                        {
                                            MyVisualizerOutput.ElementPoint2D elemPoint = elem2Polygon.GetPoint(i);

                                            if (elemPoint.Definition == ElementDefinitionMethod.edm_Point_Feat)
                                                ed.AddPointFeature(elemPoint.DataSource_PointFeatureID);
                                            else
                                                ed.Add2Meas(elemPoint.DataSource_XMeasID, elemPoint.DataSource_ZMeasID);
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                }
            }

            // Never null once the index check passed.
            return ed;
        }

        /// <summary>
        /// Caches a sensor's active area and, when the labelled frame follows the sensor area,
        /// makes it the workspace. The area arrives as minimum and size; for example XMin -30 and
        /// XSize 60 give XMax 30. A reply for another sensor, or with a size of 0 or less, empties
        /// the cache and leaves the workspace unchanged.
        /// </summary>
        private void NewActiveArea(int Serial, double XMin, double XSize, double ZMin, double ZSize)
        {
            double XMax = XMin + XSize;
            double ZMax = ZMin + ZSize;

            if (_outputConfig != null)
            {
                // Only a positive area for the configured sensor is kept.
                if (_outputConfig.Serial == Serial && XSize > 0.0 && ZSize > 0.0)
                {
                    _lastSerial_GocatorArea = Serial;
                    lastActiveArea_XMin = XMin;
                    lastActiveArea_XMax = XMax;
                    lastActiveArea_ZMin = ZMin;
                    lastActiveArea_ZMax = ZMax;
                }
                else
                {
                    // Clear this cached value,because it will be refilled from the actual Gocator
                    _lastSerial_GocatorArea = -1;
                    lastActiveArea_XMin = 0.0;
                    lastActiveArea_XMax = 0.0;
                    lastActiveArea_ZMin = 0.0;
                    lastActiveArea_ZMax = 0.0;

                    // Nothing else changes for an unusable reply.
                    return;
                }

                //
                if (_outputConfig.labelledFrame.ShowLabelledFrame)
                {
                    //
                    // Only a frame transferred from the sensor active area follows the new area!
                    if (_outputConfig.labelledFrame.RangeType == LabelledFrameType.lft_Gocator)
                    {
                        // A workspace differing by more than 1e-6 in any bound is replaced; an
                        // equal one is left as is. A workspace not set yet is taken over directly.
                        if (workSpaceSet)
                        {
                            if (Math.Abs(lastActiveArea_XMin - workSpace_XMin) > 0.000001 ||
                                Math.Abs(lastActiveArea_XMax - workSpace_XMax) > 0.000001 ||
                                Math.Abs(lastActiveArea_ZMin - workSpace_ZMin) > 0.000001 ||
                                Math.Abs(lastActiveArea_ZMax - workSpace_ZMax) > 0.000001  )
                            {
                                //
                                // Set the workspace
                                workSpace_XMin = lastActiveArea_XMin;
                                workSpace_XMax = lastActiveArea_XMax;
                                workSpace_ZMin = lastActiveArea_ZMin;
                                workSpace_ZMax = lastActiveArea_ZMax;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                            // Set the workspace
                            workSpace_XMin = lastActiveArea_XMin;
                            workSpace_XMax = lastActiveArea_XMax;
                            workSpace_ZMin = lastActiveArea_ZMin;
                            workSpace_ZMax = lastActiveArea_ZMax;

                            workSpaceSet   = true;
                        }
                    }
                }
            }
            else
            {
                // Without a configuration the area is cached for the serial it carries, so a later
                // configuration for that sensor can use it in SetLabelledFrame.
                if (XSize > 0.0 && ZSize > 0.0)
                {
                    _lastSerial_GocatorArea = Serial;
                    lastActiveArea_XMin = XMin;
                    lastActiveArea_XMax = XMax;
                    lastActiveArea_ZMin = ZMin;
                    lastActiveArea_ZMax = ZMax;
                }
                else
                {
                    // Clear this cached value,because it will be refilled from the actual Gocator
                    _lastSerial_GocatorArea = -1;
                    lastActiveArea_XMin = 0.0;
                    lastActiveArea_XMax = 0.0;
                    lastActiveArea_ZMin = 0.0;
                    lastActiveArea_ZMax = 0.0;
                }
            }
        }


        /// <summary>
        /// Sets the workspace for the configuration just applied. A fixed range comes from the
        /// configuration. For a frame that follows the sensor area, the cached area is reused when
        /// it belongs to the configured sensor; otherwise the workspace is emptied and the area is
        /// requested from the message handler, and NewActiveArea fills it when the reply arrives.
        /// Without a labelled frame the workspace is emptied and the ±50 box applies.
        /// </summary>
        private void SetLabelledFrame()
        {
            if (_outputConfig.labelledFrame.ShowLabelledFrame)
            {
                // A fixed range replaces the workspace only when a bound differs by more than
                // 1e-6.
                if (_outputConfig.labelledFrame.RangeType == LabelledFrameType.lft_Fixed)
                {
                    if (workSpaceSet)
                    {
                        if (Math.Abs(_outputConfig.labelledFrame.LabelledFrameFixedRangeXMin - workSpace_XMin) > 0.000001 ||
                            Math.Abs(_outputConfig.labelledFrame.LabelledFrameFixedRangeXMax - workSpace_XMax) > 0.000001 ||
                            Math.Abs(_outputConfig.labelledFrame.LabelledFrameFixedRangeZMin - workSpace_ZMin) > 0.000001 ||
                            Math.Abs(_outputConfig.labelledFrame.LabelledFrameFixedRangeZMax - workSpace_ZMax) > 0.000001  )
                        {
                            //
                            // Set the workspace
                            workSpace_XMin = _outputConfig.labelledFrame.LabelledFrameFixedRangeXMin;
                            workSpace_XMax = _outputConfig.labelledFrame.LabelledFrameFixedRangeXMax;
                            workSpace_ZMin = _outputConfig.labelledFrame.LabelledFrameFixedRangeZMin;
                            workSpace_ZMax = _outputConfig.labelledFrame.LabelledFrameFixedRangeZMax;
                        }
                        else
                        {
                            //
                            // Leave old setting, because it is Fixed and had been initialized in the below clause! 
                            // 
                        }
                    }
                    else
                    {
                        // Set the workspace
                        workSpace_XMin = _outputConfig.labelledFrame.LabelledFrameFixedRangeXMin;
                        workSpace_XMax = _outputConfig.labelledFrame.LabelledFrameFixedRangeXMax;
                        workSpace_ZMin = _outputConfig.labelledFrame.LabelledFrameFixedRangeZMin;
                        workSpace_ZMax = _outputConfig.labelledFrame.LabelledFrameFixedRangeZMax;

                        workSpaceSet = true;
                    }
                }
                else if (_outputConfig.labelledFrame.RangeType == LabelledFrameType.lft_Gocator)
                {
                    if (workSpaceSet)
                    {
                        // The cached area still belongs to this sensor, so no request is needed.
                        if (_outputConfig.Serial == _lastSerial_GocatorArea)
                        {
                            if (Math.Abs(lastActiveArea_XMin - workSpace_XMin) > 0.000001 ||
                                Math.Abs(lastActiveArea_XMax - workSpace_XMax) > 0.000001 ||
                                Math.Abs(lastActiveArea_ZMin - workSpace_ZMin) > 0.000001 ||
                                Math.Abs(lastActiveArea_ZMax - workSpace_ZMax) > 0.000001  )
                            {
                                //
                                // Set the workspace
                                workSpace_XMin = lastActiveArea_XMin;
                                workSpace_XMax = lastActiveArea_XMax;
                                workSpace_ZMin = lastActiveArea_ZMin;
                                workSpace_ZMax = lastActiveArea_ZMax;
                            }
                            else
                            {
                                //
                                // Leave old setting, because the sensor area is the same as the last one! 
                                // 
                            }
                        }
                        else
                        {
                            // The cache is for another sensor: the workspace is emptied until the
                            // requested area arrives.
                            workSpace_XMin  = 0.0;
                            workSpace_XMax  = 0.0;
                            workSpace_ZMin  = 0.0;
                            workSpace_ZMax  = 0.0;
                            workSpaceSet    = false;
                            _lastSerial_GocatorArea = -1;
                            // It does not make sense to do this anywhere in the program using the show2D,
                            // that is the reason that we fill it inside show2D...,because of the dynamical change of the 
                            // configuration
                            if (OnRequestActiveArea != null)
                                OnRequestActiveArea(this, new SensorParams_EventArgs(_outputConfig.Serial, SensorParamRequestMessage_What.ActiveArea));
                        }
                    }
                    else
                    {
                        // First workspace for this configuration: taken from the cache if it
                        // belongs to the configured sensor, else requested.
                        if (_outputConfig.Serial == _lastSerial_GocatorArea)
                        {
                            // We already got it, so we set it here, otherwise we could not get it
                            // until the new start of the sensor!
                            workSpace_XMin = lastActiveArea_XMin;
                            workSpace_XMax = lastActiveArea_XMax;
                            workSpace_ZMin = lastActiveArea_ZMin;
                            workSpace_ZMax = lastActiveArea_ZMax;

                            workSpaceSet   = true;
                        }
                        else
                        {
                            //Make firstly zero, because of the request as follows!
                            workSpace_XMin = 0.0;
                            workSpace_XMax = 0.0;
                            workSpace_ZMin = 0.0;
                            workSpace_ZMax = 0.0;
                            workSpaceSet = false;

                            _lastSerial_GocatorArea = -1;
                            // It does not make sense to do this anywhere in the program using the show2D,
                            // that is the reason that we fill it inside show2D...,because of the dynamical change of the 
                            // configuration
                            if (OnRequestActiveArea != null)
                                OnRequestActiveArea(this, new SensorParams_EventArgs(_outputConfig.Serial, SensorParamRequestMessage_What.ActiveArea));
                        }

                    }
                }
            }
            else
            {
                // No labelled frame: lines and '_Frame' scaling fall back to the ±50 box.
                workSpace_XMin = 0.0;
                workSpace_XMax = 0.0;
                workSpace_ZMin = 0.0;
                workSpace_ZMax = 0.0;
                workSpaceSet = false;
            }
        }
        #endregion

        #region --- Event receiving notifications ---
        #region - Notification from message handler -
        /// <summary>
        /// Runs on the message handler's thread and only enqueues, so the sender is not held up.
        /// One frame can arrive as several parts; Messages_ThreadProc merges the parts by frame
        /// index.
        /// </summary>
        private void Notify_OnData_Frame(object sender, FrameData_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_lockMessage, ref lockTaken);
                if (lockTaken)
                {
                    queueBufferedMessage_FrameData.Enqueue(new FrameData_MessageInfo(e.Serial, "", e.Data));
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "Show2D: GetNewFrameData: Notify");
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_lockMessage);
            }
        }

        /// <summary>
        /// Queues the serial of a started sensor; the worker thread then resets the shown frame for
        /// the configured sensor.
        /// </summary>
        private void Notify_OnStartSensor(object sender, SensorSerial_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_lockMessage, ref lockTaken);
                if (lockTaken)
                {
                    queueBufferedMessage_StartSensor.Enqueue(e.Serial);
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "Show2D: StartSensor: Notify");
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_lockMessage);
            }
        }

        /// <summary>
        /// A snapshot start goes into the same queue as a sensor start and resets the shown frame
        /// the same way.
        /// </summary>
        private void Notify_OnStartSnapshotSensor(object sender, SensorSerial_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_lockMessage, ref lockTaken);
                if (lockTaken)
                {
                    queueBufferedMessage_StartSensor.Enqueue(e.Serial);
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "Show2D: StartSnapshot: Notify");
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_lockMessage);
            }
        }

        /// <summary>
        /// Queues the active-area reply; the worker thread extracts X and Z bounds from it.
        /// </summary>
        private void Notify_ActiveArea(object sender, DoubleList_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_lockMessage, ref lockTaken);
                if (lockTaken)
                {
                    // The serial and values are wrapped in a new event-args object before queuing.
                    DoubleList_EventArgs newMessage = new DoubleList_EventArgs(e.Serial, e.GetValues());
                    queueBufferedMessage_GetActiveArea.Enqueue(newMessage);
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "Show2D: GetActiveArea: Notify");
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_lockMessage);
            }
        }

        /// <summary>
        /// Called on the worker thread and posted to the UI thread. For the configured sensor it
        /// resets the collected values and the hold time, so the first frame after the start begins
        /// with empty slots and is shown at once.
        /// </summary>
        private void ProcessSensorShouldStart(int serial)
        {
            // From the thread we have to put it into Message-Queue!
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (this.OutputConfig != null)
                    {
                        if (serial == this.OutputConfig.Serial)
                        {
                            // Sensor should start, and as we do not know about incremental/differential!
                            // Therefore we invalidate the last frame, because is will be defined at the next
                            // frame which arrives!
                            ClearVisualizedFrame(true, true);
                        }
                    }
                }));
            }
            else
            {
                if (this.OutputConfig != null)
                {
                    if (serial == this.OutputConfig.Serial)
                    {
                        // Sensor should start, and as we do not know about incremental/differential!
                        // Therefore we invalidate the last frame, because is will be defined at the next
                        // frame which arrives!
                        ClearVisualizedFrame(true, true);
                    }
                }
            }
        }

        /// <summary>
        /// Called on the worker thread; the UI thread applies the area through NewActiveArea only
        /// for the configured sensor.
        /// </summary>
        private void ProcessSensorNewActiveArea(int serial, double XMin, double XSize, double ZMin, double ZSize)
        {
            // From the thread we have to put it into Message-Queue!
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (this.OutputConfig != null)
                    {
                        if (serial == this.OutputConfig.Serial)
                        {
                            NewActiveArea(serial, XMin, XSize, ZMin, ZSize);
                        }
                    }
                }));
            }
            else
            {
                if (this.OutputConfig != null)
                {
                    if (serial == this.OutputConfig.Serial)
                    {
                        NewActiveArea(serial, XMin, XSize, ZMin, ZSize);
                    }
                }
            }
        }
        #endregion
        #region - Process data -
        /// <summary>
        /// Hands one merged frame to the UI thread. The frame is posted only if _syncLock is taken
        /// within 1 ms and no earlier frame is still waiting; otherwise it is dropped and logged.
        /// Before posting, _lastTimeFrameProcessed is set to long.MaxValue, so Messages_ThreadProc
        /// holds newer frames back until ProcessFrameData stores a real time.
        /// </summary>
        private void ProcessFrameDataExternal(FrameData_MessageInfo _frame)
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "Show2D: OnData: FrameIndex BeforeInvoke: " + _frame.FrameData.GetStamp().FrameIndex);

            bool lockTaken = false;

            try
            {
                // A 1 ms wait keeps the worker thread from blocking while ChartAutoScale holds the
                // lock.
                Monitor.TryEnter(_syncLock, 1, ref lockTaken);
                if (lockTaken && _framesInProcess <= 0)
                {
                    // A count below 0 can be left after ClearVisualizedFrame reset it while a
                    // frame was posted.
                    if (_framesInProcess < 0)
                        _framesInProcess = 0;

                    // To avoid an inifinite loop if not all of the buffered Messages have arrived,
                    _lastTimeFrameProcessed = long.MaxValue;
                    // Counts the frame as in flight until the UI thread has drawn it.
                    _framesInProcess++;

                    //  Make it possible that the Main-Thread process the image...
                    if (this.InvokeRequired)
                    {
                        // BeginInvoke returns at once; the counter drops only after the UI thread
                        // has drawn the frame.
                        this.BeginInvoke(new Action(() =>
                        {
                            if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "Show2D: OnData: FrameIndex AfterInvoke: " + _frame.FrameData.GetStamp().FrameIndex);

                            ProcessFrameData(_frame);

                            // Lowered on the UI thread without the lock; the next post checks it
                            // again under _syncLock.
                            _framesInProcess--;

                            if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "Show2D: OnData: FrameIndex Processed: " + _frame.FrameData.GetStamp().FrameIndex);

                        }));
                    }
                    else
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Message)
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "Show2D: OnData: FrameIndex No Invoke: " + _frame.FrameData.GetStamp().FrameIndex);

                        ProcessFrameData(_frame);

                        _framesInProcess--;

                        if (Constants.MyLogLevel <= Types.LogLevel.Message)
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "Show2D: OnData: FrameIndex Processed: " + _frame.FrameData.GetStamp().FrameIndex);
                    }
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "Show2D: OnData: FrameIndex " + _frame.FrameData.GetStamp().FrameIndex + " is thrown, due to another frame is in processing;    ThreadID: " + Thread.CurrentThread.ManagedThreadId);
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_syncLock);

                // Runs for dropped frames too. Called from the worker thread, the rescale is
                // posted to the UI thread behind the frame posted above; the lock is already
                // released, and ChartAutoScale takes it there.
                ChartAutoScale_Invoke(myAutoScaleMode);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Parts of the configured sensor's frames are applied in a fixed
        /// order: profiles are drawn straight away, then measurements and features fill the slots
        /// of every element, then each element that is complete and not yet drawn is turned into
        /// geometry and drawn. Parts with the same frame index add to slots already filled; a new
        /// index resets them first. The draw time stored at the end starts the hold period for the
        /// next frame.
        /// </summary>
        private void ProcessFrameData(FrameData_MessageInfo _frame)
        {
            // A frame that is not drawn ends the long.MaxValue hold of ProcessFrameDataExternal
            // here, so the next frame is sent at once.
            if (_outputConfig == null)
            {
                // Ends the long.MaxValue hold at once, so the next frame is not held back.
                _lastTimeFrameProcessed = 0;
                return;
            }

            // Be sure we looking for the right data
            if (_outputConfig.Serial != _frame.Serial)
            {
                _lastTimeFrameProcessed = 0;
                return;
            }

            // Parts of the current frame keep the values collected so far; only a new index resets
            // them.
            bool newFrame = _currFrameIndex != (long)_frame.FrameData.Stamp.FrameIndex;
            if (newFrame)
            {
                // We are no more in the data of the same frame, so we leave the showing data
                // and enter the new one...
                ClearVisualizedFrame(true, false);
            }

            _currFrameIndex = (long)_frame.FrameData.Stamp.FrameIndex;

            // Shown one-based: frame index 0 reads 'Frame: 1'.
            toolStripStatusLabel1.Text = "Frame: " + (_currFrameIndex + 1).ToString();

            //
            // Profile
            for (int u = 0; u < _frame.FrameData.UniformProfileCount; u++)
            {
                MyFrameData.FrameUniformProfileData profile = _frame.FrameData.GetUniformProfile(u);

                // A profile with a raw data source is matched by that source, otherwise by its
                // tool data ID; a profile with neither is not shown.
                if (profile.DataSource != -1)
                {
                    // As user cannot distinguish them,we do a dictionary here
                    for (int k = 0; k < _currFrameData.Count(); k++)
                    {
                        // Check if somebody wants the received profile
                        bool prfWanted = false;
                        //
                        prfWanted = _currFrameData[k].SetProfileRawDataID(profile.DataSource);
                        //
                        if (prfWanted)
                        {
                            // Profiles are drawn as soon as they arrive, not through the
                            // completeness check below, using the element's size and colour.
                            MyVisualizerOutput.ElementProfile2D elemOutput = (MyVisualizerOutput.ElementProfile2D)_outputConfig.GetElement(k);
                            //
                            bool outputOnlyPoints = false;
                            if (elemOutput != null)
                                // Attention, as user does not see this variant
                                outputOnlyPoints = elemOutput.ShowOnlyPoints;

                            //
                            Series _xSeries = _elemSeries[k];
                            // Store the structure and set it to valid at the end
                            bool currResult = AddSetUniformProfile(ref _xSeries, profile, (int)(_outputConfig.GetElement(k).Size), _outputConfig.GetElement(k).MyColor ,k,outputOnlyPoints);
                            //
                            if (currResult)
                            {
                                // The series is stored back because AddSetUniformProfile may have
                                // created it.
                                _elemSeries[k]    = _xSeries;
                                _elementTypes[k]  = GoVis_ElementType.elem_UniformProfile;
                            }
                        }
                    }
                }
                else if (profile.ToolDataID > -1)
                {
                    // As user cannot distinguish them,we do a dictionary here
                    for (int k = 0; k < _currFrameData.Count(); k++)
                    {
                        // Check if somebody wants the received profile
                        bool prfWanted = false;
                        //
                        prfWanted = _currFrameData[k].SetProfileToolDataID(profile.ToolDataID);
                        //
                        if (prfWanted)
                        {
                            MyVisualizerOutput.ElementProfile2D elemOutput = (MyVisualizerOutput.ElementProfile2D)_outputConfig.GetElement(k);
                            //
                            bool outputOnlyPoints = false;
                            if (elemOutput != null)
                                // Attention, as user does not see this variant
                                outputOnlyPoints = elemOutput.ShowOnlyPoints;

                            //
                            Series _xSeries = _elemSeries[k];
                            // Store the structure and set it to valid at the end
                            bool currResult = AddSetUniformProfile(ref _xSeries, profile, (int)(_outputConfig.GetElement(k).Size), _outputConfig.GetElement(k).MyColor ,k, outputOnlyPoints);
                            //
                            if (currResult)
                            {
                                _elemSeries[k]    = _xSeries;
                                _elementTypes[k]  = GoVis_ElementType.elem_UniformProfile;
                            }
                        }
                    }
                }
            }
            
            //
            // Non-Uniform-Profile
            for (int u = 0; u < _frame.FrameData.NonUniformProfileCount; u++)
            {
                MyFrameData.FrameNonUniformProfileData profile = _frame.FrameData.GetNonUniformProfile(u);

                // Same matching as for uniform profiles; the non-uniform drawing takes X from the
                // profile data too.
                if (profile.DataSource != -1)
                {
                    // As user cannot distinguish them,we do a dictionary here
                    for (int k = 0; k < _currFrameData.Count(); k++)
                    {
                        // Check if somebody wants the received profile
                        bool prfWanted = false;
                        //
                        prfWanted = _currFrameData[k].SetProfileRawDataID(profile.DataSource);
                        //
                        if (prfWanted)
                        {
                            // As above, ShowOnlyPoints chooses points instead of a connected line.
                            MyVisualizerOutput.ElementProfile2D elemOutput = (MyVisualizerOutput.ElementProfile2D)_outputConfig.GetElement(k);
                            //
                            bool outputOnlyPoints = false;
                            if (elemOutput != null)
                                // Attention, as user does not see this variant
                                outputOnlyPoints = elemOutput.ShowOnlyPoints;

                            //
                            Series _xSeries = _elemSeries[k];
                            // Store the structure and set it to valid at the end
                            bool currResult = AddSetNonUniformProfile(ref _xSeries, profile, (int)(_outputConfig.GetElement(k).Size), _outputConfig.GetElement(k).MyColor ,k, outputOnlyPoints);
                            //
                            if (currResult)
                            {
                                _elemSeries[k]    = _xSeries;
                                _elementTypes[k]  = GoVis_ElementType.elem_NonUniformProfile;
                            }
                        }
                    }
                }
                else if (profile.ToolDataID > -1)
                {
                    // As user cannot distinguish them,we do a dictionary here
                    for (int k = 0; k < _currFrameData.Count(); k++)
                    {
                        // Check if somebody wants the received profile
                        bool prfWanted = false;
                        //
                        prfWanted = _currFrameData[k].SetProfileToolDataID(profile.ToolDataID);
                        //
                        if (prfWanted)
                        {
                            MyVisualizerOutput.ElementProfile2D elemOutput = (MyVisualizerOutput.ElementProfile2D)_outputConfig.GetElement(k);
                            //
                            bool outputOnlyPoints = false;
                            if (elemOutput != null)
                                // Attention, as user does not see this variant
                                outputOnlyPoints = elemOutput.ShowOnlyPoints;

                            //
                            Series _xSeries = _elemSeries[k];
                            // Store the structure and set it to valid at the end
                            bool currResult = AddSetNonUniformProfile(ref _xSeries, profile, (int)(_outputConfig.GetElement(k).Size), _outputConfig.GetElement(k).MyColor ,k, outputOnlyPoints);
                            //
                            if (currResult)
                            {
                                _elemSeries[k]     = _xSeries;
                                _elementTypes[k]   = GoVis_ElementType.elem_NonUniformProfile;
                            }
                        }
                    }
                }
            }

            //
            // For all elements: so we can check about new measurements
            for (int m = 0; m < _frame.FrameData.MeasurementCount; m++)
            {
                MyFrameData.FrameMeasurementData meas = _frame.FrameData.GetMeasurement(m);

                // Every measurement is offered to every element. A failed decision still marks the
                // slot as received but stores NaN, so the element completes and its shape is drawn
                // empty instead of waiting.
                for (int k = 0; k < _currFrameData.Count(); k++)
                {
                    //
                    if (meas.DecisionCode == 0)//HINT: 0=Pass
                        _currFrameData[k].SetMeasurement(meas.ID, meas.Value);
                    else
                        _currFrameData[k].SetMeasurement(meas.ID, double.NaN);
                }
            }

            //
            // Get the point feature
            for (int m = 0; m < _frame.FrameData.PointFeatureCount; m++)
            {
                // Each point feature fills the matching point slots of all elements.
                MyFrameData.FramePointFeatureData feat = _frame.FrameData.GetPointFeature(m);
                //
                for (int k = 0; k < _currFrameData.Count(); k++)
                {
                    _currFrameData[k].SetPointFeature(feat.ID, feat.PointX, feat.PointZ);
                }
            }

            //
            // Get the line features
            for (int m = 0; m < _frame.FrameData.LineFeatureCount; m++)
            {
                // Each line feature fills point and direction of all matching slots.
                MyFrameData.FrameLineFeatureData feat = _frame.FrameData.GetLineFeature(m);
                //
                for (int k = 0; k < _currFrameData.Count(); k++)
                {
                    _currFrameData[k].SetLineFeature(feat.ID, feat.PointX, feat.PointZ, feat.DirectionX, feat.DirectionZ);
                }
            }

            //
            // Get the circle features
            for (int m = 0; m < _frame.FrameData.CircleFeatureCount; m++)
            {
                // Each circle feature fills centre and radius of all matching slots.
                MyFrameData.FrameCircleFeatureData feat = _frame.FrameData.GetCircleFeature(m);
                //
                for (int k = 0; k < _currFrameData.Count(); k++)
                {
                    _currFrameData[k].SetCircleFeature(feat.ID, feat.CenterX, feat.CenterZ, feat.Radius);
                }
            }


            // We can draw the objects if there are valid points
            for (int k = 0; k < _currFrameData.Count(); k++)
            {
                // Visualized keeps an element from being redrawn when further parts of the same
                // frame arrive.
                if (_currFrameData[k].Visualized == false)
                {
                    if (_currFrameData[k].IsAllSet())
                    {
                        // The configured type chooses how the slot values become geometry; profile
                        // elements were drawn above and have no case here.
                        switch (_outputConfig.GetElement(k).Type)
                        {
                            case Types.ElementType.elem_Point2D:
                                {
                                    MyVisualizerOutput.ElementPoint2D elemOutput = (MyVisualizerOutput.ElementPoint2D)_outputConfig.GetElement(k);
                                    double x, z;

                                    switch(elemOutput.Definition)
                                    {
                                        // Feature and measured points both keep X then Z in
                                        // Items[0].
                                        case ElementDefinitionMethod.edm_Point_Feat:
                                            x = _currFrameData[k].Items[0].ValueList[0];
                                            z = _currFrameData[k].Items[0].ValueList[1];
                                            break;
                                        case ElementDefinitionMethod.edm_Point_Meas:
                                            x = _currFrameData[k].Items[0].ValueList[0];
                                            z = _currFrameData[k].Items[0].ValueList[1];
                                            break;
                                        default:
                                            // continue moves on to the next element and leaves
                                            // this one undrawn.
                                            continue;
                                    }

                                    //
                                    Series _xSeries = _elemSeries[k];
                                    // Store the structure
                                    bool currResult = AddSetPoint(ref _xSeries, x, z, (int)(_outputConfig.GetElement(k).Size), _outputConfig.GetElement(k).MyColor, k);
                                    //
                                    if (currResult)
                                    {
                                        _elemSeries[k] = _xSeries;
                                        _elementTypes[k] = GoVis_ElementType.elem_Point;
                                        //
                                        _currFrameData[k].Visualized = true;
                                    }
                                }
                                break;
                            case Types.ElementType.elem_Line2D:
                                {
                                    // NaN marks the values a definition does not supply;
                                    // AddSetLine uses them to tell two points from a point and a
                                    // direction.
                                    double PX1 = double.NaN, PZ1 = double.NaN;
                                    double PX2 = double.NaN, PZ2 = double.NaN;
                                    double dirX = double.NaN, dirZ = double.NaN;

                                    MyVisualizerOutput.ElementLine2D elemOutput = (MyVisualizerOutput.ElementLine2D)_outputConfig.GetElement(k);

                                    switch(elemOutput.Definition)
                                    {
                                        // A line feature delivers point and direction in one slot.
                                        case ElementDefinitionMethod.edm_Line2D_Feature:
                                            {
                                                PX1 = _currFrameData[k].Items[0].ValueList[0];
                                                PZ1 = _currFrameData[k].Items[0].ValueList[1];
                                                dirX = _currFrameData[k].Items[0].ValueList[2];
                                                dirZ = _currFrameData[k].Items[0].ValueList[3];
                                            }
                                            break;
                                        case ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat:
                                        case ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas:
                                        case ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat:
                                        case ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas:
                                            {
                                                // Two points; AddSetLine derives the direction from
                                                // their difference.
                                                PX1 = _currFrameData[k].Items[0].ValueList[0];
                                                PZ1 = _currFrameData[k].Items[0].ValueList[1];
                                                PX2 = _currFrameData[k].Items[1].ValueList[0];
                                                PZ2 = _currFrameData[k].Items[1].ValueList[1];
                                            }
                                            break;
                                        case ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas:
                                        case ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas:
                                            {
                                                // Point plus a measured direction vector in the
                                                // second slot.
                                                PX1 = _currFrameData[k].Items[0].ValueList[0];
                                                PZ1 = _currFrameData[k].Items[0].ValueList[1];
                                                dirX = _currFrameData[k].Items[1].ValueList[0];
                                                dirZ = _currFrameData[k].Items[1].ValueList[1];
                                            }
                                            break;
                                        case ElementDefinitionMethod.edm_Line2D_P1FeatSlope:
                                        case ElementDefinitionMethod.edm_Line2D_P1MeasSlope:
                                            {
                                                PX1 = _currFrameData[k].Items[0].ValueList[0];
                                                PZ1 = _currFrameData[k].Items[0].ValueList[1];
                                                // A slope is dZ/dX, so direction (1, slope) has it;
                                                // for example slope 0.5 gives (1, 0.5).
                                                dirX = 1.0;
                                                dirZ = _currFrameData[k].Items[1].ValueList[0];
                                            }
                                            break;
                                        case ElementDefinitionMethod.edm_Line2D_P1FeatAngle:
                                        case ElementDefinitionMethod.edm_Line2D_P1MeasAngle:
                                            {
                                                PX1 = _currFrameData[k].Items[0].ValueList[0];
                                                PZ1 = _currFrameData[k].Items[0].ValueList[1];
                                                // Angle in degrees from the second slot; the loops
                                                // below bring it into 0..360, so -30 becomes 330,
                                                // which has the same tangent.
                                                double angle = _currFrameData[k].Items[1].ValueList[0];

                                                // Normalize the angle!
                                                while (angle > 360.0) angle -= 360.0;
                                                while (angle < 0.0)   angle += 360.0;
                                                //
                                                // Convert angle into X-Z system!
                                                if (angle > 90.000 - 0.000001 && angle < 90.0 + 0.000001)
                                                {
                                                    // At 90 and 270 degrees the tangent has no finite
                                                    // value, so these get a vertical direction directly.
                                                    dirX = 0.0;
                                                    dirZ = 1.0;
                                                }
                                                else if (angle > 270.000 - 0.000001 && angle < 270.0 + 0.000001)
                                                {
                                                    dirX = 0.0;
                                                    dirZ = -1.0;
                                                }
                                                else
                                                {
                                                    // Any other angle gives direction (1, tan(angle));
                                                    // for example 45 degrees gives (1, 1) and 135
                                                    // degrees (1, -1).
                                                    dirX = 1.0;
                                                    dirZ = Math.Tan(angle * Math.PI / 180.0);
                                                }
                                            }
                                            break;
                                        case ElementDefinitionMethod.edm_Line2D_OffsetAngle:
                                            {
                                                PX1 = 0.0;//HINT: This assumption we do, that's true at least for 2D from specification!
                                                // The offset becomes the Z value at X = 0 and the
                                                // angle is converted as above; for example offset 12
                                                // and angle 0 give a horizontal line through (0,
                                                // 12).
                                                PZ1 = _currFrameData[k].Items[0].ValueList[0];
                                                double angle = _currFrameData[k].Items[1].ValueList[0];

                                                // Normalize the angle!
                                                while (angle > 360.0) angle -= 360.0;
                                                while (angle < 0.0)   angle += 360.0;
                                                //
                                                // Convert angle into X-Z system!
                                                if (angle > 90.000 - 0.000001 && angle < 90.0 + 0.000001)
                                                {
                                                    dirX = 0.0;
                                                    dirZ = 1.0;
                                                }
                                                else if (angle > 270.000 - 0.000001 && angle < 270.0 + 0.000001)
                                                {
                                                    dirX = 0.0;
                                                    dirZ = -1.0;
                                                }
                                                else
                                                {
                                                    dirX = 1.0;
                                                    dirZ = Math.Tan(angle * Math.PI / 180.0);
                                                }
                                            }
                                            break;
                                        default:
                                            continue;
                                    }

                                    //
                                    Series _xSeries = _elemSeries[k];
                                    // Store the structure and set it to valid at the end
                                    bool currResult = AddSetLine(ref _xSeries, PX1, PZ1, PX2, PZ2, dirX, dirZ, (int)(_outputConfig.GetElement(k).Size), _outputConfig.GetElement(k).MyColor, k);
                                    //
                                    if (currResult)
                                    {
                                        _elemSeries[k] = _xSeries;
                                        _elementTypes[k] = GoVis_ElementType.elem_Line;
                                        //
                                        _currFrameData[k].Visualized = true;
                                    }
                                }
                                break;
                            case Types.ElementType.elem_Circle2D:
                                {
                                    // NaN stays for values the definition does not supply, which
                                    // AddSetCircle then treats as invalid.
                                    double centerX = double.NaN, centerZ = double.NaN, radius = double.NaN;

                                    MyVisualizerOutput.ElementCircle2D elemOutput = (MyVisualizerOutput.ElementCircle2D)_outputConfig.GetElement(k);
                                    switch (elemOutput.Definition)
                                    {
                                        // A circle feature holds centre and radius in one slot.
                                        case ElementDefinitionMethod.edm_Circle2D_Feature:
                                            centerX = _currFrameData[k].Items[0].ValueList[0];
                                            centerZ = _currFrameData[k].Items[0].ValueList[1];
                                            radius  = _currFrameData[k].Items[0].ValueList[2];
                                            break;
                                        case ElementDefinitionMethod.edm_Circle2D_CenterFeat:
                                        case ElementDefinitionMethod.edm_Circle2D_CenterMeas:
                                            // Centre from the first slot, radius from the single
                                            // measurement in the second.
                                            centerX = _currFrameData[k].Items[0].ValueList[0];
                                            centerZ = _currFrameData[k].Items[0].ValueList[1];
                                            radius  = _currFrameData[k].Items[1].ValueList[0];
                                            break;
                                        default:
                                            continue;
                                    }

                                    //
                                    Series _xSeries = _elemSeries[k];
                                    // Store the structure and set it to valid at the end
                                    bool currResult = AddSetCircle(ref _xSeries, centerX, centerZ, radius, (int)(_outputConfig.GetElement(k).Size), _outputConfig.GetElement(k).MyColor, k);
                                    //
                                    if (currResult)
                                    {
                                        _elemSeries[k] = _xSeries;
                                        _elementTypes[k] = GoVis_ElementType.elem_Circle;
                                        //
                                        _currFrameData[k].Visualized = true;
                                    }
                                }
                                break;
                            case Types.ElementType.elem_Rectangle2D:
                                {
                                    double centerX = double.NaN, centerZ = double.NaN;
                                    double xSize = double.NaN, zSize = double.NaN;
                                    // Angle 0 means unrotated, the value kept when no angle source
                                    // is configured.
                                    double angle = 0.0;

                                    MyVisualizerOutput.ElementRectangle2D elemOutput = (MyVisualizerOutput.ElementRectangle2D)_outputConfig.GetElement(k);
                                    switch (elemOutput.Definition)
                                    {
                                        case ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat:
                                        case ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas:
                                        case ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat:
                                        case ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas:
                                            {
                                                centerX = _currFrameData[k].Items[0].ValueList[0];
                                                centerZ = _currFrameData[k].Items[0].ValueList[1];

                                                double cornerX = _currFrameData[k].Items[1].ValueList[0];
                                                double cornerZ = _currFrameData[k].Items[1].ValueList[1];

                                                // The corner lies half a size away from the centre
                                                // in each direction; for example centre (10, 5) and
                                                // corner (13, 9) give sizes 6 and 8.
                                                xSize = 2.0 * Math.Abs(cornerX - centerX);
                                                zSize = 2.0 * Math.Abs(cornerZ - centerZ);
                                            }
                                            break;
                                        case ElementDefinitionMethod.edm_Rectangle_CenterFeatWH:
                                        case ElementDefinitionMethod.edm_Rectangle_CenterMeasWH:
                                            {
                                                centerX = _currFrameData[k].Items[0].ValueList[0];
                                                centerZ = _currFrameData[k].Items[0].ValueList[1];

                                                xSize = _currFrameData[k].Items[1].ValueList[0];
                                                zSize = _currFrameData[k].Items[1].ValueList[1];

                                                // Is it optional?
                                                if (_currFrameData[k].Items.Count() > 2)
                                                {
                                                    // The third slot exists only when an angle
                                                    // measurement was configured.
                                                    angle = _currFrameData[k].Items[2].ValueList[0];
                                                }
                                                else
                                                    angle = 0.0;
                                            }
                                            break;
                                        default:
                                            continue;
                                    }

                                    //
                                    Series _xSeries = _elemSeries[k];
                                    // Store the structure and set it to valid at the end
                                    bool currResult = AddSetRectangle(ref _xSeries, centerX, centerZ, xSize, zSize, angle, (int)(_outputConfig.GetElement(k).Size), _outputConfig.GetElement(k).MyColor, k);
                                    //
                                    if (currResult)
                                    {
                                        _elemSeries[k] = _xSeries;
                                        _elementTypes[k] = GoVis_ElementType.elem_Rectangle;
                                        //
                                        _currFrameData[k].Visualized = true;
                                    }
                                }
                                break;
                            case Types.ElementType.elem_Polygon2D:
                                {
                                    double[] pX = null;
                                    double[] pZ = null;

                                    MyVisualizerOutput.ElementPolygon2D elemOutput = (MyVisualizerOutput.ElementPolygon2D)_outputConfig.GetElement(k);
                                    switch (elemOutput.Definition)
                                    {
                                        case ElementDefinitionMethod.edm_Polygon_AllPointsFeat:
                                        case ElementDefinitionMethod.edm_Polygon_AllPointsMeas:
                                        case ElementDefinitionMethod.edm_Polygon_Mixed:
                                            {
                                                // One X/Z pair per configured point, taken from the
                                                // slot with the same index.
                                                pX = new double[elemOutput.PointCount];
                                                pZ = new double[elemOutput.PointCount];
                                                for (int l = 0; l < elemOutput.PointCount; l++)
                                                {
                                                    pX[l] = _currFrameData[k].Items[l].ValueList[0];
                                                    pZ[l] = _currFrameData[k].Items[l].ValueList[1];
                                                }
                                            }
                                            break;
                                        default:
                                            continue;
                                    }

                                    //
                                    Series _xSeries = _elemSeries[k];
                                    // Store the structure and set it to valid at the end
                                    bool currResult = AddSetPolygon(ref _xSeries, pX, pZ, (int)(_outputConfig.GetElement(k).Size), _outputConfig.GetElement(k).MyColor, k);
                                    //
                                    if (currResult)
                                    {
                                        _elemSeries[k] = _xSeries;
                                        _elementTypes[k] = GoVis_ElementType.elem_Polygon;
                                        //
                                        _currFrameData[k].Visualized = true;
                                    }
                                }
                                break;

                        }
                    }
                }
            }

            //
            bool lockTaken = false;
            try
            {
                // Stored under _syncLockTimeFrameProcessed because Messages_ThreadProc reads it
                // from the worker thread; from this time the next frame is held for
                // _showFrameTimeMS.
                Monitor.Enter(_syncLockTimeFrameProcessed,ref lockTaken);
                _lastTimeFrameProcessed = DateTime.Now.Ticks;
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_syncLockTimeFrameProcessed);
            }
        }

        /// <summary>
        /// Draws a profile whose X follows from the sample index. A series that is null or has a
        /// negative Tag is configured in full, the placeholder 'dummySeries' is disabled and the
        /// series is added to the chart; otherwise only its points are replaced. Returns false when
        /// the chart throws, so the caller leaves the stored series and type unchanged.
        /// </summary>
        bool AddSetUniformProfile(ref Series _series, MyFrameData.FrameUniformProfileData profile, int Size, Color MyColor, int ListIndex, bool ShowOnlyPoints)
        {
            bool retVal = true;

            try
            {
                // Tag holds the element index while the series is in the chart and -1 after it was
                // taken out.
                if (_series == null || (int)_series.Tag < 0)
                {
                    if (_series == null)
                    {
                        _series = new Series("Uniform spaced profile_" + ListIndex);
                    }
                    else
                    {
                        _series.Name = "Uniform spaced profile_" + ListIndex;
                        _series.Points.Clear();
                    }
                    //
                    this.chart2D.Series["dummySeries"].Enabled = false;
                    //
                    if (ShowOnlyPoints)
                        _series.ChartType = SeriesChartType.Point;
                    else
                        _series.ChartType = SeriesChartType.Line;
                    _series.IsXValueIndexed = false;
                    _series.IsVisibleInLegend = false;
                    _series.Color = MyColor;
                    // BorderWidth is the line width; Size comes from the element configuration.
                    _series.BorderWidth = Size;
                    _series.MarkerColor = MyColor;
                    _series.MarkerBorderColor = MyColor;
                    _series.MarkerSize = 1;
                    _series.MarkerStyle = MarkerStyle.None;
                    _series.MarkerStep = 1;
                    _series.Palette = ChartColorPalette.None;
                    _series.XAxisType = AxisType.Primary;
                    _series.XValueType = ChartValueType.Double;
                    _series.YAxisType = AxisType.Primary;
                    _series.YValueType = ChartValueType.Double;
                    _series.YValuesPerPoint = 1;

                    // Store here what is displayed!
                    _series.Tag = ListIndex;
                    DataPointCollection dataPoints = _series.Points;
                    // short.MinValue marks a sample without data.
                    short[] data = profile.GetData();
                    //
                    for (int i = 0; i < data.Count(); i++)
                    {
                        //
                        if (data[i] > short.MinValue)
                        {
                            // Example: XScaling 0.1, XOffset -20 and sample 3 give X = -19.7; a
                            // raw value 500 with ZScaling 0.01 and ZOffset 5 gives Z = 10.
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(i * profile.XScaling + profile.XOffset), ToolFunc.GetSafeChartDoubleValue(data[i] * profile.ZScaling + profile.ZOffset));
                        }
                        else
                        {
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(i * profile.XScaling + profile.XOffset), 0.0);// Anyway, it should be marked as Empty otherwise it will cause to AutoScale of the chart?!
                            // The empty point keeps its X position, and the '_Data' scaling modes
                            // of ChartAutoScale skip it.
                            dataPoints[dataPoints.Count - 1].IsEmpty = true;
                        }
                    }

                    // Added after the points are set, so the series enters the chart complete.
                    _series.Enabled = true;
                    chart2D.Series.Add(_series);

                }
                else
                {
                    // Already in the chart: only the points are replaced, the style stays.
                    _series.Points.Clear();
                    DataPointCollection dataPoints = _series.Points;
                    short[] data = profile.GetData();
                    //
                    for (int i = 0; i < data.Count(); i++)
                    {
                        //
                        if (data[i] > short.MinValue)
                        {
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(i * profile.XScaling + profile.XOffset), ToolFunc.GetSafeChartDoubleValue(data[i] * profile.ZScaling + profile.ZOffset));
                        }
                        else
                        {
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(i * profile.XScaling + profile.XOffset), 0.0);
                            dataPoints[dataPoints.Count - 1].IsEmpty = true;
                        }
                    }
                }
                
            }
            catch (Exception ee)
            {
                retVal = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: AddSetUniformProfile: Exception: " + ee.Message + " || " + ee.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Same as AddSetUniformProfile, but each sample has its own X in dataX, and the line width
        /// is at least 1. A sample is empty when its Z value is short.MinValue; its X is still
        /// scaled.
        /// </summary>
        bool AddSetNonUniformProfile(ref Series _series, MyFrameData.FrameNonUniformProfileData profile, int Size, Color MyColor, int ListIndex, bool ShowOnlyPoints)
        {
            bool retVal = true;

            try
            {
                if (_series == null || (int)_series.Tag < 0)
                {
                    if (_series == null)
                    {
                        _series = new Series("Non-uniform spaced profile_" + ListIndex);
                    }
                    else
                    {
                        _series.Name = "Non-uniform spaced profile_" + ListIndex;
                        _series.Points.Clear();
                    }
                    //
                    this.chart2D.Series["dummySeries"].Enabled = false;
                    //
                    if (ShowOnlyPoints)
                        _series.ChartType = SeriesChartType.Point;
                    else
                        _series.ChartType = SeriesChartType.Line;
                    _series.IsXValueIndexed = false;
                    _series.IsVisibleInLegend = false;
                    _series.Color = MyColor;
                    // A configured size below 1 still draws a line of width 1.
                    if (Size < 1)
                        _series.BorderWidth = 1;
                    else
                        _series.BorderWidth = Size;

                    _series.MarkerColor = MyColor;
                    _series.MarkerBorderColor = MyColor;
                    _series.MarkerSize = 1;
                    _series.MarkerStyle = MarkerStyle.None;
                    _series.MarkerStep = 1;
                    _series.Palette = ChartColorPalette.None;
                    _series.XAxisType = AxisType.Primary;
                    _series.XValueType = ChartValueType.Double;
                    _series.YAxisType = AxisType.Primary;
                    _series.YValueType = ChartValueType.Double;
                    _series.YValuesPerPoint = 1;

                    // Store here what is displayed!
                    _series.Tag = ListIndex;
                    DataPointCollection dataPoints = _series.Points;
                    // dataX and dataZ are read in pairs; the loop runs over dataX.
                    short[] dataX = profile.GetDataX();
                    short[] dataZ = profile.GetDataZ();
                    //
                    for (int i = 0; i < dataX.Count(); i++)
                    {
                        //
                        if (dataZ[i] > short.MinValue)
                        {
                            // Both coordinates are scaled the same way: raw value times scaling
                            // plus offset.
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(dataX[i] * profile.XScaling + profile.XOffset), ToolFunc.GetSafeChartDoubleValue(dataZ[i] * profile.ZScaling + profile.ZOffset));
                        }
                        else
                        {
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(dataX[i] * profile.XScaling + profile.XOffset), 0.0);// Anyway, it should be marked as Empty otherwise it will cause to AutoScale of the chart?!
                            dataPoints[dataPoints.Count - 1].IsEmpty = true;
                        }
                    }

                    _series.Enabled = true;
                    chart2D.Series.Add(_series);

                }
                else
                {
                    _series.Points.Clear();
                    DataPointCollection dataPoints = _series.Points;
                    short[] dataX = profile.GetDataX();
                    short[] dataZ = profile.GetDataZ();
                    //
                    for (int i = 0; i < dataX.Count(); i++)
                    {
                        //
                        if (dataZ[i] > short.MinValue)
                        {
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(dataX[i] * profile.XScaling + profile.XOffset), ToolFunc.GetSafeChartDoubleValue(dataZ[i] * profile.ZScaling + profile.ZOffset));
                        }
                        else
                        {
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(dataX[i] * profile.XScaling + profile.XOffset), 0.0);
                            dataPoints[dataPoints.Count - 1].IsEmpty = true;
                        }
                    }
                }
                
            }
            catch (Exception ee)
            {
                retVal = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: AddSetNonUniformProfile: Exception: " + ee.Message + " || " + ee.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Draws a single point as a circle marker of the element's size in a Line series. A point
        /// with an invalid coordinate becomes an empty point at (0, 0), so the series stays in the
        /// chart without showing anything.
        /// </summary>
        bool AddSetPoint(ref Series _series, double X, double Z, int Size, Color MyColor, int ListIndex)
        {
            bool retVal = true;

            try
            {
                //
                if (_series == null || (int)_series.Tag < 0)
                {
                    if (_series == null)
                    {
                        _series = new Series("Point_" + ListIndex);
                    }
                    else
                    {
                        _series.Name = "Point_" + ListIndex;
                        _series.Points.Clear();
                    }
                    //
                    this.chart2D.Series["dummySeries"].Enabled = false;
                    //
                    _series.ChartType = SeriesChartType.Line;
                    _series.IsXValueIndexed = false;
                    _series.IsVisibleInLegend = false;
                    _series.Color = MyColor;
                    if (Size < 1)
                        _series.BorderWidth = 1;
                    else
                        _series.BorderWidth = Size;
                    _series.MarkerColor = MyColor;
                    _series.MarkerBorderColor = MyColor;
                    // The marker diameter follows the element size, since a single point has no
                    // line to show.
                    _series.MarkerSize = Size;
                    _series.MarkerStyle = MarkerStyle.Circle;
                    _series.MarkerStep = 1;
                    _series.Palette = ChartColorPalette.None;
                    _series.XAxisType = AxisType.Primary;
                    _series.XValueType = ChartValueType.Double;
                    _series.YAxisType = AxisType.Primary;
                    _series.YValueType = ChartValueType.Double;
                    _series.YValuesPerPoint = 1;

                    // Store here what is displayed!
                    _series.Tag = ListIndex;
                    //
                    DataPointCollection dataPoints = _series.Points;
                    // Only numeric coordinates are drawn; anything else leaves an empty point.
                    if (ToolFunc.DoubleIsValid(X) && ToolFunc.DoubleIsValid(Z))
                        dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(X), ToolFunc.GetSafeChartDoubleValue(Z));
                    else
                    {
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                    }

                    _series.Enabled = true;
                    chart2D.Series.Add(_series);
                }
                else
                {
                    // Already in the chart: the point is replaced, the style stays.
                    _series.Points.Clear();
                    DataPointCollection dataPoints = _series.Points;
                    //
                    if (ToolFunc.DoubleIsValid(X) && ToolFunc.DoubleIsValid(Z))
                        dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(X), ToolFunc.GetSafeChartDoubleValue(Z));
                    else
                    {
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                    }
                }

            }
            catch (Exception ee)
            {
                retVal = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: AddSetPoint: Exception: " + ee.Message + " || " + ee.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Draws a line across the visible box. The direction comes from P2 - P1 when a second
        /// point was given, else from DirX/DirZ; CalculateLineEndCoordinates then cuts the infinite
        /// line at the workspace borders (or the ±50 box). Example: P1 (0, 0) and P2 (10, 5) give
        /// direction (10, 5). A line that does not cross the box gets two empty points.
        /// </summary>
        bool AddSetLine(ref Series _series, double PX1, double PZ1, double PX2, double PZ2, double DirX, double DirZ, int Size, Color MyColor, int ListIndex)
        {
            bool retVal = true;

            try
            {
                //
                bool PT2Valid            = !double.IsNaN(PX2) || !double.IsNaN(PZ2);
                // A second point counts as given if either coordinate is a number; a missing
                // coordinate then leaves that part of the direction NaN, and no line is drawn.
                bool DirPTValid          = !double.IsNaN(DirX) || !double.IsNaN(DirZ);
                double PTDirX = double.NaN;
                double PTDirZ = double.NaN;

                // Without a second point and without a direction both parts stay NaN.
                if(PT2Valid)
                {
                    if (ToolFunc.DoubleIsValid(PX2) && ToolFunc.DoubleIsValid(PX1))
                        PTDirX = PX2 - PX1;

                    if (ToolFunc.DoubleIsValid(PZ2) && ToolFunc.DoubleIsValid(PZ1))
                        PTDirZ = PZ2 - PZ1;
                }
                else if(DirPTValid)
                {
                    if (ToolFunc.DoubleIsValid(DirX))
                        PTDirX = DirX;

                    if (ToolFunc.DoubleIsValid(DirZ))
                        PTDirZ = DirZ;
                }


                // The ends are computed before the series is touched, so both branches below draw
                // the same result.
                double PX1_Out, PZ1_Out, PX2_Out, PZ2_Out;
                //
                bool linePosKnown = CalculateLineEndCoordinates(PX1, PZ1, PTDirX, PTDirZ, out PX1_Out, out PZ1_Out, out PX2_Out, out PZ2_Out);


                //
                if (_series == null || (int)_series.Tag < 0)
                {
                    if (_series == null)
                    {
                        _series = new Series("Line_" + ListIndex);
                    }
                    else
                    {
                        _series.Name = "Line_" + ListIndex;
                        _series.Points.Clear();
                    }
                    //
                    this.chart2D.Series["dummySeries"].Enabled = false;
                    //
                    _series.ChartType = SeriesChartType.Line;
                    _series.IsXValueIndexed = false;
                    _series.IsVisibleInLegend = false;
                    _series.Color = MyColor;
                    if (Size < 1)
                        _series.BorderWidth = 1;
                    else
                        _series.BorderWidth = Size;
                    _series.MarkerColor = MyColor;
                    _series.MarkerBorderColor = MyColor;
                    _series.MarkerSize = Size;
                    _series.MarkerStyle = MarkerStyle.None;
                    _series.MarkerStep = 1;
                    _series.Palette = ChartColorPalette.None;
                    _series.XAxisType = AxisType.Primary;
                    _series.XValueType = ChartValueType.Double;
                    _series.YAxisType = AxisType.Primary;
                    _series.YValueType = ChartValueType.Double;
                    _series.YValuesPerPoint = 1;

                    // Store here what is displayed!
                    _series.Tag = ListIndex;
                    //
                    DataPointCollection dataPoints = _series.Points;
                    // Two points are enough: a Line series draws the segment between them.
                    if (linePosKnown)
                    {
                        dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(PX1_Out), ToolFunc.GetSafeChartDoubleValue(PZ1_Out));
                        dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(PX2_Out), ToolFunc.GetSafeChartDoubleValue(PZ2_Out));
                    }
                    else
                    {
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                    }


                    _series.Enabled = true;
                    chart2D.Series.Add(_series);

                }
                else
                {
                    // Already in the chart: the two ends are replaced.
                    _series.Points.Clear();
                    DataPointCollection dataPoints = _series.Points;
                    if (linePosKnown)
                    {
                        dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(PX1_Out), ToolFunc.GetSafeChartDoubleValue(PZ1_Out));
                        dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(PX2_Out), ToolFunc.GetSafeChartDoubleValue(PZ2_Out));
                    }
                    else
                    {
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                    }
                }

            }
            catch (Exception ee)
            {
                retVal = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: AddSetLine: Exception: " + ee.Message + " || " + ee.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Draws a circle as a closed polygon: (int)(360 / 0.5 + 0.5) = 720 points, one every 0.5
        /// degrees, plus the start point again. A radius of 1e-10 or less, or any invalid value,
        /// gives one empty point.
        /// </summary>
        bool AddSetCircle(ref Series _series, double CenterX, double CenterZ, double Radius, int Size, Color MyColor, int ListIndex)
        {
            bool retVal = true;

            try
            {
                //
                if (_series == null || (int)_series.Tag < 0)
                {
                    if (_series == null)
                    {
                        _series = new Series("Circle_" + ListIndex);
                    }
                    else
                    {
                        _series.Name = "Circle_" + ListIndex;
                        _series.Points.Clear();
                    }
                    //
                    this.chart2D.Series["dummySeries"].Enabled = false;
                    //
                    _series.ChartType = SeriesChartType.Line;
                    _series.IsXValueIndexed = false;
                    _series.IsVisibleInLegend = false;
                    _series.Color = MyColor;
                    if (Size < 1)
                        _series.BorderWidth = 1;
                    else
                        _series.BorderWidth = Size;
                    _series.MarkerColor = MyColor;
                    _series.MarkerBorderColor = MyColor;
                    _series.MarkerSize = Size;
                    _series.MarkerStyle = MarkerStyle.None;
                    _series.MarkerStep = 1;
                    _series.Palette = ChartColorPalette.None;
                    _series.XAxisType = AxisType.Primary;
                    _series.XValueType = ChartValueType.Double;
                    _series.YAxisType = AxisType.Primary;
                    _series.YValueType = ChartValueType.Double;
                    _series.YValuesPerPoint = 1;

                    // Store here what is displayed!
                    _series.Tag = ListIndex;
                    DataPointCollection dataPoints = _series.Points;

                    if (ToolFunc.DoubleIsValid(CenterX) && ToolFunc.DoubleIsValid(CenterZ) && ToolFunc.DoubleIsValid(Radius) && Radius > 0.0000000001)
                    {
                        //
                        // We need to create a Polygon-Circle therefore: -> Use angle stepping = 0.5deg and 1[rad] = 180/PI[deg]
                        double dtheta = 0.5;
                        // Step of 0.5 degrees in radians.
                        double theta_rad = dtheta * Math.PI / 180.0;
                        double theta = 0.0;
                        //
                        int numCount = (int)(360.0 / dtheta + 0.5);
                        double X, Z;
                        // theta runs from 0 to 359.5 degrees; the extra point after the loop
                        // closes the outline at angle 0.
                        for (int i = 0; i < numCount; i++)
                        {
                            //
                            theta = i * theta_rad;
                            X = CenterX + Radius * Math.Cos(theta);
                            Z = CenterZ + Radius * Math.Sin(theta);
                            //
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(X), ToolFunc.GetSafeChartDoubleValue(Z));
                        }
                        //
                        dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + Radius * Math.Cos(0.0)), ToolFunc.GetSafeChartDoubleValue(CenterZ + Radius * Math.Sin(0.0)));

                    }
                    else
                    {
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                    }


                    _series.Enabled = true;
                    chart2D.Series.Add(_series);
                }
                else
                {
                    _series.Points.Clear();
                    DataPointCollection dataPoints = _series.Points;

                    if (ToolFunc.DoubleIsValid(CenterX) && ToolFunc.DoubleIsValid(CenterZ) && ToolFunc.DoubleIsValid(Radius) && Radius > 0.0000000001)
                    {
                        //
                        // We need to create a Polygon-Circle therefore: -> Use angle stepping = 0.5deg and 1[rad] = 180/PI[deg]
                        double dtheta = 0.5;
                        double theta_rad = dtheta * Math.PI / 180.0;
                        double theta = 0.0;
                        //
                        int numCount = (int)(360.0 / dtheta + 0.5);
                        double X, Z;
                        for (int i = 0; i < numCount; i++)
                        {
                            //
                            theta = i * theta_rad;
                            X = CenterX + Radius * Math.Cos(theta);
                            Z = CenterZ + Radius * Math.Sin(theta);
                            //
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(X), ToolFunc.GetSafeChartDoubleValue(Z));

                        }
                        //
                        dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + Radius * Math.Cos(0.0)), ToolFunc.GetSafeChartDoubleValue(CenterZ + Radius * Math.Sin(0.0)));

                    }
                    else
                    {
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                    }
                }

            }
            catch (Exception ee)
            {
                retVal = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: AddSetCircle: Exception: " + ee.Message + " || " + ee.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Draws a rectangle as five points, the four corners and the first corner again to close
        /// it. Without an angle (0 or NaN) the corners follow the axes; with an angle in degrees
        /// each corner is turned about the centre. Sizes of 1e-10 or less or invalid values give
        /// one empty point.
        /// </summary>
        bool AddSetRectangle(ref Series _series, double CenterX, double CenterZ, double SizeX, double SizeZ, double Angle, int Size, Color MyColor, int ListIndex)
        {
            bool retVal = true;

            try
            {
                //
                if (_series == null || (int)_series.Tag < 0)
                {
                    if (_series == null)
                    {
                        _series = new Series("Rectangle_" + ListIndex);
                    }
                    else
                    {
                        _series.Name = "Rectangle_" + ListIndex;
                        _series.Points.Clear();
                    }
                    //
                    this.chart2D.Series["dummySeries"].Enabled = false;
                    //
                    _series.ChartType = SeriesChartType.Line;
                    _series.IsXValueIndexed = false;
                    _series.IsVisibleInLegend = false;
                    _series.Color = MyColor;
                    if (Size < 1)
                        _series.BorderWidth = 1;
                    else
                        _series.BorderWidth = Size;
                    _series.MarkerColor = MyColor;
                    _series.MarkerBorderColor = MyColor;
                    _series.MarkerSize = Size;
                    _series.MarkerStyle = MarkerStyle.None;
                    _series.MarkerStep = 1;
                    _series.Palette = ChartColorPalette.None;
                    _series.XAxisType = AxisType.Primary;
                    _series.XValueType = ChartValueType.Double;
                    _series.YAxisType = AxisType.Primary;
                    _series.YValueType = ChartValueType.Double;
                    _series.YValuesPerPoint = 1;

                    // Store here what is displayed!
                    _series.Tag = ListIndex;
                    DataPointCollection dataPoints = _series.Points;

                    if (ToolFunc.DoubleIsValid(CenterX) && ToolFunc.DoubleIsValid(CenterZ) &&
                        ToolFunc.DoubleIsValid(SizeX) && SizeX > 0.0000000001 &&
                        ToolFunc.DoubleIsValid(SizeZ) && SizeZ > 0.0000000001)
                    {
                        //
                        if (Angle == 0.0 || double.IsNaN(Angle))
                        {
                            // No rotation...
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX - SizeX / 2.0), ToolFunc.GetSafeChartDoubleValue(CenterZ - SizeZ / 2.0));
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX - SizeX / 2.0), ToolFunc.GetSafeChartDoubleValue(CenterZ + SizeZ / 2.0));
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + SizeX / 2.0), ToolFunc.GetSafeChartDoubleValue(CenterZ + SizeZ / 2.0));
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + SizeX / 2.0), ToolFunc.GetSafeChartDoubleValue(CenterZ - SizeZ / 2.0));
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX - SizeX / 2.0), ToolFunc.GetSafeChartDoubleValue(CenterZ - SizeZ / 2.0));
                        }
                        else
                        {
                            // Each corner lies at half the diagonal from the centre, and its polar
                            // angle is shifted by the rectangle angle. Example: SizeX 6 and SizeZ
                            // 8 give half sizes 3 and 4 and a distance of 5; corner (3, -4) at
                            // about -53.13 degrees turned by 90 degrees ends at 36.87 degrees,
                            // that is centre + (4, 3).
                            double realAngleValue = Angle;
                            double angle_rad = realAngleValue * Math.PI / 180.0;

                            // For all corners
                            double dX = SizeX / 2.0;
                            double dZ = SizeZ / 2.0;
                            double a2 = dX * dX;
                            double b2 = dZ * dZ;
                            //HINT: distance from center to corners:
                            double dVRadius = Math.Sqrt(a2 + b2);
                            //
                            // Right/Bottom corner
                            double X = -dX;
                            double Z = -dZ;
                            double vRadius = dVRadius;
                            //
                            // First get angle of current corner
                            double corner1Angle_rad = Math.Atan2(Z, X);
                            // Add to the angle of the corner the angle of the rotated rectangle
                            corner1Angle_rad += angle_rad;
                            // Calc the points 
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + vRadius * Math.Cos(corner1Angle_rad)), ToolFunc.GetSafeChartDoubleValue(CenterZ + vRadius * Math.Sin(corner1Angle_rad)));
                            //
                            // Right/Top corner
                            X = dX;
                            Z = -dZ;
                            vRadius = dVRadius;
                            //
                            corner1Angle_rad = Math.Atan2(Z, X);
                            corner1Angle_rad += angle_rad;
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + vRadius * Math.Cos(corner1Angle_rad)), ToolFunc.GetSafeChartDoubleValue(CenterZ + vRadius * Math.Sin(corner1Angle_rad)));
                            //
                            // Left/Top corner
                            X = dX;
                            Z = dZ;
                            vRadius = dVRadius;
                            //
                            corner1Angle_rad = Math.Atan2(Z, X);
                            corner1Angle_rad += angle_rad;
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + vRadius * Math.Cos(corner1Angle_rad)), ToolFunc.GetSafeChartDoubleValue(CenterZ + vRadius * Math.Sin(corner1Angle_rad)));
                            //
                            // Left/Bottom corner
                            X = -dX;
                            Z = dZ;
                            vRadius = dVRadius;
                            //
                            corner1Angle_rad = Math.Atan2(Z, X);
                            corner1Angle_rad += angle_rad;
                            // Fourth corner; the point after it repeats the first corner to close
                            // the outline.
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + vRadius * Math.Cos(corner1Angle_rad)), ToolFunc.GetSafeChartDoubleValue(CenterZ + vRadius * Math.Sin(corner1Angle_rad)));
                            //
                            // Connect with first point
                            dataPoints.AddXY(_series.Points[0].XValue,_series.Points[0].YValues[0]);
                        }
                    }
                    else
                    {
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                    }


                    _series.Enabled = true;
                    chart2D.Series.Add(_series);
                }
                else
                {
                    // Already in the chart: the outline is replaced with the same rules.
                    _series.Points.Clear();
                    DataPointCollection dataPoints = _series.Points;

                    if (ToolFunc.DoubleIsValid(CenterX) && ToolFunc.DoubleIsValid(CenterZ) &&
                        ToolFunc.DoubleIsValid(SizeX) && SizeX > 0.0000000001 &&
                        ToolFunc.DoubleIsValid(SizeZ) && SizeZ > 0.0000000001)
                    {
                        //
                        if (Angle == 0.0 || double.IsNaN(Angle))
                        {
                            // No rotation...
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX - SizeX / 2.0), ToolFunc.GetSafeChartDoubleValue(CenterZ - SizeZ / 2.0));
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX - SizeX / 2.0), ToolFunc.GetSafeChartDoubleValue(CenterZ + SizeZ / 2.0));
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + SizeX / 2.0), ToolFunc.GetSafeChartDoubleValue(CenterZ + SizeZ / 2.0));
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + SizeX / 2.0), ToolFunc.GetSafeChartDoubleValue(CenterZ - SizeZ / 2.0));
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX - SizeX / 2.0), ToolFunc.GetSafeChartDoubleValue(CenterZ - SizeZ / 2.0));
                        }
                        else
                        {
                            double realAngleValue = Angle;
                            double angle_rad = realAngleValue * Math.PI / 180.0;

                            // For all corners
                            double dX = SizeX / 2.0;
                            double dZ = SizeZ / 2.0;
                            double a2 = dX * dX;
                            double b2 = dZ * dZ;
                            //HINT: distance from center to corners:
                            double dVRadius = Math.Sqrt(a2 + b2);
                            //
                            // Right/Bottom corner
                            double X = -dX;
                            double Z = -dZ;
                            double vRadius = dVRadius;
                            //
                            // First get angle of current corner
                            double corner1Angle_rad = Math.Atan2(Z, X);
                            // Add to the angle of the corner the angle of the rotated rectangle
                            corner1Angle_rad += angle_rad;
                            // Calc the points 
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + vRadius * Math.Cos(corner1Angle_rad)), ToolFunc.GetSafeChartDoubleValue(CenterZ + vRadius * Math.Sin(corner1Angle_rad)));
                            //
                            // Right/Top corner
                            X = dX;
                            Z = -dZ;
                            vRadius = dVRadius;
                            //
                            corner1Angle_rad = Math.Atan2(Z, X);
                            corner1Angle_rad += angle_rad;
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + vRadius * Math.Cos(corner1Angle_rad)), ToolFunc.GetSafeChartDoubleValue(CenterZ + vRadius * Math.Sin(corner1Angle_rad)));
                            //
                            // Left/Top corner
                            X = dX;
                            Z = dZ;
                            vRadius = dVRadius;
                            //
                            corner1Angle_rad = Math.Atan2(Z, X);
                            corner1Angle_rad += angle_rad;
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + vRadius * Math.Cos(corner1Angle_rad)), ToolFunc.GetSafeChartDoubleValue(CenterZ + vRadius * Math.Sin(corner1Angle_rad)));
                            //
                            // Left/Bottom corner
                            X = -dX;
                            Z = dZ;
                            vRadius = dVRadius;
                            //
                            corner1Angle_rad = Math.Atan2(Z, X);
                            corner1Angle_rad += angle_rad;
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(CenterX + vRadius * Math.Cos(corner1Angle_rad)), ToolFunc.GetSafeChartDoubleValue(CenterZ + vRadius * Math.Sin(corner1Angle_rad)));
                            //
                            // Connect with first point
                            dataPoints.AddXY(_series.Points[0].XValue, _series.Points[0].YValues[0]);
                        }
                    }
                    else
                    {
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                    }
                }

            }
            catch (Exception ee)
            {
                retVal = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: AddSetRectangle: Exception: " + ee.Message + " || " + ee.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Draws a closed polygon through pX/pZ. It needs at least three points, arrays of equal
        /// length and valid coordinates throughout; otherwise one empty point is shown.
        /// </summary>
        bool AddSetPolygon(ref Series _series, double[] pX, double[] pZ, int Size, Color MyColor, int ListIndex)
        {
            bool retVal = true;

            try
            {
                //
                if (_series == null || (int)_series.Tag < 0)
                {
                    if (_series == null)
                    {
                        _series = new Series("Polygon_" + ListIndex);
                    }
                    else
                    {
                        _series.Name = "Polygon_" + ListIndex;
                        _series.Points.Clear();
                    }
                    //
                    this.chart2D.Series["dummySeries"].Enabled = false;
                    //
                    _series.ChartType = SeriesChartType.Line;
                    _series.IsXValueIndexed = false;
                    _series.IsVisibleInLegend = false;
                    _series.Color = MyColor;
                    if (Size < 1)
                        _series.BorderWidth = 1;
                    else
                        _series.BorderWidth = Size;
                    _series.MarkerColor = MyColor;
                    _series.MarkerBorderColor = MyColor;
                    _series.MarkerSize = Size;
                    _series.MarkerStyle = MarkerStyle.None;
                    _series.MarkerStep = 1;
                    _series.Palette = ChartColorPalette.None;
                    _series.XAxisType = AxisType.Primary;
                    _series.XValueType = ChartValueType.Double;
                    _series.YAxisType = AxisType.Primary;
                    _series.YValueType = ChartValueType.Double;
                    _series.YValuesPerPoint = 1;

                    // Store here what is displayed!
                    _series.Tag = ListIndex;
                    DataPointCollection dataPoints = _series.Points;

                    // All checks run before any point is added, so an invalid polygon is never
                    // drawn in part.
                    bool valid = true;

                    if (pX == null || pZ == null)
                        valid = false;
                    else if(pX.Count()<3 || pX.Count() != pZ.Count())
                        valid = false;

                    // If we cannot construct any polygon with the points we dont want it.
                    if(valid)
                    {
                        // One invalid coordinate rejects the whole polygon.
                        for (int i = 0; i < pX.Count(); i++)
                        {
                            if(!ToolFunc.DoubleIsValid(pX[i]) || !ToolFunc.DoubleIsValid(pZ[i]))
                            {
                                valid = false;
                                break;
                            }
                        }
                    }


                    //
                    if (valid)
                    {
                        for (int i = 0; i < pX.Count(); i++)
                        {
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(pX[i]), ToolFunc.GetSafeChartDoubleValue(pZ[i]));
                        }

                        // Close the polygon line
                        dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(pX[0]), ToolFunc.GetSafeChartDoubleValue(pZ[0]));
                    }
                    else
                    {
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                    }


                    _series.Enabled = true;
                    chart2D.Series.Add(_series);
                }
                else
                {
                    _series.Points.Clear();
                    DataPointCollection dataPoints = _series.Points;
                    //
                    bool valid = true;

                    if (pX == null || pZ == null)
                        valid = false;
                    else if (pX.Count() < 3 || pX.Count() != pZ.Count())
                        valid = false;

                    // If we cannot construct any polygon with the points we dont want it.
                    if (valid)
                    {
                        for (int i = 0; i < pX.Count(); i++)
                        {
                            if (!ToolFunc.DoubleIsValid(pX[i]) || !ToolFunc.DoubleIsValid(pZ[i]))
                            {
                                valid = false;
                                break;
                            }
                        }
                    }
                    //
                    if (valid)
                    {
                        for (int i = 0; i < pX.Count(); i++)
                        {
                            dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(pX[i]), ToolFunc.GetSafeChartDoubleValue(pZ[i]));
                        }

                        // Close the polygon line
                        dataPoints.AddXY(ToolFunc.GetSafeChartDoubleValue(pX[0]), ToolFunc.GetSafeChartDoubleValue(pZ[0]));
                    }
                    else
                    {
                        dataPoints.AddXY(0.0, 0.0);
                        dataPoints[dataPoints.Count - 1].IsEmpty = true;
                    }
                }

            }
            catch (Exception ee)
            {
                retVal = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: AddSetPolygon: Exception: " + ee.Message + " || " + ee.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Cuts the infinite line through (PX, PZ) with direction (DirX, DirZ) at the borders of
        /// the workspace, or of the ±50 box. It works with the form Z = a * X + b and tests four
        /// cuts: left and right border, lower and upper Z bound. The first two cuts inside the box
        /// become the ends, ordered by X. Returns false when an input is NaN, when fewer than two
        /// cuts lie inside, or when the calculation throws; the ends are then 0.
        /// </summary>
        bool CalculateLineEndCoordinates(double PX, double PZ, double DirX, double DirZ, out double PX1, out double PZ1, out double PX2, out double PZ2)
        {
            bool retVal = true;

            //
            bool value1Set = false;
            bool value2Set = false;
            //
            PZ2 = PX2 = PZ1 = PX1 = 0.0;

            // All outputs are already 0 when this returns.
            if (double.IsNaN(PX) || double.IsNaN(PZ) || double.IsNaN(DirX) || double.IsNaN(DirZ))
                return false;
            //
            retVal = true;

            //
            // We show the line in the left and right border of the active area
            // those border values must be transfered with the labelled frame!

            // This is the border values of the understanding field of the sensor view!
            double X_left   = -50.0;
            // Default box of ±50 in X and Z; Z_left is the lower and Z_bottom the upper Z bound.
            double Z_left   = -50.0;
            double X_right  = 50.0;
            double Z_bottom = 50.0;

            //
            // We want use the workSpace if it is valid... otherwise the default values!
            if (_outputConfig != null && _outputConfig.labelledFrame.ShowLabelledFrame)
            {
                // The workspace is used only when the labelled frame is shown and a workspace is
                // set.
                if (workSpaceSet)
                {
                    X_left   = workSpace_XMin;
                    Z_left   = workSpace_ZMin;
                    X_right  = workSpace_XMax;
                    Z_bottom = workSpace_ZMax;
                }
            }

            try
            {
                //
                // y=ax +b
                // => b = y - ax
                //
                // A (nearly) vertical line gets a huge slope instead of a division by zero.
                double a = 0.0;
                // 1e11 is above the 1e10 limit tested below, so such a line takes the vertical
                // branches there.
                if (Math.Abs(DirX) < 0.0000000001)
                    a = 1.0e+11;
                else
                    a = DirZ / DirX;

                //
                // This is the line definition
                double b = PZ - (a * PX);

                // Now we have to calculate the line at the borders
                // ... left border
                double X_i = X_left;
                double Z_i = Z_left;
                //
                X_i = X_left;
                // Left cut: Z of the line at X_left.
                Z_i = a * X_i + b;
                double X_i_left  = X_i;
                double Z_i_left  = Z_i;
                //
                // ... right border
                X_i = X_right;
                // Right cut: Z of the line at X_right.
                Z_i = a * X_i + b;
                double X_i_right = X_i;
                double Z_i_right = Z_i;

                //
                // ... top border
                double X_i_top_1 = 0.0, Z_i_top_1 = Z_left;
                // Cut with the lower Z bound. A vertical line meets it at its own X. A horizontal
                // line also takes PX here; when it lies inside the box it already has two cuts
                // from the left and right borders, so this value is not used.
                if (Math.Abs(a) > 10000000000.0 || DirX == 0.0)
                {
                    // Vertical line: it cuts the border at its own X position
                    X_i_top_1 = PX;
                }
                else if (Math.Abs(a) < 0.0000000001)
                {
                    // 'No-Problem'.
                    X_i_top_1 = PX;
                }
                else
                {
                    // General case: solve Z_left = a * X + b for X.
                    X_i_top_1 = (Z_i_top_1 - b) / a;
                }

                //
                // ... bottom border
                double X_i_bottom_2 = 0.0, Z_i_bottom_2 = Z_bottom;
                // Cut with the upper Z bound, handled like the lower one.
                if (Math.Abs(a) > 10000000000.0 || DirX == 0.0)
                {
                    // Vertical line: it cuts the border at its own X position
                    X_i_bottom_2 = PX;
                }
                else if (Math.Abs(a) < 0.0000000001)
                {
                    // 'No-Problem'.
                    X_i_bottom_2 = PX;
                }
                else
                {
                    X_i_bottom_2 = (Z_i_bottom_2 - b) / a;
                }

                //
                // Take the first two cuts which lie inside the area
                if (X_i_left > X_left - 0.0000000001 && X_i_left < X_right + 0.0000000001 &&
                    Z_i_left > Z_left - 0.0000000001 && Z_i_left < Z_bottom + 0.0000000001)
                {
                    // Candidates are taken in the order left, right, lower, upper; the first two
                    // inside the box (1e-10 tolerance) become the ends. Example, default box, P
                    // (0, 10), direction (1, 1): a = 1, b = 10; left (-50, -40) is inside, right
                    // (50, 60) is not, lower cut X = -60 is not, upper cut (40, 50) is, so the
                    // ends are (-50, -40) and (40, 50).
                    value1Set = true;
                    PX1 = X_i_left;
                    PZ1 = Z_i_left;
                }

                if (X_i_right > X_left - 0.0000000001 && X_i_right < X_right + 0.0000000001 &&
                    Z_i_right > Z_left - 0.0000000001 && Z_i_right < Z_bottom + 0.0000000001)
                {
                    // The second cut found fills the second end.
                    if (value1Set)
                    {
                        PX2 = X_i_right;
                        PZ2 = Z_i_right;
                        value2Set = true;
                    }
                    else
                    {
                        PX1 = X_i_right;
                        PZ1 = Z_i_right;
                        value1Set = true;
                    }
                }

                // The horizontal cuts are tried only while an end is missing.
                if (!value2Set)
                {
                    if (X_i_top_1 > X_left - 0.0000000001 && X_i_top_1 < X_right + 0.0000000001 &&
                        Z_i_top_1 > Z_left - 0.0000000001 && Z_i_top_1 < Z_bottom + 0.0000000001)
                    {
                        if (value1Set)
                        {
                            PX2 = X_i_top_1;
                            PZ2 = Z_i_top_1;
                            value2Set = true;
                        }
                        else
                        {
                            PX1 = X_i_top_1;
                            PZ1 = Z_i_top_1;
                            value1Set = true;
                        }
                    }
                }

                if (!value2Set)
                {
                    if (X_i_bottom_2 > X_left - 0.0000000001 && X_i_bottom_2 < X_right + 0.0000000001 &&
                        Z_i_bottom_2 > Z_left - 0.0000000001 && Z_i_bottom_2 < Z_bottom + 0.0000000001)
                    {
                        if (value1Set)
                        {
                            PX2 = X_i_bottom_2;
                            PZ2 = Z_i_bottom_2;
                            value2Set = true;
                        }
                        else
                        {
                            PX1 = X_i_bottom_2;
                            PZ1 = Z_i_bottom_2;
                            value1Set = true;
                        }
                    }
                }

                //
                // General correction part for the sequential line counting from left to right
                if (value2Set)
                {
                    //
                    // Change them if PX1>PX2 is True!!
                    if (PX1 > PX2)
                    {
                        // Swapped so PX1 is never larger than PX2.
                        double dummyVal;
                        dummyVal = PX1;
                        PX1 = PX2;
                        PX2 = dummyVal;
                        dummyVal = PZ1;
                        PZ1 = PZ2;
                        PZ2 = dummyVal;
                    }
                }



            }
            catch (Exception ee)
            {
                // The ends computed so far are not used, since the result is false.
                retVal = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: CalculateLineEndCoordinates: Exception: " + ee.Message + " |||| Input: PX:" + PX.ToString("F3") + " PZ:" + PZ.ToString("F3") + " DirX:" + DirX.ToString("F3") + " DirZ:" + DirZ.ToString("F3"));
            }

            // True only with two ends and no exception; otherwise AddSetLine shows two empty
            // points.
            return retVal && value2Set;
        }
        #endregion
    #endregion

        #region --- For interaction with chart ---
        // http://www.java2s.com/Code/CSharp/Chart-Diagram/MoveScalePanAndZoomingindatachart.htm
        // http://en.wikipedia.org/wiki/Mouse_button

        private void chart2D_MouseDown(object sender, MouseEventArgs e)
        {
            // One button at a time: presses during another drag and positions outside the control
            // are ignored.
            if (this.leftIsPressed || this.middleIsPressed || this.rightIsPressed || e.X < 0 || e.Y < 0) return;

            // Without any series there is nothing to zoom or pan.
            if (chart2D.Series.Count < 1)
                return;

            // Left drag draws a zoom rectangle; its start is kept in pixels.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.mousePosStart.X = e.X;
                this.mousePosStart.Y = e.Y;
                this.leftIsPressed = true;
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                // Middle drag pans; the start is kept in axis units so MouseUp can move the axes
                // by the difference.
                this.lastMouseX_AxisUnit = chart2D.ChartAreas[0].AxisX.PixelPositionToValue(e.X);
                this.lastMouseY_AxisUnit = chart2D.ChartAreas[0].AxisY.PixelPositionToValue(e.Y);
                this.middleIsPressed = true;
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Right click rescales on release.
                this.rightIsPressed = true;
            }
        }

        private void chart2D_MouseMove(object sender, MouseEventArgs e)
        {
            // Without a pressed button the cursor is checked for a data point to show its
            // coordinates; with the left button the zoom rectangle follows the cursor.
            if (chart2D.Series.Count < 1 || e.X < 0 || e.Y < 0) return;

            if (!leftIsPressed && !middleIsPressed && !rightIsPressed)
            {
                Point p = e.Location;
                // Same position as last time: nothing to do, so the tooltip is not rebuilt.
                if (lastPosition.HasValue && p == lastPosition.Value)
                    return;

                // The previous tooltip is removed before a new hit test.
                this.tooltipForLastPointCoord.RemoveAll();

                lastPosition = p;
                // Only data points are hit-tested; other chart elements are skipped.
                var results = chart2D.HitTest(p.X, p.Y, false, ChartElementType.DataPoint);
                foreach (var result in results)
                {
                    if (result.ChartElementType == ChartElementType.DataPoint)
                    {
                        Series ser = result.Series;
                        DataPoint dp = result.Object as DataPoint;

                        if (dp != null)
                        {
                            // The distance is measured in pixels, so the 5 pixel radius holds at
                            // any zoom.
                            var pointXPixel = result.ChartArea.AxisX.ValueToPixelPosition(dp.XValue);
                            var pointYPixel = result.ChartArea.AxisY.ValueToPixelPosition(dp.YValues[0]);

                            // check if the cursor is really close to the point, within 5 pixels
                            // in this case should be only one point
                            if (Math.Abs(p.X - pointXPixel) < 5 &&
                                Math.Abs(p.Y - pointYPixel) < 5)
                            {
                                //
                                if (ser == null || ser.Tag == null)
                                {
                                    this.tooltipForLastPointCoord.Show("X=" + dp.XValue + ", Y=" + dp.YValues[0], this.chart2D, p.X, p.Y - 15);
                                }
                                else
                                {
                                    this.tooltipForLastPointCoord.Show("X=" + dp.XValue + ", Y=" + dp.YValues[0], this.chart2D, p.X, p.Y - 15);
                                }
                            }
                        }
                    }
                }
            }
            else if (leftIsPressed)
            {
                // The rectangle is built from both corners, so it is valid for a drag in any
                // direction.
                this.lastFocusRect.X = Math.Min(mousePosStart.X, e.X);
                this.lastFocusRect.Y = Math.Min(mousePosStart.Y, e.Y);
                this.lastFocusRect.Width = Math.Abs(e.X - mousePosStart.X);
                this.lastFocusRect.Height = Math.Abs(e.Y - mousePosStart.Y);
                // Invalidate makes chart2D_Paint draw the rectangle.
                chart2D.Invalidate();
            }
            else if (middleIsPressed)
            {
            }
        }

        /// <summary>
        /// Finishes the drag of the tracked button: zoom to the rectangle, pan, or rescale. All
        /// three flags are cleared afterwards.
        /// </summary>
        private void chart2D_MouseUp(object sender, MouseEventArgs e)
        {
            // Do not react by context menu!
            if (chart2D.Series.Count < 1 || e.X < 0 || e.Y < 0)
            {
                // The press is ended without any action.
                leftIsPressed   = false;
                middleIsPressed = false;
                rightIsPressed  = false;
                return;
            }

            if (leftIsPressed)
            {
                // Pixel Y grows downward while axis values grow upward; the Min/Max calls below
                // sort the corners whatever the drag direction.
                double XMinLeft = chart2D.ChartAreas[0].AxisX.PixelPositionToValue(mousePosStart.X);
                double ZMaxBottom = chart2D.ChartAreas[0].AxisY.PixelPositionToValue(mousePosStart.Y);
                double XMaxRight = chart2D.ChartAreas[0].AxisX.PixelPositionToValue(e.X);
                double ZMinTop = chart2D.ChartAreas[0].AxisY.PixelPositionToValue(e.Y);

                // Prevent zean zoom
                if (Math.Abs(XMinLeft - XMaxRight) > 0.001 && Math.Abs(ZMaxBottom - ZMinTop) > 0.001)
                {
                    // A drag of 0.001 axis units or less in either direction counts as a click and
                    // does not zoom.
                    chart2D.ChartAreas[0].AxisX.Minimum = Math.Min(XMinLeft, XMaxRight);
                    chart2D.ChartAreas[0].AxisX.Maximum = Math.Max(XMinLeft, XMaxRight);
                    chart2D.ChartAreas[0].AxisY.Minimum = Math.Min(ZMaxBottom, ZMinTop);
                    chart2D.ChartAreas[0].AxisY.Maximum = Math.Max(ZMaxBottom, ZMinTop);
                }

            }
            else if (middleIsPressed)
            {
                // Axis values under the cursor at release. Example: pressed at X = 10 and released
                // at X = 14, both X bounds move by -4, so the content follows the mouse.
                double XMinLeftNew = chart2D.ChartAreas[0].AxisX.PixelPositionToValue(e.X);
                double ZMaxBottomNew = chart2D.ChartAreas[0].AxisY.PixelPositionToValue(e.Y);

                // Do scrolling
                chart2D.ChartAreas[0].AxisX.Minimum += (lastMouseX_AxisUnit - XMinLeftNew);
                // Both ends move by the same amount, so the zoom level stays.
                chart2D.ChartAreas[0].AxisX.Maximum += (lastMouseX_AxisUnit - XMinLeftNew);
                chart2D.ChartAreas[0].AxisY.Minimum += (lastMouseY_AxisUnit - ZMaxBottomNew);
                chart2D.ChartAreas[0].AxisY.Maximum += (lastMouseY_AxisUnit - ZMaxBottomNew);

                // Redraw
                this.Invalidate();// Does the Paint function
            }
            else if (rightIsPressed)
            {
                //  Otherweise it is the fallback to align the view as follows...
                ChartAutoScale_Invoke(this.myAutoScaleMode);
            }

            // The drag ends here whatever was done.
            leftIsPressed = false;
            middleIsPressed = false;
            rightIsPressed = false;
        }

        /// <summary>
        /// Zooms about the point under the cursor: each distance from the cursor to an axis end is
        /// scaled by 0.8 for wheel up (zoom in) or 1.25 for wheel down (zoom out), so one step in
        /// and one out return to the start. Example: X axis -50..50 with the cursor at 10 becomes
        /// -38..42 after one step in.
        /// </summary>
        private void myChart2D_MouseWheel(object sender, MouseEventArgs e)
        {
            if (leftIsPressed || middleIsPressed || rightIsPressed || e.X < 0 || e.Y < 0)
                return;

            if (chart2D.Series.Count < 1)
                return;

            // The point under the cursor keeps its screen position during the zoom.
            double XPixelCenter = chart2D.ChartAreas[0].AxisX.PixelPositionToValue(e.X);
            double ZPixelCenter = chart2D.ChartAreas[0].AxisY.PixelPositionToValue(e.Y);

            double distToMinX = XPixelCenter - chart2D.ChartAreas[0].AxisX.Minimum;
            double distToMaxX = chart2D.ChartAreas[0].AxisX.Maximum - XPixelCenter;
            double distToMinZ = ZPixelCenter - chart2D.ChartAreas[0].AxisY.Minimum;
            double distToMaxZ = chart2D.ChartAreas[0].AxisY.Maximum - ZPixelCenter;

            double fact = 1.0;
            // A delta of 0 leaves the view unchanged.
            if (e.Delta > 0)
            {
                fact = 0.8;
            }
            else if (e.Delta < 0)
            {
                fact = 1.25;
            }
            else
                return;

            // New bounds: the cursor value minus or plus the scaled distances.
            chart2D.ChartAreas[0].AxisX.Minimum = XPixelCenter - fact * distToMinX;
            chart2D.ChartAreas[0].AxisX.Maximum = XPixelCenter + fact * distToMaxX;
            chart2D.ChartAreas[0].AxisY.Minimum = ZPixelCenter - fact * distToMinZ;
            chart2D.ChartAreas[0].AxisY.Maximum = ZPixelCenter + fact * distToMaxZ;

            // Redraw
            this.Invalidate();// Does the Paint function
        }

        /// <summary>
        /// Focuses the chart so it receives mouse wheel events.
        /// </summary>
        private void chart2D_MouseEnter(object sender, EventArgs e)
        {
            chart2D.Focus();
        }

        /// <summary>
        /// A drag ends when the cursor leaves the chart, so a button released outside does not
        /// leave a flag set.
        /// </summary>
        private void chart2D_MouseLeave(object sender, EventArgs e)
        {
            leftIsPressed   = false;
            middleIsPressed = false;
            rightIsPressed  = false;
            // Focus goes back to the parent so the chart no longer takes wheel events.
            chart2D.Parent.Focus();
        }

        /// <summary>
        /// Draws the zoom rectangle during a left drag and runs a rescale requested by
        /// VisibleChanged.
        /// </summary>
        private void chart2D_Paint(object sender, PaintEventArgs e)
        {
            if (leftIsPressed)
            {
                // Drawn on top of the chart in pixel coordinates.
                e.Graphics.DrawRectangle(new Pen(Color.Black, 1), this.lastFocusRect);
            }


            //
            // Requested scaling is deferred until the chart is painted!
            if (_autoScaleChart)
            {
                // Reset first so the request runs once.
                _autoScaleChart = false;
                ChartAutoScale_Invoke(myAutoScaleMode);
            }
        }
        #endregion

        #region --- Menu ---
        /// <summary>
        /// Keeps the status strip right-aligned in the top panel next to the menu and limits the
        /// panel height to the taller strip plus 3 pixels.
        /// </summary>
        private void toolStripContainer1_TopToolStripPanel_Resize(object sender, EventArgs e)
        {
            // Needed for correct alignment at runtime...
            statusStrip1.Left = toolStripContainer1.TopToolStripPanel.Width - statusStrip1.Width;
            // The menu stays at the top edge of the panel.
            menuStrip1.Top = 0;
            // Do not make the strip more wide then it is...
            // (as high as its higher strip: a lower height makes Mono's layout grow it back, endlessly)
            int height = Math.Max(statusStrip1.Height, menuStrip1.Height) + 3;
            // The panel is only made lower, never higher.
            if (toolStripContainer1.TopToolStripPanel.Height > height)
                toolStripContainer1.TopToolStripPanel.Height = height;
        }

        /// <summary>
        /// Checks the menu entry of the active scaling mode before the menu opens.
        /// </summary>
        private void viewOptionsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            xZRatio11DiagramSizeDependsOnDataToolStripMenuItem.Checked                    = (myAutoScaleMode == Show2DResetView.XY1To1_Data);
            xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem.Checked                 = (myAutoScaleMode == Show2DResetView.XY1To1_Frame);
            freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem.Checked               = (myAutoScaleMode == Show2DResetView.NoXY1To1_Data);
            freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem.Checked              = (myAutoScaleMode == Show2DResetView.NoXY1To1_Frame);
        }

        /// <summary>
        /// Each menu entry selects one scaling mode; the view is rescaled at once with it.
        /// </summary>
        private void OnClickToolStripMenuItem(object sender, System.EventArgs e)
        {
            if (sender == xZRatio11DiagramSizeDependsOnDataToolStripMenuItem)
            {
                myAutoScaleMode = Show2DResetView.XY1To1_Data;
            }
            else if (sender == xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem)
            {
                myAutoScaleMode = Show2DResetView.XY1To1_Frame;
            }
            else if (sender == freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem)
            {
                myAutoScaleMode = Show2DResetView.NoXY1To1_Data;
            }
            else if (sender == freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem)
            {
                myAutoScaleMode = Show2DResetView.NoXY1To1_Frame;
            }
            else
                return;

            // Own window...
            ChartAutoScale_Invoke(myAutoScaleMode);
        }
        #endregion

        #region --- Function to adjust the chart (-area) ---
        /// <summary>
        /// Runs ChartAutoScale on the UI thread, posting it there when called from another thread.
        /// </summary>
        private void ChartAutoScale_Invoke(Show2DResetView scalingMode)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    ChartAutoScale(scalingMode);
                }));
            }
            else
            {
                ChartAutoScale(scalingMode);
            }
        }

        /// <summary>
        /// Fits the axes to the chosen mode. '_Data' modes use the bounds of all shown points,
        /// '_Frame' modes the workspace or the ±50 box. 'XY1To1' modes also resize the inner plot
        /// so one X unit and one Z unit take the same number of pixels; 'NoXY1To1' modes use a
        /// fixed inner plot and independent axes. With only the placeholder series, fixed axes are
        /// shown. Chart exceptions are logged and the view stays as it is.
        /// </summary>
        private void ChartAutoScale(Show2DResetView scalingMode)
        {

            // Holding _syncLock while scaling makes ProcessFrameDataExternal, which waits only 1
            // ms for it, drop frames that arrive meanwhile.
            lock (_syncLock)
            {
                try
                {
                    // There is really no sense to scale the chart with no data!
                    if (chart2D.Series.Count < 1)
                        return;

                    // A hidden chart is not scaled; VisibleChanged requests a rescale when it
                    // shows again.
                    if (!chart2D.Visible)
                    {
                        return;
                    }

                    //
                    // Set the position of the area if it is not defined yet.
                    if (chart2D.ChartAreas[0].Position.X == 0.0f &&
                        chart2D.ChartAreas[0].Position.Y == 0.0f &&
                        chart2D.ChartAreas[0].Position.Width == 0.0f &&
                        chart2D.ChartAreas[0].Position.Height == 0.0f)
                    {
                        // The Margin values are taken as percent of the chart size, the unit of
                        // ChartArea.Position.
                        chart2D.ChartAreas[0].Position.X = chart2D.Margin.Left;
                        chart2D.ChartAreas[0].Position.Y = chart2D.Margin.Top;
                        chart2D.ChartAreas[0].Position.Width = 100 - chart2D.Margin.Left - chart2D.Margin.Right;
                        chart2D.ChartAreas[0].Position.Height = 100 - chart2D.Margin.Top - chart2D.Margin.Bottom;
                    }

                    // A count of 1 means only the placeholder dummySeries is in the chart, so
                    // there are no data bounds.
                    if (chart2D.Series.Count == 1)
                    {
                        //
                        // Only the dummySeries exist. Therefore give the axes a fixed range.
                        if (chart2D.ChartAreas[0].AxisX.Maximum < -99)
                            chart2D.ChartAreas[0].AxisX.Maximum = 200;
                        // The maximum was raised above if it lay below the new minimum, so the
                        // axis never has a minimum above its maximum while the two are set.
                        chart2D.ChartAreas[0].AxisX.Minimum = -100;
                        chart2D.ChartAreas[0].AxisX.Maximum = 200;

                        if (chart2D.ChartAreas[0].AxisY.Maximum < -19)
                            chart2D.ChartAreas[0].AxisY.Maximum = 120;
                        chart2D.ChartAreas[0].AxisY.Minimum = -20;
                        chart2D.ChartAreas[0].AxisY.Maximum = 120;

                        //
                        chart2D.ChartAreas[0].AxisX.IsStartedFromZero = true;
                        // Auto inner plot undoes the sizes set by the 1:1 modes.
                        chart2D.ChartAreas[0].AxisY.IsStartedFromZero = true;

                        chart2D.ChartAreas[0].InnerPlotPosition.Auto = true;

                        //
                        chart2D.ChartAreas[0].RecalculateAxesScale();
                    }
                    else
                    {
                        // With data the end labels are shown and the axes are not forced to
                        // include 0.
                        chart2D.ChartAreas[0].AxisX.LabelStyle.IsEndLabelVisible = true;
                        chart2D.ChartAreas[0].AxisY.LabelStyle.IsEndLabelVisible = true;

                        // This is ugly: It has to be set, otherwise if we switch from mm to others, the values would still be
                        // in mm and would not be cutted as they should...!
                        chart2D.ChartAreas[0].AxisX.LabelStyle.Format = "0.###";
                        // At most three decimals per axis label.
                        chart2D.ChartAreas[0].AxisY.LabelStyle.Format = "0.###";


                        // Axes start at the data, not at 0.
                        chart2D.ChartAreas[0].AxisX.IsStartedFromZero = false;
                        chart2D.ChartAreas[0].AxisY.IsStartedFromZero = false;

                        switch (scalingMode)
                        {
                            // Bounds of all points, padded and shaped so the data fill the plot
                            // with equal X and Z scale.
                            case Show2DResetView.XY1To1_Data:
                                {
                                    //
                                    // Find the right min and max from the points of all series
                                    double finalXMin = 100000000000;
                                    // Start values of ±1e11 stand for not found; only non-empty
                                    // points of enabled series other than the placeholder count.
                                    double finalYMin = 100000000000;
                                    double finalXMax = -100000000000;
                                    double finalYMax = -100000000000;

                                    for (int i = 0; i < chart2D.Series.Count; i++)
                                    {
                                        DataPointCollection dp = chart2D.Series[i].Points;

                                        if (chart2D.Series[i].Name != "dummySeries" && chart2D.Series[i].Enabled)
                                        {
                                            for (int j = 0; j < dp.Count; j++)
                                            {
                                                // Check if the point is valid
                                                if (!dp[j].IsEmpty)
                                                {
                                                    if (finalXMin > dp[j].XValue) finalXMin = dp[j].XValue;
                                                    if (finalXMax < dp[j].XValue) finalXMax = dp[j].XValue;
                                                    if (finalYMin > dp[j].YValues[0]) finalYMin = dp[j].YValues[0];
                                                    if (finalYMax < dp[j].YValues[0]) finalYMax = dp[j].YValues[0];
                                                }
                                            }
                                        }
                                    }

                                    // False when no point counted; the axes then stay unchanged.
                                    bool forValidPointsFound = finalXMin < 100000000000 && finalYMin < 100000000000 && finalXMax > -100000000000 && finalYMax > -100000000000;

                                    if (forValidPointsFound)
                                    {
                                        //
                                        // Get more increased area as the real: +-5% is a good value I think...
                                        double deltaXHalf = 0.05 * (finalXMax - finalXMin);
                                        // Each side gets 5% of the span; for example X data 0..100
                                        // become -5..105.
                                        double deltaYHalf = 0.05 * (finalYMax - finalYMin);
                                        //
                                        // To avoid zero width areas:
                                        if (deltaXHalf > 0.0 && deltaYHalf == 0.0)
                                        {
                                            // A span of 0 in one direction takes the other's
                                            // margin, and both 0 give ±1, so the range never has
                                            // width 0.
                                            deltaYHalf = deltaXHalf;
                                        }
                                        else if (deltaXHalf == 0.0 && deltaYHalf > 0.0)
                                        {
                                            deltaXHalf = deltaYHalf;
                                        }
                                        else if (deltaXHalf == 0.0 && deltaYHalf == 0.0)
                                        {
                                            deltaXHalf = deltaYHalf = 1.0;
                                        }
                                        //
                                        finalXMin -= deltaXHalf;
                                        finalYMin -= deltaYHalf;
                                        finalXMax += deltaXHalf;
                                        finalYMax += deltaYHalf;

                                        //
                                        // Find the data-area excluding the margin area of the chart...
                                        double deltaX = finalXMax - finalXMin;
                                        double deltaY = finalYMax - finalYMin;

                                        // Neither span may be less than a fifth of the other; for
                                        // example deltaX 10 and deltaY 100 widen X by (20 - 10) /
                                        // 2 = 5 on each side to 20.
                                        if (deltaX < 0.2 * deltaY)
                                        {
                                            //
                                            // Increase the area at least to satisfy the formular:
                                            // deltaX == 0.2*deltaY
                                            double newXAxisRange_XAxisHalf = (0.2 * deltaY - deltaX) / 2.0;
                                            finalXMin -= newXAxisRange_XAxisHalf;
                                            finalXMax += newXAxisRange_XAxisHalf;
                                            //
                                            deltaX = finalXMax - finalXMin;
                                        }
                                        else if (0.2 * deltaX > deltaY)
                                        {
                                            //
                                            // Increase the area at least to satisfy the formular:
                                            // deltaY == 0.2*deltaX
                                            double newZAxisRange_ZAxisHalf = (0.2 * deltaX - deltaY) / 2.0;
                                            // Same rule the other way round: Z is widened to a
                                            // fifth of X.
                                            finalYMin -= newZAxisRange_ZAxisHalf;
                                            finalYMax += newZAxisRange_ZAxisHalf;
                                            //
                                            deltaY = finalYMax - finalYMin;
                                        }

                                        //
                                        // Ensure that we never "cut" the visualization because
                                        // the scale is not ready for the (new) dimensions!
                                        if (finalXMin > chart2D.ChartAreas[0].AxisX.Maximum)
                                        {
                                            // The maximum is raised first when the new minimum
                                            // lies above it, so no step has a minimum above its
                                            // maximum.
                                            chart2D.ChartAreas[0].AxisX.Maximum = finalXMin + 1;
                                        }
                                        if (finalYMin > chart2D.ChartAreas[0].AxisY.Maximum)
                                        {
                                            chart2D.ChartAreas[0].AxisY.Maximum = finalYMin + 1;
                                        }
                                        //
                                        chart2D.ChartAreas[0].AxisX.Minimum = finalXMin;
                                        // From here the axes show the padded data box.
                                        chart2D.ChartAreas[0].AxisX.Maximum = finalXMax;
                                        chart2D.ChartAreas[0].AxisY.Minimum = finalYMin;
                                        chart2D.ChartAreas[0].AxisY.Maximum = finalYMax;

                                        //
                                        // Resize the area to determine, which one is bounding, an then
                                        // modify the "InnerPlotPosition" accordingly.
                                        //
                                        double chartWidthPix = chart2D.Width;
                                        // Pixel size of the chart; with the area position in
                                        // percent it gives the area size in pixels for the ratio
                                        // below.
                                        double chartHeightPix = chart2D.Height;

                                        // Calculate Pixel-Coordinates from the AreaPositions (which is in %)
                                        double posLeftPerc = chart2D.ChartAreas[0].Position.X;
                                        double posRightPerc = chart2D.ChartAreas[0].Position.Right;
                                        double posTopPerc = chart2D.ChartAreas[0].Position.Y;
                                        double posBottomPerc = chart2D.ChartAreas[0].Position.Bottom;
                                        double posWidthPerc = chart2D.ChartAreas[0].Position.Width;
                                        double posHeightPerc = chart2D.ChartAreas[0].Position.Height;

                                        double posLeft = posLeftPerc * chartWidthPix * 0.01;
                                        double posRight = posRightPerc * chartWidthPix * 0.01;
                                        double posTop = posTopPerc * chartHeightPix * 0.01;
                                        double posBottom = posBottomPerc * chartHeightPix * 0.01;
                                        double posWidth = posWidthPerc * chartWidthPix * 0.01;
                                        double posHeight = posHeightPerc * chartHeightPix * 0.01;

                                        //
                                        ElementPosition innerPlotArea = chart2D.ChartAreas[0].InnerPlotPosition;
                                        // Compares the data's height/width ratio with the area's
                                        // pixel ratio to decide which side fills 90% of the inner
                                        // plot. Example: data 100 x 100 (ratio 1) in a 600 x 300
                                        // pixel area (ratio 0.5): height 90%, width 90 * 0.5 / 1 =
                                        // 45% starting at 27.5%, that is 270 x 270 pixels, so one
                                        // X unit equals one Z unit on screen.
                                        double deltaZDouble = deltaY / deltaX;
                                        double deltaXDouble = posHeight / posWidth;
                                        if (deltaZDouble > deltaXDouble)
                                        {
                                            // Adjust width
                                            innerPlotArea.Y = 0.0f;
                                            innerPlotArea.Height = 90.0f;
                                            double innerWidthPerc = 90.0 * deltaXDouble / deltaZDouble;
                                            double innerMid = 50.0 - innerWidthPerc / 2.0;
                                            // The inner plot never starts left of 10%, leaving
                                            // room for the Z axis labels.
                                            if (innerMid < 10.0)
                                            {
                                                // left clip big
                                                innerMid = 10.0;
                                            }
                                            innerPlotArea.X = (float)innerMid;
                                            innerPlotArea.Width = (float)innerWidthPerc;
                                        }
                                        else
                                        {
                                            // Adjust height
                                            innerPlotArea.X = 10.0f;
                                            innerPlotArea.Width = 90.0f;
                                            // Full width, height scaled. Example: data ratio 0.25
                                            // in an area of ratio 0.5 gives height 45% with its
                                            // middle at 50%, so Y = 27.5%. A plot whose lower edge
                                            // would pass 90% is moved up to end at 90%.
                                            double innerHeightPerc = 90.0 * deltaZDouble / deltaXDouble;
                                            double innerMid = 50.0 + innerHeightPerc / 2.0;
                                            if (innerMid > 90.0)
                                            {
                                                // right clip big
                                                innerMid = 90.0;
                                            }
                                            innerPlotArea.Y = (float)innerMid - (float)innerHeightPerc;
                                            innerPlotArea.Height = (float)innerHeightPerc;
                                        }
                                    }
                                    else
                                    {
                                    }
                                }
                                break;
                            // Same 1:1 fitting as above, but for the workspace or the ±50 box
                            // instead of the data.
                            case Show2DResetView.XY1To1_Frame:
                                {
                                    // All in mm
                                    double finalXMin = -50.0;
                                    double finalZMin = -50.0;
                                    double finalXMax = 50.0;
                                    double finalZMax = 50.0;

                                    // The workspace applies only when the labelled frame is shown
                                    // and set.
                                    if (_outputConfig != null && _outputConfig.labelledFrame.ShowLabelledFrame)
                                    {
                                        if (workSpaceSet)
                                        {
                                            finalXMin = workSpace_XMin;
                                            finalZMin = workSpace_ZMin;
                                            finalXMax = workSpace_XMax;
                                            finalZMax = workSpace_ZMax;
                                        }
                                    }

                                    // No padding: the frame itself fills the axes.
                                    double deltaX = finalXMax - finalXMin;
                                    double deltaZ = finalZMax - finalZMin;


                                    //
                                    // Ensure that we never "cut" the visualization because
                                    // the AxisX/Y scale is not ready for the (new) dimensions!
                                    if (finalXMin > chart2D.ChartAreas[0].AxisX.Maximum)
                                    {
                                        // The maximum is raised first when the new minimum lies
                                        // above it.
                                        chart2D.ChartAreas[0].AxisX.Maximum = finalXMin + 1;
                                    }
                                    if (finalZMin > chart2D.ChartAreas[0].AxisY.Maximum)
                                    {
                                        chart2D.ChartAreas[0].AxisY.Maximum = finalZMin + 1;
                                    }
                                    //
                                    chart2D.ChartAreas[0].AxisX.Minimum = finalXMin;
                                    chart2D.ChartAreas[0].AxisX.Maximum = finalXMax;
                                    chart2D.ChartAreas[0].AxisY.Minimum = finalZMin;
                                    chart2D.ChartAreas[0].AxisY.Maximum = finalZMax;


                                    //
                                    // Resize the area to determine, which one is bounding, an then
                                    // modify the "InnerPlotPosition" accordingly.
                                    //
                                    double chartWidthPix = chart2D.Width;
                                    double chartHeightPix = chart2D.Height;

                                    // Calculate Pixel-Coordinates from the AreaPositions (which is in %)
                                    double posLeftPerc = chart2D.ChartAreas[0].Position.X;
                                    double posRightPerc = chart2D.ChartAreas[0].Position.Right;
                                    double posTopPerc = chart2D.ChartAreas[0].Position.Y;
                                    double posBottomPerc = chart2D.ChartAreas[0].Position.Bottom;
                                    double posWidthPerc = chart2D.ChartAreas[0].Position.Width;
                                    double posHeightPerc = chart2D.ChartAreas[0].Position.Height;

                                    double posLeft = posLeftPerc * chartWidthPix * 0.01;
                                    double posRight = posRightPerc * chartWidthPix * 0.01;
                                    double posTop = posTopPerc * chartHeightPix * 0.01;
                                    double posBottom = posBottomPerc * chartHeightPix * 0.01;
                                    double posWidth = posWidthPerc * chartWidthPix * 0.01;
                                    double posHeight = posHeightPerc * chartHeightPix * 0.01;

                                    //
                                    ElementPosition innerPlotArea = chart2D.ChartAreas[0].InnerPlotPosition;
                                    // Same ratio comparison as in XY1To1_Data, with the frame's
                                    // spans.
                                    double deltaZDouble = deltaZ / deltaX;
                                    double deltaXDouble = posHeight / posWidth;
                                    if (deltaZDouble > deltaXDouble)
                                    {
                                        // Adjust width
                                        innerPlotArea.Y = 0.0f;
                                        innerPlotArea.Height = 90.0f;
                                        double innerWidthPerc = 90.0 * deltaXDouble / deltaZDouble;
                                        double innerMid = 50.0 - innerWidthPerc / 2.0;
                                        if (innerMid < 10.0)
                                        {
                                            // left clip big
                                            innerMid = 10.0;
                                        }
                                        innerPlotArea.X = (float)innerMid;
                                        innerPlotArea.Width = (float)innerWidthPerc;
                                    }
                                    else
                                    {
                                        // Adjust height
                                        innerPlotArea.X = 10.0f;
                                        innerPlotArea.Width = 90.0f;
                                        double innerHeightPerc = 90.0 * deltaZDouble / deltaXDouble;
                                        double innerMid = 50.0 + innerHeightPerc / 2.0;
                                        if (innerMid > 90.0)
                                        {
                                            // right clip big
                                            innerMid = 90.0;
                                        }
                                        innerPlotArea.Y = (float)innerMid - (float)innerHeightPerc;
                                        innerPlotArea.Height = (float)innerHeightPerc;
                                    }
                                }
                                break;
                            // Bounds of all points with small margins; X and Z are scaled
                            // independently.
                            case Show2DResetView.NoXY1To1_Data:
                                {
                                    // -> http://msdn.microsoft.com/de-de/library/system.windows.forms.datavisualization.charting.axis_members%28v=vs.110%29.aspx
                                    //
                                    // Find the right min and max from the points of all series
                                    double finalXMin = 100000000000;
                                    double finalZMin = 100000000000;
                                    double finalXMax = -100000000000;
                                    double finalZMax = -100000000000;

                                    // Same point selection as in XY1To1_Data.
                                    for (int i = 0; i < chart2D.Series.Count; i++)
                                    {
                                        DataPointCollection dp = chart2D.Series[i].Points;

                                        if (chart2D.Series[i].Name != "dummySeries" && chart2D.Series[i].Enabled)
                                        {
                                            for (int j = 0; j < dp.Count; j++)
                                            {
                                                // Check if the point is valid
                                                if (!dp[j].IsEmpty)
                                                {
                                                    if (finalXMin > dp[j].XValue) finalXMin = dp[j].XValue;
                                                    if (finalXMax < dp[j].XValue) finalXMax = dp[j].XValue;
                                                    if (finalZMin > dp[j].YValues[0]) finalZMin = dp[j].YValues[0];
                                                    if (finalZMax < dp[j].YValues[0]) finalZMax = dp[j].YValues[0];
                                                }
                                            }
                                        }
                                    }

                                    // Own way to change the area!
                                    ElementPosition innerPlotArea = chart2D.ChartAreas[0].InnerPlotPosition;
                                    // Fixed inner plot of 90% x 90% from 7% left and 1% top; the
                                    // axes are not tied to each other in this mode.
                                    innerPlotArea.X = 7.0f;
                                    innerPlotArea.Y = 1.0f;
                                    innerPlotArea.Width = 90.0f;
                                    innerPlotArea.Height = 90.0f;

                                    // Without points the axes stay unchanged.
                                    bool forValidPointsFound = finalXMin < 100000000000 && finalZMin < 100000000000 && finalXMax > -100000000000 && finalZMax > -100000000000;

                                    if (forValidPointsFound)
                                    {
                                        //
                                        // Ensure that we never "cut" the visualization because
                                        // the AxisX/Y scale is not ready for the (new) dimensions!
                                        if (chart2D.ChartAreas[0].AxisX.Maximum < finalXMin)
                                            chart2D.ChartAreas[0].AxisX.Maximum = finalXMin + 2.0;
                                        // One unit of margin in X; for example data X 0..100 give
                                        // -1..101.
                                        chart2D.ChartAreas[0].AxisX.Minimum = finalXMin - 1.0;
                                        chart2D.ChartAreas[0].AxisX.Maximum = finalXMax + 1.0;

                                        //
                                        double deltaZdouble = finalZMax - finalZMin;
                                        // Increase it a little bit in the z-direction
                                        deltaZdouble = deltaZdouble * 0.05;   // Increase of 5%
                                        // Make y dimension plattform in case of deltaZ=0;
                                        if (deltaZdouble == 0.0) deltaZdouble = 1.0;
                                        //
                                        // Ensure that we never "cut" the visualization because
                                        // the AxisX/Y scale is not ready for the (new) dimensions!
                                        if (chart2D.ChartAreas[0].AxisY.Maximum < finalZMin)
                                            chart2D.ChartAreas[0].AxisY.Maximum = finalZMin + 2.0;
                                        // Z gets 5% of its span as margin; for example Z 10..30
                                        // give 9..31, and a flat profile gets ±1.
                                        chart2D.ChartAreas[0].AxisY.Minimum = finalZMin - deltaZdouble; // Margin to bottom
                                        chart2D.ChartAreas[0].AxisY.Maximum = finalZMax + deltaZdouble; // Margin to top

                                        // Applies the new bounds to the axis scale at once.
                                        chart2D.ChartAreas[0].RecalculateAxesScale();
                                    }
                                    else
                                    {
                                        // => Should be like that anyway - no need to change it else.
                                    }
                                }
                                break;
                            // The workspace or the ±50 box, without the 1:1 constraint.
                            case Show2DResetView.NoXY1To1_Frame:
                                {
                                    // All in mm
                                    double finalXMin = -50.0;
                                    double finalZMin = -50.0;
                                    double finalXMax = 50.0;
                                    double finalZMax = 50.0;

                                    // The workspace applies only when the labelled frame is shown
                                    // and set.
                                    if (_outputConfig != null && _outputConfig.labelledFrame.ShowLabelledFrame)
                                    {
                                        if (workSpaceSet)
                                        {
                                            finalXMin = workSpace_XMin;
                                            finalZMin = workSpace_ZMin;
                                            finalXMax = workSpace_XMax;
                                            finalZMax = workSpace_ZMax;
                                        }
                                    }

                                    // Own way to change the area!
                                    ElementPosition innerPlotArea = chart2D.ChartAreas[0].InnerPlotPosition;
                                    innerPlotArea.X = 7.0f;
                                    innerPlotArea.Y = 1.0f;
                                    innerPlotArea.Width = 90.0f;
                                    innerPlotArea.Height = 90.0f;

                                    double deltaX = finalXMax - finalXMin;
                                    double deltaZ = finalZMax - finalZMin;

                                    //
                                    // Ensure that we never "cut" the visualization because
                                    // the AxisX/Y scale is not ready for the (new) dimensions!
                                    if (chart2D.ChartAreas[0].AxisX.Maximum < finalXMin)
                                        chart2D.ChartAreas[0].AxisX.Maximum = finalXMin + 1;
                                    // The maximum was raised above if the new minimum lay beyond
                                    // it.
                                    chart2D.ChartAreas[0].AxisX.Minimum = finalXMin;
                                    chart2D.ChartAreas[0].AxisX.Maximum = finalXMax;

                                    //
                                    // Ensure that we never "cut" the visualization because
                                    // the AxisX/Y scale is not ready for the (new) dimensions!
                                    if (chart2D.ChartAreas[0].AxisY.Maximum < finalZMin)
                                        chart2D.ChartAreas[0].AxisY.Maximum = finalZMin + 1;
                                    chart2D.ChartAreas[0].AxisY.Minimum = finalZMin;
                                    chart2D.ChartAreas[0].AxisY.Maximum = finalZMax;

                                    // Applies the new bounds to the axis scale at once.
                                    chart2D.ChartAreas[0].RecalculateAxesScale();
                                }
                                break;
                        }
                    }


                }
                catch (InvalidOperationException ioExep)
                {
                    // Logged only; the axes keep the values set before the exception.
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: ChartAutoScale: InvalidOperationException : " + ioExep.Message + " || " + ioExep.ToString());
                }
                catch (Exception ex)
                {
                    // Any other chart exception is logged the same way.
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2D: ChartAutoScale: Exception: " + ex.Message + " || " + ex.ToString());
                }
            }
        }
        #endregion

        #region - Any kind of change of visible status -
        // This is according the loaded html-page, e.g.: The Activex control becomes visible again 
        // but it is not GotFocus...no matter whether it is true or false...!
        private void GoHMI_Show2D_VisibleChanged(object sender, EventArgs e)
        {
            // Scaling is deferred to the next paint of chart2D, when the chart has its size again;
            // see chart2D_Paint.
            if (this.Visible)
            {
                _autoScaleChart = true;
                chart2D.Invalidate();
            }
        }
        #endregion
        #endregion
        #region - Attributes -
        /// <summary>
        /// Owns the designer components, such as timer_RunState, for Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Drives Set_State; enabled only while a state step is due.
        /// </summary>
        private System.Windows.Forms.Timer timer_RunState;
        private ToolStripContainer toolStripContainer1;
        private Panel panelView;
        /// <summary>
        /// Holds one chart area, the placeholder series and one series per drawn element.
        /// </summary>
        private Chart chart2D;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem viewOptionsToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem xZRatio11DiagramSizeDependsOnDataToolStripMenuItem;
        private ToolStripMenuItem xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem;
        private ToolStripMenuItem freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem;
        private ToolStripMenuItem freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem;

        /// <summary>
        /// Builds the layout: a tool strip container with the menu and the frame label on top and
        /// chart2D filling the content panel. The chart gets one area and a transparent
        /// 'dummySeries' with points (0, 0) and (100, 100), which the AddSet* methods disable once
        /// real data is shown and which ChartAutoScale treats as no data. The state timer ticks
        /// every 20 ms; mouse and paint handlers are attached here, the wheel handler by the
        /// constructors.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(100D, 100D);
            this.timer_RunState = new System.Windows.Forms.Timer(this.components);
            this.toolStripContainer1 = new ToolStripContainer();
            this.panelView = new Panel();
            this.chart2D = new Chart();
            this.menuStrip1 = new MenuStrip();
            this.viewOptionsToolStripMenuItem = new ToolStripMenuItem();
            this.xZRatio11DiagramSizeDependsOnDataToolStripMenuItem = new ToolStripMenuItem();
            this.xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem = new ToolStripMenuItem();
            this.freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem = new ToolStripMenuItem();
            this.freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();

            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.panelView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart2D)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_RunState
            // 
            this.timer_RunState.Interval = 20;
            this.timer_RunState.Tick += new System.EventHandler(this.timer_RunState_Tick);
            // 
            // toolStripContainer1
            //
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panelView);
            this.toolStripContainer1.ContentPanel.Size = new Size(672, 361);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new Size(672, 406);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            this.toolStripContainer1.TopToolStripPanel.Resize += new System.EventHandler(this.toolStripContainer1_TopToolStripPanel_Resize);
            // 
            // panelView
            // 
            this.panelView.Controls.Add(this.chart2D);
            this.panelView.Dock = DockStyle.Fill;
            this.panelView.Location = new Point(0, 0);
            this.panelView.Name = "panelView";
            this.panelView.Size = new Size(672, 361);
            this.panelView.TabIndex = 2;
            // 
            // chart2D
            // 
            chartArea1.Name = "ChartArea1";
            this.chart2D.ChartAreas.Add(chartArea1);
            this.chart2D.Dock = DockStyle.Fill;
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart2D.Legends.Add(legend1);
            this.chart2D.Location = new Point(0, 0);
            this.chart2D.Name = "chart2D";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Line;
            series1.Color = Color.Transparent;
            series1.IsVisibleInLegend = false;
            series1.Legend = "Legend1";
            series1.Name = "dummySeries";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            this.chart2D.Series.Add(series1);
            this.chart2D.Size = new Size(672, 361);
            this.chart2D.TabIndex = 0;
            this.chart2D.Text = "chart2D";
            this.chart2D.Paint += new System.Windows.Forms.PaintEventHandler(this.chart2D_Paint);
            // 
            // Add Mouse events
            // 
            this.chart2D.MouseDown  += new System.Windows.Forms.MouseEventHandler(this.chart2D_MouseDown);
            this.chart2D.MouseEnter += new System.EventHandler(this.chart2D_MouseEnter);
            this.chart2D.MouseLeave += new System.EventHandler(this.chart2D_MouseLeave);
            this.chart2D.MouseMove  += new System.Windows.Forms.MouseEventHandler(this.chart2D_MouseMove);
            this.chart2D.MouseUp    += new System.Windows.Forms.MouseEventHandler(this.chart2D_MouseUp);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = DockStyle.None;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.viewOptionsToolStripMenuItem});
            this.menuStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.menuStrip1.Location = new Point(5, 22);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(93, 23);
            this.menuStrip1.Stretch = false;
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // viewOptionsToolStripMenuItem
            // 
            this.viewOptionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.xZRatio11DiagramSizeDependsOnDataToolStripMenuItem,
            this.xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem,
            this.freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem,
            this.freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem});
            this.viewOptionsToolStripMenuItem.Name = "viewOptionsToolStripMenuItem";
            this.viewOptionsToolStripMenuItem.Size = new Size(87, 19);
            this.viewOptionsToolStripMenuItem.Text = "View options";
            this.viewOptionsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewOptionsToolStripMenuItem_DropDownOpening);
            // 
            // xZRatio11DiagramSizeDependsOnDataToolStripMenuItem
            // 
            this.xZRatio11DiagramSizeDependsOnDataToolStripMenuItem.Name = "xZRatio11DiagramSizeDependsOnDataToolStripMenuItem";
            this.xZRatio11DiagramSizeDependsOnDataToolStripMenuItem.Size = new Size(336, 22);
            this.xZRatio11DiagramSizeDependsOnDataToolStripMenuItem.Text = "X-Z ratio 1:1; diagram size depends on the data";
            this.xZRatio11DiagramSizeDependsOnDataToolStripMenuItem.Click += new System.EventHandler(this.OnClickToolStripMenuItem);
            // 
            // xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem
            // 
            this.xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem.Name = "xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem";
            this.xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem.Size = new Size(336, 22);
            this.xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem.Text = "X-Z ratio :1; diagram size depends on the frame";
            this.xZRatio1DiagramSizeDependsOnTheFrameToolStripMenuItem.Click += new System.EventHandler(this.OnClickToolStripMenuItem);
            // 
            // freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem
            // 
            this.freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem.Name = "freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem";
            this.freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem.Size = new Size(336, 22);
            this.freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem.Text = "Free X-Z ratio; diagram size depends on the data";
            this.freeXZRatioDiagramSizeDependsOnTheDataToolStripMenuItem.Click += new System.EventHandler(this.OnClickToolStripMenuItem);
            // 
            // freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem
            // 
            this.freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem.Name = "freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem";
            this.freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem.Size = new Size(336, 22);
            this.freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem.Text = "Free X-Z ratio; diagram size depends on the frame";
            this.freeXZRatioDiagramSizeDependsOnTheFrameToolStripMenuItem.Click += new System.EventHandler(this.OnClickToolStripMenuItem);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Dock = DockStyle.None;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.statusStrip1.Location = new Point(36, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(120, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.Stretch = false;
            this.statusStrip1.TabIndex = 1;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(66, 15);
            this.toolStripStatusLabel1.Text = "Frame: ----";
            // 
            // GoHMI_Show2D
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "GoHMI_Show2D";
            this.Size = new Size(672, 406);
            this.Load += new System.EventHandler(this.GoHMI_Show2D_Load);
            this.VisibleChanged += new System.EventHandler(this.GoHMI_Show2D_VisibleChanged);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.panelView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart2D)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region ---- Cross-Thread-Call processing ----
        /// <summary>
        /// Process the messages while receiving,
        /// because we don not want to make the receive interface slow - in worst cases it could block...
        /// We separate these tasks, therefore.
        /// </summary>
        private void Messages_ThreadProc()
        {
            // Must be false before each TryEnter, since Monitor.TryEnter with a ref flag throws
            // when it is already true; the finally releases the lock if an exception leaves it
            // held.
            bool lockTaken = false;
            try
            {
                // Frame held back by the time check, offered again on later rounds.
                FrameData_MessageInfo lastFrame = null;

                while (!Show2D_Finished)
                {
                    // Rounds run about every 50 ms, which also bounds how long Dispose waits for
                    // the loop to end.
                    Thread.Sleep(50);

                    FrameData_MessageInfo nextFrame = null;
                    FrameData_MessageInfo candidateFrame = null;

                    // Waits up to 500 ms for the lock; when it is not taken, the round does
                    // nothing.
                    Monitor.TryEnter(_lockMessage, 500, ref lockTaken);
                    if (lockTaken)
                    {
                        //
                        // Process all the smaller messages first:
                        while(queueBufferedMessage_StartSensor.Count>0)
                        {
                            // Sensor starts are handled before frames, so a frame from the same
                            // round is drawn after the reset.
                            int serial = queueBufferedMessage_StartSensor.Dequeue();
                            ProcessSensorShouldStart(serial);
                        }
                        //
                        // Process all the smaller messages first:
                        while (queueBufferedMessage_GetActiveArea.Count > 0)
                        {
                            DoubleList_EventArgs dlMessage = queueBufferedMessage_GetActiveArea.Dequeue();
                            // XMin, XSize, YMin, YSize, ZMin, ZSize
                            // 0     1      2     3      4     5
                            List<Double> dlValues = dlMessage.GetValues();
                            // Only a message with exactly 18 values is used; any other is dropped.
                            if(dlValues!=null && dlValues.Count==18)
                            {
                                // Serial, XMin, XSize, ZMin, ZSize
                                // only first serial , XMin, XSize, ZMin, ZSize of analyzed 18 values
                                ProcessSensorNewActiveArea(dlMessage.Serial, dlValues[0], dlValues[1], dlValues[4], dlValues[5]);
                            }
                        }

                        //
                        // Process only the last profile

                        // Check if the queue is full - if yes, throw away the oldest...
                        // Parts of the newest frame stay, to be merged below.
                        int amount = queueBufferedMessage_FrameData.Count;
                        // Older frames are dropped from the front until the head has the newest
                        // frame's index, at most amount - 1 of them. Example: indices 5, 5, 6, 7,
                        // 7 leave 7, 7.
                        if (amount > 1)
                        {
                            ulong newestIndex = queueBufferedMessage_FrameData.Last().FrameData.Stamp.FrameIndex;
                            for (int i = 0; i < amount - 1; i++)
                            {
                                // Stops as soon as the head belongs to the newest frame, so all
                                // its parts stay.
                                if (queueBufferedMessage_FrameData.Peek().FrameData.Stamp.FrameIndex == newestIndex)
                                    break;
                                FrameData_MessageInfo helpFrame = queueBufferedMessage_FrameData.Dequeue();
                                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "Show2DThread: OnData: Queue full; Throw FrameIndex: " + helpFrame.FrameData.GetStamp().FrameIndex);
                            }
                        }

                        // Check if there is a frame in the queue?
                        if (queueBufferedMessage_FrameData.Count > 0)
                        {
                            // Gut one out of the queue not to wait forever!
                            nextFrame = queueBufferedMessage_FrameData.Dequeue();
                            //
                            // Check if is is part of the frame in the queue?
                            bool noneFrame = queueBufferedMessage_FrameData.Count < 1;
                            // Following entries with the same frame index are parts of that frame
                            // and are merged into nextFrame; the first entry with another index
                            // stays queued.
                            while (!noneFrame)
                            {
                                // Otherwise check the next structure...
                                candidateFrame = queueBufferedMessage_FrameData.Peek();
                                if (nextFrame.FrameData.Stamp.FrameIndex == candidateFrame.FrameData.Stamp.FrameIndex)
                                {
                                    // ok, we can attach the new data and throw the candidate away!
                                    candidateFrame = queueBufferedMessage_FrameData.Dequeue();
                                    // The candidate's data become part of nextFrame, and the
                                    // candidate is dropped.
                                    nextFrame.FrameData.AttachFrameData(candidateFrame.FrameData);
                                    candidateFrame = null;
                                    noneFrame = queueBufferedMessage_FrameData.Count < 1;
                                }
                                else
                                    noneFrame = true;
                            }
                        }
                        //
                        Monitor.Exit(_lockMessage);
                        // Cleared so the next TryEnter and the finally see the lock as not held.
                        lockTaken = false;


                        //
                        // If we did not get any frame we use the last unprocessed one
                        if (nextFrame == null && lastFrame!=null)
                        {
                            // Without a new frame, the held-back one is taken again.
                            nextFrame = lastFrame;
                            lastFrame = null;
                        }

                        //
                        // Process the frame -> Blocks while transfering it to the UIThread,
                        //                      if another one is in processing
                        if (nextFrame != null)
                        {
                            // Check whether it makes sense to show the frame at all...
                            bool showFrameReasonable = true;

                            // Frames which arrive faster than _showFrameTimeMS after the last processed one
                            // are kept back and shown later, if no newer frame arrives.
                            // If we cannot perform the actual lock, we keep the frame back as well!
                            long value = 0;
                            // With a hold time of 0 or less every frame is offered at once.
                            if (_showFrameTimeMS>0)
                            {
                                bool lockTaken2 = false;
                                // Waits 1 ms for the time lock; if it is not taken, the frame is
                                // held back.
                                long currTime = DateTime.Now.Ticks;
                                try
                                {
                                    // 10^7 ticks (100ns) in 1sec!
                                    Monitor.TryEnter(_syncLockTimeFrameProcessed, 1, ref lockTaken2);
                                    //
                                    if (lockTaken2)
                                        value = _lastTimeFrameProcessed;
                                }
                                finally
                                {
                                    if (lockTaken2)
                                        Monitor.Exit(_syncLockTimeFrameProcessed);
                                }

                                //
                                if (!lockTaken2)
                                {
                                    // Held back rather than dropped: it is offered again on the
                                    // next round.
                                    showFrameReasonable = false;
                                    if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Warning, DateTime.Now, "Show2DThread: OnData: FrameIndex: " + nextFrame.FrameData.GetStamp().FrameIndex + " will be not shown!. Did not get the lock!");
                                }
                                else
                                {
                                    if (value != 0)
                                    {
                                        // Ticks are 100 ns, so _showFrameTimeMS * 10000 is the
                                        // hold time in ticks: 100 ms are 1,000,000 ticks. While a
                                        // frame is drawn the value is long.MaxValue and the
                                        // difference is negative, so the frame is held too.
                                        if (currTime - value < _showFrameTimeMS * 10000.0)
                                        {
                                            showFrameReasonable = false;
                                            if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                                                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Warning, DateTime.Now, "Show2DThread: OnData: FrameIndex: " + nextFrame.FrameData.GetStamp().FrameIndex + " will be not shown!. View time of the last processed frame is too short!");
                                        }
                                    }
                                }
                            }

                            //
                            //
                            if (showFrameReasonable)
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "Show2DThread: OnData: Send FrameIndex: " + nextFrame.FrameData.GetStamp().FrameIndex);
                                // May still drop the frame if another one is waiting for the UI
                                // thread.
                                ProcessFrameDataExternal(nextFrame);
                            }
                            else
                                lastFrame = nextFrame;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // An exception ends the loop and the thread; frames are then no longer shown.
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show2DThread: OnData: Exception: " + ee.Message + " || " + ee.ToString());
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_lockMessage);
            }
        }
        #endregion


    }
}
