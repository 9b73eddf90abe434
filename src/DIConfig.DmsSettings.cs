/*
 * Exposes the DMS-specific part of the global configuration as a fresh object. The Configuration
 * getter reads DIConfigInstance.DMSName, picks the matching subclass and copies that kind's
 * settings out of the static instance into a new object of the same subclass. The XmlInclude
 * attributes let XmlSerializer write and read those subclasses wherever a DIConfig is declared, so
 * the stored instance can keep its derived type. The other properties are plain settings that
 * every DMS kind shares, and ConfigList is kept out of the XML.
 */
using DataImporterDAO;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DICommon
{
    /// <summary>
    /// Global settings reached through the static DIConfigInstance. The runtime type of that
    /// instance is expected to match its DMSName; XmlInclude lets DataImporter.config hold that type.
    /// </summary>
    [XmlInclude(typeof(GenericConfig))]
    [XmlInclude(typeof(DocumentumConfig))]
    [XmlInclude(typeof(AlfrescoConfig))]
    [XmlInclude(typeof(KofaxConfig))]
    public partial class DIConfig
    {
        #region DAO Config Till version 2.13
        /// <summary>
        /// Every read builds a new object, so changes made to the returned value never reach
        /// DIConfigInstance, and a setting has to be changed on DIConfigInstance itself. The getter
        /// ignores the instance it is called on and reads only the static one.
        /// </summary>
        public Configurations Configuration
        {
            get
            {
                // The case is chosen by the DMSName stored on the static instance, not by its
                // runtime type, so the two must agree for the direct casts below to succeed.
                switch (DIConfigInstance.DMSName)
                {
                    case Configurations.DMSName.Generic:
                        // The direct cast throws InvalidCastException if DMSName is Generic but
                        // the instance is not a GenericConfig. Only the fields listed here are
                        // copied.
                        return new GenericConfig
                        {
                            CsvDocConfig = ((GenericConfig)DIConfigInstance).CsvDocConfig,

                            DataLoadMode = ((GenericConfig)DIConfigInstance).DataLoadMode,
                            DataLoadType = ((GenericConfig)DIConfigInstance).DataLoadType,
                            ImagesDatasource = ((GenericConfig)DIConfigInstance).ImagesDatasource,
                            FTPTargetDefinition = ((GenericConfig)DIConfigInstance).FTPTargetDefinition,
                            ImportFileErrorBehaviour = ((GenericConfig)DIConfigInstance).ImportFileErrorBehaviour,
                            ImportFileSuccessBehaviour = ((GenericConfig)DIConfigInstance).ImportFileSuccessBehaviour,
                            BSSCaptureFieldPath = ((GenericConfig)DIConfigInstance).BSSCaptureFieldPath,
                            BSSExportDirectoryPath = ((GenericConfig)DIConfigInstance).BSSExportDirectoryPath,
                            BSSIntegrationDirectoryPath = ((GenericConfig)DIConfigInstance).BSSIntegrationDirectoryPath,
                            BSSLogDirectoryPath = ((GenericConfig)DIConfigInstance).BSSLogDirectoryPath,
                            BSSOrigFileFieldPath = ((GenericConfig)DIConfigInstance).BSSOrigFileFieldPath,
                            BSSTemplateName = ((GenericConfig)DIConfigInstance).BSSTemplateName,
                            BSSWriteHeader = ((GenericConfig)DIConfigInstance).BSSWriteHeader,
                            ExtractionDataProcessing = ((GenericConfig)DIConfigInstance).ExtractionDataProcessing,
                            LDAPConfiguration = ((GenericConfig)DIConfigInstance).LDAPConfiguration,
                            GenericTypeFieldPath = ((GenericConfig)DIConfigInstance).GenericTypeFieldPath,
                            GetDateCreatedFromFile = ((GenericConfig)DIConfigInstance).GetDateCreatedFromFile,
                            BSSOutputFormat= ((GenericConfig)DIConfigInstance).BSSOutputFormat
                        };

                    case Configurations.DMSName.Documentum:
                        // A type pattern is used here, so an instance of another type produces an
                        // object that holds the subclass defaults instead of throwing.
                        if (DIConfigInstance is DocumentumConfig dfcConfig)
                            return new DocumentumConfig
                            {
                                ExportMode = dfcConfig.ExportMode,
                                DfcTimeout = dfcConfig.DfcTimeout,
                                UseExtendedDfcDatabaseInfo = dfcConfig.UseExtendedDfcDatabaseInfo
                            };
                        else
                            //Cas pour la migration depuis version 2.13
                            return new DocumentumConfig();

                    // This is a direct cast, as in the Generic case, so a mismatched instance
                    // throws InvalidCastException. Only CIFSShare is carried over.
                    case Configurations.DMSName.Alfresco:
                        return new AlfrescoConfig
                        {
                            CIFSShare = ((AlfrescoConfig)DIConfigInstance).CIFSShare
                        };

                    case Configurations.DMSName.Kofax:
                        // As in the case above, a mismatched instance returns a default object
                        // rather than throwing, and only the listed settings are copied.
                        if (DIConfigInstance is KofaxConfig kofaxConfig)                       
                            return new KofaxConfig()
                            {
                                CreatePageElement = kofaxConfig.CreatePageElement,
                                KfxAppProfileName = kofaxConfig.KfxAppProfileName,
                                KfxBatchClassFieldPath = kofaxConfig.KfxBatchClassFieldPath,
                                KfxPriorityFieldPath = kofaxConfig.KfxPriorityFieldPath,
                                KfxBatchDescriptionFieldPath = kofaxConfig.KfxBatchDescriptionFieldPath,
                                KfxBatchPriority = kofaxConfig.KfxBatchPriority,
                                KfxCreationDateFieldPath = kofaxConfig.KfxCreationDateFieldPath,
                                KfxCreationOperatorFieldPath = kofaxConfig.KfxCreationOperatorFieldPath,
                                DestinationFolder = kofaxConfig.DestinationFolder,
                                UseImport = kofaxConfig.UseImport,
                                CreateSeparator = kofaxConfig.CreateSeparator,
                                KfxSeparatorType = kofaxConfig.KfxSeparatorType,
                                KfxSeparationInterval = kofaxConfig.KfxSeparationInterval,
                                EndOfDocumentName = kofaxConfig.EndOfDocumentName
                            };
                        else                                               
                            return new KofaxConfig();
                    // Any DMSName without a case here ends in this exception. Its message is the
                    // literal text shown; no resource lookup is made.
                    default:
                        throw new ArgumentException("ErrorMsgSettingsNotConformToDMSName");
                }
            }
        }

        #endregion

        public string Version { get; set; }
        /// <summary>
        /// The new modifier hides a DMSName member inherited from the base type, so code that holds
        /// a DIConfig reference, and the XML serializer, use this property.
        /// </summary>
        public new DMSName DMSName { get; set; }

        public int PageSize { get; set; }
        /// <summary>
        /// XmlIgnore keeps the list out of the saved configuration. After deserialization it is the
        /// empty list from the field initializer until code fills it.
        /// </summary>
        [XmlIgnore]
        public List<ICommonConfig> ConfigList = new List<ICommonConfig>();
        public int Threads { get; set; }
        public bool AllDocuments { get; set; }
        public ExportInterval ExportInterval { get; set; }

        public bool SavePassword { get; set; }
        public ImageTransfer ImageTransfer { get; set; }

        public bool GroupByBatch { get; set; }
    }
}
