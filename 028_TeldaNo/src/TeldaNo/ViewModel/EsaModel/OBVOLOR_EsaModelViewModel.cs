using XEP_Prism.Infrastructure;

namespace TeldaNo.ViewModel.EsaModel
{
    /// <summary>
    /// Data context of the host-model view; the view shows no data of its own.
    /// </summary>
    public class OBVOLOR_EsaModelViewModel : XEP_ObservableObject
    {
    }
}
