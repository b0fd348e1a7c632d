// Stand-in for the FSLib.Network HTTP library, which NuGet doesn't serve. It holds only the
// members that this project calls, and hands each request on to System.Net.Http.
namespace FSLib.Network.Http
{
    public enum HttpMethod
    {
        GET,
        POST
    }

    public class HttpClient
    {
        private static readonly System.Net.Http.HttpClient Client = new System.Net.Http.HttpClient();

        public HttpContext<T> Create<T>(HttpMethod method, string url)
        {
            return new HttpContext<T>(new System.Net.Http.HttpRequestMessage(new System.Net.Http.HttpMethod(method.ToString()), url));
        }

        public class HttpContext<T>
        {
            private readonly System.Net.Http.HttpRequestMessage _request;
            private System.Net.Http.HttpResponseMessage _response;

            internal HttpContext(System.Net.Http.HttpRequestMessage request) { _request = request; }

            /// <summary>Sends the request; a request that can't reach the server leaves it unanswered.</summary>
            public void Send()
            {
                try
                {
                    _response = Client.SendAsync(_request).GetAwaiter().GetResult();
                }
                catch (System.Net.Http.HttpRequestException)
                {
                }
            }

            /// <summary>True when the request was answered with a success status.</summary>
            public bool IsValid()
            {
                return _response != null && _response.IsSuccessStatusCode;
            }
        }
    }
}

namespace FSLib.Network.Http.ResponseStreamContent
{
}
