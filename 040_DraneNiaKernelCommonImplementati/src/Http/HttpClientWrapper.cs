/*
 * Wraps one HttpClient with no timeout of its own and enforces a timeout per request instead. Each
 * call maps HttpClientTimeout to 5 minutes, 30 minutes, 1 hour or infinite. It builds a timer
 * source for that span and links it with the caller's token, so whichever fires first cancels the
 * request.
 */
#region

using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Http;
using DraneNia.Kernel.Common.Models.Http;

#endregion

namespace DraneNia.Kernel.Common.Implementation.Http
{
    internal sealed class HttpClientWrapper : IHttpClientWrapper
    {
        private readonly HttpClient client;
        private readonly TimeSpan shortTimeSpan = TimeSpan.FromMinutes(5);
        private readonly TimeSpan mediumTimeSpan = TimeSpan.FromMinutes(30);
        private readonly TimeSpan longTimeSpan = TimeSpan.FromHours(1);
        private readonly TimeSpan infiniteTimeSpan = Timeout.InfiniteTimeSpan;

        public HttpClientWrapper()
        {
            // Without this, HttpClient's own default of 100 seconds would cut off requests before
            // the Medium or Long limits.
            client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        }

        public Uri BaseAddress => client.BaseAddress;
        public System.Net.Http.Headers.HttpRequestHeaders DefaultRequestHeaders => client.DefaultRequestHeaders;

        public Task<HttpResponseMessage> GetAsync(Uri url, HttpClientTimeout timeout)
        {
            return GetAsync(url, timeout, CancellationToken.None);
        }

        public async Task<HttpResponseMessage> GetAsync(Uri url, HttpClientTimeout timeout, CancellationToken cancellationToken)
        {
            // Timeout.InfiniteTimeSpan is accepted here and starts no timer, so Infinite leaves
            // only the caller's token.
            using (CancellationTokenSource tokenSource = new CancellationTokenSource(ToTimeSpan(timeout)))
            using (CancellationTokenSource tokenSource2 = CancellationTokenSource.CreateLinkedTokenSource(tokenSource.Token, cancellationToken))
            {
                // The default completion option reads the whole body before returning, so the
                // timeout also covers the body download.
                return await client.GetAsync(url, tokenSource2.Token).ConfigureAwait(false);
            }
        }

        public CancellationToken GetToken(HttpClientTimeout timeout, CancellationToken cancellationToken)
        {
            // These sources are not disposed, so the timer runs from this call and the returned
            // token stays usable.
            CancellationTokenSource tokenSource = new CancellationTokenSource(ToTimeSpan(timeout));
            CancellationTokenSource tokenSource2 = CancellationTokenSource.CreateLinkedTokenSource(tokenSource.Token, cancellationToken);
            return tokenSource2.Token;
        }

        public TimeSpan ToTimeSpan(HttpClientTimeout timeout)
        {
            // Undefined enum values are rejected by the guard before the switch.
            Guard.IsDefined(timeout, nameof(timeout));
            switch (timeout)
            {
                case HttpClientTimeout.Short:
                    return shortTimeSpan;
                case HttpClientTimeout.Medium:
                    return mediumTimeSpan;
                case HttpClientTimeout.Long:
                    return longTimeSpan;
                case HttpClientTimeout.Infinite:
                    return infiniteTimeSpan;
                default:
                    throw new NotSupportedException($"Timeout {timeout} not supported");
            }
        }
    }
}
