namespace DraneNia.Bimcloud.Business.Models.Http
{
    /// <summary>General timeout of http request.</summary>
    public enum HttpClientTimeout
    {
        /// <summary>Timeout is default value from httpclient.</summary>
        Default,
        /// <summary>
        /// No duration is set here, and adding members in between renumbers the later ones.
        /// </summary>
        Short,
        Medium,
        Long,
        /// <summary>Infinite timeout.</summary>
        Infinite,
    }
}
