using System;
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Abstract.CheckEngine;
using GalnoNo.Abstract.Results;
using PrideLor.Exceptions;

namespace XEP_AddDataCalculator.Concrete.CheckEngine
{
  /// <summary>
  /// XEP_AddDataXmlCheckEngine
  /// </summary>
  public class XEP_AddDataXmlCheckEngine : IXEP_AddDataXmlCheckEngine
  {
    #region Fieds

    /// <summary>
    /// The calculator.
    /// </summary>
    private readonly IXEP_AddDataCheckEngineWorker m_calculator;

    #endregion

    #region Constructors & Destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="XEP_AddDataXmlCheckEngine"/> class.
    /// </summary>
    public XEP_AddDataXmlCheckEngine(IXEP_AddDataCheckEngineWorker calculator)
    {
      this.m_calculator = calculator;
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
      // The worker is shared, so earlier picture callbacks are cleared to keep an XML run from
      // producing pictures.
      this.m_calculator.SetRunPicturesCallBacks(null);
      return this.m_calculator.Run(context);
    }
    #endregion
  }
}
