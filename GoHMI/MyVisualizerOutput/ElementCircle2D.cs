/*
 * Describes a two-dimensional circle for the visualizer by recording which source IDs supply its
 * geometry under one of three definition methods: a whole circle feature, a center point feature
 * plus a radius measurement, or separate X and Z center measurements plus a radius measurement.
 * Unused IDs hold -1, and IsValid checks only the IDs the current definition needs. The Set_
 * methods switch the definition and fill in its IDs in one call. The Get...IDList overrides report
 * the IDs the current definition draws on, so callers can collect what this element depends on.
 * WriteXML and ReadXML round trip the definition, all five IDs, the size and the RGB color under a
 * Circle2D node, and Clear resets the IDs, size and color to their defaults.
 */
using System.Drawing;

using System.Xml;

using System.Collections.Generic;

using static GoHMI.Types;

namespace GoHMI.MyVisualizerOutput
{

public class ElementCircle2D : ElementBase
{
    // IMPLEMENT ABSTRACT MEMBERS
    #region IMPLEMENT INHERITED ABSTRACT MEMBERS
    public override ElementType Type
    {
        // Returns the element kind set in the constructor, which is elem_Circle2D for this class;
        // AssignFromBase relies on it before casting.
        get
        {
            return _type;
        }
    }

    public override ElementDefinitionMethod Definition
    {
        get
        {
            return this._definition;
        }
        set
        {
            // Only the three circle definitions are accepted. Any other value is silently ignored
            // and the previous definition is kept, so this setter cannot put a non-circle
            // definition in place.
            if ((value == ElementDefinitionMethod.edm_Circle2D_Feature) || (value == ElementDefinitionMethod.edm_Circle2D_CenterFeat) || (value == ElementDefinitionMethod.edm_Circle2D_CenterMeas))
            {
                this._definition = value;
            }
        }
    }

    public override double Transparency
    {
        // Plain stored value; Clear, the copy methods and the XML methods do not touch it.
        get;
        set;
    }

    public override double Size
    {
        get
        {
            return _size;
        }
        set
        {
            // Sizes below 0.1 are raised to 0.1, so assigning 0.05 stores 0.1, while 0.25 is kept
            // as is.
            if (value < 0.1)
            {
                this._size = 0.1;
            }
            else
            {
                this._size = value;
            }
        }
    }

    public override System.Drawing.Color MyColor
    {
        get
        {
            return this._myColor;
        }
        set
        {
            this._myColor = value;
        }
    }
    #endregion

    #region data
    /// <summary>
    /// Each ID below uses -1 to mean unassigned, and IsValid treats any value above -1 as set. All
    /// five are kept whatever the definition, so switching definitions leaves the IDs used by the
    /// other definitions in place.
    /// </summary>
    private int _dataSource_CircleFeatureID;
    private int _dataSource_CenterPointFeatureID;
    private int _dataSource_CenterPointXMeasID;
    private int _dataSource_CenterPointZMeasID;
    private int _dataSource_RadiusMeasID;
    #endregion
    public int DataSource_CircleFeatureID
    {
        get
        {
            return this._dataSource_CircleFeatureID;
        }
        set
        {
            _dataSource_CircleFeatureID = value;
        }
    }
    public int DataSource_CenterPointFeatureID
    {
        get
        {
            return this._dataSource_CenterPointFeatureID;
        }
        set
        {
            this._dataSource_CenterPointFeatureID = value;
        }
    }
    public int DataSource_CenterPointXMeasID
    {
        get
        {
            return this._dataSource_CenterPointXMeasID;
        }
        set
        {
            this._dataSource_CenterPointXMeasID = value;
        }
    }
    public int DataSource_CenterPointZMeasID
    {
        get
        {
            return this._dataSource_CenterPointZMeasID;
        }
        set
        {
            this._dataSource_CenterPointZMeasID = value;
        }
    }
    public int DataSource_RadiusMeasID
    {
        get
        {
            return this._dataSource_RadiusMeasID;
        }
        set
        {
            this._dataSource_RadiusMeasID = value;
        }
    }

