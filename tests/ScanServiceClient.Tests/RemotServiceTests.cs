/*
 * Tests the scan client's RemotService calls and OperateINI against a BackEnd made on port 18091
 * and the SQLite database named by the DataBase key of the SYSTEM section. Each upload test builds
 * a batch with Batch and adds images with Image, which writes each image's row and, when bytes are
 * given, its local file. It then calls one RemotService method and checks the answer, what Server
 * kept, and the IsUpload and UploadState values that State reads back. Server and the database are
 * shared by all tests, and fresh Guid batch and image ids keep their data apart.
 */
extern alias ApacheThrift;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ApacheThrift::Thrift.Protocol.Entities;
using DataAccess;
using HomeworkScanService.server;
using Microsoft.Data.Sqlite;
using ScanBackEnd;
using ScanServiceClient;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using Utils;
using Utils.Common;
using Xunit;

namespace ScanServiceClient.Tests
{
    public class RemotServiceTests
    {
        // The back end's stand-in on the port that App.config and Config.ini name.
        private static readonly BackEnd Server = new BackEnd(18091);
        /// <summary>
        /// Built once, with trimming on, when the class's static fields are first set up; the
        /// helpers open a new connection with it on every call.
        /// </summary>
        private static readonly string Database = "Data Source=" + OperateINI.ReadString("SYSTEM", "DataBase", "", true, "");

        // Does the scanner program's part: the image's row in the local database and, when bytes
        // are given, its local file.
        private static TScanImage Image(TScanMetadata metadata, string name, byte[] localFile)
        {
            // With no local file the image still carries the one byte {9}, so in the upload tests
            // such an image has a non-empty buffer yet gets no server record.
            TScanImage image = new TScanImage { Id = Guid.NewGuid().ToString("N"), Name = name, FileByteBuffer = localFile ?? new byte[] { 9 } };
            new LocalServices();
            using (SqliteConnection db = new SqliteConnection(Database))
            {
                db.Open();
                SqliteCommand insert = db.CreateCommand();
                insert.CommandText = "INSERT INTO ScanImage (Id, Name) VALUES ($id, $name)";
                insert.Parameters.AddWithValue("$id", image.Id);
                insert.Parameters.AddWithValue("$name", name);
                insert.ExecuteNonQuery();
            }
            if (localFile != null)
            {
                string path = CommUtils.GetHashRealFile(name, metadata.ExamId, metadata.BatchId);
                // The directory the derived path lies in may not exist yet, and WriteAllBytes
                // would fail without it.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, localFile);
            }
            // Images are appended in call order, and the tests rely on that order for
            // ScanImages[1] and for the order of returned names.
            metadata.ScanImages.Add(image);
            return image;
        }

        private static TScanMetadata Batch()
        {
            // The field values are fixed because the tests assert them, for example T7 and E5 in
            // the OSS object paths; only BatchId changes, so batches never collide in
            // Server.Batches.
            return new TScanMetadata
            {
                BatchId = Guid.NewGuid().ToString("N"), TeacherId = "T7", ClassId = "C3", ExamId = "E5", AnswerId = "A1",
                PaperId = "P2", Mode = 2, ScanNum = 3, ScanImages = new List<TScanImage>()
            };
        }

        // IsUpload and UploadState of the image's row.
        private static (long, long) State(TScanImage image)
        {
            using (SqliteConnection db = new SqliteConnection(Database))
            {
                db.Open();
                SqliteCommand select = db.CreateCommand();
                select.CommandText = "SELECT IsUpload, UploadState FROM ScanImage WHERE Id = $id";
                select.Parameters.AddWithValue("$id", image.Id);
                using (SqliteDataReader row = select.ExecuteReader())
                {
                    row.Read();
                    // SQLite integers come back as Int64, which is why the tests compare State
                    // with 1L and 0L.
                    return (row.GetInt64(0), row.GetInt64(1));
                }
            }
        }

        [Fact]
        public void UploadScanImageSendsTheBatchAndGivesTheServiceAnswer()
        {
            TScanMetadata metadata = Batch();
            Image(metadata, "a.jpg", new byte[] { 1, 2, 3 });
            Image(metadata, "b.jpg", new byte[] { 4, 5 });

            string answer = RemotService.UploadScanImage(metadata);

            // The service's text comes back unchanged: the batch id, the count 2, then each name
            // with its byte count, 3 and 2, in the order Image added them.
            Assert.Equal("batch " + metadata.BatchId + " holds 2 images: a.jpg (3 bytes), b.jpg (2 bytes)", answer);
            TScanMetadata held = Server.Batches[metadata.BatchId];
            Assert.Equal(new[] { "T7", "C3", "E5", "A1", "P2" }, new[] { held.TeacherId, held.ClassId, held.ExamId, held.AnswerId, held.PaperId });
            Assert.Equal((2, 3), (held.Mode, held.ScanNum));
            Assert.Equal(new byte[] { 4, 5 }, held.ScanImages[1].FileByteBuffer);
        }

        [Fact]
        public void EndUploadAnswersForTheBatchAndThrowsTheServiceErrorForAnUnknownOne()
        {
            TScanMetadata metadata = Batch();
            Image(metadata, "a.jpg", new byte[] { 1 });
            RemotService.UploadScanImage(metadata);

            Assert.Equal("batch " + metadata.BatchId + " closed: 1 of 4 papers received", RemotService.EndUpload(metadata.BatchId, 4));
            // The first EndUpload closed the batch, so the second finds it unknown, and the
            // service's ThrBizException reaches the caller with its message.
            ThrBizException error = Assert.Throws<ThrBizException>(() => RemotService.EndUpload(metadata.BatchId, 4));
            Assert.Equal("unknown batch " + metadata.BatchId, error.Message);
        }

