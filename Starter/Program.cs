using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using System.IO;
using Microsoft.Win32;
using System.Diagnostics;

namespace Starter
{
    /// <summary>
    /// Program class
    /// </summary>
    class Program
    {
        /// <summary>
        /// CLSID used to find where HSApplication.ocx is registered under
        /// HKLM\SOFTWARE\Classes\CLSID.
        /// </summary>
        const string Guid_HSApplication = "{9B5AF073-AA1F-11D2-A0EE-00105A1CF0EF}";     // Class ID of the HSApplication.ocx object

        /// <summary>
        /// Program entry point
        /// </summary>
        /// <param name="args"></param>
        static void Main(string[] args)
        {
            // set the minimum allowed product file version of the HexSight ocx files
            string minFileVersion = "5, 1, 2, 28 ";

            // look for the HSApplication ocx file and get the product version. Set this product version as minFileVersion. 
            string hsApplicationFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSApplication.ocx";
            string hsAppFileVersion = "";
            // When the bundled HSApplication.ocx exists, its product version replaces the default,
            // so every installed file must match the bundled control's version string exactly.
            if (WinTools.GetFileProductVersion(hsApplicationFilePath, out hsAppFileVersion))
                minFileVersion = hsAppFileVersion;

            List<string> mandatoryOCX_Files = new List<string>();
            mandatoryOCX_Files.Add("HSClassLibrary.ocx");
            mandatoryOCX_Files.Add("HSDatabaseSelector.ocx");
            mandatoryOCX_Files.Add("HSDisplay.ocx");
            mandatoryOCX_Files.Add("HSDisplayPreview.ocx");
            mandatoryOCX_Files.Add("HSApplication.ocx");
            mandatoryOCX_Files.Add("HSExplorer.ocx");
            mandatoryOCX_Files.Add("HSProcessManager.ocx");
            mandatoryOCX_Files.Add("HSProtectionKey.ocx");
            mandatoryOCX_Files.Add("HSLocator.ocx");
            mandatoryOCX_Files.Add("HSSpinEdit.ocx");

            List<string> mandatoryDLL_Files = new List<string>();
            mandatoryDLL_Files.Add("HSLocator.dll");
            mandatoryDLL_Files.Add("HSClassLibrary.dll");

            List<string> extraHaspLib_Files = new List<string>();
            extraHaspLib_Files.Add("HSIPL.dll");
            extraHaspLib_Files.Add("hasp_windows_x64_2124187.dll");




            // look for an installed HEXSIGHT in its version subkey in windows registry under ...
            // 32bit NON WoW64: software\LMI Technologies\HexSight  -> Version
            //  32bit WoW64: software\WOW6432Node\LMI Technologies\HexSight      -> Version
            bool opResult = false;
            string subKey_value = "";
            // Only the WOW6432Node path is read, so a HexSight version stored under the non-WoW64
            // key is not seen here; the out flag tells whether the key was opened, while the
            // return value only tells whether an exception occurred.
            WinTools.RegistryLocalMachine_GetKeyValue(@"SOFTWARE\WOW6432Node\LMI Technologies\HexSight", "Version", out opResult, out subKey_value);
            int hexSightVersion = -1;
            if (opResult)
            {
                try
                {
                    // Only the first character of the registry value is parsed, so "5.1" gives 5,
                    // while "10.0" gives 1 and counts as too old; an empty string or a non-digit
                    // throws and falls back to -1.
                    hexSightVersion = Convert.ToInt32(subKey_value[0].ToString());
                }
                catch (Exception)
                {
                    hexSightVersion = -1;
                }
            }

            // check if HexSight version is greater or equal to 5. HexSight 5 is no problem as the PatternEditor is for HexSight 5 devepoled
            if (hexSightVersion >= 5)
            {
                Console.WriteLine("HexSight 5 or higher is installed. Starting the PatternEditor!");
                StartPatternEditor();
                WaitForEnterKey();
                return;
            }
            else if (hexSightVersion >= 0 && hexSightVersion < 5)
            {
                Console.WriteLine("HexSight version " + subKey_value + " is installed. This version is not suitable for the PatternEditor! Please uninstall the not suitable Hexsight version!");
                WaitForEnterKey();
                return;
            }
            else
                if (hexSightVersion < 0)
                {
                    Console.WriteLine("HexSight is not installed!");
                }

            // STEP 1:
            // look, if the correct HEXSIGHT version is installed. Test only the ...\HSApplication.ocx because it is mandatory for the PatternEditor.
            // If the ...\HSApplication.ocx file is present, then we assume all HEXSIGHT files are installed.
            // Where file exists ?  32bit NON WoW64: Key (Standard) = ...pathTo...\HSApplication.ocx -> @SOFTWARE\Classes\CLSID\{9B5AF073-AA1F-11D2-A0EE-00105A1CF0EF}\InprocServer32   or
            // ActiveX registrated file ?  32bit WoW64:  Key (Standard) = ...pathTo...\HSApplication.ocx -> @SOFTWARE\Classes\WOW6432NODE\CLSID\{9B5AF073-AA1F-11D2-A0EE-00105A1CF0EF}\InprocServer32
            int i = 0;
            bool hasKey = false;
            bool regRes = false;
            string inprocFilePath = "";
            string hsInstallPath = ""; // the path where HexSight is installed
            // The default (unnamed) value of InprocServer32 holds the full path of the registered
            // control; its directory becomes the install folder that all the file checks below
            // use.
            regRes = WinTools.RegistryLocalMachine_GetKeyValue(@"SOFTWARE\Classes\CLSID\" + Guid_HSApplication + @"\InprocServer32", "", out hasKey, out inprocFilePath);
            if ((regRes) && (hasKey))
            {
                // The trailing backslash matters because file names are appended by plain string
                // concatenation.
                hsInstallPath = Path.GetDirectoryName(inprocFilePath) + "\\";
            }
            else
            {
                Console.WriteLine("HSApplication.ocx is not registered!");
            }

            bool areAllFilesPresent = false;
            bool areAllFilesSuitable = false;
            // check if all neccessary files are present and suitable. Do this only if the HSApplication.ocx is registered!
            if (hsInstallPath != "")
            {
                // Starts true and is cleared on the first missing file; each later group is
                // checked only while it is still true, so the output names only the first missing
                // file.
                areAllFilesPresent = true;
                // first: mandatory ocx files
                for (i = 0; i < mandatoryOCX_Files.Count(); i++)
                {
                    if (!File.Exists(hsInstallPath + mandatoryOCX_Files[i]))
                    {
                        Console.WriteLine("The necessary file {0} does not exist!", mandatoryOCX_Files[i]);
                        areAllFilesPresent = false;
                        break;
                    }
                }

                // now mandatory DLL files
                if (areAllFilesPresent)
                    for (i = 0; i < mandatoryDLL_Files.Count(); i++)
                    {
                        if (!File.Exists(hsInstallPath + mandatoryDLL_Files[i]))
                        {
                            Console.WriteLine("The necessary file {0} does not exist!", mandatoryDLL_Files[i]);
                            areAllFilesPresent = false;
                            break;
                        }
                    }

                // then extra hasp lib files
                if (areAllFilesPresent)
                    for (i = 0; i < extraHaspLib_Files.Count(); i++)
                    {
                        if (!File.Exists(hsInstallPath + extraHaspLib_Files[i]))
                        {
                            Console.WriteLine("The necessary file {0} does not exist!", extraHaspLib_Files[i]);
                            areAllFilesPresent = false;
                            break;
                        }
                    }

                // all files that are neccessary exist and are at the right place
                if (areAllFilesPresent)
                {
                    // now look if all product file versions of the HexSight files are equal to the one in "minFileVersion"
                    areAllFilesSuitable = true;
                    // check the ocx files
                    for (i = 0; i < mandatoryOCX_Files.Count(); i++)
                    {
                        System.Diagnostics.FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(hsInstallPath + mandatoryOCX_Files[i]);
                        if (fileVersion.ProductVersion != minFileVersion)
                        {
                            Console.WriteLine("The necessary file {0} has a an not suitable product file version!", mandatoryOCX_Files[i]);
                            areAllFilesSuitable = false;
                            break;
                        }
                    }

                    // check the dll files, but only if the ockx files files are suitable
                    if (areAllFilesPresent & areAllFilesSuitable)
                        for (i = 0; i < mandatoryDLL_Files.Count(); i++)
                        {
                            System.Diagnostics.FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(hsInstallPath + mandatoryDLL_Files[i]);
                            if (fileVersion.ProductVersion != minFileVersion)
                            {
                                Console.WriteLine("The necessary file {0} has a an not suitable product file version!", mandatoryDLL_Files[i]);
                                areAllFilesSuitable = false;
                                break;
                            }
                        }
                }
            }

            // all necessary files are present and suitable: all set, start the PatternEditor
            if (areAllFilesPresent & areAllFilesSuitable)
            {
                Console.WriteLine("All neccessary files are present and they have the correct product version. Starting the PatternEditor!");
                StartPatternEditor();
                WaitForEnterKey();
                return;
            }

            // OK: either some files are not present or they are not suitable. Lets now prepare the correct hexsight versioned files and register them calling
            // the external programms in a sequence. When this has been done we can start the PatternEditor and exit this starter programme.
            // Right package file needs to be available: vcredist_x64.exe
            string cmdSubDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\HS\vcredist_x64.exe";    // startup subdirectory for commands
            // The path is built by concatenation and is never empty, so this branch always runs; a
            // missing installer is reported by StartProgAndWaitOnFinish, and its failure does not
            // stop the registration steps.
            if (cmdSubDir != "")
            {
                // start the installation of the vcredist
                Console.WriteLine("Waiting for VCRedist 2008 installation to finish!");
                int exitCode = 0;
                if (!WinTools.StartProgAndWaitOnFinish(cmdSubDir, out exitCode))
                {
                    Console.WriteLine("Error on execution of the VCRedist installation! Exit code: {0}",exitCode.ToString());
                }
            }

            // first un-register all HexSight ocx files that are currently used (they may belong to another HexSight version)
            int exCode = -1;
            if (hsInstallPath != "")
            {
                // Old controls are unregistered from the path they are currently registered at,
                // and only when a mismatch was found, so a merely missing file still skips this
                // step when the remaining files match.
                if (!areAllFilesSuitable)
                {
                    string hsApplicationFileName = hsInstallPath + "HSApplication.ocx";
                    bool register = false;
                    bool silentMode = true;
                    // An unregistration failure is only printed and never sets isError, so the
                    // bundled registration below runs regardless.
                    if ((!WinTools.RegisterActiveX(hsApplicationFileName, register, silentMode, out exCode)) || (exCode != 0))
                    {
                        Console.WriteLine("Error on unregistering of HSApplication.ocx! Exit code: {0}", exCode.ToString());
                    }
                    else
                        Console.WriteLine("HSApplication.ocx is unregistered!");

                    if ((!WinTools.RegisterActiveX(hsInstallPath + "HSExplorer.ocx", register, silentMode, out exCode)) || (exCode != 0))
                    {
                        Console.WriteLine("Error on unregistration of HSExplorer.ocx! Exit code: {0}", exCode.ToString());
                    }
                    else
                        Console.WriteLine("HSExplorer.ocx is unregistered!");

                    if ((!WinTools.RegisterActiveX(hsInstallPath + "HSClassLibrary.ocx", register, silentMode, out exCode)) || (exCode != 0))
                    {
                        Console.WriteLine("Error on unregistration of HSClassLibrary.ocx! Exit code: {0}", exCode.ToString());
                    }
                    else
                        Console.WriteLine("HSClassLibrary.ocx is unregistered!");

                    if ((!WinTools.RegisterActiveX(hsInstallPath + "HSDatabaseSelector.ocx", register, silentMode, out exCode)) || (exCode != 0))
                    {
                        Console.WriteLine("Error on unregistration of HSDatabaseSelector.ocx! Exit code: {0}", exCode.ToString());
                    }
                    else
                        Console.WriteLine("HSDatabaseSelector.ocx is unregistered!");

                    if ((!WinTools.RegisterActiveX(hsInstallPath + "HSDisplay.ocx", register, silentMode, out exCode)) || (exCode != 0))
                    {
                        Console.WriteLine("Error on unregistration of HSDisplay.ocx! Exit code: {0}", exCode.ToString());
                    }
                    else
                        Console.WriteLine("HSDisplay.ocx is unregistered!");

                    if ((!WinTools.RegisterActiveX(hsInstallPath + "HSDisplayPreview.ocx", register, silentMode, out exCode)) || (exCode != 0))
                    {
                        Console.WriteLine("Error on unregistration of HSDisplayPreview.ocx! Exit code: {0}", exCode.ToString());
                    }
                    else
                        Console.WriteLine("HSDisplayPreview.ocx is unregistered!");

                    if ((!WinTools.RegisterActiveX(hsInstallPath + "HSProcessManager.ocx", register, silentMode, out exCode)) || (exCode != 0))
                    {
                        Console.WriteLine("Error on unregistration of HSProcessManager.ocx! Exit code: {0}", exCode.ToString());
                    }
                    else
                        Console.WriteLine("HSProcessManager.ocx is unregistered!");

                    if ((!WinTools.RegisterActiveX(hsInstallPath + "HSProtectionKey.ocx", register, silentMode, out exCode)) || (exCode != 0))
                    {
                        Console.WriteLine("Error on unregistration of HSProtectionKey.ocx! Exit code: {0}", exCode.ToString());
                    }
                    else
                        Console.WriteLine("HSProtectionKey.ocx is unregistered!");

                    if ((!WinTools.RegisterActiveX(hsInstallPath + "HSLocator.ocx", register, silentMode, out exCode)) || (exCode != 0))
                    {
                        Console.WriteLine("Error on registration of HSLocator.ocx! Exit code: {0}", exCode.ToString());
                    }
                    else
                        Console.WriteLine("HSLocator.ocx is unregistered!");

                    if ((!WinTools.RegisterActiveX(hsInstallPath + "HSSpinEdit.ocx", register, silentMode, out exCode)) || (exCode != 0))
                    {
                        Console.WriteLine("Error on registration of HSSpinEdit.ocx! Exit code: {0}", exCode.ToString());
                    }
                    else
                        Console.WriteLine("HSSpinEdit.ocx is unregistered!");
                }
            }
            // now for the right version of the firmware register all hexsight ocx files again (the one named in minFileVersion in this HSSstarter prog)
            bool isError = false;
            if (!isError)
            {
                bool regForce = true;
                bool regSilent = true;
                int errCode = -1;
                // Here the register argument is true, so these calls register the bundled controls
                // from the HS folder next to this executable.
                if ((!WinTools.RegisterActiveX(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSClassLibrary.ocx", regForce, regSilent, out errCode)) || (errCode != 0))
                {
                    isError = true;
                    Console.WriteLine("Error on registration of HSClassLibrary.ocx! Exit code: {0}", errCode.ToString());
                }
                else
                    Console.WriteLine("HSClassLibrary.ocx is registered!");
            }

            if (!isError)
            {
                bool regForce = true;
                bool regSilent = true;
                int errCode = -1;
                if ((!WinTools.RegisterActiveX(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSDatabaseSelector.ocx", regForce, regSilent, out errCode)) || (errCode != 0))
                {
                    isError = true;
                    Console.WriteLine("Error on registration of HSDatabaseSelector.ocx! Exit code: {0}", errCode.ToString());
                }
                else
                    Console.WriteLine("HSDatabaseSelector.ocx is registered!");
            }

            if (!isError)
            {
                bool regForce = true;
                bool regSilent = true;
                int errCode = -1;
                if ((!WinTools.RegisterActiveX(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSDisplay.ocx", regForce, regSilent, out errCode)) || (errCode != 0))
                {
                    isError = true;
                    Console.WriteLine("Error on registration of HSDisplay.ocx! Exit code: {0}", errCode.ToString());
                }
                else
                    Console.WriteLine("HSDisplay.ocx is registered!");
            }

            if (!isError)
            {
                bool regForce = true;
                bool regSilent = true;
                int errCode = -1;
                if ((!WinTools.RegisterActiveX(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSDisplayPreview.ocx", regForce, regSilent, out errCode)) || (errCode != 0))
                {
                    isError = true;
                    Console.WriteLine("Error on registration of HSDisplayPreview.ocx! Exit code: {0}", errCode.ToString());
                }
                else
                    Console.WriteLine("HSDisplayPreview.ocx is registered!");
            }

            if (!isError)
            {
                bool regForce = true;
                bool regSilent = true;
                int errCode = -1;
                if ((!WinTools.RegisterActiveX(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSExplorer.ocx", regForce, regSilent, out errCode)) || (errCode != 0))
                {
                    isError = true;
                    Console.WriteLine("Error on registration of HSExplorer.ocx! Exit code: {0}", errCode.ToString());
                }
                else
                    Console.WriteLine("HSExplorer.ocx is registered!");
            }

            if (!isError)
            {
                bool regForce = true;
                bool regSilent = true;
                int errCode = -1;
                if ((!WinTools.RegisterActiveX(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSProcessManager.ocx", regForce, regSilent, out errCode)) || (errCode != 0))
                {
                    isError = true;
                    Console.WriteLine("Error on registration of HSProcessManager.ocx! Exit code: {0}", errCode.ToString());
                }
                else
                    Console.WriteLine("HSProcessManager.ocx is registered!");
            }

            if (!isError)
            {
                bool regForce = true;
                bool regSilent = true;
                int errCode = -1;
                if ((!WinTools.RegisterActiveX(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSProtectionKey.ocx", regForce, regSilent, out errCode)) || (errCode != 0))
                {
                    isError = true;
                    Console.WriteLine("Error on registration of HSProtectionKey.ocx! Exit code: {0}", errCode.ToString());
                }
                else
                    Console.WriteLine("HSProtectionKey.ocx is registered!");
            }

            if (!isError)
            {
                bool regForce = true;
                bool regSilent = true;
                int errCode = -1;
                if ((!WinTools.RegisterActiveX(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSLocator.ocx", regForce, regSilent, out errCode)) || (errCode != 0))
                {
                    isError = true;
                    Console.WriteLine("Error on registration of HSLocator.ocx! Exit code: {0}", errCode.ToString());
                }
                else
                    Console.WriteLine("HSLocator.ocx is registered!");
            }

            if (!isError)
            {
                bool regForce = true;
                bool regSilent = true;
                int errCode = -1;
                if ((!WinTools.RegisterActiveX(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSSpinEdit.ocx", regForce, regSilent, out errCode)) || (errCode != 0))
                {
                    isError = true;
                    Console.WriteLine("Error on registration of HSSpinEdit.ocx! Exit code: {0}", errCode.ToString());
                }
                else
                    Console.WriteLine("HSSpinEdit.ocx is registered!");
            }

            if (!isError)
            {
                bool regForce = true;
                bool regSilent = true;
                int errCode = -1;
                if ((!WinTools.RegisterActiveX(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\HS\\HSApplication.ocx", regForce, regSilent, out errCode)) || (errCode != 0))
                {
                    isError = true;
                    Console.WriteLine("Error on registration of HSApplication.ocx! Exit code: {0}", errCode.ToString());
                }
                else
                    Console.WriteLine("HSApplication.ocx is registered!");
            }

            // everything is OK: all HEXSIGHT ocx files are registered. Now start the PatternEditor and exit this starter
            if (!isError)
            {
                Console.WriteLine("All neccessary ActiveX are registered. Starting the PatternEditor!");
                StartPatternEditor();
                WaitForEnterKey();
            }
            else
            {
                Console.WriteLine("Error on ActiveX registration. PatternEditor cannot be started!");
                WaitForEnterKey();
            }
        }


        /// <summary>
        /// Called, when all files of HexSight are present and the neccessary programs were started and the
        /// ocx files were registered.
        /// </summary>
        private static void StartPatternEditor()
        {
            // start the PatternEditor program
            string patternEditorFileName = "PatternEditor.exe";    // startup file for the application
            // The Process object is not disposed and the editor is not waited on, so it keeps
            // running on its own after this launcher ends.
            Process patternEditorProcess = new Process();         // the PatternEditor process
            patternEditorProcess.StartInfo.FileName = patternEditorFileName;

            // The relative name is resolved against the current working directory, not the
            // executable's folder; if it is not found, nothing starts and no message is shown.
            if (!File.Exists(patternEditorFileName))
            {
                return;
            }
            patternEditorProcess.Start();                          // start the PatternEditor
        }

        /// <summary>
        /// Gives out a "Press ENTER to continue" message and waits for the ENTER key.
        /// </summary>
        private static void WaitForEnterKey()
        {
            Console.WriteLine("\nPress ENTER to continue");
            ConsoleKeyInfo cki;
            do
            {
                // ReadKey echoes each key; any key other than Enter is ignored and the loop keeps
                // waiting.
                cki = Console.ReadKey();
            } while (cki.Key != ConsoleKey.Enter);
        }
    }


    /// <summary>
    /// Tool class for getting knowledge about windows stuff
    /// </summary>
    public class WinTools
    {
        /// <summary>
        /// Checks if the current user has administrator rights.
        /// </summary>
        /// <param name="IsAdmin">returns false if user is no admin</param>
        /// <returns>true if the operation was performed without error</returns>
        public static bool IsCurrentUserAdmin(out bool IsAdmin)
        {
            // IsAdmin stays false when the check throws; the return value tells whether the check
            // ran at all.
            IsAdmin = false;
            try
            {
                System.Security.Principal.WindowsIdentity wi = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsPrincipal wp = new System.Security.Principal.WindowsPrincipal(wi);
                IsAdmin = wp.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Get the version of a file (absolute file name including directory and file name).
        /// Example: C:\TestFolder\abc.exe ... will give the version (product version) as "42, 23, 344, 0"
        /// </summary>
        /// <param name="absProgramName">program where to get the version from. ABSOLUTE name (directory and filename)</param>
        /// <param name="productVersion">the returned version of the program</param>
        /// <returns>true if the operation was done successfully</returns>
        public static bool GetFileProductVersion(string absProgramName, out string productVersion)
        {
            // productVersion stays empty when the file is missing; for an existing file it may
            // also be null if the file has no version resource.
            productVersion = "";
            if (System.IO.File.Exists(absProgramName))
            {
                System.Diagnostics.FileVersionInfo verInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(absProgramName);
                productVersion = verInfo.ProductVersion;
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Checks, if a programm is installed in the system by its display name (for example HexSight)
        /// </summary>
        /// <param name="ProgramDisplayName">program display name to look for</param>
        /// <param name="IsInstalled">true if the program is installed</param>
        /// <returns>true if the operation was performed without error</returns>
        public static bool IsProgInstalled(string ProgramDisplayName, out bool IsInstalled)
        {
            IsInstalled = false;
            try
            {
                if (ProgramDisplayName != "")
                {
                    //
                    // software placed in the usual windows openskey region (32 bit system on 32 bit OS hat 32 bit programs)
                    string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                    RegistryKey regKey = Registry.LocalMachine;
                    string[] subkeynames;
                    object value;
                    RegistryKey localKey = Registry.LocalMachine;
                    // OpenSubKey returns null when the key is missing, and the following
                    // GetSubKeyNames then throws; the catch turns this into a false return.
                    subkeynames = regKey.OpenSubKey(uninstallKey).GetSubKeyNames();
                    foreach (string subKey in subkeynames)
                    {
                        value = localKey.OpenSubKey(uninstallKey + "\\" + subKey).GetValue("DisplayName");
                        // look for the display name of the program
                        if ((value != null) && (value.ToString().ToLower().Contains(ProgramDisplayName.ToLower())))
                        {
                            IsInstalled = true;
                        }
                    }

                    //
                    // software placed in the usual windows openskey region (32 bit system on 64 bit OS has 64 bit programs and has WOW6432Node programs)
                    if (!IsInstalled)
                    {
                        uninstallKey = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
                        subkeynames = regKey.OpenSubKey(uninstallKey).GetSubKeyNames();
                        foreach (string subKey in subkeynames)
                        {
                            value = localKey.OpenSubKey(uninstallKey + "\\" + subKey).GetValue("DisplayName");
                            // look for the display name of the program
                            if ((value != null) && (value.ToString().ToLower().Contains(ProgramDisplayName.ToLower())))
                            {
                                IsInstalled = true;
                            }
                        }
                    }


                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Look if subkey exists in the local machine registry
        /// </summary>
        /// <param name="subKey">subkey to look for</param>
        /// <param name="exists">returns true if the sub key was found</param>
        /// <returns>true if the operation was successful</returns>
        public static bool RegistryLocalMachine_SubKeyExist(string subKey, out bool exists)
        {
            exists = false;
            try
            {

                // OpenSubKey returns null for a missing key instead of throwing, so exists
                // reflects presence, while access errors end in the catch.
                if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey) == null)
                {
                    exists = false;
                }
                else
                {
                    exists = true;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Get back a value of the passed subkey
        /// </summary>
        /// <param name="subKey">subkey</param>
        /// <param name="key">key to look for</param>
        /// <param name="exists">returns true if subkey was found</param>
        /// <param name="value">the value of the "key" in the given subkey</param>
        /// <returns>true if the operation was performed successfully</returns>
        public static bool RegistryLocalMachine_GetKeyValue(string subKey, string key, out bool exists, out string value)
        {
            value = "";
            exists = false;
            try
            {
                RegistryKey rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey);
                if (rKey == null)
                {
                    exists = false;
                }
                else
                {
                    exists = true;
                }

                // get the key value
                if (exists)
                    value = rKey.GetValue(key).ToString();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Call to register/unregister an external ActiveX.
        /// </summary>
        /// <param name="ocxFileName">absolute ocxFileName name with path</param>
        /// <param name="register">true = register. False = Unregister</param>
        /// <param name="silent">true = do it without dialogs</param>
        /// <param name="exitCode">-9999 = register/unregister method did an exception. -99999 = process of register/unregister hang. Else exit code is returned.</param>
        public static bool RegisterActiveX(string ocxFileName, bool register, bool silent, out int exitCode)
        {
            bool adminRight = true;
            // Stays -9999 when an exception occurs after the start or when the file is missing;
            // only a real exit replaces it.
            exitCode = -9999;
            try
            {
                // check if the file exists
                if (!File.Exists(ocxFileName))
                {
                    Console.WriteLine("The ActiveX file \"" + ocxFileName + "\" does not exist. Cancel the registration/Unregistration!");
                    return false;
                }

                // get the file name and the directory name
                string ocxFileNameOnly = Path.GetFileName(ocxFileName);
                Process regsvr32Process = new Process();            // the regsvr32 process
                // Only the file name is passed, and the working directory is set to the file's
                // folder below, so regsvr32 resolves it from there.
                regsvr32Process.StartInfo.FileName = @"regsvr32.exe";

                // assemble the argument depending on register and silent flags
                if (register)
                {
                    // register
                    if (silent)
                        regsvr32Process.StartInfo.Arguments = "/s " + ocxFileNameOnly;
                    else
                        regsvr32Process.StartInfo.Arguments = ocxFileNameOnly;
                }
                else
                {
                    // unregister
                    if (silent)
                        regsvr32Process.StartInfo.Arguments = @"/s /u " + ocxFileNameOnly;
                    else
                        regsvr32Process.StartInfo.Arguments = @"/u " + ocxFileNameOnly;
                }

                regsvr32Process.StartInfo.WorkingDirectory = Path.GetDirectoryName(ocxFileName);
                regsvr32Process.StartInfo.CreateNoWindow = false;
                // The return value of Start becomes the method result; it does not check rights,
                // and a started process that fails is reported only through exitCode.
                adminRight = regsvr32Process.Start();                          // start the command with the given parameter

                // wait for the command regsvr32Process to exit, but only 10 seconds, because under some circumstances an ocx file exits, when error msg yes/no must be pressed
                bool hasExited = regsvr32Process.HasExited;
                if (!hasExited)
                {
                    int n = 0; 
                    // wait up to 10 seconds in 100 ms steps for the command regsvr32Process to close
                    for (n = 0; n < 100; n++)
                    {
                        if (!hasExited)
                            hasExited = regsvr32Process.HasExited;
                        if (hasExited)
                            break;
                        // WaitForExit(100) blocks up to 100 ms per pass, so 100 passes cap the
                        // wait near 10 seconds; a regsvr32 that is still running then reports
                        // -99999 instead of its exit code.
                        hasExited = regsvr32Process.WaitForExit(100);
                    }                    
                }

                // collect the result
                if (regsvr32Process.HasExited)
                    exitCode = regsvr32Process.ExitCode;
                else
                    exitCode = -99999;

                // CloseMainWindow is requested only in non-silent mode, where regsvr32 may still
                // show its result dialog.
                if (!silent)
                    regsvr32Process.CloseMainWindow();
                regsvr32Process.Close();
            }
            catch (Exception except)
            {
                adminRight = false;
                if (register)
                    Console.WriteLine("Exception on registering the ActiveX: " + ocxFileName + " || " + except.Message);
                else
                    Console.WriteLine("Exception on unregistering the ActiveX: " + ocxFileName + " || " + except.Message);
            }
            // True means regsvr32 was started and no exception occurred; callers must also check
            // exitCode to know whether the registration itself worked.
            return adminRight;
        }



        /// <summary>
        /// Calls a program and waits for the execution to finish
        /// </summary>
        /// <param name="progFileName">absolute program file name with directory and file name</param>
        /// <param name="exitCode">-9999 = the method did an exception. -99999 = the program hang. Else exit code is returned.</param>
        /// <returns>true if the operation was performed without an error. False if an error occured.</returns>
        public static bool StartProgAndWaitOnFinish(string progFileName, out int exitCode)
        {
            bool adminRight = true;
            exitCode = -9999;
            try
            {
                // check if the file exists
                if (!File.Exists(progFileName))
                {
                    Console.WriteLine("The program \"" + progFileName + "\" does not exist. Cancel the execution!");
                    return false;
                }

                // get the file name and the directory name
                string programFileName = Path.GetFileName(progFileName);
                Process programProcess = new Process();       // the program process
                programProcess.StartInfo.FileName = progFileName;
                programProcess.StartInfo.Arguments = "";
                programProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(progFileName);
                programProcess.StartInfo.CreateNoWindow = false;
                // Start opens the program in its own window, which takes the focus away from this
                // console.
                adminRight = programProcess.Start();                          // start the program, this captures the focus

                // wait for the command programProcess to exit, but only 5 minutes, because under some circumstances an program command exits, when messages appears which must be confirmed
                bool hasExited = programProcess.HasExited;
                if (!hasExited)
                {
                    int n = 0;
                    // wait up to 300 seconds in 100 ms steps for the command programProcess to close
                    for (n = 0; n < 3000; n++)
                    {
                        if (!hasExited)
                            hasExited = programProcess.HasExited;
                        if (hasExited)
                            break;
                        // Each pass waits at most 100 ms, so 3000 passes cap the wait near 300
                        // seconds (5 minutes); past that the installer is left running and
                        // exitCode becomes -99999.
                        hasExited = programProcess.WaitForExit(100);
                    }
                }

                // collect the result
                if (programProcess.HasExited)
                    exitCode = programProcess.ExitCode;
                else
                    exitCode = -99999;

                programProcess.Close();
            }
            catch (Exception except)
            {
                adminRight = false;
                Console.WriteLine("Exception on execution of the program: " + progFileName + " || " + except.Message);
            }
            // True only says that the program was launched without an exception; the installer's
            // own result is in exitCode.
            return adminRight;
        }
    }
}
