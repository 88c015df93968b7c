using BimPlus.Client.Integration;
using BimPlus.Sdk.Data.TenantDto;
using TalvoMex.Model;

namespace TalvoMex.ViewModel
{
    /// <summary>
    /// The data of the upload dialogs: the connection, the BIM+ model (division) the host model is linked to,
    /// null for a first upload, and the host's selection.
    /// </summary>
    public class BimPlusUploadViewModel : NotifyPropertyChangedImpl
    {
        public BimPlusUploadViewModel(IntegrationBase integrationBase, DtoDivision division, NordevanWrapper selectConnection)
        {
            IntegrationBase = integrationBase;
            Division = division;
            SelectConnection = selectConnection;
        }

        public IntegrationBase IntegrationBase { get; }

        public DtoDivision Division { get; }

        public NordevanWrapper SelectConnection { get; }
    }
}
