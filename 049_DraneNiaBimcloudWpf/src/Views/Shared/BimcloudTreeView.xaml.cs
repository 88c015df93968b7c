/*
 * Builds a lazily loaded Telerik tree of Bimcloud folders and files. When the view loads, it
 * fetches the root content through the export view model, turns it into tree items, and registers
 * UpdateFolder as that view model's folder-update callback. Folder items fetch their children from
 * the tree view model the first time they load on demand. UpdateFolder later clears a folder's
 * children and resets its loaded flag, so the next expand fetches them again. On selection change,
 * the header view model of the first selected item goes into the tree view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MvvmCross.Platforms.Wpf.Views;
using DraneNia.Bimcloud.Business.Models.Manager;
using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Export;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Shared;
using DraneNia.Bimcloud.Wpf.Views.Export;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace DraneNia.Bimcloud.Wpf.Views.Shared
{
    /// <summary>
    /// Interaction logic for BimcloudTreeView.xaml
    /// </summary>
    public partial class BimcloudTreeView
    {
        public BimcloudTreeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing unless ExportView's data context is a BimcloudExportViewModel. The callback
        /// is registered only after the root items have been added.
        /// </summary>
        private async Task AddRootAsync()
        {
            var exportViewDataContext = ExportView.DataContext;
            if (exportViewDataContext is BimcloudExportViewModel viewModel)
            {
                BimcloudFolderContent content =  await viewModel.GetRootContentAsync();

                var items = Convert(content);
                foreach (var radTreeViewItem in items)
                {
                    RadTreeView.Items.Add(radTreeViewItem);
                }

                viewModel.UpdateFolderCallBack = UpdateFolder;
            }
        }

        /// <summary>
        /// Queues the work on the dispatcher at ContextIdle priority, so the tree is changed on the
        /// UI thread after pending higher-priority work, whichever thread raises the callback.
        /// </summary>
        private void UpdateFolder(string path, string folderId)
        {
            Dispatcher?.BeginInvoke(
                new Action(
                    () =>
                    {
                        var vmtreeview = this.DataContext as BimcloudTreeViewModel;
                        if (vmtreeview == null)
                        {
                            return;
                        }

                        // The path is resolved in the tree with "/" as separator. An unknown path,
                        // or a data context that is not a BimcloudTreeViewModel, changes nothing.
                        var item = RadTreeView.GetItemByPath(path, "/");
                        if (item == null)
                        {
                            return;
                        }

                        // Clearing the children, re-enabling load on demand and setting IsLoaded
                        // to false let RadTreeViewItem_LoadOnDemandAsync fetch the folder again.
                        // If IsLoaded stayed true, that handler would return early.
                        item.Items.Clear();
                        item.IsLoadOnDemandEnabled = true;

                        var itemViewmodel = GetItemViewModel(item);
                        itemViewmodel.IsLoaded = false;
                    }),
                System.Windows.Threading.DispatcherPriority.ContextIdle,
                null);
        }

        /// <summary>
        /// Folders come first, then files, each in the order the content lists them.
        /// </summary>
        private IList<RadTreeViewItem> Convert(BimcloudFolderContent content)
        {
           var folders = content.Folders.Select(ConvertFolder).ToList();
           var files = content.Files.Select(ConvertFile).ToList();

           return folders.Concat(files).ToList();
        }

        /// <summary>
        /// A folder whose ParentId is "projectRoot" gets the root icon. A folder with any other
        /// parent gets the folder icon.
        /// </summary>
        private RadTreeViewItem ConvertFolder(BimcloudFolder folder)
        {
            string defaultImageSource = "bimcloud_root_48.png";
            if (folder.ParentId != "projectRoot"  )
            {
                defaultImageSource = "outline_folder_black_48dp.png";
            }

            var radTreeViewItem = new RadTreeViewItem
            {
                Header = new BimcloudTreeItemViewModel(folder),
                IsLoadOnDemandEnabled = true,
                DefaultImageSrc = defaultImageSource
            };

            radTreeViewItem.LoadOnDemand += RadTreeViewItem_LoadOnDemandAsync;

            return radTreeViewItem;
        }

        private RadTreeViewItem ConvertFile(BimcloudFile file)
        {
            // A file never loads on demand, yet it still gets the handler; the handler returns
            // early because the item is not a folder.
            var viewItem = new RadTreeViewItem
            {
                Header = new BimcloudTreeItemViewModel(file), IsLoadOnDemandEnabled = false,
                DefaultImageSrc = "outline_insert_drive_file_black_48dp.png"
            };

            viewItem.LoadOnDemand += RadTreeViewItem_LoadOnDemandAsync;

            return viewItem;
        }

        // When view Loaded : initialize parent content.
        private async void MvxWpfView_LoadedAsync(object sender, RoutedEventArgs routedEventArgs)
        {
            // ConfigureAwait(false) only affects code after AddRootAsync completes. Inside
            // AddRootAsync, the await keeps the UI context, so the tree is filled on the UI
            // thread.
            await AddRootAsync().ConfigureAwait(false);
        }


        // When item Loaded : load children content.
        private async void RadTreeViewItem_LoadOnDemandAsync(object sender, RadRoutedEventArgs radRoutedEventArgs)
        {
            var viewModel = this.DataContext as BimcloudTreeViewModel;
            if (viewModel == null)
            {
                return;
            }

            var clickedItem = sender as RadTreeViewItem;
            if (clickedItem == null)
            {
                return;
            }

            var itemViewModel = this.GetItemViewModel(clickedItem);
            // Returns without fetching when the item is already loaded or is not a folder.
            if (itemViewModel == null || itemViewModel.IsLoaded || !itemViewModel.IsFolder)
            {
                return;
            }

            // Children are requested by the folder's Id and appended under the clicked item,
            // folders before files.
            BimcloudFolderContent content = await viewModel.GetFolderContentAsync(itemViewModel.FolderData.Id);

            var items = Convert(content);
            foreach (var radTreeViewItem in items)
            {
                clickedItem.Items.Add(radTreeViewItem);
            }

            // Marking the item loaded and disabling load on demand stops further fetches until
            // UpdateFolder resets both.
            itemViewModel.IsLoaded = true;
            clickedItem.IsLoadOnDemandEnabled = false;
            // Setting Handled stops the routed event from reaching the same handler on ancestor
            // items.
            if (radRoutedEventArgs != null)
            {
                radRoutedEventArgs.Handled = true;
            }
        }

        private void RadTreeView_SelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            var treeview = sender as RadTreeView;
            var selectedItems = treeview?.SelectedItems;
            if (selectedItems == null || selectedItems.Count == 0)
            {
                return;
            }

            var viewmodel = this.DataContext as BimcloudTreeViewModel;
            if (viewmodel == null)
            {
                return;
            }

            // Only the first selected item is used. A selection that is not a RadTreeViewItem
            // yields a new, empty item view model.
            viewmodel.SelectedBimcloudItem = this.GetItemViewModel(selectedItems.ElementAt(0) as RadTreeViewItem);
        }

        /// <summary>
        /// Never returns null. A null item, or a header of another type, gives a new, empty
        /// BimcloudTreeItemViewModel, so callers setting flags on the result change only that new
        /// object.
        /// </summary>
        private BimcloudTreeItemViewModel GetItemViewModel(RadTreeViewItem clickedItem)
        {
            if (clickedItem == null)
            {
                return new BimcloudTreeItemViewModel();
            }

            if (clickedItem.Header is BimcloudTreeItemViewModel data)
            {
                return data;
            }

            return new BimcloudTreeItemViewModel();
        }
    }
}
