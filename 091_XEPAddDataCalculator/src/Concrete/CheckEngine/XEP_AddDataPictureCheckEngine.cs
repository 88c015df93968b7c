/*
 * Runs the shared check engine worker so that pictures are produced for each add-data item,
 * starting from an empty picture directory. Run registers CreatePictures as the worker's only
 * per-item callback and deletes the picture directory if it exists. It then leaves the whole
 * calculation to the worker and returns the worker's result repository unchanged.
 */
using System;
using Tortetra.Win32.IO;
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Abstract.CheckEngine;
using GalnoNo.Abstract.Input;
using GalnoNo.Abstract.Results;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Exceptions;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_AddDataCalculator.Concrete.CheckEngine
{
  /// <summary>
  /// XEP_AddDataPictureCheckEngine
  /// </summary>
  public partial class XEP_AddDataPictureCheckEngine : IXEP_AddDataPictureCheckEngine
  {
    #region Fieds

    /// <summary>
    /// The calculator.
    /// </summary>
    private readonly IXEP_AddDataCheckEngineWorker m_calculator;

    /// <summary>
    /// Run uses none of these services except the input service's picture settings.
    /// </summary>
    private readonly IXEP_LastResultsService m_lastResultsService;
    private readonly IXEP_SdfResultRequestService m_sdfResultRequestService;
    private readonly IXEP_Export2DocumentService m_export2DocumentService;
    private readonly IXEP_CheckResultManager m_manager;
    private readonly IXEP_SDFCalcCheckSettings m_settingService;
    private readonly IGalnoNo m_inputService;

    #endregion

    #region Constructors & Destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="XEP_AddDataPictureCheckEngine"/> class.
    /// </summary>
    public XEP_AddDataPictureCheckEngine(
        IGalnoNo inputService,
        IXEP_SdfResultRequestService sdfResultRequestService,
        IXEP_Export2DocumentService export2DocumentService,
        IXEP_SDFCalcCheckSettings settingService,
        IXEP_AddDataCheckEngineWorker calculator,
        IXEP_CheckResultManager manager,
        IXEP_LastResultsService lastResultsService)
    {
      m_inputService = inputService;
      m_settingService = settingService;
      m_calculator = calculator;
      m_lastResultsService = lastResultsService;
      m_export2DocumentService = export2DocumentService;
      m_sdfResultRequestService = sdfResultRequestService;
      m_manager = manager;
    }
    #endregion

    #region Publics

    /// <summary>
    /// The run.
    /// </summary>
    /// <param name="context">
    /// The context.
    /// </param>
    /// <returns>
    /// <see cref="IXEP_AddDataResultRepository"/>.
    /// </returns>
    /// <exception cref="ArgumentNullException">
    /// </exception>
    public IXEP_AddDataResultRepository Run(IXEP_AppCommandContext context)
    {
      XEP_Exceptions.CheckNull<ArgumentNullException>(context);
      // Registering here replaces any callbacks another engine set on the same worker, for example
      // a null registration that turns pictures off.
      this.m_calculator.SetRunPicturesCallBacks(this.CreatePictures);

      // Deleting an existing directory first keeps pictures from a previous run out of this run's
      // output.
      var di = new DirectoryInfo(this.m_inputService.PicturesSetting.PictureDir);
      if (di.Exists)
      {
        Helpers.DeleteDirectory(this.m_inputService.PicturesSetting.PictureDir, true);
      }

      // Cancellation, progress reporting and the result outcome all come from the worker.
      return this.m_calculator.Run(context);
    }
    #endregion
  }
}
