// Stand-in for the homework-scan back end, which can't be had here; not the real back end.
// One HttpListener on 127.0.0.1 serves the three parts that the library talks to, keeps what
// arrives in memory and prints each request:
// - the Thrift scan service at /tHomeworkScanServiceServlet, through the project's own
//   THomeworkScanService.Processor;
// - the post interface: any other POST, its Base64 JSON examinfo in the query's data value,
//   with or without a multipart file;
// - the OSS object store: PUT keeps the bytes under the path, GET gives them back.
// Start: dotnet run --project stubs/ScanBackEnd -- [port]   (port 18080 when none is given)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using HomeworkScanService.server;
using ScanServiceClient;
using Thrift.Protocol;
using Thrift.Transport;

namespace ScanBackEnd
{
    public class BackEnd : THomeworkScanService.Iface
    {
        public readonly Dictionary<string, TScanMetadata> Batches = new Dictionary<string, TScanMetadata>();
        public readonly List<examinfo> Records = new List<examinfo>();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly Dictionary<string, byte[]> Objects = new Dictionary<string, byte[]>();
        private readonly HttpListener _listener = new HttpListener();
        private readonly THomeworkScanService.Processor _processor;

        public BackEnd(int port)
        {
            _processor = new THomeworkScanService.Processor(this);
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            Console.WriteLine("scan back end stand-in on http://127.0.0.1:" + port);
        }

        public static void Main(string[] args)
        {
            new BackEnd(args.Length > 0 ? int.Parse(args[0]) : 18080);
            Thread.Sleep(Timeout.Infinite);
        }

        public string uploadScanMetadata(TScanMetadata tScanMetadata)
        {
            if (string.IsNullOrEmpty(tScanMetadata.BatchId))
            {
                throw new ThrBizException { Msg = "BatchId is missing" };
            }
            List<TScanImage> images = tScanMetadata.ScanImages ?? new List<TScanImage>();
            TScanMetadata held;
            if (Batches.TryGetValue(tScanMetadata.BatchId, out held))
            {
                held.ScanImages.AddRange(images);
            }
            else
            {
                tScanMetadata.ScanImages = images;
                Batches[tScanMetadata.BatchId] = held = tScanMetadata;
            }
            return "batch " + held.BatchId + " holds " + held.ScanImages.Count + " images: "
                + string.Join(", ", held.ScanImages.Select(i => i.Name + " (" + (i.FileByteBuffer ?? new byte[0]).Length + " bytes)"));
        }

        public string endUpload(string batchId, int paperNum)
        {
            TScanMetadata held;
            if (batchId == null || !Batches.Remove(batchId, out held))
            {
                throw new ThrBizException { Msg = "unknown batch " + batchId };
            }
            return "batch " + batchId + " closed: " + held.ScanImages.Count + " of " + paperNum + " papers received";
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context = _listener.GetContext();
                HttpListenerRequest request = context.Request;
                Console.WriteLine(request.HttpMethod + " " + request.RawUrl);
                byte[] answer = new byte[0];
                try
                {
                    lock (this)
                    {
                        context.Response.StatusCode = Handle(request, ref answer);
                    }
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    answer = Encoding.UTF8.GetBytes(e.Message);
                }
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        private int Handle(HttpListenerRequest request, ref byte[] answer)
        {
            string path = request.Url.AbsolutePath;
            if (path == "/tHomeworkScanServiceServlet")
            {
                Console.WriteLine("  AppName=" + request.Headers["AppName"] + " AppSecret=" + request.Headers["AppSecret"]
                    + " ClientType=" + request.Headers["ClientType"] + " ClientVersion=" + request.Headers["ClientVersion"]);
                MemoryStream output = new MemoryStream();
                TProtocol protocol = new TBinaryProtocol(new TStreamTransport(request.InputStream, output));
                _processor.Process(protocol, protocol);
                answer = output.ToArray();
                return 200;
            }
            if (request.HttpMethod == "PUT")
            {
                MemoryStream body = new MemoryStream();
                request.InputStream.CopyTo(body);
                Objects[path] = body.ToArray();
                Console.WriteLine("  stored " + path + ": " + body.Length + " bytes");
                return 200;
            }
            if (request.HttpMethod == "GET")
            {
                return Objects.TryGetValue(path, out answer) ? 200 : 404;
            }
            string data = request.QueryString["data"];
            examinfo record;
            try
            {
                record = (examinfo)new DataContractJsonSerializer(typeof(examinfo)).ReadObject(new MemoryStream(Convert.FromBase64String(data)));
            }
            catch (Exception e)
            {
                Console.WriteLine("  data doesn't decode: " + e.Message);
                return 400;
            }
            if (request.ContentType != null && request.ContentType.StartsWith("multipart/"))
            {
                StreamContent content = new StreamContent(request.InputStream);
                content.Headers.ContentType = MediaTypeHeaderValue.Parse(request.ContentType);
                HttpContent part = content.ReadAsMultipartAsync().Result.Contents[0];
                byte[] file = part.ReadAsByteArrayAsync().Result;
                if (file.Length == 0)
                {
                    Console.WriteLine("  empty file refused");
                    return 400;
                }
                Files[part.Headers.ContentDisposition.FileName.Trim('"')] = file;
                Console.WriteLine("  file " + part.Headers.ContentDisposition.FileName + ": " + file.Length + " bytes");
            }
            Records.Add(record);
            Console.WriteLine("  record Guid=" + record.Guid + " Tag=" + record.Tag + " Examid=" + record.Examid + " imageUri=" + record.imageUri);
            return 200;
        }
    }
}
