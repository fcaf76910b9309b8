namespace HSPROCESSMANAGERLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the process manager: the default dispatch interface plus the event
    /// interface, created as HSProcessManagerClass.
    /// </summary>
    [ComImport]
    [Guid("C44C2781-96AA-11D2-A0E4-00105A1CF0EF")]
    [CoClass(typeof(HSProcessManagerClass))]
    public interface HSProcessManager : _DHSProcessManager, _DHSProcessManagerEvents_Event
    {
    }

    /// <summary>
    /// Event interface of the coclass. It declares no events: the provider that implements it has
    /// plain add_/remove_ methods, which cannot implement C# event accessors.
    /// </summary>
    [ComVisible(false)]
    public interface _DHSProcessManagerEvents_Event
    {
    }
}
