using System;
using System.Windows.Forms;

namespace GoHMI
{
    public partial class GraphicalOutputConfigGUISingleElement : UserControl
    {
        private bool _changed;
        private int _minHeight;
        private MyVisualizerOutput.ElementBase _element;
        private RemoveElement_EventHandler removeElement_EventHandler;
        private ElementChanged_EventHandler changedElement_EventHandler;
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewTable;
        private DataGridViewTextBoxColumn ColumnName;
        private ContextMenuStrip contextMenuStrip1;
        private ImageList imageList1;
        private PictureBox pictureBoxWhat;
        private ColorDialog colorDialog1;

        /// <summary>
        /// Returns the panel's own copy, not the object passed to Init, and is null until Init has
        /// run with a known type.
        /// </summary>
        public MyVisualizerOutput.ElementBase Element { get { return _element; } }

        /// <summary>
        /// Records the designer-set height as the panel's minimum before any table content is laid
        /// out, so later resizing has a floor to return to.
        /// </summary>
        public GraphicalOutputConfigGUISingleElement()
        {
            InitializeComponent();

            this._changed = false;
            this._minHeight = this.Height;
            this._element = null;

            this.removeElement_EventHandler = null;
            this.changedElement_EventHandler = null;
        }

        /// <summary>
        /// Works on a fresh copy of the given element, so edits in this panel do not touch the
        /// caller's object until a change is passed on. The element must not be null, since its
        /// Type is read first.
        /// </summary>
        public void Init(MyVisualizerOutput.ElementBase element)
        {
            // Loading an element is not counted as a user change.
            this._changed = false;
            // Cleared first so that an unknown type cannot leave the previous element in place.
            this._element = null;
            // Each case builds a new object of the matching concrete type and copies the base
            // fields into it. The cast on the argument throws InvalidCastException if the
            // element's Type does not match its actual class.
            switch (element.Type)
            {
                case Types.ElementType.Surface3D:
                    this._element = new MyVisualizerOutput.ElementSurface3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementSurface3D)element);
                    // An element arriving with an Invalid definition gets the default method for
                    // its shape, so the table and context menu always see a usable definition.
                    if (((MyVisualizerOutput.ElementSurface3D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementSurface3D)this._element).Definition = Types.ElementDefinitionMethod.Default;
                    break;
                case Types.ElementType.Point3D:
                    this._element = new MyVisualizerOutput.ElementPoint3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementPoint3D)element);
                    if (((MyVisualizerOutput.ElementPoint3D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementPoint3D)this._element).Definition = Types.ElementDefinitionMethod.Point;
                    break;
                case Types.ElementType.Line3D:
                    this._element = new MyVisualizerOutput.ElementLine3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementLine3D)element);
                    if (((MyVisualizerOutput.ElementLine3D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementLine3D)this._element).Definition = Types.ElementDefinitionMethod.Line;
                    break;
                case Types.ElementType.Circle3D:
                    this._element = new MyVisualizerOutput.ElementCircle3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementCircle3D)element);
                    if (((MyVisualizerOutput.ElementCircle3D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementCircle3D)this._element).Definition = Types.ElementDefinitionMethod.Circle;
                    break;
                case Types.ElementType.Plane3D:
                    this._element = new MyVisualizerOutput.ElementPlane3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementPlane3D)element);
                    if (((MyVisualizerOutput.ElementPlane3D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementPlane3D)this._element).Definition = Types.ElementDefinitionMethod.Plane;
                    break;
                case Types.ElementType.Sphere3D:
                    this._element = new MyVisualizerOutput.ElementSphere3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementSphere3D)element);
                    if (((MyVisualizerOutput.ElementSphere3D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementSphere3D)this._element).Definition = Types.ElementDefinitionMethod.Sphere;
                    break;
                case Types.ElementType.Cube3D:
                    this._element = new MyVisualizerOutput.ElementCube3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementCube3D)element);
                    if (((MyVisualizerOutput.ElementCube3D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementCube3D)this._element).Definition = Types.ElementDefinitionMethod.Cube;
                    break;
                case Types.ElementType.Cylinder3D:
                    this._element = new MyVisualizerOutput.ElementCylinder3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementCylinder3D)element);
                    if (((MyVisualizerOutput.ElementCylinder3D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementCylinder3D)this._element).Definition = Types.ElementDefinitionMethod.Cylinder;
                    break;
                case Types.ElementType.PolygonPrism3D:
                    this._element = new MyVisualizerOutput.ElementPolygonPrism3D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementPolygonPrism3D)element);
                    if (((MyVisualizerOutput.ElementPolygonPrism3D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementPolygonPrism3D)this._element).Definition = Types.ElementDefinitionMethod.PrismRegularOuter;
                    break;
                case Types.ElementType.Profile2D:
                    this._element = new MyVisualizerOutput.ElementProfile2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementProfile2D)element);
                    if (((MyVisualizerOutput.ElementProfile2D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementProfile2D)this._element).Definition = Types.ElementDefinitionMethod.Profile;
                    break;
                case Types.ElementType.Point2D:
                    this._element = new MyVisualizerOutput.ElementPoint2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementPoint2D)element);
                    if (((MyVisualizerOutput.ElementPoint2D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementPoint2D)this._element).Definition = Types.ElementDefinitionMethod.Point;
                    break;
                case Types.ElementType.Line2D:
                    this._element = new MyVisualizerOutput.ElementLine2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementLine2D)element);
                    if (((MyVisualizerOutput.ElementLine2D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementLine2D)this._element).Definition = Types.ElementDefinitionMethod.Line2D;
                    break;
                case Types.ElementType.Circle2D:
                    this._element = new MyVisualizerOutput.ElementCircle2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementCircle2D)element);
                    if (((MyVisualizerOutput.ElementCircle2D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementCircle2D)this._element).Definition = Types.ElementDefinitionMethod.Circle2D;
                    break;
                case Types.ElementType.Rectangle2D:
                    this._element = new MyVisualizerOutput.ElementRectangle2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementRectangle2D)element);
                    if (((MyVisualizerOutput.ElementRectangle2D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementRectangle2D)this._element).Definition = Types.ElementDefinitionMethod.Rectangle;
                    break;
                case Types.ElementType.Polygon2D:
                    this._element = new MyVisualizerOutput.ElementPolygon2D();
                    this._element.AssignFromBase((MyVisualizerOutput.ElementPolygon2D)element);
                    if (((MyVisualizerOutput.ElementPolygon2D)this._element).Definition == Types.ElementDefinitionMethod.Invalid)
                        ((MyVisualizerOutput.ElementPolygon2D)this._element).Definition = Types.ElementDefinitionMethod.PolygonRegular;
                    break;
                // An unlisted type leaves _element null, and the icon, table and menu setup below
                // then run with no element.
                default:
                    break;
            }
            // Icon, table and menu are rebuilt after the copy so they reflect the filled-in
            // definition rather than Invalid.
            this.SetIcon();
            this.ReadjustTable();
            this.InitContextMenu();
        }

        /// <summary>
        /// Receives this panel, so the listener can take the whole control out of its container.
        /// </summary>
        public delegate void RemoveElement_EventHandler(GraphicalOutputConfigGUISingleElement element);
        /// <summary>
        /// Handlers are combined, so registering the same method twice makes it run twice per
        /// notice.
        /// </summary>
        public void Register_RemoveElementHandler(RemoveElement_EventHandler func)
        {
            removeElement_EventHandler += func;
        }
        /// <summary>
        /// Removing a handler that was never added has no effect.
        /// </summary>
        public void Unregister_RemoveElementHandler(RemoveElement_EventHandler func)
        {
            removeElement_EventHandler -= func;
        }

        /// <summary>
        /// Passes the panel's edited copy of the element to the listener.
        /// </summary>
        public delegate void ElementChanged_EventHandler(object sender, MyVisualizerOutput.ElementBase element);
        public void Register_ElementChangedHandler(ElementChanged_EventHandler func)
        {
            changedElement_EventHandler += func;
        }
        public void Unregister_ElementChangedHandler(ElementChanged_EventHandler func)
        {
            changedElement_EventHandler -= func;
        }
    }
}
