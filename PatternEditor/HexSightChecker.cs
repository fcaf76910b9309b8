/*
 * Decides at startup whether the HexSight ActiveX controls the editor needs are usable, and
 * registers the bundled copies when they are not. Check first reads the Version and InstallDir
 * registry values, and if both are found and the directory exists it answers from the version
 * alone. Otherwise it finds the registered HSApplication control through its CLSID and compares
 * that file's version with the required minimum. It then verifies that every control and
 * dependency exists beside it with the exact expected product string. Failing that, it runs the
 * bundled C++ runtime installer, unregisters the old controls and registers those in the HS folder
 * next to the executable.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;

namespace PatternEditor
{
    #region Setup helper class
    /// <summary>
    /// Helper class for checking the registration state and version of the HexSight ActiveX library.
    /// </summary>
    public static class HexSightChecker
    {
        // UID of the HSApplication ActiveX library
        private const string Guid_HSApplication = "{9B5AF073-AA1F-11D2-A0EE-00105A1CF0EF}";

        // Product string version constants - also used as return values of the Check() method
        public const int HS_BAD_VERSION_INSTALLED = 0; // Wrong HexSight version installed
        public const int HS_GOOD_VERSION_INSTALLED = 1; // Correct HexSight version installed
        public const int HS_INSTALLING = 2; // HexSight is being installed now
        public const int HS_PROBLEM_INSTALLING = 3; // HexSight installation problem

        /// <summary>
        /// Checks if a sufficient version of HexSight is installed, registers the active X files or installs the HexSight setup.
        /// </summary>
        /// <returns>One of the constants: HS_BAD_VERSION_INSTALLED, HS_GOOD_VERSION_INSTALLED, HS_INSTALLING, HS_PROBLEM_INSTALLING</returns>
        public static int Check()
        {
            // Minimum acceptable version, compared part by part in VersionCheck; it also seeds the
            // expected product string below, which becomes "5, 1, 2, 51 " with its trailing space.
            int[] Version_MAJOR = new int[4] { 5, 1, 2, 51 };


            // The HexSight version string according to the HexSight installer - hard coded for consistency check
            string HexSightProductString = Version_MAJOR[0] + ", " +
                Version_MAJOR[1] + ", " +
                Version_MAJOR[2] + ", " +
                Version_MAJOR[3] + " ";
            // Prefer the product version string of the HSApplication.ocx in the Setup directory
            string HexSightProductStringSetupInstaller = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                + "\\HS\\HSApplication.ocx";
            // Replaced by the product version of the HSApplication.ocx in the HS folder whenever
            // that can be read, so the exact-match file check further down follows the bundled
            // copy rather than the hard-coded string.
            string tempProductVersion = "";
            if (WinTools.GetFileProductVersion(HexSightProductStringSetupInstaller, out tempProductVersion))
            {
                HexSightProductString = tempProductVersion;
            }

            // All HexSight files that have to be present and the check if they had been properly installed
            List<String> HX_Files = new List<string>();
            // The ten controls are checked for presence and version and are the only files
            // unregistered or registered; the two dependencies are checked for presence and
            // version, and the packed DLLs for presence only.
            HX_Files.Add("HSClassLibrary.ocx");
            HX_Files.Add("HSDatabaseSelector.ocx");
            HX_Files.Add("HSDisplay.ocx");
            HX_Files.Add("HSDisplayPreview.ocx");
            HX_Files.Add("HSApplication.ocx");
            HX_Files.Add("HSExplorer.ocx");
            HX_Files.Add("HSProcessManager.ocx");
            HX_Files.Add("HSProtectionKey.ocx");
            HX_Files.Add("HSLocator.ocx");
            HX_Files.Add("HSSpinEdit.ocx");
            List<String> HX_Dependencies = new List<string>();
            HX_Dependencies.Add("HSLocator.dll");
            HX_Dependencies.Add("HSClassLibrary.dll");
            List<String> HS_PackedDLLs = new List<string>();
            HS_PackedDLLs.Add("HSIPL.dll");
            HS_PackedDLLs.Add("hasp_windows_x64_2124187.dll");

            //// Check registry
            // If registry key is present, HexSight is or has been installed before
            bool ActiveX_Installed = false;
            bool HS_Installed_Registry = false;
            string currentProductString = "";
            string HS_Installdir = "";
            // Both values are read under WOW6432Node, and the out flags tell whether each was
            // found; only when both are found and the directory exists is the decision made from
            // the registry alone.
            WinTools.RegistryLocalMachine_GetKeyValue("SOFTWARE\\WOW6432Node\\LMI Technologies\\HexSight", "Version", out ActiveX_Installed, out currentProductString);
            WinTools.RegistryLocalMachine_GetKeyValue("SOFTWARE\\WOW6432Node\\LMI Technologies\\HexSight", "InstallDir", out HS_Installed_Registry, out HS_Installdir);
            if (ActiveX_Installed)
            {
                if (HS_Installed_Registry && Directory.Exists(HS_Installdir))
                {
                    // Check current HexSight version here
                    int[] HS_Version = new int[4] { -1, -1, -1, -1 };
                    try
                    {
                        string[] tmp = currentProductString.Split(new char[] { '.' });
                        for (int i = 0; i < tmp.Count(); ++i)
                        {
                            HS_Version[i] = Convert.ToInt32(tmp[i]);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // A version that is too old and found this way returns at once without
                    // re-registering, whereas the CLSID branch below falls through to
                    // installation.
                    if (VersionCheck(HS_Version, Version_MAJOR))
                    {
                        Console.WriteLine("HexSight {0}.{1}.{2}.{3}. or higher is installed. Starting the PatternEditor."
                            , HS_Version[0], HS_Version[1], HS_Version[2], HS_Version[3]);
                        return HS_GOOD_VERSION_INSTALLED;
                    }
                    else
                    {
                        Console.WriteLine("HexSight version {0}.{1}.{2}.{3} is installed. This version is not suitable for the PatternEditor. Either uninstall the current version first, or install a version of HexSight higher than {4}.{5}.{6}.{7}."
                            , HS_Version[0], HS_Version[1], HS_Version[2], HS_Version[3], Version_MAJOR[0], Version_MAJOR[1], Version_MAJOR[2], Version_MAJOR[3]);
                        return HS_BAD_VERSION_INSTALLED;
                    }
                }
            }

            //// Check for HexSight ActiveX - indicates if an older version was installed
            bool HS_Installed_ActiveX = false;
            string HSApplicationPath = "";
            string HSDir = "";
            // The default value of the control's InprocServer32 key holds the path of the
            // registered HSApplication.ocx; the non-short-circuit & requires both the call result
            // and the found flag.
            if (WinTools.RegistryLocalMachine_GetKeyValue(
                "SOFTWARE\\Classes\\CLSID\\" + Guid_HSApplication + "\\InprocServer32"
                , "", out HS_Installed_ActiveX, out HSApplicationPath) & HS_Installed_ActiveX)
            {
                // The folder of the registered control, with a trailing backslash, is the base for
                // all file checks and for unregistering; it stays empty when the control is not
                // registered, which skips those steps.
                HSDir = Path.GetDirectoryName(HSApplicationPath) + "\\";

                FileVersionInfo HSApplicationFileInfo = null;
                try
                {
                    // If the file can't be read, the info stays null and the parse below throws,
                    // is caught and leaves every part at -1, so VersionCheck fails.
                    HSApplicationFileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(HSApplicationPath);
                }
                catch (Exception)
                {
                }
                int[] HS_Version = new int[4] { -1, -1, -1, -1 };
                try
                {
                    // File product versions are comma-separated, as in "5, 1, 2, 51 ";
                    // Convert.ToInt32 accepts the leading and trailing spaces, giving {5,1,2,51}.
                    string[] tmp = HSApplicationFileInfo.ProductVersion.Split(new char[] { ',' });
                    for (int i = 0; i < tmp.Count(); ++i)
                    {
                        HS_Version[i] = Convert.ToInt32(tmp[i]);
                    }
                }
                catch (Exception)
                {
                }

                // A control that is too old is not final here: the message is logged and the code
                // goes on to check the files and re-register.
                if (VersionCheck(HS_Version, Version_MAJOR))
                {
                    Console.WriteLine("HexSight {0}.{1}.{2}.{3}. or higher is installed. Starting the PatternEditor."
                        , HS_Version[0], HS_Version[1], HS_Version[2], HS_Version[3]);
                    return HS_GOOD_VERSION_INSTALLED;
                }
                else
                {
                    Console.WriteLine("HexSight version {0}.{1}.{2}.{3} was installed for the PatternEditor. This version is not suitable anymore, registering new HexSight version {4}.{5}.{6}.{7}."
                        , HS_Version[0], HS_Version[1], HS_Version[2], HS_Version[3], Version_MAJOR[0], Version_MAJOR[1], Version_MAJOR[2], Version_MAJOR[3]);
                }
            }
            else
            {
                // No HexSight installation present
                Console.WriteLine("HSApplication.ocx is not registered!");
            }

            //// Check if all neccessary files are present and in the correct version
            bool HX_Files_Present = false;
            bool HX_Files_CorrectVersion = false;
            if (HSDir != "")
            {
                HX_Files_Present = true;
                // Each group is checked only while every earlier file was found; the first missing
                // file ends the search and leaves HX_Files_Present false.
                for (int i = 0; i < HX_Files.Count(); ++i)
                {
                    if (!File.Exists(HSDir + HX_Files[i]))
                    {
                        Console.WriteLine("The necessary file {0} does not exist!", HX_Files[i]);
                        HX_Files_Present = false;
                        break;
                    }
                }
                if (HX_Files_Present)
                {
                    for (int i = 0; i < HX_Dependencies.Count(); ++i)
                    {
                        if (!File.Exists(HSDir + HX_Dependencies[i]))
                        {
                            Console.WriteLine("The necessary file {0} does not exist!", HX_Dependencies[i]);
                            HX_Files_Present = false;
                            break;
                        }
                    }
                }
                if (HX_Files_Present)
                {
                    for (int i = 0; i < HS_PackedDLLs.Count(); ++i)
                    {
                        if (!File.Exists(HSDir + HS_PackedDLLs[i]))
                        {
                            Console.WriteLine("The necessary file {0} does not exist!", HS_PackedDLLs[i]);
                            HX_Files_Present = false;
                            break;
                        }
                    }
                }
                if (HX_Files_Present)
                {
                    //// Check if HexSight ActiveX files have the correct product version string
                    HX_Files_CorrectVersion = true;
                    for (int i = 0; i < HX_Files.Count(); ++i)
                    {
                        // The whole string must be equal, spaces included, so any differing
                        // product version, higher or lower, counts as unsuitable.
                        if (FileVersionInfo.GetVersionInfo(HSDir + HX_Files[i]).ProductVersion != HexSightProductString)
                        {
                            Console.WriteLine("The necessary file {0} is not a suitable product file version!", HX_Files[i]);
                            HX_Files_CorrectVersion = false;
                            break;
                        }
                    }
                    if (HX_Files_Present & HX_Files_CorrectVersion)
                    {
                        for (int i = 0; i < HX_Dependencies.Count(); ++i)
                        {
                            if (FileVersionInfo.GetVersionInfo(HSDir + HX_Dependencies[i]).ProductVersion != HexSightProductString)
                            {
                                Console.WriteLine("The necessary file {0} is not a suitable product file version!", HX_Dependencies[i]);
                                HX_Files_CorrectVersion = false;
                                break;
                            }
                        }
                    }
                }
            }
            // Both flags are true only when HSDir was found, every file exists and every control
            // and dependency matches; this is the last early return before installing.
            if (HX_Files_Present & HX_Files_CorrectVersion)
            {
                Console.WriteLine("All neccessary files are present and they have the correct product version. Starting the PatternEditor!");
                return HS_GOOD_VERSION_INSTALLED;
            }

            // Install the VS C++ redistributables from the Setup
            String VCRedistSetupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\HS\vcredist_x64.exe";
            if (VCRedistSetupPath != "")
            {
                Console.WriteLine("Waiting for VCRedist 2008 installation to finish!");
                int VCRedistSetupPathExitCode = 0;
                if (!WinTools.StartProgAndWaitOnFinish(VCRedistSetupPath, "/q", out VCRedistSetupPathExitCode))
                {
                    Console.WriteLine("Error on execution of the VCRedist installation! Exit code: {0}", VCRedistSetupPathExitCode.ToString());
                }
            }

            // Unregister the old HexSight files
            if (HSDir != "" && !HX_Files_CorrectVersion)
            {
                // The old controls are unregistered from the folder they were registered in, also
                // when some files were missing, since HX_Files_CorrectVersion is then still false;
                // each result is ignored.
                bool silent = true;
                bool register = false;
                for (int i = 0; i < HX_Files.Count(); ++i)
                {
                    RegisterControl(HSDir + HX_Files[i], HX_Files[i], silent, register);
                }
            }

            //// Register the new HexSight files from the Setup directory
            bool HX_Files_Registered = true;
            bool silent2 = true;
            bool register2 = true;
            for (int i = 0; i < HX_Files.Count(); ++i)
            {
                // Registration runs in list order from the HS folder beside the executable; after
                // the first failure the flag is false and the remaining controls are skipped.
                if (HX_Files_Registered)
                {
                    HX_Files_Registered = RegisterControl(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\HS\" + HX_Files[i]
                        , HX_Files[i], silent2, register2);
                }
            }

            if (HX_Files_Registered)
            {
                Console.WriteLine("All neccessary ActiveX are registered. Starting the PatternEditor!");
                // HS_INSTALLING reports that the bundled controls were just registered, as opposed
                // to a suitable version already being in place.
                return HS_INSTALLING;
            }
            else
            {
                Console.WriteLine("Error on ActiveX registration. PatternEditor cannot be started!");
                return HS_PROBLEM_INSTALLING;
            }
        }

        /// <summary>
        /// Helper function for registering (or unregistering) an ActiveX library (or ActiveX Control).
        /// </summary>
        /// <param name="file">Path to the library to be registered.</param>
        /// <param name="name">Name of the library used in the console output.</param>
        /// <param name="silent">Setting to true hides any error messages from the library.</param>
        /// <param name="register">Setting to true will register the library; false will unregister it.</param>
        private static bool RegisterControl(String file, String name, bool silent, bool register)
        {
            // Success needs both a true result from WinTools.RegisterActiveX and an exit code of
            // 0; either failure returns false and logs the same message with the exit code.
            bool ret = true;

            int exitCode = -1;
            string RegisterUnregister_str = register ? "registering" : "unregistering";
            string Registered_str = register ? "registered" : "unregistered";
            if (!WinTools.RegisterActiveX(file, register, silent, out exitCode))
            {
                ret = false;
                Console.WriteLine("Error on {2} of {0}.ocx! Exit code: {1}", name, exitCode.ToString(), RegisterUnregister_str);
            }
            else if (exitCode != 0)
            {
                ret = false;
                Console.WriteLine("Error on {2} of {0}.ocx! Exit code: {1}", name, exitCode.ToString(), RegisterUnregister_str);
            }
            else
            {
                Console.WriteLine("{0} is {1}.", name, Registered_str);
            }
            return ret;
        }

        /// <summary>
        /// Compares the four parts from most to least significant, and the first part that differs
        /// decides; only the last part allows equality, so an identical version passes. With
        /// {5,1,2,51} required, {5,1,3,0} passes at the third part and {5,1,2,50} fails at the
        /// fourth. Both arrays need at least four elements.
        /// </summary>
        private static bool VersionCheck(int[] version, int[] requiredVersion)
        {
            if (version[0] > requiredVersion[0]) return true;
            if (version[0] < requiredVersion[0]) return false;
            if (version[1] > requiredVersion[1]) return true;
            if (version[1] < requiredVersion[1]) return false;
            if (version[2] > requiredVersion[2]) return true;
            if (version[2] < requiredVersion[2]) return false;
            if (version[3] >= requiredVersion[3]) return true;
            return false;
        }

        /// <summary>
        /// File.Exists resolves the relative name against the current working directory, not the
        /// executable's folder; when no such file is there, nothing is started.
        /// </summary>
        public static void RestartPatternEditor()
        {
            Process process = new Process();
            process.StartInfo.FileName = "PatternEditor.exe";
            // Check for the presence of the file "PatternEditor.exe". If so, start this executable.
            if (!File.Exists("PatternEditor.exe")) return;
            process.Start();
        }
    }
    #endregion
}
