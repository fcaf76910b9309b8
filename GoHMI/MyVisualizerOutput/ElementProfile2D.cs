/*
 * Holds the settings for one 2D profile in a visualizer output, plus a points-only flag, a size
 * and a color. The profile draws either raw profile data from a data source ID or tool data from a
 * tool data ID. Definition selects which of the two IDs matters; Set_DataSourceID and
 * Set_ToolDataID switch the mode and store an ID together, and IsValid checks the active ID. The
 * list getters report that ID through the profile data source list or the tool data list and
 * return every other list empty. WriteXML and ReadXML round-trip the fields through a "Profile2D"
 * node, and ReadXML calls Clear to restore defaults when a read fails.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace GoHMI.MyVisualizerOutput
{
  /// <summary>
  /// Unset IDs are held as -1; a new or cleared profile is red, size 0.5, with ShowOnlyPoints off.
  /// </summary>
  public class ElementProfile2D : ElementBase
  {
    private System.Int32 _dataSource_RawData;   // Used when Definition is edm_Profile_RawData
    private System.Int32 _dataSource_ToolDataID;  // Used when Definition is edm_ToolData

    private Boolean     _showOnlyPoints;

    public override Types.ElementType Type
    {
      get { return _type; }
    }

    public override Types.ElementDefinitionMethod Definition
    {
      get { return _definition; }
      // Assignments other than the two profile methods are ignored, leaving the previous
      // Definition in place.
      set
      { if (value == Types.ElementDefinitionMethod.edm_Profile_RawData || value == Types.ElementDefinitionMethod.edm_Profile_ToolData)
        { _definition = value; }
      }
    }

    public override System.Double Transparency { get; set; }

    public override System.Double Size
    {
      get { return _size; }
      // Floor of 0.1: 0.02 is stored as 0.1, and there is no upper limit.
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

    public System.Int32 DataSource_RawData
    {
      get { return _dataSource_RawData; }
      set { _dataSource_RawData = value; }
    }
    public System.Int32 DataSource_ToolDataID
    {
      get { return _dataSource_ToolDataID; }
      set { _dataSource_ToolDataID = value; }
    }

    public Boolean ShowOnlyPoints
    {
      get { return _showOnlyPoints; }
      set { _showOnlyPoints = value; }
    }

    /// <summary>
    /// Definition is set here because Clear leaves it unchanged, so a new profile starts in raw
    /// data mode.
    /// </summary>
    public ElementProfile2D()
    {
      _type = Types.ElementType.elem_Profile2D;
      Definition = Types.ElementDefinitionMethod.edm_Profile_RawData;
      _showOnlyPoints = false;

      this.Clear();
    }

    /// <summary>
    /// Resets both IDs to -1 and resets the points-only flag, size and color; Definition and
    /// Transparency are not touched.
    /// </summary>
    public void Clear()
    {
      _dataSource_RawData = -1;
      _dataSource_ToolDataID = -1;
      _showOnlyPoints = false;

      _size = 0.5;
      _myColor = Color.Red;
    }

    /// <summary>
    /// Copies the mode, both IDs, the points-only flag, size and color when the source's
    /// ElementType is a profile, and returns true; otherwise nothing changes and it returns false.
    /// Transparency is not copied.
    /// </summary>
    public override Boolean AssignFromBase(ElementBase source)
    {
      if (source.Type != Types.ElementType.elem_Profile2D)
        return false;

      ElementProfile2D copyFrom = (ElementProfile2D)source; // Safe to cast because we just checked the Type above
      Definition = copyFrom.Definition;
      _dataSource_RawData = copyFrom._dataSource_RawData;
      _dataSource_ToolDataID = copyFrom._dataSource_ToolDataID;

      _showOnlyPoints = copyFrom._showOnlyPoints;
      _size = copyFrom._size;
      _myColor = copyFrom._myColor;
      return true;
    }

    /// <summary>
    /// Typed form of AssignFromBase, without the type check or a result.
    /// </summary>
    public void AssignFrom(ElementProfile2D source)
    {
      Definition = source.Definition;
      this._dataSource_RawData = source._dataSource_RawData;
      this._dataSource_ToolDataID = source._dataSource_ToolDataID;

      this._showOnlyPoints = source._showOnlyPoints;
      this._size = source._size;
      this._myColor = source._myColor;
    }

    /// <summary>
    /// Switches to raw data mode, stores the ID and returns IsValid; the tool data ID is kept for a
    /// later switch back.
    /// </summary>
    public Boolean Set_DataSourceID(System.Int32 dataSourceID)
    {
      _definition = Types.ElementDefinitionMethod.edm_Profile_RawData;
      _dataSource_RawData = dataSourceID; ;
      return IsValid();
    }
    /// <summary>
    /// Switches to tool data mode: Set_ToolDataID(2) returns true, while Set_ToolDataID(-1)
    /// switches the mode but returns false.
    /// </summary>
    public Boolean Set_ToolDataID(System.Int32 toolDataID)
    {
      _definition = Types.ElementDefinitionMethod.edm_Profile_ToolData;
      _dataSource_ToolDataID = toolDataID;
      return IsValid();
    }

    /// <summary>
    /// Only the active mode's ID is checked. Raw data mode rejects only -1, the unset marker, while
    /// tool data mode rejects every negative ID.
    /// </summary>
    public Boolean IsValid()
    {
      switch (this.Definition)
      {
        case Types.ElementDefinitionMethod.edm_Profile_RawData:
          if (_dataSource_RawData == -1) return false; // Invalid overide ID
          return true;
        case Types.ElementDefinitionMethod.edm_Profile_ToolData:
          if (_dataSource_ToolDataID <= -1) return false; // Invalid overide ID
          return true;
        default:
          return false;
      }       
    }

    /// <summary>
    /// A profile has no measurement, point, line, plane or circle sources, so these getters return
    /// an empty list, reusing and clearing the caller's list or creating one if it is null.
    /// </summary>
    public override void GetMeasIDList(ref List<Int32> MeasIDs)
    {
      if (MeasIDs == null)
        MeasIDs = new List<Int32>();
      else
        MeasIDs.Clear();
    }

    public override void GetPointFeatureIDList(ref List<Int32> FeatIDs)
    {
      if (FeatIDs == null)
        FeatIDs = new List<Int32>();
      else
        FeatIDs.Clear();
    }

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

    /// <summary>
    /// Adds the tool data ID only for a valid tool-data profile, e.g. [2]; in raw data mode, or
    /// when the profile is invalid, the list is left empty.
    /// </summary>
    public override void GetToolDataIDList(ref List<Int32> ToolDataIDs)
    {
      if (ToolDataIDs == null)
        ToolDataIDs = new List<Int32>();
      else
        ToolDataIDs.Clear();
      if (this.IsValid() == false) return;
      switch (this.Definition)
      {
        case Types.ElementDefinitionMethod.edm_Profile_ToolData:
          ToolDataIDs.Add(_dataSource_ToolDataID);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// There are no surface sources either, so the list comes back empty.
    /// </summary>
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

    /// <summary>
    /// Gives the raw data source ID only when the profile is valid and in raw data mode; this is
    /// the only getter that reports that ID.
    /// </summary>
    public override void GetProfileDataSourceList(ref List<Int32> DataSources)
    {
      if (DataSources == null)
        DataSources = new List<Int32>();
      else
        DataSources.Clear();
      if (this.IsValid() == false) return;
      switch (this.Definition)
      {
        case Types.ElementDefinitionMethod.edm_Profile_RawData:
          DataSources.Add(_dataSource_RawData);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// The name that the node passed to WriteXML and ReadXML must carry.
    /// </summary>
    public override String GetNodeName()
    {
      return "Profile2D";
    }

    /// <summary>
    /// Writes every field as a child element of the Profile2D node, including the ID the current
    /// mode does not use, in the order ReadXML expects. Any creation or append error empties the
    /// node and returns false.
    /// </summary>
    public override Boolean WriteXML(ref XmlNode node)
    {
      if (node == null) return false;
      Boolean goodFlag = true;

      // Confirm the node that we're receiving is the XML node to be written to
      if (node.Name != this.GetNodeName()) return false;

      // Clear out incoming node
      if (node.HasChildNodes) node.RemoveAll();

      // Elements must be created by the owning document; a document node passed in directly serves
      // as its own document.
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
        // Writes the enum name, e.g. edm_Profile_ToolData, which ReadXML compares as text.
        myText = myDoc.CreateTextNode(this.Definition.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        // The raw data source ID is stored under the element name ProfileID.
        myElem = myDoc.CreateElement(string.Empty, "ProfileID", string.Empty);
        myText = myDoc.CreateTextNode(this._dataSource_RawData.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        myElem = myDoc.CreateElement(string.Empty, "ToolDataID", string.Empty);
        myText = myDoc.CreateTextNode(this._dataSource_ToolDataID.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        myElem = myDoc.CreateElement(string.Empty, "ShowPoints", string.Empty);
        // Stored under ShowPoints in the Boolean text form, True or False.
        myText = myDoc.CreateTextNode(this._showOnlyPoints.ToString());
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        myElem = myDoc.CreateElement(string.Empty, "Size", string.Empty);
        // Three decimals, so 0.5 is written as 0.500.
        myText = myDoc.CreateTextNode(this._size.ToString("F3"));
        myElem.AppendChild(myText);
        node.AppendChild(myElem);

        // Only RGB is written, so the color comes back opaque on read.
        myElem = myDoc.CreateElement(string.Empty, "Color_Red", string.Empty);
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
    /// Mirrors WriteXML: it reads Definition, the two IDs, the points-only flag, the size and the
    /// color in order, stopping at the first element that is missing or invalid. On failure, Clear
    /// resets everything except Definition, and false is returned.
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

      // Any Definition text other than the two profile method names fails the read.
      data = prefix + "Definition";
      goodFlag = XMLTools.GetXMLStringValue(node, data, out s);
      if (goodFlag)
      {
        switch (s)
        {
          case "edm_Profile_RawData":
            this.Definition = Types.ElementDefinitionMethod.edm_Profile_RawData;
            break;
          case "edm_Profile_ToolData":
            this.Definition = Types.ElementDefinitionMethod.edm_Profile_ToolData;
            break;
          default:
            goodFlag = false; // Invalid string value
            break;
        }
      }

      if (goodFlag)
      {
        data = prefix + "ProfileID";
        goodFlag = XMLTools.GetXMLInt32Value(node, data, out i);
        if (goodFlag)
        {
          this._dataSource_RawData = i;
        }
      }

      if (goodFlag)
      {
        data = prefix + "ToolDataID";
        goodFlag = XMLTools.GetXMLInt32Value(node, data, out i);
        if (goodFlag)
        {
          this._dataSource_ToolDataID = i;
        }
      }

      if (goodFlag)
      {
        data = prefix + "ShowPoints";
        // Unlike the other elements, a missing or unreadable ShowPoints does not fail the read:
        // goodFlag is forced back to true and the flag stays off.
        goodFlag = XMLTools.GetXMLBoolValue(node, data, out Boolean showPoints);
        if (goodFlag)
        {
          this._showOnlyPoints = showPoints;
        }
        else
        {
          // This field was added in a later version, so if it's missing then just set it default false
          this._showOnlyPoints = false;
          goodFlag = true;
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
      // Color channels are gathered into locals and applied together only when all three pass.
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
        // Each channel must be 0 to 255; -1 or 256, for example, fails the read instead of being
        // cast into a byte.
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
        // Three-argument FromArgb sets alpha to 255.
        this.MyColor = Color.FromArgb(r, g, b);
      }

      // Purge incoming values if the XML did not parse
      if (goodFlag == false) this.Clear();
      return goodFlag;
    }
  }
}
