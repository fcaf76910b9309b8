using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using GoHMI;
using GoHMI.MyFrameData;
using GoHMI.MyVisualizerOutput;
using GoHMI.MessageHandler_Data;

namespace GoHMI
{
  public class GoHMI_Show3D: UserControl
  {
    /// <summary>
    /// States of the control's state machine. Values from 10 upwards are the resting states; the
    /// lower values run once, in order, at start-up.
    /// </summary>
    private enum AppState3D
    {
      AS_Undefined = -1,
      AS_OnInit = 0,
      AS_AddWindow = 1,
      AS_WaitForOutputConfig = 2,
      // Idle states
      AS_Idle = 10,
      AS_OnAddingData = 20,
      AS_OnChangeAdditionalVisualization = 21,
      AS_OnClearVisualizer = 22
    }

    /// <summary>
    /// One input slot of a displayed element, fed by one feature, one surface or one to three
    /// measurements. ValueList and ValueSet always have the same length, one flag per value.
    /// </summary>
    private class SingleItem3D
    {
      public ElementType3D ElementType = ElementType3D.et_Empty;
      public int ID;
      public int ID2;
      public int ID3;
      public List<double> ValueList = null;
      public List<bool> ValueSet = null;

      /// <summary>
      /// ID fields stay -1 until an Add* method assigns a source; a slot with no source keeps empty
      /// lists.
      /// </summary>
      public SingleItem3D ()
      {
        ElementType = ElementType3D.et_Empty;
        ID = -1;
        ID2 = -1;
        ID3 = -1;
        ValueList = new List<double>();
        ValueSet = new List<bool>();
      }

      ~SingleItem3D ()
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
      /// Resets the values for a new frame but keeps the slot layout. Used between frames of the
      /// same configuration.
      /// </summary>
      public void ClearValues ()
      {
        for (int i = 0; i < ValueList.Count (); i++)
          ValueList[i] = double.NaN;
        for (int i = 0; i < ValueSet.Count (); i++)
          ValueSet[i] = false;
      }

      /// <summary>
      /// Empties the slot completely, including its layout. Used when the configuration changes.
      /// </summary>
      public void ClearAll ()
      {
        ElementType = ElementType3D.et_Empty;
        ID = -1;
        ID2 = -1;
        ID3 = -1;
        ValueList.Clear();
        ValueSet.Clear();
      }

      /// <summary>
      /// True when every value has arrived in the current frame. A slot whose source ID was
      /// negative has no flags, so it counts as set at once.
      /// </summary>
      public Boolean IsAllSet ()
      {
        Boolean bRes = true;
        for (int i = 0; i < ValueSet.Count (); i++)
        {
          if (!ValueSet[i])
          {
            bRes = false;
            break;
          }
        }
        return bRes;
      }
    }

    /// <summary>
    /// All input slots of one configured output element. The order of Items is fixed by
    /// GetOutputConfigItem, and ProcessFrameData reads the slots back by position. Both places must
    /// change together.
    /// </summary>
    private class ElementData3D
    {
      public int FrameIndex = -1;
      public Boolean Visualized = false;

      public List<SingleItem3D> Items = null;

      public ElementData3D ()
      {
        FrameIndex = -1;
        Visualized = false;
        Items = new List<SingleItem3D>();
      }

      ~ElementData3D ()
      {
        if (Items != null)
        {
          for (int i = 0; i < Items.Count (); i++)
          {
            Items[i].ClearAll();
            Items[i] = null;
          }
          Items.Clear();
        }
        Items = null;
      }

      public void ClearValues ()
      {
        Visualized = false;
        for (int i = 0; i < Items.Count (); i++)
          Items[i].ClearValues();
      }

      public void ClearAll ()
      {
        FrameIndex = -1;
        Visualized = false;
        for (int i = 0; i < Items.Count (); i++)
        {
          Items[i].ClearAll();
          Items[i] = null;
        }
        Items.Clear();
      }

      /// <summary>
      /// An element with no slots is never drawn, even though an empty slot list would otherwise
      /// pass the loop.
      /// </summary>
      public Boolean IsAllSet ()
      {
        if (Items.Count () < 1)
          return false;
        Boolean bRes = true;
        for (int i = 0; i < Items.Count (); i++)
        {
          if (!Items[i].IsAllSet())
          {
            bRes = false;
            break;
          }
        }
        return bRes;
      }

      /// <summary>
      /// Adds the height slot and, only when both IDs are valid, a second slot for the intensity. A
      /// negative SurfaceID leaves a slot that counts as set.
      /// </summary>
      public void AddRawDataSurface (int SurfaceID, int IntensityID)
      {
        int index = this.Items.Count ();
        this.Items.Add (new SingleItem3D());
        this.Items[index].ElementType = ElementType3D.et_RawSurface;
        if (SurfaceID > -1)
        {
          this.Items[index].ID = SurfaceID;
          this.Items[index].ValueSet.Add (false);
          if (IntensityID > -1)
          {
            index = this.Items.Count ();
            this.Items.Add (new SingleItem3D());
            this.Items[index].ElementType = ElementType3D.et_RawSurfaceIntensity;
            this.Items[index].ID = IntensityID;
            this.Items[index].ValueSet.Add (false);
          }
        }
      }

      public void AddToolDataSurface (int ToolDataID)
      {
        int index = this.Items.Count ();
        this.Items.Add (new SingleItem3D());
        this.Items[index].ElementType = ElementType3D.et_ToolDataSurface;
        if (ToolDataID > -1)
        {
          this.Items[index].ID = ToolDataID;
          this.Items[index].ValueSet.Add (false);
        }
      }

      public void AddPointFeature (int FeatureID)
      {
        int index = this.Items.Count ();
        this.Items.Add (new SingleItem3D());
        this.Items[index].ElementType = ElementType3D.et_PointFeature;
        if (FeatureID > -1)
        {
          this.Items[index].ID = FeatureID;
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
        }
      }

      /// <summary>
      /// A single measurement value, such as a radius, height, distance or angle.
      /// </summary>
      public void Add1Meas (int MeasID)
      {
        int index = this.Items.Count ();
        this.Items.Add (new SingleItem3D());
        this.Items[index].ElementType = ElementType3D.et_Measurement;
        if (MeasID > -1)
        {
          this.Items[index].ID = MeasID;
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueSet.Add (false);
        }
      }

      /// <summary>
      /// Three measurements forming one vector. The slot only gets values when all three IDs are
      /// valid.
      /// </summary>
      public void Add3Meas (int XMeasID, int YMeasID, int ZMeasID)
      {
        int index = this.Items.Count ();
        this.Items.Add (new SingleItem3D());
        this.Items[index].ElementType = ElementType3D.et_Measurement3;
        if (XMeasID > -1 && YMeasID > -1 && ZMeasID > -1)
        {
          this.Items[index].ID = XMeasID;
          this.Items[index].ID2 = YMeasID;
          this.Items[index].ID3 = ZMeasID;
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
        }
      }

      /// <summary>
      /// Layout: [0..2] point, [3..5] direction.
      /// </summary>
      public void AddLineFeature (int FeatureID)
      {
        int index = this.Items.Count ();
        this.Items.Add (new SingleItem3D());
        this.Items[index].ElementType = ElementType3D.et_LineFeature;
        if (FeatureID > -1)
        {
          this.Items[index].ID = FeatureID;
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
        }
      }

      /// <summary>
      /// Layout: [0..2] centre, [3] radius, [4..6] normal.
      /// </summary>
      public void AddCircleFeature (int FeatureID)
      {
        int index = this.Items.Count ();
        this.Items.Add (new SingleItem3D());
        this.Items[index].ElementType = ElementType3D.et_CircleFeature;
        if (FeatureID > -1)
        {
          this.Items[index].ID = FeatureID;
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
        }
      }

      /// <summary>
      /// Layout: [0] distance to origin, [1..3] normal.
      /// </summary>
      public void AddPlaneFeature (int FeatureID)
      {
        int index = this.Items.Count ();
        this.Items.Add (new SingleItem3D());
        this.Items[index].ElementType = ElementType3D.et_PlaneFeature;
        if (FeatureID > -1)
        {
          this.Items[index].ID = FeatureID;
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueList.Add (double.NaN);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
          this.Items[index].ValueSet.Add (false);
        }
      }

      /// <summary>
      /// Appends one slot per prism corner, in the same order as pointList. Corners with any other
      /// definition are skipped.
      /// </summary>
      public void AddPolygonPrism (List<GoHMI.MyVisualizerOutput.ElementPoint3D> pointList)
      {
        int index = this.Items.Count ();
        for (int i = 0; i < pointList.Count (); i++)
        {
          if (pointList[i].Definition == Types.ElementDefinitionMethod.edm_Point_Feat)
          {
            this.Items.Add (new SingleItem3D());
            this.Items[index].ElementType = ElementType3D.et_PointFeature;
            if (pointList[i].DataSource_PointFeatureID > -1)
            {
              this.Items[index].ID = pointList[i].DataSource_PointFeatureID;
              this.Items[index].ValueList.Add (double.NaN);
              this.Items[index].ValueList.Add (double.NaN);
              this.Items[index].ValueList.Add (double.NaN);
              this.Items[index].ValueSet.Add (false);
              this.Items[index].ValueSet.Add (false);
              this.Items[index].ValueSet.Add (false);
            }
            index++;
          }
          else if (pointList[i].Definition == Types.ElementDefinitionMethod.edm_Point_Meas)
          {
            this.Items.Add (new SingleItem3D());
            this.Items[index].ElementType = ElementType3D.et_Measurement3;
            if (pointList[i].DataSource_XMeasID > -1
             && pointList[i].DataSource_YMeasID > -1
             && pointList[i].DataSource_ZMeasID > -1)
            {
              this.Items[index].ID = pointList[i].DataSource_XMeasID;
              this.Items[index].ID2 = pointList[i].DataSource_YMeasID;
              this.Items[index].ID3 = pointList[i].DataSource_ZMeasID;
              this.Items[index].ValueList.Add (double.NaN);
              this.Items[index].ValueList.Add (double.NaN);
              this.Items[index].ValueList.Add (double.NaN);
              this.Items[index].ValueSet.Add (false);
              this.Items[index].ValueSet.Add (false);
              this.Items[index].ValueSet.Add (false);
            }
            index++;
          }
        }
      }

      public Boolean SetSurfaceRawDataID (int ID)
      {
        Boolean bRes = false;
        // Check raw surface
        for (int i = 0; i < this.Items.Count; i++)
        {
          if (this.Items[i].ElementType == ElementType3D.et_RawSurface)
          {
            if (this.Items[i].ID == ID)
            {
              this.Items[i].ValueSet[0] = true;
              bRes = true;
            }
          }
        }
        return bRes;
      }

      public Boolean SetSurfaceIntensityRawDataID (int ID)
      {
        Boolean bRes = false;
        // Check raw intensity surface
        for (int i = 0; i < this.Items.Count; i++)
        {
          if (this.Items[i].ElementType == ElementType3D.et_RawSurfaceIntensity)
          {
            if (this.Items[i].ID == ID)
            {
              this.Items[i].ValueSet[0] = true;
              bRes = true;
            }
          }
        }
        return bRes;
      }

      public Boolean SetSurfaceToolDataID (int ID)
      {
        Boolean bRes = false;
        // Check tooldata surface
        for (int i = 0; i < this.Items.Count; i++)
        {
          if (this.Items[i].ElementType == ElementType3D.et_ToolDataSurface)
          {
            if (this.Items[i].ID == ID)
            {
              this.Items[i].ValueSet[0] = true;
              bRes = true;
            }
          }
        }
        return bRes;
      }

      /// <summary>
      /// A measurement ID can feed several slots and several axes at once, so the loop does not
      /// stop at the first match. Returns true if any slot took the value.
      /// </summary>
      public Boolean SetMeasurement (int ID, double value)
      {
        Boolean bRes = false;
        for (int i = 0; i < this.Items.Count; i++)
        {
          if (this.Items[i].ElementType == ElementType3D.et_Measurement)
          {
            if (this.Items[i].ID == ID)
            {
              this.Items[i].ValueList[0] = value;
              this.Items[i].ValueSet[0] = true;
              bRes = true;
            }
          }
          else if (this.Items[i].ElementType == ElementType3D.et_Measurement3)
          {
            if (this.Items[i].ID == ID)
            {
              this.Items[i].ValueList[0] = value;
              this.Items[i].ValueSet[0] = true;
              bRes = true;
            }
            if (this.Items[i].ID2 == ID)
            {
              this.Items[i].ValueList[1] = value;
              this.Items[i].ValueSet[1] = true;
              bRes = true;
            }
            if (this.Items[i].ID3 == ID)
            {
              this.Items[i].ValueList[2] = value;
              this.Items[i].ValueSet[2] = true;
              bRes = true;
            }
          }
        }
        return bRes;
      }

      /// <summary>
      /// Every point slot with this ID is filled, so several elements can share one feature.
      /// </summary>
      public Boolean SetPointFeature (int ID, double x, double y, double z)
      {
        Boolean bRes = false;
        for (int i = 0; i < this.Items.Count; i++)
        {
          if (this.Items[i].ElementType == ElementType3D.et_PointFeature)
          {
            if (this.Items[i].ID == ID)
            {
              this.Items[i].ValueList[0] = x;
              this.Items[i].ValueSet[0] = true;
              this.Items[i].ValueList[1] = y;
              this.Items[i].ValueSet[1] = true;
              this.Items[i].ValueList[2] = z;
              this.Items[i].ValueSet[2] = true;
              bRes = true;
            }
          }
        }
        return bRes;
      }

      public Boolean SetLineFeature (int ID, double x, double y, double z, double dirx, double diry, double dirz)
      {
        Boolean bRes = false;
        for (int i = 0; i < this.Items.Count; i++)
        {
          if (this.Items[i].ElementType == ElementType3D.et_LineFeature)
          {
            if (this.Items[i].ID == ID)
            {
              this.Items[i].ValueList[0] = x;
              this.Items[i].ValueSet[0] = true;
              this.Items[i].ValueList[1] = y;
              this.Items[i].ValueSet[1] = true;
              this.Items[i].ValueList[2] = z;
              this.Items[i].ValueSet[2] = true;
              this.Items[i].ValueList[3] = dirx;
              this.Items[i].ValueSet[3] = true;
              this.Items[i].ValueList[4] = diry;
              this.Items[i].ValueSet[4] = true;
              this.Items[i].ValueList[5] = dirz;
              this.Items[i].ValueSet[5] = true;
              bRes = true;
            }
          }
        }
        return bRes;
      }

      public Boolean SetPlaneFeature (int ID, double dist, double normalx, double normaly, double normalz)
      {
        Boolean bRes = false;
        for (int i = 0; i < this.Items.Count; i++)
        {
          if (this.Items[i].ElementType == ElementType3D.et_PlaneFeature)
          {
            if (this.Items[i].ID == ID)
            {
              this.Items[i].ValueList[0] = dist;
              this.Items[i].ValueSet[0] = true;
              this.Items[i].ValueList[1] = normalx;
              this.Items[i].ValueSet[1] = true;
              this.Items[i].ValueList[2] = normaly;
              this.Items[i].ValueSet[2] = true;
              this.Items[i].ValueList[3] = normalz;
              this.Items[i].ValueSet[3] = true;
              bRes = true;
            }
          }
        }
        return bRes;
      }

      public Boolean SetCircleFeature (int ID, double x, double y, double z, double radius, double normalx, double normaly, double normalz)
      {
        Boolean bRes = false;
        for (int i = 0; i < this.Items.Count; i++)
        {
          if (this.Items[i].ElementType == ElementType3D.et_CircleFeature)
          {
            if (this.Items[i].ID == ID)
            {
              this.Items[i].ValueList[0] = x;
              this.Items[i].ValueSet[0] = true;
              this.Items[i].ValueList[1] = y;
              this.Items[i].ValueSet[1] = true;
              this.Items[i].ValueList[2] = z;
              this.Items[i].ValueSet[2] = true;
              this.Items[i].ValueList[3] = radius;
              this.Items[i].ValueSet[3] = true;
              this.Items[i].ValueList[4] = normalx;
              this.Items[i].ValueSet[4] = true;
              this.Items[i].ValueList[5] = normaly;
              this.Items[i].ValueSet[5] = true;
              this.Items[i].ValueList[6] = normalz;
              this.Items[i].ValueSet[6] = true;
              bRes = true;
            }
          }
        }
        return bRes;
      }
    }

    /// <summary>
    /// -1 and "" mean that no configuration is active yet.
    /// </summary>
    public int SensorID
    {
      get { if (_outputConfig != null) return _outputConfig.Serial; return -1; }
    }

    public string JobName
    {
      get { if (_outputConfig != null) return _outputConfig.JobName; return ""; }
    }

    public GoHMI.MyVisualizerOutput.GraphicalOutputConfig OutputConfig
    {
      get { return _outputConfig; }
    }

    public long CurrFrameIndex
    {
      get { return _currFrameIndex; }
    }

    /// <summary>
    /// Holds state requests that arrive while a non-idle state runs. Set_State replays them one at
    /// a time.
    /// </summary>
    AppState3D App_State;
    AppState3D LastApp_State;
    Queue<AppState3D> AppStateQueue;

    private MessageHandler _messageHandler = MessageHandler.Instance;
    private MessageHandler.RequestSensorParam_EventHandler OnRequestActiveArea = null;

    /// <summary>
    /// These queues are filled on the message-handler thread and emptied by Show3D_ThreadProc. Both
    /// sides go through _lockMessage.
    /// </summary>
    private Queue<FrameData_MessageInfo> queueBufferedMessage_FrameData = null;
    private Queue<int> queueBufferedMessage_StartSensor = null;
    private Queue<DoubleList_EventArgs> queueBufferedMessage_GetActiveArea = null;
    private Object _lockMessage = null;
    /// <summary>
    /// Guards the visualizer element lists and the native element calls between the worker thread
    /// and the UI thread.
    /// </summary>
    private Object _lockAddVTKData = null;

    private Thread _processMessagesThread = null;

    /// <summary>
    /// Minimum time, in ms, between two displayed frames. Frames arriving faster than this are not
    /// shown.
    /// </summary>
    private int _showFrameTimeMS = 200;
    private Object _syncLockTimeFrameProcessed = null;
    /// <summary>
    /// In DateTime ticks (100 ns). 0 means no frame is pending and the last one has been processed.
    /// </summary>
    private Int64 _lastTimeFrameProcessed = 0;

    private GoHMI.MyVisualizerOutput.GraphicalOutputConfig _outputConfig = null;
    private GoHMI.MyVisualizerOutput.GraphicalOutputConfig _outputConfigTemp = null;

    /// <summary>
    /// _elemVTK_IDs, _elementTypes and _currFrameData are parallel lists with one entry per
    /// configured element, indexed like _outputConfig.GetElement(i). -1 in _elemVTK_IDs means the
    /// element has not been created in the visualizer yet.
    /// </summary>
    private List<int> _elemVTK_IDs = null;
    private List<Defines_GoVis.GoVis_ElementType> _elementTypes = null;
    private List<ElementData3D> _currFrameData = null;

    private int _visualizerWinID = -1;
    private Int64 _currFrameIndex = -1;

    /// <summary>
    /// Running Z range over all surfaces, in world units. The constructor and ClearVisualizedFrame
    /// set it to 1e+11 / -1e+11, so the first real value replaces both ends.
    /// </summary>
    private double GlobalMinZ;
    private double GlobalMaxZ;
    /// <summary>
    /// Counted in State_SetOutputConfig. The global Z range is only tracked when there are two or
    /// more surfaces.
    /// </summary>
    private int ValidSurfaceCount;

    /// <summary>
    /// The bounds currently drawn as the labelled cube. Only valid while workSpaceSet is true.
    /// </summary>
    private Boolean workSpaceSet;
    private double workSpace_XMin;
    private double workSpace_XMax;
    private double workSpace_YMin;
    private double workSpace_YMax;
    private double workSpace_ZMin;
    private double workSpace_ZMax;

