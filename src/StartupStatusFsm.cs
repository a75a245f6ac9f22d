/*
 * Lists the states of a startup and shutdown state machine, with explicit values 0 to 5 so their
 * numeric codes stay fixed.
 */
#region Usings


#endregion

namespace selvovel
{
    public enum StartupStatusFsm
    {       
        ssStartup           = 0,
        ssStartupSeed       = 1,
        ssStartupAmp        = 2,
        ssStartupDone       = 3,
        ssShutdown          = 4,
        ssAlm               = 5
    }
}
