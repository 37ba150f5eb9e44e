namespace ASAP2Generator
{
    public enum LicenseType
    {
        NO_LICENSE,
        TRIAL_LICENSE,
        FULL_LICENSE
    }

    /// <summary>
    /// Holds the licence type that the windows check. GetLicenseType asks Display.dll for a licence,
    /// then TrialDLL.dll for a running trial, creating the trial information on the first run.
    /// </summary>
    public static class LicenseMgr
    {
        private const string LicensedComponent = "A2lEditor";

        public static LicenseType nLicenseType = LicenseType.NO_LICENSE;

        public static LicenseType GetLicenseType()
        {
            if (DisplayDLL.IsLicensed(LicensedComponent) != 0)
            {
                return LicenseType.FULL_LICENSE;
            }

            int nRemainDays = 0;
            int nRemainCount = 0;
            int result = TrialDLL.GetTrialInfo(ref nRemainDays, ref nRemainCount);
            if ((result == TrialDLLRetCode.FILE_NOT_EXIST || result == TrialDLLRetCode.REG_NOT_EXIST)
                && TrialDLL.CreateTrialInfo() == TrialDLLRetCode.TRIAL_OK)
            {
                result = TrialDLL.GetTrialInfo(ref nRemainDays, ref nRemainCount);
            }
            // As on the ribbon's midnight check, no days or no runs left ends the trial.
            if (result == TrialDLLRetCode.TRIAL_OK && nRemainDays > 0 && nRemainCount > 0)
            {
                return LicenseType.TRIAL_LICENSE;
            }
            return LicenseType.NO_LICENSE;
        }
    }
}
