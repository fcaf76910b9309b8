/*
 * Holds the settings for one 2D point in a visualizer output: where its position comes from, plus
 * a size and a color. The position comes either from a single point feature ID or from a pair of X
 * and Z measurement IDs. Definition picks which ID fields matter; Set_FeatureID and Set_MeasIDs
 * switch that mode and store the IDs in one step, and IsValid checks the IDs the current mode
 * uses. The list getters fill only the point-feature or measurement list and return every other
 * list empty. WriteXML and ReadXML round-trip the fields through child elements of a "Point2D"
 * node, and ReadXML calls Clear to restore defaults when a read fails.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace GoHMI.MyVisualizerOutput
{
  /// <summary>
  /// Unset IDs are held as -1; a point counts as usable only when the IDs its Definition needs are
  /// zero or greater.
  /// </summary>
  public class ElementPoint2D : ElementBase
  {
    private Int32 _dataSource_PointFeatureID;   // Used when Definition is edm_Point_Feat
    private Int32 _dataSource_XMeasID;          // Used when Definition is edm_Point_Meas
    private Int32 _dataSource_ZMeasID;          // Used when Definition is edm_Point_Meas

    public override Types.ElementType Type
    {
      get { return _type; }
    }

    public override Types.ElementDefinitionMethod Definition
    {
      get { return _definition; }
      // Values other than the two point methods are ignored without error, so Definition keeps its
      // previous value; assigning a profile method, for example, leaves edm_Point_Feat in place.
      set
      { if (value == Types.ElementDefinitionMethod.edm_Point_Feat || value == Types.ElementDefinitionMethod.edm_Point_Meas)
        { _definition = value; }
      }
    }

    public override System.Double Transparency { get; set; }

    public override System.Double Size
    {
      get { return _size; }
      // Clamps to a floor of 0.1: assigning 0.05 stores 0.1, while 0.1 or more is stored as given;
      // no upper bound is applied.
      set
      {
        if (value < 0.1)
        { _size = 0.1; return; }
        _size = value;
      }
    }


    public override System.Drawing.Color MyColor
    {
      get { return _myColor; }
      set { _myColor = value; }
    }

    public Int32 DataSource_PointFeatureID
    {
      get { return _dataSource_PointFeatureID; }
      set { _dataSource_PointFeatureID = value; }
    }
    public Int32 DataSource_XMeasID
    {
      get { return _dataSource_XMeasID; }
      set { _dataSource_XMeasID = value; }
    }
    public Int32 DataSource_ZMeasID
    {
      get { return _dataSource_ZMeasID; }
      set { _dataSource_ZMeasID = value; }
    }

    /// <summary>
    /// Definition is set before Clear because Clear resets only the IDs, size and color and leaves
    /// the mode alone; a new point therefore starts in feature mode with no IDs, size 0.5 and
    /// yellow.
    /// </summary>
    public ElementPoint2D()
    {
      _type = Types.ElementType.elem_Point2D;
      Definition = Types.ElementDefinitionMethod.edm_Point_Feat;

      this.Clear();
    }

    /// <summary>
    /// Marks all three IDs as unset with -1, so IsValid returns false until an ID is assigned;
    /// Definition and Transparency keep their values.
    /// </summary>
    public void Clear()
    {
      _dataSource_PointFeatureID = -1;
      _dataSource_XMeasID = -1;
      _dataSource_ZMeasID = -1;

      _size = 0.5;
      _myColor = Color.Yellow;
    }

    /// <summary>
    /// Copies the mode, all three IDs, size and color from another element of the same ElementType
    /// and returns true; any other type leaves this object untouched and returns false.
    /// Transparency is not copied.
    /// </summary>
    public override Boolean AssignFromBase(ElementBase source)
    {
      if (source.Type != Types.ElementType.elem_Point2D) return false;
      ElementPoint2D copyFrom = (ElementPoint2D)source; // Safe to cast because an incoming element of that type will have these params
      // Goes through the Definition setter, so only the two point methods are taken over.
      Definition = copyFrom.Definition;
      this._dataSource_PointFeatureID = copyFrom._dataSource_PointFeatureID;
      this._dataSource_XMeasID = copyFrom._dataSource_XMeasID;
      this._dataSource_ZMeasID = copyFrom._dataSource_ZMeasID;
      this._size = copyFrom._size;
      this._myColor = copyFrom._myColor;
      return true;
    }

    /// <summary>
    /// Same copy as AssignFromBase for a caller that already holds an ElementPoint2D, with no type
    /// check and no result.
    /// </summary>
    public void AssignFrom(ElementPoint2D source)
    {
      Definition = source.Definition;
      this._dataSource_PointFeatureID = source._dataSource_PointFeatureID;
      this._dataSource_XMeasID = source._dataSource_XMeasID;
      this._dataSource_ZMeasID = source._dataSource_ZMeasID;
      this._size = source._size;
      this._myColor = source._myColor;
    }


    /// <summary>
    /// Switches to feature mode and stores the ID in one step, then reports IsValid;
    /// Set_FeatureID(-1) still switches the mode but returns false. The measurement IDs are kept,
    /// so switching back later does not lose them.
    /// </summary>
    public Boolean Set_FeatureID(Int32 featureID)
    {
      _definition = Types.ElementDefinitionMethod.edm_Point_Feat;
      _dataSource_PointFeatureID = featureID;
      return IsValid();
    }
    /// <summary>
    /// Switches to measurement mode with both IDs and returns IsValid; for example (4, 9) returns
    /// true, while (4, -1) stores both values but returns false because Z is unset.
    /// </summary>
    public Boolean Set_MeasIDs(Int32 pointXMeasID, Int32 pointZMeasID)
    {
      _definition = Types.ElementDefinitionMethod.edm_Point_Meas;
      _dataSource_XMeasID = pointXMeasID;
      _dataSource_ZMeasID = pointZMeasID;
      return IsValid();
    }

    /// <summary>
    /// Checks only the IDs the current Definition uses: feature mode needs a point feature ID of 0
    /// or more, and measurement mode needs both X and Z IDs of 0 or more. Any other Definition is
    /// reported invalid.
    /// </summary>
    public Boolean IsValid()
    {
      switch (this.Definition)
      {
        case Types.ElementDefinitionMethod.edm_Point_Feat:
          if (_dataSource_PointFeatureID <= -1) return false; // Invalid Feature ID
          return true;
        case Types.ElementDefinitionMethod.edm_Point_Meas:
          if (_dataSource_XMeasID <= -1) return false; // Invalid overide ID
          if (_dataSource_ZMeasID <= -1) return false; // Invalid overide ID
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Reuses and clears the caller's list, or creates one if it is null, so the caller always gets
    /// a non-null list. A valid measurement-mode point yields X then Z, e.g. [3, 7]; the list stays
    /// empty in feature mode or when IsValid fails.
    /// </summary>
    public override void GetMeasIDList(ref List<Int32> MeasIDs)
    {
      if (MeasIDs == null)
        MeasIDs = new List<Int32>();
      else
        MeasIDs.Clear();
      if (this.IsValid() == false) return;
      switch (this.Definition)
      {
        case Types.ElementDefinitionMethod.edm_Point_Meas:
          MeasIDs.Add(_dataSource_XMeasID);
          MeasIDs.Add(_dataSource_ZMeasID);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Returns the single point feature ID only for a valid feature-mode point; otherwise the list
    /// comes back empty.
    /// </summary>
    public override void GetPointFeatureIDList(ref List<Int32> FeatIDs)
    {
      if (FeatIDs == null)
        FeatIDs = new List<Int32>();
      else
        FeatIDs.Clear();
      if (this.IsValid() == false) return;
      switch (this.Definition)
      {
        case Types.ElementDefinitionMethod.edm_Point_Feat:
          FeatIDs.Add(_dataSource_PointFeatureID);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// A point uses no line, plane, circle, tool data, surface or profile sources, so this getter
    /// and the ones after it only hand back an empty list, created if null.
    /// </summary>
    public override void GetLineFeatureIDList(ref List<Int32> FeatIDs)
    {
      if (FeatIDs == null)
        FeatIDs = new List<Int32>();
      else
        FeatIDs.Clear();
    }

    public override void GetPlaneFeatureIDList(ref List<Int32> FeatIDs)
    {
      if (FeatIDs == null)
        FeatIDs = new List<Int32>();
      else
        FeatIDs.Clear();
    }

    public override void GetCircleFeatureIDList(ref List<Int32> FeatIDs)
    {
      if (FeatIDs == null)
        FeatIDs = new List<Int32>();
      else
        FeatIDs.Clear();
    }


    public override void GetToolDataIDList(ref List<Int32> ToolDataIDs)
    {
      if (ToolDataIDs == null)
        ToolDataIDs = new List<Int32>();
      else
        ToolDataIDs.Clear();
    }

    public override void GetSurfaceDataSourceList(ref List<Int32> DataSources)
    {
      if (DataSources == null)
        DataSources = new List<Int32>();
      else
        DataSources.Clear();
    }

    public override void GetSurfaceIntensityDataSourceList(ref List<Int32> DataSources)
    {
      if (DataSources == null)
        DataSources = new List<Int32>();
      else
        DataSources.Clear();
    }

    public override void GetProfileDataSourceList(ref List<Int32> DataSources)
    {
      if (DataSources == null)
        DataSources = new List<Int32>();
      else
        DataSources.Clear();
    }

    /// <summary>
    /// The element name that WriteXML and ReadXML require on the node they are given.
    /// </summary>
    public override String GetNodeName()
    {
      return "Point2D";
    }

    /// <summary>
    /// Writes every field as a child element in a fixed order, whatever the Definition is, so
    /// unused IDs are stored too, usually as -1. The node must already be named Point2D, and
    /// ReadXML reads the same element names back. Returns false and leaves the node empty if any
    /// element cannot be created or appended.
    /// </summary>
    public override Boolean WriteXML(ref XmlNode node)
    {
      if (node == null) return false;
      Boolean goodFlag = true;

      // Confirm the node that we're receiving is the XML node to be written to
      if (node.Name != this.GetNodeName()) return false;

      // Clear out incoming node
      if (node.HasChildNodes) node.RemoveAll();

      // New elements must be created by the document that owns the node; a document node has no
      // owner, so in that case it is used itself.
      XmlDocument myDoc = node.OwnerDocument;
      if (myDoc == null)
      { // Maybe the XmlNode we're given is the Document itself?
        if (node.NodeType == XmlNodeType.Document)
          myDoc = (XmlDocument)node;
        else
          return false; // Bad XmlNode information, stop
      }
      XmlElement myElem = null;
      XmlText myText = null;
      try
      {
        myElem = myDoc.CreateElement(string.Empty, "Definition", string.Empty);
        // The enum name, e.g. edm_Point_Feat, is written so that ReadXML can match it as a string.
        myText = myDoc.CreateTextNode(this.Definition.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        myElem = myDoc.CreateElement(string.Empty, "FeatureID", string.Empty);
        myText = myDoc.CreateTextNode(this._dataSource_PointFeatureID.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        myElem = myDoc.CreateElement(string.Empty, "Point_MeasID_X", string.Empty);
        myText = myDoc.CreateTextNode(this._dataSource_XMeasID.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        myElem = myDoc.CreateElement(string.Empty, "Point_MeasID_Z", string.Empty);
        myText = myDoc.CreateTextNode(this._dataSource_ZMeasID.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        myElem = myDoc.CreateElement(string.Empty, "Size", string.Empty);
        // Three decimals: a size of 0.5 is written as 0.500, so finer sizes are rounded on save.
        myText = myDoc.CreateTextNode(this._size.ToString("F3"));
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        myElem = myDoc.CreateElement(string.Empty, "Color_Red", string.Empty);
        // Only red, green and blue are stored; alpha is not, and ReadXML rebuilds the color as
        // fully opaque.
        myText = myDoc.CreateTextNode(this._myColor.R.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        myElem = myDoc.CreateElement(string.Empty, "Color_Green", string.Empty);
        myText = myDoc.CreateTextNode(this._myColor.G.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        myElem = myDoc.CreateElement(string.Empty, "Color_Blue", string.Empty);
        myText = myDoc.CreateTextNode(this._myColor.B.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);
      }
      catch (InvalidOperationException exi)
      {
        String errMsg = exi.Message;
        goodFlag = false;  // Structural error, stop looking further
      }
      catch (System.ArgumentException exa)
      {
        String errMsg = exa.Message;
        goodFlag = false;  // Xml encoding error, stop looking further
      }

      // Clear out the bad record
      if (goodFlag == false) node.RemoveAll();
      return goodFlag;
    }

    /// <summary>
    /// Reads the elements WriteXML produces, in the same order, and stops at the first one that is
    /// missing or out of range. Success returns true with every field replaced; failure returns
    /// false after Clear, so the IDs, size and color are back to their defaults.
    /// </summary>
    public override Boolean ReadXML(XmlNode node)
    {
      if (node == null) return false;
      Boolean goodFlag = true;

      // Confirm the node that we're receiving is the XML node to be written to
      if (node.Name != this.GetNodeName()) return false;

      // Confirm that we have a good Xml document
      if (node.OwnerDocument == null)
      { // Maybe the XmlNode we're given is the Document itself?
        if (node.NodeType == XmlNodeType.Document)
          _ = (XmlDocument)node;
        else
          return false; // Bad XmlNode information, stop
      }

      // Clear out the output structure before we start filling it with data
      this.Clear();

      // Get values from the XML
      String prefix = "";
      String data;
      String s;
      Int32 i;
      Double d;

      // Only the two point method names are accepted; any other text fails the whole read.
      data = prefix + "Definition";
      goodFlag = XMLTools.GetXMLStringValue(node, data, out s);
      if (goodFlag)
      {
        switch (s)
        {
          case "edm_Point_Feat":
            this.Definition = Types.ElementDefinitionMethod.edm_Point_Feat;
            break;
          case "edm_Point_Meas":
            this.Definition = Types.ElementDefinitionMethod.edm_Point_Meas;
            break;
          default:
            goodFlag = false; // Invalid string value
            break;
        }
      }

      // Each later step runs only while goodFlag is still true, so one bad element skips all the
      // elements that follow.
      if (goodFlag)
      {
        data = prefix + "FeatureID";
        goodFlag = XMLTools.GetXMLInt32Value(node, data, out i);
        if (goodFlag)
        {
          this._dataSource_PointFeatureID = i;
        }
      }

      if (goodFlag)
      {
        data = prefix + "Point_MeasID_X";
        goodFlag = XMLTools.GetXMLInt32Value(node, data, out i);
        if (goodFlag)
        {
          this._dataSource_XMeasID = i;
        }
      }

      if (goodFlag)
      {
        data = prefix + "Point_MeasID_Z";
        goodFlag = XMLTools.GetXMLInt32Value(node, data, out i);
        if (goodFlag)
        {
          this._dataSource_ZMeasID = i;
        }
      }

      if (goodFlag)
      {
        data = prefix + "Size";
        goodFlag = XMLTools.GetXMLDoubleValue(node, data, out d);
        if (goodFlag)
        {
          this._size = d;
        }
      }
      // Channels are collected into locals first, and the color is built only when all three are
      // in range, so a partial color never reaches MyColor.
      byte r;
      byte g;
      byte b;
      r = 0;
      g = 0;
      b = 0;
      if (goodFlag)
      {
        data = prefix + "Color_Red";
        goodFlag = XMLTools.GetXMLInt32Value(node, data, out i);
        // Values outside 0 to 255 fail the read; 300, for example, is rejected rather than wrapped
        // by the byte cast.
        if (goodFlag && i > -1 && i < 256)
        {
          r = (byte)i;
        }
        else
        {
          goodFlag = false;
        }
      }

      if (goodFlag)
      {
        data = prefix + "Color_Green";
        goodFlag = XMLTools.GetXMLInt32Value(node, data, out i);
        if (goodFlag && i > -1 && i < 256)
        {
          g = (byte)i;
        }
        else
        {
          goodFlag = false;
        }
      }

      if (goodFlag)
      {
        data = prefix + "Color_Blue";
        goodFlag = XMLTools.GetXMLInt32Value(node, data, out i);
        if (goodFlag && i > -1 && i < 256)
        {
          b = (byte)i;
        }
        else
        {
          goodFlag = false;
        }
      }

      if (goodFlag)
      {
        // FromArgb with three values gives alpha 255.
        this.MyColor = Color.FromArgb(r, g, b);
      }

      // Purge incoming values if the XML did not parse
      if (goodFlag == false) this.Clear();
      return goodFlag;
    }
  }
}
