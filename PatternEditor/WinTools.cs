/*
 * Wraps Windows checks and process launches in static helpers that share one convention: the bool
 * result says whether the operation itself completed, and out parameters carry the answer. The
 * helpers test administrator membership, read a file's product version, and scan the machine's
 * uninstall registry keys for a program's display name. They also read local-machine registry keys
 * and values, and run regsvr32 or any other program while polling for it to exit. Each helper with
 * a try block turns an exception into a false result, and the two process helpers also write a
 * console message.
 */
using System;
using System.Linq;

using System.IO;
using System.Security.Principal;
using Microsoft.Win32;

using System.Diagnostics; //using diagnostics to start exe file.



namespace PatternEditor
{
    public class WinTools
    {

        /// <summary>
        /// check if the current user is administrator
        /// </summary>
        public static bool IsCurrentUserAdmin(out bool IsAdmin)
        {
            // IsAdmin is cleared first, so a failed lookup leaves it false; a false return means
            // the role check itself threw.
            IsAdmin = false;

            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                // Checks the token's membership in the built-in Administrators group; under UAC an
                // unelevated token can report false even for an administrator account.
                IsAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Get the specified file product version
        /// if no configuration, will return empty string
        /// </summary>
        public static bool GetFileProductVersion(string absProgramName, out string productVersion)
        {
            // A true return only says the file exists; productVersion is whatever the version
            // resource holds, which may be empty or null for files without one.
            productVersion = "";
            if (File.Exists(absProgramName))
            {

                FileVersionInfo info = FileVersionInfo.GetVersionInfo(absProgramName);
                productVersion = info.ProductVersion;
                return true;
            }
            else
            {

                return false;
            }
        }


        /// <summary>
        /// Check if the program is installed
        /// search in the standard regedit path for installed programs
        /// </summary>
        public static bool IsProgInstalled(string ProgramDisplayName, out bool IsInstalled)
        {
            // An empty name skips the search and still returns true with IsInstalled false.
            IsInstalled = false;

            try
            {
                if (ProgramDisplayName != "") //If empty, just return true, not installed
                {
                    string subPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                    RegistryKey rk = Registry.LocalMachine;
                    RegistryKey rk2 = Registry.LocalMachine;
                    // Each uninstall entry is opened and its DisplayName compared; the loop does
                    // not stop at a match but scans every entry.
                    foreach (string sk1 in rk.OpenSubKey(subPath).GetSubKeyNames())
                    {
                        Object o;
                        o = rk2.OpenSubKey(subPath + "\\" + sk1).GetValue("DisplayName");
                        if (o != null)
                        {
                            // Case-insensitive substring test: a name of "word" matches a
                            // DisplayName of "Word Viewer", so a short name can match several
                            // products.
                            if (o.ToString().ToLower().Contains(ProgramDisplayName.ToLower()))
                            {
                                IsInstalled = true;
                            }
                        }
                    }

                    // The WOW6432Node uninstall view is searched only when the first view found
                    // nothing.
                    if (!IsInstalled)
                    {
                        //Also search in SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall
                        //eg. for solidworks sldworks.exe is in SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall
                        subPath = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
                        rk = Registry.LocalMachine;
                        rk2 = Registry.LocalMachine;
                        foreach (string sk1 in rk.OpenSubKey(subPath).GetSubKeyNames())
                        {
                            Object o;
                            o = rk2.OpenSubKey(subPath + "\\" + sk1).GetValue("DisplayName");
                            if (o != null)
                            {
                                if (o.ToString().ToLower().Contains(ProgramDisplayName.ToLower()))
                                {
                                    IsInstalled = true;
                                }
                            }
                        }//foreach
                    } //if
                }//if
                // Reaching here means the scans ran without throwing; an exception, such as from a
                // subkey that cannot be opened, returns false, and IsInstalled keeps whatever
                // value it had at that point.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Reserch key value from Local Machine regedit
        /// </summary>
        /// <param name="subKey">SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall</param>
        /// <param name="key">UninstallString</param>
        /// <param name="value">e.g:"C:\Program Files (x86)\InstallShield Installation Information\{D101FB29-42DD-436F-A141-FE5B940EA7BB}\setup.exe" -runfromtemp -l0x0009  -removeonly</param>
        public static bool RegistryLocalMachine_GetKeyValue(string subKey, string key, out bool exists, out string value)
        {
            // value stays empty on every failure path, while exists may already be true if reading
            // the value itself throws.
            value = "";
            exists = false;
            try
            {
                // A null key means the subkey is absent, which is reported through exists with a
                // true return rather than as a failure.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(subKey);
                if (rk == null)
                {
                    exists = false;
                }
                else
                {
                    exists = true;
                }
                if (exists)
                {
                    // The value is converted with ToString, so non-string values come back as
                    // their ToString text.
                    value = rk.GetValue(key).ToString();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Check if the Registry Local Machine contain the specific subkey
        /// </summary>
        /// <param name="subKey">"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Pattern1"</param>
        public static bool RegistryLocalMachine_SubKeyExist(string subKey, out bool exists)
        {
            exists = false;
            try
            {
                // Absence of the subkey is a normal true result with exists false; only an
                // exception from the registry gives false.
                if (Registry.LocalMachine.OpenSubKey(subKey) == null)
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
        /// 注册或者反注册ActiveX控件
        /// </summary>
        /// <param name="ocxFileName">ActiveX控件文件名</param>
        /// <param name="register">true:注册; false:反注册</param>
        /// <param name="silent">true:静默完成,不出现注册完成提示;false:需要弹出注册成功提示框</param>
        /// <param name="exitCode">regsvr32.exe的退出码.</param>
        public static bool RegisterActiveX(string ocxFileName, bool register, bool silent, out int exitCode)
        {
            // successful is replaced by the result of Start or set false by an exception; exitCode
            // stays -9999 whenever the exit check is never reached.
            bool successful = true;
            exitCode = -9999;

            try
            {
                //首先确定要注册的ActiveX控件是否确实存在
                if (!File.Exists(ocxFileName))
                {
                    Console.WriteLine("The ActiveX file \"" + ocxFileName + "\" does not exist. Cancel the registration/Unregistration!");
                    return false;
                }

                //解析出工作路径和文件名
                string fileName = Path.GetFileName(ocxFileName);

                Process proc1 = new Process();
                //设置运行参数
                proc1.StartInfo.FileName = "regsvr32.exe";
                // The switches are built from the flags: /s suppresses regsvr32's dialogs and /u
                // unregisters, with the quoted file name last, e.g. a silent unregister gives /s
                // /u "x.ocx".
                if (register)
                {
                    if (silent)
                    {
                        proc1.StartInfo.Arguments = "/s \"" + fileName + "\"";
                    }
                    else
                    {
                        proc1.StartInfo.Arguments = "\"" + fileName + "\"";
                    }
                }
                else
                {
                    if (silent)
                    {
                        proc1.StartInfo.Arguments = "/s /u \"" + fileName + "\"";
                    }
                    else
                    {
                        proc1.StartInfo.Arguments = "/u \"" + fileName + "\"";
                    }
                }
                // The working directory is the control's folder, so the bare file name in the
                // arguments resolves there.
                proc1.StartInfo.WorkingDirectory = Path.GetDirectoryName(ocxFileName);
                proc1.StartInfo.CreateNoWindow = false;

                //执行
                successful = proc1.Start();

                //Check if the process has finished//
                bool finish = proc1.HasExited;

                // Polls up to 100 rounds of WaitForExit(100), about 10 seconds in all, and breaks
                // as soon as the process has exited.
                if (!finish)
                {
                    //Not finish, continue to wait//
                    int sec = 0;
                    for (sec = 0; sec < 100; sec++)
                    {
                        if (!finish)
                        {
                            finish = proc1.HasExited;
                        }
                        if (finish)
                        {
                            break;
                        }
                        finish = proc1.WaitForExit(100);
                    } //for
                }
                // A process still running after the wait gets -99999, distinct from the -9999 that
                // marks a missing file or an exception.
                if (proc1.HasExited)
                {
                    exitCode = proc1.ExitCode;
                }
                else
                {
                    exitCode = -99999;
                }


                // In interactive mode the process may still show a window, and CloseMainWindow
                // asks it to close; Close then releases the handle but does not stop a process
                // that is still running.
                if (!silent)
                {
                    proc1.CloseMainWindow();
                }
                proc1.Close();
            }
            catch (Exception ex)
            {
                successful = false;
                if (register)
                {
                    Console.WriteLine("Exception on registering the ActiveX: " + ocxFileName + " || " + ex.Message);
                }
                else
                {
                    Console.WriteLine("Exception on unregistering the ActiveX: " + ocxFileName + " || " + ex.Message);
                }

            }

            // The result tells whether regsvr32 was started, not whether registration succeeded;
            // exitCode holds that outcome.
            return successful;
        }

        /// <summary>
        /// 启动指定程序并等待它结束(阻塞方式)，获取它的ExitCode，最多3000次尝试
        /// </summary>
        /// <param name="progFileName">带完整路径的程序名</param>
        /// <param name="args">执行参数</param>
        /// <param name="exitCode">执行返回结果</param>
        /// <returns>true：成功执行; false：无法执行</returns>
        public static bool StartProgAndWaitOnFinish(string progFileName, string args, out int exitCode)
        {
            // Same start-and-poll scheme as RegisterActiveX, but for any program with
            // caller-supplied arguments and a longer limit.
            bool ret = true;
            exitCode = -9999;

            try
            {
                //首先确定要执行的程序是否确实存在
                if (!File.Exists(progFileName))
                {
                    Console.WriteLine("The program \"" + progFileName + "\" does not exist. Cancel the execution!");
                    return false;
                }

                //解析出工作路径和文件名
                string fileName = Path.GetFileName(progFileName);

                //using diagnostics to start exe file
                Process proc1 = new Process();
                //设置运行参数
                proc1.StartInfo.FileName = progFileName;
                proc1.StartInfo.Arguments = args;
                // The working directory is the program's own folder, so relative paths it uses
                // resolve there.
                proc1.StartInfo.WorkingDirectory = Path.GetDirectoryName(progFileName);
                proc1.StartInfo.CreateNoWindow = false;

                //执行
                ret = proc1.Start();

                //Check if the process has finished//
                bool finish = proc1.HasExited;
                if (!finish)
                {
                    //Not finish, continue to wait//
                    int sec = 0;
                    // 3000 rounds of WaitForExit(100) cap the wait at roughly 300 seconds, after
                    // which the program is left running.
                    for (sec = 0; sec < 3000; sec++)
                    {
                        if (!finish)
                        {
                            finish = proc1.HasExited;
                        }
                        if (finish)
                        {
                            break;
                        }
                        finish = proc1.WaitForExit(100);
                    }//for
                }
                // -99999 marks a timeout, while -9999 marks a program that was missing or threw
                // before the exit check.
                if (proc1.HasExited)
                {
                    exitCode = proc1.ExitCode;
                }
                else
                {
                    exitCode = -99999;
                }

                // Close frees the handle only, so a timed-out program keeps running.
                proc1.Close();

            }
            catch (Exception ex)
            {
                ret = false;
                Console.WriteLine("Exception on execution of the program: " + progFileName + " || " + ex.Message);
            }

            // true means the program was started; its own outcome is in exitCode.
            return ret;


        }

    }//class
}
