namespace ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD
{
    /// <summary> Result for 0D elements </summary>
    public abstract class NordevanResult0DBase : NordevanResultBase
    {
    }
}
