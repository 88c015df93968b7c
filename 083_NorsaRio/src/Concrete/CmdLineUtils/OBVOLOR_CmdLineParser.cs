using System.Collections.Specialized;


namespace NorsaRio.Concrete.CmdLineUtils;

/// <summary>
/// Base class for parsing command line - and filling String collector
/// </summary>
public abstract class OBVOLOR_CmdLineParser
{
    /// <summary>
    /// Inner collector for parsed data
    /// </summary>
    protected StringDictionary m_parameters;

    #region Ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="OBVOLOR_CmdLineParser"/> class.
    /// </summary>
    public OBVOLOR_CmdLineParser()
    {
        // StringDictionary ignores case and stores keys in lower case, so lookups do not depend on
        // case.
        m_parameters = new StringDictionary();
    }

    /// <summary>
    /// Indexer
    /// </summary>
    /// <param name="param">The param.</param>
    /// <value>The string</value>
    public string this[string param]
    {
        // A missing key gives null rather than throwing.
        get { return m_parameters[param]; }
    }

    #endregion //Ctor
}
