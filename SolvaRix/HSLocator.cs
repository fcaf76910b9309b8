namespace SolvaRix
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interfaces of the locator and its two dialogs: the default dispatch interface plus
    /// the event interface of each coclass.
    /// </summary>
    [ComImport, Guid("3D18ECA7-AF0F-11D2-A0F5-00105A1CF0EF"), CoClass(typeof(HSLocatorClass))]
    public interface HSLocator : _DHSLocator, _DHSLocatorEvents_Event
    {
    }

    [ComImport, Guid("FEFD2761-CAB2-11D3-A0F7-00104B723865"), CoClass(typeof(HSModelEditorInterfaceClass))]
    public interface HSModelEditorInterface : _DHSModelEditorInterface, _DHSModelEditorInterfaceEvents_Event
    {
    }

    [ComImport, Guid("7C350F69-9177-11D5-AFBC-00105A2469A2"), CoClass(typeof(HSModelOptimizerInterfaceClass))]
    public interface HSModelOptimizerInterface : _DHSModelOptimizerInterface, _DHSModelOptimizerInterfaceEvents_Event
    {
    }

    /// <summary>
    /// Event interfaces of the coclasses. They declare no events: the providers that implement them
    /// have plain add_/remove_ methods, which cannot implement C# event accessors.
    /// </summary>
    [ComVisible(false)]
    public interface _DHSLocatorEvents_Event
    {
    }

    [ComVisible(false)]
    public interface _DHSModelEditorInterfaceEvents_Event
    {
    }

    [ComVisible(false)]
    public interface _DHSModelOptimizerInterfaceEvents_Event
    {
    }
}