    public ElementCircle2D() : base()
    {
        // The type is fixed first and the definition starts as a single circle feature. Clear then
        // marks every ID as unassigned, so a new element reports IsValid false until an ID is
        // given.
        this._type = ElementType.elem_Circle2D;
        this.Definition = ElementDefinitionMethod.edm_Circle2D_Feature;
        Clear();
    }
    /// <summary>
    /// Resets the five IDs to -1, the size to 0.5 and the color to yellow, but leaves the
    /// definition as it is; ReadXML calls it before reading and again after any failure.
    /// </summary>
    public void Clear()
    {
        this._dataSource_CircleFeatureID = -1;
        this._dataSource_CenterPointFeatureID = -1;
        this._dataSource_CenterPointXMeasID = -1;
        this._dataSource_CenterPointZMeasID = -1;
        this._dataSource_RadiusMeasID = -1;
        this._size = 0.5;
        this._myColor = System.Drawing.Color.Yellow;
    }
    public override bool AssignFromBase(ElementBase source)
    {
        // This type check guards the downcast below; a source of any other element kind is not
        // read, and false is returned.
        if (source.Type != ElementType.elem_Circle2D)
        {
            return false;
        }
        ElementCircle2D sourceCircle = (ElementCircle2D)source;
        // The definition goes through its setter, while the IDs, size and color are copied
        // straight from the source's fields.
        this.Definition = sourceCircle.Definition;
        this._dataSource_CircleFeatureID = sourceCircle._dataSource_CircleFeatureID;
        this._dataSource_CenterPointFeatureID = sourceCircle._dataSource_CenterPointFeatureID;
        this._dataSource_CenterPointXMeasID = sourceCircle._dataSource_CenterPointXMeasID;
        this._dataSource_CenterPointZMeasID = sourceCircle._dataSource_CenterPointZMeasID;
        this._dataSource_RadiusMeasID = sourceCircle._dataSource_RadiusMeasID;
        this._size = sourceCircle._size;
        this._myColor = sourceCircle._myColor;
        return true;
    }
    /// <summary>
    /// Performs the same copy as AssignFromBase for a caller that already holds an ElementCircle2D,
    /// so no type check or bool result is needed.
    /// </summary>
    public void AssignFrom(ElementCircle2D source)
    {
        this.Definition = source.Definition;
        this._dataSource_CircleFeatureID = source._dataSource_CircleFeatureID;
        this._dataSource_CenterPointFeatureID = source._dataSource_CenterPointFeatureID;
        this._dataSource_CenterPointXMeasID = source._dataSource_CenterPointXMeasID;
        this._dataSource_CenterPointZMeasID = source._dataSource_CenterPointZMeasID;
        this._dataSource_RadiusMeasID = source._dataSource_RadiusMeasID;
        this._size = source._size;
        this._myColor = source._myColor;
    }
    public bool Set_FeatureID(int featureID)
    {
        // The definition field is written directly and only the circle feature ID changes; center
        // and radius IDs from an earlier definition remain. The result comes from IsValid, so
        // passing -1 returns false.
        this._definition = ElementDefinitionMethod.edm_Circle2D_Feature;
        this._dataSource_CircleFeatureID = featureID;
        return IsValid();
    }
    public bool Set_PointFeatureID_RadiusMeasID(int pointFeatureID, int radiusMeasID)
    {
        // Switches to a center point feature plus a radius. For example, IDs 4 and -1 give false
        // because the radius ID is still unassigned.
        this._definition = ElementDefinitionMethod.edm_Circle2D_CenterFeat;
        this._dataSource_CenterPointFeatureID = pointFeatureID;
        this._dataSource_RadiusMeasID = radiusMeasID;
        return IsValid();
    }
    public bool Set_PointMeasIDs_RadiusMeasID(int pointXMeasID, int pointZMeasID, int radiusMeasID)
    {
        // Switches to a center built from two measurements plus a radius; all three IDs must be
        // above -1 for a true result.
        this._definition = ElementDefinitionMethod.edm_Circle2D_CenterMeas;
        this._dataSource_CenterPointXMeasID = pointXMeasID;
        this._dataSource_CenterPointZMeasID = pointZMeasID;
        this._dataSource_RadiusMeasID = radiusMeasID;
        return IsValid();
    }
    public bool IsValid()
    {
        // Checks only the IDs the current definition uses. Example: with edm_Circle2D_CenterFeat,
        // point feature 3 and radius 7 give true even if the circle feature ID is -1. Any
        // definition outside the three circle ones gives false.
        switch (Definition)
        {
            case ElementDefinitionMethod.edm_Circle2D_Feature:
                {
                    return _dataSource_CircleFeatureID > -1;
                }
            case ElementDefinitionMethod.edm_Circle2D_CenterFeat:
                {
                    return _dataSource_CenterPointFeatureID > -1 && _dataSource_RadiusMeasID > -1;
                }
            case ElementDefinitionMethod.edm_Circle2D_CenterMeas:
                {
                    return _dataSource_CenterPointXMeasID > -1 && _dataSource_CenterPointZMeasID > -1 && _dataSource_RadiusMeasID > -1;
                }
            default:
                {
                    return false;
                }
        }
    }

