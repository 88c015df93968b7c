#pragma warning disable 1591

namespace DraneNia.ThirdParty.Poc.Wpf {
    
    
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.11.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
            
            #line 52 "..\..\App.xaml"
            System.Uri resourceLocater = new System.Uri("/DraneNia.ThirdParty.Poc.Wpf;component/app.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\App.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.11.0")]
        [System.STAThreadAttribute()]
        public static void Main() {
            DraneNia.ThirdParty.Poc.Wpf.App app = new DraneNia.ThirdParty.Poc.Wpf.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}

#pragma warning restore 1591
