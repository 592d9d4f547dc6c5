/*
 * Adds an "Oauth" authorization header with the token given at construction to each request sent
 * through this handler. It then passes the request on to the default HTTP handler.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace GirlVideo.Services.Helpers
{
    public class AuthenticatedHttpImageClientHandler : HttpClientHandler
    {
        private string token;

        public AuthenticatedHttpImageClientHandler(string token)
        {
            this.token = token;
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            request.Headers.Add("Authorization", "Oauth " + token);
            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
