using System.IO;
using System.Net.Http;
using Utils;

namespace AliOSS
{
    /// <summary>
    /// 答题卡图片存入OSS对象存储(Config.ini [SYSTEM] OssAddress)
    /// </summary>
    public class AliYunOSS
    {
        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// The address of the object that the last successful put stored.
        /// </summary>
        public string FileUrl { get; private set; }

        /// <summary>
        /// PUTs the file to {OssAddress}/{uid}/{examId}/{file name}; true when the store accepts it.
        /// </summary>
        public bool putAnswerSheetToOSS(string localFile, string uid, string examId)
        {
            string url = OperateINI.ReadString("SYSTEM", "OssAddress", "", true, "") + "/" + uid + "/" + examId + "/" + Path.GetFileName(localFile);
            try
            {
                using (ByteArrayContent content = new ByteArrayContent(File.ReadAllBytes(localFile)))
                using (HttpResponseMessage response = Client.PutAsync(url, content).GetAwaiter().GetResult())
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return false;
                    }
                }
            }
            catch (HttpRequestException)
            {
                return false;
            }
            FileUrl = url;
            return true;
        }
    }
}
