using System.Net;
using System.Net.Http;

namespace Utils
{
    /// <summary>
    /// 以 multipart/form-data 上传文件
    /// </summary>
    public class FyHttpPostFile
    {
        private static readonly HttpClient Client = new HttpClient();
        private readonly string _url;

        public FyHttpPostFile(string baseAddress, string pathAndQuery)
        {
            _url = baseAddress.TrimEnd('/') + "/" + pathAndQuery;
        }

        /// <summary>
        /// Posts the bytes as the file part of the form and gives the answer's status code.
        /// </summary>
        public HttpStatusCode postFile(string fileName, byte[] bytes)
        {
            using (MultipartFormDataContent content = new MultipartFormDataContent())
            {
                content.Add(new ByteArrayContent(bytes), "file", fileName);
                using (HttpResponseMessage response = Client.PostAsync(_url, content).GetAwaiter().GetResult())
                {
                    return response.StatusCode;
                }
            }
        }
    }
}