    /// <summary>
    /// Last active area reported by a sensor. _lastSerial_GocatorArea is -1 when no valid area is
    /// known.
    /// </summary>
    private int _lastSerial_GocatorArea;
    private double lastActiveArea_XMin;
    private double lastActiveArea_XMax;
    private double lastActiveArea_YMin;
    private double lastActiveArea_YMax;
    private double lastActiveArea_ZMin;
    private double lastActiveArea_ZMax;

    /// <summary>
    /// 0 = height colour palette, 1 = intensity overlay, 2 = uniform colour palette.
    /// </summary>
    private int _surfacePalette = 0;
    private Boolean _showLabelledFrame = true;
    private Boolean _useStandardRepresentationForSurfaces = true;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Timer timer_RunState;
    private ToolStripContainer toolStripContainer1;
    private Panel panelView;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripMenuItem ToolStripMenuItem_ResetView;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel toolStripStatusLabelFrameIndex;
    private ToolStripMenuItem ToolStripMenuItem_ColorPalette;
    private ToolStripMenuItem ToolStripMenuItem_IntensityPalette;
    private ToolStripMenuItem ToolStripMenuItem_UniformColorPalette;
    private ToolStripMenuItem ToolStripMenuItem_ShowHideFrame;
    private ToolStripMenuItem ToolStripMenuItem_ShowHideZScale;
    private ToolStripMenuItem ToolStripMenuItemExtendedSurfaceRepresentation;

    /// <summary>
    /// Polled by the worker thread loop. Dispose sets it to ask the thread to finish.
    /// </summary>
    private Boolean Show3D_Finished;

    #region VTK defines

    /// <summary>
    /// Called from native code, so it uses the Cdecl convention.
    /// </summary>
    [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
    private delegate void ElementAddedCallback (int WindowID, int ElemID);

    [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
    private delegate void ElementDraggedCallback (int WindowID, int ElemID);

    private enum ElementType3D
    {
      et_Empty = -1,
      et_Measurement = 0,
      et_Measurement3 = 1,
      et_PointFeature = 2,
      et_LineFeature = 3,
      et_CircleFeature = 4,
      et_PlaneFeature = 5,
      et_RawSurface = 6,
      et_RawSurfaceIntensity = 7,
      et_RawProfile = 8,
      et_ToolDataSurface = 9,
      et_ToolDataProfile = 10
    }

    #endregion //VTK defines

    /// <summary>
    /// The designer constructor. The visualizer window itself is not created here but in the
    /// AS_AddWindow state, once the timer runs the state machine.
    /// </summary>
    public GoHMI_Show3D ()
    {
      this.Show3D_Finished = false;

      InitializeComponent ();

      App_State = AppState3D.AS_OnInit;
      AppStateQueue = new Queue<AppState3D> ();

      this._visualizerWinID = -1;

      // no output config
      _outputConfig = null;
      _outputConfigTemp = null;

      _elemVTK_IDs = new List<int>();
      _elementTypes = new List<Defines_GoVis.GoVis_ElementType>();
      _currFrameData = new List<ElementData3D>();

      _currFrameIndex = -1;
      _syncLockTimeFrameProcessed = new object ();
      _lastTimeFrameProcessed = 0;

      queueBufferedMessage_FrameData = new Queue<FrameData_MessageInfo>();
      queueBufferedMessage_StartSensor = new Queue<int>();
      queueBufferedMessage_GetActiveArea = new Queue<DoubleList_EventArgs>();
      this._lockAddVTKData = new object();
      this._lockMessage = new object ();

      // The thread is started before the message events are subscribed, so its queues must already
      // exist at this point. It is a foreground thread: it keeps the process alive until Dispose
      // sets Show3D_Finished.
      this._processMessagesThread = new Thread(new ThreadStart(Show3D_ThreadProc));
      this._processMessagesThread.Priority = ThreadPriority.Lowest;
      this._processMessagesThread.IsBackground = false;
      this._processMessagesThread.Start();

      // Used by SetLabelledFrame to ask the sensor for its active area. The answer comes back
      // through Notify_ActiveArea.
      this.OnRequestActiveArea += new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnRequestSensorActiveArea_Receive);
      // connect to messages
      this._messageHandler.OnData_Send += new MessageHandler.OnData_EventHandler (Notify_OnData_Frame);
      this._messageHandler.StartSensor_Send += new MessageHandler.SensorAction_EventHandler(Notify_OnStartSensor);
      this._messageHandler.StartSnapshot_Send += new MessageHandler.SensorAction_EventHandler(Notify_OnStartSnapshotSensor);
      this._messageHandler.GetSensorActiveArea_Send += new MessageHandler.SensorActiveArea_EventHandler(Notify_ActiveArea);

      // Reset some settings
      GlobalMinZ = 1e+11;
      GlobalMaxZ = -1e+11;
      ValidSurfaceCount = 0;
      workSpaceSet = false;
      workSpace_XMin = 0;
      workSpace_XMax = 0;
      workSpace_YMin = 0;
      workSpace_YMax = 0;
      workSpace_ZMin = 0;
      workSpace_ZMax = 0;
      _lastSerial_GocatorArea = -1;
      lastActiveArea_XMin = 0;
      lastActiveArea_XMax = 0;
      lastActiveArea_YMin = 0;
      lastActiveArea_YMax = 0;
      lastActiveArea_ZMin = 0;
      lastActiveArea_ZMax = 0;

      // Moves from AS_OnInit to AS_AddWindow and starts the 20 ms state timer.
      Set_State ();
    }

    /// <summary>
    /// Same set-up as the default constructor. The given configuration is only stored in
    /// _outputConfigTemp; the state machine applies it after the window exists.
    /// </summary>
    public GoHMI_Show3D (Control parent, DockStyle dockStyle, Point location, GoHMI.MyVisualizerOutput.GraphicalOutputConfig outputConfig)
    {
      this.Show3D_Finished = false;

      InitializeComponent();

      App_State = AppState3D.AS_OnInit;
      AppStateQueue = new Queue<AppState3D>();

      this._visualizerWinID = -1;

      // no output config
      _outputConfig = null;
      _outputConfigTemp = null;
      // A copy is kept, so later changes to the caller's object do not reach this control.
      if (outputConfig != null)
      {
        _outputConfigTemp = new GraphicalOutputConfig();
        _outputConfigTemp.AssignFrom(outputConfig);
      }

      _elemVTK_IDs = new List<int>();
      _elementTypes = new List<Defines_GoVis.GoVis_ElementType>();
      _currFrameData = new List<ElementData3D>();

      _currFrameIndex = -1;
      _syncLockTimeFrameProcessed = new object();
      _lastTimeFrameProcessed = 0;

      queueBufferedMessage_FrameData = new Queue<FrameData_MessageInfo>();
      queueBufferedMessage_StartSensor = new Queue<int>();
      queueBufferedMessage_GetActiveArea = new Queue<DoubleList_EventArgs>();
      this._lockAddVTKData = new object();
      this._lockMessage = new object();

      this._processMessagesThread = new Thread(new ThreadStart(Show3D_ThreadProc));
      this._processMessagesThread.Priority = ThreadPriority.Lowest;
      this._processMessagesThread.IsBackground = false;
      this._processMessagesThread.Start();

      this.OnRequestActiveArea += new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnRequestSensorActiveArea_Receive);
      // connect to messages
      this._messageHandler.OnData_Send += new MessageHandler.OnData_EventHandler(Notify_OnData_Frame);
      this._messageHandler.StartSensor_Send += new MessageHandler.SensorAction_EventHandler(Notify_OnStartSensor);
      this._messageHandler.StartSnapshot_Send += new MessageHandler.SensorAction_EventHandler(Notify_OnStartSnapshotSensor);
      this._messageHandler.GetSensorActiveArea_Send += new MessageHandler.SensorActiveArea_EventHandler(Notify_ActiveArea);

      // Reset some settings
      GlobalMinZ = 1e+11;
      GlobalMaxZ = -1e+11;
      ValidSurfaceCount = 0;
      workSpaceSet = false;
      workSpace_XMin = 0;
      workSpace_XMax = 0;
      workSpace_YMin = 0;
      workSpace_YMax = 0;
      workSpace_ZMin = 0;
      workSpace_ZMax = 0;
      _lastSerial_GocatorArea = -1;
      lastActiveArea_XMin = 0;
      lastActiveArea_XMax = 0;
      lastActiveArea_YMin = 0;
      lastActiveArea_YMax = 0;
      lastActiveArea_ZMin = 0;
      lastActiveArea_ZMax = 0;

      if (parent != null)
      {
        this.Parent = parent;
        if (dockStyle != DockStyle.None)
          this.Dock = dockStyle;
        else
        {
          // A negative coordinate keeps the current value on that axis. For example, (-1, 50)
          // moves only Y.
          if (location.X > -1 || location.Y > -1)
          {
            int x = (location.X > -1) ? location.X : this.Location.X;
            int y = (location.Y > -1) ? location.Y : this.Location.Y;
            this.Location = new Point(x, y); 
          }
        }
      }
      else
      {
        if (location.X > -1 || location.Y > -1)
        {
          int x = (location.X > -1) ? location.X : this.Location.X;
          int y = (location.Y > -1) ? location.Y : this.Location.Y;
          this.Location = new Point(x, y);
        }
      }

      Set_State ();    
    }

    private void GoHMI_Show3D_Load (object sender, EventArgs e)
    {      
    }

    protected override void Dispose (bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose ();
      }

      // try to close thread
      if (this._processMessagesThread != null && (this._processMessagesThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
      {
        // Set flag that thread is finished
        this.Show3D_Finished = true;

        // And wait 1000ms
        this._processMessagesThread.Join(1000);

        // try to abort the thread
        if ((this._processMessagesThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
        {
          this._processMessagesThread.Abort();
          this._processMessagesThread.Join(1000);
        }        
      }
      this._processMessagesThread = null;

      // Handlers are removed so that the message-handler singleton no longer calls into this
      // disposed control.
      OnRequestActiveArea -= _messageHandler.OnRequestSensorActiveArea_Receive;

      this._messageHandler.OnData_Send -= Notify_OnData_Frame;
      this._messageHandler.StartSensor_Send -= Notify_OnStartSensor;
      this._messageHandler.StartSnapshot_Send -= Notify_OnStartSnapshotSensor;
      this._messageHandler.GetSensorActiveArea_Send -= Notify_ActiveArea;

      this._lockAddVTKData = null;
      this._lockMessage = null;
      while (queueBufferedMessage_FrameData.Count () > 0)
      {
        FrameData_MessageInfo qFrame = queueBufferedMessage_FrameData.Dequeue();
        qFrame = null;
      }
      queueBufferedMessage_FrameData = null;
      while (queueBufferedMessage_StartSensor.Count () > 0)
      {
        int iSerial = queueBufferedMessage_StartSensor.Dequeue();
      }
      queueBufferedMessage_StartSensor = null;
      while (queueBufferedMessage_GetActiveArea.Count() > 0)
      {
        DoubleList_EventArgs qArea = queueBufferedMessage_GetActiveArea.Dequeue();
      }
      queueBufferedMessage_GetActiveArea = null;

      if (_outputConfig != null) _outputConfig.Clear ();
      _outputConfig = null;
      if (_outputConfigTemp != null) _outputConfigTemp.Clear ();
      _outputConfigTemp = null;

      if (_elemVTK_IDs != null) _elemVTK_IDs.Clear ();
      _elemVTK_IDs = null;
      if (_elementTypes != null) _elementTypes.Clear ();
      _elementTypes = null;
      if (_currFrameData != null)
      {
        for (int i = 0; i < _currFrameData.Count (); i++)
        {
          _currFrameData[i].ClearAll ();
          _currFrameData[i] = null;
        }
        _currFrameData.Clear ();
        _currFrameData = null;
      }
      _currFrameIndex = -1;

      this.AppStateQueue.Clear();
      this.AppStateQueue = null;

      // Releases the native window after its elements' IDs are dropped.
      Import_GoVis.GoVis_Window_Delete (_visualizerWinID);
      _visualizerWinID = -1;

      base.Dispose (disposing);
    }

    /// <summary>
    /// AS_WaitForOutputConfig counts as idle, so a new configuration or a clear can take over the
    /// state directly while the control still has no configuration.
    /// </summary>
    Boolean AppIsInIdleState ()
    {
      return (App_State == AppState3D.AS_Idle
           || App_State == AppState3D.AS_WaitForOutputConfig);
    }

    /// <summary>
    /// Runs one step of the state machine. It is called from the 20 ms timer, which stops itself on
    /// each tick. The timer is re-armed whenever the state changed or a queued request is taken.
    /// </summary>
    void Set_State ()
    {
      LastApp_State = App_State;

      // State machine changes
      switch (App_State)
      {
        case AppState3D.AS_OnInit:
          App_State = AppState3D.AS_AddWindow;
          break;
        // If the window cannot be created the state stays AS_AddWindow and the timer is not
        // re-armed, so nothing retries.
        case AppState3D.AS_AddWindow:
          {
            Boolean bRes = State_AddWindow();
            if (bRes)
            {
              this.SetPredefinedOrientation (Defines_GoVis.GoVis_PreDefined_Views.pre_XY_Pos);
              App_State = AppState3D.AS_WaitForOutputConfig;
            }
            else
            {
              if (Constants.MyLogLevel <= Types.LogLevel.Error)
                Loggers.Instance.GeneralLogInstance.AddMessageToLogView (Types.LogLevel.Error, DateTime.Now, "Show3D: Set_State: !!!!!!!! Reached a dead end !!!!!!!!");
            }
          }
          break;
        // Applies _outputConfigTemp. Without a configuration the control stays in the waiting
        // state, which still counts as idle.
        case AppState3D.AS_WaitForOutputConfig:
          State_SetOutputConfig ();
          if (_outputConfig == null)
            App_State = AppState3D.AS_WaitForOutputConfig;
          else
            App_State = AppState3D.AS_Idle;
          break;
        case AppState3D.AS_Idle:
          break;
        case AppState3D.AS_OnAddingData:
          break;
        case AppState3D.AS_OnChangeAdditionalVisualization:
          break;
        case AppState3D.AS_OnClearVisualizer:
          State_ClearVisualizer ();
          App_State = AppState3D.AS_Idle;
          break;
      }

      // Action change
      if (App_State != LastApp_State)
        this.timer_RunState.Enabled = true;
      else
      {
        if (AppStateQueue.Count > 0)
        {
          App_State = AppStateQueue.Dequeue();
          this.timer_RunState.Enabled = true;
        }
      }
    }

    /// <summary>
    /// Creates the native window inside panelView and sizes it to the whole panel. The window ID is
    /// written through the out parameter even on failure.
    /// </summary>
    Boolean State_AddWindow ()
    {
      int iRes = Import_GoVis.GoVis_Window_Create(this.panelView.Handle, (byte)1, 0, 0, panelView.Width, panelView.Height, out this._visualizerWinID);

      if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
      {
        Import_GoVis.GoVis_Window_Orientation_Show (_visualizerWinID, (byte)1);
        return true;
      }
      else
      {
        if (Constants.MyLogLevel <= Types.LogLevel.Error)
          Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: AddVisualizerWindow: Adding visualizer window failed with error code " + iRes.ToString ());
        return false;
      }
    }

    void SetPredefinedOrientation (Defines_GoVis.GoVis_PreDefined_Views Orientation)
    {
      Import_GoVis.GoVis_Window_Camera_SetPredefinedView (_visualizerWinID, ((int)Orientation));
    }

    void State_AddAdditionalVisualization ()
    {
      Import_GoVis.GoVis_Window_Orientation_Show (_visualizerWinID, (byte)1);
      Import_GoVis.GoVis_Window_PickCoordinates_Show (_visualizerWinID, (byte)1);
    }

    /// <summary>
    /// Can be called from any thread; the work is posted to the UI thread. If a state is already
    /// running, the clear is queued and runs after it.
    /// </summary>
    public void Clear ()
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke (new Action (
          delegate ()
        {
          if (this.AppIsInIdleState())
          {
            App_State = AppState3D.AS_OnClearVisualizer;
            this.timer_RunState.Enabled = true;
          }
          else
          {
            AppStateQueue.Enqueue(AppState3D.AS_OnClearVisualizer);
          }
        }));
      }
      else
      {
        if (this.AppIsInIdleState())
        {
          App_State = AppState3D.AS_OnClearVisualizer;
          this.timer_RunState.Enabled = true;
        }
        else
        {
          AppStateQueue.Enqueue(AppState3D.AS_OnClearVisualizer);
        }
      }
    }

    /// <summary>
    /// ScalarBar_Remove is called twice. Removing a bar that is not there is expected to be
    /// harmless for this call sequence.
    /// </summary>
    void State_RemoveAdditionalVisualization ()
    {
      Import_GoVis.GoVis_Window_Orientation_Show (_visualizerWinID, (byte)0);
      Import_GoVis.GoVis_Window_ScalarBar_Remove (_visualizerWinID);
      Import_GoVis.GoVis_Window_PickCoordinates_Show (_visualizerWinID, (byte)0);
      Import_GoVis.GoVis_Window_ScalarBar_Remove (_visualizerWinID);
    }

    /// <summary>
    /// The elements are created again by the next frame.
    /// </summary>
    void State_ClearVisualizer ()
    {
      Import_GoVis.GoVis_Element_RemoveAll (_visualizerWinID);
      for (int i = 0; i < _elemVTK_IDs.Count; i++)
        _elemVTK_IDs[i] = -1;
    }

    /// <summary>
    /// ClearOnlyFrameData = true keeps the visualizer elements and the slot layout and only resets
    /// values, so the next frame updates the existing elements. False removes every element and all
    /// per-element lists. ClearTime resets the pacing so the next frame is shown at once.
    /// </summary>
    void ClearVisualizedFrame (Boolean ClearOnlyFrameData, Boolean ClearTime)
    {
      toolStripStatusLabelFrameIndex.Text = "Frame: ----";

      if (ClearOnlyFrameData)
      {
        GlobalMinZ = 1e+11;
        GlobalMaxZ = -1e+11;

        if (ClearTime)
        {
          lock (_syncLockTimeFrameProcessed)
          {
            _lastTimeFrameProcessed = 0;
          }
        }

        if (_currFrameData != null)
        {
          for (int i = 0; i < _currFrameData.Count (); i++)
          {
            _currFrameData[i].ClearValues ();
          }
        }
      }
      else
      {
        Import_GoVis.GoVis_Element_RemoveAll (_visualizerWinID);

        GlobalMinZ = 1e+11;
        GlobalMaxZ = -1e+11;

        if (ClearTime)
        {
          lock (_syncLockTimeFrameProcessed)
          {
            _lastTimeFrameProcessed = 0;
          }
        }

        ValidSurfaceCount = 0;
        _elemVTK_IDs.Clear ();
        _elementTypes.Clear ();
        if (_currFrameData != null)
        {
          for (int i = 0; i < _currFrameData.Count (); i++)
          {
            _currFrameData[i].ClearAll ();
            _currFrameData[i] = null;
          }
          _currFrameData.Clear ();
        }
      }
    }

    /// <summary>
    /// Before the window exists there is nothing to resize.
    /// </summary>
    private void panelView_Resize (object sender, EventArgs e)
    {
      if (_visualizerWinID < 0) return;      
      Import_GoVis.GoVis_Window_UpdateSize (_visualizerWinID, 0, 0, this.panelView.Width, this.panelView.Height);
    }

    private void timer_RunState_Tick (object sender, EventArgs e)
    {
      this.timer_RunState.Enabled = false;
      Set_State ();
    }

    #region GraphicalOutputConfig

    /// <summary>
    /// Can be called from any thread. The new configuration is only stored here;
    /// State_SetOutputConfig applies it on the UI thread through the state machine. Passing null
    /// removes the current configuration when the state runs.
    /// </summary>
    public void SetOutputConfig (GoHMI.MyVisualizerOutput.GraphicalOutputConfig outputConfig)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke (new Action (
          delegate ()
        {
          lock (_lockAddVTKData)
          {
            // Store new config with lock, but do not update yet
            if (outputConfig == null)
            {
              if (_outputConfigTemp != null)
              {
                _outputConfigTemp.Clear ();
              }
              _outputConfigTemp = null;
            }
            else
            {
              if (_outputConfigTemp == null)
              {
                _outputConfigTemp = new GoHMI.MyVisualizerOutput.GraphicalOutputConfig ();
              }
              _outputConfigTemp.AssignFrom (outputConfig);
            }

            if (this.AppIsInIdleState())
            {
              App_State = AppState3D.AS_WaitForOutputConfig;
              this.timer_RunState.Enabled = true;
            }
            // During start-up the coming AS_WaitForOutputConfig step takes the configuration.
            else if (App_State != AppState3D.AS_OnInit && App_State != AppState3D.AS_AddWindow)
            {
              AppStateQueue.Enqueue(AppState3D.AS_WaitForOutputConfig);
            }
          }
        }));
      }
      else
      {
        lock (_lockAddVTKData)
        {
          // Store new config with lock, but do not update yet
          if (outputConfig == null)
          {
            if (_outputConfigTemp != null)
              _outputConfigTemp.Clear();
            _outputConfigTemp = null;
          }
          else
          {
            if (_outputConfigTemp == null)
              _outputConfigTemp = new GoHMI.MyVisualizerOutput.GraphicalOutputConfig();
            _outputConfigTemp.AssignFrom(outputConfig);
          }

          if (this.AppIsInIdleState())
          {
            App_State = AppState3D.AS_WaitForOutputConfig;
            this.timer_RunState.Enabled = true;
          }
          // During start-up the coming AS_WaitForOutputConfig step takes the configuration.
          else if (App_State != AppState3D.AS_OnInit && App_State != AppState3D.AS_AddWindow)
          {
            AppStateQueue.Enqueue(AppState3D.AS_WaitForOutputConfig);
          }
        }
      }
    }

