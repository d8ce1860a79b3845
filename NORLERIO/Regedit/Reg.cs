/*
 * Opens the machine-wide Run key for writing through a chain of static fields, and writes named
 * values into it with SetRun.
 */
using Microsoft.Win32;

namespace NORLERIO.Regedit
{
    public static class Reg
    {

        /// <summary>
        /// 设置开机启动
        /// </summary>
        /// <param name="Name">项名称</param>
        /// <param name="Values">值</param>
        public static void SetRun(string Name, object Values)
        {
            Run.SetValue(Name, Values);
        }
        #region 注册表
        //自启动注册表
        public static RegistryKey LocalMachine = Registry.LocalMachine;
        /// <summary>
        /// Static initializers run in textual order, so each parent key is open before its child; a
        /// failure to open surfaces as a type initialization exception on first use of the class.
        /// </summary>
        public static RegistryKey software = LocalMachine.OpenSubKey("SOFTWARE", true);
        public static RegistryKey Microsoft = software.OpenSubKey("Microsoft", true);
        public static RegistryKey Windows = Microsoft.OpenSubKey("Windows", true);
        public static RegistryKey CurrentVersion = Windows.OpenSubKey("CurrentVersion", true);
        public static RegistryKey Run = CurrentVersion.OpenSubKey("Run", true);
        #endregion
    }
}
