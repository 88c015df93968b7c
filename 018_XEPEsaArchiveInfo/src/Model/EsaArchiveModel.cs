/*
 * Loads the pictures and project info of an archive file through ArchiveReader and keeps them as
 * lists that the view model reads. Each FileSelected call starts from empty lists, so a failed
 * open leaves no data from the previous file. Failed reads are only logged, and the other read
 * still runs.
 */
using System;
using XEP_ESAArchiveReader;
using XEP_Common;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using System.ComponentModel.Composition;

namespace XEP_EsaArchiveInfo.Model
{
  [Export(typeof(EsaArchiveModel))]
  public class EsaArchiveModel
  {
    #region [ Fields ]
    private ILoggerFacade _logger;
    private List<NordevanImage> _nordevanImages = new List<NordevanImage>();
    private List<NordevanProjectInfo> _nordevanProjectInfo = new List<NordevanProjectInfo>();

    #endregion

    #region [ Constructors ]

    [ImportingConstructor]
    public EsaArchiveModel(ILoggerFacade logger)
    {
      _logger = logger;
    }

    #endregion

    #region [ Available methods ]

    public void FileSelected(string obj)
    {
      _nordevanImages = new List<NordevanImage>();
      _nordevanProjectInfo = new List<NordevanProjectInfo>();
      // The reader is disposed when this block ends, both on the early return and on the normal
      // path.
      using (XEP_ESAArchiveReader.ArchiveReader archiveReader = new XEP_ESAArchiveReader.ArchiveReader())
      {
        if (! archiveReader.OpenArchive(obj))
        {
          LoggerHelper.LogException(_logger, archiveReader.LastError, Category.Exception, Priority.High);
          return;
        }
        // The out argument puts into the field whatever the reader assigns, even when the call
        // reports failure.
        if (! archiveReader.GetPictures(out _nordevanImages))
        {
          LoggerHelper.LogException(_logger, archiveReader.LastError, Category.Exception, Priority.High);
        }
        if (! archiveReader.GetProjectInfo(out _nordevanProjectInfo))
        {
          LoggerHelper.LogException(_logger, archiveReader.LastError, Category.Exception, Priority.High);
        }
      }
    }

    #endregion

    #region [ Properties ]

    /// <summary>
    /// The setter lets the view model swap in its default picture list when the archive has none.
    /// </summary>
    public List<NordevanImage> EsaImages
    {
      get { return _nordevanImages; }
      set { _nordevanImages = value; }
    }

    public List<NordevanProjectInfo> NordevanProjectInfoProperties
    {
      get { return _nordevanProjectInfo; }      
    }

    #endregion

  }
}
