namespace HSCLASSLIBRARYLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the database, on its dispatch interface _DHSDatabase.
    /// </summary>
    [ComImport]
    [Guid("9CDD5813-146B-11D3-A0D4-0050046EF497")]
    public interface HSDatabase : _DHSDatabase {
    }

    /// <summary>
    /// The class library's error, image and view objects. No file holds their members; the
    /// interop libraries only pass them on, so they are declared by name.
    /// </summary>
    public interface HSErrorObject {
    }

    public interface HSImage {
    }

    public interface HSView {
    }
}
