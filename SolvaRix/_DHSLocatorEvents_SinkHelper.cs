/*
 * Receives calls on the _DHSLocatorEvents interface and forwards each one to the delegate stored
 * for it, doing nothing when that delegate is null. The provider creates one instance per
 * subscribed handler and sets exactly one delegate field plus the Advise cookie, so each instance
 * relays a single event kind.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace SolvaRix
{
    /// <summary>
    /// With ClassInterfaceType.None, COM callers see only the implemented event interface and no
    /// generated class interface; FHidden marks the type as hidden in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DHSLocatorEvents_SinkHelper : _DHSLocatorEvents
    {
        /// <summary>
        /// Public so the provider can set it after Advise and compare it when matching a handler to
        /// remove.
        /// </summary>
        public _DHSLocatorEvents_ErrorEventHandler m_ErrorDelegate = null;

        public _DHSLocatorEvents_AskDatabaseEventHandler m_AskDatabaseDelegate = null;

        public _DHSLocatorEvents_DoneEventHandler m_DoneDelegate = null;

        public _DHSLocatorEvents_DatabaseChangeEventHandler m_DatabaseChangeDelegate = null;

        public _DHSLocatorEvents_PropertiesChangeEventHandler m_PropertiesChangeDelegate = null;

        public _DHSLocatorEvents_SingleExecuteEventHandler m_SingleExecuteDelegate = null;

        /// <summary>
        /// Holds the connection cookie from Advise; it stays zero until the provider stores the
        /// real value.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Description and CancelDisplay are by reference, so a handler may overwrite them and the
        /// component reads the new values after the call. With no handler, both stay as the
        /// component sent them.
        /// </summary>
        public void Error(short Number, ref string Description, int Scode, string Source, string HelpFile, int HelpContext, ref bool CancelDisplay)
        {
            if (m_ErrorDelegate != null)
            {
                m_ErrorDelegate(Number, ref Description, Scode, Source, HelpFile, HelpContext, ref CancelDisplay);
                return;
            }
        }

        /// <summary>
        /// Each event method from here on follows the same pattern as Error: call the delegate if
        /// it is set, otherwise return with no effect.
        /// </summary>
        public void AskDatabase()
        {
            if (m_AskDatabaseDelegate != null)
            {
                m_AskDatabaseDelegate();
                return;
            }
        }

        public void Done(string ProcessName)
        {
            if (m_DoneDelegate != null)
            {
                m_DoneDelegate(ProcessName);
                return;
            }
        }

        public void DatabaseChange(string ProcessName)
        {
            if (m_DatabaseChangeDelegate != null)
            {
                m_DatabaseChangeDelegate(ProcessName);
                return;
            }
        }

        public void PropertiesChange(string ProcessName)
        {
            if (m_PropertiesChangeDelegate != null)
            {
                m_PropertiesChangeDelegate(ProcessName);
                return;
            }
        }

        /// <summary>
        /// Remaining is passed by value, so unlike Error nothing flows back to the component.
        /// </summary>
        public void SingleExecute(string ProcessName, bool Remaining)
        {
            if (m_SingleExecuteDelegate != null)
            {
                m_SingleExecuteDelegate(ProcessName, Remaining);
                return;
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates sinks; the assignments repeat the values the
        /// field initializers already gave.
        /// </summary>
        internal _DHSLocatorEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ErrorDelegate = null;
            m_AskDatabaseDelegate = null;
            m_DoneDelegate = null;
            m_DatabaseChangeDelegate = null;
            m_PropertiesChangeDelegate = null;
            m_SingleExecuteDelegate = null;
        }
    }
}
