namespace WpfControls
{
    public delegate void TScrollToDelegate(object sender, TScrollToEventArgs e);
    public delegate void TOpenCLCDelegate(object sender, TOpenCLCEventArgs e);
    public delegate void TOpenAndScrollToDelegate(object sender, TOpenAndScrollToEventArgs e);

    /// <summary>How the tree of extern calculations is sorted.</summary>
    public enum TCLCTreeViewType { ByFullPath, ByFileName, ByCodeLine }
}
