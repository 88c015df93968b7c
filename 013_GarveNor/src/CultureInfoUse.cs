using GarveNor.CodeContracts;
using System;
using System.Globalization;
using System.Threading;

namespace GarveNor
{
    /// <summary>
    ///     This class enables you to use a using block to execute certain code in a different CultureInfo, instead of the
    ///     default CultureInfo
    /// </summary>
    public sealed class CultureInfoUse : IDisposable
    {
        /// <summary>
        /// Throws for an unknown culture name before the current culture is touched.
        /// </summary>
        public CultureInfoUse(string cultureInfoToUse) : this(new CultureInfo(cultureInfoToUse))
        {
        }

        public CultureInfoUse(CultureInfo cultureInfo)
        {
            Guard.IsNotNull(cultureInfo, nameof(cultureInfo));

            // The previous culture is captured so Dispose can restore it; only the thread's
            // CurrentCulture changes, not CurrentUICulture.
            existingCultureInfo = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = cultureInfo;
        }

        private readonly CultureInfo existingCultureInfo;

        public void Dispose()
        {
            // Dispose must run on the same thread that created the scope, or it restores the
            // culture on the wrong thread.
            Thread.CurrentThread.CurrentCulture = existingCultureInfo;
        }
    }
}
