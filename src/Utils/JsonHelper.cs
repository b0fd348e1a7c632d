/*
 * Serializes an object to a JSON string with DataContractJsonSerializer, typed by the static T
 * rather than the runtime type, and decodes the written bytes as UTF-8.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Utils
{
    public static class JsonHelper
    {
        /// <summary>
        /// 对象转JSON字符串
        /// </summary>
        public static string JsonSerialization<T>(T obj)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
