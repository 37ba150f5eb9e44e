using System.Runtime.InteropServices;

namespace ASAP2Generator
{
    /// <summary>
    /// Return codes of the native trial functions. Only TRIAL_OK means success.
    /// </summary>
    public class TrialDLLRetCode
    {
        //define return code
        public static int TRIAL_OK = 1;
        /// <summary>
        /// Every failure code is negative and distinct.
        /// </summary>
        public static int FILE_NOT_EXIST = -1;
        public static int REG_NOT_EXIST = -2;
        public static int FILE_READ_ERR = -3;
        public static int REG_READ_ERR = -4;
        public static int MD5_ERR = -5;
        public static int DATETIME_ERR = -6;
        //end define return code
    }
    /// <summary>
    /// Wrapper for a native licence check in Display.dll. That DLL must be loadable at run time, or
    /// the first call throws DllNotFoundException.
    /// </summary>
    public class DisplayDLL
    {
        /// <summary>
        /// With no CharSet given, the component string is marshaled as ANSI.
        /// </summary>
        [DllImport("Display.dll", EntryPoint = "IsLicensed")]
        public static extern int IsLicensed(string component);
    }

    /// <summary>
    /// Summary description for TrialDLL.
    /// </summary>
    public class TrialDLL
    {
        //define dll function call
        /// <summary>
        /// 创建试用文件和注册表
        /// </summary>
        [DllImport("TrialDLL.dll", EntryPoint = "CreateTrialInfo" , CallingConvention=CallingConvention.StdCall)]
        public static extern int CreateTrialInfo();

        /// <summary>
        /// 获取试用信息
        /// </summary>
        /// <param name="nRemainDays">剩余的天数</param>
        /// <param name="nRemainCount">剩余的次数</param>
        [DllImport("TrialDLL.dll", EntryPoint = "GetTrialInfo" , CallingConvention=CallingConvention.StdCall)]
        public static extern int GetTrialInfo(ref int nRemainDays, ref int nRemainCount);

        /// <summary>
        /// 更新剩余的次数
        /// </summary>
        /// <param name="nRemainCount">剩余的次数</param>
        [DllImport("TrialDLL.dll", EntryPoint = "UpdateTrialInfo" , CallingConvention=CallingConvention.StdCall)]
        public static extern int UpdateTrialInfo(int nRemainCount);
    }
}
