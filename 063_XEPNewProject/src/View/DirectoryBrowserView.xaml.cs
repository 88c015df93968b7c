/*
 * Code-behind for the module's MEF-exported views; each import creates a new instance. Most views
 * receive a directory-browser view model through constructor or property injection. They hand it
 * the Telerik tree list control as ListView and make it the data context of that control or of the
 * whole view. DirectoryBrowserView also turns right-clicks, double-clicks and the Enter key on a
 * tree row into row selection or into the view model's OpenTemplateCommand. It cancels the context
 * menu when the selection is empty or is a FileItem.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using XEP_NewProject.Model;
using XEP_NewProject.ViewModel;

namespace XEP_NewProject.View
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DirectoryBrowserCommonView
    {

        [ImportingConstructor]
        public DirectoryBrowserCommonView(TemplatesDirectoryBrowserViewModel templatesVM)
        {
            InitializeComponent();
            // The view model gets the tree list nested in TemplatesTree, and only that nested
            // control, not the whole view, takes it as data context.
            templatesVM.ListView = TemplatesTree.RadTreeListView;
            TemplatesTree.DataContext = templatesVM;
        }
    }


    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DirectoryBrowserView
    {
        public DirectoryBrowserView()
        {
            InitializeComponent();
        }


        /// <summary>
        /// MEF sets this write-only import after the constructor has run, so InitializeComponent
        /// has already created RadTreeListView when the setter passes it on. Here the whole view,
        /// not just the tree, takes the view model as data context.
        /// </summary>
        [Import] 
        public DirectoryBrowserViewModel ViewModel
        {
            set
            {
                value.ListView = RadTreeListView;
                DataContext = value;
            }
        }

        private void textBoxFilterValue2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Copies the entry picked in the second filter box into the text filter box; the cast
            // expects string items.
            textBoxFilterValue.Text = (string)textBoxFilterValue2.SelectedItem;
        }

        private void RadTreeListView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Selects the row under the pointer before the context menu opens, so the check in
            // ContextMenuOpening sees that row as SelectedItem. Clicks outside any row leave the
            // selection as it was.
            if (!(e.OriginalSource is FrameworkElement s)) return;
            GridViewRow row = s.ParentOfType<GridViewRow>();
            if (row != null)
                row.IsSelected = true;
        }

        private void RadTreeListView_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (!(e.Source is RadTreeListView lv)) return;
            // Marking the event handled cancels the menu, so it opens only for a selected item
            // that is not a FileItem.
            if (lv.SelectedItem == null || lv.SelectedItem is FileItem)
                e.Handled = true;
        }

        private void RadTreeListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with the right button is ignored, so it never opens a template.
            if (e.ChangedButton == MouseButton.Right) return;
            if (!(e.OriginalSource is FrameworkElement s)) return;
            ExecuteCommananOnSelectedItem(s);
        }

        private void ExecuteCommananOnSelectedItem(FrameworkElement s)
        {
            if (s == null) return;
            // The command runs only when the event came from inside a grid row, so double-clicks
            // or Enter on headers or empty space do nothing. The data context was set by the
            // ViewModel import, and the command gets no parameter.
            GridViewRow gvRow = s.ParentOfType<GridViewRow>();

            DirectoryBrowserViewModel viewModel = (DirectoryBrowserViewModel)DataContext;
            if (viewModel == null) return;
            if (gvRow != null)
                viewModel.OpenTemplateCommand.Execute(null);
        }

        private void RadTreeListView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers the command; the event is never marked handled, so every key
            // still reaches the tree list.
            if (e.Key != Key.Return) return;
            if (!(e.OriginalSource is FrameworkElement s)) return;
            ExecuteCommananOnSelectedItem(s);

        }

    }

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NewProjectView
    {
        public NewProjectView()
        {
            InitializeComponent();
        }

        [Import] 
        public NewProjectViewModel ViewModel
        {
            set
            {
                // Unlike DirectoryBrowserView, no control reference is handed over; the view model
                // only becomes the data context.
                DataContext = value;
            }
        }
    }


    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class UserProjectDirBrowserView
    {
        [ImportingConstructor]
        public UserProjectDirBrowserView(ProjectsDirectoryBrowserViewModel dirVM)
        {
            InitializeComponent();
            dirVM.ListView = DirTree.RadTreeListView;
            DirTree.DataContext = dirVM;
        }
    }

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class StartUpProjectDirBrowserView
    {

        [ImportingConstructor]
        public StartUpProjectDirBrowserView(StartUpDirectoryBrowserViewModel dirVM)
        {
            InitializeComponent();
            dirVM.ListView = DirTree.RadTreeListView;
            DirTree.DataContext = dirVM;
        }
    }

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class RecentProjectView
    {

        [ImportingConstructor]
        public RecentProjectView(RecentProjectBrowserViewModel dirVM)
        {
            InitializeComponent();
            dirVM.ListView = DirTree.RadTreeListView;
            DirTree.DataContext = dirVM;
            // Of these views, only this one makes the tree control's filter panel visible.
            DirTree.filterStackPanel.Visibility = Visibility.Visible;
        }
    }
}
