/*
 * Tests the file helpers of Utility and DIUtility against real files written into a folder named
 * "files" that TestEnvironment.NewFolder supplies. The areas covered are mapping CSV save, load
 * and validation, replace-value loading, CSV and JSON conversion to XML, XPath metadata queries,
 * history export, checksums, remote-folder lookup, processed-document cleanup, and copy, move and
 * delete operations. The constructor installs the test settings and takes the folder before each
 * test. NewFile and the mapping CSV both write into that folder. The assertions pin exact outputs,
 * so they also record the edge rules: duplicate ids, short rows, header lines, locked files and
 * null input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DICommon.Helper;
using DICommon.Resources;
using Xunit;

namespace DICommon.Tests
{
    public class FileTests
    {
        /// <summary>
        /// Directory for every file the tests create. It is set in the constructor, and xUnit
        /// builds a new instance for each test.
        /// </summary>
        private readonly string folder;

        public FileTests()
        {
            TestEnvironment.UseSettings();
            folder = TestEnvironment.NewFolder("files");
        }

        /// <summary>
        /// Writes the content with the given encoding, defaulting to UTF-8 without a byte order
        /// mark so the file holds only the content's bytes, and returns the full path.
        /// </summary>
        private string NewFile(string name, string content, Encoding encoding = null)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content, encoding ?? new UTF8Encoding(false));
            return path;
        }

        /// <summary>
        /// Flattens parsed rows into one string so a whole file compares in one assertion: fields
        /// are joined by ';' and rows by '|', e.g. {["1","a"],["2","b"]} gives "1;a|2;b".
        /// </summary>
        private static string Rows(IEnumerable<string[]> lines)
        {
            return string.Join("|", lines.Select(l => string.Join(";", l)));
        }

        [Fact]
        public void MappingCsv_IsSavedLoadedAndValidated()
        {
            // Saving to folder + "/" with id 12 produces "12.csv" in that folder, the file read
            // back on the next line.
            Utility.SaveCsvFile(folder + "/", 12, new List<string> { "1;a", "2;b", "2;B", "3;c;x", "3;C;y", "4" }, DIConst.CSV_MAPPING_METADATA_HEADER);

            List<string[]> lines = Utility.LoadCsvFile(Path.Combine(folder, "12.csv"));
            // The header is written first. A row whose first field repeats an earlier one is
            // dropped and the first occurrence wins, so "2;B" and "3;C;y" disappear. The
            // single-field row "4" is still saved.
            Assert.Equal("IdMetadataPortal;IdMetadataDms|1;a|2;b|3;c;x|4", Rows(lines));
            // The same list instance comes back, so the header is removed in place; the second
            // call then finds no header and leaves the rows unchanged.
            Assert.Same(lines, Utility.RemoveFirstLineIfHeader(DIConst.CSV_MAPPING_METADATA_HEADER, lines));
            Assert.Equal("1;a|2;b|3;c;x|4", Rows(Utility.RemoveFirstLineIfHeader(DIConst.CSV_MAPPING_METADATA_HEADER, lines)));
            // Rows with two or three fields are valid ids and the single-field row is not; the
            // next line shows a whitespace-only field also fails.
            Assert.Equal(new[] { true, true, true, false }, lines.Select(Utility.IsValidArrayOfIds));
            Assert.False(Utility.IsValidArrayOfIds(new[] { " ", "a" }));

            // Three fields stay, others are cut to two; a row with one field is left out.
            Assert.Equal("1;a;x|2;b|4;d", Rows(Utility.ValidateCsvFileContaining(new List<string[]> { new[] { "1", "a", "x" }, new[] { "2", "b", "c", "d" }, new[] { "3" }, new[] { "4", "d" } })));
            // The missing relative path is reported through the InvalidConfiguration message, with
            // the leading ..\ resolved to DIConst.BaseFolder.
            Assert.Equal(string.Format(Resource.DataImporter_InvalidConfiguration, Path.Combine(DIConst.BaseFolder, "missing.csv")),
                Assert.ThrowsAny<Exception>(() => Utility.LoadCsvFile(@"..\missing.csv")).Message);
        }

        [Fact]
        public void LoadReplaceValues_ReadsPairsAfterTheHeader()
        {
            // The replace-value file lives at a fixed settings path whose directory may not exist
            // yet.
            Directory.CreateDirectory(Path.GetDirectoryName(DIConst.CSV_METADATA_REPLACE_VALUE_PATH));
            File.WriteAllText(DIConst.CSV_METADATA_REPLACE_VALUE_PATH, "Value;ReplaceValue\nN/A;\nyes;Y\nalone\n");

            // The header line is skipped, "N/A;" maps to an empty replacement, and "alone", which
            // has no separator, is ignored.
            Assert.Equal(new[] { Tuple.Create("N/A", string.Empty), Tuple.Create("yes", "Y") }, Utility.LoadReplaceValues());
            File.Delete(DIConst.CSV_METADATA_REPLACE_VALUE_PATH);
            // Once the file is deleted, an empty result comes back instead of an exception.
            Assert.Empty(Utility.LoadReplaceValues());
        }

        [Fact]
        public void MetadataFiles_AreConvertedToXml()
        {
            // The header mixes a leading digit, a space, a non-ASCII sign and too few names, so
            // the element naming rules below are exercised.
            string csv = NewFile("meta.csv", "1Date;Total €;Name\n2026-01-01;10;bill;extra\n2026-01-02;20;note\n");
            XmlDocument xml = DIUtility.ConvertCsvtoXml(csv, ';', true, false);
            // Each data row becomes one Node under Root; the header row does not.
            Assert.Equal(2, xml.SelectNodes("/Root/Node").Count);
            // A leading digit gets an underscore prefix ("_1Date"), each of the space and €
            // becomes an underscore ("Total__"), and a field past the last header name is named
            // column_4 after its position.
            Assert.Equal("2026-01-01|10|extra", string.Join("|", new[] { "_1Date", "Total__", "column_4" }.Select(n => xml.SelectSingleNode("/Root/Node[1]/" + n).InnerText)));
            // With the flags swapped, the header line is read as data, columns are named column_1
            // onward, and only one Node is produced.
            XmlDocument firstLine = DIUtility.ConvertCsvtoXml(csv, ';', false, true);
            Assert.Equal("1Date", Assert.Single(firstLine.SelectNodes("/Root/Node").Cast<XmlNode>()).SelectSingleNode("column_1").InnerText);

            XmlDocument json = DIUtility.ConvertJsontoXml(NewFile("meta.json", "{\"invoice\": {\"id\": \"7\"}, \"total\": 10}"));
            // JSON object nesting maps to nested elements under Root.
            Assert.Equal("7", json.SelectSingleNode("/Root/invoice/id").InnerText);

            // A quoted field keeps its separator, so one line gives two values rather than three;
            // null input gives no rows.
            Assert.Equal(new[] { "a", "b;c" }, DIUtility.ExtractValuesFromCSV("a;\"b;c\"", ';').Single());
            Assert.Empty(DIUtility.ExtractValuesFromCSV(null, ';'));
            // Well-formed XML is valid, an unclosed element is not, and a null path returns false
            // rather than throwing.
            Assert.True(DIUtility.IsValidXMLFile(NewFile("ok.xml", "<r/>")));
            Assert.False(DIUtility.IsValidXMLFile(NewFile("broken.xml", "<r>")));
            Assert.False(DIUtility.IsValidXMLFile(null));
        }

        [Fact]
        public void XPathHelpers_QueryAndValidateMetadata()
        {
            var xml = new XmlDocument();
            xml.LoadXml("<r><a><id>7</id><name>bill</name><t k=\"v\"/></a></r>");
            var identifier = new Node { Path = "/r/a/id", Query = "/r/a[id='7']", Text = "7" };

            // The identifier's Query replaces the path part the two nodes share ("/r/a"), and the
            // rest follows after "//".
            Assert.Equal("/r/a[id='7']//name", Utility.QueryMetadataValue(identifier, new Node { Path = "/r/a/name", Text = "bill" }));
            // When the path ends with the node's own text ("/v"), that step is dropped, leaving
            // the attribute "t/@k".
            Assert.Equal("/r/a[id='7']//t/@k", Utility.QueryMetadataValue(identifier, new Node { Path = "/r/a/t/@k/v", Text = "v" }));
            // Without a Query on the identifier, the metadata path is returned unchanged; a null
            // metadata node gives an empty string.
            Assert.Equal("/r/a/id", Utility.QueryMetadataValue(new Node { Path = "/r/a/id" }, new Node { Path = "/r/a/id", Text = "7" }));
            Assert.Equal(string.Empty, Utility.QueryMetadataValue(identifier, null));

            var name = new Node { Text = "bill" };
            // Validation succeeds when the XPath selects a text or attribute node equal to Text.
            // An element path without text(), a malformed XPath and an empty XPath all return
            // false without throwing.
            Assert.True(Utility.Validate(name, "/r/a/name/text()", xml));
            Assert.True(Utility.Validate(new Node { Text = "v" }, "/r/a/t/@k", xml));
            Assert.False(Utility.Validate(name, "/r/a/name", xml));
            Assert.False(Utility.Validate(name, "/r/[", xml));
            Assert.False(Utility.Validate(name, string.Empty, xml));

            // The common start is cut at whole steps: the paths share the characters "/a/b", but
            // "b" is not a complete step in all three, so the result is "/a".
            Assert.Equal("/a", Utility.GetCommonStartingXPath(new[] { "/a/bd/e", "/a/bc", "/a/b" }));
            Assert.Equal("/r", Utility.GetCommonStartingXPath(new[] { "/r/a/x", "/r/b/yy", "/r/a/zzz" }));
        }

        [Fact]
        public void HistoryRows_ExportToCsvWithTheirStatusName()
        {
            // The ';' inside Name does not survive export: the row shows "/in/bill.pdf", so the
            // separator is removed from values.
            var row = new DocumentHistoryLight(new DocumentHistory { Id = 5, IdSource = "src-5", IdPortal = "55", Name = "/in/bi;ll.pdf", ImportDate = "2026-01-01" })
            {
                ImportStatus = ((int)DIConstants.ImportStatus.ERROR).ToString()
            };

            // The first call, with true, writes the header and a row. The second, with false,
            // appends a row without a header, so the file ends up with one header and two rows,
            // every field double-quoted.
            DIUtility.ExportListToCsv(new[] { row }, folder + "/", "history.csv", true);
            DIUtility.ExportListToCsv(new[] { row }, folder + "/", "history.csv", false);

            Assert.Equal(new[]
            {
                "\"Id\";\"IdSource\";\"IdPortal\";\"Name\";\"ImportStatus\";\"ImportStatusName\";\"ImportDate\"",
                "\"5\";\"src-5\";\"55\";\"/in/bill.pdf\";\"3\";\"Error\";\"2026-01-01\"",
                "\"5\";\"src-5\";\"55\";\"/in/bill.pdf\";\"3\";\"Error\";\"2026-01-01\""
            }, File.ReadAllLines(Path.Combine(folder, "history.csv")));
        }

        [Theory]
        [InlineData(DIConstants.ImportStatus.IN_PROGRESS, "In Progress")]
        [InlineData(DIConstants.ImportStatus.SUCCESS, "Success")]
        [InlineData(DIConstants.ImportStatus.ERROR, "Error")]
        [InlineData(DIConstants.ImportStatus.WAITING_FOR_REEXTRACTION, "Waiting For ReExtraction")]
        [InlineData(DIConstants.ImportStatus.WAITING_FOR_IMPORT, "Waiting For Import")]
        [InlineData((DIConstants.ImportStatus)DIEnum.DocumentStatusEnum.Undefined, "")]
        public void HistoryRows_NameEachDocumentStatus(DIConstants.ImportStatus status, string name)
        {
            // ImportStatus is held as the enum's number in text; ImportStatusName turns it into
            // the display name, and the Undefined status gives an empty name.
            var row = new DocumentHistoryLight(new DocumentHistory()) { ImportStatus = ((int)status).ToString() };
            Assert.Equal(name, row.ImportStatusName);
        }

        [Fact]
        public void DocumentFiles_ChecksumContentAndRemoteSettings()
        {
            string file = NewFile("doc.txt", "abc");
            // A local file (remote flag false) is hashed directly; the result is compared with a
            // fixed 64-character lowercase hex digest.
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", DIUtility.CalculateChecksum(false, file, null));
            // A missing file gives the FileNotFoundError text followed by a space and the path.
            Assert.Equal(Resource.DataImporter_FileNotFoundError + " " + file + ".missing", Assert.ThrowsAny<Exception>(() => DIUtility.CalculateChecksum(false, file + ".missing", null)).Message);
            // A remote file is reached through the Windows network API, absent here.
            Assert.Equal(string.Format(Resource.DataImporter_RemoteFolderAccessError, folder), Assert.ThrowsAny<Exception>(() => DIUtility.CalculateChecksum(true, file, new RemoteFolderParams())).Message);

            // A UTF-16 file comes back as UTF-8 bytes with no byte order mark: "é" is exactly the
            // two bytes C3 A9.
            Assert.Equal(new byte[] { 0xC3, 0xA9 }, DIUtility.FileDataToByte(NewFile("utf16.txt", "é", Encoding.Unicode)));

            var shares = new List<SharedFolder>
            {
                new SharedFolder { Value = "/share", UseRemoteFolder = true, RemoteFolderSettings = new RemoteFolderParams { Login = "parent" } },
                new SharedFolder { Value = "/share/sub", UseRemoteFolder = true, RemoteFolderSettings = new RemoteFolderParams { Login = "child", Domain = "D", Password = "P" } },
                new SharedFolder { Value = "/share/sub/local", UseRemoteFolder = false }
            };
            // The deepest folder marked remote that contains the path wins. "/share/sub/local" is
            // closer but not remote, so the settings of "/share/sub" are returned, not those of
            // "/share".
            RemoteFolderParams found = DIUtility.GetRemoteFolderParamsForGenericConf(shares, "/share/sub/local/doc.pdf");
            Assert.Equal(new[] { "child", "D", "P" }, new[] { found.Login, found.Domain, found.Password });
            // A path outside every shared folder, or a null folder list, gives null.
            Assert.Null(DIUtility.GetRemoteFolderParamsForGenericConf(shares, "/other/doc.pdf"));
            Assert.Null(DIUtility.GetRemoteFolderParamsForGenericConf(null, "/share/doc.pdf"));
        }

        [Fact]
        public void DeleteProcessedDocuments_KeepsFilesForTheConfiguredDays()
        {
            // The processed folder is a fixed path from DIConst, so it is created before the file
            // is put there.
            Directory.CreateDirectory(DIConst.ImportToQueueProcessedFolder);
            string processed = Path.Combine(DIConst.ImportToQueueProcessedFolder, "done.pdf");
            File.WriteAllText(processed, "done");

            // With the installed number of days to keep, a file written just now stays.
            DIUtility.DeleteProcessedDocuments();
            Assert.True(File.Exists(processed));
            // This changes the shared settings instance; with -1 days, even a file written moments
            // ago is old enough to be deleted.
            DIConfig.DIConfigInstance.NbDaysKeepDocs = -1;
            DIUtility.DeleteProcessedDocuments();
            Assert.False(File.Exists(processed));
        }

        [Fact]
        public void FileOperations_CopyMoveCheckClearAndDelete()
        {
            string source = NewFile("a.txt", "a");
            string sub = Path.Combine(folder, "sub");
            string copy = Path.Combine(sub, "b.txt");
            // CopyFile creates the missing "sub" directory and, on the second call, overwrites the
            // existing copy.
            Utility.CopyFile(source, copy);
            File.WriteAllText(source, "a2");
            Utility.CopyFile(source, copy);
            Assert.Equal("a2", File.ReadAllText(copy));

            // A move onto an existing file returns false and leaves the source in place; a move to
            // a new path creates the "moved" directory.
            Assert.False(Utility.MoveFile(source, copy));
            string moved = Path.Combine(folder, "moved", "c.txt");
            Assert.True(Utility.MoveFile(source, moved));
            Assert.False(File.Exists(source));

            // While another handle holds the file open, even with shared read, IsFileValid returns
            // false; once the handle is released it returns true, and a missing file gives false.
            using (File.Open(copy, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.False(Utility.IsFileValid(copy));
            }
            Assert.True(Utility.IsFileValid(copy));
            Assert.False(Utility.IsFileValid(copy + ".missing"));

            // DeleteFolder with false leaves a folder that still holds files; it removes the
            // folder only after ClearFolder has emptied it.
            Utility.DeleteFolder(sub, false);
            Assert.True(Directory.Exists(sub));
            Utility.ClearFolder(sub);
            Utility.DeleteFolder(sub, false);
            Assert.False(Directory.Exists(sub));
            Utility.DeleteFile(moved);
            Assert.False(File.Exists(moved));

            // Both the '/' and the NUL character are replaced with the given text; null input
            // gives an empty string.
            Assert.Equal("a_b_c", Utility.ReplaceInvalidFileNameChars("a/b\0c", "_"));
            Assert.Equal(string.Empty, Utility.ReplaceInvalidFileNameChars(null, "_"));
        }
    }
}
