/*
 * Calls one exported function of a native DLL chosen at run time. The library is loaded, the
 * export is looked up by name and wrapped in a caller-supplied delegate type, invoked with the
 * given arguments, and then freed.
 */
using System;
using System.Runtime.InteropServices;

namespace PatternEditor
{
    /// <summary>
    /// Dynamically load the dll at run time
    /// Firstly, 计算要加载的函数的地址
    /// </summary>
    public class DynamicLoadDll
    {
        /// <summary>
        /// Firstly, 计算要加载的函数的地址 
        /// </summary>
        private static Delegate GetFunctionAddress(IntPtr dllModule, string functionName, Type t)
        {
            IntPtr functionAddress = Kernel32Helper.GetProcAddress(dllModule, functionName);
            if (functionAddress == IntPtr.Zero)
            {
                return null;
            }
            // The delegate type must describe the export's native signature exactly; a mismatch is
            // not detected here and only shows up when the call runs.
            return Marshal.GetDelegateForFunctionPointer(functionAddress, t);
        }

        /// <summary>
        /// 动态调用dll中的某个方法
        /// </summary>
        /// <param name="dllPath">dll路径</param>
        /// <param name="functionName">方法名称</param>
        /// <param name="delegateType">委托Type</param>
        /// <param name="par">参数列表</param>
        public static object DynamicInvoke(string dllPath, string functionName, Type delegateType, out string msg, params object[] par)
        {
            // Success leaves msg empty, while each failure path returns null with msg describing
            // the cause, so a null result alone cannot tell a void function from a failure.
            msg = "";
            IntPtr dllModule = IntPtr.Zero;
            try
            {
                //Firstly, 加载dll文件  
                dllModule = Kernel32Helper.LoadLibrary(dllPath);
                if (dllModule == IntPtr.Zero)
                {
                    msg = "Failed to load dll, dll path:" + dllPath;
                    return null;
                }
                //Secondly, 计算函数的地址  
                Delegate delegateFunction = GetFunctionAddress(dllModule, functionName, delegateType);
                if (delegateFunction == null)
                {
                    msg = "Get the name of the function fails, the function name:" + functionName;
                    return null;
                }
                //动态调用dll中的某个函数  
                object result = delegateFunction.DynamicInvoke(par);
                // The library is freed right after the call, so no pointer or callback into it may
                // be kept beyond this method.
                Kernel32Helper.FreeLibrary(dllModule);
                return result;
            }
            catch (Exception ex)
            {
                if (dllModule != IntPtr.Zero)
                {
                    Kernel32Helper.FreeLibrary(dllModule);
                }
                // Exceptions from loading, lookup or the call itself end here, and their message
                // is passed back through msg.
                msg = ex.Message;
                return null;
            }
        }
    }
}
