using System;

namespace IxveTix
{
    /// <summary>
    /// Unit system of a document or of an equation. Flags: an equation may name both systems,
    /// which HtmlEquation.CheckEquationUnits reports as a mismatch.
    /// </summary>
    [Flags]
    public enum UnitSystem
    {
        NONE = 0,
        METRIC = 1,
        IMPERIAL = 2
    }

    /// <summary>
    /// Design code of a calculation.
    /// </summary>
    public enum Code
    {
        EC2,
        AASHTO,
        EC23,
        NF_P18_712
    }

    public enum MemberType
    {
        Beam,
        Column,
        Slab,
        Wall
    }

    public enum BridgeType
    {
        None,
        Girder,
        Box
    }

    /// <summary>
    /// What a report is produced as; PlainText adds the text copy of the HTML.
    /// </summary>
    [Flags]
    public enum OutputFormat
    {
        Html = 1,
        PlainText = 2,
        All = Html | PlainText
    }
}
