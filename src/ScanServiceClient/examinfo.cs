/*
 * A plain property bag sent as Base64 JSON; with no contract attributes,
 * DataContractJsonSerializer maps each public property under its exact name, so renaming one
 * changes its JSON key.
 */
namespace ScanServiceClient
{
    /// <summary>
    /// 提交到后台的图片信息(JSON)
    /// </summary>
    public class examinfo
    {
        public string Guid { get; set; }
        public string Uid { get; set; }
        public string Classid { get; set; }
        public string Examid { get; set; }
        public string Answerid { get; set; }
        public string Paperid { get; set; }
        public int Mode { get; set; }
        public string Tag { get; set; }
        public string Ywxh { get; set; }
        public string imageUri { get; set; }
    }
}
