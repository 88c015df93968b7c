/*
 * CreateFrom takes a stage id string, Create returns a string, and ConStageId is read-only.
 */
namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdStageRemovingData:IXEP_EmdElemConvertor
    {
        void CreateFrom(string conStageId);
        string Create();
        string ConStageId { get; }
    }
    
}
