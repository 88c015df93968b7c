namespace DraneNia.Kernel.Common.Models.Http
{
    /// <summary>
    /// timeout of an http request; the named intervals are aliases of the four lengths
    /// </summary>
    public enum HttpClientTimeout
    {
        Undefined,
        Short,
        Medium,
        Long,
        Infinite,
        Default = Short,
        TestingInterval = Short,
        ScreenshotCompleteInterval = Medium,
        SteelDesignInterval = Long,
    }
}
