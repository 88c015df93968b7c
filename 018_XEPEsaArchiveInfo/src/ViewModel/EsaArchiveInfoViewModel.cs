/*
 * Reacts to file-selection and new-project-type events on the UI thread. It passes the path to
 * EsaArchiveModel, looks for a matching PDF beside the file, and refreshes the carousel from the
 * model's pictures. If the archive has no pictures, it shows nine bundled images and collapses the
 * project info pane. The pane height is kept in user settings, and only positive heights are
 * stored. The commands open the selected file through XEP_IOpenEsaProject, or through the shell
 * when no service is given. They also open the found document.
 */
using XEP_EsaArchiveInfo.Model;
using XEP_ESAArchiveReader;
using XEP_LanguageInitializer;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;
using DelegateCommand = Microsoft.Practices.Prism.Commands.DelegateCommand;
using Path = Tortetra.Win32.IO.Path;
using File = Tortetra.Win32.IO.File;
using FileInfo = Tortetra.Win32.IO.FileInfo;

using XEP_Interfaces;
using XEP_PM_Events;
using XEP_Common;

namespace XEP_EsaArchiveInfo.ViewModel
{
  [Export(typeof(EsaArchiveInfoViewModel))]
  public class EsaArchiveInfoViewModel : PersistentModel
  {
    #region [ Fields ]

    private EsaArchiveModel _model;
    private NordevanImage _currentImage;
    private bool _isEnabled;
    private string _nordevanFileName;
    readonly DelegateCommand _openProjectCommand;
    private XEP_IOpenEsaProject _openEsaProject;
    private string _selectedFilePath;
    private string _infoPictureText;
    private bool _projectInfoDetailVisible;
    /// <summary>
    /// Last height to bring back after UpdateCarousel collapses the pane to zero.
    /// </summary>
    private GridLength _projectInfoDetailOriginalHeight = new GridLength( _defaultInfoDetailHeight, GridUnitType.Pixel );
    private GridLength _projectInfoDetailHeight = new GridLength( _defaultInfoDetailHeight, GridUnitType.Pixel );
    private const int _defaultInfoDetailHeight = 150;
    private List<FileInfo> _documents = new List<FileInfo>();
    readonly DelegateCommand _openSelectedDocumentCommand;
    private readonly string _cDefaultLang = "en";
    private FileInfo _selectedDocument;
    private NordevanImage _selectedImage;
    /// <summary>
    /// Reset to 0 on every selection and then set to the image count, so the carousel shows all
    /// images at once.
    /// </summary>
    private int _itemsPerPage = 2;
    /// <summary>
    /// Copied from each selection; OpenProject uses it to choose between opening the file and
    /// creating a new project from it as a template.
    /// </summary>
    private ProjectType _projectType = ProjectType.Concrete;

    #endregion

    #region [ Constructors ]

    [ImportingConstructor]
    public EsaArchiveInfoViewModel( EsaArchiveModel model, IEventAggregator eventAgregator, XEP_IOpenEsaProject openEsaProject, XEP_IUserSettings userSettings ) : base( userSettings )
    {
      _model = model;
      _openEsaProject = openEsaProject;
      _openProjectCommand = new DelegateCommand( OpenProject );
      _openSelectedDocumentCommand = new DelegateCommand( OpenSelectedDocument );
      if( eventAgregator != null )
      {
        // The true argument keeps a strong reference to this subscriber, so the subscription lasts
        // as long as the aggregator.
        eventAgregator.GetEvent<SelectedFileEvent>().Subscribe( FileSelected, ThreadOption.UIThread, true );
        eventAgregator.GetEvent<SelectNewProjectTypeEvent>().Subscribe( NewProjectTypeSelected, ThreadOption.UIThread, true );
      }
      // Stays null until the view's import setter hands over its carousel; until then
      // UpdateCarousel only raises notifications.
      ImageCarousel = null;
    }

    #endregion

    #region [ Set Carousel Theme ]

