// Stand-in for the native DCE concrete design-check engine behind the C++/CLI wrapper (097): the
// opaque native objects the wrapper holds pointers to. Each is a small unmanaged block whose only
// field is the number of the managed engine object that does the work (see DceHost).

/// <summary>
/// The full calculator of the native engine.
/// </summary>
public struct HosterCalculator
{
    public int Handle;
}

/// <summary>
/// The simple calculator of the native engine.
/// </summary>
public struct SimpleHosterCalculator
{
    public int Handle;
}

/// <summary>
/// The report provider of the native engine.
/// </summary>
public struct HosterDocument
{
    public int Handle;
}
