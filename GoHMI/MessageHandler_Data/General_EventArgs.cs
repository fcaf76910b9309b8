/*
 * Packages a general UI message for event handlers: the message kind, the parent control to place
 * something in, and how to dock and position it, stamped with the local time when the arguments
 * are built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GoHMI.MyFrameData;

namespace GoHMI.MessageHandler_Data
{
    public class General_EventArgs : System.EventArgs
    {
        private DateTime _timeReached = DateTime.MinValue;
        /// <summary>
        /// Starts as -1 cast to the enum type, but the only constructor always overwrites it with
        /// the caller's value.
        /// </summary>
        private Types.GeneralMessage_What _what = (Types.GeneralMessage_What)(-1);
        private Control _parent;
        private DockStyle _dockStyle;
        private Point _location;
        public DateTime TimeReached{get{return _timeReached;}set {_timeReached = value;}}
        public Types.GeneralMessage_What What{get{return _what;}set{_what=value;} }
        public Control Parent{get{return _parent;}set{_parent=value;} }
        public DockStyle DockStyle{get{return _dockStyle;}set{ _dockStyle=value;}  }
        public Point Location{get{return _location;}set{ _location =value;} }
        public General_EventArgs(Types.GeneralMessage_What what, Control parent, DockStyle dockStyle, Point location)
        {
            // The timestamp is taken when the arguments are constructed, not when a handler reads
            // them.
            _timeReached = DateTime.Now;
            _what = what;
            _parent = parent;
            _dockStyle = dockStyle;
            _location = location;
        }

    }
}
