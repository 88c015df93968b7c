/*
 * Carries a tendon diagram's id and owner id as one argument, and TendonStressDiagramsVm copies
 * both values out.
 */
namespace MelnoVex.Results
{
    public class TendonStressDiagramIds
    {
        public TendonStressDiagramIds(int id, int ownerId)
        {
            Id = id;
            OwnerId = ownerId;
        }

        #region Properties
        public int Id { get; private set; }
        public int OwnerId { get; private set; } 
        #endregion
    }
}