    public void SetCorrectTheme( UserControl control )
    {
      // A null Application.Current means the control is hosted outside a WPF application, so the
      // Office_Black dictionaries are merged into the control itself.
      if( Application.Current != null )
      {
        return; // Theme is set in the application.
      }

      const string DefaultTheme = "Office_Black";
      SetTheme( DefaultTheme, control );
    }

    private void SetTheme( string themeName, UserControl control )
    {
      // For "Office_Black" the first dictionary becomes
      // "/Telerik.Windows.Themes.Office_Black;component/Themes/System.Windows.xaml".
      var themeBase = string.Format( "/Telerik.Windows.Themes.{0};component/Themes/", themeName );

      AddResourceDir( string.Format( "{0}System.Windows.xaml", themeBase ), control );
      AddResourceDir( string.Format( "{0}Telerik.Windows.Controls.xaml", themeBase ), control );
      AddResourceDir( string.Format( "{0}Telerik.Windows.Controls.GridView.xaml", themeBase ), control );
      AddResourceDir( string.Format( "{0}Telerik.Windows.Controls.Navigation.xaml", themeBase ), control );
    }

    private void AddResourceDir( string resource, UserControl control )
    {
      if( control == null )
        return;
      // Any exception while building or merging a dictionary is swallowed, so one failed
      // dictionary does not stop the others from loading.
      try
      {
        control.Resources.MergedDictionaries.Add(
            new ResourceDictionary
            {
              Source = new Uri( resource, UriKind.RelativeOrAbsolute )
            } );
      }
      catch
      {
        return;
      }
    }

    #endregion

    #region [ Application Settings ]

    protected override bool InitializeUserSettings()
    {
      try
      {
        GridLengthConverter converter = new GridLengthConverter();
        // Both heights take the stored value, with "150" as the default. The fields are written
        // directly, so the setter does not store the value again or raise a notification. If
        // conversion throws, the fields keep their values and false is returned.
        _projectInfoDetailHeight = _projectInfoDetailOriginalHeight = (GridLength)converter.ConvertFromString( GetUserValue( "ProjectInfoDetailHeight", _defaultInfoDetailHeight.ToString() ) );
      }
      catch
      {
        return false;
      }

      return true;
    }

    #endregion

    #region [ Properties ]

    public RadCarousel ImageCarousel { get; set; }

    public void FileSelected(XEP_Common.SelectedFileInfo fileInfo)
    {      
      // Order matters: the model must load the new file in SetselectedFilePath before
      // UpdateCarousel reads Images and the project info.
      ItemsPerPage = 0;
      _projectType = fileInfo.ProjectType;
      FindDocuments(fileInfo.FileName);
      SetselectedFilePath(fileInfo.FileName);
      UpdateCarousel(ResTrans.Resources.NoProjectInfoDescription);
    }

    private void SetselectedFilePath(string filePath)
    {
      _selectedFilePath = filePath;
      NordevanFileName = Path.GetFileName( filePath );
      _model.FileSelected(filePath);
    }

    private void UpdateCarousel(string pictureInfoText)
    {
      NotifyPropertyChanged( "NordevanProjectInfoProperties" );
      NotifyPropertyChanged( "CanOpenProject" );

      // Without a carousel the method stops here, after the notifications.
      if( ImageCarousel == null )
        return;

      if( ImageCarousel != null )
      {
        if( Images.Count == 0 )
        {
          InfoPictureText = pictureInfoText;
          AssignDefaultImages();
          // The setter also overwrites the original height, so it is saved first. For example, 150
          // becomes 0 in both fields, is not stored because it is not positive, and is then put
          // back to 150.
          GridLength temp = _projectInfoDetailOriginalHeight;
          ProjectInfoDetailHeight = new GridLength( 0, GridUnitType.Pixel );
          if( 0 < temp.Value )
          {
            _projectInfoDetailOriginalHeight = temp;
          }
        }
        else
        {
          InfoPictureText = string.Empty;
          ProjectInfoDetailHeight = _projectInfoDetailOriginalHeight;
        }

        // After AssignDefaultImages the count is 9, so this branch sets ItemsPerPage to 9.
        if( Images != null && 0 < Images.Count )
        {
          NotifyPropertyChanged( "Images" );
          ItemsPerPage = Images.Count;
        }
        else
        {
          ImageCarousel.ItemsSource = null;
        }
      }
    }

