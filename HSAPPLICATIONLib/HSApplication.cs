namespace HSAPPLICATIONLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the application control: the default dispatch interface plus the event
    /// interface, created as HSApplicationClass.
    /// </summary>
    [ComImport]
    [Guid("9B5AF071-AA1F-11D2-A0EE-00105A1CF0EF")]
    [CoClass(typeof(HSApplicationClass))]
    public interface HSApplication : _DHSApplication, _DHSApplicationEvents_Event {
    }

    /// <summary>
    /// Event interface of the coclass. It declares no events: the provider that implements it has
    /// plain add_/remove_ methods, which cannot implement C# event accessors.
    /// </summary>
    [ComVisible(false)]
    public interface _DHSApplicationEvents_Event {
    }
}

namespace HSEXPLORERLib {
    /// <summary>
    /// The explorer control's object, as the application control hands it out. No file holds its
    /// members; the interop libraries only pass it on, so it is declared by name.
    /// </summary>
    public interface HSExplorer {
    }
}
