/*
 * Lists six user levels, numbered in declaration order from ulUser (0) to ulUpg (5).
 */
#region Usings


#endregion

namespace selvovel
{
    public enum UsrLvl
    {
        ulUser,
        ulEng,
        ulSu,
        ulInternal,
        ulAClient,
        ulUpg
    }
}
