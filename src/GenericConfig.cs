/*
 * Extends DIConfig with settings for generic file imports, such as shared folders, file naming,
 * CSV layout and BSS paths, stored in the XML file at DIConst.GenericConfigFile. Its Save and Load
 * hide DIConfig's versions: Save only writes the file, and Load only deserializes. They do not
 * apply DIConfig's defaults, validation, reload or service restart, and a call through a DIConfig
 * reference still runs DIConfig's methods.
 */
using DataImporterDAO.DIEnum;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Serialization;

namespace DICommon
{
    public class GenericConfig : DIConfig, ICloneable
    {
        public List<SharedFolder> SharedFolders
        {
            get; set;
        }
        public bool UseSameName
        {
            get; set;
        }
        public string FileXPath { get; set; }
        public string FileXName { get; set; }

        public FileExtension FileExtension { get; set; }
        public bool DeleteImportedFile { get; set; }

        public bool IsCsvWithHeader { get; set; }
        
        public string CsvSeparator { get; set; }

        public string CsvDocConfig { get; set; }
        public string DataLoadMode { get; set; }
        public string DataLoadType { get; set; }
        public string ImagesDatasource { get; set; }
        public string FTPTargetDefinition { get; set; }
        public string ImportFileErrorBehaviour { get; set; }
        public string ImportFileSuccessBehaviour { get; set; }
        public string BSSCaptureFieldPath { get; set; }
        public string BSSExportDirectoryPath { get; set; }
        public string BSSIntegrationDirectoryPath { get; set; }
        public string BSSLogDirectoryPath { get; set; }
        public string BSSOrigFileFieldPath { get; set; }
        public string BSSTemplateName { get; set; }
        public bool BSSWriteHeader { get; set; }
        public string ExtractionDataProcessing { get; set; }
        public string LDAPConfiguration { get; set; }
        public string GenericTypeFieldPath { get; set; }
        public bool GetDateCreatedFromFile { get; set; }
        public string BSSOutputFormat { get; set; }


        public GenericConfig()
        {
            // Starts with an empty list so SharedFolders is usable even before anything is added.
            SharedFolders = new List<SharedFolder>();
        }
        public void Save()
        {
            // Unlike DIConfig.Save, this does not refresh DIConfigInstance or restart the service.
            ObjectXMLSerializer<GenericConfig>.Save(this, DIConst.GenericConfigFile);
        }

        public static GenericConfig Load()
        {
            GenericConfig genericConfig = null;
            try
            {
                // Only deserialization happens here, so zero MaxParallelTasks or Timeout values
                // stay as read, and a MaxVersionsNumber of 0 is not rejected.
                genericConfig = ObjectXMLSerializer<GenericConfig>.Load(DIConst.GenericConfigFile);
            }
            catch (Exception exc)
            {
                MethodBase throwingMethod = new StackTrace(exc).GetFrame(0).GetMethod();
                // The same frame-name test as in FolderToQueueConfig.Load decides between
                // rethrowing the exception and wrapping it as an invalid-configuration error.
                if (new StackTrace().GetFrame(0).GetMethod().Name != throwingMethod.Name)
                {
                    throw;
                }
                else
                {
                    throw new Exception(string.Format(DICommon.Resources.Resource.DataImporter_InvalidConfiguration, DIConst.GenericConfigFile), exc);
                }
            }
            return genericConfig;
        }

        public object Clone()
        {
            // This is a shallow copy, so SharedFolders and the nested config objects are shared
            // with the original.
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// In XML the folder path is the element text, and includeSubFolders is an attribute on the
    /// same element.
    /// </summary>
    public class SharedFolder
    {
        [XmlAttribute("includeSubFolders")]
        public bool IncludeSubFolders { get; set; }
        [XmlText]
        public string Value { get; set; }
        public RemoteFolderParams RemoteFolderSettings { get; set; }
        public bool UseRemoteFolder { get; set; }
    }
}
