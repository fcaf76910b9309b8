/*
 * A Windows Forms user control that holds and edits one visualizer output element. Init builds a
 * new instance of the element's concrete class and copies the given element into it with
 * AssignFromBase. If the copy's Definition is edm_Undefined, Init sets a default chosen per
 * element type. Only after _element is set does it call SetIcon, ReadjustTable and
 * InitContextMenu. Other code subscribes to remove and change notifications through paired
 * register and unregister methods that add and remove delegates on two multicast fields.
 */
using System;
using System.Windows.Forms;

namespace GoHMI
{
    public partial class GraphicalOutputConfigGUISingleElement : UserControl
    {
        /// <summary>
        /// Set to false by the constructor and again by every Init call. Nothing else shown here
        /// reads or writes it.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Holds the control's height as it is right after InitializeComponent, before any later
        /// resizing.
        /// </summary>
        private int _minHeight;
        /// <summary>
        /// The working copy built by Init, not the object passed in. It is null before the first
        /// Init and after Init receives an element type the switch does not match.
        /// </summary>
        private MyVisualizerOutput.ElementBase _element;
        /// <summary>
        /// A multicast delegate, or null while nothing is subscribed. Register and Unregister
        /// combine into it with += and -=, which C# allows on a null delegate.
        /// </summary>
        private RemoveElement_EventHandler removeElement_EventHandler;
        /// <summary>
        /// Change-notification subscribers, kept the same way as the remove handlers: null means no
        /// subscriber.
        /// </summary>
        private ElementChanged_EventHandler changedElement_EventHandler;
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewTable;
        private DataGridViewTextBoxColumn ColumnName;
        private ContextMenuStrip contextMenuStrip1;
        private ImageList imageList1;
        private PictureBox pictureBoxWhat;
        private ColorDialog colorDialog1;

        /// <summary>
        /// Read-only access to the working copy. Callers must allow for null before Init or after
        /// an unmatched element type.
        /// </summary>
        public MyVisualizerOutput.ElementBase Element { get { return _element; } }

        public GraphicalOutputConfigGUISingleElement()
        {
            InitializeComponent();

            this._changed = false;
            // Read after InitializeComponent so it records the height that method leaves the
            // control at, not the default size of a UserControl.
            this._minHeight = this.Height;
            this._element = null;

            this.removeElement_EventHandler = null;
            this.changedElement_EventHandler = null;
        }

