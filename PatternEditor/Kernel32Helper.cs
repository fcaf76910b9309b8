using System.Runtime.InteropServices;

namespace PatternEditor
{
    /// <summary>  使用动态加载dll方法 
    /// 动态调用外部方法
    /// </summary>
    public class Kernel32Helper
    {
        /// <summary>
        /// 动态的外部加载方法,所以需要动态加载dll,才能继续下一步
        /// 需要用到Kernel32.dll中的3个方法:
        /// 第一个：LoadLibrary，用于动态加载Dll
        /// 第二个：GetProcAddress，用于获取Dll中方法
        /// 第三个：FreeLibrary，用于卸载Dll
        /// </summary>
        //加载 dll
        [DllImport("kernel32", EntryPoint = "LoadLibrary")]
        public static extern System.IntPtr LoadLibrary(string funcName);
        //GetProcAddress
        [DllImport("kernel32", EntryPoint = "GetProcAddress")]
        public static extern System.IntPtr GetProcAddress(System.IntPtr handle, string funcName);
        //调用FreeLibrary,卸载dll
        [DllImport("kernel32", EntryPoint = "FreeLibrary")]
        public static extern int FreeLibrary(System.IntPtr handle);
    }
}
