/*
 * Event-bus payload describing an open-file request. UserPlaces has no initializer, so it stays
 * null until a sender sets it.
 */
using System.Collections.Generic;

namespace DraneNia.Kernel.Common.Models.App
{
    public class OpenFileEventPayload : ApplicationPayload
    {
        public string FileName { get; set; }

        public string Filter { get; set; }

        public int FilterIndex { get; set; }

        public string InitialDirectory { get; set; }

        public bool IsMultiSelect { get; set; }

        public IList<string> UserPlaces { get; set; }
    }
}
