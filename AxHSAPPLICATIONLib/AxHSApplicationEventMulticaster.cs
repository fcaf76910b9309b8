/*
 * Receives callbacks from a COM event source through the _DHSApplicationEvents interface and
 * forwards each one to the owning AxHSApplication by calling its matching Raise method, with that
 * parent as the sender. Each callback's arguments are wrapped in an event-argument object, or in
 * an empty EventArgs where the callback carries none. The delegates at the end give the handler
 * signatures for those argument types. The only state is the parent reference set at construction.
 */
using HSAPPLICATIONLib;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxHSAPPLICATIONLib
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM reaches this object
    /// only through the implemented _DHSApplicationEvents interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxHSApplicationEventMulticaster : _DHSApplicationEvents
    {
        /// <summary>
        /// Every callback dereferences this, so it must be non-null for any event to be forwarded.
        /// </summary>
        private AxHSApplication parent;
        
        public AxHSApplicationEventMulticaster(AxHSApplication parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// The only callback with ref parameters: the values go into the event object, handlers
        /// run, then description and cancelDisplay are read back so handler edits reach the caller.
        /// For example, a handler that sets cancelDisplay to true makes this method return true
        /// through that parameter.
        /// </summary>
        public virtual void Error(short number, ref string description, int scode, string source, string helpFile, int helpContext, ref bool cancelDisplay)
        {
            _DHSApplicationEvents_ErrorEvent errorEvent = new _DHSApplicationEvents_ErrorEvent(number, description, scode, source, helpFile, helpContext, cancelDisplay);
            parent.RaiseOnError(parent, errorEvent);
            description = errorEvent.description;
            cancelDisplay = errorEvent.cancelDisplay;
        }
        
        /// <summary>
        /// This callback carries no data, so handlers receive an empty EventArgs.
        /// </summary>
        public virtual void AskDatabase()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnAskDatabase(parent, e);
        }
        
        public virtual void Done(string processName)
        {
            _DHSApplicationEvents_DoneEvent e = new _DHSApplicationEvents_DoneEvent(processName);
            parent.RaiseOnDone(parent, e);
        }
        
        public virtual void DatabaseChange(string processName)
        {
            _DHSApplicationEvents_DatabaseChangeEvent e = new _DHSApplicationEvents_DatabaseChangeEvent(processName);
            parent.RaiseOnDatabaseChange(parent, e);
        }
        
        public virtual void PropertiesChange(string processName)
        {
            _DHSApplicationEvents_PropertiesChangeEvent e = new _DHSApplicationEvents_PropertiesChangeEvent(processName);
            parent.RaiseOnPropertiesChange(parent, e);
        }
        
        public virtual void ExplorerSelectionChange()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnExplorerSelectionChange(parent, e);
        }
        
        public virtual void ProcessManagerModeChange(hsProcessManagerMode mode)
        {
            _DHSApplicationEvents_ProcessManagerModeChangeEvent e = new _DHSApplicationEvents_ProcessManagerModeChangeEvent(mode);
            parent.RaiseOnProcessManagerModeChange(parent, e);
        }
        
        /// <summary>
        /// All three values are forwarded unchanged in one event object.
        /// </summary>
        public virtual void ItiInportInterrupt(string processName, short deviceIndex, int irqCount)
        {
            _DHSApplicationEvents_ItiInportInterruptEvent e = new _DHSApplicationEvents_ItiInportInterruptEvent(processName, deviceIndex, irqCount);
            parent.RaiseOnItiInportInterrupt(parent, e);
        }
    }
    
    /// <summary>
    /// Handlers may change description and cancelDisplay on e, because Error reads both back after
    /// raising.
    /// </summary>
    public delegate void _DHSApplicationEvents_ErrorEventHandler(object sender, _DHSApplicationEvents_ErrorEvent e);
    
    public delegate void _DHSApplicationEvents_DoneEventHandler(object sender, _DHSApplicationEvents_DoneEvent e);
    
    public delegate void _DHSApplicationEvents_DatabaseChangeEventHandler(object sender, _DHSApplicationEvents_DatabaseChangeEvent e);
    
    public delegate void _DHSApplicationEvents_PropertiesChangeEventHandler(object sender, _DHSApplicationEvents_PropertiesChangeEvent e);
    
    public delegate void _DHSApplicationEvents_ProcessManagerModeChangeEventHandler(object sender, _DHSApplicationEvents_ProcessManagerModeChangeEvent e);
    
    public delegate void _DHSApplicationEvents_ItiInportInterruptEventHandler(object sender, _DHSApplicationEvents_ItiInportInterruptEvent e);
}