    private void NewProjectTypeSelected(Guid projectType)
    {
      // An empty path makes CanOpenProject false and clears the shown file name.
      SetselectedFilePath( string.Empty );
      UpdateCarousel( ResTrans.Resources.NewProjectInfoDescription );
    }

    public List<NordevanImage> Images
    {
      get { return _model.EsaImages; }
      // The private setter lets AssignDefaultImages replace the model's list.
      private set { _model.EsaImages = value; }
    }

    public List<NordevanProjectInfo> NordevanProjectInfoProperties
    {
      get { return _model.NordevanProjectInfoProperties; }
    }

    public NordevanImage CurrentImage
    {
      get { return _currentImage; }
      set
      {
        _currentImage = value;
        NotifyPropertyChanged( "CurrentImage" );
      }
    }

    public bool IsEnabled
    {
      get { return _isEnabled; }
      set
      {
        _isEnabled = value;
        NotifyPropertyChanged( "IsEnabled" );
      }
    }

    public string NordevanFileName
    {
      get { return _nordevanFileName; }
      set
      {
        _nordevanFileName = value;
        NotifyPropertyChanged( "NordevanFileName" );
      }
    }

    #endregion

    #region [ Commands ]

    public ICommand OpenProjectCommand
    {
      get { return _openProjectCommand; }
    }

    public ICommand OpenSelectedDocumentCommand
    {
      get { return _openSelectedDocumentCommand; }
    }

    private void OpenProject()
    {
      if( _openEsaProject == null )
      {
        // Without the open service, the shell opens the file with its associated program, and only
        // if the file exists.
        if( File.Exists( _selectedFilePath ) )
        {
          Process.Start( _selectedFilePath );
        }
      }
      else if( _projectType == ProjectType.ConcreteFromTemplate )
      {
        _openEsaProject.NewProjectFromTemplate( _selectedFilePath );
      }
      else
      {
        _openEsaProject.OpenEsaFile( _selectedFilePath );
      }
    }

    public bool CanOpenProject
    {
      get
      {
        // Opening needs both a selected path and a running WPF application.
        if(
          string.IsNullOrEmpty( _selectedFilePath )
          || Application.Current == null
          )
          return false;
        return true;
      }
    }

    public string InfoPictureText
    {
      get { return _infoPictureText; }
      set
      {
        _infoPictureText = value;
        NotifyPropertyChanged( "InfoPictureText" );
      }
    }

    private void AssignDefaultImages()
    {
      // Nine bundled resource images, each with an empty name, replace the empty list.
      Images = new List<NordevanImage>();

      AddImageToCarousel( "/XEP_EsaArchiveInfo;component/Images/1.jpg" );
      AddImageToCarousel( "/XEP_EsaArchiveInfo;component/Images/2.jpg" );
      AddImageToCarousel( "/XEP_EsaArchiveInfo;component/Images/3.jpg" );
      AddImageToCarousel( "/XEP_EsaArchiveInfo;component/Images/4.jpg" );
      AddImageToCarousel( "/XEP_EsaArchiveInfo;component/Images/5.jpg" );
      AddImageToCarousel( "/XEP_EsaArchiveInfo;component/Images/6.jpg" );
      AddImageToCarousel( "/XEP_EsaArchiveInfo;component/Images/7.jpg" );
      AddImageToCarousel( "/XEP_EsaArchiveInfo;component/Images/8.jpg" );
      AddImageToCarousel( "/XEP_EsaArchiveInfo;component/Images/9.jpg" );
    }