    /// <summary>
    /// Swaps the pending configuration in and rebuilds all per-element data from it. A
    /// configuration that is not for 3D is dropped and the control keeps no configuration.
    /// </summary>
    Boolean State_SetOutputConfig ()
    {
      if (_outputConfigTemp == null)
      {
        if (_outputConfig != null)
          _outputConfig.Clear ();
        _outputConfig = null;

        ClearVisualizedFrame (false, true);
        State_RemoveAdditionalVisualization ();
      }
      else
      {
        if (_outputConfig == null)
          _outputConfig = new GoHMI.MyVisualizerOutput.GraphicalOutputConfig ();
        this._outputConfig.AssignFrom (_outputConfigTemp);
        _outputConfigTemp.Clear ();
        _outputConfigTemp = null;

        if (_outputConfig.VisualizerType != Types.VisType.vis_3D)
        {
          _outputConfig.Clear ();
          _outputConfig = null;

          if (Constants.MyLogLevel <= Types.LogLevel.Error)
            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: SetNewFrameConfig: Config is for 2D");

          return false;
        }
        else
        {
          // Clears the old elements first, so the parallel lists start empty before one entry per
          // configured element is appended below.
          ClearVisualizedFrame (false, true);
          State_AddAdditionalVisualization ();

          // The z-scale entry is hidden again, because the new surfaces do not exist yet. The
          // menu's DropDownOpening handler shows it again when there is exactly one surface.
          this.ToolStripMenuItem_ShowHideZScale.Visible = false;
          this.ToolStripMenuItem_ShowHideZScale.Checked = false;

          _showLabelledFrame = _outputConfig.labelledFrame.ShowLabelledFrame;
          this.ToolStripMenuItem_ShowHideFrame.Checked = _showLabelledFrame;
          SetLabelledFrame ();

          if (_outputConfig.ElementCount > 0)
          {
            for (int i = 0; i < _outputConfig.ElementCount; i++)
            {
              _elemVTK_IDs.Add (-1);
              _elementTypes.Add (Defines_GoVis.GoVis_ElementType.elem_Undefined);
              // An invalid or unknown element still gets an entry, with no slots, so list indices
              // keep matching the configuration indices. Such an entry never passes IsAllSet.
              ElementData3D e = GetOutputConfigItem (i);
              if (e.Items.Count () > 0)
              {
                if (e.Items[0].ElementType == ElementType3D.et_RawSurface
                 || e.Items[0].ElementType == ElementType3D.et_ToolDataSurface)
                  ValidSurfaceCount++;
              }
              _currFrameData.Add (e);
            }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Builds the slot layout for one configured element. The order of the Add* calls defines the
    /// Items indices that ProcessFrameData reads. For example, a circle by point, normal and radius
    /// gives Items[0] = centre, Items[1] = normal, Items[2] = radius.
    /// </summary>
    private ElementData3D GetOutputConfigItem (int elemIndex)
    {
      // Returns null for an out-of-range index or a missing configuration, and an ElementData3D
      // with no slots for an invalid or unsupported element.
      ElementData3D e = new ElementData3D();

      if (_outputConfig == null)
        return null;
      if (elemIndex < 0 || elemIndex >= _outputConfig.ElementCount)
        return null;

      GoHMI.MyVisualizerOutput.ElementBase elemB = _outputConfig.GetElement(elemIndex);
      if (elemB != null)
      {
        switch ((elemB).Type)
        {
          case Types.ElementType.elem_Surface3D:
            {
              GoHMI.MyVisualizerOutput.ElementSurface3D surface = (GoHMI.MyVisualizerOutput.ElementSurface3D)elemB;
              if (surface.IsValid ())
              {
                switch (surface.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Surface_RawData:
                    e.AddRawDataSurface (surface.DataSource_RawData, surface.DataSource_IntensityRawData);
                    break;
                  case Types.ElementDefinitionMethod.edm_Surface_ToolData:
                    e.AddToolDataSurface (surface.DataSource_ToolDataID);
                    break;
                }
              }
            }
            break;
          case Types.ElementType.elem_Point3D:
            {
              GoHMI.MyVisualizerOutput.ElementPoint3D point = (GoHMI.MyVisualizerOutput.ElementPoint3D)elemB;
              if (point.IsValid ())
              {
                switch (point.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Point_Feat:
                    e.AddPointFeature (point.DataSource_PointFeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Point_Meas:
                    e.Add3Meas (point.DataSource_XMeasID, point.DataSource_YMeasID, point.DataSource_ZMeasID);
                    break;
                }
              }
            }
            break;
          case Types.ElementType.elem_Line3D:
            {
              GoHMI.MyVisualizerOutput.ElementLine3D line = (GoHMI.MyVisualizerOutput.ElementLine3D)elemB;
              if (line.IsValid ())
              {
                switch (line.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Line3D_Feature:
                    e.AddLineFeature (line.DataSource_LineFeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat:
                    e.AddPointFeature (line.DataSource_Point1FeatureID);
                    e.AddPointFeature (line.DataSource_Point2FeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas:
                    e.AddPointFeature (line.DataSource_Point1FeatureID);
                    e.Add3Meas (line.DataSource_Point2XMeasID, line.DataSource_Point2YMeasID, line.DataSource_Point2ZMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat:
                    e.Add3Meas (line.DataSource_Point1XMeasID, line.DataSource_Point1YMeasID, line.DataSource_Point1ZMeasID);
                    e.AddPointFeature (line.DataSource_Point2FeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas:
                    e.Add3Meas (line.DataSource_Point1XMeasID, line.DataSource_Point1YMeasID, line.DataSource_Point1ZMeasID);
                    e.Add3Meas (line.DataSource_Point2XMeasID, line.DataSource_Point2YMeasID, line.DataSource_Point2ZMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas:
                    e.AddPointFeature (line.DataSource_Point1FeatureID);
                    e.Add3Meas (line.DataSource_DirectionXMeasID, line.DataSource_DirectionYMeasID, line.DataSource_DirectionZMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas:
                    e.Add3Meas (line.DataSource_Point1XMeasID, line.DataSource_Point1YMeasID, line.DataSource_Point1ZMeasID);
                    e.Add3Meas (line.DataSource_DirectionXMeasID, line.DataSource_DirectionYMeasID, line.DataSource_DirectionZMeasID);
                    break;
                }
              }
            }
            break;
          case Types.ElementType.elem_Circle3D:
            {
              GoHMI.MyVisualizerOutput.ElementCircle3D circle = (GoHMI.MyVisualizerOutput.ElementCircle3D)elemB;
              if (circle.IsValid ())
              {
                switch (circle.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Circle3D_Feature:
                    e.AddCircleFeature (circle.DataSource_CircleFeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas:
                    e.AddPointFeature (circle.DataSource_CenterPointFeatureID);
                    e.Add3Meas (circle.DataSource_NormalDirectionXMeasID, circle.DataSource_NormalDirectionYMeasID, circle.DataSource_NormalDirectionZMeasID);
                    e.Add1Meas (circle.DataSource_RadiusMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas:
                    e.Add3Meas (circle.DataSource_CenterPointXMeasID, circle.DataSource_CenterPointYMeasID, circle.DataSource_CenterPointZMeasID);
                    e.Add3Meas (circle.DataSource_NormalDirectionXMeasID, circle.DataSource_NormalDirectionYMeasID, circle.DataSource_NormalDirectionZMeasID);
                    e.Add1Meas (circle.DataSource_RadiusMeasID);
                    break;
                }
              }
            }
            break;
          case Types.ElementType.elem_Plane3D:
            {
              GoHMI.MyVisualizerOutput.ElementPlane3D plane = (GoHMI.MyVisualizerOutput.ElementPlane3D)elemB;
              if (plane.IsValid ())
              {
                switch (plane.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Plane_Feature:
                    e.AddPlaneFeature (plane.DataSource_PlaneFeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas:
                    e.Add1Meas (plane.DataSource_DistanceMeasID);
                    e.Add3Meas (plane.DataSource_NormalDirectionXMeasID, plane.DataSource_NormalDirectionYMeasID, plane.DataSource_NormalDirectionZMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas:
                    e.AddPointFeature (plane.DataSource_Point1FeatureID);
                    e.Add3Meas (plane.DataSource_NormalDirectionXMeasID, plane.DataSource_NormalDirectionYMeasID, plane.DataSource_NormalDirectionZMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas:
                    e.Add3Meas (plane.DataSource_Point1XMeasID, plane.DataSource_Point1YMeasID, plane.DataSource_Point1ZMeasID);
                    e.Add3Meas (plane.DataSource_NormalDirectionXMeasID, plane.DataSource_NormalDirectionYMeasID, plane.DataSource_NormalDirectionZMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat:
                    e.AddPointFeature (plane.DataSource_Point1FeatureID);
                    e.AddPointFeature (plane.DataSource_Point2FeatureID);
                    e.AddPointFeature (plane.DataSource_Point3FeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas:
                    e.AddPointFeature (plane.DataSource_Point1FeatureID);
                    e.AddPointFeature (plane.DataSource_Point2FeatureID);
                    e.Add3Meas (plane.DataSource_Point3XMeasID, plane.DataSource_Point3YMeasID, plane.DataSource_Point3ZMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat:
                    e.AddPointFeature (plane.DataSource_Point1FeatureID);
                    e.Add3Meas (plane.DataSource_Point2XMeasID, plane.DataSource_Point2YMeasID, plane.DataSource_Point2ZMeasID);
                    e.AddPointFeature (plane.DataSource_Point3FeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas:
                    // The slot order here is what ProcessFrameData reads.
                    e.AddPointFeature (plane.DataSource_Point1FeatureID);
                    e.Add3Meas (plane.DataSource_Point2XMeasID, plane.DataSource_Point2YMeasID, plane.DataSource_Point2ZMeasID);
                    e.Add3Meas (plane.DataSource_Point3XMeasID, plane.DataSource_Point3YMeasID, plane.DataSource_Point3ZMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat:
                    e.Add3Meas (plane.DataSource_Point1XMeasID, plane.DataSource_Point1YMeasID, plane.DataSource_Point1ZMeasID);
                    e.AddPointFeature (plane.DataSource_Point2FeatureID);
                    e.AddPointFeature (plane.DataSource_Point3FeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas:
                    e.Add3Meas (plane.DataSource_Point1XMeasID, plane.DataSource_Point1YMeasID, plane.DataSource_Point1ZMeasID);
                    e.AddPointFeature (plane.DataSource_Point2FeatureID);
                    e.Add3Meas (plane.DataSource_Point3XMeasID, plane.DataSource_Point3YMeasID, plane.DataSource_Point3ZMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat:
                    e.Add3Meas (plane.DataSource_Point1XMeasID, plane.DataSource_Point1YMeasID, plane.DataSource_Point1ZMeasID);
                    e.Add3Meas (plane.DataSource_Point2XMeasID, plane.DataSource_Point2YMeasID, plane.DataSource_Point2ZMeasID);
                    e.AddPointFeature (plane.DataSource_Point3FeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas:
                    e.Add3Meas (plane.DataSource_Point1XMeasID, plane.DataSource_Point1YMeasID, plane.DataSource_Point1ZMeasID);
                    e.Add3Meas (plane.DataSource_Point2XMeasID, plane.DataSource_Point2YMeasID, plane.DataSource_Point2ZMeasID);
                    e.Add3Meas (plane.DataSource_Point3XMeasID, plane.DataSource_Point3YMeasID, plane.DataSource_Point3ZMeasID);
                    break;
                }
              }
            }
            break;
          case Types.ElementType.elem_Sphere3D:
            {
              GoHMI.MyVisualizerOutput.ElementSphere3D sphere = (GoHMI.MyVisualizerOutput.ElementSphere3D)elemB;
              if (sphere.IsValid ())
              {
                switch (sphere.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Sphere_Feature:
                    e.AddCircleFeature (sphere.DataSource_CircleFeatureID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Sphere_CenterFeat:
                    e.AddPointFeature (sphere.DataSource_CenterPointFeatureID);
                    e.Add1Meas (sphere.DataSource_RadiusMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Sphere_CenterMeas:
                    e.Add3Meas (sphere.DataSource_CenterPointXMeasID, sphere.DataSource_CenterPointYMeasID, sphere.DataSource_CenterPointZMeasID);
                    e.Add1Meas (sphere.DataSource_RadiusMeasID);
                    break;
                }
              }
            }
            break;
          case Types.ElementType.elem_Cube3D:
            {
              GoHMI.MyVisualizerOutput.ElementCube3D cube = (GoHMI.MyVisualizerOutput.ElementCube3D)elemB;
              if (cube.IsValid ())
              {
                switch (cube.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Cube_CenterFeat:
                    e.AddPointFeature (cube.DataSource_CenterPointFeatureID);
                    e.Add3Meas (cube.DataSource_SizeXMeasID, cube.DataSource_SizeYMeasID, cube.DataSource_SizeZMeasID);
                    // The angle slot is only added when an angle measurement is configured.
                    // ProcessFrameData uses angle 0 when the slot count is 2.
                    if (cube.DataSource_AngleZMeasID > -1)
                      e.Add1Meas (cube.DataSource_AngleZMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Cube_CenterMeas:
                    e.Add3Meas (cube.DataSource_CenterPointXMeasID, cube.DataSource_CenterPointYMeasID, cube.DataSource_CenterPointZMeasID);
                    e.Add3Meas (cube.DataSource_SizeXMeasID, cube.DataSource_SizeYMeasID, cube.DataSource_SizeZMeasID);
                    if (cube.DataSource_AngleZMeasID > -1)
                      e.Add1Meas (cube.DataSource_AngleZMeasID);
                    break;
                }
              }
            }
            break;
          case Types.ElementType.elem_Cylinder3D:
            {
              GoHMI.MyVisualizerOutput.ElementCylinder3D cyl = (GoHMI.MyVisualizerOutput.ElementCylinder3D)elemB;
              if (cyl.IsValid ())
              {
                switch (cyl.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat:
                    e.AddPointFeature (cyl.DataSource_BasePointFeatureID);
                    e.AddPointFeature (cyl.DataSource_TipPointFeatureID);
                    e.Add1Meas (cyl.DataSource_RadiusMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas:
                    e.AddPointFeature (cyl.DataSource_BasePointFeatureID);
                    e.Add3Meas (cyl.DataSource_TipPointXMeasID, cyl.DataSource_TipPointYMeasID, cyl.DataSource_TipPointZMeasID);
                    e.Add1Meas (cyl.DataSource_RadiusMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat:
                    e.Add3Meas (cyl.DataSource_BasePointXMeasID, cyl.DataSource_BasePointYMeasID, cyl.DataSource_BasePointZMeasID);
                    e.AddPointFeature (cyl.DataSource_TipPointFeatureID);
                    e.Add1Meas (cyl.DataSource_RadiusMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas:
                    e.Add3Meas (cyl.DataSource_BasePointXMeasID, cyl.DataSource_BasePointYMeasID, cyl.DataSource_BasePointZMeasID);
                    e.Add3Meas (cyl.DataSource_TipPointXMeasID, cyl.DataSource_TipPointYMeasID, cyl.DataSource_TipPointZMeasID);
                    e.Add1Meas (cyl.DataSource_RadiusMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas:
                    e.AddPointFeature (cyl.DataSource_CenterPointFeatureID);
                    e.Add3Meas (cyl.DataSource_AxisDirectionXMeasID, cyl.DataSource_AxisDirectionYMeasID, cyl.DataSource_AxisDirectionZMeasID);
                    e.Add1Meas (cyl.DataSource_RadiusMeasID);
                    e.Add1Meas (cyl.DataSource_HeightMeasID);
                    break;
                  case Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas:
                    e.Add3Meas (cyl.DataSource_CenterPointXMeasID, cyl.DataSource_CenterPointYMeasID, cyl.DataSource_CenterPointZMeasID);
                    e.Add3Meas (cyl.DataSource_AxisDirectionXMeasID, cyl.DataSource_AxisDirectionYMeasID, cyl.DataSource_AxisDirectionZMeasID);
                    e.Add1Meas (cyl.DataSource_RadiusMeasID);
                    e.Add1Meas (cyl.DataSource_HeightMeasID);
                    break;
                }
              }
            }
            break;
          case Types.ElementType.elem_PolygonPrism3D:
            {
              GoHMI.MyVisualizerOutput.ElementPolygonPrism3D poly = (GoHMI.MyVisualizerOutput.ElementPolygonPrism3D)elemB;
              if (poly.IsValid ())
              {
                switch (poly.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat:
                    // The height always takes Items[0]; the corners follow from Items[1] in point
                    // order.
                    e.Add1Meas (poly.DataSource_HeightMeasID);
                    for (int i = 0; i < poly.PointCount; i++)
                    {
                      ElementPoint3D p = poly.GetPoint(i);
                      e.AddPointFeature (p.DataSource_PointFeatureID);
                    }
                    break;
                  case Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsMeas:
                    e.Add1Meas (poly.DataSource_HeightMeasID);
                    for (int i = 0; i < poly.PointCount; i++)
                    {
                      ElementPoint3D p = poly.GetPoint(i);
                      e.Add3Meas (p.DataSource_XMeasID, p.DataSource_YMeasID, p.DataSource_ZMeasID);
                    }
                    break;
                  case Types.ElementDefinitionMethod.edm_PolygonPrism_Mixed:
                    e.Add1Meas (poly.DataSource_HeightMeasID);
                    for (int i = 0; i < poly.PointCount; i++)
                    {
                      ElementPoint3D p = poly.GetPoint(i);
                      if (p.Definition == Types.ElementDefinitionMethod.edm_Point_Feat)
                        e.AddPointFeature (p.DataSource_PointFeatureID);
                      else
                        e.Add3Meas (p.DataSource_XMeasID, p.DataSource_YMeasID, p.DataSource_ZMeasID);
                    }
                    break;
                }
              }
            }
            break;
        }
      }
      return e;
    }

    /// <summary>
    /// Takes the sensor's area as minimum plus size and stores it as min/max. For example, XMin -50
    /// and XSize 100 give X from -50 to 50. A size of zero or less in any direction clears the
    /// stored area.
    /// </summary>
    private void NewActiveArea (int Serial, double XMin, double XSize, double YMin, double YSize, double ZMin, double ZSize)
    {
      double XMax = XMin + XSize;
      double YMax = YMin + YSize;
      double ZMax = ZMin + ZSize;

      if (_outputConfig != null)
      {
        if (_outputConfig.Serial == Serial && XSize > 0 && YSize > 0 && ZSize > 0)
        {
          _lastSerial_GocatorArea = Serial;
          lastActiveArea_XMin = XMin;
          lastActiveArea_XMax = XMax;
          lastActiveArea_YMin = YMin;
          lastActiveArea_YMax = YMax;
          lastActiveArea_ZMin = ZMin;
          lastActiveArea_ZMax = ZMax;
        }
        else
        {
          _lastSerial_GocatorArea = -1;
          lastActiveArea_XMin = 0;
          lastActiveArea_XMax = 0;
          lastActiveArea_YMin = 0;
          lastActiveArea_YMax = 0;
          lastActiveArea_ZMin = 0;
          lastActiveArea_ZMax = 0;
          return;
        }

        // The cube is only redrawn when some bound moved by more than 1e-06. This avoids
        // rebuilding it for identical repeated reports.
        if (_showLabelledFrame)
        {
          if (_outputConfig.labelledFrame.RangeType == Types.LabelledFrameType.lft_Gocator)
          {
            if (workSpaceSet)
            {
              if (lastActiveArea_XMin < workSpace_XMin-1e-06
               || workSpace_XMin+1e-06 < lastActiveArea_XMin
               || lastActiveArea_XMax < workSpace_XMax-1e-06
               || workSpace_XMax+1e-06 < lastActiveArea_XMax
               || lastActiveArea_YMin < workSpace_YMin-1e-06
               || workSpace_YMin+1e-06 < lastActiveArea_YMin
               || lastActiveArea_YMax < workSpace_YMax-1e-06
               || workSpace_YMax+1e-06 < lastActiveArea_YMax
               || lastActiveArea_ZMin < workSpace_ZMin-1e-06
               || workSpace_ZMin+1e-06 < lastActiveArea_ZMin
               || lastActiveArea_ZMax < workSpace_ZMax-1e-06
               || workSpace_ZMax+1e-06 < lastActiveArea_ZMax)
              {
                workSpace_XMin = lastActiveArea_XMin;
                workSpace_XMax = lastActiveArea_XMax;
                workSpace_YMin = lastActiveArea_YMin;
                workSpace_YMax = lastActiveArea_YMax;
                workSpace_ZMin = lastActiveArea_ZMin;
                workSpace_ZMax = lastActiveArea_ZMax;
                Import_GoVis.GoVis_Window_Cube_Add_Resize (_visualizerWinID, -1, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
                Import_GoVis.GoVis_Window_SetDrawSpace (_visualizerWinID, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
              }
            }
            else
            {
              workSpace_XMin = lastActiveArea_XMin;
              workSpace_XMax = lastActiveArea_XMax;
              workSpace_YMin = lastActiveArea_YMin;
              workSpace_YMax = lastActiveArea_YMax;
              workSpace_ZMin = lastActiveArea_ZMin;
              workSpace_ZMax = lastActiveArea_ZMax;
              Import_GoVis.GoVis_Window_Cube_Add_Resize (_visualizerWinID, -1, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
              Import_GoVis.GoVis_Window_SetDrawSpace (_visualizerWinID, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
              workSpaceSet = true;
            }
          }
        }
      }
      else
      {
        if (XSize > 0 && YSize > 0 && ZSize > 0)
        {
          _lastSerial_GocatorArea = Serial;
          lastActiveArea_XMin = XMin;
          lastActiveArea_XMax = XMax;
          lastActiveArea_YMin = YMin;
          lastActiveArea_YMax = YMax;
          lastActiveArea_ZMin = ZMin;
          lastActiveArea_ZMax = ZMax;
        }
        else
        {
          _lastSerial_GocatorArea = -1;
          lastActiveArea_XMin = 0;
          lastActiveArea_XMax = 0;
          lastActiveArea_YMin = 0;
          lastActiveArea_YMax = 0;
          lastActiveArea_ZMin = 0;
          lastActiveArea_ZMax = 0;
        }
      }
    }

    /// <summary>
    /// Draws, resizes or removes the labelled work-space cube according to the configuration.
    /// Native calls are only made when the bounds change by more than 1e-06, or when the cube is
    /// first shown.
    /// </summary>
    private void SetLabelledFrame ()
    {
      if (_showLabelledFrame)
      {
        if (_outputConfig.labelledFrame.RangeType == Types.LabelledFrameType.lft_Fixed)
        {
          if (workSpaceSet)
          {
            if (_outputConfig.labelledFrame.LabelledFrameFixedRangeXMin < workSpace_XMin-1e-06
             || workSpace_XMin+1e-06 < _outputConfig.labelledFrame.LabelledFrameFixedRangeXMin
             || _outputConfig.labelledFrame.LabelledFrameFixedRangeXMax < workSpace_XMax-1e-06
             || workSpace_XMax+1e-06 < _outputConfig.labelledFrame.LabelledFrameFixedRangeXMax
             || _outputConfig.labelledFrame.LabelledFrameFixedRangeYMin < workSpace_YMin-1e-06
             || workSpace_YMin+1e-06 < _outputConfig.labelledFrame.LabelledFrameFixedRangeYMin
             || _outputConfig.labelledFrame.LabelledFrameFixedRangeYMax < workSpace_YMax-1e-06
             || workSpace_YMax+1e-06 < _outputConfig.labelledFrame.LabelledFrameFixedRangeYMax
             || _outputConfig.labelledFrame.LabelledFrameFixedRangeZMin < workSpace_ZMin-1e-06
             || workSpace_ZMin+1e-06 < _outputConfig.labelledFrame.LabelledFrameFixedRangeZMin
             || _outputConfig.labelledFrame.LabelledFrameFixedRangeZMax < workSpace_ZMax-1e-06
             || workSpace_ZMax+1e-06 < _outputConfig.labelledFrame.LabelledFrameFixedRangeZMax)
            {
              workSpace_XMin = _outputConfig.labelledFrame.LabelledFrameFixedRangeXMin;
              workSpace_XMax = _outputConfig.labelledFrame.LabelledFrameFixedRangeXMax;
              workSpace_YMin = _outputConfig.labelledFrame.LabelledFrameFixedRangeYMin;
              workSpace_YMax = _outputConfig.labelledFrame.LabelledFrameFixedRangeYMax;
              workSpace_ZMin = _outputConfig.labelledFrame.LabelledFrameFixedRangeZMin;
              workSpace_ZMax = _outputConfig.labelledFrame.LabelledFrameFixedRangeZMax;
              Import_GoVis.GoVis_Window_Cube_Add_Resize (_visualizerWinID, -1, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
              Import_GoVis.GoVis_Window_SetDrawSpace (_visualizerWinID, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
            }
          }
          else
          {
            workSpace_XMin = _outputConfig.labelledFrame.LabelledFrameFixedRangeXMin;
            workSpace_XMax = _outputConfig.labelledFrame.LabelledFrameFixedRangeXMax;
            workSpace_YMin = _outputConfig.labelledFrame.LabelledFrameFixedRangeYMin;
            workSpace_YMax = _outputConfig.labelledFrame.LabelledFrameFixedRangeYMax;
            workSpace_ZMin = _outputConfig.labelledFrame.LabelledFrameFixedRangeZMin;
            workSpace_ZMax = _outputConfig.labelledFrame.LabelledFrameFixedRangeZMax;
            Import_GoVis.GoVis_Window_Cube_Add_Resize (_visualizerWinID, -1, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
            Import_GoVis.GoVis_Window_SetDrawSpace (_visualizerWinID, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
            workSpaceSet = true;
          }
        }
        else if (_outputConfig.labelledFrame.RangeType == Types.LabelledFrameType.lft_Gocator)
        {
          if (workSpaceSet)
          {
            // The stored area only applies if it came from the sensor of the current
            // configuration.
            if (_outputConfig.Serial == _lastSerial_GocatorArea)
            {
              if (lastActiveArea_XMin < workSpace_XMin-1e-06
               || workSpace_XMin+1e-06 < lastActiveArea_XMin
               || lastActiveArea_XMax < workSpace_XMax-1e-06
               || workSpace_XMax+1e-06 < lastActiveArea_XMax
               || lastActiveArea_YMin < workSpace_YMin-1e-06
               || workSpace_YMin+1e-06 < lastActiveArea_YMin
               || lastActiveArea_YMax < workSpace_YMax-1e-06
               || workSpace_YMax+1e-06 < lastActiveArea_YMax
               || lastActiveArea_ZMin < workSpace_ZMin-1e-06
               || workSpace_ZMin+1e-06 < lastActiveArea_ZMin
               || lastActiveArea_ZMax < workSpace_ZMax-1e-06
               || workSpace_ZMax+1e-06 < lastActiveArea_ZMax)
              {
                workSpace_XMin = lastActiveArea_XMin;
                workSpace_XMax = lastActiveArea_XMax;
                workSpace_YMin = lastActiveArea_YMin;
                workSpace_YMax = lastActiveArea_YMax;
                workSpace_ZMin = lastActiveArea_ZMin;
                workSpace_ZMax = lastActiveArea_ZMax;
                Import_GoVis.GoVis_Window_Cube_Add_Resize (_visualizerWinID, -1, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
                Import_GoVis.GoVis_Window_SetDrawSpace (_visualizerWinID, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
              }
            }
            else
            {
              workSpace_XMin = 0;
              workSpace_XMax = 0;
              workSpace_YMin = 0;
              workSpace_YMax = 0;
              workSpace_ZMin = 0;
              workSpace_ZMax = 0;
              workSpaceSet = false;
              _lastSerial_GocatorArea = -1;
              Import_GoVis.GoVis_Window_Cube_Remove (_visualizerWinID);
              if (OnRequestActiveArea != null)
                OnRequestActiveArea(this, new SensorParams_EventArgs (_outputConfig.Serial, Types.SensorParamRequestMessage_What.ActiveArea));
            }
          }
          else
          {
            if (_outputConfig.Serial == _lastSerial_GocatorArea)
            {
              workSpace_XMin = lastActiveArea_XMin;
              workSpace_XMax = lastActiveArea_XMax;
              workSpace_YMin = lastActiveArea_YMin;
              workSpace_YMax = lastActiveArea_YMax;
              workSpace_ZMin = lastActiveArea_ZMin;
              workSpace_ZMax = lastActiveArea_ZMax;
              Import_GoVis.GoVis_Window_Cube_Add_Resize (_visualizerWinID, -1, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
              Import_GoVis.GoVis_Window_SetDrawSpace (_visualizerWinID, workSpace_XMin, workSpace_XMax, workSpace_YMin, workSpace_YMax, workSpace_ZMin, workSpace_ZMax);
              workSpaceSet = true;
            }
            else
            {
              workSpace_XMin = 0;
              workSpace_XMax = 0;
              workSpace_YMin = 0;
              workSpace_YMax = 0;
              workSpace_ZMin = 0;
              workSpace_ZMax = 0;
              workSpaceSet = false;
              _lastSerial_GocatorArea = -1;
              Import_GoVis.GoVis_Window_Cube_Remove (_visualizerWinID);
              if (OnRequestActiveArea != null)
                OnRequestActiveArea(this, new SensorParams_EventArgs(_outputConfig.Serial, Types.SensorParamRequestMessage_What.ActiveArea));
            }
          }
        }
      }
      else
      {
        workSpace_XMin = 0;
        workSpace_XMax = 0;
        workSpace_YMin = 0;
        workSpace_YMax = 0;
        workSpace_ZMin = 0;
        workSpace_ZMax = 0;
        workSpaceSet = false;
        Import_GoVis.GoVis_Window_Cube_Remove (_visualizerWinID);
      }
    }

    #endregion //GraphicalOutputConfig

    #region MessageHandling
    /// <summary>
    /// Runs on the message-handler thread. It only enqueues the frame, so the sender is not blocked
    /// by drawing. The worker thread takes the frame from the queue.
    /// </summary>
    private void Notify_OnData_Frame (object sender, FrameData_EventArgs e)
    {
      bool gotLock = false;
      try
      {
        Monitor.Enter (_lockMessage, ref gotLock);

        if (gotLock)
        {
          // Add to queue, will be processed in another thread
          queueBufferedMessage_FrameData.Enqueue (new FrameData_MessageInfo(e.Serial, "", e.Data));
          if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            Loggers.Instance.GeneralLogInstance.AddMessageToLogView (Types.LogLevel.Debug, DateTime.Now, "Show3D: NewFrameData: Notify");
        }
      }
      finally
      {
        if (gotLock)
          Monitor.Exit (_lockMessage);
      }
    }

    private void Notify_OnStartSensor (object sender, SensorSerial_EventArgs e)
    {
      bool gotLock = false;
      try
      {
        Monitor.Enter(_lockMessage, ref gotLock);

        if (gotLock)
        {
          // Add to queue, will be processed in another thread
          queueBufferedMessage_StartSensor.Enqueue (e.Serial);
          if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            Loggers.Instance.GeneralLogInstance.AddMessageToLogView (Types.LogLevel.Debug, DateTime.Now, "Show3D: StartSensor: Notify");
        }
      }
      finally
      {
        if (gotLock)
          Monitor.Exit(_lockMessage);
      }
    }

    /// <summary>
    /// Snapshots share the start queue with normal starts; both reset the displayed frame data.
    /// </summary>
    private void Notify_OnStartSnapshotSensor (object sender, SensorSerial_EventArgs e)
    {
      bool gotLock = false;
      try
      {
        Monitor.Enter(_lockMessage, ref gotLock);

        if (gotLock)
        {
          // Add to queue, will be processed in another thread
          queueBufferedMessage_StartSensor.Enqueue(e.Serial);
          if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "Show3D: StartSnapShot: Notify");
        }
      }
      finally
      {
        if (gotLock)
          Monitor.Exit(_lockMessage);
      }
    }

    private void Notify_ActiveArea (object sender, DoubleList_EventArgs e)
    {
      bool gotLock = false;
      try
      {
        Monitor.Enter(_lockMessage, ref gotLock);

        if (gotLock)
        {
          // A new event args object is built from the values, so the queued message does not
          // depend on the sender's object.
          DoubleList_EventArgs msg = new DoubleList_EventArgs(e.Serial, e.GetValues ());

          queueBufferedMessage_GetActiveArea.Enqueue (msg);
          if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            Loggers.Instance.GeneralLogInstance.AddMessageToLogView (Types.LogLevel.Debug, DateTime.Now, "Show3D: NewActiveArea: Notify");
        }
      }
      finally
      {
        if (gotLock)
          Monitor.Exit(_lockMessage);
      }
    }

    /// <summary>
    /// A start of the configured sensor clears the values of the last frame but keeps the elements
    /// in the visualizer.
    /// </summary>
    private void ProcessSensorShouldStart (int serial)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke (new Action (
          delegate ()
        {
          if (OutputConfig != null)
          {
            if (serial == OutputConfig.Serial)
            {
              // Clear only frame data
              ClearVisualizedFrame (true, true);
            }
          }
        }));
      }
      else
      {
        if (OutputConfig != null)
        {
          if (serial == OutputConfig.Serial)
          {
            // Clear only frame data
            ClearVisualizedFrame (true, true);
          }
        }
      }
    }

    private void ProcessSensorNewActiveArea (int serial, double XMin, double XSize, double YMin, double YSize, double ZMin, double ZSize)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke (new Action (
          delegate ()
        {
          if (OutputConfig != null)
          {
            if (serial == OutputConfig.Serial)
            {
              NewActiveArea (serial, XMin, XSize, YMin, YSize, ZMin, ZSize);
            }
          }
        }));
      }
      else
      {
        if (OutputConfig != null)
        {
          if (serial == OutputConfig.Serial)
          {
            NewActiveArea (serial, XMin, XSize, YMin, YSize, ZMin, ZSize);
          }
        }
      }
    }

    /// <summary>
    /// Sets the pacing time to long.MaxValue before the work is posted, so the worker thread does
    /// not send another frame until ProcessFrameData ends the hold. With MaxValue, now - lastTime
    /// is negative and therefore below the limit.
    /// </summary>
    private void ProcessFrameDataExternal (FrameData_MessageInfo _frame)
    {
      _lastTimeFrameProcessed = long.MaxValue;
      if (this.InvokeRequired)
      {
        this.BeginInvoke (new Action (
          delegate ()
        {
          ProcessFrameData (_frame);   
        }));
      }
      else
      {
        ProcessFrameData (_frame);      
      }
    }

    /// <summary>
    /// Runs on the UI thread. It matches the frame's data to the configured slots by ID and then
    /// creates or updates each element whose slots are all set. Frames from another sensor are
    /// ignored.
    /// </summary>
    private void ProcessFrameData (FrameData_MessageInfo _frame)
    {
      // A frame that is not drawn ends the long.MaxValue hold here, so the next frame is sent at
      // once.
      if (_outputConfig == null)
      {
        _lastTimeFrameProcessed = 0;
        return;
      }
      if (_outputConfig.Serial != _frame.Serial)
      {
        _lastTimeFrameProcessed = 0;
        return;
      }

      _currFrameIndex = (long)_frame.FrameData.GetStamp ().FrameIndex;
      // FrameIndex is shown counting from 1.
      toolStripStatusLabelFrameIndex.Text = "Frame: " + (_currFrameIndex + 1).ToString ();

      Boolean bNewSurface = false;

      // Check uniform surfaces
      for (int k = 0; k < _frame.FrameData.UniformSurfaceCount; k++)
      {
        FrameUniformSurfaceData surface = _frame.FrameData.GetUniformSurface(k);

        // A surface is matched by its raw DataSource when it has one, and otherwise by its
        // ToolDataID.
        if (surface.DataSource != -1)
        {
          for (int i = 0; i < _currFrameData.Count (); i++)
          {
            Boolean bValueSet = false;

            // Check raw surface
            bValueSet = _currFrameData[i].SetSurfaceRawDataID (surface.DataSource);

            if (bValueSet)
            {
              Boolean zScaleUpdate = UpdateGlobalZMinMax (surface.GetData (), surface.ZScaling, surface.ZOffset);

              FrameSurfaceIntensity intensity = null;
              // The intensity that belongs to a surface is the one with the same DataSource.
              // Without one, the surface is drawn without intensity.
              for (int m = 0; m < _frame.FrameData.SurfaceIntensitiesCount; m++)
              {
                FrameSurfaceIntensity newIntens = _frame.FrameData.GetSurfaceIntensity(m);
                if (newIntens.DataSource == surface.DataSource)
                {
                  intensity = newIntens;
                  newIntens = null;
                  break;
                }
              }

              // A -1 here means that this call creates the element. The palette is then applied
              // once all surfaces are handled.
              int iAtBeginAll = _elemVTK_IDs[i];

              int newVtkElemID = _elemVTK_IDs[i];
              Boolean bRes = AddSetUniformSurface (ref newVtkElemID, surface, _outputConfig.GetElement(i).Transparency, intensity);
              if (bRes)
              {
                if (iAtBeginAll < 0)
                  bNewSurface = true;
                _elemVTK_IDs[i] = newVtkElemID;
                _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_UniformSurface;

                if (zScaleUpdate)
                  UpdateZScalingFromAllSurfaces ();
              }
            }
          }
        }
        else if (surface.ToolDataID > -1)
        {
          for (int i = 0; i < _currFrameData.Count (); i++)
          {
            Boolean bValueSet = false;

            // Check tool surface
            bValueSet = _currFrameData[i].SetSurfaceToolDataID (surface.ToolDataID);

            if (bValueSet)
            {
              Boolean zScaleUpdate = UpdateGlobalZMinMax (surface.GetData (), surface.ZScaling, surface.ZOffset);

              int iAtBeginAll = _elemVTK_IDs[i];

              int newVtkElemID = _elemVTK_IDs[i];
              Boolean bRes = AddSetUniformSurface (ref newVtkElemID, surface, _outputConfig.GetElement(i).Transparency, null);
              if (bRes)
              {
                if (iAtBeginAll < 0)
                  bNewSurface = true;
                _elemVTK_IDs[i] = newVtkElemID;
                _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_UniformSurface;

                if (zScaleUpdate)
                  UpdateZScalingFromAllSurfaces ();
              }
            }
          }
        }
      }

      // Check non uniform surfaces
      for (int k = 0; k < _frame.FrameData.NonUniformSurfaceCount; k++)
      {
        FrameNonUniformSurfaceData surface = _frame.FrameData.GetNonUniformSurface(k);

        if (surface.DataSource != -1)
        {
          for (int i = 0; i < _currFrameData.Count (); i++)
          {
            Boolean bValueSet = false;

            // Check raw surface
            bValueSet = _currFrameData[i].SetSurfaceRawDataID (surface.DataSource);

            if (bValueSet)
            {
              Boolean zScaleUpdate = UpdateGlobalZMinMax (surface.GetDataZ (), surface.ZScaling, surface.ZOffset);

              FrameSurfaceIntensity intensity = null;
              for (int m = 0; m < _frame.FrameData.SurfaceIntensitiesCount; m++)
              {
                FrameSurfaceIntensity newIntens = _frame.FrameData.GetSurfaceIntensity(m);
                if (newIntens.DataSource == surface.DataSource)
                {
                  intensity = newIntens;
                  newIntens = null;
                  break;
                }
              }

              int iAtBeginAll = _elemVTK_IDs[i];

              int newVtkElemID = _elemVTK_IDs[i];
              Boolean bRes = AddSetNonUniformSurface (ref newVtkElemID, surface, _outputConfig.GetElement(i).Transparency, intensity);
              if (bRes)
              {
                if (iAtBeginAll < 0)
                  bNewSurface = true;
                _elemVTK_IDs[i] = newVtkElemID;
                _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_NonUniformSurface;

                if (zScaleUpdate)
                  UpdateZScalingFromAllSurfaces ();
              }
            }
          }
        }
        else if (surface.ToolDataID > -1)
        {
          for (int i = 0; i < _currFrameData.Count (); i++)
          {
            Boolean bValueSet = false;

            // Check tool surface
            bValueSet = _currFrameData[i].SetSurfaceToolDataID (surface.ToolDataID);

            if (bValueSet)
            {
              Boolean zScaleUpdate = UpdateGlobalZMinMax (surface.GetDataZ (), surface.ZScaling, surface.ZOffset);

              int iAtBeginAll = _elemVTK_IDs[i];

              int newVtkElemID = _elemVTK_IDs[i];
              Boolean bRes = AddSetNonUniformSurface (ref newVtkElemID, surface, _outputConfig.GetElement(i).Transparency, null);
              if (bRes)
              {
                if (iAtBeginAll < 0)
                  bNewSurface = true;
                _elemVTK_IDs[i] = newVtkElemID;
                _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_NonUniformSurface;

                if (zScaleUpdate)
                  UpdateZScalingFromAllSurfaces ();
              }
            }
          }
        }
      }

      // New surface elements get the current palette. Surfaces that already exist keep theirs.
      if (bNewSurface)
        UpdateSurfacePalette();

      // Check measurements
      for (int k = 0; k < _frame.FrameData.MeasurementCount; k++)
      {
        FrameMeasurementData m = _frame.FrameData.GetMeasurement(k);

        for (int i = 0; i < _currFrameData.Count (); i++)
        {
          // A measurement with a non-zero decision code still marks its slot as set but stores
          // NaN. The element is then drawn hidden instead of being left out.
          if (m.DecisionCode == 0)
            _currFrameData[i].SetMeasurement (m.ID, m.Value);
          else
            _currFrameData[i].SetMeasurement (m.ID, double.NaN);
        }
      }

      // Check points
      for (int k = 0; k < _frame.FrameData.PointFeatureCount; k++)
      {
        FramePointFeatureData p = _frame.FrameData.GetPointFeature(k);

        for (int i = 0; i < _currFrameData.Count (); i++)
        {
          _currFrameData[i].SetPointFeature (p.ID, p.PointX, p.PointY, p.PointZ);
        }
      }

      // Check lines
      for (int k = 0; k < _frame.FrameData.LineFeatureCount; k++)
      {
        FrameLineFeatureData l = _frame.FrameData.GetLineFeature(k);

        for (int i = 0; i < _currFrameData.Count (); i++)
        {
          _currFrameData[i].SetLineFeature (l.ID, l.PointX, l.PointY, l.PointZ, l.DirectionX, l.DirectionY, l.DirectionZ);
        }
      }

      // Check planes
      for (int k = 0; k < _frame.FrameData.PlaneFeatureCount; k++)
      {
        FramePlaneFeatureData p = _frame.FrameData.GetPlaneFeature(k);

        for (int i = 0; i < _currFrameData.Count (); i++)
        {
          _currFrameData[i].SetPlaneFeature (p.ID, p.Distance, p.NormalX, p.NormalY, p.NormalZ);
        }
      }

      // Check circles
      for (int k = 0; k < _frame.FrameData.CircleFeatureCount; k++)
      {
        FrameCircleFeatureData c = _frame.FrameData.GetCircleFeature(k);

        for (int i = 0; i < _currFrameData.Count (); i++)
        {
          _currFrameData[i].SetCircleFeature (c.ID, c.CenterX, c.CenterY, c.CenterZ, c.Radius, c.NormalX, c.NormalY, c.NormalZ);
        }
      }

      // Check if elements are set
      for (int i = 0; i < _currFrameData.Count (); i++)
      {
        if (_currFrameData[i].IsAllSet())
        {
          switch (_outputConfig.GetElement(i).Type)
          {
            case Types.ElementType.elem_Point3D:
              {
                double pX;
                double pY;
                double pZ;

                GoHMI.MyVisualizerOutput.ElementPoint3D point = (GoHMI.MyVisualizerOutput.ElementPoint3D)_outputConfig.GetElement(i);
                switch (point.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Point_Feat:
                    pX = _currFrameData[i].Items[0].ValueList[0];
                    pY = _currFrameData[i].Items[0].ValueList[1];
                    pZ = _currFrameData[i].Items[0].ValueList[2];
                    break;
                  case Types.ElementDefinitionMethod.edm_Point_Meas:
                    pX = _currFrameData[i].Items[0].ValueList[0];
                    pY = _currFrameData[i].Items[0].ValueList[1];
                    pZ = _currFrameData[i].Items[0].ValueList[2];
                    break;
                  // Unknown definitions skip the element; it is not drawn in this frame.
                  default:
                    continue;
                }
                int newVtkElemID = _elemVTK_IDs[i];
                Boolean bRes = AddSetPoint(ref newVtkElemID, pX, pY, pZ, _outputConfig.GetElement(i).Transparency, _outputConfig.GetElement(i).Size, _outputConfig.GetElement(i).MyColor);
                if (bRes)
                {
                  _elemVTK_IDs[i] = newVtkElemID;
                  _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_Point;
                  _currFrameData[i].Visualized = true;
                }
              }
              break;
            case Types.ElementType.elem_Line3D:
              {
                double PX1 = double.NaN;
                double PY1 = double.NaN;
                double PZ1 = double.NaN;
                double PX2 = double.NaN;
                double PY2 = double.NaN;
                double PZ2 = double.NaN;
                double DX = double.NaN;
                double DY = double.NaN;
                double DZ = double.NaN;

                GoHMI.MyVisualizerOutput.ElementLine3D line = (GoHMI.MyVisualizerOutput.ElementLine3D)_outputConfig.GetElement(i);
                switch (line.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Line3D_Feature:
                    PX1 = _currFrameData[i].Items[0].ValueList[0];
                    PY1 = _currFrameData[i].Items[0].ValueList[1];
                    PZ1 = _currFrameData[i].Items[0].ValueList[2];
                    DX = _currFrameData[i].Items[0].ValueList[3];
                    DY = _currFrameData[i].Items[0].ValueList[4];
                    DZ = _currFrameData[i].Items[0].ValueList[5];
                    break;
                  case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat:
                  case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas:
                  case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat:
                  case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas:
                    PX1 = _currFrameData[i].Items[0].ValueList[0];
                    PY1 = _currFrameData[i].Items[0].ValueList[1];
                    PZ1 = _currFrameData[i].Items[0].ValueList[2];
                    PX2 = _currFrameData[i].Items[1].ValueList[0];
                    PY2 = _currFrameData[i].Items[1].ValueList[1];
                    PZ2 = _currFrameData[i].Items[1].ValueList[2];
                    break;
                  case Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas:
                  case Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas:
                    PX1 = _currFrameData[i].Items[0].ValueList[0];
                    PY1 = _currFrameData[i].Items[0].ValueList[1];
                    PZ1 = _currFrameData[i].Items[0].ValueList[2];
                    DX = _currFrameData[i].Items[1].ValueList[0];
                    DY = _currFrameData[i].Items[1].ValueList[1];
                    DZ = _currFrameData[i].Items[1].ValueList[2];
                    break;
                  default:
                    continue;
                }
                int newVtkElemID = _elemVTK_IDs[i];
                Boolean bRes = AddSetLine(ref newVtkElemID, PX1, PY1, PZ1, PX2, PY2, PZ2, DX, DY, DZ, _outputConfig.GetElement(i).Transparency, _outputConfig.GetElement(i).Size, _outputConfig.GetElement(i).MyColor);
                if (bRes)
                {
                  _elemVTK_IDs[i] = newVtkElemID;
                  _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_Line;
                  _currFrameData[i].Visualized = true;
                }
              }
              break;
            case Types.ElementType.elem_Circle3D:
              {
                double cX = double.NaN;
                double cY = double.NaN;
                double cZ = double.NaN;
                double cRad = double.NaN;
                double nX = double.NaN;
                double nY = double.NaN;
                double nZ = double.NaN;

                GoHMI.MyVisualizerOutput.ElementCircle3D circle = (GoHMI.MyVisualizerOutput.ElementCircle3D)_outputConfig.GetElement(i);
                switch (circle.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Circle3D_Feature:
                    cX = _currFrameData[i].Items[0].ValueList[0];
                    cY = _currFrameData[i].Items[0].ValueList[1];
                    cZ = _currFrameData[i].Items[0].ValueList[2];
                    cRad = _currFrameData[i].Items[0].ValueList[3];
                    nX = _currFrameData[i].Items[0].ValueList[4];
                    nY = _currFrameData[i].Items[0].ValueList[5];
                    nZ = _currFrameData[i].Items[0].ValueList[6];
                    break;
                  case Types.ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas:
                    cX = _currFrameData[i].Items[0].ValueList[0];
                    cY = _currFrameData[i].Items[0].ValueList[1];
                    cZ = _currFrameData[i].Items[0].ValueList[2];
                    cRad = _currFrameData[i].Items[2].ValueList[0];
                    nX = _currFrameData[i].Items[1].ValueList[0];
                    nY = _currFrameData[i].Items[1].ValueList[1];
                    nZ = _currFrameData[i].Items[1].ValueList[2];
                    break;
                  case Types.ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas:
                    cX = _currFrameData[i].Items[0].ValueList[0];
                    cY = _currFrameData[i].Items[0].ValueList[1];
                    cZ = _currFrameData[i].Items[0].ValueList[2];
                    cRad = _currFrameData[i].Items[2].ValueList[0];
                    nX = _currFrameData[i].Items[1].ValueList[0];
                    nY = _currFrameData[i].Items[1].ValueList[1];
                    nZ = _currFrameData[i].Items[1].ValueList[2];
                    break;
                  default:
                    continue;
                }
                int newVtkElemID = _elemVTK_IDs[i];
                Boolean bRes = AddSetCircle (ref newVtkElemID, cX, cY, cZ, cRad, nX, nY, nZ, _outputConfig.GetElement(i).Transparency, _outputConfig.GetElement(i).Size, _outputConfig.GetElement(i).MyColor);
                if (bRes)
                {
                  _elemVTK_IDs[i] = newVtkElemID;
                  _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_Circle;
                  _currFrameData[i].Visualized = true;
                }
              }
              break;
            case Types.ElementType.elem_Plane3D:
              {
                double DistToOrigin = double.NaN;
                double Normal_X = double.NaN;
                double Normal_Y = double.NaN;
                double Normal_Z = double.NaN;

                GoHMI.MyVisualizerOutput.ElementPlane3D plane = (GoHMI.MyVisualizerOutput.ElementPlane3D)_outputConfig.GetElement(i);
                switch (plane.Definition)
                {
                  // [0: DistToOrigin] and [1,2,3: Normal]
                  case Types.ElementDefinitionMethod.edm_Plane_Feature:
                  {
                    DistToOrigin = _currFrameData[i].Items[0].ValueList[0];
                    // Items[0] of a plane feature is [distance, nx, ny, nz].
                    Normal_X = _currFrameData[i].Items[0].ValueList[1];
                    Normal_Y = _currFrameData[i].Items[0].ValueList[2];
                    Normal_Z = _currFrameData[i].Items[0].ValueList[3];
                  }
                  break;
                  // [0: DistToOrigin] and [1,2,3: Normal]
                  case Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas:
                  {
                    DistToOrigin = _currFrameData[i].Items[0].ValueList[0];
                    Normal_X = _currFrameData[i].Items[1].ValueList[0];
                    Normal_Y = _currFrameData[i].Items[1].ValueList[1];
                    Normal_Z = _currFrameData[i].Items[1].ValueList[2];
                  }
                  break;
                  // [1,2,3: POINT] and [0: Normal]
                  case Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas:
                  {
                    double px = _currFrameData[i].Items[0].ValueList[0];
                    double py = _currFrameData[i].Items[0].ValueList[1];
                    double pz = _currFrameData[i].Items[0].ValueList[2];
                    Normal_X = _currFrameData[i].Items[1].ValueList[0];
                    Normal_Y = _currFrameData[i].Items[1].ValueList[1];
                    Normal_Z = _currFrameData[i].Items[1].ValueList[2];

                    if (!double.IsNaN(px) && !double.IsNaN(py) && !double.IsNaN(pz)
                     && !double.IsNaN(Normal_X) && !double.IsNaN(Normal_Y) && !double.IsNaN(Normal_Z))
                    {
                      // Builds the plane distance d = -(p · n) with the normal scaled to unit
                      // length. For example, p (0,0,5) and n (0,0,2) give n (0,0,1) and d = -5. A
                      // normal of near-zero length leaves d as NaN, so the plane is hidden.
                      double Length = Normal_X*Normal_X + Normal_Y*Normal_Y + Normal_Z*Normal_Z;
                      if (Length > 1E-12)
                      {
                        Length = Math.Sqrt(Length);
                        double norm_x = Normal_X / Length;
                        double norm_y = Normal_Y / Length;
                        double norm_z = Normal_Z / Length;
                        DistToOrigin = -px*norm_x - py*norm_y - pz*norm_z;
                      }
                    }
                  }
                  break;
                  // [1,2,3: POINT] and [0: Normal]
                  case Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas:
                  {
                    double px = _currFrameData[i].Items[0].ValueList[0];
                    double py = _currFrameData[i].Items[0].ValueList[1];
                    double pz = _currFrameData[i].Items[0].ValueList[2];
                    Normal_X = _currFrameData[i].Items[1].ValueList[0];
                    Normal_Y = _currFrameData[i].Items[1].ValueList[1];
                    Normal_Z = _currFrameData[i].Items[1].ValueList[2];

                    if (!double.IsNaN(px) && !double.IsNaN(py) && !double.IsNaN(pz)
                     && !double.IsNaN(Normal_X) && !double.IsNaN(Normal_Y) && !double.IsNaN(Normal_Z))
                    {
                      double Length = Normal_X*Normal_X + Normal_Y*Normal_Y + Normal_Z*Normal_Z;
                      if (Length > 1E-12)
                      {
                        Length = Math.Sqrt(Length);
                        double norm_x = Normal_X / Length;
                        double norm_y = Normal_Y / Length;
                        double norm_z = Normal_Z / Length;
                        DistToOrigin = -px*norm_x - py*norm_y - pz*norm_z;
                      }
                    }
                  }
                  break;
                  // [1,2,3: POINT] and [0: DistToOrigin]
                  case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat:
                  case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas:
                  case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat:
                  case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas:
                  case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat:
                  case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas:
                  case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat:
                  case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas:
                  {
                    double p0_x = _currFrameData[i].Items[0].ValueList[0];
                    double p0_y = _currFrameData[i].Items[0].ValueList[1];
                    double p0_z = _currFrameData[i].Items[0].ValueList[2];
                    double p1_x = _currFrameData[i].Items[1].ValueList[0];
                    double p1_y = _currFrameData[i].Items[1].ValueList[1];
                    double p1_z = _currFrameData[i].Items[1].ValueList[2];
                    double p2_x = _currFrameData[i].Items[2].ValueList[0];
                    double p2_y = _currFrameData[i].Items[2].ValueList[1];
                    double p2_z = _currFrameData[i].Items[2].ValueList[2];

                    if (!double.IsNaN(p0_x) && !double.IsNaN(p0_y) && !double.IsNaN(p0_z)
                     && !double.IsNaN(p1_x) && !double.IsNaN(p1_y) && !double.IsNaN(p1_z)
                     && !double.IsNaN(p2_x) && !double.IsNaN(p2_y) && !double.IsNaN(p2_z))
                    {
                      // Edge vectors from point 0. Their cross product is the plane normal.
                      p1_x -= p0_x;
                      p1_y -= p0_y;
                      p1_z -= p0_z;
                      p2_x -= p0_x;
                      p2_y -= p0_y;
                      p2_z -= p0_z;

                      double cpx = p1_y * p2_z - p1_z * p2_y;
                      double cpy = p1_z * p2_x - p1_x * p2_z;
                      double cpz = p1_x * p2_y - p1_y * p2_x;
                      double Length = cpx*cpx + cpy*cpy + cpz*cpz;
                      // Three collinear or coincident points give a cross product of near-zero
                      // length. The normal then stays NaN and the plane is hidden.
                      if (Length > 1E-12)
                      {
                        Length = Math.Sqrt(Length);
                        Normal_X = cpx / Length;
                        Normal_Y = cpy / Length;
                        Normal_Z = cpz / Length;
                        DistToOrigin = -p0_x*Normal_X - p0_y*Normal_Y - p0_z*Normal_Z;
                      }
                    }
                  }
                  break;
                  default:
                    continue;
                }
                int newVtkElemID = _elemVTK_IDs[i];
                Boolean bRes = AddSetPlane (ref newVtkElemID, DistToOrigin, Normal_X, Normal_Y, Normal_Z, _outputConfig.GetElement(i).Transparency, _outputConfig.GetElement(i).Size, _outputConfig.GetElement(i).MyColor);
                if (bRes)
                {
                  _elemVTK_IDs[i] = newVtkElemID;
                  _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_Plane;
                  _currFrameData[i].Visualized = true;
                }
              }
              break;
            case Types.ElementType.elem_Sphere3D:
              {
                double cX = double.NaN;
                double cY = double.NaN;
                double cZ = double.NaN;
                double sR = double.NaN;

                GoHMI.MyVisualizerOutput.ElementSphere3D sphere = (GoHMI.MyVisualizerOutput.ElementSphere3D)_outputConfig.GetElement(i);
                switch (sphere.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Sphere_Feature:
                    cX = _currFrameData[i].Items[0].ValueList[0];
                    cY = _currFrameData[i].Items[0].ValueList[1];
                    cZ = _currFrameData[i].Items[0].ValueList[2];
                    sR = _currFrameData[i].Items[0].ValueList[3];
                    break;
                  case Types.ElementDefinitionMethod.edm_Sphere_CenterFeat:
                  case Types.ElementDefinitionMethod.edm_Sphere_CenterMeas:
                    cX = _currFrameData[i].Items[0].ValueList[0];
                    cY = _currFrameData[i].Items[0].ValueList[1];
                    cZ = _currFrameData[i].Items[0].ValueList[2];
                    // For these definitions the radius is the single measurement in Items[1].
                    sR = _currFrameData[i].Items[1].ValueList[0];
                    break;
                  default:
                    continue;
                }
                int newVtkElemID = _elemVTK_IDs[i];
                Boolean bRes = AddSetSphere (ref newVtkElemID, cX, cY, cZ, sR, _outputConfig.GetElement(i).Transparency, _outputConfig.GetElement(i).MyColor);
                if (bRes)
                {
                  _elemVTK_IDs[i] = newVtkElemID;
                  // Spheres are created as point elements whose size is the radius (see
                  // AddSetSphere), so they are recorded as elem_Point.
                  _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_Point;
                  _currFrameData[i].Visualized = true;
                }
              }
              break;
            case Types.ElementType.elem_Cylinder3D:
              {
                double bX = double.NaN;
                double bY = double.NaN;
                double bZ = double.NaN;
                double tX = double.NaN;
                double tY = double.NaN;
                double tZ = double.NaN;
                double cRad = double.NaN;

                GoHMI.MyVisualizerOutput.ElementCylinder3D cyl = (GoHMI.MyVisualizerOutput.ElementCylinder3D)_outputConfig.GetElement(i);
                switch (cyl.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat:
                  case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas:
                  case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat:
                  case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas:
                    bX = _currFrameData[i].Items[0].ValueList[0];
                    bY = _currFrameData[i].Items[0].ValueList[1];
                    bZ = _currFrameData[i].Items[0].ValueList[2];
                    tX = _currFrameData[i].Items[1].ValueList[0];
                    tY = _currFrameData[i].Items[1].ValueList[1];
                    tZ = _currFrameData[i].Items[1].ValueList[2];
                    cRad = _currFrameData[i].Items[2].ValueList[0];
                    break;
                  case Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas:
                  case Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas:
                  {
                    double cpX = _currFrameData[i].Items[0].ValueList[0];
                    double cpY = _currFrameData[i].Items[0].ValueList[1];
                    double cpZ = _currFrameData[i].Items[0].ValueList[2];
                    double aX = _currFrameData[i].Items[1].ValueList[0];
                    double aY = _currFrameData[i].Items[1].ValueList[1];
                    double aZ = _currFrameData[i].Items[1].ValueList[2];
                    cRad = _currFrameData[i].Items[2].ValueList[0];
                    double cH = _currFrameData[i].Items[3].ValueList[0];

                    if (!double.IsNaN(cpX) && !double.IsNaN(cpY) && !double.IsNaN(cpZ)
                     && !double.IsNaN(aX) && !double.IsNaN(aY) && !double.IsNaN(aZ) && !double.IsNaN(cRad) && !double.IsNaN(cH))
                    {
                      double len = aX*aX + aY*aY + aZ*aZ;
                      if (len > 1E-12)
                      {
                        len = Math.Sqrt(len);
                        aX /= len;
                        aY /= len;
                        aZ /= len;
                        // Base and tip lie half the height each way along the unit axis. For
                        // example, centre (0,0,10), height 4 and axis (0,0,2) give base (0,0,8)
                        // and tip (0,0,12). An axis of near-zero length leaves base and tip as
                        // NaN, so the cylinder is hidden.
                        bX = cpX - 0.5*cH*aX;
                        bY = cpY - 0.5*cH*aY;
                        bZ = cpZ - 0.5*cH*aZ;
                        tX = cpX + 0.5*cH*aX;
                        tY = cpY + 0.5*cH*aY;
                        tZ = cpZ + 0.5*cH*aZ;
                      }
                    }
                  }
                  break;
                  default:
                    continue;
                }
                int newVtkElemID = _elemVTK_IDs[i];
                Boolean bRes = AddSetCylinder (ref newVtkElemID, bX, bY, bZ, tX, tY, tZ, cRad, _outputConfig.GetElement(i).Transparency, _outputConfig.GetElement(i).Size, _outputConfig.GetElement(i).MyColor);
                if (bRes)
                {
                  _elemVTK_IDs[i] = newVtkElemID;
                  _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_Cylinder;
                  _currFrameData[i].Visualized = true;
                }
              }
              break;
            case Types.ElementType.elem_Cube3D:
              {
                double cbX = double.NaN;
                double cbY = double.NaN;
                double cbZ = double.NaN;
                double csX = double.NaN;
                double csY = double.NaN;
                double csZ = double.NaN;
                double cAngZ = double.NaN;

                GoHMI.MyVisualizerOutput.ElementCube3D cube = (GoHMI.MyVisualizerOutput.ElementCube3D)_outputConfig.GetElement(i);
                switch (cube.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_Cube_CenterFeat:
                  case Types.ElementDefinitionMethod.edm_Cube_CenterMeas:
                    cbX = _currFrameData[i].Items[0].ValueList[0];
                    cbY = _currFrameData[i].Items[0].ValueList[1];
                    cbZ = _currFrameData[i].Items[0].ValueList[2];
                    csX = _currFrameData[i].Items[1].ValueList[0];
                    csY = _currFrameData[i].Items[1].ValueList[1];
                    csZ = _currFrameData[i].Items[1].ValueList[2];
                    // Two slots mean no angle measurement was configured; 0 is used as the angle.
                    if (_currFrameData[i].Items.Count () > 2)
                      cAngZ = _currFrameData[i].Items[2].ValueList[0];
                    else
                      cAngZ = 0;
                    break;
                  default:
                    continue;
                }
                int newVtkElemID = _elemVTK_IDs[i];
                Boolean bRes = AddSetCube (ref newVtkElemID, cbX, cbY, cbZ, csX, csY, csZ, cAngZ, _outputConfig.GetElement(i).Transparency, _outputConfig.GetElement(i).Size, _outputConfig.GetElement(i).MyColor);
                if (bRes)
                {
                  _elemVTK_IDs[i] = newVtkElemID;
                  _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_Cube;
                  _currFrameData[i].Visualized = true;
                }
              }
              break;
            case Types.ElementType.elem_PolygonPrism3D:
              {
                double csH = double.NaN;
                double[] pX = null;
                double[] pY = null;
                double[] pZ = null;

                GoHMI.MyVisualizerOutput.ElementPolygonPrism3D poly = (GoHMI.MyVisualizerOutput.ElementPolygonPrism3D)_outputConfig.GetElement(i);
                switch (poly.Definition)
                {
                  case Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat:
                  case Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsMeas:
                  case Types.ElementDefinitionMethod.edm_PolygonPrism_Mixed:
                    csH = _currFrameData[i].Items[0].ValueList[0];
                    pX = new double[poly.PointCount];
                    pY = new double[poly.PointCount];
                    pZ = new double[poly.PointCount];
                    // Corner k is stored in Items[k+1] because Items[0] holds the height.
                    for (int pcount = 0; pcount < poly.PointCount; pcount++)
                    {
                      pX[pcount] = _currFrameData[i].Items[pcount+1].ValueList[0];
                      pY[pcount] = _currFrameData[i].Items[pcount+1].ValueList[1];
                      pZ[pcount] = _currFrameData[i].Items[pcount+1].ValueList[2];
                    }
                    break;
                  default:
                    continue;
                }
                int newVtkElemID = _elemVTK_IDs[i];
                Boolean bRes = AddSetPolygonPrism (ref newVtkElemID, pX, pY, pZ, csH, _outputConfig.GetElement(i).Size, _outputConfig.GetElement(i).MyColor);
                if (bRes)
                {
                  _elemVTK_IDs[i] = newVtkElemID;
                  _elementTypes[i] = Defines_GoVis.GoVis_ElementType.elem_Polyhedron;
                  _currFrameData[i].Visualized = true;
                }
              }
              break;
          }
        }
      }

      // Stores the real processing time. This also ends the long.MaxValue hold set in
      // ProcessFrameDataExternal.
      lock (_syncLockTimeFrameProcessed)
      {
        _lastTimeFrameProcessed = DateTime.Now.Ticks;
      }
    }

    /// <summary>
    /// Creates the surface on first use (vtkID &lt; 0) or replaces its data. Intensity is passed
    /// only when its grid matches the surface exactly in X and Y size; otherwise the surface is
    /// sent without intensity. Returns true when the native call reports success.
    /// </summary>
    private Boolean AddSetUniformSurface (ref int vtkID, FrameUniformSurfaceData surface, double Transparency, FrameSurfaceIntensity intensity)
    {
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;
      if (vtkID < 0)
      {
        int newVtkElemID = -1;
        if (intensity != null && surface.XSize == intensity.XSize && surface.YSize == intensity.YSize)
        {
          iRes = Import_GoVis.GoVis_Element_Add_SurfaceUniform (_visualizerWinID, surface.GetData (), intensity.GetData (), (int)surface.XSize, (int)surface.YSize, surface.XScaling, surface.YScaling, surface.ZScaling, surface.XOffset, surface.YOffset, surface.ZOffset, (_useStandardRepresentationForSurfaces) ? (byte)1 : (byte)0, out newVtkElemID);
        }
        else
        {
          iRes = Import_GoVis.GoVis_Element_Add_SurfaceUniform (_visualizerWinID, surface.GetData (), null, (int)surface.XSize, (int)surface.YSize, surface.XScaling, surface.YScaling, surface.ZScaling, surface.XOffset, surface.YOffset, surface.ZOffset, (_useStandardRepresentationForSurfaces) ? (byte)1 : (byte)0, out newVtkElemID);
        }
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          vtkID = newVtkElemID;

          Import_GoVis.GoVis_Element_SetTransparency (_visualizerWinID, vtkID, Transparency);
          // With a fixed Z scaling the palette range is set once, at creation.
          if (_outputConfig.labelledFrame.ZScaling3DMethod == Types.ZScalingMethod_3D.zsm_FixedScaling)
            Import_GoVis.GoVis_Element_ZScalingPalette_SurfaceUniform (_visualizerWinID, vtkID, (byte)0, 0, _outputConfig.labelledFrame.ZScaling3DFixed_ZMin, _outputConfig.labelledFrame.ZScaling3DFixed_ZMax);
        }
      }
      else
      {
        if (intensity != null && surface.XSize == intensity.XSize && surface.YSize == intensity.YSize)
        {
          iRes = Import_GoVis.GoVis_Element_SurfaceUniform_SetValue (_visualizerWinID, vtkID, surface.GetData (), intensity.GetData (), (int)surface.XSize, (int)surface.YSize, surface.XScaling, surface.YScaling, surface.ZScaling, surface.XOffset, surface.YOffset, surface.ZOffset);
        }
        else
        {
          iRes = Import_GoVis.GoVis_Element_SurfaceUniform_SetValue (_visualizerWinID, vtkID, surface.GetData (), null, (int)surface.XSize, (int)surface.YSize, surface.XScaling, surface.YScaling, surface.ZScaling, surface.XOffset, surface.YOffset, surface.ZOffset);
        }
      }

      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    private Boolean AddSetNonUniformSurface (ref int vtkID, FrameNonUniformSurfaceData surface, double Transparency, FrameSurfaceIntensity intensity)
    {
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;
      if (vtkID < 0)
      {
        int newVtkElemID = -1;
        if (intensity != null && surface.XSize == intensity.XSize && surface.YSize == intensity.YSize)
        {
          iRes = Import_GoVis.GoVis_Element_Add_SurfaceNonUniform (_visualizerWinID, surface.GetDataX (), surface.GetDataY (), surface.GetDataZ (), intensity.GetData (), (int)surface.XSize, (int)surface.YSize, surface.XScaling, surface.YScaling, surface.ZScaling, surface.XOffset, surface.YOffset, surface.ZOffset, (_useStandardRepresentationForSurfaces) ? (byte)1 : (byte)0, out newVtkElemID);
        }
        else
        {
          iRes = Import_GoVis.GoVis_Element_Add_SurfaceNonUniform (_visualizerWinID, surface.GetDataX (), surface.GetDataY (), surface.GetDataZ (), null, (int)surface.XSize, (int)surface.YSize, surface.XScaling, surface.YScaling, surface.ZScaling, surface.XOffset, surface.YOffset, surface.ZOffset, (_useStandardRepresentationForSurfaces) ? (byte)1 : (byte)0, out newVtkElemID);
        }
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          vtkID = newVtkElemID;

          Import_GoVis.GoVis_Element_SetTransparency (_visualizerWinID, vtkID, Transparency);
          if (_outputConfig.labelledFrame.ZScaling3DMethod == Types.ZScalingMethod_3D.zsm_FixedScaling)
            Import_GoVis.GoVis_Element_ZScalingPalette_SurfaceNonUniform (_visualizerWinID, vtkID, (byte)0, 0, _outputConfig.labelledFrame.ZScaling3DFixed_ZMin, _outputConfig.labelledFrame.ZScaling3DFixed_ZMax);
        }
      }
      else
      {
        if (intensity != null && surface.XSize == intensity.XSize && surface.YSize == intensity.YSize)
        {
          iRes = Import_GoVis.GoVis_Element_SurfaceNonUniform_SetValue (_visualizerWinID, vtkID, surface.GetDataX (), surface.GetDataY (), surface.GetDataZ (), intensity.GetData (), (int)surface.XSize, (int)surface.YSize, surface.XScaling, surface.YScaling, surface.ZScaling, surface.XOffset, surface.YOffset, surface.ZOffset);
        }
        else
        {
          iRes = Import_GoVis.GoVis_Element_SurfaceNonUniform_SetValue (_visualizerWinID, vtkID, surface.GetDataX (), surface.GetDataY (), surface.GetDataZ (), null, (int)surface.XSize, (int)surface.YSize, surface.XScaling, surface.YScaling, surface.ZScaling, surface.XOffset, surface.YOffset, surface.ZOffset);
        }
      }

      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    /// <summary>
    /// The element type from GoVis_Element_GetType is 0 for a uniform and 1 for a non-uniform
    /// surface. For any other type nothing is done and the result is still success.
    /// </summary>
    private Boolean SetSurfaceIntensity (int vtkID, FrameSurfaceIntensity intensity)
    {
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;
      if (vtkID < 0)
      {
        return false;
      }
      else
      {
        int type = 0;
        iRes = Import_GoVis.GoVis_Element_GetType (_visualizerWinID, vtkID, out type);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          if (type == 0)
          {
            iRes = Import_GoVis.GoVis_Element_SurfaceUniform_AddIntensity (_visualizerWinID, vtkID, intensity.GetData (), (int)intensity.XSize, (int)intensity.YSize);
          }
          else if (type == 1)
          {
            iRes = Import_GoVis.GoVis_Element_SurfaceNonUniform_AddIntensity (_visualizerWinID, vtkID, intensity.GetData (), (int)intensity.XSize, (int)intensity.YSize);
          }
        }
      }
      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    /// <summary>
    /// A point with any NaN coordinate is still created or updated but is hidden. This keeps its
    /// element ID for later frames.
    /// </summary>
    private Boolean AddSetPoint (ref int vtkID, double X, double Y, double Z, double Transparency, double Size, Color MyColor)
    {
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;
      if (vtkID < 0)
      {
        int newVtkElemID = -1;
        iRes = Import_GoVis.GoVis_Element_Add_Point (_visualizerWinID, X, Y, Z, out newVtkElemID);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          vtkID = newVtkElemID;
          Import_GoVis.GoVis_Element_SetTransparency (_visualizerWinID, vtkID, Transparency);
          Import_GoVis.GoVis_Element_SetSize (_visualizerWinID, vtkID, Size);
          Import_GoVis.GoVis_Element_SetColor (_visualizerWinID, vtkID, MyColor.R, MyColor.G, MyColor.B);
          Boolean visible = (!double.IsNaN(X) && !double.IsNaN(Y) && !double.IsNaN(Z));
          iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      else
      {
        iRes = Import_GoVis.GoVis_Element_Point_SetValue (_visualizerWinID, vtkID, X, Y, Z, -1);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          Boolean visible = (!double.IsNaN(X) && !double.IsNaN(Y) && !double.IsNaN(Z));
          iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    /// <summary>
    /// A new line is created from a point and a direction. Updates instead pass two endpoints. A
    /// second point takes priority over a direction. A triple counts as given when at least one of
    /// its three values is not NaN.
    /// </summary>
    private Boolean AddSetLine(ref int vtkID, double PX1, double PY1, double PZ1, double PX2, double PY2, double PZ2, double DirX, double DirY, double DirZ, double Transparency, double Size, Color MyColor)
    {
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;

      Boolean bPoint2 = !(Double.IsNaN(PX2) && Double.IsNaN(PY2) && Double.IsNaN(PZ2));
      Boolean bDir = !(Double.IsNaN(DirX) && Double.IsNaN(DirY) && Double.IsNaN(DirZ));

      if (vtkID < 0)
      {
        double newDirX = double.NaN;
        double newDirY = double.NaN;
        double newDirZ = double.NaN;
        if (bPoint2)
        {
          if (!Double.IsNaN(PX2) && !Double.IsNaN(PX1))
            newDirX = PX2 - PX1;
          if (!Double.IsNaN(PY2) && !Double.IsNaN(PY1))
            newDirY = PY2 - PY1;
          if (!Double.IsNaN(PZ2) && !Double.IsNaN(PZ1))
            newDirZ = PZ2 - PZ1;
        }
        else if (bDir)
        {
          if (!Double.IsNaN(DirX))
            newDirX = DirX;
          if (!Double.IsNaN(DirY))
            newDirY = DirY;
          if (!Double.IsNaN(DirZ))
            newDirZ = DirZ;
        }
        int newVtkElemID = -1;
        iRes = Import_GoVis.GoVis_Element_Add_Line(_visualizerWinID, PX1, PY1, PZ1, newDirX, newDirY, newDirZ, out newVtkElemID);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          vtkID = newVtkElemID;
          Import_GoVis.GoVis_Element_SetTransparency(_visualizerWinID, vtkID, Transparency);
          Import_GoVis.GoVis_Element_SetSize(_visualizerWinID, vtkID, Size);
          Import_GoVis.GoVis_Element_SetColor(_visualizerWinID, vtkID, MyColor.R, MyColor.G, MyColor.B);
          Boolean visible = (!double.IsNaN(PX1) && !double.IsNaN(PY1) && !double.IsNaN(PZ1) && !double.IsNaN(newDirX) && !double.IsNaN(newDirY) && !double.IsNaN(newDirZ));
          iRes = Import_GoVis.GoVis_Element_Show(_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      else
      {
        double newP2X = double.NaN;
        double newP2Y = double.NaN;
        double newP2Z = double.NaN;
        if (bPoint2)
        {
          if (!Double.IsNaN(PX2))
            newP2X = PX2;
          if (!Double.IsNaN(PY2))
            newP2Y = PY2;
          if (!Double.IsNaN(PZ2))
            newP2Z = PZ2;
        }
        else if (bDir)
        {
          // The second endpoint is placed 10 direction units from the first. For example, P1
          // (1,2,3) and direction (0,0,1) give P2 (1,2,13).
          if (!Double.IsNaN(DirX) && !Double.IsNaN(PX1))
            newP2X = PX1 + 10 * DirX;
          if (!Double.IsNaN(DirY) && !Double.IsNaN(PY1))
            newP2Y = PY1 + 10 * DirY;
          if (!Double.IsNaN(DirZ) && !Double.IsNaN(PZ1))
            newP2Z = PZ1 + 10 * DirZ;
        }
        iRes = Import_GoVis.GoVis_Element_Line_SetValue(_visualizerWinID, vtkID, PX1, PY1, PZ1, newP2X, newP2Y, newP2Z);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          Boolean visible = (!double.IsNaN(PX1) && !double.IsNaN(PY1) && !double.IsNaN(PZ1) && !double.IsNaN(newP2X) && !double.IsNaN(newP2Y) && !double.IsNaN(newP2Z));
          iRes = Import_GoVis.GoVis_Element_Show(_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    private Boolean AddSetCircle (ref int vtkID, double CenterX, double CenterY, double CenterZ, double Radius, double NormalX, double NormalY, double NormalZ, double Transparency, double Size, Color MyColor)
    {
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;

      if (vtkID < 0)
      {
        int newVtkElemID = -1;
        iRes = Import_GoVis.GoVis_Element_Add_Circle(_visualizerWinID, CenterX, CenterY, CenterZ, Radius, NormalX, NormalY, NormalZ, out newVtkElemID);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          vtkID = newVtkElemID;
          Import_GoVis.GoVis_Element_SetTransparency (_visualizerWinID, vtkID, Transparency);
          Import_GoVis.GoVis_Element_SetSize(_visualizerWinID, vtkID, Size);
          Import_GoVis.GoVis_Element_SetColor(_visualizerWinID, vtkID, MyColor.R, MyColor.G, MyColor.B);
          Boolean visible = (!double.IsNaN(CenterX) && !double.IsNaN(CenterY) && !double.IsNaN(CenterZ) && !double.IsNaN(Radius) && !double.IsNaN(NormalX) && !double.IsNaN(NormalY) && !double.IsNaN(NormalZ));
          iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      else
      {
        iRes = Import_GoVis.GoVis_Element_Circle_SetValue(_visualizerWinID, vtkID, CenterX, CenterY, CenterZ, Radius, NormalX, NormalY, NormalZ);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          Boolean visible = (!double.IsNaN(CenterX) && !double.IsNaN(CenterY) && !double.IsNaN(CenterZ) && !double.IsNaN(Radius) && !double.IsNaN(NormalX) && !double.IsNaN(NormalY) && !double.IsNaN(NormalZ));
          iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    private Boolean AddSetPlane (ref int vtkID, double DistToOrigin, double NormalX, double NormalY, double NormalZ, double Transparency, double Size, Color MyColor)
    {
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;
      if (vtkID < 0)
      {
        int newVtkElemID = -1;
        iRes = Import_GoVis.GoVis_Element_Add_Plane(_visualizerWinID, DistToOrigin, NormalX, NormalY, NormalZ, out newVtkElemID);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          vtkID = newVtkElemID;
          Import_GoVis.GoVis_Element_SetTransparency (_visualizerWinID, vtkID, Transparency);
          Import_GoVis.GoVis_Element_SetSize(_visualizerWinID, vtkID, Size);
          Import_GoVis.GoVis_Element_SetColor(_visualizerWinID, vtkID, MyColor.R, MyColor.G, MyColor.B);
          Boolean visible = (!double.IsNaN(DistToOrigin) && !double.IsNaN(NormalX) && !double.IsNaN(NormalY) && !double.IsNaN(NormalZ));
          iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      else
      {
        iRes = Import_GoVis.GoVis_Element_Plane_SetValue2(_visualizerWinID, vtkID, DistToOrigin, NormalX, NormalY, NormalZ);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          Boolean visible = (!double.IsNaN(DistToOrigin) && !double.IsNaN(NormalX) && !double.IsNaN(NormalY) && !double.IsNaN(NormalZ));
          iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    /// <summary>
    /// A sphere is drawn as a point element whose size is the radius. It is shown only for a
    /// positive, finite radius.
    /// </summary>
    private Boolean AddSetSphere (ref int vtkID, double X, double Y, double Z, double Radius, double Transparency, Color MyColor)
    {
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;
      if (vtkID < 0)
      {
        int newVtkElemID = -1;
        iRes = Import_GoVis.GoVis_Element_Add_Point (_visualizerWinID, X, Y, Z, out newVtkElemID);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          vtkID = newVtkElemID;
          iRes = Import_GoVis.GoVis_Element_SetSize (_visualizerWinID, vtkID, Radius);
          Import_GoVis.GoVis_Element_SetTransparency (_visualizerWinID, vtkID, Transparency);
          Import_GoVis.GoVis_Element_SetColor (_visualizerWinID, vtkID, MyColor.R, MyColor.G, MyColor.B);
          if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
          {
            Boolean visible = (!double.IsNaN (X) && !double.IsNaN (Y) && !double.IsNaN (Z) && !double.IsNaN (Radius) && Radius > 0);
            iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
          }
        }
      }
      else
      {
        iRes = Import_GoVis.GoVis_Element_Point_SetValue (_visualizerWinID, vtkID, X, Y, Z, Radius);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          Boolean visible = (!double.IsNaN (X) && !double.IsNaN (Y) && !double.IsNaN (Z) && !double.IsNaN (Radius) && Radius > 0);
          iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    private Boolean AddSetCylinder (ref int vtkID, double BaseX, double BaseY, double BaseZ, double TipX, double TipY, double TipZ, double Radius, double Transparency, double Size, Color MyColor)
    {
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;
      if (vtkID < 0)
      {
        int newVtkElemID = -1;
        iRes = Import_GoVis.GoVis_Element_Add_Cylinder(_visualizerWinID, BaseX, BaseY, BaseZ, TipX, TipY, TipZ, Radius, out newVtkElemID);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          vtkID = newVtkElemID;
          Import_GoVis.GoVis_Element_SetTransparency (_visualizerWinID, vtkID, Transparency);
          Import_GoVis.GoVis_Element_SetSize(_visualizerWinID, vtkID, Size);
          Import_GoVis.GoVis_Element_SetColor(_visualizerWinID, vtkID, MyColor.R, MyColor.G, MyColor.B);
          if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
          {
            Boolean visible = (!double.IsNaN (BaseX) && !double.IsNaN (BaseY) && !double.IsNaN (BaseZ) && !double.IsNaN (TipX) && !double.IsNaN (TipY) && !double.IsNaN (TipZ) && !double.IsNaN (Radius) && Radius > 0);
            iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
          }
        }
      }
      else
      {
        iRes = Import_GoVis.GoVis_Element_Cylinder_SetValue(_visualizerWinID, vtkID, BaseX, BaseY, BaseZ, TipX, TipY, TipZ, Radius);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          Boolean visible = (!double.IsNaN (BaseX) && !double.IsNaN (BaseY) && !double.IsNaN (BaseZ) && !double.IsNaN (TipX) && !double.IsNaN (TipY) && !double.IsNaN (TipZ) && !double.IsNaN (Radius) && Radius > 0);
          iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    private Boolean AddSetCube (ref int vtkID, double CenterX, double CenterY, double CenterZ, double SizeX, double SizeY, double SizeZ, double AngleZ, double Transparency, double Size, Color MyColor)
    {
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;
      if (vtkID < 0)
      {
        int newVtkElemID = -1;
        // The argument 1 is passed unchanged to the native call on creation.
        iRes = Import_GoVis.GoVis_Element_Add_Cube(_visualizerWinID, CenterX, CenterY, CenterZ, SizeX, SizeY, SizeZ, AngleZ, 1, out newVtkElemID);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          vtkID = newVtkElemID;
          Import_GoVis.GoVis_Element_SetTransparency (_visualizerWinID, vtkID, Transparency);
          Import_GoVis.GoVis_Element_SetSize(_visualizerWinID, vtkID, Size);
          Import_GoVis.GoVis_Element_SetColor(_visualizerWinID, vtkID, MyColor.R, MyColor.G, MyColor.B);
          if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
          {
            Boolean visible = !double.IsNaN (CenterX) && !double.IsNaN (CenterY) && !double.IsNaN (CenterZ) && !double.IsNaN (SizeX) && !double.IsNaN (SizeY) && !double.IsNaN (SizeZ) && !double.IsNaN (AngleZ);
            iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
          }
        }
      }
      else
      {
        iRes = Import_GoVis.GoVis_Element_Cube_SetValue(_visualizerWinID, vtkID, CenterX, CenterY, CenterZ, SizeX, SizeY, SizeZ, AngleZ);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          Boolean visible = !double.IsNaN (CenterX) && !double.IsNaN (CenterY) && !double.IsNaN (CenterZ) && !double.IsNaN (SizeX) && !double.IsNaN (SizeY) && !double.IsNaN (SizeZ) && !double.IsNaN (AngleZ);
          iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    /// <summary>
    /// Point arrays of unequal length or a null array return false without any native call. The
    /// prism is always extruded along +Z (0, 0, 1) by Height, and is hidden if the height or any
    /// corner is NaN.
    /// </summary>
    private Boolean AddSetPolygonPrism (ref int vtkID, double[] pX, double[] pY, double[] pZ, double Height, double Size, Color MyColor)
    {
      if (pX == null || pY == null || pZ == null)
        return false;
      if (pX.Count () != pY.Count () || pX.Count () != pZ.Count ())
        return false;
      int iRes = (int)Defines_GoVis.GoVis_RetValue.ret_OK;
      if (vtkID < 0)
      {
        int newVtkElemID = -1;
        iRes = Import_GoVis.GoVis_Element_Add_Polyhedron (_visualizerWinID, pX.Count(), pX, pY, pZ, 0, 0, 1, Height, out newVtkElemID);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          vtkID = newVtkElemID;
          Import_GoVis.GoVis_Element_SetSize (_visualizerWinID, vtkID, Size);
          Import_GoVis.GoVis_Element_SetColor (_visualizerWinID, vtkID, MyColor.R, MyColor.G, MyColor.B);
          if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
          {
            Boolean visible = (!double.IsNaN(Height));
            if (visible)
            {
              for (int k = 0; k < pX.Count (); k++)
              {
                if (double.IsNaN(pX[k]) || double.IsNaN(pY[k]) || double.IsNaN(pZ[k]))
                {
                  visible = false;
                  break;
                }
              }
            }
            iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
          }
        }
      }
      else
      {
        iRes = Import_GoVis.GoVis_Element_Polyhedron_SetValue (_visualizerWinID, vtkID, pX.Count(), pX, pY, pZ, 0, 0, 1, Height);
        if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
        {
          Boolean visible = (!double.IsNaN(Height));
          if (visible)
          {
            for (int k = 0; k < pX.Count (); k++)
            {
              if (double.IsNaN(pX[k]) || double.IsNaN(pY[k]) || double.IsNaN(pZ[k]))
              {
                visible = false;
                break;
              }
            }
          }
          iRes = Import_GoVis.GoVis_Element_Show (_visualizerWinID, vtkID, (visible) ? (byte)1 : (byte)0);
        }
      }
      return iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK;
    }

    /// <summary>
    /// Widens the global Z range with this surface's valid pixels and returns true if it grew.
    /// short.MinValue marks a pixel without data. It only acts with global min/max scaling and at
    /// least two surfaces.
    /// </summary>
    private Boolean UpdateGlobalZMinMax (short[] pData, double ZScaling, double ZOffset)
    {
      if (_outputConfig == null)
        return false;
      if (_outputConfig.labelledFrame.ZScaling3DMethod != Types.ZScalingMethod_3D.zsm_MinMaxAll)
        return false;
      if (ValidSurfaceCount < 2)
        return false;

      Boolean bRes = false;
      // The global range is compared in this surface's raw units: raw = (world - offset) /
      // scaling. For example, scaling 0.01, offset 5 and GlobalMinZ 6 give raw 100. The result is
      // converted back to world units afterwards.
      double minZ = (GlobalMinZ - ZOffset) / ZScaling;
      double maxZ = (GlobalMaxZ - ZOffset) / ZScaling;
      double curZ;
      for (int k = 0; k < pData.Count (); k++)
      {
        if (pData[k] != short.MinValue)
        {
          curZ = pData[k];
          if (minZ > curZ)
          {
            minZ = curZ;
            bRes = true;
          }
          if (maxZ < curZ)
          {
            maxZ = curZ;
            bRes = true;
          }
        }
      }
      if (bRes)
      {
        GlobalMinZ = minZ * ZScaling + ZOffset;
        GlobalMaxZ = maxZ * ZScaling + ZOffset;
      }

      return bRes;
    }

    /// <summary>
    /// Gives every existing surface the same palette range, so colours match across surfaces.
    /// </summary>
    private void UpdateZScalingFromAllSurfaces ()
    {
      lock (this._lockAddVTKData)
      {
        for (int i = 0; i < _elemVTK_IDs.Count; i++)
        {
          if (_elemVTK_IDs[i] > -1)
          {
            if (_outputConfig.GetElement(i).Type == Types.ElementType.elem_Surface3D)
            {
              int type = 0;
              int iRes = Import_GoVis.GoVis_Element_GetType (_visualizerWinID, _elemVTK_IDs[i], out type);
              if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
              {
                if (type == 0)
                {
                  Import_GoVis.GoVis_Element_ZScalingPalette_SurfaceUniform (_visualizerWinID, _elemVTK_IDs[i], (byte)0, 0, GlobalMinZ, GlobalMaxZ);
                }
                else if (type == 1)
                {
                  Import_GoVis.GoVis_Element_ZScalingPalette_SurfaceNonUniform (_visualizerWinID, _elemVTK_IDs[i], (byte)0, 0, GlobalMinZ, GlobalMaxZ);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Mode 1 only switches the intensity overlay on and leaves the palette set before. Modes 0 and
    /// 2 switch the overlay off and select palette 0 or 6.
    /// </summary>
    private void UpdateSurfacePalette ()
    {
      lock (this._lockAddVTKData)
      {
        for (int i = 0; i < _elemVTK_IDs.Count; i++)
        {
          if (_elemVTK_IDs[i] > -1)
          {
            if (_outputConfig.GetElement(i).Type == Types.ElementType.elem_Surface3D)
            {
              int type = 0;
              int iRes = Import_GoVis.GoVis_Element_GetType (_visualizerWinID, _elemVTK_IDs[i], out type);
              if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
              {
                if (type == 0)
                {
                  if (_surfacePalette == 0)
                  {
                    Import_GoVis.GoVis_Element_ShowIntensity_SurfaceUniform (_visualizerWinID, _elemVTK_IDs[i], (byte)0);
                    Import_GoVis.GoVis_Element_SetPalette_SurfaceUniform (_visualizerWinID, _elemVTK_IDs[i], 0);
                  }
                  else if (_surfacePalette == 1)
                  {
                    Import_GoVis.GoVis_Element_ShowIntensity_SurfaceUniform (_visualizerWinID, _elemVTK_IDs[i], (byte)1);
                  }
                  else if (_surfacePalette == 2)
                  {
                    Import_GoVis.GoVis_Element_ShowIntensity_SurfaceUniform (_visualizerWinID, _elemVTK_IDs[i], (byte)0);
                    Import_GoVis.GoVis_Element_SetPalette_SurfaceUniform (_visualizerWinID, _elemVTK_IDs[i], 6);
                  }
                }
                else if (type == 1)
                {
                  if (_surfacePalette == 0)
                  {
                    Import_GoVis.GoVis_Element_ShowIntensity_SurfaceNonUniform (_visualizerWinID, _elemVTK_IDs[i], (byte)0);
                    Import_GoVis.GoVis_Element_SetPalette_SurfaceNonUniform (_visualizerWinID, _elemVTK_IDs[i], 0);
                  }
                  else if (_surfacePalette == 1)
                  {
                    Import_GoVis.GoVis_Element_ShowIntensity_SurfaceNonUniform (_visualizerWinID, _elemVTK_IDs[i], (byte)1);
                  }
                  else if (_surfacePalette == 2)
                  {
                    Import_GoVis.GoVis_Element_ShowIntensity_SurfaceNonUniform (_visualizerWinID, _elemVTK_IDs[i], (byte)0);
                    Import_GoVis.GoVis_Element_SetPalette_SurfaceNonUniform (_visualizerWinID, _elemVTK_IDs[i], 6);
                  }
                }
              }
            }
          }
        }
      }
    }

    private void UpdateSurfaceRepresentationMode ()
    {
      lock (this._lockAddVTKData)
      {
        for (int i = 0; i < _elemVTK_IDs.Count; i++)
        {
          if (_elemVTK_IDs[i] > -1)
          {
            if (_outputConfig.GetElement(i).Type == Types.ElementType.elem_Surface3D)
            {
              int type = 0;
              int iRes = Import_GoVis.GoVis_Element_GetType (_visualizerWinID, _elemVTK_IDs[i], out type);
              if (iRes == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
              {
                if (type == 0)
                {
                  Import_GoVis.GoVis_Element_SurfaceUniform_SetRepresentationMode (_visualizerWinID, _elemVTK_IDs[i], (_useStandardRepresentationForSurfaces) ? (byte)1 : (byte)0);
                }
                else if (type == 1)
                {
                  Import_GoVis.GoVis_Element_SurfaceNonUniform_SetRepresentationMode (_visualizerWinID, _elemVTK_IDs[i], (_useStandardRepresentationForSurfaces) ? (byte)1 : (byte)0);
                }
              }
            }
          }
        }
      }
    }
    #endregion //MessageHandling

    #region CustomPanel
    /// <summary>
    /// Keeps the status strip right-aligned and limits the top panel to its higher strip's height
    /// plus 3 pixels (a lower height makes Mono's layout grow it back, endlessly).
    /// </summary>
    void toolStripContainer1_TopToolStripPanel_Resize (object sender, EventArgs e)
    {
      statusStrip1.Left = toolStripContainer1.TopToolStripPanel.Width - statusStrip1.Width;
      menuStrip1.Top = 0;
      int height = Math.Max (statusStrip1.Height, menuStrip1.Height) + 3;
      if (toolStripContainer1.TopToolStripPanel.Height > height)
        toolStripContainer1.TopToolStripPanel.Height = height;
    }

    public void ResetView ()
    {
      lock (this._lockAddVTKData)
      {
        if (_visualizerWinID > -1)
          Import_GoVis.GoVis_Window_Camera_SetPredefinedView (_visualizerWinID, 0);
      }    
    }

    /// <summary>
    /// Any Mode other than 1 or 2 selects the colour palette (0).
    /// </summary>
    public Boolean SetSurfaceColoring (int Mode)
    {
      if (_outputConfig == null)
      {
        if (Constants.MyLogLevel <= Types.LogLevel.Error)
          Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: SetSurfaceColoring: Missing configuration");
        return false;
      }

      try
      {
        if (Mode == 1)
        {
          _surfacePalette = 1;
          this.ToolStripMenuItem_ColorPalette.Checked = false;
          this.ToolStripMenuItem_IntensityPalette.Checked = true;
          this.ToolStripMenuItem_UniformColorPalette.Checked = false;
        }
        else if (Mode == 2)
        {
          _surfacePalette = 2;
          this.ToolStripMenuItem_ColorPalette.Checked = false;
          this.ToolStripMenuItem_IntensityPalette.Checked = false;
          this.ToolStripMenuItem_UniformColorPalette.Checked = true;
        }
        else
        {
          _surfacePalette = 0;        
          this.ToolStripMenuItem_ColorPalette.Checked = true;
          this.ToolStripMenuItem_IntensityPalette.Checked = false;
          this.ToolStripMenuItem_UniformColorPalette.Checked = false;
        }
        UpdateSurfacePalette ();
      }
      catch (Exception e)
      {
        if (Constants.MyLogLevel <= Types.LogLevel.Error)
          Loggers.Instance.GeneralLogInstance.AddMessageToLogView (Types.LogLevel.Error, DateTime.Now, "Show3D: SetSurfaceColoring: Exception: " + e.Message);
        return false;
      }
      return true;
    }

    public Boolean ShowHideFrame (Boolean Show)
    {
      try
      {
        _showLabelledFrame = Show;
        this.ToolStripMenuItem_ShowHideFrame.Checked = _showLabelledFrame;
        SetLabelledFrame ();
      }
      catch (Exception e)
      {
        if (Constants.MyLogLevel <= Types.LogLevel.Error)
          Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: ShowHideFrame: Exception: " + e.Message);
        return false;
      }
      return true;
    }

    public Boolean SetSurfaceRepresentationMode (Boolean UseStandardMode)
    {
      try
      {
        _useStandardRepresentationForSurfaces = UseStandardMode;
        this.ToolStripMenuItemExtendedSurfaceRepresentation.Checked = !_useStandardRepresentationForSurfaces;
        UpdateSurfaceRepresentationMode ();
      }
      catch (Exception e)
      {
        if (Constants.MyLogLevel <= Types.LogLevel.Error)
          Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: SetSurfaceRepresentationMode: Exception: " + e.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Switches the labelled frame to a fixed range. A size below 1E-6 in any direction is
    /// rejected.
    /// </summary>
    public Boolean UpdateFrameSize(double XMin, double XMax, double YMin, double YMax, double ZMin, double ZMax)
    {
      if (_outputConfig == null)
      {
        if (Constants.MyLogLevel <= Types.LogLevel.Error)
          Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: UpdateFrameSize: Missing configuration");
        return false;
      }

      if ((XMax - XMin) < 1E-6 || (YMax - YMin) < 1E-6 || (ZMax - ZMin) < 1E-6)
      {
        if (Constants.MyLogLevel <= Types.LogLevel.Error)
          Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: UpdateFrameSize: Invalid size in at least 1 direction");
        return false;
      }

      try
      {
        _outputConfig.labelledFrame.RangeType = Types.LabelledFrameType.lft_Fixed;
        _outputConfig.labelledFrame.LabelledFrameFixedRangeXMin = XMin;
        _outputConfig.labelledFrame.LabelledFrameFixedRangeXMax = XMax;
        _outputConfig.labelledFrame.LabelledFrameFixedRangeYMin = YMin;
        _outputConfig.labelledFrame.LabelledFrameFixedRangeYMax = YMax;
        _outputConfig.labelledFrame.LabelledFrameFixedRangeZMin = ZMin;
        _outputConfig.labelledFrame.LabelledFrameFixedRangeZMax = ZMax;
        if (_showLabelledFrame)
          SetLabelledFrame ();
      }
      catch (Exception e)
      {
        if (Constants.MyLogLevel <= Types.LogLevel.Error)
          Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: UpdateFrameSize: Exception: " + e.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// The z scale can only be linked to one surface, so exactly one created surface element is
    /// required.
    /// </summary>
    public Boolean ShowHideZScale (Boolean Show)
    {
      if (_outputConfig == null)
      {
        if (Constants.MyLogLevel <= Types.LogLevel.Error)
          Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: ShowHideZScale: Missing configuration");
        return false;
      }

      if (_visualizerWinID < 0)
      {
        // No window
        return false;
      }

      try
      {
        lock (_lockAddVTKData)
        {
          if (!Show)
            Import_GoVis.GoVis_Window_ScalarBar_Remove (_visualizerWinID);
          else
          {
            int elID = -1;
            int elCount = 0;
            for (int i = 0; i < _elemVTK_IDs.Count; i++)
            {
              if (_elemVTK_IDs[i] > -1)
              {
                if (_outputConfig.GetElement(i).Type == Types.ElementType.elem_Surface3D)
                {
                  elID = _elemVTK_IDs[i];
                  elCount++;
                }
              }
            }
            if (elCount != 1)
            {
              if (Constants.MyLogLevel <= Types.LogLevel.Error)
                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: ShowHideZScale: Number of surfaces is unequal 1!");
              return false;
            }
            if (elID > -1)
            {
              int iRes = Import_GoVis.GoVis_Window_ScalarBar_Add (_visualizerWinID, elID);
              if (iRes != (int)Defines_GoVis.GoVis_RetValue.ret_OK)
              {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                  Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: ShowHideZScale: Error on showing the z scale. Error code: " + iRes.ToString ());
              }
              else
              {
                this.ToolStripMenuItem_ShowHideZScale.Checked = Show;
              }
            }
            else
            {
              if (Constants.MyLogLevel <= Types.LogLevel.Error)
                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: ShowHideZScale: No surface is present for showing the Z scale.");
            }
          }
        }
      }
      catch (Exception e)
      {
        if (Constants.MyLogLevel <= Types.LogLevel.Error)
          Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "Show3D: ShowHideZScale: Exception: " + e.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// The z-scale entry is shown only while exactly one surface element exists. Its check mark is
    /// read from the window each time the menu opens.
    /// </summary>
    private void toolStripMenuItem1_DropDownOpening (object sender, EventArgs e)
    {
      this.ToolStripMenuItem_ShowHideZScale.Visible = false;
      this.ToolStripMenuItem_ShowHideZScale.Checked = false;
      if (_visualizerWinID < 0)
        return;

      int elCount = 0;
      for (int i = 0; i < _elemVTK_IDs.Count; i++)
      {
        if (_elemVTK_IDs[i] > -1)
        {
          if (_outputConfig.GetElement(i).Type == Types.ElementType.elem_Surface3D)
            elCount++;
        }
      }
      if (elCount == 1)
      {
        this.ToolStripMenuItem_ShowHideZScale.Visible = true;

        lock (_lockAddVTKData)
        {
          Byte iRes = 0;
          int iResErr = Import_GoVis.GoVis_Window_ScalarBar_IsShown (_visualizerWinID, out iRes);
          if (iResErr == (int)Defines_GoVis.GoVis_RetValue.ret_OK)
          {
            this.ToolStripMenuItem_ShowHideZScale.Checked = (iRes != (byte)0);
          }
        }
      }
    }

    private void ToolStripMenuItem_Click (object sender, EventArgs e)
    {
      if (sender == this.ToolStripMenuItem_ResetView)
      {
        ResetView ();
      }
      else if (sender == this.ToolStripMenuItem_ColorPalette)
      {
        SetSurfaceColoring (0);
      }
      else if (sender == this.ToolStripMenuItem_IntensityPalette)
      {
        SetSurfaceColoring (1);
      }
      else if (sender == this.ToolStripMenuItem_UniformColorPalette)
      {
        SetSurfaceColoring (2);
      }
      else if (sender == this.ToolStripMenuItem_ShowHideFrame)
      {
        ShowHideFrame (!_showLabelledFrame);
      }
      else if (sender == this.ToolStripMenuItem_ShowHideZScale)
      {
        ShowHideZScale (!this.ToolStripMenuItem_ShowHideZScale.Checked);
      }
      else if (sender == this.ToolStripMenuItemExtendedSurfaceRepresentation)
      {
        // The menu item's checked state is passed unchanged as the mode argument.
        SetSurfaceRepresentationMode (this.ToolStripMenuItemExtendedSurfaceRepresentation.Checked);
      }
    }
    #endregion //CustomPanel

    #region Thread

    /// <summary>
    /// Worker loop, about every 400 ms. It drains the start and active-area queues, takes the
    /// newest frame (merging parts with the same frame index), applies the pacing limit, and posts
    /// the frame to the UI thread.
    /// </summary>
    private void Show3D_ThreadProc ()
    {
      bool gotLockMessage = false;
      bool gotLockVTK = false;
      try
      {
        try
        {
          FrameData_MessageInfo frameToShow = null;
          while (!Show3D_Finished)
          {
            // The sleep sets the polling rate. It also adds to the time Dispose must wait for the
            // loop to see Show3D_Finished.
            Thread.Sleep (400);
            FrameData_MessageInfo nextFrame = null;
            Monitor.TryEnter (_lockMessage, 500, ref gotLockMessage);
            if (gotLockMessage)
            {
              while (queueBufferedMessage_StartSensor.Count > 0)
              {
                int serial = queueBufferedMessage_StartSensor.Dequeue();
                ProcessSensorShouldStart (serial);
              }
              while (queueBufferedMessage_GetActiveArea.Count > 0)
              {
                DoubleList_EventArgs area = queueBufferedMessage_GetActiveArea.Dequeue();
                List<double> values = area.GetValues ();
                // Only messages with exactly 18 values are used. Of these, only the first six are
                // read, as XMin, XSize, YMin, YSize, ZMin, ZSize.
                if (values != null && values.Count == 18)
                  ProcessSensorNewActiveArea (area.Serial, values[0], values[1], values[2], values[3], values[4], values[5]);
              }

              // Keep only the newest frame if too many are queued
              int frameCount = queueBufferedMessage_FrameData.Count;
              // With more than two frames waiting, all but the newest frame are dropped. For
              // example, 5 queued frames leave 1, with all its parts. Two queued frames are both
              // kept so their parts can still be merged.
              if (frameCount > 2)
              {
                ulong newestIndex = queueBufferedMessage_FrameData.Last().FrameData.Stamp.FrameIndex;
                for (int i = 0; i < frameCount - 1; i++)
                {
                  if (queueBufferedMessage_FrameData.Peek().FrameData.Stamp.FrameIndex == newestIndex)
                    break;
                  FrameData_MessageInfo dropped = queueBufferedMessage_FrameData.Dequeue();
                  if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView (Types.LogLevel.Debug, DateTime.Now, "Show3DThread: OnData: Queue full; Throw FrameIndex: " + dropped.FrameData.GetStamp ().FrameIndex.ToString ());
                }
              }

              if (queueBufferedMessage_FrameData.Count > 0)
              {
                frameToShow = queueBufferedMessage_FrameData.Dequeue();
                // Merge following messages of the same frame
                Boolean done = queueBufferedMessage_FrameData.Count < 1;
                // Parts of one frame can arrive as separate messages. All queued messages with the
                // same frame index are merged into one frame before it is shown.
                while (!done)
                {
                  nextFrame = queueBufferedMessage_FrameData.Peek();
                  if (frameToShow.FrameData.Stamp.FrameIndex == nextFrame.FrameData.Stamp.FrameIndex)
                  {
                    nextFrame = queueBufferedMessage_FrameData.Dequeue();
                    frameToShow.FrameData.AttachFrameData (nextFrame.FrameData);
                    nextFrame = null;
                    done = queueBufferedMessage_FrameData.Count < 1;
                  }
                  else
                    done = true;
                }
              }
              Monitor.Exit (_lockMessage);
              gotLockMessage = false;
            }

            // A frame held back by pacing stays in frameToShow. It is retried on the next pass
            // unless a newer frame replaces it.
            if (frameToShow != null)
            {
              Boolean showFrame = true;
              Int64 lastTime = 0;
              if (_showFrameTimeMS > 0)
              {
                bool gotLockTime = false;
                Int64 now = DateTime.Now.Ticks;
                try
                {
                  Monitor.TryEnter (_syncLockTimeFrameProcessed, 1, ref gotLockTime);
                  if (gotLockTime)
                    lastTime = _lastTimeFrameProcessed;
                }
                finally
                {
                  if (gotLockTime)
                    Monitor.Exit (_syncLockTimeFrameProcessed);
                }

                if (!gotLockTime)
                {
                  showFrame = false;
                  if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView (Types.LogLevel.Warning, DateTime.Now, "Show3DThread: OnData: FrameIndex: " + frameToShow.FrameData.GetStamp ().FrameIndex.ToString () + " will be not shown!. Did not get the lock!");
                }
                else
                {
                  if (lastTime != 0)
                  {
                    // Ticks are 100 ns, so 200 ms gives 2,000,000 ticks. A frame is held back
                    // until that much time has passed since the last processed frame.
                    if (now - lastTime < _showFrameTimeMS * 10000d)
                    {
                      showFrame = false;
                      if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView (Types.LogLevel.Warning, DateTime.Now, "Show3DThread: OnData: FrameIndex: " + frameToShow.FrameData.GetStamp ().FrameIndex.ToString () + " will be not shown!. View time of the last processed frame is too short!");
                    }
                  }
                }
              }

              if (showFrame)
              {
                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                  Loggers.Instance.GeneralLogInstance.AddMessageToLogView (Types.LogLevel.Message, DateTime.Now, "Show3DThread: OnData: Send FrameIndex: " + frameToShow.FrameData.GetStamp ().FrameIndex.ToString ());
                // The VTK lock is held only while the work is posted. When called off the UI
                // thread, ProcessFrameDataExternal returns after BeginInvoke and the drawing runs
                // later on the UI thread.
                Monitor.TryEnter (_lockAddVTKData, 1000, ref gotLockVTK);
                if (gotLockVTK)
                {
                  ProcessFrameDataExternal (frameToShow);
                  gotLockVTK = false;
                  Monitor.Exit (_lockAddVTKData);
                }
                frameToShow = null;
              }
            }
          }
        }
        catch (Exception e)
        {
          if (Constants.MyLogLevel <= Types.LogLevel.Error)
            Loggers.Instance.GeneralLogInstance.AddMessageToLogView (Types.LogLevel.Error, DateTime.Now, "Show3DThread: OnData: Exception: " + e.Message + " || " + e.ToString ());
        }
      }
      finally
      {
        // Releases any lock still held when an exception ended the loop.
        if (gotLockMessage)
          Monitor.Exit (_lockMessage);
        if (gotLockVTK)
          Monitor.Exit (_lockAddVTKData);
      }
    }

    #endregion //Thread

    #region Component Designer generated code

    private void InitializeComponent ()
    {
      this.components = new System.ComponentModel.Container();
      this.timer_RunState = new System.Windows.Forms.Timer(this.components);
      this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
      this.panelView = new System.Windows.Forms.Panel();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.toolStripStatusLabelFrameIndex = new System.Windows.Forms.ToolStripStatusLabel();
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_ResetView = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_ColorPalette = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_IntensityPalette = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_UniformColorPalette = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_ShowHideFrame = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_ShowHideZScale = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItemExtendedSurfaceRepresentation = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripContainer1.ContentPanel.SuspendLayout();
      this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
      this.toolStripContainer1.SuspendLayout();
      this.statusStrip1.SuspendLayout();
      this.menuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // timer_RunState
      // 
      this.timer_RunState.Interval = 20;
      this.timer_RunState.Tick += new System.EventHandler(this.timer_RunState_Tick);
      // 
      // toolStripContainer1
      // 
      this.toolStripContainer1.BottomToolStripPanelVisible = false;
      this.toolStripContainer1.ContentPanel.Controls.Add(this.panelView);
      this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(672, 363);
      this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripContainer1.LeftToolStripPanelVisible = false;
      this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
      this.toolStripContainer1.Name = "toolStripContainer1";
      this.toolStripContainer1.RightToolStripPanelVisible = false;
      this.toolStripContainer1.Size = new System.Drawing.Size(672, 406);
      this.toolStripContainer1.TabIndex = 2;
      this.toolStripContainer1.Text = "toolStripContainer1";
      this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.statusStrip1);
      this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
      this.toolStripContainer1.TopToolStripPanel.Resize += new System.EventHandler(this.toolStripContainer1_TopToolStripPanel_Resize);
      // 
      // panelView
      // 
      this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelView.Location = new System.Drawing.Point(0, 0);
      this.panelView.Name = "panelView";
      this.panelView.Size = new System.Drawing.Size(672, 363);
      this.panelView.TabIndex = 2;
      this.panelView.Resize += new System.EventHandler(this.panelView_Resize);
      // 
      // statusStrip1
      // 
      this.statusStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.statusStrip1.AutoSize = false;
      this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.toolStripStatusLabelFrameIndex});
      this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
      this.statusStrip1.Location = new System.Drawing.Point(200, 0);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(115, 20);
      this.statusStrip1.SizingGrip = false;
      this.statusStrip1.Stretch = false;
      this.statusStrip1.TabIndex = 3;
      // 
      // toolStripStatusLabelFrameIndex
      // 
      this.toolStripStatusLabelFrameIndex.Name = "toolStripStatusLabelFrameIndex";
      this.toolStripStatusLabelFrameIndex.Size = new System.Drawing.Size(66, 15);
      this.toolStripStatusLabelFrameIndex.Text = "Frame: ----";
      // 
      // menuStrip1
      // 
      this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.toolStripMenuItem1});
      this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
      this.menuStrip1.Location = new System.Drawing.Point(7, 20);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(93, 23);
      this.menuStrip1.Stretch = false;
      this.menuStrip1.TabIndex = 1;
      this.menuStrip1.Text = "menuStrip1";
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.ToolStripMenuItem_ResetView,
      this.ToolStripMenuItem_ColorPalette,
      this.ToolStripMenuItem_IntensityPalette,
      this.ToolStripMenuItem_UniformColorPalette,
      this.ToolStripMenuItem_ShowHideFrame,
      this.ToolStripMenuItem_ShowHideZScale,
      this.ToolStripMenuItemExtendedSurfaceRepresentation});
      this.toolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(87, 19);
      this.toolStripMenuItem1.Text = "View options";
      this.toolStripMenuItem1.DropDownOpening += new System.EventHandler(this.toolStripMenuItem1_DropDownOpening);
      // 
      // ToolStripMenuItem_ResetView
      // 
      this.ToolStripMenuItem_ResetView.Name = "ToolStripMenuItem_ResetView";
      this.ToolStripMenuItem_ResetView.Size = new System.Drawing.Size(243, 22);
      this.ToolStripMenuItem_ResetView.Text = "Reset view";
      this.ToolStripMenuItem_ResetView.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
      // 
      // ToolStripMenuItem_ColorPalette
      // 
      this.ToolStripMenuItem_ColorPalette.Checked = true;
      this.ToolStripMenuItem_ColorPalette.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ToolStripMenuItem_ColorPalette.Name = "ToolStripMenuItem_ColorPalette";
      this.ToolStripMenuItem_ColorPalette.Size = new System.Drawing.Size(243, 22);
      this.ToolStripMenuItem_ColorPalette.Text = "Color palette";
      this.ToolStripMenuItem_ColorPalette.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
      // 
      // ToolStripMenuItem_IntensityPalette
      // 
      this.ToolStripMenuItem_IntensityPalette.Name = "ToolStripMenuItem_IntensityPalette";
      this.ToolStripMenuItem_IntensityPalette.Size = new System.Drawing.Size(243, 22);
      this.ToolStripMenuItem_IntensityPalette.Text = "Intensity overlay (if available)";
      this.ToolStripMenuItem_IntensityPalette.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
      // 
      // ToolStripMenuItem_UniformColorPalette
      // 
      this.ToolStripMenuItem_UniformColorPalette.Name = "ToolStripMenuItem_UniformColorPalette";
      this.ToolStripMenuItem_UniformColorPalette.Size = new System.Drawing.Size(243, 22);
      this.ToolStripMenuItem_UniformColorPalette.Text = "Uniform color palette";
      this.ToolStripMenuItem_UniformColorPalette.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
      // 
      // ToolStripMenuItem_ShowHideFrame
      // 
      this.ToolStripMenuItem_ShowHideFrame.Name = "ToolStripMenuItem_ShowHideFrame";
      this.ToolStripMenuItem_ShowHideFrame.Size = new System.Drawing.Size(243, 22);
      this.ToolStripMenuItem_ShowHideFrame.Text = "Show/Hide frame";
      this.ToolStripMenuItem_ShowHideFrame.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
      // 
      // ToolStripMenuItem_ShowHideZScale
      // 
      this.ToolStripMenuItem_ShowHideZScale.Name = "ToolStripMenuItem_ShowHideZScale";
      this.ToolStripMenuItem_ShowHideZScale.Size = new System.Drawing.Size(243, 22);
      this.ToolStripMenuItem_ShowHideZScale.Text = "Show/Hide z scale";
      this.ToolStripMenuItem_ShowHideZScale.Visible = false;
      this.ToolStripMenuItem_ShowHideZScale.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
      // 
      // ToolStripMenuItemExtendedSurfaceRepresentation
      // 
      this.ToolStripMenuItemExtendedSurfaceRepresentation.Name = "ToolStripMenuItemExtendedSurfaceRepresentation";
      this.ToolStripMenuItemExtendedSurfaceRepresentation.Size = new System.Drawing.Size(243, 22);
      this.ToolStripMenuItemExtendedSurfaceRepresentation.Text = "Extended surface representation";
      this.ToolStripMenuItemExtendedSurfaceRepresentation.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
      // 
      // GoHMI_Show3D
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.toolStripContainer1);
      this.Name = "GoHMI_Show3D";
      this.Size = new System.Drawing.Size(672, 406);
      this.Load += new System.EventHandler(this.GoHMI_Show3D_Load);
      this.toolStripContainer1.ContentPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.PerformLayout();
      this.toolStripContainer1.ResumeLayout(false);
      this.toolStripContainer1.PerformLayout();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
