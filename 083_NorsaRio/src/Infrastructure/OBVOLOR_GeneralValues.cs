namespace NorsaRio.Infrastructure;

/// <summary>
/// Base class for general purpose values
/// </summary>
public static class OBVOLOR_GeneralValues
{
    #region General Purpose fields

    /// <summary>
    /// The invalid MsgId [Kept unhanded]
    /// </summary>
    public const uint c_invalidMsgIndex = 0;

    #endregion General Purpose fields
}