    private void AddImageToCarousel( string imagePath )
    {
      Uri resourceUri = new Uri( imagePath, UriKind.RelativeOrAbsolute );
      BitmapImage image = new BitmapImage( resourceUri );
      NordevanImage nordevanImage = new NordevanImage();
      nordevanImage.Image = image;
      nordevanImage.Name = string.Empty;
      Images.Add( nordevanImage );
    }

    public bool ProjectInfoDetailVisible
    {
      get { return _projectInfoDetailVisible; }
      set
      {
        _projectInfoDetailVisible = value;
        NotifyPropertyChanged( "ProjectInfoDetailVisible" );
      }
    }

    public GridLength ProjectInfoDetailHeight
    {
      get { return _projectInfoDetailHeight; }
      set
      {
        _projectInfoDetailHeight = value;
        _projectInfoDetailOriginalHeight = value;
        // Only positive heights are stored, so collapsing the pane to 0 keeps the saved height.
        if( 0 < _projectInfoDetailHeight.Value )
        {
          SetUserValue( "ProjectInfoDetailHeight", _projectInfoDetailHeight.Value );
        }
        NotifyPropertyChanged( "ProjectInfoDetailHeight" );
      }
    }

    #endregion

    #region  [ Support for NORDEVAN project select ]

    private void FindDocuments(string filePath)
    {
      Documents = new List<FileInfo>();
      // Documents is cleared first, so an empty path or a failed lookup shows no document.
      if( string.IsNullOrEmpty( filePath ) )
        return; // no document found

      int langNumber = LanguageInitializer.GetLanguageNumber( 9 );
      FileInfo foundDocument = null;

      // Lookup order: the language's code name, then its ESA code name, then "en". The first
      // existing PDF wins, so Documents holds at most one entry.
      foundDocument = GetLangDocument( filePath, LanguageDefinitions.GetCodeName( langNumber ) );

      // Some places use GetEsaCodeName af 3 letter ISO code or something like that
      if( foundDocument == null )
      {
        foundDocument = GetLangDocument( filePath, LanguageDefinitions.GetEsaCodeName( langNumber ) );
      }

      // finnaly try the default lang
      if( foundDocument == null )
      {
        foundDocument = GetLangDocument( filePath, _cDefaultLang );
      }

      if( foundDocument == null )
      {
        return; // Sorry, no luck...
      }

      List<FileInfo> result = new List<FileInfo>();
      result.Add( foundDocument );
      Documents = result;
    }

    private FileInfo GetLangDocument(string filePath, string langName)
    {
      string fileName = Path.GetFileNameWithoutExtension( filePath );
      string path = Path.GetDirectoryName( filePath );
      // For C:\p\bridge.esa and "en" this gives C:\p\bridge_en.pdf.
      string docFile = path + "\\" + fileName + "_" + langName + ".pdf";
      if( ! File.Exists( docFile ) )
      {
        return null; // not worth trying
      }

      return new FileInfo( docFile );
    }

    public List<FileInfo> Documents
    {
      get { return _documents; }
      set
      {
        _documents = value;
        NotifyPropertyChanged( "Documents" );
      }
    }

    public FileInfo SelectedDocument
    {
      get { return _selectedDocument; }
      set
      {
        _selectedDocument = value;
        NotifyPropertyChanged( "SelectedDocument" );
      }
    }

    private void OpenSelectedDocument()
    {
      if( SelectedDocument == null )
        return;

      // The file is checked again when it is opened, since it may have been removed after
      // FindDocuments found it.
      if( !File.Exists( SelectedDocument.FullName ) )
        return;

      Process.Start( SelectedDocument.FullName );
    }

    #endregion

    public NordevanImage SelectedImage
    {
      get { return _selectedImage; }
      set
      {
        _selectedImage = value;
        NotifyPropertyChanged( "SelectedImage" );
      }
    }

    /// <summary>
    /// Setting this raises a notification even when the value does not change.
    /// </summary>
    public int ItemsPerPage
    {
      get { return _itemsPerPage; }
      set
      {
        _itemsPerPage = value;
        NotifyPropertyChanged( "ItemsPerPage" );
      }
    }
  }
}
