/*
 * Builds Thrift clients for the homework scan service over HTTP. CreateServiceUpload appends the
 * servlet path to the configured scan address, and CreateClientUpload wraps it in an HTTP
 * transport with identifying headers and a binary protocol. It then finds T's one-TProtocol
 * constructor by reflection and calls it.
 */
using HomeworkScanService.server;
using System;
using System.Reflection;
using System.Configuration;
using Thrift.Protocol;
using Thrift.Transport;

namespace ScanServiceClient
{
    public class ClientFactory
    {
        /// <summary>
        /// Read once, when the type is first used; every client built here shares these values.
        /// </summary>
        private static readonly string _TLUploadUri = ConfigurationManager.AppSettings["ScanUrl"];//扫描地址
        private static readonly string _appName = ConfigurationManager.AppSettings["AppName"];
        private static readonly string _appSecret = ConfigurationManager.AppSettings["AppSecret"];
        private static readonly string _clientVersion = ConfigurationManager.AppSettings["ClientVersion"];


        /// <summary>
        /// 获取上传图片计算机服务
        /// </summary>
        public static THomeworkScanService.Iface CreateServiceUpload()
        {
            // A ScanUrl value of X gives "X/tHomeworkScanServiceServlet", so a trailing slash in X
            // produces a double slash.
            string serverUrl = string.Format("{0}/tHomeworkScanServiceServlet",_TLUploadUri);
            return CreateClientUpload<THomeworkScanService.Client>(serverUrl);
        }

        /// <summary>
        /// 创建上传服务
        /// </summary>
        private static T CreateClientUpload<T>(string serverUrl) where T:class
        {
            try
            {
                Uri uri = new Uri(serverUrl);
                THttpClient transport = new THttpClient(uri);
                // If ConnectTimeout is missing, Convert.ToInt32(null) yields 0.
                transport.ConnectTimeout = Convert.ToInt32(ConfigurationManager.AppSettings["ConnectTimeout"]);
                transport.CustomHeaders.Add("AppName", _appName);
                transport.CustomHeaders.Add("AppSecret", _appSecret);
                transport.CustomHeaders.Add("ClientType", "csharp");
                transport.CustomHeaders.Add("ClientVersion", _clientVersion);
                TProtocol tprotocol = new TBinaryProtocol(transport);
                Type type = typeof(T);
                // THomeworkScanService.Client(TProtocol) matches, and it uses the one protocol for
                // both input and output.
                ConstructorInfo constructorInfo = type.GetConstructor(new[] { typeof(TProtocol) });
                if(constructorInfo == null)
                {
                    // Returns null rather than throwing when T lacks a constructor taking a single
                    // TProtocol.
                    return null;
                }
                else
                {
                    return (T)constructorInfo.Invoke(new[] { tprotocol });
                }
            }
            catch (Exception e)
            {
               // Any failure, including a malformed URI or config value, is rethrown with the
               // requested type name and the original as inner exception.
               throw new Exception("Cannot create service of : " + typeof(T),e);
            }
        }


    }


}
