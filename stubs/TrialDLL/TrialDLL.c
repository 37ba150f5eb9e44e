/* Stand-in for TrialDLL.dll, the trial keeper, which can't be had here (see README.md).
 * Mono loads it as libTrialDLL.so. There is no trial: it reports none, and creates and updates
 * none. The return codes are those of TrialDLLRetCode in TrialDLL.cs. */
#define FILE_NOT_EXIST (-1)

int CreateTrialInfo(void)
{
    return FILE_NOT_EXIST;
}

int GetTrialInfo(int *nRemainDays, int *nRemainCount)
{
    (void)nRemainDays;
    (void)nRemainCount;
    return FILE_NOT_EXIST;
}

int UpdateTrialInfo(int nRemainCount)
{
    (void)nRemainCount;
    return FILE_NOT_EXIST;
}