    // IMPLEMENTATIONS FOR INHERITED ABSTRACTS
    #region Inherited Abstracts

    public override void GetMeasIDList(ref List<int> MeasIDs)
    {
        // The list is created when null and emptied otherwise, so the caller gets a fresh result
        // rather than one appended to old content; the other list methods below follow the same
        // pattern.
        if (MeasIDs == null)
        {
            MeasIDs = new List<int>();
        }
        else
        {
            MeasIDs.Clear();
        }
        // An invalid element reports no IDs, so partly assigned IDs are not handed to callers.
        if (!IsValid())
        {
            return;
        }
        // The single circle feature definition uses no measurements and leaves the list empty.
        // With edm_Circle2D_CenterMeas and IDs X 2, Z 3 and radius 5, the list becomes [2, 3, 5]
        // in that order.
        switch (Definition)
        {
            case ElementDefinitionMethod.edm_Circle2D_CenterFeat:
                { // Point Feature
                    MeasIDs.Add(_dataSource_RadiusMeasID);
                    return;
                }
            case ElementDefinitionMethod.edm_Circle2D_CenterMeas:
                { // Point Measurement
                    MeasIDs.Add(_dataSource_CenterPointXMeasID);
                    MeasIDs.Add(_dataSource_CenterPointZMeasID);
                    MeasIDs.Add(_dataSource_RadiusMeasID);
                    return;
                }
        }
    }

    public override void GetPointFeatureIDList(ref List<int> FeatIDs)
    {
        if (FeatIDs == null)
        {
            FeatIDs = new List<int>();
        }
        else
        {
            FeatIDs.Clear();
        }
        if (!IsValid())
        {
            return;
        }
        ElementDefinitionMethod def = this.Definition;
        // Only the center point feature definition draws on a point feature; the other two
        // definitions leave the list empty.
        if (def == ElementDefinitionMethod.edm_Circle2D_CenterFeat)
        {
            FeatIDs.Add(_dataSource_CenterPointFeatureID);
        }
    }
    public override void GetLineFeatureIDList(ref List<int> FeatIDs)
    {
        // A circle depends on no line features, so this method only hands back an empty list.
        if (FeatIDs == null)
        {
            FeatIDs = new List<int>();
        }
        else
        {
            FeatIDs.Clear();
        }
    }
    public override void GetPlaneFeatureIDList(ref List<int> FeatIDs)
    {
        // A circle depends on no plane features, so the list is returned empty.
        if (FeatIDs == null)
        {
            FeatIDs = new List<int>();
        }
        else
        {
            FeatIDs.Clear();
        }
    }
    public override void GetCircleFeatureIDList(ref List<int> FeatIDs)
    {
        if (FeatIDs == null)
        {
            FeatIDs = new List<int>();
        }
        else
        {
            FeatIDs.Clear();
        }
        if (!IsValid())
        {
            return;
        }
        ElementDefinitionMethod def = this.Definition;
        // Only the single circle feature definition reports a circle feature ID.
        if (def == ElementDefinitionMethod.edm_Circle2D_Feature)
        {
            FeatIDs.Add(_dataSource_CircleFeatureID);
        }
    }
    public override void GetToolDataIDList(ref List<int> ToolDataIDs)
    {
        // No tool data is used by a circle, so the list is returned empty.
        if (ToolDataIDs == null)
        {
            ToolDataIDs = new List<int>();
        }
        else
        {
            ToolDataIDs.Clear();
        }
    }

