/*
 * Sends scan results to the remote scan service and pushes scanned image files to the server. The
 * two metadata calls each build a fresh Thrift client through ClientFactory. The two file methods
 * walk the images of one TScanMetadata. They either store each file in OSS and then POST its
 * metadata and OSS address, or post the file bytes directly. They mark successes in the local
 * store.
 */
using HomeworkScanService.server;
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using Thrift;
using Thrift.Transport;
using Thrift.Protocol;
using Utils;
using Utils.Common;
using AliOSS;
using FSLib.Network.Http;
using FSLib.Network.Http.ResponseStreamContent;

namespace ScanServiceClient
{
    /// <summary>
    /// 该类 主要是调用接口 传输返回数据
    /// </summary>
    public class RemotService
    {
        /// <summary>
        /// Read once from the SYSTEM section at type load; joined to form every metadata post URL.
        /// </summary>
        private static readonly string BaseAddress = OperateINI.ReadString("SYSTEM", "BaseAddress", "", true, "");
        private static readonly string PostInterFace = OperateINI.ReadString("SYSTEM", "PostInterFace", "", true, "");


        /// <summary>
        /// 处理上传图片文件到服务器
        /// </summary>
        public static string UploadScanImage(TScanMetadata tScanMetadata)
        {
            // A new transport is built on every call; service-side ThrSysException or
            // ThrBizException propagate to the caller.
            return ClientFactory.CreateServiceUpload().uploadScanMetadata(tScanMetadata);
        }
        /// <summary>
        /// 处理结束上传
        /// </summary>
        public static string EndUpload(string batch,int paperNum)
        {
            return ClientFactory.CreateServiceUpload().endUpload(batch, paperNum);
        }
        /// <summary>
        /// 上传图片到服务器(OSS服务)
        /// </summary>
        public static List<string> UploadScanFileToOSS(TScanMetadata tScanMetadata)
        {
            List<string> listString = new List<string>();
            // Null metadata yields an empty list.
            if (tScanMetadata != null)
            {
                examinfo examinfo = new examinfo();
                // This random value is replaced by each image's Id before every serialization, so
                // only image ids reach the JSON.
                examinfo.Guid = Guid.NewGuid().ToString().Replace("-", "");//图片所在批次GUID
                examinfo.Uid = tScanMetadata.TeacherId;//老师Id
                examinfo.Classid = tScanMetadata.ClassId;//班级Id
                examinfo.Examid = tScanMetadata.ExamId;//考试Id
                examinfo.Answerid = tScanMetadata.AnswerId;//答题卡Id
                examinfo.Paperid = tScanMetadata.PaperId;//答案试卷Id
                examinfo.Mode = tScanMetadata.Mode;//阅卷模式
                examinfo.Tag = tScanMetadata.BatchId;//批次Id
                examinfo.Ywxh = tScanMetadata.ScanNum.ToString();
                string sign = "{\"appid\":\"YOUR_APP_ID\",\"ts\":\"1457450385\",\"sign\":\"YOUR_SIGN\"}";
                // The fixed signature JSON is Base64-encoded once and reused as the token for
                // every image in the batch.
                string signStr = CommUtils.EncodeBase64("UTF-8", sign);
                List<TScanImage> scanImages = tScanMetadata.ScanImages;
                foreach(TScanImage scanImage in scanImages)
                {
                    // The local path comes from image name, exam id and batch tag; a missing file
                    // or failed OSS store only records UpDateuploadstate for that image.
                    if (File.Exists(CommUtils.GetHashRealFile(scanImage.Name, examinfo.Examid, examinfo.Tag)))
                    {
                        bool isStored = ossclient.putAnswerSheetToOSS(CommUtils.GetHashRealFile(scanImage.Name, examinfo.Examid, examinfo.Tag), examinfo.Uid, examinfo.Examid);
                        if (isStored)
                        {
                            // Each successfully stored image adds one second, so ten stored images
                            // take at least ten seconds.
                            System.Threading.Thread.Sleep(1000);
                            examinfo.Guid = scanImage.Id;//图片所在扫描Id
                            // FileUrl is read from the shared static client, so it holds whatever
                            // the preceding put call left there.
                            examinfo.imageUri = ossclient.FileUrl;
                            string postString = JsonHelper.JsonSerialization<examinfo>(examinfo);//对象转JSON字符串
                            Utils.ClientLog.Log.Info(postString);
                            string dataStr = CommUtils.EncodeBase64("UTF-8", postString);
                            // Base64 may contain '+', '/' and '=', so it is URI-escaped; the URL
                            // reads BaseAddress/PostInterFace/?data=...&token=....
                            string postUrl = BaseAddress + "/" + PostInterFace + "/?data=" + Uri.EscapeDataString(dataStr) + "&token=" + signStr;
                            HttpClient client = new HttpClient();
                            var result = client.Create<string>(HttpMethod.POST, postUrl);
                            result.Send();
                            // Only a valid response adds the name, deletes the local file and
                            // flags the image as uploaded with 1; an invalid response leaves the
                            // file and records nothing.
                            if (result.IsValid())
                            {
                                listString.Add(scanImage.Name);
                                DeleteImgFile(CommUtils.GetHashRealFile(scanImage.Name, examinfo.Examid, examinfo.Tag));
                                DataAccess.LocalServices local = new DataAccess.LocalServices();
                                local.SetScanImageIsUpload(scanImage.Id,1);
                            }
                        }
                        else
                        {
                            DataAccess.LocalServices local = new DataAccess.LocalServices();
                            local.UpDateuploadstate(scanImage.Id);
                        }
                    }
                    else
                    {
                        DataAccess.LocalServices local = new DataAccess.LocalServices();
                        local.UpDateuploadstate(scanImage.Id);
                    }

                }
            }
            // Holds the names of images whose metadata post succeeded.
            return listString;
        }
        /// <summary>
        /// One OSS client instance is shared by all calls, which read its FileUrl after each store.
        /// </summary>
        private static AliYunOSS ossclient = new AliYunOSS();
        /// <summary>
        ///上传图片到服务器
        /// </summary>
        public static List<string> UploadScanFile(TScanMetadata tScanMetadata)
        {
            List<string> listString = new List<string>();
            if (tScanMetadata != null)
            {
                examinfo examinfo = new examinfo();
                examinfo.Uid = tScanMetadata.TeacherId;//老师Id
                examinfo.Classid = tScanMetadata.ClassId;//班级Id
                examinfo.Examid = tScanMetadata.ExamId;//考试Id
                examinfo.Answerid = tScanMetadata.AnswerId;//答题卡Id
                examinfo.Paperid = tScanMetadata.PaperId;//答案试卷Id
                examinfo.Mode = tScanMetadata.Mode;//阅卷模式
                examinfo.Tag = tScanMetadata.BatchId;//批次Id
                examinfo.Ywxh = tScanMetadata.ScanNum.ToString();
                string sign = "{\"appid\":\"YOUR_APP_ID\",\"ts\":\"1457450385\",\"sign\":\"YOUR_SIGN\"}";
                string signStr = CommUtils.EncodeBase64("UTF-8", sign);
                List<TScanImage> scanImages = tScanMetadata.ScanImages;
                foreach (TScanImage scanImage in scanImages)
                {
                    // Missing files are skipped without any local state change, unlike the OSS
                    // variant.
                    if (File.Exists(CommUtils.GetHashRealFile(scanImage.Name, examinfo.Examid, examinfo.Tag)))
                    {
                        examinfo.Guid = scanImage.Id;//图片所在扫描Id
                        string postString = JsonHelper.JsonSerialization<examinfo>(examinfo);//对象转JSON字符串
                        string dataStr = CommUtils.EncodeBase64("UTF-8", postString);
                        // Unlike the OSS variant, no slash precedes the query string here.
                        FyHttpPostFile fyHttp = new FyHttpPostFile(BaseAddress, PostInterFace + "?data=" + Uri.EscapeDataString(dataStr) + "&token=" + signStr);
                        // The bytes sent come from FileByteBuffer, not from the file whose
                        // existence was checked.
                        HttpStatusCode httpCode = fyHttp.postFile(scanImage.Name, scanImage.FileByteBuffer);
                        if (httpCode != HttpStatusCode.OK)
                        {
                            // This list collects failures: any status other than OK adds the name,
                            // the opposite of UploadScanFileToOSS.
                            listString.Add(scanImage.Name);
                        }
                        else
                        {
                            DataAccess.LocalServices local = new DataAccess.LocalServices();
                            local.SetScanImageIsUpload(scanImage.Id, 1);
                        }
                    }
                }
            }
            return listString;
        }

        /// <summary>
        /// 删除目录中的图片文件
        /// </summary>
        public static void DeleteImgFile(string fileUrl)
        {
            // A missing path is a no-op rather than an error.
            if (File.Exists(fileUrl))
            {
                File.Delete(fileUrl);
            }
        }
    

    }
}
