// The library's example: does the scanner program's part for image files given on the command line,
// then sends them as one batch through RemotService. Start the back end's stand-in first.
using System;
using System.Collections.Generic;
using System.IO;
using DataAccess;
using HomeworkScanService.server;
using Microsoft.Data.Sqlite;
using ScanServiceClient;
using Utils;
using Utils.Common;

namespace ScanExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // BatchId is the local time to the second, so two runs within one second share a batch
            // id; ScanNum counts the command-line files, and ScanImages starts empty for the loop
            // to fill.
            TScanMetadata metadata = new TScanMetadata
            {
                BatchId = "B" + DateTime.Now.ToString("yyyyMMddHHmmss"), TeacherId = "T1", ClassId = "C1", ExamId = "E1",
                AnswerId = "A1", PaperId = "P1", Mode = 1, ScanNum = args.Length, ScanImages = new List<TScanImage>()
            };
            // Built only for its constructor, which creates the ScanImage table when it is absent;
            // the INSERT below needs that table, and both read the same DataBase key.
            new LocalServices();
            using (SqliteConnection db = new SqliteConnection("Data Source=" + OperateINI.ReadString("SYSTEM", "DataBase", "", true, "")))
            {
                db.Open();
                foreach (string file in args)
                {
                    TScanImage image = new TScanImage { Id = Guid.NewGuid().ToString("N"), Name = Path.GetFileName(file), FileByteBuffer = File.ReadAllBytes(file) };
                    // Gives ImagePath/E1/B<time>/<name>; two arguments with the same file name
                    // land on one local copy, the later one overwriting it.
                    string local = CommUtils.GetHashRealFile(image.Name, metadata.ExamId, metadata.BatchId);
                    // File.Copy doesn't create missing folders.
                    Directory.CreateDirectory(Path.GetDirectoryName(local));
                    File.Copy(file, local, true);
                    SqliteCommand insert = db.CreateCommand();
                    insert.CommandText = "INSERT INTO ScanImage (Id, Name) VALUES ($id, $name)";
                    insert.Parameters.AddWithValue("$id", image.Id);
                    insert.Parameters.AddWithValue("$name", image.Name);
                    insert.ExecuteNonQuery();
                    metadata.ScanImages.Add(image);
                }
                // The calls run in this order: metadata, files, object store, then EndUpload with
                // the file count.
                Console.WriteLine("UploadScanImage: " + RemotService.UploadScanImage(metadata));
                Console.WriteLine("UploadScanFile, refused: " + string.Join(", ", RemotService.UploadScanFile(metadata)));
                Console.WriteLine("UploadScanFileToOSS, stored and deleted: " + string.Join(", ", RemotService.UploadScanFileToOSS(metadata)));
                Console.WriteLine("EndUpload: " + RemotService.EndUpload(metadata.BatchId, args.Length));
                // Rows from earlier runs stay in the table, so they are listed too; both integer
                // columns are NOT NULL, so GetInt32 never meets a null.
                SqliteCommand select = db.CreateCommand();
                select.CommandText = "SELECT Name, IsUpload, UploadState FROM ScanImage";
                using (SqliteDataReader reader = select.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Console.WriteLine("ScanImage " + reader.GetString(0) + ": IsUpload = " + reader.GetInt32(1) + ", UploadState = " + reader.GetInt32(2));
                    }
                }
            }
        }
    }
}
