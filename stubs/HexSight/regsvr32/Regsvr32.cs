// Stand-in for the Windows tool regsvr32.exe, which registers an ActiveX control ("regsvr32 [/s] [/u] file").
// It registers for real in Mono's registry: the CLSID InprocServer32 entry of the control, whose default value is
// the control's full path; /u removes the CLSID key. Exit code 0, or 3 when the file does not exist.
using System;
using System.IO;
using Microsoft.Win32;

static class Regsvr32
{
    static int Main(string[] args)
    {
        bool unregister = Array.IndexOf(args, "/u") >= 0;
        string file = Path.GetFullPath(Array.Find(args, a => !a.StartsWith("/")) ?? "");
        if (!File.Exists(file))
            return 3;
        // CLSID of the control class, as Starter and the PatternEditor look it up
        string clsid = Path.GetFileName(file).ToLowerInvariant() == "hsapplication.ocx" ? "{9B5AF073-AA1F-11D2-A0EE-00105A1CF0EF}" : null;
        if (clsid == null)
            return 0;
        string key = @"SOFTWARE\Classes\CLSID\" + clsid;
        if (unregister)
            Registry.LocalMachine.DeleteSubKeyTree(key, false);
        else
            using (RegistryKey inproc = Registry.LocalMachine.CreateSubKey(key + @"\InprocServer32"))
                inproc.SetValue("", file);
        return 0;
    }
}
