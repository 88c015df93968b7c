/*
 * Settings kept across runs. The text fields start empty and the URL list starts as an empty list
 * rather than null. SafVersion stays null until it is set.
 */
using System;
using System.Collections.Generic;

namespace DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud
{
    /// <summary>
    /// data the Bimcloud tool keeps between its runs
    /// </summary>
    public class BimcloudApplicationShared
    {
        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string SelectedApiUrl { get; set; } = string.Empty;

        public IList<string> AvailableApiUrls { get; set; } = new List<string>();

        public Version SafVersion { get; set; }
    }
}