    public override void GetSurfaceDataSourceList(ref List<int> DataSources)
    {
        // No surface data source is used by a circle, so the list is returned empty.
        if (DataSources == null)
        {
            DataSources = new List<int>();
        }
        else
        {
            DataSources.Clear();
        }
    }

    public override void GetSurfaceIntensityDataSourceList(ref List<int> DataSources)
    {
        // No surface intensity data source is used by a circle, so the list is returned empty.
        if (DataSources == null)
        {
            DataSources = new List<int>();
        }
        else
        {
            DataSources.Clear();
        }
    }

    public override void GetProfileDataSourceList(ref List<int> DataSources)
    {
        // No profile data source is used by a circle, so the list is returned empty.
        if (DataSources == null)
        {
            DataSources = new List<int>();
        }
        else
        {
            DataSources.Clear();
        }
    }

    public override string GetNodeName()
    {
        // WriteXML and ReadXML require the node they are given to carry this name.
        return "Circle2D";
    }


    public override bool WriteXML(ref System.Xml.XmlNode node)
    {
        if (node == null)
        {
            return false;
        }
        bool returnVal = true;
        // A node with any other name is refused before anything in it is changed.
        if (node.Name != GetNodeName())
        {
            return false;
        }
        if (node.HasChildNodes)
        {
            // Existing content is dropped so that repeated writes do not pile up duplicate
            // children; XmlNode.RemoveAll also strips the node's attributes.
            node.RemoveAll();
        }

        // These variables used to append each section, and discarded.
        XmlDocument myDocument = node.OwnerDocument;
        // A document node has no owner document, so it serves as its own factory for new elements.
        // Any other node without an owner cannot create children, and the write fails.
        if (myDocument == null)
        {
            if (node.NodeType == XmlNodeType.Document)
            {
                myDocument = (XmlDocument)node;
            }
            else
            {
                return false;
            }
        }
        XmlElement myElement = null;   // To create a new element with a value
        XmlText myElementValue = null;    // To create the element's text value.

        try
        {
            // then one element and text value at a time, 
            //  create and append to this node.
            // Round trip all settable properties for future compatibility

            // hard coded definition method
            myElement = myDocument.CreateElement(string.Empty, "Definition", string.Empty);
            // The definition is stored as its enum name, which ReadXML compares as text.
            myElementValue = myDocument.CreateTextNode(this.Definition.ToString());
            myElement.AppendChild(myElementValue);
            node.AppendChild(myElement);

            // circle
            myElement = myDocument.CreateElement(string.Empty, "FeatureID", string.Empty);
            // All five IDs are written whatever the definition, with unassigned ones as -1, so a
            // reload restores every ID even after a definition switch.
            myElementValue = myDocument.CreateTextNode(this.DataSource_CircleFeatureID.ToString());
            myElement.AppendChild(myElementValue);
            node.AppendChild(myElement);

            // center point						
            myElement = myDocument.CreateElement(string.Empty, "CenterPoint_FeatureID", string.Empty);
            myElementValue = myDocument.CreateTextNode(this.DataSource_CenterPointFeatureID.ToString());
            myElement.AppendChild(myElementValue);
            node.AppendChild(myElement);

            // Center point as Measurements
            myElement = myDocument.CreateElement(string.Empty, "CenterPoint_MeasID_X", string.Empty);
            myElementValue = myDocument.CreateTextNode(this.DataSource_CenterPointXMeasID.ToString());
            myElement.AppendChild(myElementValue);
            node.AppendChild(myElement);

            myElement = myDocument.CreateElement(string.Empty, "CenterPoint_MeasID_Z", string.Empty);
            myElementValue = myDocument.CreateTextNode(this.DataSource_CenterPointZMeasID.ToString());
            myElement.AppendChild(myElementValue);
            node.AppendChild(myElement);

            // Radius measurement
            myElement = myDocument.CreateElement(string.Empty, "Radius_MeasID", string.Empty);
            myElementValue = myDocument.CreateTextNode(this.DataSource_RadiusMeasID.ToString());
            myElement.AppendChild(myElementValue);
            node.AppendChild(myElement);

            // rendering params
            myElement = myDocument.CreateElement(string.Empty, "Size", string.Empty);
            // F3 keeps three decimals, so a size of 0.5 is written as 0.500; the decimal separator
            // follows the current culture.
            myElementValue = myDocument.CreateTextNode(this._size.ToString("F3"));
            myElement.AppendChild(myElementValue);
            node.AppendChild(myElement);

            myElement = myDocument.CreateElement(string.Empty, "Color_Red", string.Empty);
            // The color is stored as three channel values from 0 to 255. Alpha is not written, and
            // ReadXML rebuilds an opaque color from these channels.
            myElementValue = myDocument.CreateTextNode(this._myColor.R.ToString());
            myElement.AppendChild(myElementValue);
            node.AppendChild(myElement);

            myElement = myDocument.CreateElement(string.Empty, "Color_Green", string.Empty);
            myElementValue = myDocument.CreateTextNode(this._myColor.G.ToString());
            myElement.AppendChild(myElementValue);
            node.AppendChild(myElement);

            myElement = myDocument.CreateElement(string.Empty, "Color_Blue", string.Empty);
            myElementValue = myDocument.CreateTextNode(this._myColor.B.ToString());
            myElement.AppendChild(myElementValue);
            node.AppendChild(myElement);

            // done
        }
        catch (System.InvalidOperationException ex)
        {
            // Either caught exception turns the result to false, which leads to the node being
            // cleared below.
            string errMsg = "Invalid Operation on child element";
            errMsg += ex.Message;
            returnVal = false;
        }
        catch (System.ArgumentException ex)
        {
            string errMsg = "Invalid Argument vasluated on child element";
            errMsg += ex.Message;
            returnVal = false;
        }
        if (!returnVal)
        {
            // A failed write leaves the node empty rather than partly filled.
            node.RemoveAll();
        }
        return returnVal;
    }

