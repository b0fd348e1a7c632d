/*
 * Keeps a local SQLite record of scanned images: the constructor creates the ScanImage table when
 * it is absent, and the two setters each change one row found by Id. Every statement opens and
 * closes its own connection, so calls share no open state.
 */
using Microsoft.Data.Sqlite;
using Utils;

namespace DataAccess
{
    /// <summary>
    /// 本地扫描图片库(SQLite, Config.ini [SYSTEM] DataBase)
    /// </summary>
    public class LocalServices
    {
        /// <summary>
        /// The database path is read from Config.ini once, when the instance is built.
        /// </summary>
        private readonly string _connectionString = "Data Source=" + OperateINI.ReadString("SYSTEM", "DataBase", "", true, "");

        public LocalServices()
        {
            // UploadState: 0 not tried, 1 upload failed.
            Execute("CREATE TABLE IF NOT EXISTS ScanImage (Id TEXT PRIMARY KEY, Name TEXT, IsUpload INTEGER NOT NULL DEFAULT 0, UploadState INTEGER NOT NULL DEFAULT 0)");
        }

        /// <summary>
        /// 设置图片是否已上传
        /// </summary>
        public void SetScanImageIsUpload(string id, int isUpload)
        {
            // An id with no matching row updates nothing and raises no error.
            Execute("UPDATE ScanImage SET IsUpload = $isUpload WHERE Id = $id", new SqliteParameter("$id", id), new SqliteParameter("$isUpload", isUpload));
        }

        /// <summary>
        /// 标记图片上传失败
        /// </summary>
        public void UpDateuploadstate(string id)
        {
            Execute("UPDATE ScanImage SET UploadState = 1 WHERE Id = $id", new SqliteParameter("$id", id));
        }

        /// <summary>
        /// Placeholder names in sql must match the $ names of the parameters.
        /// </summary>
        private void Execute(string sql, params SqliteParameter[] parameters)
        {
            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }
    }
}
