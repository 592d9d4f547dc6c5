using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using GirlVideo.Services.Helpers;
using Xunit;

namespace GirlVideo.Tests
{
    public class AppTests
    {
        static readonly string Url = FreeUrl();

        static string FreeUrl()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        [Fact]
        public async Task AuthenticatedRequestsCarryTheToken()
        {
            using var listener = new HttpListener { Prefixes = { Url } };
            listener.Start();
            var request = listener.GetContextAsync();
            using var http = new HttpClient(new AuthenticatedHttpImageClientHandler("secret"));
            var response = http.GetAsync(Url + "preview.jpg");
            Assert.Equal("Oauth secret", (await request).Request.Headers["Authorization"]);
            (await request).Response.Close();
            await response;
        }
    }
}
