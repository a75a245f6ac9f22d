/*
 * Lists the four states of a code-verification sequence, from Initial (0) through ClearCode (3).
 */
#region Usings


#endregion

namespace selvovel
{
     public enum VerifyCodeState
     {
        Initial,
        WaitforWriteDone,
        Delay,
        ClearCode
     }
}
