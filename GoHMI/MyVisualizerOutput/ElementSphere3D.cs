/*
 * Models a 3D sphere display element whose shape can come from one of three kinds of data source:
 * a single circle feature, a center point feature plus a radius measurement, or separate X, Y and
 * Z center measurements plus a radius measurement. The Set_ methods pick the definition and store
 * the matching IDs, and IsValid checks that every ID the current definition needs is set. The
 * Get...IDList overrides then report those IDs, grouped by kind, to whatever collects data sources
 * for display. WriteXML and ReadXML save the definition, IDs, transparency and color under a node
 * named "Sphere3D" and load them back. Clear holds the defaults used by the constructor and by a
 * failed read.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using static GoHMI.Types;

namespace GoHMI.MyVisualizerOutput
{
    public class ElementSphere3D : ElementBase
    {
        /// <summary>
        /// Data source IDs use -1 to mean "not set". Clear puts every one of them back to -1, and
        /// IsValid treats any value above -1, including 0, as set. Only the IDs the current
        /// definition needs are checked, so the others may keep stale values.
        /// </summary>
        private int _dataSource_CircleFeatureID;
        private int _dataSource_CenterPointFeatureID;
        private int _dataSource_CenterPointXMeasID;
        private int _dataSource_CenterPointYMeasID;
        private int _dataSource_CenterPointZMeasID;
        private int _dataSource_RadiusMeasID;

        public override ElementType Type { get { return _type; } }

        /// <summary>
        /// The setter accepts only the three sphere definition methods. Any other value is ignored
        /// and the previous definition stays, so assigning a non-sphere method does not throw.
        /// </summary>
        public override ElementDefinitionMethod Definition
        {
            get { return _definition; }
            set
            {
                if( value == ElementDefinitionMethod.edm_Sphere_Feature ||
                    value == ElementDefinitionMethod.edm_Sphere_CenterFeat ||
                    value == ElementDefinitionMethod.edm_Sphere_CenterMeas )
                {
                    _definition = value;
                }
            }
        }
        /// <summary>
        /// The setter clamps to the range 0.0 to 1.0. For example, 1.7 is stored as 1.0 and -0.2 as
        /// 0.0.
        /// </summary>
        public override double Transparency
        {
            get { return _transparency; }
            set
            {
                if( value > 1.0 )
                {
                    _transparency = 1.0;
                    return;
                }
                if( value < 0.0 )
                {
                    _transparency = 0.0;
                    return;
                }
                _transparency = value;
            }
        }
        /// <summary>
        /// Size is a plain auto property. Clear, the copy methods and the XML methods do not touch
        /// it.
        /// </summary>
        public override double Size { get; set; }
        public override System.Drawing.Color MyColor
        {
            get { return _myColor; }
            set { _myColor = value; }
        }

        public int DataSource_CircleFeatureID
        {
            get { return _dataSource_CircleFeatureID; }
            set { _dataSource_CircleFeatureID = value; }
        }
        public int DataSource_CenterPointFeatureID
        {
            get { return _dataSource_CenterPointFeatureID; }
            set { _dataSource_CenterPointFeatureID = value; }
        }
        public int DataSource_CenterPointXMeasID
        {
            get { return _dataSource_CenterPointXMeasID; }
            set { _dataSource_CenterPointXMeasID = value; }
        }
        public int DataSource_CenterPointYMeasID
        {
            get { return _dataSource_CenterPointYMeasID; }
            set { _dataSource_CenterPointYMeasID = value; }
        }
        public int DataSource_CenterPointZMeasID
        {
            get { return _dataSource_CenterPointZMeasID; }
            set { _dataSource_CenterPointZMeasID = value; }
        }
        public int DataSource_RadiusMeasID
        {
            get { return _dataSource_RadiusMeasID; }
            set { _dataSource_RadiusMeasID = value; }
        }

        /// <summary>
        /// The type is fixed here, and the starting definition is the circle feature. Clear then
        /// leaves all IDs unset, the color White and the transparency 0.8, so a new sphere is not
        /// valid until one of the Set_ methods gives it IDs.
        /// </summary>
        public ElementSphere3D()
        {
            this._type = ElementType.elem_Sphere3D;
            this.Definition = ElementDefinitionMethod.edm_Sphere_Feature;
            Clear();
        }

        /// <summary>
        /// Clear does not reset Definition; it only resets the IDs, color and transparency. When
        /// the definition has to change as well, use a Set_ method or the Definition setter.
        /// </summary>
        public void Clear()
        {
            _dataSource_CircleFeatureID = -1;
            _dataSource_CenterPointFeatureID = -1;
            _dataSource_CenterPointXMeasID = -1;
            _dataSource_CenterPointYMeasID = -1;
            _dataSource_CenterPointZMeasID = -1;
            _dataSource_RadiusMeasID = -1;

            _myColor = System.Drawing.Color.White;
            _transparency = 0.8;
        }

        /// <summary>
        /// This copies only when the source reports the sphere type, so the cast below cannot fail
        /// for an element built by this class. Any other type returns false and leaves this object
        /// unchanged. A null source throws when Type is read.
        /// </summary>
        public override bool AssignFromBase( ElementBase source )
        {
            if( source.Type != ElementType.elem_Sphere3D )
            {
                return false;
            }
            ElementSphere3D typedSource = (ElementSphere3D)source;

            // Definition goes through the setter, while the other fields are copied directly, so
            // the source's stored transparency is taken without clamping again.
            this.Definition = typedSource.Definition;

            _dataSource_CircleFeatureID = typedSource._dataSource_CircleFeatureID;
            _dataSource_CenterPointFeatureID = typedSource._dataSource_CenterPointFeatureID;
            _dataSource_CenterPointXMeasID = typedSource._dataSource_CenterPointXMeasID;
            _dataSource_CenterPointYMeasID = typedSource._dataSource_CenterPointYMeasID;
            _dataSource_CenterPointZMeasID = typedSource._dataSource_CenterPointZMeasID;
            _dataSource_RadiusMeasID = typedSource._dataSource_RadiusMeasID;

            this._myColor = typedSource._myColor;
            this._transparency = typedSource._transparency;

            return true;
        }

        /// <summary>
        /// This is the same copy as AssignFromBase without the type check and without a result.
        /// Size is not copied by either method.
        /// </summary>
        public void AssignFrom( ElementSphere3D source )
        {
            this.Definition = source.Definition;

            _dataSource_CircleFeatureID = source._dataSource_CircleFeatureID;
            _dataSource_CenterPointFeatureID = source._dataSource_CenterPointFeatureID;
            _dataSource_CenterPointXMeasID = source._dataSource_CenterPointXMeasID;
            _dataSource_CenterPointYMeasID = source._dataSource_CenterPointYMeasID;
            _dataSource_CenterPointZMeasID = source._dataSource_CenterPointZMeasID;
            _dataSource_RadiusMeasID = source._dataSource_RadiusMeasID;

            this._myColor = source._myColor;
            this._transparency = source._transparency;
        }

        /// <summary>
        /// Each Set_ method writes _definition directly and overwrites only the IDs used by that
        /// definition, then reports IsValid. For example, Set_FeatureID(5) returns true, while
        /// Set_FeatureID(-1) stores -1 and returns false, but still switches the definition to the
        /// circle feature.
        /// </summary>
        public bool Set_FeatureID( int featureID )
        {
            this._definition = ElementDefinitionMethod.edm_Sphere_Feature;
            _dataSource_CircleFeatureID = featureID;
            return IsValid();
        }
        /// <summary>
        /// The center feature definition needs both a point feature ID and a radius measurement ID.
        /// Leaving either at -1 makes the result false.
        /// </summary>
        public bool Set_PointFeatureID_RadiusMeasID( int pointFeatureID, int radiusMeasID )
		{
            this._definition = ElementDefinitionMethod.edm_Sphere_CenterFeat;
            _dataSource_CenterPointFeatureID = pointFeatureID;
            _dataSource_RadiusMeasID = radiusMeasID;

            return IsValid();
		}
        /// <summary>
        /// All four measurement IDs must be above -1 for this to return true. For example, (3, 4,
        /// -1, 7) stores all four IDs but returns false.
        /// </summary>
        public bool Set_PointMeasIDs_RadiusMeasID( 
            int pointXMeasID,
            int pointYMeasID,
            int pointZMeasID,
            int radiusMeasID )
		{
            this._definition = ElementDefinitionMethod.edm_Sphere_CenterMeas;
            _dataSource_CenterPointXMeasID = pointXMeasID;
            _dataSource_CenterPointYMeasID = pointYMeasID;
            _dataSource_CenterPointZMeasID = pointZMeasID;
            _dataSource_RadiusMeasID = radiusMeasID;

            return IsValid();
		}

        /// <summary>
        /// The switch follows the current Definition, so IDs kept from another definition do not
        /// affect the result. The default branch returns false for a definition the setter would
        /// not normally allow.
        /// </summary>
        public bool IsValid()
        {
            switch( this.Definition )
            {
                case ElementDefinitionMethod.edm_Sphere_Feature:
                    return _dataSource_CircleFeatureID > -1;
                case ElementDefinitionMethod.edm_Sphere_CenterFeat:
                    return ( _dataSource_CenterPointFeatureID > -1
                        && _dataSource_RadiusMeasID > -1 );
                case ElementDefinitionMethod.edm_Sphere_CenterMeas:
                    return ( _dataSource_CenterPointXMeasID > -1
                        && _dataSource_CenterPointYMeasID > -1
                        && _dataSource_CenterPointZMeasID > -1
                        && _dataSource_RadiusMeasID > -1 );
                default:
                    return false;
            }
        }

        /// <summary>
        /// Every Get...List method follows the same pattern. It creates the list when the caller
        /// passes null, or empties it otherwise. It then returns with the list empty if the element
        /// is not valid, so callers always get a non-null list and never see leftover entries.
        /// </summary>
        public override void GetMeasIDList( ref List<int> MeasIDs )
        {
            if( MeasIDs == null )
            {
                MeasIDs = new List<int>();
            }
            else
            {
                MeasIDs.Clear();
            }

            if( !IsValid() )
            {
                return;
            }

            // The center measurement definition lists X, Y, Z, then radius. The center feature
            // definition lists only its radius measurement.
            switch( Definition )
            {
                case ElementDefinitionMethod.edm_Sphere_CenterFeat:
                    MeasIDs.Add( _dataSource_RadiusMeasID );
                    break;
                case ElementDefinitionMethod.edm_Sphere_CenterMeas:
                    {
                        MeasIDs.Add( _dataSource_CenterPointXMeasID );
                        MeasIDs.Add( _dataSource_CenterPointYMeasID );
                        MeasIDs.Add( _dataSource_CenterPointZMeasID );
                        MeasIDs.Add( _dataSource_RadiusMeasID );
                    }
                    break;
                // The circle feature definition has no measurement IDs, so it leaves the list
                // empty here; its ID is reported by GetCircleFeatureIDList.
                default:
                    break;
            }
        }
        public override void GetPointFeatureIDList( ref List<int> FeatIDs )
        {
            if( FeatIDs == null )
            {
                FeatIDs = new List<int>();
            }
            else
            {
                FeatIDs.Clear();
            }

            if( !IsValid() )
            {
                return;
            }

            // A point feature ID is reported only for the center feature definition. The other two
            // definitions return an empty list.
            switch( Definition )
            {
                case ElementDefinitionMethod.edm_Sphere_CenterFeat:
                    {
                        FeatIDs.Add( _dataSource_CenterPointFeatureID );
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// A sphere has no line features, so this always ends with an empty list whether or not the
        /// element is valid.
        /// </summary>
        public override void GetLineFeatureIDList( ref List<int> FeatIDs )
        {
            if( FeatIDs == null )
            {
                FeatIDs = new List<int>();
            }
            else
            {
                FeatIDs.Clear();
            }

            if( !IsValid() )
            {
                return;
            }
        }
        /// <summary>
        /// A sphere has no plane features, so the list is always empty after this call.
        /// </summary>
        public override void GetPlaneFeatureIDList( ref List<int> FeatIDs )
        {
            if( FeatIDs == null )
            {
                FeatIDs = new List<int>();
            }
            else
            {
                FeatIDs.Clear();
            }

            if( !IsValid() )
            {
                return;
            }
        }
        public override void GetCircleFeatureIDList( ref List<int> FeatIDs )
        {
            if( FeatIDs == null )
            {
                FeatIDs = new List<int>();
            }
            else
            {
                FeatIDs.Clear();
            }

            if( !IsValid() )
            {
                return;
            }

            // The circle feature ID is reported only when the definition is the circle feature.
            // Together with the point feature and measurement lists, each valid definition has
            // every ID it needs listed exactly once.
            switch( Definition )
            {
                case ElementDefinitionMethod.edm_Sphere_Feature:
                    {
                        FeatIDs.Add( _dataSource_CircleFeatureID );
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// A sphere uses no tool data, so the list is always empty after this call.
        /// </summary>
        public override void GetToolDataIDList( ref List<int> ToolDataIDs )
        {
            if( ToolDataIDs == null )
            {
                ToolDataIDs = new List<int>();
            }
            else
            {
                ToolDataIDs.Clear();
            }

            if( !IsValid() )
            {
                return;
            }
        }
        /// <summary>
        /// The sphere draws no surface data, so the list is always empty after this call.
        /// </summary>
        public override void GetSurfaceDataSourceList( ref List<int> DataSources )
        {
            if( DataSources == null )
            {
                DataSources = new List<int>();
            }
            else
            {
                DataSources.Clear();
            }

            if( !IsValid() )
            {
                return;
            }
        }
        /// <summary>
        /// The sphere draws no surface intensity data, so the list is always empty after this call.
        /// </summary>
        public override void GetSurfaceIntensityDataSourceList( ref List<int> DataSources )
        {
            if( DataSources == null )
            {
                DataSources = new List<int>();
            }
            else
            {
                DataSources.Clear();
            }

            if( !IsValid() )
            {
                return;
            }
        }
        /// <summary>
        /// The sphere draws no profile data, so the list is always empty after this call.
        /// </summary>
        public override void GetProfileDataSourceList( ref List<int> DataSources )
        {
            if( DataSources == null )
            {
                DataSources = new List<int>();
            }
            else
            {
                DataSources.Clear();
            }

            if( !IsValid() )
            {
                return;
            }
        }

        /// <summary>
        /// WriteXML and ReadXML both reject any node whose name differs from this string, so a node
        /// created for another element type is never written over or read as a sphere.
        /// </summary>
        public override string GetNodeName()
        {
            return "Sphere3D";
        }
        /// <summary>
        /// This writes every field, whatever the definition, so unused IDs are saved as -1. The
        /// children come in this order: Definition, FeatureID, CenterPoint_FeatureID,
        /// CenterPoint_MeasID_X, CenterPoint_MeasID_Y, CenterPoint_MeasID_Z, Radius_MeasID,
        /// Transparency, then Color_Red, Color_Green and Color_Blue. Size and the color's alpha are
        /// not written.
        /// </summary>
        public override bool WriteXML( ref XmlNode node )
        {
            if( node == null )
            {
                return false;
            }

            bool bRet = true;
            if( node.Name != GetNodeName() )
            {
                return false;
            }

            // XmlNode.RemoveAll also removes the node's attributes, not only its children, so the
            // node ends up holding just the elements written below.
            if( node.HasChildNodes )
            {
                node.RemoveAll();
            }

            // New elements must be created by the document that owns the node. A node with no
            // owner document is usable only if it is itself an XmlDocument.
            XmlDocument doc = node.OwnerDocument;
            if( doc == null )
            {
                if( node.NodeType == XmlNodeType.Document )
                {
                    doc = (XmlDocument)node;
                }
                else
                {
                    return false;
                }
            }

            XmlElement childItem = null;
            XmlText xTxt = null;

            try
            {
                {
                    childItem = doc.CreateElement( string.Empty, "Definition", string.Empty );
                    xTxt = doc.CreateTextNode( Definition.ToString() );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
                {
                    childItem = doc.CreateElement( string.Empty, "FeatureID", string.Empty );
                    xTxt = doc.CreateTextNode( _dataSource_CircleFeatureID.ToString() );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
                {
                    childItem = doc.CreateElement( string.Empty, "CenterPoint_FeatureID", string.Empty );
                    xTxt = doc.CreateTextNode( _dataSource_CenterPointFeatureID.ToString() );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
                {
                    childItem = doc.CreateElement( string.Empty, "CenterPoint_MeasID_X", string.Empty );
                    xTxt = doc.CreateTextNode( _dataSource_CenterPointXMeasID.ToString() );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
                {
                    childItem = doc.CreateElement( string.Empty, "CenterPoint_MeasID_Y", string.Empty );
                    xTxt = doc.CreateTextNode( _dataSource_CenterPointYMeasID.ToString() );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
                {
                    childItem = doc.CreateElement( string.Empty, "CenterPoint_MeasID_Z", string.Empty );
                    xTxt = doc.CreateTextNode( _dataSource_CenterPointZMeasID.ToString() );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
                {
                    childItem = doc.CreateElement( string.Empty, "Radius_MeasID", string.Empty );
                    xTxt = doc.CreateTextNode( _dataSource_RadiusMeasID.ToString() );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
                {
                    childItem = doc.CreateElement( string.Empty, "Transparency", string.Empty );
                    // "F2" keeps two decimals, so the default 0.8 is written as "0.80".
                    xTxt = doc.CreateTextNode( _transparency.ToString( "F2" ) );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
                {
                    childItem = doc.CreateElement( string.Empty, "Color_Red", string.Empty );
                    // Each color channel is written as its byte value from 0 to 255, which ReadXML
                    // checks again on load.
                    xTxt = doc.CreateTextNode( this.MyColor.R.ToString() );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
                {
                    childItem = doc.CreateElement( string.Empty, "Color_Green", string.Empty );
                    xTxt = doc.CreateTextNode( this.MyColor.G.ToString() );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
                {
                    childItem = doc.CreateElement( string.Empty, "Color_Blue", string.Empty );
                    xTxt = doc.CreateTextNode( this.MyColor.B.ToString() );
                    childItem.AppendChild( xTxt );
                    node.AppendChild( childItem );
                }
            }
            catch( System.InvalidOperationException invOpEx )
            {
                string message = invOpEx.Message;
                bRet = false;
            }
            catch( System.ArgumentException argEx )
            {
                string message = argEx.Message;
                bRet = false;
            }

            // On an exception the node is emptied, so a caller never keeps a half-written set of
            // children.
            if( !bRet )
            {
                node.RemoveAll();
            }

            return bRet;
        }
        /// <summary>
        /// This reads the children in the same order WriteXML writes them, and each step runs only
        /// while every earlier step succeeded, so the first missing or unparsable value stops the
        /// rest. Clear runs first so that no value from earlier state survives.
        /// </summary>
        public override bool ReadXML( XmlNode node )
        {
            if( node == null )
            {
                return false;
            }

            bool bRet = true;
            if( node.Name != GetNodeName() )
            {
                return false;
            }

            // When the node has no owner document it must itself be a document; otherwise the read
            // is refused before anything is changed.
            if( node.OwnerDocument == null )
            {
                if( node.NodeType == XmlNodeType.Document )
                {
                    XmlDocument doc = (XmlDocument)node;
                }
                else
                {
                    return false;
                }
            }

            Clear();

            // The prefix is empty, so each path passed to XMLTools is just the child element's
            // name, read relative to this node.
            string strNodePath = "";

            string nodePath = "";
            string retVal = "";
            int int32Val = -1;
            double dblVal = 0.0;

            {
                nodePath = strNodePath + "Definition";
                bRet = XMLTools.GetXMLStringValue( node, nodePath, out retVal );
                if( bRet )
                {
                    // The text must equal the name of one of the three sphere definition methods
                    // exactly. Any other text makes the read fail.
                    if( retVal == ElementDefinitionMethod.edm_Sphere_Feature.ToString() )
                    {
                        Definition = ElementDefinitionMethod.edm_Sphere_Feature;
                    }
                    else if( retVal == ElementDefinitionMethod.edm_Sphere_CenterFeat.ToString() )
                    {
                        Definition = ElementDefinitionMethod.edm_Sphere_CenterFeat;
                    }
                    else if( retVal == ElementDefinitionMethod.edm_Sphere_CenterMeas.ToString() )
                    {
                        Definition = ElementDefinitionMethod.edm_Sphere_CenterMeas;
                    }
                    else
                    {
                        bRet = false;
                    }
                }
            }
            if( bRet )
            {
                nodePath = strNodePath + "FeatureID";
                bRet = XMLTools.GetXMLInt32Value( node, nodePath, out int32Val );
                if( bRet )
                {
                    _dataSource_CircleFeatureID = int32Val;
                }
            }
            if( bRet )
            {
                nodePath = strNodePath + "CenterPoint_FeatureID";
                bRet = XMLTools.GetXMLInt32Value( node, nodePath, out int32Val );
                if( bRet )
                {
                    _dataSource_CenterPointFeatureID = int32Val;
                }
            }
            if( bRet )
            {
                nodePath = strNodePath + "CenterPoint_MeasID_X";
                bRet = XMLTools.GetXMLInt32Value( node, nodePath, out int32Val );
                if( bRet )
                {
                    _dataSource_CenterPointXMeasID = int32Val;
                }
            }
            if( bRet )
            {
                nodePath = strNodePath + "CenterPoint_MeasID_Y";
                bRet = XMLTools.GetXMLInt32Value( node, nodePath, out int32Val );
                if( bRet )
                {
                    _dataSource_CenterPointYMeasID = int32Val;
                }
            }
            if( bRet )
            {
                nodePath = strNodePath + "CenterPoint_MeasID_Z";
                bRet = XMLTools.GetXMLInt32Value( node, nodePath, out int32Val );
                if( bRet )
                {
                    _dataSource_CenterPointZMeasID = int32Val;
                }
            }
            if( bRet )
            {
                nodePath = strNodePath + "Radius_MeasID";
                bRet = XMLTools.GetXMLInt32Value( node, nodePath, out int32Val );
                if( bRet )
                {
                    _dataSource_RadiusMeasID = int32Val;
                }
            }
            if( bRet )
            {
                nodePath = strNodePath + "Transparency";
                // The parsed value is stored directly in the field; the Transparency setter is not
                // used.
                bRet = XMLTools.GetXMLDoubleValue( node, nodePath, out dblVal );
                if( bRet )
                {
                    _transparency = dblVal;
                }
            }

            // The channels are collected first, and the color is only built after all three have
            // been read and checked.
            byte overallRed = 0;
            byte overallGreen = 0;
            byte overallBlue = 0;

            if( bRet )
            {
                nodePath = strNodePath + "Color_Red";
                bRet = XMLTools.GetXMLInt32Value( node, nodePath, out int32Val );
                // Values outside 0 to 255 fail the read here, before the byte cast, instead of
                // wrapping around. For example, 300 sets bRet to false, so the blue channel is
                // never read.
                if( bRet && int32Val > -1 && int32Val < 256 )
                {
                    overallRed = (byte)int32Val;
                }
                else
                {
                    bRet = false;
                }
            }
            if( bRet )
            {
                nodePath = strNodePath + "Color_Green";
                bRet = XMLTools.GetXMLInt32Value( node, nodePath, out int32Val );
                if( bRet && int32Val > -1 && int32Val < 256 )
                {
                    overallGreen = (byte)int32Val;
                }
                else
                {
                    bRet = false;
                }
            }
            if( bRet )
            {
                nodePath = strNodePath + "Color_Blue";
                bRet = XMLTools.GetXMLInt32Value( node, nodePath, out int32Val );
                if( bRet && int32Val > -1 && int32Val < 256 )
                {
                    overallBlue = (byte)int32Val;
                }
                else
                {
                    bRet = false;
                }
            }

            if( bRet )
            {
                // FromArgb with three arguments gives a fully opaque color, so any alpha the color
                // had before is not restored.
                MyColor = System.Drawing.Color.FromArgb(
                    (int)overallRed,
                    (int)overallGreen,
                    (int)overallBlue );
            }

            // On failure, Clear puts the IDs, color and transparency back to their defaults.
            // Definition keeps any value already parsed, or the value it had before the call.
            if( !bRet )
            {
                Clear();
            }

            return bRet;
        }
    }
}
