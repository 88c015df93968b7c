/*
 * Declares a thin HTTP client surface with a base address and default headers. GET calls take a
 * timeout value, with or without a cancellation token, and helpers turn that timeout into a
 * TimeSpan or into a cancellation token built from it and a given token.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Models.Http;

namespace DraneNia.Kernel.Common.Contracts.Http
{
    public interface IHttpClientWrapper
    {
        Uri BaseAddress { get; }

        HttpRequestHeaders DefaultRequestHeaders { get; }

        Task<HttpResponseMessage> GetAsync(Uri url, HttpClientTimeout timeout);

        Task<HttpResponseMessage> GetAsync(Uri url, HttpClientTimeout timeout, CancellationToken cancellationToken);

        CancellationToken GetToken(HttpClientTimeout timeout, CancellationToken cancellationToken);

        TimeSpan ToTimeSpan(HttpClientTimeout timeout);
    }
}
