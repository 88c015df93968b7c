namespace DCETestApp
{
    /// <summary>
    /// The test bench's settings, kept in TestAppSettings.txt in the working directory through
    /// XmlSerializer.
    /// </summary>
    public class TestAppSettings
    {
    }
}
