/*
 * Holds settings for importing from a document server, with optional network credentials, and
 * saves them to the database under a configuration id rather than to a file. The static checks
 * test paths in order: the server path must exist, and at least one root path must exist beneath
 * it, with remote access opened with credentials first when UseRemoteFolder is set. Import dates
 * may be blank or must parse in one of two fixed formats.
 */
using DICommon.Helper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace DICommon
{
    #region MirovelConfig
    public class MirovelConfig
    {
        #region properties
        public DbConfig DbConfig { get; set; }
        public string ImportFromDate { get; set; }
        public string DocumentsServerPath { get; set; }
        public bool UseRemoteFolder { get; set; }
        public RemoteFolderParams RemoteFolderParams { get; set; }
        /// <summary>
        /// Each list item is written as a RootPath element, and each DocPath item as a DocPath
        /// element.
        /// </summary>
        [XmlArrayItem("RootPath")]
        public List<RootPath> RootPaths { get; set; }
        [XmlArrayItem("DocPath")]
        public List<DocPath> DocPaths { get; set; }
        /// <summary>
        /// Each entry is serialized with the path as element text and the StartWith value as an
        /// attribute.
        /// </summary>
        public class DocPath
        {
            [XmlAttribute("startWith")]
            public string StartWith { get; set; }
            [XmlText]
            public string Value { get; set; }
        }

        
        public string ImportToDate { get; set; }
        #endregion

        public void Save(int configID)
        {
            // Persists through DbAccess keyed by configID, so the row for that id must already
            // exist.
            DbAccess.UpdateSerializedConfiguration(configID, this);
        }
            
        /// <summary>
        /// Mirovel configuration validation
        /// </summary>
        /// <param name="mirovelConfig"></param>
        private static void CheckConfiguration(MirovelConfig mirovelConfig)
        {
            // The else-if chain stops at the first failure, so only one message is ever thrown,
            // even when several checks would fail.
            string message = string.Empty;
            DateTime importDate;                        
            // A blank path reuses the remote-access error message and skips the filesystem checks.
            if (string.IsNullOrWhiteSpace(mirovelConfig.DocumentsServerPath))
            {
                message = string.Format(DICommon.Resources.Resource.DataImporter_RemoteFolderAccessError, mirovelConfig.DocumentsServerPath);
            }            
            else if (CheckDocumentServerPath(mirovelConfig.DocumentsServerPath, mirovelConfig.UseRemoteFolder, mirovelConfig.RemoteFolderParams) == false)
            {
                message = string.Format(DICommon.Resources.Resource.DataImporter_RemoteFolderAccessError, mirovelConfig.DocumentsServerPath);
            }
            else if (CheckRootPaths(mirovelConfig.DocumentsServerPath, mirovelConfig.RootPaths, mirovelConfig.UseRemoteFolder, mirovelConfig.RemoteFolderParams) == false)
            {
                message = string.Format(DICommon.Resources.Resource.DataImporter_ErrorRootPaths, mirovelConfig.DocumentsServerPath);
            }
            else if (!string.IsNullOrWhiteSpace(mirovelConfig.ImportFromDate) && !DateTime.TryParseExact(mirovelConfig.ImportFromDate, DIConst.DateFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out importDate)
                && !DateTime.TryParseExact(mirovelConfig.ImportFromDate, DIConst.DateShortFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out importDate))
            {
                message = DICommon.Resources.Resource.DataImporter_ErrorImportFromDate;
            }
            else if (!string.IsNullOrWhiteSpace(mirovelConfig.ImportToDate) && !DateTime.TryParseExact(mirovelConfig.ImportToDate, DIConst.DateFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out importDate)
            && !DateTime.TryParseExact(mirovelConfig.ImportToDate, DIConst.DateShortFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out importDate))
            {
                message = DICommon.Resources.Resource.DataImporter_ErrorImportToDate;
            }

            if (!string.IsNullOrWhiteSpace(message))
            {
                throw new Exception(message);
            }
        }

        private static bool CheckAllRootPaths(string documentServerPath, List<RootPath> rootPaths)
        {
            bool result = false;
            // An empty list gives false. Blank entries are skipped, and the first existing
            // subfolder ends the search.
            foreach (RootPath rootPath in rootPaths)
            {
                // The path is built by joining with a backslash. For example, "D:\Docs" and
                // "Archive" give "D:\Docs\Archive".
                if(string.IsNullOrWhiteSpace(rootPath.Path) == false && Directory.Exists(documentServerPath + "\\" + rootPath.Path))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        
        public static bool CheckRootPaths(string documentServerPath, List<RootPath> rootPaths, bool useRemoteFolder, RemoteFolderParams remoteFolderParams)
        {
            bool result = false;
            if (useRemoteFolder)
            {
                // The using block disposes the network connection once the checks finish. A failed
                // connection throws rather than returning false.
                using (var networkAccess = new UNCAccessWithCredentials())
                {
                    // RemoteFolderParams must be non-null when useRemoteFolder is true, because
                    // its fields are read here.
                    if (networkAccess.NetUseWithCredentials(documentServerPath, remoteFolderParams.Login, remoteFolderParams.Domain, remoteFolderParams.Password))
                    {
                        result = CheckAllRootPaths(documentServerPath, rootPaths);
                    }
                    else throw new Exception(string.Format(DICommon.Resources.Resource.DataImporter_RemoteFolderAccessError, documentServerPath));
                }
            }
            else
            {
                result = CheckAllRootPaths(documentServerPath, rootPaths);
            }

            return result;
        }

        public static bool CheckDocumentServerPath(string documentServerPath, bool useRemoteFolder, RemoteFolderParams remoteFolderParams)
        {
            bool result = false;
            if (useRemoteFolder)
            {
                // This uses the same connect, check and dispose pattern as CheckRootPaths, but
                // here only the server path itself is tested.
                using (var networkAccess = new UNCAccessWithCredentials())
                {
                    if (networkAccess.NetUseWithCredentials(documentServerPath, remoteFolderParams.Login, remoteFolderParams.Domain, remoteFolderParams.Password))
                    {
                        result = Directory.Exists(documentServerPath);
                    }
                    else throw new Exception(string.Format(DICommon.Resources.Resource.DataImporter_RemoteFolderAccessError, documentServerPath));
                }
            }
            else
            {
                result = Directory.Exists(documentServerPath);
            }
            return result;
        }
    }
    #endregion

    #region paths
    public class RootPath
    {
        [XmlText]
        public string Path { get; set; }
        /// <summary>
        /// Stored as an XML attribute on each RootPath element, alongside the path text.
        /// </summary>
        [XmlAttribute("ImportFromDate")]
        public string ImportFromDate { get; set; }

        /// <summary>
        /// This field and NbDocuments are excluded from serialization, so they only hold values at
        /// runtime.
        /// </summary>
        [XmlIgnore]
        public string ImportToDate { get; set; }
        [XmlIgnore]
        public int NbDocuments { get; set; }
    }
    #endregion
}
