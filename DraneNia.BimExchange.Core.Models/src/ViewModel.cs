using System;
using System.Threading.Tasks;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using ModelExchanger.BimPlus.Client.Models;

namespace DraneNia.BimExchange.Core.Models.ViewModel
{
    /// <summary>
    /// What an export to BIM+ needs: where to (connection), the revision to create, and the screen to go back to.
    /// </summary>
    public class BimPlusExportViewModelContext : IViewModelContextNavigationBack
    {
        public BimPlusApiConnectionInfo BimPlusApiConnectionInfo { get; set; }

        public RevisionInfo RevisionInfo { get; set; }

        public Func<Task<bool>> NavigationCallBack { get; set; }
    }

    /// <summary>
    /// What an import from BIM+ needs: where from (connection) and the screen to go back to.
    /// </summary>
    public class BimPlusImportViewModelContext : IViewModelContextNavigationBack
    {
        public BimPlusApiConnectionInfo BimPlusApiConnectionInfo { get; set; }

        public Func<Task<bool>> NavigationCallBack { get; set; }
    }

    /// <summary>
    /// A results export that the host makes before the export to BIM+ of ExportContext.
    /// </summary>
    public class BimExchangeResultExportViewModelContext : IViewModelContextNavigationBack
    {
        public BimExchangeResultExportViewModelContext(BimPlusExportViewModelContext exportContext)
        {
            ExportContext = exportContext;
        }

        public BimPlusExportViewModelContext ExportContext { get; }

        public Func<Task<bool>> NavigationCallBack { get; set; }
    }

    /// <summary>
    /// The disconnection of the host's file from BIM+.
    /// </summary>
    public class BimPlusExportTortetraDisconnectionViewModelContext : IViewModelContextNavigationBack
    {
        public Func<Task<bool>> NavigationCallBack { get; set; }
    }

    /// <summary>
    /// A bar of a progress chart.
    /// </summary>
    public class BimExchangeResultExportBarSerie
    {
        public string Name { get; set; }

        public double Value { get; set; }
    }
}

namespace DraneNia.BimExchange.Core.Models.ViewModel.Authentication
{
    public class BimExchangeAuthenticationViewModelContext
    {
        /// <summary>
        /// The user logged out, so the sign-in does not start from the stored token.
        /// </summary>
        public bool IsLogOut { get; set; }
    }
}

namespace DraneNia.BimExchange.Core.Models.ShellNavigation
{
    /// <summary>
    /// The question whether to export a model whose structural names are not unique.
    /// </summary>
    public class BimPlusDuplicatedNameModelContext
    {
        public BimPlusDuplicatedNameModelContext(string header, string message)
        {
            Header = header;
            Message = message;
        }

        public string Header { get; }

        public string Message { get; }
    }
}
