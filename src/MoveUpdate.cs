/*
 * Names the idle, set and reset steps of a move update, numbered 0, 1 and 2 in declaration order.
 */
#region Usings


#endregion

namespace selvovel
{
    public enum MoveUpdate
    {
        muIdle,
        muSet,
        muReset
    }
}
