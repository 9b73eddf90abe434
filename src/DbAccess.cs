/*
 * Reads and writes the importer's MySQL schema, dataimporter, and builds MySQL or SQL Server
 * connection strings from a DbConfig. Setup calls test for the schema, run the creation script,
 * add metadata_setting and convert tables to utf8, and they depend on running in that order.
 * Import runs store configurations, imports, filing categories and metadata with their
 * source-to-portal mappings, then documents, versions, metadata values, errors and comments, and
 * update statuses as work goes on. The history screen reads them back page by page with text
 * filters. Connections come from the caller, from the shared Utility.MySqlConnectionInstance, or
 * are opened and closed by the method itself from DIConfig.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using DataImporterDAO;
using DataImporterDAO.DIEnum;
using DataImporterDAO.Utility;
using DICommon.Helper;
using DICommon.Resources;
using MySql.Data.MySqlClient;


namespace DICommon
{
    /// <summary>
    /// Holds no state besides its SQL text fields, none of which are reassigned here. Each method
    /// therefore depends only on its arguments, the connection it uses and the database contents.
    /// Statements are kept as fields and run through MySqlCommand with named parameters, except the
    /// history filters and a few enum values, which are spliced into the text.
    /// </summary>
    public static class DbAccess
    {
        #region Constante

        /// <summary>
        /// Looks the schema up in INFORMATION_SCHEMA rather than through a database-scoped
        /// connection, so it works on a connection opened without a default database. Any returned
        /// row means the schema exists.
        /// </summary>
        private static string isDatabaseExists = @"SELECT SCHEMA_NAME FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = 'dataimporter'";

        /// <summary>
        /// This is a relative path. File.ReadAllText resolves it against the process's current
        /// working directory when it runs, not against the executable's folder. The whole file is
        /// then sent as one multi-statement command.
        /// </summary>
        private static string databaseCreationScript = @"..\DBScript\DIDBCreationScript.sql";

        /// <summary>
        /// IF NOT EXISTS lets this run on every start without error. Meta_Id is both the primary
        /// key and a foreign key to metadata, so each metadata row has at most one settings row,
        /// and the metadata table must already exist. Table names carry the schema because the
        /// connection used has no default database.
        /// </summary>
        private static string createTableMetadataSettings = @"CREATE TABLE IF NOT EXISTS dataimporter.metadata_setting (
                                      Meta_Id int(11) NOT NULL AUTO_INCREMENT,
                                      Meta_DateFormat varchar(200) DEFAULT NULL,
                                      Meta_DecimalSeparator varchar(200) DEFAULT NULL,
                                      Meta_GroupNumeric varchar(200) DEFAULT NULL,
                                      PRIMARY KEY (Meta_Id),
                                      FOREIGN KEY (Meta_Id) REFERENCES dataimporter.metadata(Meta_Id)
                                    );";

        /// <summary>
        /// Sends eleven ALTER statements as one command. metadata_setting is among them, so
        /// CreateTableMetadataSettings must have run first or that statement fails. MySQL commits
        /// each ALTER TABLE on its own, so a failure part way leaves the earlier tables converted.
        /// </summary>
        private static string changeCharsetTables = @"ALTER TABLE dataimporter.configuration CONVERT TO CHARACTER SET utf8;
                ALTER TABLE dataimporter.document CONVERT TO CHARACTER SET utf8;
                ALTER TABLE dataimporter.document_comment CONVERT TO CHARACTER SET utf8;
                ALTER TABLE dataimporter.document_errormessage CONVERT TO CHARACTER SET utf8;
                ALTER TABLE dataimporter.document_metadata CONVERT TO CHARACTER SET utf8;
                ALTER TABLE dataimporter.filingcategory CONVERT TO CHARACTER SET utf8;
                ALTER TABLE dataimporter.import CONVERT TO CHARACTER SET utf8;
                ALTER TABLE dataimporter.mapping_filingcategory CONVERT TO CHARACTER SET utf8;
                ALTER TABLE dataimporter.mapping_metadata CONVERT TO CHARACTER SET utf8;
                ALTER TABLE dataimporter.metadata CONVERT TO CHARACTER SET utf8;
                ALTER TABLE dataimporter.metadata_setting CONVERT TO CHARACTER SET utf8;";

        private static string insertFilingCategory = @"INSERT INTO FilingCategory (FC_IdDMS, Import_Imp_Id)
                                                                          VALUES (@FC_IdDMS, @Import_Imp_Id);
                                                      SELECT LAST_INSERT_ID()"
        ;
        /// <summary>
        /// Links a source filing category row to a portal filing category row. Both columns hold
        /// FC_Id values from filingcategory, not DMS identifiers.
        /// </summary>
        private static string insertMappingFilingCategory = @"INSERT INTO Mapping_FilingCategory (FilingCategory_FC_IdSource, FilingCategory_FC_IdPortal)
                                                                                           VALUES (@FilingCategory_FC_IdSource, @FilingCategory_FC_IdPortal)";

        /// <summary>
        /// Like insertFilingCategory, this returns the new Meta_Id through LAST_INSERT_ID().
        /// MetadataType_Metat_Id and Meta_IsMandatory receive NULL when the caller passes no value.
        /// </summary>
        private static string insertMetadata = @"INSERT INTO Metadata (Meta_IdDMS, FilingCategory_FC_Id,  Meta_IsMandatory, Meta_XPath, Import_Imp_Id, MetadataType_Metat_Id)
                                                              VALUES (@Meta_IdDMS, @FilingCategory_FC_Id,  @Meta_IsMandatory, @Meta_XPath, @Import_Imp_Id, @MetadataType_Metat_Id);
                                                SELECT LAST_INSERT_ID()";

        /// <summary>
        /// Allows one row per metadata. A second insert for the same Meta_Id violates the primary
        /// key declared in createTableMetadataSettings.
        /// </summary>
        private static string insertMetadataSettings = @"insert into metadata_setting (Meta_Id, Meta_DateFormat, Meta_DecimalSeparator, Meta_GroupNumeric)
                                                              VALUES (@Meta_Id, @Meta_DateFormat,  @Meta_DecimalSeparator, @Meta_GroupNumeric);";

        /// <summary>
        /// Both columns hold Meta_Id values: the source-side metadata row and the portal-side
        /// metadata row it is mapped to.
        /// </summary>
        private static string insertMappingMetadata = @"INSERT INTO Mapping_Metadata (Metadata_Meta_IdSource, Metadata_Meta_IdPortal)
                                                                             VALUES (@Metadata_Meta_IdSource, @Metadata_Meta_IdPortal)";

        /// <summary>
        /// Err_Date comes from the caller as formatted local time, not from the server clock.
        /// </summary>
        private static string insertDocumentErrorMessage = @"INSERT INTO Document_ErrorMessage (Document_Doc_Id, Err_Message, Err_Date)
                                                                                       VALUES (@Document_Doc_Id, @Err_Message, @Err_Date)";

        /// <summary>
        /// When the insert collides with an existing primary or unique key, MySQL updates
        /// Meta_StringValue of that row instead of failing. Re-importing a document's metadata
        /// therefore refreshes its values instead of raising a duplicate-key error.
        /// </summary>
        private static string insertDocumentMetadatas = @"INSERT INTO document_metadata(Document_Doc_Id, Metadata_Meta_Id, Meta_StringValue)
                                                                               VALUES (@Document_Doc_Id, @Metadata_Meta_Id, @Meta_StringValue)
                                                         ON DUPLICATE KEY UPDATE Meta_StringValue = @Meta_StringValue";
        /// <summary>
        /// The parameter names differ from the column names, and InsertDocument binds them one to
        /// one. LAST_INSERT_ID() returns the new Doc_Id. Document_Doc_IdParent stays NULL for a
        /// root document and holds the root's Doc_Id for a version row; the delete, count and
        /// history queries all depend on this distinction.
        /// </summary>
        private static string insertDocument = @"insert into document (Document_Doc_IdParent, Doc_IdSource, Doc_Path, Doc_Name, Doc_Extension, Doc_VersionNumber, Doc_CreationDate, Doc_ModificationDate, FilingCategory_FC_IdSource, Doc_ImportStatusId, Doc_ImportDate, Import_Imp_Id)
                                                              VALUES (@idParent, @idSource, @path ,@name, @extension, @versionNumber, @creationDate, @modificationDate, @fcIdSource, @importStatus, @importDate, @Import_Imp_Id);
                                                SELECT LAST_INSERT_ID()";

        /// <summary>
        /// Unlike most statements, this one is fully schema-qualified, so it works whatever default
        /// database the shared connection has. The new Config_Id is read back from the command's
        /// LastInsertedId rather than from a SELECT.
        /// </summary>
        private static string insertConfiguration = @"INSERT INTO `dataimporter`.`configuration`
                                                        (`Config_Name`,`Config_Type`,`Config_SerializedConfig`,Config_FileData)
           VALUES (@ConfigName, @ConfigType, @SerializedConfig, @FileData)";

        /// <summary>
        /// Config_Type is not in the SET list, so a configuration keeps the type it was inserted
        /// with.
        /// </summary>
        private static string updateConfiguration = @"Update configuration set Config_Name = @ConfigName,Config_SerializedConfig = @SerializedConfig, Config_FileData = @FileData WHERE Config_Id = @ConfigId";

        /// <summary>
        /// Imp_Status is not written here. The import's status is set later through the update
        /// statements.
        /// </summary>
        private static string insertImport = @"INSERT INTO `dataimporter`.`import`
           (`Imp_Name`,`Imp_StartDate`,`Imp_EndDate`,`Configuration_Config_Id`)
           VALUES
           (@ImportName, @ImportStartDate, @ImportEndDate, @ConfigId )";

        /// <summary>
        /// Comments are appended per document. selectDocumentComments reads them back ordered by
        /// Comment_Id.
        /// </summary>
        private static string insertComment = @"INSERT INTO document_comment (Document_Doc_Id,Comment) VALUES (@idDoc,@Comment)";

        /// <summary>
        /// FC_IdDMS is upper-cased in the result, so callers receive DMS ids in upper case however
        /// they were stored.
        /// </summary>
        private static string selectFilingCategoriesByImportID = @"SELECT FC_Id, UPPER(FC_IdDMS) as FC_IdDMS FROM FilingCategory where Import_Imp_Id=@Import_Imp_Id";

        /// <summary>
        /// The inner join keeps only filing categories of the import that appear on the source side
        /// of a mapping.
        /// </summary>
        private static string selectSourceFilingCategoryIdByImportID = @"SELECT filingcategory.FC_Id FROM filingcategory inner join mapping_filingcategory on filingcategory.FC_Id = mapping_filingcategory.FilingCategory_FC_IdSource where filingcategory.Import_Imp_Id= @Import_Imp_Id";

        /// <summary>
        /// The left outer join keeps metadata that have no settings row. Their setting columns come
        /// back NULL, and the readers turn them into empty strings through Convert.ToString.
        /// </summary>
        private static string selectMetadatasByImportID = @"SELECT metadata.Meta_Id, metadata.Meta_IdDMS, metadata.FilingCategory_FC_Id, metadata.Meta_XPath, metadata.MetadataType_Metat_Id, setting.Meta_DateFormat, setting.Meta_DecimalSeparator, setting.Meta_GroupNumeric
                                                        FROM Metadata left outer join metadata_setting setting on metadata.meta_id = setting.meta_id
                                                        where Import_Imp_Id=@Import_Imp_Id";

        /// <summary>
        /// Matches the source id within one import only, so the same source document in two imports
        /// exists as two separate rows.
        /// </summary>
        private static string selectSourceDocumentByIdSource = @"
                                        SELECT Doc_Id
                                            , Doc_IdSource
                                            ,Doc_IdPortal
                                            ,Doc_ModificationDate
                                            ,Doc_ImportStatusId
                                        FROM Document
                                        WHERE Doc_IdSource=@IdSource AND Import_Imp_Id=@Import_Imp_Id";

        /// <summary>
        /// Ends without any trailing text so that filter clauses, each starting with ' AND ', can
        /// be appended to it directly.
        /// </summary>
        private static string selectCountDocuments = @"SELECT COUNT(*) as Items
                                                           FROM Document WHERE Import_Imp_Id=@Import_Imp_Id";

        /// <summary>
        /// Counts the document itself plus every row whose parent it is, so a root with two
        /// versions gives 3.
        /// </summary>
        private static string selectNbVersions = @"select count(*) as nbversions from dataimporter.document dv where dv.document_doc_idparent = @docid or dv.doc_id = @docid";

        /// <summary>
        /// Counts only root documents (NULL parent) that have the given status.
        /// </summary>
        private static string selectCountDocumentsToImport = @"SELECT COUNT(*) as Items
                                                           FROM Document
                                                           WHERE Document_Doc_IdParent IS NULL AND Doc_ImportStatusId = @status AND Import_Imp_Id=@Import_Imp_Id";

        /// <summary>
        /// FIND_IN_SET lets one string parameter such as '12,15,40' carry a list of parent ids, and
        /// rows with a NULL parent never match. Results are sorted by version number across all
        /// parents together, not grouped per parent.
        /// </summary>
        private static string selectDocumentVersions = @"SELECT Doc_Id, Document_Doc_IdParent, Doc_IdSource, Doc_Extension, Doc_VersionNumber, Doc_Name, Doc_Path, Doc_Description , Doc_IdPortal
                                                      FROM Document
                                                      WHERE FIND_IN_SET(Document_Doc_IdParent, @parentId) > 0 AND Import_Imp_Id=@Import_Imp_Id
                                                      ORDER BY Doc_VersionNumber";

        /// <summary>
        /// Comments come back in ascending Comment_Id order.
        /// </summary>
        private static string selectDocumentComments = @"SELECT comment
                                                      FROM document_comment
                                                      WHERE Document_Doc_Id=@Id_Document
                                                      ORDER BY Comment_Id ASC";

        /// <summary>
        /// For each listed document, returns the portal-side metadata row id taken from the mapping
        /// (not the source Meta_Id) together with the stored value. Values whose metadata has no
        /// mapping row are dropped by the inner join.
        /// </summary>
        private static string selectDocumentMetadatas = @"SELECT DM.document_doc_id, MM.Metadata_Meta_IdPortal, DM.Meta_StringValue
                                                           FROM Document_metadata DM INNER JOIN Metadata M ON M.Meta_Id = DM.Metadata_Meta_Id
                                                                INNER JOIN mapping_metadata MM ON MM.Metadata_Meta_IdSource = DM.Metadata_Meta_Id
                                                          WHERE FIND_IN_SET(document_doc_id, @docId) > 0";

        /// <summary>
        /// Given a metadata row id, returns that row's DMS identifier. FillMetadataPortalId applies
        /// it to the portal-side ids returned above.
        /// </summary>
        private static string selectPortalIdMetadata = @"SELECT Meta_IdDMS from METADATA WHERE Meta_Id  = @idMetadata";

        /// <summary>
        /// Not limited to one import: it lists the statuses present across every document in the
        /// table.
        /// </summary>
        private static string selectDistinctStatus = @"SELECT DISTINCT Doc_ImportStatusId FROM Document";

        /// <summary>
        /// Takes MAX over the versions of one root. With no versions it still yields one row,
        /// holding NULL.
        /// </summary>
        private static string selectMaxVersionNumber = @"SELECT MAX(Doc_VersionNumber) as maxNumber FROM dataimporter.document where Document_Doc_IdParent = @Document_Doc_Id;";

        /// <summary>
        /// This is an implicit inner join on the portal side. It filters by the import of the
        /// portal filing category and returns that category's DMS id with both FC_Id values.
        /// </summary>
        private static string selectMapping_filingcategory = @"SELECT  FilingCategory_FC_IdPortal, FC_IdDMS, FilingCategory_FC_IdSource FROM mapping_filingcategory ,filingcategory where FilingCategory_FC_IdPortal=FC_Id and Import_Imp_Id=@Import_Imp_Id";

        /// <summary>
        /// SELECT * supplies every column GetConfigurations reads by name, including
        /// Config_FileData.
        /// </summary>
        private static string selectAllConfigurations = "SELECT * from configuration order by config_name";

        /// <summary>
        /// SELECT * lets GetConfigurationById read Config_FileData as well, which the query by
        /// import id does not select.
        /// </summary>
        private static string selectConfigurationById = "SELECT * from configuration where Config_Id = @ConfigID";

        /// <summary>
        /// Config_FileData is not selected, so configurations read through this query carry no file
        /// data.
        /// </summary>
        private static string selectConfigurationForImportID = "SELECT configuration.Config_Id, configuration.Config_Name, configuration.Config_Type, configuration.Config_SerializedConfig from configuration inner join import ON import.Configuration_Config_Id= configuration.Config_Id and import.Imp_Id=@ImportID";

        /// <summary>
        /// 'imp_startdate is null desc' puts imports that have not started first, then lists the
        /// rest with the newest start date first.
        /// </summary>
        private static string selectImportsOfConfiguration = "SELECT * from import where Configuration_Config_Id = @ConfigID order by imp_startdate is null desc, imp_startdate desc";

        private static string selectImports = "SELECT configuration_config_id, Imp_Id, Imp_Status, Imp_StartDate FROM import";

        /// <summary>
        /// Used only as an existence test: any returned row counts as a match.
        /// </summary>
        private static string selectConfigurationIdByName = @"SELECT Config_Id FROM Configuration WHERE Config_Name = @Config_Name";

        /// <summary>
        /// Returns ids only. GetImportByStatus collects them without loading the imports.
        /// </summary>
        private static string selectImportByStatus = @"SELECT Imp_Id FROM import where Imp_Status = @ImpStatus";

        /// <summary>
        /// SELECT * lets GetImportById read the name, both dates and the status by column name.
        /// </summary>
        private static string selectImportById = @"SELECT * FROM import where Imp_Id = @ImportID";

        private static string selectImportStatus = @"SELECT Imp_Status FROM import where  Imp_Id= @ImportID";

        /// <summary>
        /// Restricts the result to the newest import of the configuration, taken as the highest
        /// Imp_Id, and to metadata with a non-empty XPath. The settings join is outer, so metadata
        /// without settings still appear.
        /// </summary>
        private static string selectMetadatasConfiguration = @"SELECT metadata.Meta_Id, Meta_IdDMS, Meta_XPath, metadata.metadatatype_metat_id, setting.Meta_DateFormat, setting.Meta_DecimalSeparator, setting.Meta_GroupNumeric
                                                            FROM metadata inner join import on metadata.Import_Imp_Id = import.Imp_Id
                                                                          inner join configuration on configuration.Config_Id = import.Configuration_Config_Id
                                                                          left outer join metadata_setting setting on metadata.meta_id = setting.meta_id
                                                            where import.Configuration_Config_Id = @idConfig and Meta_XPath != ''
                                                            and Import_Imp_Id = (select Max(import.Imp_Id)from import where import.Configuration_Config_Id = @idConfig)
                                                            order by meta_id";

        /// <summary>
        /// Joins mapping_filingcategory on its portal column. It returns the portal filing
        /// category's DMS id and the id of the configuration's newest import, and the caller reads
        /// only the first row.
        /// </summary>
        private static string selectFCIdPortal_ImportId = "SELECT fc_IdDMS,Imp_Id  from FilingCategory inner join mapping_filingcategory on FilingCategory_FC_IdPortal = FC_Id inner join import I on  I.Imp_Id = FilingCategory.Import_Imp_Id where I.Configuration_Config_Id = @idConfig and Import_Imp_Id = (select Max(import.Imp_Id)from import where import.Configuration_Config_Id = @idConfig)";

        /// <summary>
        /// MAX returns exactly one row, and that row holds NULL when the configuration has no
        /// import.
        /// </summary>
        private static string selectImportId = "select Max(import.Imp_Id) AS Imp_Id from import where import.Configuration_Config_Id = @idConfig";

        /// <summary>
        /// Resolves a source metadata id through mapping_metadata to the portal metadata's DMS id.
        /// If one source id had several mapping rows, the scalar subquery would return more than
        /// one row and MySQL would raise an error.
        /// </summary>
        private static string selectIdMetadataPortal = "SELECT Meta_IdDMS from metadata where Meta_ID = (select Metadata_Meta_IdPortal from mapping_metadata where Metadata_Meta_IdSource = @idMetadataSource)";

        /// <summary>
        /// Scoped by both document and import, so a docId belonging to another import updates
        /// nothing.
        /// </summary>
        private static string updateDocumentIdPortal = @"UPDATE Document
                                                               SET Doc_IdPortal =@docIdPortal, Doc_ImportStatusId =@docImportStatusId, Doc_ImportDate= @docImportDate
                                                             WHERE Doc_Id = @docId
                                                               AND Import_Imp_Id = @Import_Imp_Id";
        /// <summary>
        /// Changes only the status and leaves Doc_ImportDate as it was. UpdateDocument uses it for
        /// the in-progress and null cases.
        /// </summary>
        private static string updateDocumentStatus = @"UPDATE Document
                                                             SET Doc_ImportStatusId = @docImportStatusId
                                                           WHERE Doc_Id = @docId
                                                             AND Import_Imp_Id = @Import_Imp_Id";

        /// <summary>
        /// Same as updateDocumentStatus but also stamps the import date. UpdateDocument chooses
        /// between the two.
        /// </summary>
        private static string updateDocumentStatusAndDate = @"UPDATE Document
                                                                    SET Doc_ImportStatusId = @docImportStatusId, Doc_ImportDate = @docImportDate
                                                                  WHERE Doc_Id = @docId
                                                                    AND Import_Imp_Id = @Import_Imp_Id";

        /// <summary>
        /// Unlike the other document updates, this one is not scoped by import.
        /// </summary>
        private static string updateDocumentModificationDate = @"UPDATE Document
                                                                       SET Doc_ModificationDate = @docModificationDate
                                                                     WHERE Doc_Id = @docId";

        /// <summary>
        /// Touches only root documents of the import. UpdateStatusOfDocuments appends the
        /// old-status condition as text, because a NULL status needs IS NULL rather than an
        /// equality test.
        /// </summary>
        private static string updateDocumentsStatus = @"UPDATE Document
                                                              SET Doc_ImportStatusId = @NewStatusId
                                                            WHERE Document_Doc_IdParent IS NULL
                                                              AND Import_Imp_Id = @Import_Imp_Id";

        /// <summary>
        /// Replaces the whole stored blob. UpdateSerializedConfiguration fills it with
        /// XML-serialized bytes.
        /// </summary>
        private static string updateSerializedConfig = @"UPDATE Configuration SET Config_SerializedConfig = @serializedConfig
                                                      WHERE Config_Id = @configID";

        private static string updateImportStatus = @"UPDATE Import SET Imp_Status = @ImportStatus
                                                      WHERE Imp_Id = @ImportID";

        /// <summary>
        /// Only the end date changes; UpdateImportEndDate binds NULL to clear it.
        /// </summary>
        private static string updateImportEndDate = @"UPDATE Import SET Imp_EndDate = @EndDate
                                                      WHERE Imp_Id = @ImportID";

        private static string updateImportName = @"UPDATE Import SET Imp_Name = @ImportName
                                                      WHERE Imp_Id = @ImportID";

        /// <summary>
        /// This statement and the next let UpdateImportDatesAndStatus leave Imp_StartDate untouched
        /// when no start date is given.
        /// </summary>
        private static string updateImportDatesAndStatus = @"UPDATE Import SET Imp_StartDate = @StartDate ,Imp_EndDate = @EndDate,Imp_Status = @ImportStatus
                                                         WHERE Imp_Id = @ImportID";

        private static string updateImportEndDateAndStatus = @"UPDATE Import SET Imp_EndDate = @EndDate,Imp_Status = @ImportStatus
                                                         WHERE Imp_Id = @ImportID";

        /// <summary>
        /// Clears all error rows of one document. Error rows are kept per document, not per import.
        /// </summary>
        private static string deleteErrorsForOneDocument = @"
                                DELETE FROM document_errormessage
                                      WHERE document_doc_id = @doc_id";

        /// <summary>
        /// Deletes everything belonging to the configuration in dependency order: per-document rows
        /// (errors, metadata values, comments), then version documents, root documents, metadata
        /// mappings, settings and metadata, filing category mappings and categories, imports, and
        /// finally the configuration row. Versions go first because 'Document_Doc_IdParent != '''
        /// is not true for NULL parents, which leaves the roots for the next statement. Everything
        /// runs as one command with no explicit transaction.
        /// </summary>
        private static string removeConfiguration = @"
                                DELETE FROM document_errormessage
                                      WHERE document_doc_id IN (SELECT doc_id FROM document
                                                                 WHERE Import_Imp_Id IN (SELECT imp_id FROM import
                                                                                           WHERE configuration_config_id = @config_id));
                                DELETE FROM document_metadata
                                      WHERE document_doc_id IN (SELECT doc_id FROM document
                                                                 WHERE Import_Imp_Id IN (SELECT imp_id FROM import
                                                                                           WHERE configuration_config_id = @config_id));
                                DELETE FROM document_comment
                                      WHERE document_doc_id IN (SELECT doc_id FROM document
                                                                 WHERE Import_Imp_Id IN (SELECT imp_id FROM import
                                                                                           WHERE configuration_config_id = @config_id));
                            DELETE FROM document
                                      WHERE import_imp_id IN (SELECT imp_id FROM import
                                                                WHERE configuration_config_id = @config_id) and Document_Doc_IdParent != '';

                            DELETE FROM document
                                      WHERE import_imp_id IN (SELECT imp_id FROM import
                                                                WHERE configuration_config_id = @config_id) and Document_Doc_IdParent is NULL;

                                DELETE FROM mapping_metadata
                                      WHERE metadata_meta_idsource IN (SELECT meta_id FROM metadata
                                                                        WHERE Import_Imp_Id IN (SELECT imp_id FROM import
                                                                                                  WHERE configuration_config_id = @config_id));
                                DELETE FROM mapping_metadata
                                      WHERE metadata_meta_idportal IN (SELECT meta_id FROM metadata
                                                                        WHERE Import_Imp_Id IN (SELECT imp_id FROM import
                                                                                                  WHERE configuration_config_id = @config_id));

                                DELETE FROM metadata_setting where meta_id in
                                    (select meta_id from metadata WHERE Import_Imp_Id IN (SELECT imp_id FROM import WHERE configuration_config_id = @config_id));

                                DELETE FROM metadata
                                      WHERE Import_Imp_Id IN (SELECT imp_id FROM import
                                                                WHERE configuration_config_id = @config_id);

                                DELETE FROM mapping_filingcategory
                                      WHERE filingcategory_fc_idsource IN (SELECT fc_id FROM filingcategory
                                                                            WHERE Import_Imp_Id IN (SELECT imp_id FROM import
                                                                                                      WHERE configuration_config_id = @config_id));
                                DELETE FROM mapping_filingcategory
                                      WHERE filingcategory_fc_idportal IN (SELECT fc_id FROM filingcategory
                                                                            WHERE Import_Imp_Id IN (SELECT imp_id FROM import
                                                                                                      WHERE configuration_config_id = @config_id));
                                DELETE FROM filingcategory
                                      WHERE Import_Imp_Id IN (SELECT imp_id FROM import
                                                                WHERE configuration_config_id = @config_id);

                                DELETE FROM import
                                      WHERE configuration_config_id = @config_id;

                                DELETE FROM configuration
                                      WHERE config_id = @config_id;";

        /// <summary>
        /// Same cascade as removeConfiguration, limited to one import and keeping the
        /// configuration. Here metadata_setting rows are removed before the mapping rows, and both
        /// still go before the metadata they reference.
        /// </summary>
        private static string deleteImport = @"
                                            DELETE FROM document_errormessage
                                                  WHERE document_doc_id IN (SELECT doc_id FROM document WHERE Import_Imp_Id = @importId);

                                            DELETE FROM document_metadata
                                                  WHERE document_doc_id IN (SELECT doc_id FROM document WHERE Import_Imp_Id = @importId);

                                            DELETE FROM document_comment
                                                  WHERE document_doc_id IN (SELECT doc_id FROM document WHERE Import_Imp_Id = @importId);

                                            DELETE FROM document
                                                      WHERE import_imp_id = @importId and Document_Doc_IdParent != '';

                                            DELETE FROM document
                                                      WHERE import_imp_id = @importId and Document_Doc_IdParent is NULL;

                                            DELETE FROM metadata_setting WHERE meta_id IN (SELECT meta_id FROM metadata WHERE Import_Imp_Id = @importId);
                                            DELETE FROM mapping_metadata WHERE metadata_meta_idsource IN (SELECT meta_id FROM metadata WHERE Import_Imp_Id  = @importId);
                                            DELETE FROM mapping_metadata WHERE metadata_meta_idportal IN (SELECT meta_id FROM metadata WHERE Import_Imp_Id = @importId);
                                            DELETE FROM metadata WHERE Import_Imp_Id = @importId;
                                            DELETE FROM mapping_filingcategory WHERE filingcategory_fc_idsource IN (SELECT fc_id FROM filingcategory WHERE Import_Imp_Id  = @importId);
                                            DELETE FROM mapping_filingcategory WHERE filingcategory_fc_idportal IN (SELECT fc_id FROM filingcategory WHERE Import_Imp_Id = @importId);
                                            DELETE FROM filingcategory WHERE Import_Imp_Id = @importId;
                                            DELETE FROM import WHERE Imp_Id = @importId; ";
        //clauses for initial history query
        private static string wordWhere = " WHERE ";
        /// <summary>
        /// Join words for CreateQuery: the first clause follows wordWhere, and each later one
        /// follows wordAnd.
        /// </summary>
        private static string wordAnd = " AND ";

        private static string idParentNull = " AND document_doc_idparent is null ";
        /// <summary>
        /// Matches the document with that id and every version pointing to it, so the history can
        /// show a root together with its versions.
        /// </summary>
        private static string idParentLike = @" AND (document_doc_idparent = '{0}' or doc_id = '{0}') ";
        /// <summary>
        /// Exact match on the internal Doc_Id, compared as quoted text.
        /// </summary>
        private static string idInternEquals = @" AND Doc_Id = '{0}' ";
        /// <summary>
        /// Substring match anywhere in the source id. For example, '42' also finds '1420'.
        /// </summary>
        private static string idDMSSourceLike = @" AND Doc_IdSource LIKE '%{0}%' ";
        /// <summary>
        /// Exact match on the portal id.
        /// </summary>
        private static string idPortalEquals = @" AND Doc_IdPortal = '{0}' ";
        /// <summary>
        /// Searches the concatenation of path, name and extension, so a filter may span the
        /// boundary between folder and file name.
        /// </summary>
        private static string docNameLike = @" AND CONCAT(Doc_Path, Doc_Name, doc_extension) LIKE '%{0}%' ";
        /// <summary>
        /// Matches documents that have at least one error message containing the text.
        /// </summary>
        private static string errorMessageLike = @" AND Doc_Id IN (SELECT Document_Doc_Id FROM document_errormessage WHERE Err_Message LIKE '%{0}%') ";
        /// <summary>
        /// Compares the import date rendered as yyyy-mm-dd using LIKE. A value without wildcards
        /// makes this an exact day match.
        /// </summary>
        private static string importDateLike = @" AND DATE_FORMAT(Doc_ImportDate, '%Y-%m-%d') LIKE '{0}' ";
        /// <summary>
        /// Used by UpdateStatusOfDocuments, not by the history filters. A NULL status needs IS
        /// NULL, and the non-null case below inlines the integer status directly.
        /// </summary>
        private static string importStatusNull = @" AND Doc_ImportStatusId is NULL";
        private static string importStatusNotNull = @" AND Doc_ImportStatusId = {0}";
        #endregion

        /// <summary>
        /// Create a connectionString from a DbConfig
        /// </summary>
        /// <param name="dbConfig">DbConfig to create a connectionString</param>
        /// <param name="addDatabaseInConnectionString">True if connectionstring must contains the Database name. False if only serveur is mentionned.</param>
        /// <returns>The connectionString</returns>
        private static string GetConnectionString(DbConfig dbConfig, bool addDatabaseInConnectionString = true, int? nbSecondsTimeout = null)
        {
            // The empty string is the result when building fails or when DataBaseType is neither
            // SqlServer nor MySql. The error is only logged, and the caller receives a connection
            // built from that empty string.
            string connectionString = string.Empty;

            try
            {
                DatabaseType dbType = dbConfig.DataBaseType;
                if (dbType == DatabaseType.SqlServer)
                {
                    string serverName = dbConfig.ServerName;
                    // Appends the port in SQL Server's 'server,port' form: ServerName 'db01' with
                    // Port 1433 gives 'db01,1433'. A name that already contains a comma is taken
                    // to carry its own port. A null or non-positive port adds nothing.
                    if (dbConfig.Port != null && dbConfig.Port > 0 && !dbConfig.ServerName.Contains(","))
                    {
                        serverName = string.Format("{0},{1}", dbConfig.ServerName, dbConfig.Port);
                    }
                    // With UseCredentials, the stored user name and password go in as given.
                    // Otherwise Windows integrated security (SSPI) is used and no credentials are
                    // sent. addDatabaseInConnectionString is not consulted on this branch.
                    connectionString = dbConfig.UseCredentials ?
                        string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};", serverName, dbConfig.Database, dbConfig.UserName, dbConfig.Password) :
                        string.Format("Server= {0}; Database= {1};Integrated Security = SSPI;", serverName, dbConfig.Database);

                    // The SQL Server timeout is added only when one is passed; otherwise the
                    // provider's default applies.
                    if (nbSecondsTimeout.HasValue)
                    {
                        connectionString += string.Format("Connection Timeout={0};", nbSecondsTimeout);
                    }
                }
                else if (dbType == DatabaseType.MySql)
                {
                    // The fixed utf8 charset keeps the connection's encoding in line with the
                    // tables that ChangeCharsetTables converts.
                    string mySqlConnectionString = "Server={0};Database={1};port={2};UID={3};password={4};Connection Timeout={5};Charset=utf8;";
                    // The stored password is encrypted. It is decrypted on every call, and only
                    // the plain value goes into the connection string.
                    string password = Encryption.Decrypt(dbConfig.Password, "ENCRYPTION_KEY_PLACEHOLDER");

                    // The server-only form drops Database and Charset so that setup code can
                    // connect before the dataimporter schema exists. string.Format ignores the
                    // unused {1} argument.
                    if (!addDatabaseInConnectionString)
                    {
                        mySqlConnectionString = "Server={0};port={2};UID={3};password={4};Connection Timeout={5}";
                    }

                    // The timeout falls back to DbConfig.CommandTimeout when no explicit value is
                    // passed. For example, DoesDatabaseExist passes 2, which gives 'Connection
                    // Timeout=2'.
                    connectionString = string.Format(mySqlConnectionString, dbConfig.ServerName, dbConfig.Database, dbConfig.Port, dbConfig.UserName, password, nbSecondsTimeout ?? dbConfig.CommandTimeout);
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting connection string", typeof(DbAccess), ex);
            }
            return connectionString;
        }

        #region CONNEXION

        /// <summary>
        /// Method that returns a MySql connection depending on the MySqlConfig in the config file
        /// </summary>
        /// <returns>MySqlConnection</returns>
        public static MySqlConnection MySqlConnection(DbConfig dbConfig, bool addDatabaseInConnectionString = true, int? nbSecondsTimeout = null)
        {
            // The connection is returned unopened. The caller owns opening, closing and disposing
            // it.
            return new MySqlConnection(GetConnectionString(dbConfig, addDatabaseInConnectionString, nbSecondsTimeout));
        }

        /// <summary>
        /// Method that returns a SqlServer connection depending on the SqlConfig in the config file
        /// </summary>
        /// <returns>SqlConnection</returns>
        public static SqlConnection SqlConnection(DbConfig dbConfig, int? nbSecondsTimeout = null)
        {
            // Always includes the database, since the SQL Server branch of GetConnectionString
            // ignores addDatabaseInConnectionString.
            return new SqlConnection(GetConnectionString(dbConfig, nbSecondsTimeout: nbSecondsTimeout));
        }

        /// <summary>
        /// Open a connection
        /// </summary>
        /// <param name="connection">The DbConnection to open</param>
        public static void OpenConnection(System.Data.Common.DbConnection connection)
        {
            try
            {
                // Skips a connection that is already open, so the same instance can be passed
                // repeatedly. On failure the underlying error is logged and replaced by a resource
                // message, so callers see only that text.
                if (connection.State != ConnectionState.Open)
                {
                    LogManager.Debug("Open Connection ", typeof(DbAccess));
                    connection.Open();
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("Error OpenConnection", typeof(DbAccess), ex);
                throw new Exception(Resource.DataImporter_DbAccess_ErrorDbConnection);
            }
        }

        /// <summary>
        /// Close a connection
        /// </summary>
        /// <param name="connection">The DbConnection to close</param>
        public static void CloseConnection(System.Data.Common.DbConnection connection)
        {
            try
            {
                // Accepts null and swallows close errors so it can sit in finally blocks, where
                // the connection is still null if creating it failed.
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    LogManager.Debug("Close Connection ", typeof(DbAccess));
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("Error closing conenction", typeof(DbAccess), ex);
            }
        }

        #endregion Connection

        /// <summary>
        /// Controls if a database exists.
        /// </summary>
        /// <param name="dbConfig">The dbconfig</param>
        /// <returns>True if database exists else false.
        /// If throwException is false the return value will be false when an exception occurs</returns>
        public static bool DoesDatabaseExist(DbConfig dbConfig, bool throwException = true)
        {
            bool doesDatabaseExist = false;
            // Connects without a default database, because the schema being tested may not exist.
            // The 2-second timeout makes an unreachable server fail fast.
            using (MySqlConnection connection = MySqlConnection(dbConfig, addDatabaseInConnectionString: false, nbSecondsTimeout: 2))
            {
                try
                {
                    connection.Open();

                    using (MySqlCommand command = new MySqlCommand(isDatabaseExists, connection))
                    {
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            // True when the INFORMATION_SCHEMA query returned any row.
                            doesDatabaseExist = reader.Read();
                        }
                    }
                }
                catch (Exception)
                {
                    // With throwException false, any failure, including an unreachable server, is
                    // reported as false, the same as a missing schema.
                    if (throwException)
                    {
                        throw;
                    }
                }
                finally
                {
                    // Redundant with the using block's dispose, but it closes the connection
                    // before the return value is handed back.
                    connection.Close();
                }
            }

            return doesDatabaseExist;
        }

        /// <summary>
        /// Executes the script for creating the database (if not exists) and the tables
        /// </summary>
        /// <param name="dbConfig">Database configuration</param>
        public static void CreateDatabaseAndTables(DbConfig dbConfig)
        {
            // Uses the default throwException of true, so an unreachable server throws here before
            // the creation connection is attempted.
            bool dbExists = DoesDatabaseExist(dbConfig);

            // A server-only connection, so the creation script must create the schema and name it
            // in its statements.
            using (MySqlConnection connection = MySqlConnection(dbConfig, addDatabaseInConnectionString: false))
            {
                try
                {
                    connection.Open();

                    // An existing schema is left untouched: the script is not run again to add
                    // tables that are absent.
                    if (dbExists == false)
                    {
                        using (MySqlCommand command = new MySqlCommand())
                        {
                            // The whole script is one command text, so it must be valid as a
                            // multi-statement batch. A missing file makes File.ReadAllText throw,
                            // and the exception reaches the caller after the connection is closed.
                            command.CommandText = File.ReadAllText(databaseCreationScript);
                            command.Connection = connection;
                            command.CommandType = CommandType.Text;
                            command.ExecuteNonQuery();
                        }
                    }

                }
                catch (Exception)
                {
                    // Rethrown unchanged; the finally block closes the connection first.
                    throw;
                }
                finally
                {
                    connection.Close();
                }
            }

        }

        /// <summary>
        /// Runs only when the schema exists and does nothing otherwise, so it must follow
        /// CreateDatabaseAndTables at setup. Because the DDL uses IF NOT EXISTS, repeated calls
        /// leave an existing table alone. Errors are rethrown after the connection closes.
        /// </summary>
        public static void CreateTableMetadataSettings(DbConfig dbConfig)
        {
            bool dbExists = DoesDatabaseExist(dbConfig);

            if (dbExists == true)
            {
                using (MySqlConnection connection = MySqlConnection(dbConfig, addDatabaseInConnectionString: false))
                {
                    try
                    {
                        connection.Open();

                        using (MySqlCommand command = new MySqlCommand())
                        {
                            command.CommandText = createTableMetadataSettings;
                            command.Connection = connection;
                            command.CommandType = CommandType.Text;
                            command.ExecuteNonQuery();
                        }

                        // Logged after every successful run, including runs where the table
                        // already existed.
                        LogManager.Info("Table metadata_setting created", typeof(DbAccess));
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same existence guard and server-only connection as CreateTableMetadataSettings.
        /// It must run after that method, because metadata_setting is among the converted tables.
        /// Errors are rethrown after the connection closes.
        /// </summary>
        public static void ChangeCharsetTables(DbConfig dbConfig)
        {
            bool dbExists = DoesDatabaseExist(dbConfig);

            if (dbExists == true)
            {
                using (MySqlConnection connection = MySqlConnection(dbConfig, addDatabaseInConnectionString: false))
                {
                    try
                    {
                        connection.Open();

                        using (MySqlCommand command = new MySqlCommand())
                        {
                            command.CommandText = changeCharsetTables;
                            command.Connection = connection;
                            command.CommandType = CommandType.Text;
                            command.ExecuteNonQuery();
                        }

                        LogManager.Info("Charset changed to UTF8", typeof(DbAccess));
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Method that inserts a filing category
        /// </summary>
        /// <param name="idDMS">ID of the filing category in the source DMS</param>
        /// <param name="importID">ID of the imp</param>
        /// <returns></returns>
        public static int InsertFilingCategory(string idDMS, int importID, MySqlConnection mySqlConnection)
        {
            // On success, returns the new FC_Id. Failures are logged and rethrown, so the starting
            // value of -1 is not returned on any path that completes.
            int id = -1;
            try
            {
                LogManager.Debug("Start of insertion filing category with ID DMS " + idDMS, typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.CommandText = insertFilingCategory;
                    // The caller supplies an open connection whose default database is
                    // dataimporter, and keeps ownership of it. This method and the other inserts
                    // below neither open nor close it.
                    command.Connection = mySqlConnection;

                    command.CommandType = CommandType.Text;
                    command.Parameters.Add(new MySqlParameter("@FC_IdDMS", MySqlDbType.Text) { Value = idDMS });
                    command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                    // ExecuteScalar returns the value of the trailing SELECT LAST_INSERT_ID(),
                    // which is the new FC_Id. A null result throws inside the try and is logged
                    // and rethrown.
                    id = int.Parse(command.ExecuteScalar().ToString());
                }
                LogManager.Debug("End of insertion filing category with ID DMS " + idDMS, typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error inserting filing category with ID " + idDMS, typeof(DbAccess), ex);
                throw;
            }

            return id;
        }

        /// <summary>
        /// Method that inserts a MappingFilingCategory
        /// </summary>
        /// <param name="idFilingCategory">Filing cateorgy's id from the source DMS</param>
        /// <param name="idPortal">Filing cateogry's id in the portal</param>
        public static void InsertMappingFilingCategory(int idFilingCategory, int idPortal, MySqlConnection mySqlConnection)
        {
            // Errors are logged and swallowed: the caller continues and gets no sign that the
            // mapping row is absent.
            try
            {
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.CommandText = insertMappingFilingCategory;
                    command.Connection = mySqlConnection;

                    command.CommandType = CommandType.Text;

                    command.Parameters.Add(new MySqlParameter("@FilingCategory_FC_IdSource", MySqlDbType.Int32) { Value = idFilingCategory });
                    command.Parameters.Add(new MySqlParameter("@FilingCategory_FC_IdPortal", MySqlDbType.Int32) { Value = idPortal });
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogManager.Error(
                    string.Format("An error occured while inserting mapping filing category : id source={0}, id portal={1}",
                    idFilingCategory, idPortal),
                    typeof(DbAccess), ex);
            }
        }

        /// <summary>
        /// Method that inserts a metadata
        /// </summary>
        /// <param name="idDMS">ID of the metadata on the source DMS</param>
        /// <param name="idFilingCategory">ID of the filing the metadata belongs to on the source DMS"</param>
        /// <param name="isMandatory">True if the metadata is mandatory, false otherwise</param>
        /// <param name="metadataXPath">XPath of the metadata in the template and data xml</param>
        /// <param name="type">Type of the metadata</param>
        /// <param name="importID">ID of the import</param>
        /// <returns></returns>
        public static int InsertMetadata(string idDMS, string idFilingCategory, bool? isMandatory, string metadataXPath, int importID,
            MySqlConnection mySqlConnection, MetadataTypeEnum? type = null)
        {
            // Returns the new Meta_Id from LAST_INSERT_ID(). Any failure, including a non-numeric
            // idFilingCategory rejected by int.Parse, is wrapped in a new Exception that names
            // both ids and keeps the cause as its inner exception.
            int id = -1;
            try
            {
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.CommandText = insertMetadata;
                    command.Connection = mySqlConnection;
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add(new MySqlParameter("@Meta_IdDMS", MySqlDbType.Text) { Value = idDMS });
                    command.Parameters.Add(new MySqlParameter("@FilingCategory_FC_Id", MySqlDbType.Int32) { Value = int.Parse(idFilingCategory) });
                    command.Parameters.Add(new MySqlParameter("@Meta_IsMandatory", MySqlDbType.Bit) { Value = isMandatory });
                    command.Parameters.Add(new MySqlParameter("@Meta_XPath", MySqlDbType.String) { Value = metadataXPath });
                    command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                    // type is bound as its enum value, or left unset when the caller omits it.
                    command.Parameters.Add(new MySqlParameter("@MetadataType_Metat_Id", MySqlDbType.Int32) { Value = type });
                    id = int.Parse(command.ExecuteScalar().ToString());
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error inserting metadata (ID DMS={0}, ID filing category ={1})",
                    idDMS, idFilingCategory), ex);
            }

            return id;
        }

        /// <summary>
        /// Method that inserts the settings of a metadata
        /// </summary>
        /// <param name="idMetadata">id of the metadata</param>
        public static void InsertMetadataSettings(int idMetadata, string dateFormat, string decimalSeparator, string groupNumeric, MySqlConnection mySqlConnection)
        {
            // Must follow InsertMetadata, since Meta_Id references an existing metadata row.
            // ExecuteScalar's result is ignored, and any failure is wrapped with the metadata id.
            try
            {
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.CommandText = insertMetadataSettings;
                    command.Connection = mySqlConnection;
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add(new MySqlParameter("@Meta_Id", MySqlDbType.Int32) { Value = idMetadata });
                    command.Parameters.Add(new MySqlParameter("@Meta_DateFormat", MySqlDbType.Text) { Value = dateFormat });
                    command.Parameters.Add(new MySqlParameter("@Meta_DecimalSeparator", MySqlDbType.Text) { Value = decimalSeparator });
                    command.Parameters.Add(new MySqlParameter("@Meta_GroupNumeric", MySqlDbType.Text) { Value = groupNumeric });
                    command.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error inserting metadata settings (ID metadata={0})", idMetadata), ex);
            }
        }

        /// <summary>
        /// Method that inserts a mapping metadata
        /// </summary>
        /// <param name="idPortal">the metadata's id in the portal</param>
        /// <param name="idSource">the metadata's id in the source DMS</param>
        public static void InsertMappingMetadata(int idPortal, int idSource, MySqlConnection mySqlConnection)
        {
            // The parameters arrive in (portal, source) order while the SQL lists source first;
            // binding by name keeps them matched. Errors are logged and swallowed.
            try
            {
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.CommandText = insertMappingMetadata;
                    command.Connection = mySqlConnection;
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add(new MySqlParameter("@Metadata_Meta_IdSource", MySqlDbType.Int32) { Value = idSource });
                    command.Parameters.Add(new MySqlParameter("@Metadata_Meta_IdPortal", MySqlDbType.Int32) { Value = idPortal });
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogManager.Error(string.Format("Error inserting mapping metadata (idPortal {0}, idSource {1})", idPortal, idSource), typeof(DbAccess), ex);
            }
        }

        /// <summary>
        /// Insert an error message for a given document
        /// </summary>
        /// <param name="documentId">Id of the document in error</param>
        /// <param name="errorMessage">Message of the error</param>
        public static void InsertErrorMessage(int documentId, string errorMessage, MySqlConnection mySqlConnection)
        {
            try
            {
                // Err_Date is stamped with local machine time formatted by DIConst.DateFormat.
                // Failures are only logged, so a database error raised while recording an error
                // does not reach the caller.
                LogManager.Debug("Start InsertErrorMessage for document with idDocument " + documentId, typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand(insertDocumentErrorMessage, mySqlConnection))
                {
                    command.Parameters.Add(new MySqlParameter("@Document_Doc_Id", MySqlDbType.Int32) { Value = documentId });
                    command.Parameters.Add(new MySqlParameter("@Err_Message", MySqlDbType.Text) { Value = errorMessage });
                    command.Parameters.Add(new MySqlParameter("@Err_Date", MySqlDbType.DateTime) { Value = System.DateTime.Now.ToString(DIConst.DateFormat) });
                    command.ExecuteNonQuery();
                }
                LogManager.Debug("End InsertErrorMessage for document with idDocument " + documentId, typeof(DbAccess));
            }
            catch (Exception Ex)
            {
                LogManager.Error("Error inserting error message for document with idDocument " + documentId, typeof(DbAccess), Ex);
            }
        }

        /// <summary>
        /// Method that inserts a document in the database
        /// </summary>
        /// <param name="document">Document to insert</param>
        /// <param name="importID">Id of the import the document belongs to</param>
        /// <returns>the id of the document inserted</returns>
        public static int InsertDocument(Document document, int importID, MySqlConnection mySqlConnection)
        {
            // id stays -1 if ExecuteScalar yields null or a non-integer value. Other failures are
            // wrapped with the source id and rethrown.
            int id = -1;
            try
            {
                LogManager.Debug(string.Format("Start InsertDocument with the idSource {0}", document.IdSource), typeof(DbAccess));

                using (MySqlCommand command = new MySqlCommand(insertDocument, mySqlConnection))
                {
                    // A null ParentId makes a root document; a value marks this row as a version
                    // of that root.
                    command.Parameters.Add(new MySqlParameter("@idParent", MySqlDbType.Int32) { Value = document.ParentId });
                    command.Parameters.Add(new MySqlParameter("@idSource", MySqlDbType.Text) { Value = document.IdSource });
                    command.Parameters.Add(new MySqlParameter("@path", MySqlDbType.Text) { Value = document.Path });
                    command.Parameters.Add(new MySqlParameter("@name", MySqlDbType.Text) { Value = document.Name });
                    command.Parameters.Add(new MySqlParameter("@extension", MySqlDbType.Text) { Value = document.Extension });
                    command.Parameters.Add(new MySqlParameter("@versionNumber", MySqlDbType.Int32) { Value = document.Version });
                    command.Parameters.Add(new MySqlParameter("@creationDate", MySqlDbType.DateTime) { Value = document.CreationDate });
                    command.Parameters.Add(new MySqlParameter("@modificationDate", MySqlDbType.DateTime) { Value = document.ModificationDate });
                    command.Parameters.Add(new MySqlParameter("@fcIdSource", MySqlDbType.Int32) { Value = document.IdFilingCategory });
                    command.Parameters.Add(new MySqlParameter("@importStatus", MySqlDbType.Int32) { Value = document.ImportStatus });
                    command.Parameters.Add(new MySqlParameter("@importDate", MySqlDbType.DateTime) { Value = document.ImportDate });
                    command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });

                    object result = command.ExecuteScalar();
                    if (result != null)
                    {
                        int.TryParse(result.ToString(), out id);
                    }
                }
                LogManager.Debug(string.Format("End InsertDocument with the idSource {0} => DOC_ID: {1}", document.IdSource, id), typeof(DbAccess));
            }
            catch (Exception ex)
            {
                // document may be null here, because its first use, the Debug call, is inside the
                // try. In that case the message carries an empty source id.
                string docSourceID = document == null ? string.Empty : document.IdSource;
                throw new Exception("Error inserting document with the idSource" + docSourceID, ex);
            }

            return id;
        }

        /// <summary>
        /// Method that inserts a document's metadata in the database
        /// </summary>
        /// <param name="doc">Document that has the metadata whose value is to insert</param>
        /// <param name="metadataId">Id of the metadata whose value is to insert</param>
        /// <param name="metadataValue">Value of the metadata to insert</param>
        public static void InsertDocumentMetadatas(Document doc, int metadataId, string metadataValue, MySqlConnection mySqlConnection)
        {
            // Not wrapped in a try: database errors reach the caller unlogged.
            LogManager.Debug(string.Format("Start InsertDocumentMetadatas for document with idSource {0}", doc.IdSource), typeof(DbAccess));
            using (MySqlCommand command = new MySqlCommand())
            {
                command.CommandText = insertDocumentMetadatas;
                command.Connection = mySqlConnection;
                command.CommandType = CommandType.Text;
                // Values are stored against the root document: a version writes to its ParentId.
                // All versions of a document therefore share one set of metadata rows, and through
                // the upsert the last value written wins.
                command.Parameters.Add(new MySqlParameter("@Document_Doc_Id", MySqlDbType.Int32) { Value = doc.ParentId ?? doc.Id });
                command.Parameters.Add(new MySqlParameter("@Metadata_Meta_Id", MySqlDbType.Int32) { Value = metadataId });
                command.Parameters.Add(new MySqlParameter("@Meta_StringValue", MySqlDbType.Text) { Value = metadataValue });
                command.ExecuteNonQuery();
            }
            LogManager.Debug(string.Format("End InsertDocumentMetadatas for document with idSource {0}", doc.IdSource), typeof(DbAccess));
        }

        /// <summary>
        /// Insert a configuration
        /// </summary>
        /// <param name="configuration">The configuration to insert</param>
        public static void InsertConfiguration(Configuration configuration)
        {
            // Relies on the shared Utility connection being open and set to the schema. On
            // success, the generated Config_Id is copied back into configuration.ConfigID, so the
            // object can be passed straight to InsertImport.
            LogManager.Debug(string.Format("Start Insert Configuration {0}", configuration.ConfigName), typeof(DbAccess));

            using (MySqlCommand command = new MySqlCommand())
            {
                command.CommandText = insertConfiguration;
                command.Connection = Utility.MySqlConnectionInstance;
                command.CommandType = CommandType.Text;
                command.Parameters.Add(new MySqlParameter("@ConfigName", MySqlDbType.String) { Value = configuration.ConfigName });
                command.Parameters.Add(new MySqlParameter("@ConfigType", MySqlDbType.Int32) { Value = configuration.ConfigType });
                command.Parameters.Add(new MySqlParameter("@SerializedConfig", MySqlDbType.LongBlob) { Value = configuration.ByteArrayConfig });
                command.Parameters.Add(new MySqlParameter("@FileData", MySqlDbType.LongBlob) { Value = configuration.FileData });

                command.ExecuteNonQuery();

                // LastInsertedId is a long, and the cast assumes ids stay within int range.
                configuration.ConfigID = (int)command.LastInsertedId;

            }

            LogManager.Debug(string.Format("End Insert configuration {0}", configuration.ConfigName), typeof(DbAccess));
        }

        /// <summary>
        /// Update a configuration
        /// </summary>
        /// <param name="configuration">The configuration to update</param>
        public static void UpdateConfiguration(Configuration configuration)
        {
            // Identified by ConfigID, so the object must have been loaded from the database or
            // passed through InsertConfiguration. An unknown id updates zero rows without error.
            LogManager.Debug(string.Format("Start Update Configuration Id {0}", configuration.ConfigID), typeof(DbAccess));

            using (MySqlCommand command = new MySqlCommand())
            {
                command.CommandText = updateConfiguration;
                command.Connection = Utility.MySqlConnectionInstance;
                command.CommandType = CommandType.Text;
                command.Parameters.Add(new MySqlParameter("@ConfigName", MySqlDbType.String) { Value = configuration.ConfigName });
                command.Parameters.Add(new MySqlParameter("@SerializedConfig", MySqlDbType.LongBlob) { Value = configuration.ByteArrayConfig });
                command.Parameters.Add(new MySqlParameter("@FileData", MySqlDbType.LongBlob) { Value = configuration.FileData });
                command.Parameters.Add(new MySqlParameter("@ConfigId", MySqlDbType.Int32) { Value = configuration.ConfigID });

                command.ExecuteNonQuery();
            }

            LogManager.Debug(string.Format("End Update Configuration Id {0}", configuration.ConfigID), typeof(DbAccess));
        }

        /// <summary>
        /// Insert an import
        /// </summary>
        /// <param name="import">Import to insert</param>
        /// <param name="mySqlConnection">MySQL connection</param>
        public static void InsertImport(Import import, MySqlConnection mySqlConnection)
        {
            // import.Configuration must be set and already saved, since its ConfigID becomes the
            // import's foreign key. No error handling is done here.
            LogManager.Debug(string.Format("Start Insert import {0}", import.ImportName), typeof(DbAccess));

            using (MySqlCommand command = new MySqlCommand())
            {
                command.CommandText = insertImport;
                command.Connection = mySqlConnection;
                command.CommandType = CommandType.Text;
                command.Parameters.Add(new MySqlParameter("@ImportName", MySqlDbType.String) { Value = import.ImportName });
                command.Parameters.Add(new MySqlParameter("@ImportStartDate", MySqlDbType.DateTime) { Value = import.ImportStartDate });
                command.Parameters.Add(new MySqlParameter("@ImportEndDate", MySqlDbType.DateTime) { Value = import.ImportEndDate });
                command.Parameters.Add(new MySqlParameter("@ConfigId", MySqlDbType.Int32) { Value = import.Configuration.ConfigID });

                // After the insert, LastInsertedId holds the new Imp_Id. It is copied into
                // import.ImportID for the filing category, metadata and document inserts that
                // follow.
                command.ExecuteNonQuery();

                import.ImportID = (int)command.LastInsertedId;

            }
            LogManager.Debug(string.Format("End Insert import {0}", import.ImportName), typeof(DbAccess));
        }

        /// <summary>
        /// Method that inserts a comment for a doc corresponding to an import
        /// </summary>
        /// <param name="idDoc">The document's id</param>
        /// <param name="comment">The comment to insert</param>
        public static void InsertComment(int idDoc, string comment, MySqlConnection mySqlConnection)
        {
            try
            {
                // Logged and rethrown, unlike InsertErrorMessage, so a failed comment insert stops
                // the caller.
                LogManager.Debug(string.Format("Start InsertComment for idDocument {0}", idDoc), typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.CommandText = insertComment;
                    command.Connection = mySqlConnection;
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add(new MySqlParameter("@idDoc", MySqlDbType.Int32) { Value = idDoc });
                    command.Parameters.Add(new MySqlParameter("@Comment", MySqlDbType.Text) { Value = comment });
                    command.ExecuteNonQuery();
                }
                LogManager.Debug(string.Format("End InsertComment for idDocument {0}", idDoc), typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error(string.Format("An error occured while inserting Comment for idDocument {0}", idDoc), typeof(DbAccess), ex);
                throw;
            }
        }

        /// <summary>
        /// Method that updates the id in portal of a document
        /// </summary>
        /// <param name="docId">The # of document</param>
        /// <param name="docIdPortal">Id in portal</param>
        /// <param name="docImportStatusId">New status</param>
        /// <param name="importID">id of import the document belongs to </param>
        public static void UpdateDocument(int docId, int docImportStatusId, int importID, MySqlConnection mySqlConnection, int? docIdPortal = null)
        {
            // Always stamps Doc_ImportDate with the current local time and always overwrites
            // Doc_IdPortal. Leaving docIdPortal out writes NULL, which clears any portal id
            // already stored. Errors are logged and rethrown.
            try
            {
                using (MySqlCommand command = new MySqlCommand(updateDocumentIdPortal, mySqlConnection))
                {
                    command.Parameters.Add(new MySqlParameter("@docId", MySqlDbType.Int32) { Value = docId });
                    command.Parameters.Add(new MySqlParameter("@docIdPortal", MySqlDbType.Int32) { Value = docIdPortal });
                    command.Parameters.Add(new MySqlParameter("@docImportStatusId", MySqlDbType.Int16) { Value = docImportStatusId });
                    command.Parameters.Add(new MySqlParameter("@docImportDate", MySqlDbType.DateTime) { Value = System.DateTime.Now.ToString(DIConst.DateFormat) });
                    command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("Error updating idDocument " + docId, typeof(DbAccess), ex);
                throw;
            }
        }

        /// <summary>
        /// Method that updates the status of a document
        /// </summary>
        /// <param name="docId">The id of document</param>
        /// <param name="docImportStatusId">New status</param>
        /// <param name="importID">id of import the document belongs to</param>
        public static void UpdateDocument(int docId, int? docImportStatusId, int importID, MySqlConnection mySqlConnection)
        {
            // Overload resolution picks the other overload for a call with a plain int status and
            // four arguments, because int to int is a better conversion than int to int?, and that
            // overload also clears Doc_IdPortal. This overload is reached when the status
            // expression is typed int?.
            try
            {
                LogManager.Debug("Start updating document with idDocument " + docId, typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Connection = mySqlConnection;
                    // An InProgress or null status only rewrites the status and keeps the previous
                    // Doc_ImportDate. Every other status also sets that date to the current local
                    // time. A null status is written as SQL NULL.
                    if (docImportStatusId == (int)DIEnum.DocumentStatusEnum.InProgress || !docImportStatusId.HasValue)
                    {
                        command.CommandText = updateDocumentStatus;
                    }
                    else
                    {
                        command.CommandText = updateDocumentStatusAndDate;
                        command.Parameters.Add(new MySqlParameter("@docImportDate", MySqlDbType.DateTime) { Value = System.DateTime.Now.ToString(DIConst.DateFormat) });
                    }
                    command.Parameters.Add(new MySqlParameter("@docId", MySqlDbType.Int32) { Value = docId });
                    command.Parameters.Add(new MySqlParameter("@docImportStatusId", MySqlDbType.Int16) { Value = docImportStatusId });
                    command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                    command.ExecuteNonQuery();
                }
                LogManager.Debug("End updating document with idDocument " + docId, typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error updating document with IdDocument " + docId, typeof(DbAccess), ex);
                throw;
            }
        }

        /// <summary>
        /// Method that updates the modification date of a document
        /// </summary>
        /// <param name="docId">The id of document</param>
        /// <param name="docModificationDate">New modification date</param>
        public static void UpdateModificationDateOfDocument(int docId, string docModificationDate, MySqlConnection mySqlConnection)
        {
            try
            {
                // The date arrives as text and is bound as a string, so MySQL performs the
                // conversion to the column type. The update is not scoped by import, and errors
                // are only logged.
                LogManager.Debug("Start updating document with idDocument " + docId, typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Connection = mySqlConnection;
                    command.CommandText = updateDocumentModificationDate;
                    command.Parameters.Add(new MySqlParameter("@docModificationDate", MySqlDbType.String) { Value = docModificationDate });
                    command.Parameters.Add(new MySqlParameter("@docId", MySqlDbType.Int32) { Value = docId });
                    command.ExecuteNonQuery();
                }
                LogManager.Debug("End updating document with idDocument " + docId, typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error updating document with IdDocument " + docId, typeof(DbAccess), ex);
            }
        }

        /// <summary>
        /// Method that updates the status of all imported documents
        /// </summary>
        public static void UpdateStatusOfDocuments(int? oldStatusId, int? newStatusId, int importID, MySqlConnection mySqlConnection)
        {
            try
            {
                // The old-status condition is appended as literal SQL: IS NULL for a null
                // oldStatusId, otherwise '= n'. For example, oldStatusId 3 yields '... AND
                // Doc_ImportStatusId = 3'. Only root documents of the import change.
                string sql = updateDocumentsStatus;
                if (!oldStatusId.HasValue)
                {
                    sql += importStatusNull;
                }
                else
                {
                    sql += string.Format(importStatusNotNull, oldStatusId);
                }

                LogManager.Debug("Start updating status for documents", typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Connection = mySqlConnection;
                    command.CommandText = sql;
                    // A null newStatusId sets the status of the matched rows to NULL.
                    command.Parameters.Add(new MySqlParameter("@NewStatusId", MySqlDbType.Int32) { Value = newStatusId });
                    command.Parameters.Add(new MySqlParameter("@OldStatusId", MySqlDbType.Int32) { Value = oldStatusId });
                    command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                    command.ExecuteNonQuery();
                }
                LogManager.Debug("End updating updating status for documents", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                // Errors are logged only, so the caller cannot tell whether any rows changed.
                LogManager.Error("Error updating status for documents", typeof(DbAccess), ex);
            }
        }

        /// <summary>
        /// Method that updates the status of an import
        /// </summary>
        /// <param name="importID">ID of the import</param>
        /// <param name="status">New status of the import</param>
        public static void UpdateImportStatus(int importID, int status)
        {
            try
            {
                // Runs on the shared Utility connection. Failures are only logged.
                LogManager.Debug("Start updating status for Import id: " + importID, typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Connection = Utility.MySqlConnectionInstance;
                    command.CommandText = updateImportStatus;
                    command.Parameters.Add(new MySqlParameter("@ImportID", MySqlDbType.Int32) { Value = importID });
                    command.Parameters.Add(new MySqlParameter("@ImportStatus", MySqlDbType.Int32) { Value = status });
                    command.ExecuteNonQuery();
                }
                LogManager.Debug("End updating status for Import id: " + importID, typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error updating status for Import id: " + importID, typeof(DbAccess), ex);
            }
        }

        /// <summary>
        /// Method that updates the end date of an import
        /// </summary>
        /// <param name="importID">ID of the import</param>
        /// <param name="endDate">New end date of the import</param>
        public static void UpdateImportEndDate(int importID, string endDate)
        {
            // Opens its own connection from DIConfig and closes it in the finally block, so it can
            // be called without a connection in hand. Failures are only logged.
            MySqlConnection connection = null;
            try
            {
                LogManager.Debug("Start updating end date for Import id: " + importID, typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    connection = MySqlConnection(DIConfig.DIConfigInstance.DbConfig);
                    OpenConnection(connection);
                    command.Connection = connection;
                    command.CommandText = updateImportEndDate;
                    command.Parameters.Add(new MySqlParameter("@ImportID", MySqlDbType.Int32) { Value = importID });
                    // A null or empty endDate clears the end date by writing NULL. Otherwise the
                    // text is bound as is and MySQL converts it.
                    if (string.IsNullOrEmpty(endDate))
                    {
                        command.Parameters.Add(new MySqlParameter("@EndDate", MySqlDbType.DateTime) { Value = DBNull.Value });
                    }
                    else
                    {
                        command.Parameters.Add(new MySqlParameter("@EndDate", MySqlDbType.DateTime) { Value = endDate });
                    }

                    command.ExecuteNonQuery();
                }
                LogManager.Debug("End updating end date for Import id: " + importID, typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error updating end date for Import id: " + importID, typeof(DbAccess), ex);
            }
            finally
            {
                CloseConnection(connection);
            }
        }

        /// <summary>
        /// Method that updates an import (dates and status)
        /// </summary>
        /// <param name="importId"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="status"></param>
        public static void UpdateImportDatesAndStatus(int importId, string startDate, string endDate, int status)
        {
            // Same own-connection pattern as UpdateImportEndDate: the connection is opened here,
            // closed in finally, and errors are only logged.
            MySqlConnection connection = null;
            try
            {
                LogManager.Debug($"Start UpdateImportDatesAndStatus Import id: {importId} Status: {status} StartDate : {startDate} EndDate : {endDate}", typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    connection = MySqlConnection(DIConfig.DIConfigInstance.DbConfig);
                    OpenConnection(connection);
                    command.Connection = connection;

                    // An empty startDate selects the statement without Imp_StartDate, so the
                    // stored start date is kept. With both dates empty, only the status changes
                    // and the end date is cleared; a non-empty startDate writes all three columns.
                    if (string.IsNullOrEmpty(startDate))
                    {
                        command.CommandText = updateImportEndDateAndStatus;
                    }
                    else
                    {
                        command.CommandText = updateImportDatesAndStatus;
                    }
                    
                    command.Parameters.Add(new MySqlParameter("@ImportID", MySqlDbType.Int32) { Value = importId });
                    command.Parameters.Add(new MySqlParameter("@ImportStatus", MySqlDbType.Int32) { Value = status });
                    
                    // @StartDate is bound only when the chosen statement references it.
                    if (!string.IsNullOrEmpty(startDate))
                    {
                        command.Parameters.Add(new MySqlParameter("@StartDate", MySqlDbType.DateTime) { Value = startDate });
                    }

                    if (string.IsNullOrEmpty(endDate))
                    {
                        command.Parameters.Add(new MySqlParameter("@EndDate", MySqlDbType.DateTime) { Value = DBNull.Value });
                    }
                    else
                    {
                        command.Parameters.Add(new MySqlParameter("@EndDate", MySqlDbType.DateTime) { Value = endDate });
                    }

                    command.ExecuteNonQuery();
                }
                LogManager.Debug("End UpdateImportDatesAndStatus for Import id: " + importId, typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error UpdateImportDatesAndStatus for Import id: " + importId, typeof(DbAccess), ex);
            }
            finally
            {
                CloseConnection(connection);
            }
        }

        /// <summary>
        /// Method that updates the name of an import
        /// </summary>
        /// <param name="importID">ID of the import</param>
        /// <param name="name">New name of the import</param>
        public static void UpdateImportName(int importID, string name)
        {
            try
            {
                // Runs on the shared Utility connection; errors are only logged.
                LogManager.Debug("Start updating name for Import id: " + importID, typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Connection = Utility.MySqlConnectionInstance;
                    command.CommandText = updateImportName;
                    command.Parameters.Add(new MySqlParameter("@ImportID", MySqlDbType.Int32) { Value = importID });
                    command.Parameters.Add(new MySqlParameter("@ImportName", MySqlDbType.String) { Value = name });
                    command.ExecuteNonQuery();
                }
                LogManager.Debug("End updating name for Import id: " + importID, typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error updating name for Import id: " + importID, typeof(DbAccess), ex);
            }
        }

        /// <summary>
        /// Method to update the serialized configuration
        /// </summary>
        /// <param name="configID">Id of the configuration</param>
        /// <param name="mirovelConfig">The configuration to update</param>
        public static void UpdateSerializedConfiguration(int configID, MirovelConfig mirovelConfig)
        {
            try
            {
                LogManager.Debug("Start updating serialized configuration for configuration id: " + configID, typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Connection = Utility.MySqlConnectionInstance;
                    command.CommandText = updateSerializedConfig;
                    command.Parameters.Add(new MySqlParameter("@configID", MySqlDbType.Int32) { Value = configID });

                    // The config object is serialized to XML bytes by ObjectXMLSerializer and
                    // overwrites the stored blob. GetConfigurationByImportID deserializes these
                    // same bytes as MirovelConfig when Config_Type is Garrizo.
                    command.Parameters.Add(new MySqlParameter("@serializedConfig", MySqlDbType.Blob) { Value = ObjectXMLSerializer<MirovelConfig>.ObjectToByteArray(mirovelConfig) });
                    command.ExecuteNonQuery();
                }
                LogManager.Debug("End updating Serialized configuration for configuration id: " + configID, typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error updating Serialized configuration for configuration id: " + configID, typeof(DbAccess), ex);
            }
        }

        /// <summary>
        /// Check if configuration exist in DB
        /// </summary>
        /// <param name="configurationName">configuration name</param>
        /// <param name="mySqlConnection">connection string</param>
        /// <returns>True if config name exists in db else false</returns>
        public static bool ConfigurationExists(String configurationName, MySqlConnection mySqlConnection)
        {
            // Exceptions propagate unlogged. Any row for the name yields true.
            bool ret = false;

            using (MySqlCommand command = new MySqlCommand(selectConfigurationIdByName, mySqlConnection))
            {
                command.Parameters.AddWithValue("@Config_Name", configurationName);
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Method that returns a document corresponding to a source document ID
        /// </summary>
        /// <param name="idSource">Source document's id</param>
        /// <param name="importID">ID of the import</param>
        /// <returns>The document corresponding to the source ID</returns>
        public static Document GetDocumentbyIdSource(string idSource, int importID, MySqlConnection mySqlConnection)
        {
            // Returns null when no row matches, or when a column fails to parse; the parse error
            // is logged. Only the first matching row is read. A NULL status becomes a null
            // ImportStatus, unlike GetSourceDocuments, which uses -1.
            Document document = null;
            LogManager.Debug("Start GetDocumentbyIdSource", typeof(DbAccess));
            using (MySqlCommand command = new MySqlCommand(selectSourceDocumentByIdSource, mySqlConnection))
            {
                command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                command.Parameters.Add(new MySqlParameter("@IdSource", MySqlDbType.Text) { Value = idSource });
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        try
                        {
                            document = new Document()
                            {
                                Id = int.Parse(Convert.ToString(dataReader["Doc_Id"])),
                                IdSource = Convert.ToString(dataReader["Doc_IdSource"]),
                                IdPortal = Convert.ToString(dataReader["Doc_IdPortal"]),
                                ModificationDate = Convert.ToString(dataReader["Doc_ModificationDate"]),
                                ImportStatus = dataReader.IsDBNull(dataReader.GetOrdinal("Doc_ImportStatusId")) ? (int?)null : int.Parse(Convert.ToString(dataReader["Doc_ImportStatusId"]))
                            };
                        }
                        catch (Exception ex)
                        {
                            LogManager.Error("Error getting document by Doc_IdSource", typeof(DbAccess), ex);
                        }
                    }
                }
            }
            LogManager.Debug("End GetDocumentbyIdSource", typeof(DbAccess));

            return document;

        }

        /// <summary>
        /// Method that returns all idFilingCategory for a given case
        /// </summary>
        /// <param name="importID">ID of the import</param>
        /// <returns> all filing category's id </returns>
        public static List<FilingCategory> GetFilingCategories(int importID, MySqlConnection mySqlConnection)
        {
            // Errors are logged and the rows read so far are returned, so an empty list can mean
            // either no categories or a failure.
            List<FilingCategory> filingCategoryList = new List<FilingCategory>();
            try
            {
                LogManager.Debug("Start GetIdFilingCategory", typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                    command.CommandText = selectFilingCategoriesByImportID;
                    command.Connection = mySqlConnection;
                    command.CommandType = CommandType.Text;
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            filingCategoryList.Add(new FilingCategory()
                            {
                                Id = int.Parse(Convert.ToString(dataReader["FC_Id"])),
                                IdDMS = Convert.ToString(dataReader["FC_IdDMS"]),
                            });
                        }
                    }
                }
                LogManager.Debug("End GetIdFilingCategory", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting id filing category", typeof(DbAccess), ex);
            }
            return filingCategoryList;
        }

        /// <summary>
        /// Method that returns the portal's id for a source filing category
        /// </summary>
        /// <param name="importID">ID of the import</param>
        /// <returns>the filing category </returns>
        public static FilingCategory GetsourceFilingCategory(int importID, MySqlConnection mySqlConnection)
        {
            // Reads every row but keeps only the last, with only Id filled. Returns null when the
            // import has no mapped source category, or on error.
            FilingCategory filingCategory = null;
            try
            {
                LogManager.Debug("Start GetsourceFilingCategory", typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                    command.CommandText = selectSourceFilingCategoryIdByImportID;
                    command.Connection = mySqlConnection;
                    command.CommandType = CommandType.Text;
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            filingCategory = new FilingCategory()
                            {
                                Id = int.Parse(Convert.ToString(dataReader["FC_Id"]))
                            };
                        }
                    }
                }
                LogManager.Debug("End GetsourceFilingCategory", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting source filing category", typeof(DbAccess), ex);
            }
            return filingCategory;
        }

        /// <summary>
        /// Method that returns the metadatas of an import
        /// </summary>
        /// <param name="importID">ID of the import</param>
        /// <returns>List of metadatas </returns>
        public static List<Metadata> GetAllMetadatas(int importID, MySqlConnection mySqlConnection)
        {
            // No error handling: failures propagate. The setting columns may be NULL from the
            // outer join and become empty strings.
            List<Metadata> metadataList = new List<Metadata>();
            LogManager.Debug("Start GetMetadatabyIdFC", typeof(DbAccess));
            using (MySqlCommand command = new MySqlCommand())
            {
                command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                command.CommandText = selectMetadatasByImportID;
                command.Connection = mySqlConnection;
                command.CommandType = CommandType.Text;
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        // A NULL or non-numeric type id leaves 0, which is still cast, so Type
                        // becomes MetadataTypeEnum's zero value.
                        int metadataTypeID = 0;
                        int.TryParse(Convert.ToString(dataReader["MetadataType_Metat_Id"]), out metadataTypeID);

                        metadataList.Add(new Metadata()
                        {
                            Id = int.Parse(Convert.ToString(dataReader["Meta_Id"])),
                            IdDMS = Convert.ToString(dataReader["Meta_IdDMS"]),
                            FilingCategoryId = int.Parse(Convert.ToString(dataReader["FilingCategory_FC_Id"])),
                            MetadataXPath = dataReader["Meta_XPath"].ToString(),
                            MetadataSettings = new MetadataSetting()
                            {
                                DateFormat = Convert.ToString(dataReader["Meta_DateFormat"]),
                                DecimalSeparator = Convert.ToString(dataReader["Meta_DecimalSeparator"]),
                                GroupNumeric = Convert.ToString(dataReader["Meta_GroupNumeric"]),
                                Type = (MetadataTypeEnum)metadataTypeID
                            }
                        });
                    }
                }

            }
            LogManager.Debug("End GetMetadatabyIdFC", typeof(DbAccess));
            return metadataList;
        }

        /// <summary>
        /// Method that returns the metadatas of a configuration
        /// </summary>
        /// <param name="idConfiguration">Configuration's id</param>
        /// <returns>List of metadatas</returns>
        public static List<Metadata> GetConfigurationMetadatas(int idConfiguration)
        {
            // Uses the shared Utility connection and only the newest import of the configuration,
            // so it reflects the metadata saved by the last import rather than by all of them.
            List<Metadata> metadataList = new List<Metadata>();
            LogManager.Debug($"Start GetConfigurationMetadatas for idConfiguration = {idConfiguration}", typeof(DbAccess));
            using (MySqlCommand command = new MySqlCommand())
            {

                command.Parameters.Add(new MySqlParameter("@idConfig", MySqlDbType.Int32) { Value = idConfiguration });
                command.CommandText = selectMetadatasConfiguration;
                command.Connection = Utility.MySqlConnectionInstance;
                command.CommandType = CommandType.Text;
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        var metadata = new Metadata()
                        {
                            Id = int.Parse(Convert.ToString(dataReader["Meta_Id"])),
                            IdDMS = Convert.ToString(dataReader["Meta_IdDMS"]),
                            MetadataXPath = dataReader["Meta_XPath"].ToString(),
                            MetadataSettings = new MetadataSetting()
                            {
                                DateFormat = Convert.ToString(dataReader["Meta_DateFormat"]),
                                DecimalSeparator = Convert.ToString(dataReader["Meta_DecimalSeparator"]),
                                GroupNumeric = Convert.ToString(dataReader["Meta_GroupNumeric"])
                            }
                        };
                        // Unlike GetAllMetadatas, a missing or zero type id leaves
                        // MetadataSettings.Type unassigned rather than casting 0.
                        int metadataType = 0;
                        int.TryParse(Convert.ToString(dataReader["metadatatype_metat_id"]), out metadataType);
                        if (metadataType > 0)
                        {
                            metadata.MetadataSettings.Type = (MetadataTypeEnum)metadataType;
                        }
                        metadataList.Add(metadata);
                    }
                }
            }
            LogManager.Debug($"End GetConfigurationMetadatas for idConfiguration = {idConfiguration}", typeof(DbAccess));

            return metadataList;
        }

        /// <summary>
        /// Get the portal filing category id and the last import id from a configuration id
        /// </summary>
        /// <param name="idConfig">Configuration id</param>
        /// <returns>The portal filing category id and the last import id</returns>
        public static Tuple<int, int> GetFilingCategoryPortalId_ImportId(int idConfig)
        {
            // Both values start at 0 and stay 0 when the configuration has no import or no
            // mapping. Errors are logged with an empty message, and the method returns whatever
            // values were set before the failure.
            int idFCPortal = 0;
            int importId = 0;
            LogManager.Debug($"Start GetFilingCategoryPortalId_ImportId for IdConfiguration {idConfig}", typeof(DbAccess));
            try
            {
                using (MySqlCommand command = new MySqlCommand(selectFCIdPortal_ImportId, Utility.MySqlConnectionInstance))
                {
                    command.Parameters.Add(new MySqlParameter("@idConfig", MySqlDbType.Int32) { Value = idConfig });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // The portal filing category's FC_IdDMS must be numeric here. A
                            // non-numeric value throws FormatException, which is logged, and
                            // importId then stays 0.
                            idFCPortal = int.Parse(dataReader["fc_IdDMS"].ToString());
                            importId = int.Parse(dataReader["Imp_Id"].ToString());
                        }
                    }
                }

                LogManager.Debug($"End GetFilingCategoryPortalId_ImportId for IdConfiguration {idConfig}", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("", typeof(DbAccess), ex);
            }

            return new Tuple<int, int>(idFCPortal, importId);
        }

        /// <summary>
        /// Get the last import id from a configuration id
        /// </summary>
        /// <param name="idConfig">Configuration id</param>
        /// <returns>The last import id</returns>
        public static int GetImportIdForFolderQueue(int idConfig)
        {
            // MAX returns one row even with no import, and that row holds NULL. int.Parse of the
            // resulting empty text then throws, the error is logged, and 0 is returned.
            int importId = 0;
            LogManager.Debug($"Start GetFilingImportId for IdConfiguration {idConfig}", typeof(DbAccess));
            try
            {
                using (MySqlCommand command = new MySqlCommand(selectImportId, Utility.MySqlConnectionInstance))
                {
                    command.Parameters.Add(new MySqlParameter("@idConfig", MySqlDbType.Int32) { Value = idConfig });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            importId = int.Parse(dataReader["Imp_Id"].ToString());
                        }
                    }
                }
                LogManager.Debug($"End GetFilingImportId for IdConfiguration {idConfig}", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("", typeof(DbAccess), ex);
            }

            return importId;
        }

        /// <summary>
        /// Method that returns a metadat's id in the portal, with a given metadata's id in the source DMS
        /// </summary>
        /// <param name="idMetadataSource"></param>
        /// <returns>the metadata's id in the portal</returns>
        public static int GetMetadataPortalId(int idMetadataSource)
        {
            // Returns 0 when no mapping exists. Errors, including a non-numeric Meta_IdDMS or a
            // source mapped more than once, are logged and also give 0.
            int idMetadataPortal = 0;
            LogManager.Debug($"Start GetMetadataPortalId for idMetadataSource {idMetadataSource}", typeof(DbAccess));
            try
            {
                using (MySqlCommand command = new MySqlCommand(selectIdMetadataPortal, Utility.MySqlConnectionInstance))
                {
                    command.Parameters.Add(new MySqlParameter("@idMetadataSource", MySqlDbType.Int32) { Value = idMetadataSource });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            idMetadataPortal = int.Parse(dataReader["Meta_IdDMS"].ToString());
                        }
                    }
                }

                LogManager.Debug($"End GetMetadataPortalId for idMetadataSource {idMetadataSource}", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("", typeof(DbAccess), ex);
            }

            return idMetadataPortal;
        }

        /// <summary>
        /// Method that returns the filingCategories' source id and portal id of a given import
        /// </summary>
        /// <param name="importID">ID of the import</param>
        /// <returns>List of mapping filing categories</returns>
        public static List<MappingFilingCategory> GetMappingFilingCategory(int importID, MySqlConnection mySqlConnection)
        {
            // No error handling: parse failures and query errors propagate.
            List<MappingFilingCategory> mappingfcList = new List<MappingFilingCategory>();
            using (MySqlCommand command = new MySqlCommand())
            {
                command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                command.CommandText = selectMapping_filingcategory;
                command.Connection = mySqlConnection;
                command.CommandType = CommandType.Text;
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        mappingfcList.Add(new MappingFilingCategory()
                        {
                            IdPortal = int.Parse(dataReader["FilingCategory_FC_IdPortal"].ToString()),
                            FilingCategoryPortal = dataReader["FC_IdDMS"].ToString(),
                            IdSource = int.Parse(dataReader["FilingCategory_FC_IdSource"].ToString()),
                        });
                    }
                }
            }
            return mappingfcList;
        }

        /// <summary>
        /// Method that returns the documents of an import matching a filter
        /// </summary>
        /// <param name="nbItemsForPage">Number of items per page</param>
        /// <param name="numCurrPage">Current displayed page</param>
        /// <param name="importID">ID of the import</param>
        /// <param name="filterObject">Filter on the documents</param>
        /// <returns>List of documents</returns>
        public static List<DocumentHistory> GetHistoryDocuments(int nbItemsForPage, int numCurrPage, int importID,
                                                          FilterObject filterObject, string queryOrderBy, MySqlConnection mySqlConnection, PortalConfig portalConfig,
                                                          bool fillAdditionnalFields = true)
        {
            List<DocumentHistory> historyDocumentsList = new List<DocumentHistory>();
            try
            {
                // Converts a 1-based page number into a LIMIT offset: page 3 with 20 items per
                // page gives offset 40 and reads 20 rows.
                int minLimit = (numCurrPage - 1) * nbItemsForPage;
                LogManager.Debug("Start GetSourceDocuments", typeof(DbAccess));

                string clauses = string.Empty;
                // The assembled text keeps two placeholders from selectDetailsDocumentsFrom: {0}
                // receives the filter clauses and {1} the caller's ORDER BY text. Both are
                // inserted as raw SQL after 'WHERE Import_Imp_Id = @Import_Imp_Id'.
                string query = selectDetailsDocumentsSelect
                      + (fillAdditionnalFields ? selectDetailsDocumentsWithAdditionnalFields : selectDetailsDocumentsWithoutAdditionnalFields)
                      + selectDetailsDocumentsFrom;

                // With a filter, AddClauses puts a parent clause first, so results contain either
                // only root documents or one document with its versions. Without a filter, every
                // document of the import is listed, versions included.
                if (filterObject != null && !filterObject.IsNullFilterObject())
                {
                    List<String> clausesList = AddClauses(filterObject);

                    foreach (var clause in clausesList)
                    {
                        // Clauses are joined with no separator, because each template already
                        // starts with ' AND '.
                        clauses += clause;
                    }
                    query = string.Format(query, clauses, queryOrderBy);
                }
                else
                {
                    query = string.Format(query, "", queryOrderBy);
                }


                using (MySqlCommand command = new MySqlCommand(query, mySqlConnection))
                {

                    command.Parameters.Add(new MySqlParameter("@minLimit", MySqlDbType.Int32) { Value = minLimit });
                    command.Parameters.Add(new MySqlParameter("@maxLimit", MySqlDbType.Int32) { Value = nbItemsForPage });
                    command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            var document = new DocumentHistory()
                            {
                                Id = int.Parse(Convert.ToString(dataReader["Doc_Id"])),
                                IdSource = Convert.ToString(dataReader["Doc_IdSource"]),
                                Name = Convert.ToString(dataReader["Doc_Path"]) + Convert.ToString(dataReader["Doc_Name"]) + Convert.ToString(dataReader["Doc_Extension"]),
                                ImportDate = Convert.ToString(dataReader["Doc_ImportDate"]),
                                IdPortal = Convert.ToString(dataReader["Doc_IdPortal"]),
                                URLPreviewPortal = DIUtility.ConstructURLDocumentPreviewPortal(Convert.ToString(dataReader["Doc_IdPortal"])),
                                ImportStatus = Convert.ToString(dataReader["Doc_ImportStatusId"]),
                                DocumentMetadata = Convert.ToString(dataReader["Metadatas"]),
                                DocumentMetadataSummary = Convert.ToString(dataReader["Metadatas"]),
                                DocumentErrors = Convert.ToString(dataReader["Err_Messages"]),
                            };
                            // The value is 0 when additional fields are off. It is NULL only when
                            // the column is NULL, and then VersionNumber keeps its default.
                            if (dataReader["Doc_versionnumber"] != DBNull.Value)
                            {
                                document.VersionNumber = int.Parse(Convert.ToString(dataReader["Doc_versionnumber"]));
                            }

                            // The tooltip only points to the log folder; the messages themselves
                            // stay in DocumentErrors.
                            if (!string.IsNullOrEmpty(document.DocumentErrors))
                            {
                                document.TooltipDocumentError = string.Format(Resource.DataImporter_History_TooltipError, DIConst.LogFolder);
                            }

                            // Builds summaries for long metadata lists. Above 100 characters,
                            // newlines become ' -- ', and the text is cut at the first separator
                            // that starts at or after index 100, followed by '...'. Four
                            // 45-character entries give separators at 45, 94 and 143, so the first
                            // 143 characters are kept. With three entries there is no separator
                            // past 100, and the whole joined text is kept.
                            const short metadataWidth = 100;
                            if (!string.IsNullOrEmpty(document.DocumentMetadata) && document.DocumentMetadata.Length > metadataWidth)
                            {
                                document.DocumentMetadataSummary = document.DocumentMetadata.Replace("\n", " -- ");

                                int indexOfBreakLine = document.DocumentMetadataSummary.IndexOf(" -- ", metadataWidth);
                                if (indexOfBreakLine > 0)
                                {
                                    document.DocumentMetadataSummary = document.DocumentMetadataSummary.Substring(0, indexOfBreakLine) + "...";
                                }
                            }
                            historyDocumentsList.Add(document);
                        }
                    }
                }

                // Version counts are fetched in a second pass, one query per document, after the
                // list reader has closed, because a MySqlConnection allows only one open data
                // reader at a time.
                if (fillAdditionnalFields)
                {
                    foreach (var document in historyDocumentsList)
                    {
                        using (MySqlCommand command = new MySqlCommand(selectNbVersions, mySqlConnection))
                        {
                            command.Parameters.Add(new MySqlParameter("@docid", MySqlDbType.Int32) { Value = document.Id });
                            using (MySqlDataReader dataReader = command.ExecuteReader())
                            {
                                if (dataReader.Read())
                                {
                                    int nbVersions = 0;
                                    // A failed parse leaves 0.
                                    int.TryParse(Convert.ToString(dataReader["nbversions"]), out nbVersions);
                                    document.NbVersions = nbVersions;
                                }
                            }
                        }
                    }
                }

                LogManager.Debug("End Gethistory Documents", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return historyDocumentsList;
        }
        /// <summary>
        /// Method that returns the distinct document statuses
        /// </summary>
        /// <param name="mySqlConnection"></param> 
        /// <returns>List of distinct document status</returns>
        public static List<string> GetStatusList(MySqlConnection mySqlConnection)
        {
            // 'All' comes first, for filter lists. Then each distinct stored status follows as
            // text, with a NULL status appearing as an empty string. Errors are logged and
            // whatever was read is returned.
            List<string> distinctStatutList = new List<string>() { "All" };

            try
            {
                using (MySqlCommand command = new MySqlCommand(selectDistinctStatus, mySqlConnection))
                {
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            distinctStatutList.Add(dataReader["Doc_ImportStatusId"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("An error occured while getting Status List", typeof(DbAccess), ex);
            }

            return distinctStatutList;
        }

        /// <summary>
        /// Method that returns the number of pages of the documents of an import matching a filter
        /// </summary>
        /// <param name="nbItemsPerPage">Number of items per page</param>
        /// <param name="importID">ID of the import</param>
        /// <param name="filterObject">Filter on the documents</param>
        /// <returns>Number of pages</returns>
        public static int GetNumberOfPages(int nbItemsPerPage, int importID, FilterObject filterObject, MySqlConnection mySqlConnection)
        {
            int NumOfItems = 0;
            int NumOfPages = 0;
            try
            {
                LogManager.Debug("Start GetSourceDocuments", typeof(DbAccess));

                // Uses the same AddClauses output as GetHistoryDocuments, so the page count
                // matches the filtered list. The clauses are appended straight to the count query.
                string query = selectCountDocuments;

                if (filterObject != null && !filterObject.IsNullFilterObject())
                {
                    List<String> clausesList = AddClauses(filterObject);

                    foreach (var clause in clausesList)
                    {
                        query += clause;
                    }
                }

                using (MySqlCommand command = new MySqlCommand(query, mySqlConnection))
                {
                    command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            NumOfItems = int.Parse(dataReader["Items"].ToString());
                        }
                    }
                }
                // Ceiling division: 45 items at 20 per page gives 2 full pages plus 1 for the
                // remainder, so 3, and 0 items gives 0. A page size of 0 throws
                // DivideByZeroException, which is rethrown.
                NumOfPages = NumOfItems / nbItemsPerPage;
                if ((NumOfItems % nbItemsPerPage) != 0)
                {
                    NumOfPages++;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return NumOfPages;
        }

        /// <summary>
        /// Method that returns the maximum version number in the database
        /// </summary>
        /// <param name="idDocument">The id of document</param>
        /// <returns>The maximum value of version number</returns>
        public static int GetMaxVersionNumber(int idDocument, MySqlConnection mySqlConnection)
        {
            LogManager.Debug("Start GetMaxVersionNumber", typeof(DbAccess));
            // Returns 0 when the document has no versions: MAX yields NULL, Convert.ToString turns
            // it into an empty string, and TryParse leaves 0.
            int maxVersionNumber = 0;
            using (MySqlCommand command = new MySqlCommand())
            {
                command.CommandText = selectMaxVersionNumber;
                command.Parameters.AddWithValue("Document_Doc_Id", idDocument);
                command.Connection = mySqlConnection;
                command.CommandType = CommandType.Text;
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        int.TryParse(Convert.ToString(dataReader["maxNumber"]), out maxVersionNumber);
                    }
                }

            }
            LogManager.Debug("End GetMaxVersionNumber", typeof(DbAccess));
            return maxVersionNumber;
        }

        /// <summary>
        /// Get all configurations
        /// </summary>
        /// <returns>List of configurations</returns>
        public static List<Configuration> GetConfigurations(MySqlConnection mySqlConnection)
        {
            // Results are sorted by name. Config_SerializedConfig is cast straight to byte[], so
            // each stored configuration must have it, while Config_FileData may be NULL and
            // becomes null. The bytes are not deserialized here, and errors propagate.
            List<Configuration> configurations = new List<Configuration>();
            LogManager.Debug("Start GetConfigurations", typeof(DbAccess));
            using (MySqlCommand command = new MySqlCommand())
            {
                command.CommandText = selectAllConfigurations;
                command.Connection = mySqlConnection;
                command.CommandType = CommandType.Text;
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        configurations.Add(new Configuration()
                        {
                            ConfigID = int.Parse(Convert.ToString(dataReader["Config_Id"])),
                            ConfigName = dataReader["Config_Name"].ToString(),
                            ConfigType = int.Parse(Convert.ToString(dataReader["Config_Type"])),
                            ByteArrayConfig = (byte[])dataReader["Config_SerializedConfig"],
                            FileData = !dataReader.IsDBNull(dataReader.GetOrdinal("Config_FileData")) ? ((byte[])dataReader["Config_FileData"]) : null
                        });
                    }
                }
            }
            LogManager.Debug("End GetConfigurations", typeof(DbAccess));
            return configurations;
        }

        /// <summary>
        /// Get a configuration by its ID
        /// </summary>
        /// <param name="idConfig">The configutation id</param>
        /// <returns>The configuration</returns>
        public static Configuration GetConfigurationById(int idConfig)
        {
            // Returns null when no row has that id. Errors propagate, since the catch only
            // rethrows. Runs on the shared Utility connection.
            Configuration configuration = null;
            try
            {
                LogManager.Debug(string.Format("Start GetConfiguration for Id = {0}", idConfig), typeof(DbAccess));
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.CommandText = selectConfigurationById;
                    command.Connection = Utility.MySqlConnectionInstance;
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add(new MySqlParameter("@ConfigID", MySqlDbType.Int32) { Value = idConfig });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            configuration = new Configuration()
                            {
                                ConfigID = int.Parse(Convert.ToString(dataReader["Config_Id"])),
                                ConfigName = dataReader["Config_Name"].ToString(),
                                ConfigType = int.Parse(Convert.ToString(dataReader["Config_Type"])),
                                ByteArrayConfig = (byte[])dataReader["Config_SerializedConfig"],
                                FileData = !dataReader.IsDBNull(dataReader.GetOrdinal("Config_FileData")) ? ((byte[])dataReader["Config_FileData"]) : null
                            };
                        }
                    }
                }
                LogManager.Debug(string.Format("End GetConfiguration for Id = {0}", idConfig), typeof(DbAccess));
            }
            catch (Exception)
            {
                throw;
            }

            return configuration;

        }

        /// <summary>
        /// Get a configuration by importId
        /// </summary>
        /// <param name="importID">Import ID</param>
        /// <returns>The configuration</returns>
        public static Configuration GetConfigurationByImportID(int importID)
        {
            // Starts as an empty Configuration, so an unknown import id returns an object with
            // default fields rather than null. Opens and closes its own connection; errors are
            // logged and rethrown.
            Configuration configuration = new Configuration();
            MySqlConnection connection = null;

            try
            {
                LogManager.Debug("Start Get Configuration of import ID " + importID, typeof(DbAccess));

                using (MySqlCommand command = new MySqlCommand())
                {
                    connection = MySqlConnection(DIConfig.DIConfigInstance.DbConfig);
                    OpenConnection(connection);
                    command.Parameters.Add(new MySqlParameter("@ImportID", MySqlDbType.Int32) { Value = importID });
                    command.CommandText = selectConfigurationForImportID;
                    command.Connection = connection;
                    command.CommandType = CommandType.Text;

                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            configuration = new Configuration()
                            {
                                ConfigID = int.Parse(Convert.ToString(dataReader["Config_Id"])),
                                ConfigName = dataReader["Config_Name"].ToString(),
                                ConfigType = int.Parse(Convert.ToString(dataReader["Config_Type"])),
                                ByteArrayConfig = (byte[])dataReader["Config_SerializedConfig"]
                            };
                            if (configuration != null)
                            {
                                // Deserializes the stored bytes into the config class that matches
                                // Config_Type. Any other type leaves SerializedConfig unset, with
                                // only ByteArrayConfig filled.
                                if (configuration.ConfigType == (int)DIEnum.DocDestination.DocStore)
                                {
                                    configuration.SerializedConfig = ObjectXMLSerializer<GenericConfig>.Deserialize(configuration.ByteArrayConfig);
                                }
                                else if (configuration.ConfigType == (int)DIEnum.DocDestination.Garrizo)
                                {
                                    configuration.SerializedConfig = ObjectXMLSerializer<MirovelConfig>.Deserialize(configuration.ByteArrayConfig);
                                }
                                else if (configuration.ConfigType == (int)DIEnum.DocDestination.FolderToQueue)
                                {
                                    configuration.SerializedConfig = ObjectXMLSerializer<FolderToQueueConfig>.Deserialize(configuration.ByteArrayConfig);
                                }
                            }
                        }
                    }
                }
                LogManager.Debug("End GetConfigurations", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting configurations", typeof(DbAccess), ex);
                throw;
            }
            finally
            {
                CloseConnection(connection);
            }

            return configuration;
        }

        /// <summary>
        /// Get all imports of a given configuration
        /// </summary>
        /// <param name="configId">The configuration Id</param>
        ///  <param name="mySqlConnection">The sql connection</param>
        /// <returns>List of imports</returns>
        public static List<Import> GetImportsByConfig(int configId, MySqlConnection mySqlConnection)
        {
            // Errors are logged and the imports read so far are returned. A NULL Imp_Status
            // becomes -1. The template name fields come from resources, not from the database.
            List<Import> imports = new List<Import>();
            Import import = null;
            try
            {
                LogManager.Debug("Start get Imports related to configuration ID " + configId, typeof(DbAccess));

                using (MySqlCommand command = new MySqlCommand())
                {
                    command.CommandText = selectImportsOfConfiguration;
                    command.Connection = mySqlConnection;
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add(new MySqlParameter("@ConfigID", MySqlDbType.Int32) { Value = configId });

                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (!dataReader.IsClosed && dataReader.Read())
                        {
                            import = new Import()
                            {
                                ImportID = (int)dataReader["Imp_Id"],
                                ImportName = dataReader["Imp_Name"].ToString(),
                                ImportStartDate = dataReader.IsDBNull(dataReader.GetOrdinal("Imp_StartDate")) ? (DateTime?)null : (DateTime)dataReader["Imp_StartDate"],
                                ImportEndDate = dataReader.IsDBNull(dataReader.GetOrdinal("Imp_EndDate")) ? (DateTime?)null : (DateTime)dataReader["Imp_EndDate"],
                                ImportStatus = dataReader.IsDBNull(dataReader.GetOrdinal("Imp_Status")) ? -1 : (int)dataReader["Imp_Status"],
                                ImportNameFromTemplate = Resource.DataImporter_Dashboard_ImportNameFromTemplate,
                                ImportNameToTemplate = Resource.DataImporter_Dashboard_ImportNameToTemplate
                            };
                            import.SerializedImport = DIUtility.GetSerializedImport(import.ImportID);
                            imports.Add(import);
                        }
                    }
                }
                LogManager.Debug("End GetImportsByConfig", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting imports for config" + configId, typeof(DbAccess), ex);
            }
            finally
            {
                if (import != null)
                {
                    import.Dispose();
                    import = null;
                }
            }
            return imports;
        }

        public static List<Import> GetImports(MySqlConnection mySqlConnection)
        {
            // Lighter variant over all imports: only the configuration id, import id, start date
            // and status are read, and Configuration holds just ConfigID. Errors are logged and
            // the list read so far is returned.
            List<Import> imports = new List<Import>();
            try
            {
                LogManager.Debug("Start GetImports", typeof(DbAccess));

                using (MySqlCommand command = new MySqlCommand())
                {
                    command.CommandText = selectImports;
                    command.Connection = mySqlConnection;
                    command.CommandType = CommandType.Text;

                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (!dataReader.IsClosed && dataReader.Read())
                        {
                            imports.Add(new Import()
                            {
                                Configuration = new Configuration() {  ConfigID = (int)dataReader["configuration_config_id"] },
                                ImportID = (int)dataReader["Imp_Id"],   
                                ImportStartDate = dataReader.IsDBNull(dataReader.GetOrdinal("Imp_StartDate")) ? (DateTime?)null : (DateTime)dataReader["Imp_StartDate"],
                                ImportStatus = dataReader.IsDBNull(dataReader.GetOrdinal("Imp_Status")) ? -1 : (int)dataReader["Imp_Status"],
                                ImportNameFromTemplate = Resource.DataImporter_Dashboard_ImportNameFromTemplate,
                                ImportNameToTemplate = Resource.DataImporter_Dashboard_ImportNameToTemplate
                            });
                        }
                    }
                }

                LogManager.Debug("End GetImports", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                LogManager.Error("Error GetImports", typeof(DbAccess), ex);
            }

            return imports;
        }

        /// <summary>
        /// Method that return in imports by its status
        /// </summary>
        /// <param name="status">The status of the import</param>
        /// <returns>List of imports</returns>
        public static List<int> GetImportByStatus(int status)
        {
            LogManager.Debug("Get import with status: " + status, typeof(DbAccess));
            MySqlConnection connection = null;
            // Opens its own connection; errors are logged and rethrown. A null DIConfig instance
            // passes a null DbConfig, which GetConnectionString turns into an empty connection
            // string after logging.
            List<int> importIds = new List<int>();
            try
            {
                connection = MySqlConnection(DIConfig.DIConfigInstance?.DbConfig);
                OpenConnection(connection);
                using (MySqlCommand command = new MySqlCommand(selectImportByStatus, connection))
                {
                    command.Parameters.Add(new MySqlParameter("@ImpStatus", MySqlDbType.Int32) { Value = status });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            importIds.Add((int)dataReader["Imp_Id"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("An error occured while getting import with status: " + status, typeof(DbAccess), ex);
                throw;
            }
            finally
            {
                CloseConnection(connection);
            }
            return importIds;
        }

        /// <summary>
        /// Method that return imports that need to be refreshed at each start of the application
        /// </summary>
        /// <returns>List of imports</returns>
        public static List<Tuple<int, int>> GetActifImports()
        {
            LogManager.Debug("Get actif imports", typeof(DbAccess));
            MySqlConnection connection = null;
            List<Tuple<int, int>> imports = new List<Tuple<int, int>>();
            // Selects imports that have a status and whose status is neither Success nor Canceled.
            // Both enum values are written into the SQL as integers. Each tuple is (Imp_Id,
            // Config_Type).
            string selectActifImports = string.Format("SELECT Imp_Id, Config_Type FROM import INNER JOIN Configuration ON Import.Configuration_Config_Id = Configuration.Config_Id " +
		                    " where Imp_Status is not NULL and Imp_Status Not IN ({0}, {1} )", (int)DIEnum.ImportStatus.Success, (int)DIEnum.ImportStatus.Canceled);
        
            try
            {
                connection = MySqlConnection(DIConfig.DIConfigInstance.DbConfig);
                OpenConnection(connection);
                using (MySqlCommand command = new MySqlCommand(selectActifImports, connection))
                {
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            imports.Add(new Tuple<int, int>((int)dataReader["Imp_Id"], (int)dataReader["Config_Type"]));
                        }
                    }
                }
                LogManager.Debug("End actif imports", typeof(DbAccess));
            }
            catch (Exception ex)
            {
                // Errors are logged, and the tuples read before the failure are still returned.
                LogManager.Error("An error occured while getting actif imports ", typeof(DbAccess), ex);
            }
            finally
            {
                CloseConnection(connection);
            }

            return imports;
        }

        /// <summary>
        /// Method that return in import by its id
        /// </summary>
        /// <param name="importId">The id of the import</param>
        /// <returns>An import</returns>
        public static Import GetImportById(int importId)
        {
            LogManager.Debug("Get import with id: " + importId, typeof(DbAccess));
            MySqlConnection connection = null;
            // A fresh Import is returned when the id is unknown or an error occurs. A NULL
            // Imp_Name fails the string cast and ends in that logged path. ImportID is not set on
            // the object read from the row.
            Import import = new Import();
            try
            {
                connection = MySqlConnection(DIConfig.DIConfigInstance.DbConfig);
                OpenConnection(connection);
                using (MySqlCommand command = new MySqlCommand(selectImportById, connection))
                {
                    command.Parameters.Add(new MySqlParameter("@ImportID", MySqlDbType.Int32) { Value = importId });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            import = new Import()
                            {
                                ImportStartDate = dataReader.IsDBNull(dataReader.GetOrdinal("Imp_StartDate")) ? (DateTime?)null : (DateTime)dataReader["Imp_StartDate"],
                                ImportEndDate = dataReader.IsDBNull(dataReader.GetOrdinal("Imp_EndDate")) ? (DateTime?)null : (DateTime)dataReader["Imp_EndDate"],
                                ImportStatus = dataReader.IsDBNull(dataReader.GetOrdinal("Imp_Status")) ? -1 : (int)dataReader["Imp_Status"],
                                ImportName = (string)dataReader["Imp_Name"],
                                ImportNameFromTemplate = Resource.DataImporter_Dashboard_ImportNameFromTemplate,
                                ImportNameToTemplate = Resource.DataImporter_Dashboard_ImportNameToTemplate
                            };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("An error occured while getting import with id: " + importId, typeof(DbAccess), ex);
            }
            finally
            {
                CloseConnection(connection);
            }
            return import;
        }

        /// <summary>
        /// Method that returns the status of an import
        /// </summary>
        /// <param name="importId">The id of the import</param>
        /// <returns>The status of the import, -1 if not found</returns>
        public static int GetStatusImport(int importId)
        {
            LogManager.Debug("Get status of import with id: " + importId, typeof(DbAccess));
            MySqlConnection connection = null;
            // Returns -1 only when no row exists or on error. For a row whose Imp_Status is NULL,
            // TryParse fails and writes 0 into status.
            int status = -1;
            try
            {
                connection = MySqlConnection(DIConfig.DIConfigInstance.DbConfig);
                OpenConnection(connection);
                using (MySqlCommand command = new MySqlCommand(selectImportStatus, connection))
                {
                    command.Parameters.Add(new MySqlParameter("@ImportID", MySqlDbType.Int32) { Value = importId });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            int.TryParse(Convert.ToString(dataReader["Imp_Status"]), out status);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("An error occured while getting status of import : " + importId, typeof(DbAccess), ex);
            }
            finally
            {
                CloseConnection(connection);
            }
            return status;
        }

        /// <summary>
        /// Method that returns the source documents
        /// </summary>
        /// <param name="importID">ID of the import</param>
        /// <returns>List of source documents</returns>
        public static List<Document> GetSourceDocuments(int importID, MySqlConnection mySqlConnection)
        {
            // Returns the next batch to import: root documents of the import with no status yet or
            // marked Recovered, oldest modification date first, at most
            // DIConst.MaxNbDocToExtractOrImport rows. A row that fails to parse is logged and
            // skipped.
            List<Document> documentsList = new List<Document>();
            LogManager.Debug("Start GetSourceDocuments", typeof(DbAccess));
            using (MySqlCommand command = new MySqlCommand(selectSourceDocuments, mySqlConnection))
            {
                command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                command.Parameters.Add(new MySqlParameter("@maxLimit", MySqlDbType.Int32) { Value = DIConst.MaxNbDocToExtractOrImport });
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        try
                        {
                            Document doc = new Document()
                            {
                                Id = int.Parse(Convert.ToString(dataReader["Doc_Id"])),
                                IdSource = Convert.ToString(dataReader["Doc_IdSource"]),
                                Extension = Convert.ToString(dataReader["Doc_Extension"]),
                                Name = Convert.ToString(dataReader["Doc_Name"]),
                                Path = Convert.ToString(dataReader["Doc_Path"]),
                                Description = Convert.ToString(dataReader["Doc_Description"]),
                                IdFilingCategory = Convert.ToString(dataReader["FC_IdPortal"]),
                                IdPortal = Convert.ToString(dataReader["Doc_IdPortal"]),
                                ImportStatus = dataReader.IsDBNull(dataReader.GetOrdinal("Doc_ImportStatusId")) ? -1 : int.Parse(Convert.ToString(dataReader["Doc_ImportStatusId"]))
                            };
                            documentsList.Add(doc);
                        }
                        catch (Exception ex)
                        {
                            LogManager.Error("Error getting source document to import", typeof(DbAccess), ex);
                        }
                    }
                }
            }
            LogManager.Debug("End GetSourceDocuments", typeof(DbAccess));
            return documentsList;
        }

        /// <summary>
        /// Method that returns the number of source documents
        /// </summary>
        /// <param name="importID">ID of the import</param>
        /// <returns>Number of source documents</returns>
        public static int GetCountSourceDocuments(int importID, MySqlConnection mySqlConnection)
        {
            // Counts root documents in Submitted status, which is a different set from the one
            // GetSourceDocuments fetches.
            int NumberOfDocuments = 0;
            LogManager.Debug("Start GetCountSourceDocuments", typeof(DbAccess));
            using (MySqlCommand command = new MySqlCommand(selectCountDocumentsToImport, mySqlConnection))
            {
                command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                command.Parameters.AddWithValue("@status", (int)DIEnum.DocumentStatusEnum.Submitted);
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        NumberOfDocuments = int.Parse(dataReader["Items"].ToString());
                    }
                }
            }
            LogManager.Debug("End GetCountSourceDocuments", typeof(DbAccess));
            return NumberOfDocuments;
        }

        /// <summary>
        /// Method that returns the versions of a document
        /// </summary>
        /// <param name="importID">ID of the import</param>
        /// <returns>List of versions</returns>
        public static List<Document> GetDocumentVersions(int importID, MySqlConnection mySqlConnection, List<int> idsDocument)
        {
            // idsDocument is joined into text such as '12,15' for FIND_IN_SET; an empty list gives
            // '' and no rows. The query only returns rows with a parent, so ParentId parses.
            // Errors propagate.
            List<Document> versionsList = new List<Document>();
            using (MySqlCommand command = new MySqlCommand(selectDocumentVersions, mySqlConnection))
            {
                command.Parameters.Add(new MySqlParameter("@Import_Imp_Id", MySqlDbType.Int32) { Value = importID });
                command.Parameters.AddWithValue("@parentId", string.Join(",", idsDocument));
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        Document version = new Document()
                        {
                            Id = int.Parse(dataReader["Doc_Id"].ToString()),
                            ParentId = int.Parse(dataReader["Document_Doc_IdParent"].ToString()),
                            IdSource = dataReader["Doc_IdSource"].ToString(),
                            Extension = dataReader["Doc_Extension"].ToString(),
                            Name = dataReader["Doc_Name"].ToString(),
                            Path = dataReader["Doc_Path"].ToString(),
                            Description = dataReader["Doc_Description"]?.ToString(),
                            Version = int.Parse(dataReader["Doc_VersionNumber"].ToString()),
                            IdPortal = dataReader["Doc_IdPortal"].ToString()
                        };
                        versionsList.Add(version);
                    }
                }
            }
            return versionsList;
        }
        /// <summary>
        /// Method that returns the comments of a document
        /// </summary>
        /// <param name="idDocument">Id of the document</param>
        /// <returns>The list of comments</returns>
        public static List<string> GetDocumentComments(string idDocument, MySqlConnection mySqlConnection)
        {
            // idDocument is text bound to an Int32 parameter. Errors are logged, and an empty or
            // partial list is returned.
            List<string> commentsList = new List<string>();
            try
            {
                using (MySqlCommand command = new MySqlCommand(selectDocumentComments, mySqlConnection))
                {
                    command.Parameters.Add(new MySqlParameter("@Id_Document", MySqlDbType.Int32) { Value = idDocument });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            commentsList.Add(dataReader["Comment"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("Error getting comments of a document", typeof(DbAccess), ex);
            }
            return commentsList;
        }

        /// <summary>
        /// Method that returns the metadatas of documents
        /// </summary>
        /// <param name="idsDocument">IDs of the documents</param>
        /// <returns>List of metadatas with their values and ids</returns>
        public static List<DocumentMetadata> DocumentMetadatas(MySqlConnection mySqlConnection, List<int> idsDocument)
        {
            // Works in two steps. First each document's values are read with the mapped portal
            // metadata row id and the reader closes. Then FillMetadataPortalId resolves that row's
            // DMS id, since the connection carries only one open reader at a time.
            List<DocumentMetadata> documentMetadataList = new List<DocumentMetadata>();
            using (MySqlCommand command = new MySqlCommand(selectDocumentMetadatas, mySqlConnection))
            {
                command.Parameters.AddWithValue("@docId", string.Join(",", idsDocument));
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        var docmeta = new DocumentMetadata()
                        {

                            DocumentId = int.Parse(Convert.ToString(dataReader["document_doc_id"])),
                            MetaId = int.Parse(Convert.ToString(dataReader["Metadata_Meta_IdPortal"])),
                            MetaValue = dataReader["Meta_StringValue"].ToString(),
                        };

                        documentMetadataList.Add(docmeta);
                    }
                }
            }
            FillMetadataPortalId(documentMetadataList, mySqlConnection);
            return documentMetadataList;
        }

        /// <summary>
        /// Method that add the portal ID of the metadata
        /// </summary>
        /// <param name="documentMetadatas">list of document metadatas</param>
        private static void FillMetadataPortalId(List<DocumentMetadata> documentMetadatas, MySqlConnection mySqlConnection)
        {

            // Runs one query per entry. MetaId already holds the portal-side Meta_Id from the
            // mapping, and that row's Meta_IdDMS is stored in MetaIdPortal. Entries with no
            // matching metadata keep their previous MetaIdPortal.
            foreach (var metadata in documentMetadatas)
            {
                using (MySqlCommand command = new MySqlCommand(selectPortalIdMetadata, mySqlConnection))
                {
                    command.Parameters.Add(new MySqlParameter("@idMetadata", MySqlDbType.Int32) { Value = metadata.MetaId });
                    using (MySqlDataReader dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            metadata.MetaIdPortal = dataReader[0].ToString();
                        }
                    }
                }
            }
        }


        #region DELETE

        /// <summary>
        /// Method that removes errors for a single file
        /// </summary>
        /// <param name="docId">The ID of the file</param>
        public static void DeleteErrorMessagesForDocument(int docId)
        {
            LogManager.Debug(string.Format("Start deleting error messages for document id = {0}", docId), typeof(DbAccess));
            // Runs on the shared Utility connection; errors propagate to the caller.
            MySqlConnection connection = Utility.MySqlConnectionInstance;
            using (MySqlCommand command = new MySqlCommand())
            {
                command.CommandText = deleteErrorsForOneDocument;
                command.Parameters.AddWithValue("@doc_id", docId);
                command.Connection = connection;
                command.CommandType = CommandType.Text;
                command.ExecuteNonQuery();
            }
            LogManager.Debug(string.Format("End deleting error messages for document id = {0}", docId), typeof(DbAccess));
        }
        /// <summary>
        /// Remove a configuratin
        /// </summary>
        /// <param name="configId">The id fo the configuration</param>
        public static void RemoveConfiguration(int configId)
        {
            LogManager.Debug(string.Format("Start removing configuration with id = {0}", configId), typeof(DbAccess));
            // Sends the whole removeConfiguration script as one command on the shared connection,
            // and no transaction is opened here. A failure part way leaves the earlier deletes
            // done.
            MySqlConnection connection = Utility.MySqlConnectionInstance;
            using (MySqlCommand command = new MySqlCommand())
            {
                command.CommandText = removeConfiguration;
                command.Parameters.AddWithValue("@Config_Id", configId);
                command.Connection = connection;
                command.CommandType = CommandType.Text;
                command.ExecuteNonQuery();
            }
            LogManager.Debug(string.Format("End removing configuration with id = {0}", configId), typeof(DbAccess));
        }
        /// <summary>
        /// Remove an import
        /// </summary>
        /// <param name="importId">The id fo the import</param>
        public static void DeleteImport(int importId)
        {
            LogManager.Debug(string.Format("Start RemoveNewImport for idImport {0}", importId), typeof(DbAccess));
            // Runs the deleteImport cascade as one command on the shared connection with no
            // transaction. The import's configuration is kept.
            MySqlConnection connection = Utility.MySqlConnectionInstance;
            using (MySqlCommand command = new MySqlCommand())
            {
                command.CommandText = deleteImport;
                command.Parameters.AddWithValue("@importId", importId);
                command.Connection = connection;
                command.CommandType = CommandType.Text;
                command.ExecuteNonQuery();
            }
            LogManager.Debug(string.Format("End RemoveNewImport for idImport {0}", importId), typeof(DbAccess));
        }

        #endregion

        #region History Query

        private static string CreateQuery(string query, List<string> clausesList)
        {
            // Joins clauses into a WHERE list: ['a', 'b', 'c'] gives query + ' WHERE a AND b AND
            // c'. It also removes the first element from the caller's list, so that list is
            // changed after the call.
            if (clausesList.Count > 0)
            {
                query += wordWhere + clausesList[0];
                clausesList.RemoveAt(0);
            }

            foreach (var clause in clausesList)
            {
                query += wordAnd + clause;
            }
            return query;
        }

        /// <summary>
        /// create document filter clauses list
        /// </summary>
        /// <param name="filterObject"></param>
        /// <returns></returns>
        private static List<string> AddClauses(FilterObject filterObject)
        {
            var clausesList = new List<string>();
            // A parent clause always comes first. A blank value or '0' limits results to root
            // documents; idParentNull has no placeholder, so the argument is ignored. Any other
            // value selects that document and its versions.
            if (string.IsNullOrWhiteSpace(filterObject.IdParent) || filterObject.IdParent == "0")
            {
                clausesList.Add(string.Format(idParentNull, filterObject.IdParent));
            }
            else
            {
                clausesList.Add(string.Format(idParentLike, MySqlHelper.EscapeString(filterObject.IdParent)));
            }
            if (!string.IsNullOrWhiteSpace(filterObject.Document))
            {
                // Backslashes are doubled before EscapeString doubles them again, because the
                // value passes through two layers: the SQL string literal, then the LIKE pattern,
                // where backslash is the escape character. A Windows path 'C:\docs' becomes four
                // backslashes in the SQL text, which LIKE reads as one literal backslash.
                clausesList.Add(string.Format(docNameLike, MySqlHelper.EscapeString(filterObject.Document.Replace("\\", "\\\\"))));//%\ getting Windows environement file path
            }
            if (!string.IsNullOrWhiteSpace(filterObject.ErrorMessage))
            {
                clausesList.Add(string.Format(errorMessageLike, MySqlHelper.EscapeString(filterObject.ErrorMessage)));
            }
            if (!string.IsNullOrWhiteSpace(filterObject.IdDmsSource))
            {
                clausesList.Add(string.Format(idDMSSourceLike, MySqlHelper.EscapeString(filterObject.IdDmsSource)));
            }
            // IdIntern is checked for null rather than for blank, so a value of 0 still adds a
            // Doc_Id clause.
            if(filterObject.IdIntern != null)
            {
                clausesList.Add(string.Format(idInternEquals, MySqlHelper.EscapeString(filterObject.IdIntern.ToString())));
            }
            if (!string.IsNullOrWhiteSpace(filterObject.IdPortal))
            {
                clausesList.Add(string.Format(idPortalEquals, MySqlHelper.EscapeString(filterObject.IdPortal)));
            }
            if (!string.IsNullOrWhiteSpace(filterObject.Status))
            {
                // The 'all statuses' choice adds no condition. Otherwise statusLike compares with
                // NULL mapped to Undefined, so choosing Undefined also finds documents that have
                // no status.
                if (!filterObject.Status.Equals(DIConst.StatusAllValue.ToString()))
                {
                    clausesList.Add(string.Format(statusLike, MySqlHelper.EscapeString(filterObject.Status)));
                }
            }
            if (filterObject.ImportDate.HasValue)
            {
                // The date is formatted with DIConst.DateShortFormat and matched against
                // DATE_FORMAT(..., '%Y-%m-%d') text. Rows are found only when that format produces
                // the same year-month-day layout.
                clausesList.Add(string.Format(importDateLike, filterObject.ImportDate.Value.ToString(DIConst.DateShortFormat)));
            }

            return clausesList;
        }

        private static string selectSourceDocuments = @"
                                        SELECT Doc_Id
                                            , Document_Doc_IdParent
                                            , Doc_IdSource, Doc_Extension
                                            , Doc_VersionNumber
                                            , Doc_Name
                                            , Doc_IdPortal
                                            , Doc_Path
                                            , Doc_Description
                                            , Doc_ImportStatusId
                                            , (Select FC_IdDMS from filingcategory where FC_ID =
                                                           (SELECT FilingCategory_FC_IdPortal FROM mapping_filingcategory WHERE FilingCategory_FC_IdSource = document.FilingCategory_FC_IdSource)) FC_IdPortal
                                        FROM Document
                                        WHERE Document_Doc_IdParent IS NULL AND (Doc_ImportStatusId IS NULL OR Doc_ImportStatusId = " + (int)DIEnum.DocumentStatusEnum.Recovered + @"  ) AND Import_Imp_Id=@Import_Imp_Id Order by Doc_ModificationDate " +
                                        " LIMIT 0, @maxLimit";

        /// <summary>
        /// Shared head of the history query. A NULL status is returned as the Undefined value, so
        /// the display and statusLike both see that number.
        /// </summary>
        private static string selectDetailsDocumentsSelect = @"
                                     SELECT Doc_Id
                                             , Doc_IdSource
                                             , Doc_Extension
                                             , Doc_Name
                                             , Doc_Path
                                             , Doc_IdPortal
                                             , Doc_ImportDate
                                             , ifnull(Doc_ImportStatusId, " + (int)DIEnum.DocumentStatusEnum.Undefined + @") as Doc_ImportStatusId";

        /// <summary>
        /// For each document, builds one text of 'id = value' lines ordered by metadata DMS id,
        /// taking the string, date or number value in that order. It also builds a comma-separated
        /// list of distinct error messages. Both are correlated subqueries evaluated for each
        /// returned row.
        /// </summary>
        private static string selectDetailsDocumentsWithAdditionnalFields = @"
                                            , Doc_versionnumber as Doc_versionnumber
                                             ,(select group_concat(concat(m.Meta_IdDms, ' = ', case when dm.Meta_StringValue is not null then dm.Meta_StringValue
					                                                    when dm.Meta_DateValue is not null then DATE_FORMAT(dm.Meta_DateValue, '%Y-%m-%d %H:%i:%s')
					                                                    when dm.Meta_NumberValue is not null then dm.Meta_NumberValue
					                                                    else ''
					                                                    end) ORDER BY m.Meta_IdDms SEPARATOR'\n')
                                                from dataimporter.document_metadata dm
	                                                inner join dataimporter.metadata m on dm.Metadata_Meta_Id = m.Meta_Id
                                                where dm.Document_Doc_Id = Doc_Id) as Metadatas
                                            ,(SELECT  GROUP_CONCAT(DISTINCT Err_Message SEPARATOR ', ') FROM dataimporter.document_errormessage de where de.Document_Doc_Id = Doc_Id) as Err_Messages";

        /// <summary>
        /// Constant substitutes with the same column names, so the reader in GetHistoryDocuments
        /// works unchanged. VersionNumber then becomes 0, and no version counts are queried.
        /// </summary>
        private static string selectDetailsDocumentsWithoutAdditionnalFields = @"
                                             , 0 as Doc_versionnumber
                                             , '' as Metadatas
                                             , '' as Err_Messages";

        private static string selectDetailsDocumentsFrom = @"
                                        FROM dataimporter.Document doc
                                        WHERE Import_Imp_Id= @Import_Imp_Id {0} {1}
                                        LIMIT @minLimit, @maxLimit";

        /// <summary>
        /// Compares status as quoted text after mapping NULL to Undefined, with the enum value
        /// concatenated in when the class initialises.
        /// </summary>
        private static string statusLike = " AND ifnull(Doc_ImportStatusId, " + (int)DIEnum.DocumentStatusEnum.Undefined + ") = '{0}' ";
        #endregion
    }
}
