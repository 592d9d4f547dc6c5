/*
 * Message handler that writes each request's method and URL, then the response's status code, to
 * the debug output, around a new HttpClientHandler that does the sending.
 */
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace GirlVideo.Services
{
    /// <summary>
    /// Logs each request and its response, and passes both on unchanged.
    /// </summary>
    public class HttpLoggingHandler : DelegatingHandler
    {
        public HttpLoggingHandler() : base(new HttpClientHandler())
        {
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Debug.WriteLine($"Request: {request.Method} {request.RequestUri}");
            // If the send throws, the response line is never written and the exception reaches the
            // caller.
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            Debug.WriteLine($"Response: {(int)response.StatusCode} {request.RequestUri}");
            return response;
        }
    }
}