        [Fact]
        public void UploadScanFileToOssStoresPostsAndMarksEachImageWithALocalFile()
        {
            TScanMetadata metadata = Batch();
            // The class id is non-ASCII, and each record below must hold it unchanged.
            metadata.ClassId = "三年级二班";
            TScanImage first = Image(metadata, metadata.BatchId + "-1.jpg", new byte[] { 1, 2 });
            TScanImage missing = Image(metadata, metadata.BatchId + "-2.jpg", null);
            TScanImage third = Image(metadata, metadata.BatchId + "-3.jpg", new byte[] { 3 });

            List<string> names = RemotService.UploadScanFileToOSS(metadata);

            Assert.Equal(new[] { first.Name, third.Name }, names);
            foreach (TScanImage image in new[] { first, third })
            {
                Assert.False(File.Exists(CommUtils.GetHashRealFile(image.Name, "E5", metadata.BatchId)));
                // For an image named X-1.jpg the object key is /oss/T7/E5/X-1.jpg, built from the
                // teacher id, the exam id and the name, and imageUri is that key on the server's
                // base address.
                string path = "/oss/T7/E5/" + image.Name;
                examinfo record = Server.Records.Single(r => r.Guid == image.Id);
                Assert.Equal("http://127.0.0.1:18091" + path, record.imageUri);
                Assert.Equal((metadata.BatchId, "三年级二班"), (record.Tag, record.Classid));
                Assert.Equal((1L, 0L), State(image));
            }
            Assert.Equal(new byte[] { 1, 2 }, Server.Objects["/oss/T7/E5/" + first.Name]);
            Assert.DoesNotContain(Server.Records, r => r.Guid == missing.Id);
            // The image with no local file is left with IsUpload 0 and UploadState 1, while the
            // stored ones have 1 and 0.
            Assert.Equal((0L, 1L), State(missing));
        }

        [Fact]
        public void UploadScanFileGivesTheRefusedNamesAndMarksThePostedImages()
        {
            TScanMetadata metadata = Batch();
            metadata.ClassId = "三年级二班";
            TScanImage empty = Image(metadata, metadata.BatchId + "-1.jpg", new byte[0]);
            TScanImage posted = Image(metadata, metadata.BatchId + "-2.jpg", new byte[] { 7, 8 });
            TScanImage missing = Image(metadata, metadata.BatchId + "-3.jpg", null);

            List<string> refused = RemotService.UploadScanFile(metadata);

            // Only the zero-byte image is reported as refused; the image with no local file is
            // neither refused nor posted.
            Assert.Equal(new[] { empty.Name }, refused);
            Assert.Equal(new byte[] { 7, 8 }, Server.Files[posted.Name]);
            examinfo record = Server.Records.Single(r => r.Guid == posted.Id);
            Assert.Equal(("E5", "三年级二班"), (record.Examid, record.Classid));
            Assert.Equal((0L, 0L), State(empty));
            Assert.Equal((1L, 0L), State(posted));
            Assert.DoesNotContain(Server.Records, r => r.Guid == missing.Id);
            // Unlike the OSS upload, this path leaves the UploadState of the image with no local
            // file at 0.
            Assert.Equal((0L, 0L), State(missing));
        }

        [Fact]
        public void ProcessorAnswersAnUnknownMethodWithTApplicationException()
        {
            // Reading Server runs the class's static set-up, which creates the BackEnd before the
            // raw request is sent; this test touches no other static field first.
            GC.KeepAlive(Server);
            TTransport transport = new THttpClient(new Uri("http://127.0.0.1:18091/tHomeworkScanServiceServlet"));
            TProtocol protocol = new TBinaryProtocol(transport);
            // The processor does not know deleteBatch; the call's argument struct holds only the
            // field stop.
            protocol.WriteMessageBegin(new TMessage("deleteBatch", TMessageType.Call, 1));
            protocol.WriteStructBegin(new TStruct("deleteBatch_args"));
            protocol.WriteFieldStop();
            protocol.WriteStructEnd();
            protocol.WriteMessageEnd();
            // Flush sends the buffered call as one HTTP request, and the reply is then read
            // through the same protocol.
            transport.Flush();

            Assert.Equal(TMessageType.Exception, protocol.ReadMessageBegin().Type);
            Assert.Equal(TApplicationException.ExceptionType.UnknownMethod, TApplicationException.Read(protocol).Type);
        }

        [Fact]
        public void OperateIniReadsTheKeyOfItsSectionElseGivesTheDefault()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "[OTHER]", "Key=other", "[System]", " key =  value " });

            // Case is ignored in both the section and the key, and the spaces around the key are
            // ignored. The Key under [OTHER] is not taken; the fourth argument, when true, trims
            // the value.
            Assert.Equal("value", OperateINI.ReadString("SYSTEM", "Key", "none", true, file));
            Assert.Equal("  value ", OperateINI.ReadString("SYSTEM", "Key", "none", false, file));
            Assert.Equal("none", OperateINI.ReadString("SYSTEM", "Missing", "none", true, file));
            // A missing key and a missing file both give the default.
            Assert.Equal("none", OperateINI.ReadString("SYSTEM", "Key", "none", true, file + ".missing"));
        }
    }
}
