/*
 * Two helpers: Base64 of text in a named encoding, and the local path of a scanned image.
 */
using System;
using System.IO;
using System.Text;

namespace Utils.Common
{
    public static class CommUtils
    {
        /// <summary>
        /// 字符串按指定编码转Base64
        /// </summary>
        public static string EncodeBase64(string code, string text)
        {
            return Convert.ToBase64String(Encoding.GetEncoding(code).GetBytes(text));
        }

        /// <summary>
        /// 扫描图片的本地路径: ImagePath/考试Id/批次Id/图片名
        /// </summary>
        public static string GetHashRealFile(string imageName, string examId, string batchId)
        {
            // Example: ImagePath D:\scan, exam E1, batch B1 and image a.jpg give
            // D:\scan\E1\B1\a.jpg.
            return Path.Combine(OperateINI.ReadString("SYSTEM", "ImagePath", "", true, ""), examId, batchId, imageName);
        }
    }
}