    public override bool ReadXML(System.Xml.XmlNode node)
    {
        if (node == null)
        {
            return false;
        }
        bool returnVal = true;
        // As in WriteXML, a node with another name is refused before any field is changed.
        if (node.Name != GetNodeName())
        {
            return false;
        }
        // A node with no owner document is accepted only if it is itself a document node.
        if (node.OwnerDocument == null)
        {
            if (node.NodeType == XmlNodeType.Document)
            {
                XmlDocument myDocument = (XmlDocument)node;
            }
            else
            {
                return false;
            }
        }
        // Starting from defaults means that fields not yet read hold -1, 0.5 and yellow while
        // reading proceeds.
        this.Clear();
        string selectionString = "";
        string selectionStringBase = "";
        string textVal;
        int intVal;
        double dblVal;

        // progresively test validity of values
        // any failure aborts read and returns false

        selectionStringBase = "";
        selectionString = selectionStringBase + "Definition";
        // Each later step runs only while returnVal is still true, so the first missing or
        // unparsable value stops the remaining reads. The definition text must exactly match one
        // of the three circle enum names; any other text fails the read.
        returnVal = XMLTools.GetXMLStringValue(node, selectionString, out textVal);
        if (returnVal)
        {
            if (textVal == ElementDefinitionMethod.edm_Circle2D_Feature.ToString())
            {
                this.Definition = ElementDefinitionMethod.edm_Circle2D_Feature;
            }
            else if (textVal == ElementDefinitionMethod.edm_Circle2D_CenterFeat.ToString())
            {
                this.Definition = ElementDefinitionMethod.edm_Circle2D_CenterFeat;
            }
            else if (textVal == ElementDefinitionMethod.edm_Circle2D_CenterMeas.ToString())
            {
                this.Definition = ElementDefinitionMethod.edm_Circle2D_CenterMeas;
            }
            else
            {
                returnVal = false;
            }
        }
        if (returnVal)
        {
            selectionString = selectionStringBase + "FeatureID";
            // IDs are stored as read, including -1 or other negatives, and are not checked against
            // the definition here; IsValid judges them later.
            returnVal = XMLTools.GetXMLInt32Value(node, selectionString, out intVal);
            if (returnVal)
            {
                this._dataSource_CircleFeatureID = intVal;
            }
        }
        if (returnVal)
        {
            selectionString = selectionStringBase + "CenterPoint_FeatureID";
            returnVal = XMLTools.GetXMLInt32Value(node, selectionString, out intVal);
            if (returnVal)
            {
                this._dataSource_CenterPointFeatureID = intVal;
            }
        }
        if (returnVal)
        {
            selectionString = selectionStringBase + "CenterPoint_MeasID_X";
            returnVal = XMLTools.GetXMLInt32Value(node, selectionString, out intVal);
            if (returnVal)
            {
                this._dataSource_CenterPointXMeasID = intVal;
            }
        }
        if (returnVal)
        {
            selectionString = selectionStringBase + "CenterPoint_MeasID_Z";
            returnVal = XMLTools.GetXMLInt32Value(node, selectionString, out intVal);
            if (returnVal)
            {
                this._dataSource_CenterPointZMeasID = intVal;
            }
        }
        if (returnVal)
        {
            selectionString = selectionStringBase + "Radius_MeasID";
            returnVal = XMLTools.GetXMLInt32Value(node, selectionString, out intVal);
            if (returnVal)
            {
                this._dataSource_RadiusMeasID = intVal;
            }
        }
        if (returnVal)
        {
            selectionString = selectionStringBase + "Size";
            returnVal = XMLTools.GetXMLDoubleValue(node, selectionString, out dblVal);
            if (returnVal)
            {
                this._size = dblVal;
            }
        }
        // The channels are collected in locals so that the color changes only once all three have
        // been read and found in range.
        byte red = 0;
        byte green = 0;
        byte blue = 0;
        if (returnVal)
        {
            selectionString = selectionStringBase + "Color_Red";
            returnVal = XMLTools.GetXMLInt32Value(node, selectionString, out intVal);
            // Each channel is range checked before the byte cast, so a value of 300 fails the read
            // instead of being cast to 44.
            if (returnVal && intVal > -1 && intVal < 256)
            {
                red = (byte)intVal;
            }
            else
            {
                returnVal = false;
            }
        }
        if (returnVal)
        {
            selectionString = selectionStringBase + "Color_Green";
            returnVal = XMLTools.GetXMLInt32Value(node, selectionString, out intVal);
            if (returnVal && intVal > -1 && intVal < 256)
            {
                green = (byte)intVal;
            }
            else
            {
                returnVal = false;
            }
        }
        if (returnVal)
        {
            selectionString = selectionStringBase + "Color_Blue";
            returnVal = XMLTools.GetXMLInt32Value(node, selectionString, out intVal);
            if (returnVal && intVal > -1 && intVal < 256)
            {
                blue = (byte)intVal;
            }
            else
            {
                returnVal = false;
            }
        }
        if (returnVal)
        {
            // FromArgb with three arguments produces a fully opaque color.
            this.MyColor = Color.FromArgb(red, green, blue);
        }



        if (!returnVal)
        {
            // Any failure resets the IDs, size and color to their defaults, so a partly read
            // element is not left behind; the definition keeps whatever value it held at the point
            // of failure.
            this.Clear();
        }
        return returnVal;
    }
    #endregion
}
}