        /// <summary>
        /// The element must not be null, because element.Type is read first. Each case also casts
        /// the argument to the class named by its Type. An object whose runtime class does not
        /// match its Type throws InvalidCastException before _element is assigned.
        /// </summary>
        public void Init(MyVisualizerOutput.ElementBase element)
        {
            this._changed = false;
            // Cleared first so that an unmatched Type leaves no element from an earlier Init
            // behind.
            this._element = null;
            switch (element.Type)
            {
                case Types.ElementType.elem_Surface3D:
                    this._element = new MyVisualizerOutput.ElementSurface3D();
                    // The copy goes into a fresh instance, so later edits through Element are made
                    // on that instance. For example, a Surface3D passed in with Definition
                    // edm_Undefined comes out as a copy with edm_Surface_RawData, while any other
                    // Definition is kept as it was.
                    this._element.AssignFromBase((MyVisualizerOutput.ElementSurface3D)element);
                    if (((MyVisualizerOutput.ElementSurface3D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementSurface3D)this._element).Definition = Types.ElementDefinitionMethod.edm_Surface_RawData;
                    break;
                // Each of the remaining cases repeats the same three steps: create the concrete
                // class, copy the fields across, then replace an undefined Definition with that
                // type's default.
                case Types.ElementType.elem_Point3D:
                    this._element = new MyVisualizerOutput.ElementPoint3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementPoint3D)element);
                    if (((MyVisualizerOutput.ElementPoint3D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementPoint3D)this._element).Definition = Types.ElementDefinitionMethod.edm_Point_Feat;
                    break;
                case Types.ElementType.elem_Line3D:
                    this._element = new MyVisualizerOutput.ElementLine3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementLine3D)element);
                    if (((MyVisualizerOutput.ElementLine3D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementLine3D)this._element).Definition = Types.ElementDefinitionMethod.edm_Line3D_Feature;
                    break;
                case Types.ElementType.elem_Circle3D:
                    this._element = new MyVisualizerOutput.ElementCircle3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementCircle3D)element);
                    if (((MyVisualizerOutput.ElementCircle3D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementCircle3D)this._element).Definition = Types.ElementDefinitionMethod.edm_Circle3D_Feature;
                    break;
                case Types.ElementType.elem_Plane3D:
                    this._element = new MyVisualizerOutput.ElementPlane3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementPlane3D)element);
                    if (((MyVisualizerOutput.ElementPlane3D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementPlane3D)this._element).Definition = Types.ElementDefinitionMethod.edm_Plane_Feature;
                    break;
                case Types.ElementType.elem_Sphere3D:
                    this._element = new MyVisualizerOutput.ElementSphere3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementSphere3D)element);
                    if (((MyVisualizerOutput.ElementSphere3D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementSphere3D)this._element).Definition = Types.ElementDefinitionMethod.edm_Sphere_Feature;
                    break;
                // The default for Cube3D is edm_Cube_CenterFeat, and for Cylinder3D below it is
                // edm_Cylinder_BaseFeatTipFeat.
                case Types.ElementType.elem_Cube3D:
                    this._element = new MyVisualizerOutput.ElementCube3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementCube3D)element);
                    if (((MyVisualizerOutput.ElementCube3D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementCube3D)this._element).Definition = Types.ElementDefinitionMethod.edm_Cube_CenterFeat;
                    break;
                case Types.ElementType.elem_Cylinder3D:
                    this._element = new MyVisualizerOutput.ElementCylinder3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementCylinder3D)element);
                    if (((MyVisualizerOutput.ElementCylinder3D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementCylinder3D)this._element).Definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat;
                    break;
                case Types.ElementType.elem_PolygonPrism3D:
                    this._element = new MyVisualizerOutput.ElementPolygonPrism3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementPolygonPrism3D)element);
                    if (((MyVisualizerOutput.ElementPolygonPrism3D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementPolygonPrism3D)this._element).Definition = Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat;
                    break;
                // The 2D cases follow the same pattern as the 3D ones.
                case Types.ElementType.elem_Profile2D:
                    this._element = new MyVisualizerOutput.ElementProfile2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementProfile2D)element);
                    if (((MyVisualizerOutput.ElementProfile2D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementProfile2D)this._element).Definition = Types.ElementDefinitionMethod.edm_Profile_RawData;
                    break;
                // Point2D gets edm_Point_Feat as its default, the same value Point3D gets, while
                // Line2D and Circle2D get their own 2D-specific values.
                case Types.ElementType.elem_Point2D:
                    this._element = new MyVisualizerOutput.ElementPoint2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementPoint2D)element);
                    if (((MyVisualizerOutput.ElementPoint2D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementPoint2D)this._element).Definition = Types.ElementDefinitionMethod.edm_Point_Feat;
                    break;
                case Types.ElementType.elem_Line2D:
                    this._element = new MyVisualizerOutput.ElementLine2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementLine2D)element);
                    if (((MyVisualizerOutput.ElementLine2D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementLine2D)this._element).Definition = Types.ElementDefinitionMethod.edm_Line2D_Feature;
                    break;
                case Types.ElementType.elem_Circle2D:
                    this._element = new MyVisualizerOutput.ElementCircle2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementCircle2D)element);
                    if (((MyVisualizerOutput.ElementCircle2D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementCircle2D)this._element).Definition = Types.ElementDefinitionMethod.edm_Circle2D_Feature;
                    break;
                case Types.ElementType.elem_Rectangle2D:
                    this._element = new MyVisualizerOutput.ElementRectangle2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementRectangle2D)element);
                    if (((MyVisualizerOutput.ElementRectangle2D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementRectangle2D)this._element).Definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat;
                    break;
                case Types.ElementType.elem_Polygon2D:
                    this._element = new MyVisualizerOutput.ElementPolygon2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementPolygon2D)element);
                    if (((MyVisualizerOutput.ElementPolygon2D)this._element).Definition == Types.ElementDefinitionMethod.edm_Undefined)
                        ((MyVisualizerOutput.ElementPolygon2D)this._element).Definition = Types.ElementDefinitionMethod.edm_Polygon_AllPointsFeat;
                    break;
                // An unlisted element type falls through with _element still null. The three calls
                // below still run, so they see a null element in that case.
                default:
                    break;
            }
            // These calls come after the switch so they work on the newly built copy and its final
            // Definition. Moving them above the switch would leave them seeing null.
            this.SetIcon();
            this.ReadjustTable();
            this.InitContextMenu();
        }

        /// <summary>
        /// Adds a subscriber to the remove notification. Registering the same method twice adds it
        /// twice, so it must also be unregistered twice.
        /// </summary>
        public void Register_RemoveElementHandler(RemoveElement_EventHandler func)
        {
            removeElement_EventHandler += func;
        }
        /// <summary>
        /// Removes the last matching registration of func. If func was never registered, the
        /// handler list is left unchanged.
        /// </summary>
        public void Unregister_RemoveElementHandler(RemoveElement_EventHandler func)
        {
            removeElement_EventHandler -= func;
        }

        /// <summary>
        /// Adds a subscriber to the element-changed notification. Duplicates stack here in the same
        /// way they do for the remove handlers.
        /// </summary>
        public void Register_ElementChangedHandler(ElementChanged_EventHandler func)
        {
            changedElement_EventHandler += func;
        }
        /// <summary>
        /// Removes one matching registration. Once the last subscriber is removed, the field goes
        /// back to null.
        /// </summary>
        public void Unregister_ElementChangedHandler(ElementChanged_EventHandler func)
        {
            changedElement_EventHandler -= func;
        }
    }
}
