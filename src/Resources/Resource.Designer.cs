namespace DICommon.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée, destinée entre autres à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new DIResourceManager("DICommon.Resources.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string DataImpoerterUI_Wizard_ReloadFile {
            get {
                return ResourceManager.GetString("DataImpoerterUI_Wizard_ReloadFile", resourceCulture);
            }
        }
        
        public static string DataImporter_AddFC_DocumentNaming {
            get {
                return ResourceManager.GetString("DataImporter_AddFC_DocumentNaming", resourceCulture);
            }
        }
        
        public static string DataImporter_AddFC_FolderNaming {
            get {
                return ResourceManager.GetString("DataImporter_AddFC_FolderNaming", resourceCulture);
            }
        }
        
        public static string DataImporter_AddFC_PleaseWait {
            get {
                return ResourceManager.GetString("DataImporter_AddFC_PleaseWait", resourceCulture);
            }
        }
        
        public static string DataImporter_AddFC_PortalTree {
            get {
                return ResourceManager.GetString("DataImporter_AddFC_PortalTree", resourceCulture);
            }
        }
        
        public static string DataImporter_AddFC_RootFolder {
            get {
                return ResourceManager.GetString("DataImporter_AddFC_RootFolder", resourceCulture);
            }
        }
        
        public static string DataImporter_AddFC_SuccessfullyCreated {
            get {
                return ResourceManager.GetString("DataImporter_AddFC_SuccessfullyCreated", resourceCulture);
            }
        }
        
        public static string DataImporter_AddFC_TitleWindow {
            get {
                return ResourceManager.GetString("DataImporter_AddFC_TitleWindow", resourceCulture);
            }
        }
        
        public static string DataImporter_ApiKey {
            get {
                return ResourceManager.GetString("DataImporter_ApiKey", resourceCulture);
            }
        }
        
        public static string DataImporter_CalculateSHA256Error {
            get {
                return ResourceManager.GetString("DataImporter_CalculateSHA256Error", resourceCulture);
            }
        }
        
        public static string DataImporter_CannotDeleteXMLFile {
            get {
                return ResourceManager.GetString("DataImporter_CannotDeleteXMLFile", resourceCulture);
            }
        }
        
        public static string DataImporter_CannotMoveFile {
            get {
                return ResourceManager.GetString("DataImporter_CannotMoveFile", resourceCulture);
            }
        }
        
        public static string DataImporter_ConfigSave {
            get {
                return ResourceManager.GetString("DataImporter_ConfigSave", resourceCulture);
            }
        }
        
        public static string DataImporter_Configuration_ErrorConfigurationActive {
            get {
                return ResourceManager.GetString("DataImporter_Configuration_ErrorConfigurationActive", resourceCulture);
            }
        }
        
        public static string DataImporter_Configuration_ErrorImportInProgress {
            get {
                return ResourceManager.GetString("DataImporter_Configuration_ErrorImportInProgress", resourceCulture);
            }
        }
        
        public static string DataImporter_ConfigurationFailToSave {
            get {
                return ResourceManager.GetString("DataImporter_ConfigurationFailToSave", resourceCulture);
            }
        }
        
        public static string DataImporter_ConfigurationSavingError {
            get {
                return ResourceManager.GetString("DataImporter_ConfigurationSavingError", resourceCulture);
            }
        }
        
        public static string DataImporter_ConfigurationSuccessufulySaved {
            get {
                return ResourceManager.GetString("DataImporter_ConfigurationSuccessufulySaved", resourceCulture);
            }
        }
        
        public static string DataImporter_ConfigurationWithCommonFolders {
            get {
                return ResourceManager.GetString("DataImporter_ConfigurationWithCommonFolders", resourceCulture);
            }
        }
        
        public static string DataImporter_ConfigureDatabase {
            get {
                return ResourceManager.GetString("DataImporter_ConfigureDatabase", resourceCulture);
            }
        }
        
        public static string DataImporter_ConfigurePortal {
            get {
                return ResourceManager.GetString("DataImporter_ConfigurePortal", resourceCulture);
            }
        }
        
        public static string DataImporter_CreateMysqlServer {
            get {
                return ResourceManager.GetString("DataImporter_CreateMysqlServer", resourceCulture);
            }
        }
        
        public static string DataImporter_CreateMysqlServerTooltip {
            get {
                return ResourceManager.GetString("DataImporter_CreateMysqlServerTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_Dashboard_Configuration {
            get {
                return ResourceManager.GetString("DataImporter_Dashboard_Configuration", resourceCulture);
            }
        }
        
        public static string DataImporter_Dashboard_Import {
            get {
                return ResourceManager.GetString("DataImporter_Dashboard_Import", resourceCulture);
            }
        }
        
        public static string DataImporter_Dashboard_ImportNameFromTemplate {
            get {
                return ResourceManager.GetString("DataImporter_Dashboard_ImportNameFromTemplate", resourceCulture);
            }
        }
        
        public static string DataImporter_Dashboard_ImportNameToTemplate {
            get {
                return ResourceManager.GetString("DataImporter_Dashboard_ImportNameToTemplate", resourceCulture);
            }
        }
        
        public static string DataImporter_DatabaseCreationQuestion {
            get {
                return ResourceManager.GetString("DataImporter_DatabaseCreationQuestion", resourceCulture);
            }
        }
        
        public static string DataImporter_DatabaseCreationQuestionTitle {
            get {
                return ResourceManager.GetString("DataImporter_DatabaseCreationQuestionTitle", resourceCulture);
            }
        }
        
        public static string DataImporter_DataExtracter_NoFilingCategoryFound {
            get {
                return ResourceManager.GetString("DataImporter_DataExtracter_NoFilingCategoryFound", resourceCulture);
            }
        }
        
        public static string DataImporter_DataExtracter_NoNodePathConfigured {
            get {
                return ResourceManager.GetString("DataImporter_DataExtracter_NoNodePathConfigured", resourceCulture);
            }
        }
        
        public static string DataImporter_DataExtracter_NoRootPathConfigured {
            get {
                return ResourceManager.GetString("DataImporter_DataExtracter_NoRootPathConfigured", resourceCulture);
            }
        }
        
        public static string DataImporter_DbAccess_ErrorDbConnection {
            get {
                return ResourceManager.GetString("DataImporter_DbAccess_ErrorDbConnection", resourceCulture);
            }
        }
        
        public static string DataImporter_DBConfigPassword {
            get {
                return ResourceManager.GetString("DataImporter_DBConfigPassword", resourceCulture);
            }
        }
        
        public static string DataImporter_DBConfigPort {
            get {
                return ResourceManager.GetString("DataImporter_DBConfigPort", resourceCulture);
            }
        }
        
        public static string DataImporter_DBConfigServerName {
            get {
                return ResourceManager.GetString("DataImporter_DBConfigServerName", resourceCulture);
            }
        }
        
        public static string DataImporter_DBConfigServerNameSQLServer {
            get {
                return ResourceManager.GetString("DataImporter_DBConfigServerNameSQLServer", resourceCulture);
            }
        }
        
        public static string DataImporter_DBConfigUsePortalDB {
            get {
                return ResourceManager.GetString("DataImporter_DBConfigUsePortalDB", resourceCulture);
            }
        }
        
        public static string DataImporter_DBConfigUsePortalDBTooltip {
            get {
                return ResourceManager.GetString("DataImporter_DBConfigUsePortalDBTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_DBConfigUsername {
            get {
                return ResourceManager.GetString("DataImporter_DBConfigUsername", resourceCulture);
            }
        }
        
        public static string DataImporter_DeleteConfigurationTooltip {
            get {
                return ResourceManager.GetString("DataImporter_DeleteConfigurationTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_DeleteImportQuestion {
            get {
                return ResourceManager.GetString("DataImporter_DeleteImportQuestion", resourceCulture);
            }
        }
        
        public static string DataImporter_DeleteImportTooltip {
            get {
                return ResourceManager.GetString("DataImporter_DeleteImportTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_DisableConfigurationTooltip {
            get {
                return ResourceManager.GetString("DataImporter_DisableConfigurationTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_DisplayDetailsDocumentsTooltip {
            get {
                return ResourceManager.GetString("DataImporter_DisplayDetailsDocumentsTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_AddDocumentToPath_Error_INVALID_FILE_SIZE {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_AddDocumentToPath_Error_INVALID_FILE_SIZE", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_BAD_API_KEY {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_BAD_API_KEY", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_DISABLED_ACCOUNT {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_DISABLED_ACCOUNT", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_DOCUMENT_ADD_IN_DISABLED_FOLDER {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_DOCUMENT_ADD_IN_DISABLED_FOLDER", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_ACCESS_DENIED_HTTP_EXCEPTION {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_ACCESS_DENIED_HTTP_EXCEPTION", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_DefaultError {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_DefaultError", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_DOCUMENT_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_DOCUMENT_ALREADY_EXIST", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_DOCUMENT_NOTFOUND {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_DOCUMENT_NOTFOUND", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_FILE_MAX_SIZE_EXCEEDED {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_FILE_MAX_SIZE_EXCEEDED", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_FOLDER_NOTFOUND {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_FOLDER_NOTFOUND", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_INVALID_PASSWORD {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_INVALID_PASSWORD", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_INVALID_REQUEST_PARAMETER {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_INVALID_REQUEST_PARAMETER", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_MAX_USER_EXCEEDED {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_MAX_USER_EXCEEDED", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_PERMISSION_DENIED {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_PERMISSION_DENIED", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_PLUGIN_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_PLUGIN_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string DataImporter_DmsHelper_Error_RESOURCE_NOTFOUND {
            get {
                return ResourceManager.GetString("DataImporter_DmsHelper_Error_RESOURCE_NOTFOUND", resourceCulture);
            }
        }
        
        public static string DataImporter_EditConfigurationTooltip {
            get {
                return ResourceManager.GetString("DataImporter_EditConfigurationTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_EmptyApiKey {
            get {
                return ResourceManager.GetString("DataImporter_EmptyApiKey", resourceCulture);
            }
        }
        
        public static string DataImporter_EmptyFilingCategory {
            get {
                return ResourceManager.GetString("DataImporter_EmptyFilingCategory", resourceCulture);
            }
        }
        
        public static string DataImporter_EnableConfigurationTooltip {
            get {
                return ResourceManager.GetString("DataImporter_EnableConfigurationTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorAddingFilingCategory {
            get {
                return ResourceManager.GetString("DataImporter_ErrorAddingFilingCategory", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorConnectionPortal {
            get {
                return ResourceManager.GetString("DataImporter_ErrorConnectionPortal", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorDeletingImport {
            get {
                return ResourceManager.GetString("DataImporter_ErrorDeletingImport", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorExportingCsv {
            get {
                return ResourceManager.GetString("DataImporter_ErrorExportingCsv", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorExtraction {
            get {
                return ResourceManager.GetString("DataImporter_ErrorExtraction", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorExtractionDateFormat {
            get {
                return ResourceManager.GetString("DataImporter_ErrorExtractionDateFormat", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorExtractionDecimalType {
            get {
                return ResourceManager.GetString("DataImporter_ErrorExtractionDecimalType", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorImportFromDate {
            get {
                return ResourceManager.GetString("DataImporter_ErrorImportFromDate", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorImportToDate {
            get {
                return ResourceManager.GetString("DataImporter_ErrorImportToDate", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorLoadingConfiguration {
            get {
                return ResourceManager.GetString("DataImporter_ErrorLoadingConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorLoadingConfigurationsList {
            get {
                return ResourceManager.GetString("DataImporter_ErrorLoadingConfigurationsList", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorLoadingMetadataFile {
            get {
                return ResourceManager.GetString("DataImporter_ErrorLoadingMetadataFile", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorMovedToFolderError {
            get {
                return ResourceManager.GetString("DataImporter_ErrorMovedToFolderError", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorRootPaths {
            get {
                return ResourceManager.GetString("DataImporter_ErrorRootPaths", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorWhileClassifyFromHistory {
            get {
                return ResourceManager.GetString("DataImporter_ErrorWhileClassifyFromHistory", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorWhileCommentsExtraction {
            get {
                return ResourceManager.GetString("DataImporter_ErrorWhileCommentsExtraction", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorWhileCopyExtraction {
            get {
                return ResourceManager.GetString("DataImporter_ErrorWhileCopyExtraction", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorWhileExtraction {
            get {
                return ResourceManager.GetString("DataImporter_ErrorWhileExtraction", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorWhileImport {
            get {
                return ResourceManager.GetString("DataImporter_ErrorWhileImport", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorWhileMetadatasExtraction {
            get {
                return ResourceManager.GetString("DataImporter_ErrorWhileMetadatasExtraction", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorWhileVersionCopyExtraction {
            get {
                return ResourceManager.GetString("DataImporter_ErrorWhileVersionCopyExtraction", resourceCulture);
            }
        }
        
        public static string DataImporter_ErrorWhileVersionsExtraction {
            get {
                return ResourceManager.GetString("DataImporter_ErrorWhileVersionsExtraction", resourceCulture);
            }
        }
        
        public static string DataImporter_ExitWizardQuestion {
            get {
                return ResourceManager.GetString("DataImporter_ExitWizardQuestion", resourceCulture);
            }
        }
        
        public static string DataImporter_Field {
            get {
                return ResourceManager.GetString("DataImporter_Field", resourceCulture);
            }
        }
        
        public static string DataImporter_FieldMandatory {
            get {
                return ResourceManager.GetString("DataImporter_FieldMandatory", resourceCulture);
            }
        }
        
        public static string DataImporter_FileNotFoundError {
            get {
                return ResourceManager.GetString("DataImporter_FileNotFoundError", resourceCulture);
            }
        }
        
        public static string DataImporter_GetNbDocumentsByRootPathError {
            get {
                return ResourceManager.GetString("DataImporter_GetNbDocumentsByRootPathError", resourceCulture);
            }
        }
        
        public static string DataImporter_GetNbDocumentsToExtractError {
            get {
                return ResourceManager.GetString("DataImporter_GetNbDocumentsToExtractError", resourceCulture);
            }
        }
        
        public static string DataImporter_History_TooltipError {
            get {
                return ResourceManager.GetString("DataImporter_History_TooltipError", resourceCulture);
            }
        }
        
        public static string DataImporter_HomeIndexation {
            get {
                return ResourceManager.GetString("DataImporter_HomeIndexation", resourceCulture);
            }
        }
        
        public static string DataImporter_HomeNoLost {
            get {
                return ResourceManager.GetString("DataImporter_HomeNoLost", resourceCulture);
            }
        }
        
        public static string DataImporter_HomeSecurityDocuments {
            get {
                return ResourceManager.GetString("DataImporter_HomeSecurityDocuments", resourceCulture);
            }
        }
        
        public static string DataImporter_HomeSimplicity {
            get {
                return ResourceManager.GetString("DataImporter_HomeSimplicity", resourceCulture);
            }
        }
        
        public static string DataImporter_ImportVersionError {
            get {
                return ResourceManager.GetString("DataImporter_ImportVersionError", resourceCulture);
            }
        }
        
        public static string DataImporter_Install {
            get {
                return ResourceManager.GetString("DataImporter_Install", resourceCulture);
            }
        }
        
        public static string DataImporter_InstallMySQLInProgress {
            get {
                return ResourceManager.GetString("DataImporter_InstallMySQLInProgress", resourceCulture);
            }
        }
        
        public static string DataImporter_InvalidConfig {
            get {
                return ResourceManager.GetString("DataImporter_InvalidConfig", resourceCulture);
            }
        }
        
        public static string DataImporter_InvalidConfiguration {
            get {
                return ResourceManager.GetString("DataImporter_InvalidConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporter_InvalidConfigurationMappingFilingRule {
            get {
                return ResourceManager.GetString("DataImporter_InvalidConfigurationMappingFilingRule", resourceCulture);
            }
        }
        
        public static string DataImporter_InvalidConfigurationMappingMetadata {
            get {
                return ResourceManager.GetString("DataImporter_InvalidConfigurationMappingMetadata", resourceCulture);
            }
        }
        
        public static string DataImporter_InvalidFolderToQueueConfiguration {
            get {
                return ResourceManager.GetString("DataImporter_InvalidFolderToQueueConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporter_InvalidGenericConfiguration {
            get {
                return ResourceManager.GetString("DataImporter_InvalidGenericConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporter_InvalidProxytype {
            get {
                return ResourceManager.GetString("DataImporter_InvalidProxytype", resourceCulture);
            }
        }
        
        public static string DataImporter_InvalidValue {
            get {
                return ResourceManager.GetString("DataImporter_InvalidValue", resourceCulture);
            }
        }
        
        public static string DataImporter_Login {
            get {
                return ResourceManager.GetString("DataImporter_Login", resourceCulture);
            }
        }
        
        public static string DataImporter_MaxVersionsNumberError {
            get {
                return ResourceManager.GetString("DataImporter_MaxVersionsNumberError", resourceCulture);
            }
        }
        
        public static string DataImporter_MessageBoxTitleInformation {
            get {
                return ResourceManager.GetString("DataImporter_MessageBoxTitleInformation", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataSettings_DateFormat {
            get {
                return ResourceManager.GetString("DataImporter_MetadataSettings_DateFormat", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataSettings_DecimalSymbol {
            get {
                return ResourceManager.GetString("DataImporter_MetadataSettings_DecimalSymbol", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataSettings_GroupingSymbolNumber {
            get {
                return ResourceManager.GetString("DataImporter_MetadataSettings_GroupingSymbolNumber", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataSettings_IncorrectSymbols {
            get {
                return ResourceManager.GetString("DataImporter_MetadataSettings_IncorrectSymbols", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataSettings_Settings {
            get {
                return ResourceManager.GetString("DataImporter_MetadataSettings_Settings", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataSettings_Tooltip {
            get {
                return ResourceManager.GetString("DataImporter_MetadataSettings_Tooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataSettings_Type {
            get {
                return ResourceManager.GetString("DataImporter_MetadataSettings_Type", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataTooltip {
            get {
                return ResourceManager.GetString("DataImporter_MetadataTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataTypeAttribute {
            get {
                return ResourceManager.GetString("DataImporter_MetadataTypeAttribute", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataTypeAttributeValue {
            get {
                return ResourceManager.GetString("DataImporter_MetadataTypeAttributeValue", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataTypeCDATA {
            get {
                return ResourceManager.GetString("DataImporter_MetadataTypeCDATA", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataTypeElement {
            get {
                return ResourceManager.GetString("DataImporter_MetadataTypeElement", resourceCulture);
            }
        }
        
        public static string DataImporter_MetadataTypeText {
            get {
                return ResourceManager.GetString("DataImporter_MetadataTypeText", resourceCulture);
            }
        }
        
        public static string DataImporter_MySQL_SuccessfullyInstalled {
            get {
                return ResourceManager.GetString("DataImporter_MySQL_SuccessfullyInstalled", resourceCulture);
            }
        }
        
        public static string DataImporter_MySQLConfigRootUser {
            get {
                return ResourceManager.GetString("DataImporter_MySQLConfigRootUser", resourceCulture);
            }
        }
        
        public static string DataImporter_MySQLConfirmPassword {
            get {
                return ResourceManager.GetString("DataImporter_MySQLConfirmPassword", resourceCulture);
            }
        }
        
        public static string DataImporter_MySQLConfirmPasswordErrorMessage {
            get {
                return ResourceManager.GetString("DataImporter_MySQLConfirmPasswordErrorMessage", resourceCulture);
            }
        }
        
        public static string DataImporter_MySQLPassword {
            get {
                return ResourceManager.GetString("DataImporter_MySQLPassword", resourceCulture);
            }
        }
        
        public static string DataImporter_NewImportName {
            get {
                return ResourceManager.GetString("DataImporter_NewImportName", resourceCulture);
            }
        }
        
        public static string DataImporter_No {
            get {
                return ResourceManager.GetString("DataImporter_No", resourceCulture);
            }
        }
        
        public static string DataImporter_NoApiKeyFound {
            get {
                return ResourceManager.GetString("DataImporter_NoApiKeyFound", resourceCulture);
            }
        }
        
        public static string DataImporter_NoConfigFoundForPath {
            get {
                return ResourceManager.GetString("DataImporter_NoConfigFoundForPath", resourceCulture);
            }
        }
        
        public static string DataImporter_NoConfiguration {
            get {
                return ResourceManager.GetString("DataImporter_NoConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporter_Off {
            get {
                return ResourceManager.GetString("DataImporter_Off", resourceCulture);
            }
        }
        
        public static string DataImporter_On {
            get {
                return ResourceManager.GetString("DataImporter_On", resourceCulture);
            }
        }
        
        public static string DataImporter_OperationCanceledException {
            get {
                return ResourceManager.GetString("DataImporter_OperationCanceledException", resourceCulture);
            }
        }
        
        public static string DataImporter_PleaseRestartApp {
            get {
                return ResourceManager.GetString("DataImporter_PleaseRestartApp", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalAddress {
            get {
                return ResourceManager.GetString("DataImporter_PortalAddress", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalConfigPort {
            get {
                return ResourceManager.GetString("DataImporter_PortalConfigPort", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalConfiguration {
            get {
                return ResourceManager.GetString("DataImporter_PortalConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalConfigureProxy {
            get {
                return ResourceManager.GetString("DataImporter_PortalConfigureProxy", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalPassword {
            get {
                return ResourceManager.GetString("DataImporter_PortalPassword", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalProxyAuthentication {
            get {
                return ResourceManager.GetString("DataImporter_PortalProxyAuthentication", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalProxyConfiguration {
            get {
                return ResourceManager.GetString("DataImporter_PortalProxyConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalProxyLogin {
            get {
                return ResourceManager.GetString("DataImporter_PortalProxyLogin", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalProxyPassword {
            get {
                return ResourceManager.GetString("DataImporter_PortalProxyPassword", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalURLOrIP {
            get {
                return ResourceManager.GetString("DataImporter_PortalURLOrIP", resourceCulture);
            }
        }
        
        public static string DataImporter_PortalUsername {
            get {
                return ResourceManager.GetString("DataImporter_PortalUsername", resourceCulture);
            }
        }
        
        public static string DataImporter_PreferencesAdvancedParameters {
            get {
                return ResourceManager.GetString("DataImporter_PreferencesAdvancedParameters", resourceCulture);
            }
        }
        
        public static string DataImporter_PreferencesNbMaxThreads {
            get {
                return ResourceManager.GetString("DataImporter_PreferencesNbMaxThreads", resourceCulture);
            }
        }
        
        public static string DataImporter_PreferencesNbMaxThreadsTooltip {
            get {
                return ResourceManager.GetString("DataImporter_PreferencesNbMaxThreadsTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_PreferencesNbVersions {
            get {
                return ResourceManager.GetString("DataImporter_PreferencesNbVersions", resourceCulture);
            }
        }
        
        public static string DataImporter_PreferencesNbVersionsTooltip {
            get {
                return ResourceManager.GetString("DataImporter_PreferencesNbVersionsTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_RemoteFolderAccessError {
            get {
                return ResourceManager.GetString("DataImporter_RemoteFolderAccessError", resourceCulture);
            }
        }
        
        public static string DataImporter_RenameImportTooltip {
            get {
                return ResourceManager.GetString("DataImporter_RenameImportTooltip", resourceCulture);
            }
        }
        
        public static string DataImporter_RestMethods_Authenticate_Error_IncorrectPassword {
            get {
                return ResourceManager.GetString("DataImporter_RestMethods_Authenticate_Error_IncorrectPassword", resourceCulture);
            }
        }
        
        public static string DataImporter_Rules {
            get {
                return ResourceManager.GetString("DataImporter_Rules", resourceCulture);
            }
        }
        
        public static string DataImporter_SelectFolder {
            get {
                return ResourceManager.GetString("DataImporter_SelectFolder", resourceCulture);
            }
        }
        
        public static string DataImporter_Separator {
            get {
                return ResourceManager.GetString("DataImporter_Separator", resourceCulture);
            }
        }
        
        public static string DataImporter_ServiceNotRunning {
            get {
                return ResourceManager.GetString("DataImporter_ServiceNotRunning", resourceCulture);
            }
        }
        
        public static string DataImporter_StatusConfigurationDB {
            get {
                return ResourceManager.GetString("DataImporter_StatusConfigurationDB", resourceCulture);
            }
        }
        
        public static string DataImporter_StatusConfigurationKO {
            get {
                return ResourceManager.GetString("DataImporter_StatusConfigurationKO", resourceCulture);
            }
        }
        
        public static string DataImporter_StatusConfigurationOK {
            get {
                return ResourceManager.GetString("DataImporter_StatusConfigurationOK", resourceCulture);
            }
        }
        
        public static string DataImporter_StatusConfigurationPortal {
            get {
                return ResourceManager.GetString("DataImporter_StatusConfigurationPortal", resourceCulture);
            }
        }
        
        public static string DataImporter_TestDBConnectionFailed {
            get {
                return ResourceManager.GetString("DataImporter_TestDBConnectionFailed", resourceCulture);
            }
        }
        
        public static string DataImporter_TitleConfigurationDatabase {
            get {
                return ResourceManager.GetString("DataImporter_TitleConfigurationDatabase", resourceCulture);
            }
        }
        
        public static string DataImporter_TitleConfigurationMySQL {
            get {
                return ResourceManager.GetString("DataImporter_TitleConfigurationMySQL", resourceCulture);
            }
        }
        
        public static string DataImporter_TitleConfigurationPortal {
            get {
                return ResourceManager.GetString("DataImporter_TitleConfigurationPortal", resourceCulture);
            }
        }
        
        public static string DataImporter_TitleConfigurationPreferences {
            get {
                return ResourceManager.GetString("DataImporter_TitleConfigurationPreferences", resourceCulture);
            }
        }
        
        public static string DataImporter_TooltipAddEditConfiguration {
            get {
                return ResourceManager.GetString("DataImporter_TooltipAddEditConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporter_Validate {
            get {
                return ResourceManager.GetString("DataImporter_Validate", resourceCulture);
            }
        }
        
        public static string DataImporter_ValidConfig {
            get {
                return ResourceManager.GetString("DataImporter_ValidConfig", resourceCulture);
            }
        }
        
        public static string DataImporter_WebException_ConnectFailure {
            get {
                return ResourceManager.GetString("DataImporter_WebException_ConnectFailure", resourceCulture);
            }
        }
        
        public static string DataImporter_WebException_NameResolutionFailure {
            get {
                return ResourceManager.GetString("DataImporter_WebException_NameResolutionFailure", resourceCulture);
            }
        }
        
        public static string DataImporter_WebException_Timeout {
            get {
                return ResourceManager.GetString("DataImporter_WebException_Timeout", resourceCulture);
            }
        }
        
        public static string DataImporter_WithHeader {
            get {
                return ResourceManager.GetString("DataImporter_WithHeader", resourceCulture);
            }
        }
        
        public static string DataImporter_WithoutHeader {
            get {
                return ResourceManager.GetString("DataImporter_WithoutHeader", resourceCulture);
            }
        }
        
        public static string DataImporter_Wizard_MirovelDocumentsPath {
            get {
                return ResourceManager.GetString("DataImporter_Wizard_MirovelDocumentsPath", resourceCulture);
            }
        }
        
        public static string DataImporter_Wizard_Mapping_LoadingDoctypes {
            get {
                return ResourceManager.GetString("DataImporter_Wizard_Mapping_LoadingDoctypes", resourceCulture);
            }
        }
        
        public static string DataImporter_WizardMirovel_EndDate {
            get {
                return ResourceManager.GetString("DataImporter_WizardMirovel_EndDate", resourceCulture);
            }
        }
        
        public static string DataImporter_WizardMirovel_StartDate {
            get {
                return ResourceManager.GetString("DataImporter_WizardMirovel_StartDate", resourceCulture);
            }
        }
        
        public static string DataImporter_WizardNetworkConfig {
            get {
                return ResourceManager.GetString("DataImporter_WizardNetworkConfig", resourceCulture);
            }
        }
        
        public static string DataImporter_WizardNetworkConfigDomain {
            get {
                return ResourceManager.GetString("DataImporter_WizardNetworkConfigDomain", resourceCulture);
            }
        }
        
        public static string DataImporter_WizardNetworkConfigPassword {
            get {
                return ResourceManager.GetString("DataImporter_WizardNetworkConfigPassword", resourceCulture);
            }
        }
        
        public static string DataImporter_WizardNetworkConfigUsername {
            get {
                return ResourceManager.GetString("DataImporter_WizardNetworkConfigUsername", resourceCulture);
            }
        }
        
        public static string DataImporter_WizardTooltipNetworkFolder {
            get {
                return ResourceManager.GetString("DataImporter_WizardTooltipNetworkFolder", resourceCulture);
            }
        }
        
        public static string DataImporter_Yes {
            get {
                return ResourceManager.GetString("DataImporter_Yes", resourceCulture);
            }
        }
        
        public static string DataImporterApplicationName {
            get {
                return ResourceManager.GetString("DataImporterApplicationName", resourceCulture);
            }
        }
        
        public static string DataImporterError_CannotFindFileOrIncorrectFormat {
            get {
                return ResourceManager.GetString("DataImporterError_CannotFindFileOrIncorrectFormat", resourceCulture);
            }
        }
        
        public static string DataImporterError_StartImportWithSameSharedFolder {
            get {
                return ResourceManager.GetString("DataImporterError_StartImportWithSameSharedFolder", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_About {
            get {
                return ResourceManager.GetString("DataImporterMenu_About", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Configuration {
            get {
                return ResourceManager.GetString("DataImporterMenu_Configuration", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Dashboard {
            get {
                return ResourceManager.GetString("DataImporterMenu_Dashboard", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Database {
            get {
                return ResourceManager.GetString("DataImporterMenu_Database", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Home {
            get {
                return ResourceManager.GetString("DataImporterMenu_Home", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_LangDe {
            get {
                return ResourceManager.GetString("DataImporterMenu_LangDe", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_LangEn {
            get {
                return ResourceManager.GetString("DataImporterMenu_LangEn", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_LangEs {
            get {
                return ResourceManager.GetString("DataImporterMenu_LangEs", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_LangFr {
            get {
                return ResourceManager.GetString("DataImporterMenu_LangFr", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_LangIt {
            get {
                return ResourceManager.GetString("DataImporterMenu_LangIt", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_LangPt {
            get {
                return ResourceManager.GetString("DataImporterMenu_LangPt", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Language {
            get {
                return ResourceManager.GetString("DataImporterMenu_Language", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Maintenance {
            get {
                return ResourceManager.GetString("DataImporterMenu_Maintenance", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_OnlineHelp {
            get {
                return ResourceManager.GetString("DataImporterMenu_OnlineHelp", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Parameters {
            get {
                return ResourceManager.GetString("DataImporterMenu_Parameters", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Portal {
            get {
                return ResourceManager.GetString("DataImporterMenu_Portal", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Preferences {
            get {
                return ResourceManager.GetString("DataImporterMenu_Preferences", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Rules {
            get {
                return ResourceManager.GetString("DataImporterMenu_Rules", resourceCulture);
            }
        }
        
        public static string DataImporterMenu_Support {
            get {
                return ResourceManager.GetString("DataImporterMenu_Support", resourceCulture);
            }
        }
        
        public static string DataImporterProxyAutoDetect {
            get {
                return ResourceManager.GetString("DataImporterProxyAutoDetect", resourceCulture);
            }
        }
        
        public static string DataImporterProxyConfigureManually {
            get {
                return ResourceManager.GetString("DataImporterProxyConfigureManually", resourceCulture);
            }
        }
        
        public static string DataImporterUI_About_labelCopyright {
            get {
                return ResourceManager.GetString("DataImporterUI_About_labelCopyright", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ActifImportMsgBoxInformation {
            get {
                return ResourceManager.GetString("DataImporterUI_ActifImportMsgBoxInformation", resourceCulture);
            }
        }
        
        public static string DataImporterUI_All {
            get {
                return ResourceManager.GetString("DataImporterUI_All", resourceCulture);
            }
        }
        
        public static string DataImporterUI_AskStopRunningImports {
            get {
                return ResourceManager.GetString("DataImporterUI_AskStopRunningImports", resourceCulture);
            }
        }
        
        public static string DataImporterUI_BtnClassify {
            get {
                return ResourceManager.GetString("DataImporterUI_BtnClassify", resourceCulture);
            }
        }
        
        public static string DataImporterUI_BtnClassifyTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_BtnClassifyTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_BtnMoveToFolder {
            get {
                return ResourceManager.GetString("DataImporterUI_BtnMoveToFolder", resourceCulture);
            }
        }
        
        public static string DataImporterUI_BtnMoveToFolderTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_BtnMoveToFolderTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonContinueAfterStopContent {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonContinueAfterStopContent", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonContinueAfterStopTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonContinueAfterStopTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonContinueContent {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonContinueContent", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonContinueTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonContinueTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonStartContent {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonStartContent", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonStartNewImportTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonStartNewImportTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonStartTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonStartTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonStopContent {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonStopContent", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonStopTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonStopTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonSuspendContent {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonSuspendContent", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ButtonSuspendTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_ButtonSuspendTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_CallProcessError {
            get {
                return ResourceManager.GetString("DataImporterUI_CallProcessError", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ComboboxStatus_Error {
            get {
                return ResourceManager.GetString("DataImporterUI_ComboboxStatus_Error", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ComboboxStatus_InProgress {
            get {
                return ResourceManager.GetString("DataImporterUI_ComboboxStatus_InProgress", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ComboboxStatus_Success {
            get {
                return ResourceManager.GetString("DataImporterUI_ComboboxStatus_Success", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ComboboxStatus_Waiting {
            get {
                return ResourceManager.GetString("DataImporterUI_ComboboxStatus_Waiting", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Configuration_DeleteConfigurationConfirmation {
            get {
                return ResourceManager.GetString("DataImporterUI_Configuration_DeleteConfigurationConfirmation", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Configuration_DeleteConfigurationConfirmationQuestion {
            get {
                return ResourceManager.GetString("DataImporterUI_Configuration_DeleteConfigurationConfirmationQuestion", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Configuration_ErrorWhileDeletingConfiguration {
            get {
                return ResourceManager.GetString("DataImporterUI_Configuration_ErrorWhileDeletingConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Configuration_ErrorWhileEditingConfiguration {
            get {
                return ResourceManager.GetString("DataImporterUI_Configuration_ErrorWhileEditingConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Date_Import {
            get {
                return ResourceManager.GetString("DataImporterUI_Date_Import", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Desplay_per_Page {
            get {
                return ResourceManager.GetString("DataImporterUI_Desplay_per_Page", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Details_Title {
            get {
                return ResourceManager.GetString("DataImporterUI_Details_Title", resourceCulture);
            }
        }
        
        public static string DataImporterUI_DisplayDocuments {
            get {
                return ResourceManager.GetString("DataImporterUI_DisplayDocuments", resourceCulture);
            }
        }
        
        public static string DataImporterUI_DisplayVersions {
            get {
                return ResourceManager.GetString("DataImporterUI_DisplayVersions", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Document {
            get {
                return ResourceManager.GetString("DataImporterUI_Document", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Error {
            get {
                return ResourceManager.GetString("DataImporterUI_Error", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Error_Extraction {
            get {
                return ResourceManager.GetString("DataImporterUI_Error_Extraction", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Error_Import {
            get {
                return ResourceManager.GetString("DataImporterUI_Error_Import", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ErrorStartNewImport {
            get {
                return ResourceManager.GetString("DataImporterUI_ErrorStartNewImport", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ExportCSV {
            get {
                return ResourceManager.GetString("DataImporterUI_ExportCSV", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ExportCSVInProgress {
            get {
                return ResourceManager.GetString("DataImporterUI_ExportCSVInProgress", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ExportCSVSuccessfullyCreated {
            get {
                return ResourceManager.GetString("DataImporterUI_ExportCSVSuccessfullyCreated", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Extraction {
            get {
                return ResourceManager.GetString("DataImporterUI_Extraction", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Filter_Tooltip_CancelButton {
            get {
                return ResourceManager.GetString("DataImporterUI_Filter_Tooltip_CancelButton", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Filter_Tooltip_SearchButton {
            get {
                return ResourceManager.GetString("DataImporterUI_Filter_Tooltip_SearchButton", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Historic_Error {
            get {
                return ResourceManager.GetString("DataImporterUI_Historic_Error", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Home_Description {
            get {
                return ResourceManager.GetString("DataImporterUI_Home_Description", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ID_GED_Source {
            get {
                return ResourceManager.GetString("DataImporterUI_ID_GED_Source", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ID_Interne {
            get {
                return ResourceManager.GetString("DataImporterUI_ID_Interne", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ID_Portal {
            get {
                return ResourceManager.GetString("DataImporterUI_ID_Portal", resourceCulture);
            }
        }
        
        public static string DataImporterUi_Import {
            get {
                return ResourceManager.GetString("DataImporterUi_Import", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ItemsPerPage {
            get {
                return ResourceManager.GetString("DataImporterUI_ItemsPerPage", resourceCulture);
            }
        }
        
        public static string DataImporterUI_LoadImportText {
            get {
                return ResourceManager.GetString("DataImporterUI_LoadImportText", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_CheckPortalConnexion {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_CheckPortalConnexion", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_EndExtractForRootPath {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_EndExtractForRootPath", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_EndExtraction {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_EndExtraction", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_EndImport {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_EndImport", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_ImportFilingCategoriesAndMetadatas {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_ImportFilingCategoriesAndMetadatas", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_ImportToPortalFailed {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_ImportToPortalFailed", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_ImportToPortalQueueSuccess {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_ImportToPortalQueueSuccess", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_ImportToPortalSuccess {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_ImportToPortalSuccess", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_LoadingConfigFile {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_LoadingConfigFile", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_NbDocsToExtractByRootPath {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_NbDocsToExtractByRootPath", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_NbTotalDocsToExtract {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_NbTotalDocsToExtract", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_StartExtractForRootPath {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_StartExtractForRootPath", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_StartExtraction {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_StartExtraction", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Message_StartImport {
            get {
                return ResourceManager.GetString("DataImporterUI_Message_StartImport", resourceCulture);
            }
        }
        
        public static string DataImporterUI_MessageBoxTitleConfirmation {
            get {
                return ResourceManager.GetString("DataImporterUI_MessageBoxTitleConfirmation", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Metadata {
            get {
                return ResourceManager.GetString("DataImporterUI_Metadata", resourceCulture);
            }
        }
        
        public static string DataImporterUI_MySQLPortRangeTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_MySQLPortRangeTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_NB_Doc_Extract_Failed {
            get {
                return ResourceManager.GetString("DataImporterUI_NB_Doc_Extract_Failed", resourceCulture);
            }
        }
        
        public static string DataImporterUI_NB_Doc_Extracted {
            get {
                return ResourceManager.GetString("DataImporterUI_NB_Doc_Extracted", resourceCulture);
            }
        }
        
        public static string DataImporterUI_NB_Doc_Import_Failed {
            get {
                return ResourceManager.GetString("DataImporterUI_NB_Doc_Import_Failed", resourceCulture);
            }
        }
        
        public static string DataImporterUI_NB_Doc_Imported {
            get {
                return ResourceManager.GetString("DataImporterUI_NB_Doc_Imported", resourceCulture);
            }
        }
        
        public static string DataImporterUI_NB_Doc_ToExtract {
            get {
                return ResourceManager.GetString("DataImporterUI_NB_Doc_ToExtract", resourceCulture);
            }
        }
        
        public static string DataImporterUI_NB_Doc_ToImport {
            get {
                return ResourceManager.GetString("DataImporterUI_NB_Doc_ToImport", resourceCulture);
            }
        }
        
        public static string DataImporterUI_NbVersions {
            get {
                return ResourceManager.GetString("DataImporterUI_NbVersions", resourceCulture);
            }
        }
        
        public static string DataImporterUI_NewConfiguration {
            get {
                return ResourceManager.GetString("DataImporterUI_NewConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporterUI_NoImports {
            get {
                return ResourceManager.GetString("DataImporterUI_NoImports", resourceCulture);
            }
        }
        
        public static string DataImporterUI_NumVersion {
            get {
                return ResourceManager.GetString("DataImporterUI_NumVersion", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Refresh {
            get {
                return ResourceManager.GetString("DataImporterUI_Refresh", resourceCulture);
            }
        }
        
        public static string DataImporterUI_ResumeImportText {
            get {
                return ResourceManager.GetString("DataImporterUI_ResumeImportText", resourceCulture);
            }
        }
        
        public static string DataImporterUI_SelectImportMessage {
            get {
                return ResourceManager.GetString("DataImporterUI_SelectImportMessage", resourceCulture);
            }
        }
        
        public static string DataImporterUI_StartExtractionDocument {
            get {
                return ResourceManager.GetString("DataImporterUI_StartExtractionDocument", resourceCulture);
            }
        }
        
        public static string DataImporterUI_StartExtractionOfMetadataFile {
            get {
                return ResourceManager.GetString("DataImporterUI_StartExtractionOfMetadataFile", resourceCulture);
            }
        }
        
        public static string DataImporterUI_StartImportText {
            get {
                return ResourceManager.GetString("DataImporterUI_StartImportText", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Status {
            get {
                return ResourceManager.GetString("DataImporterUI_Status", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Status_Ended {
            get {
                return ResourceManager.GetString("DataImporterUI_Status_Ended", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Status_InProgress {
            get {
                return ResourceManager.GetString("DataImporterUI_Status_InProgress", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Status_Stopping {
            get {
                return ResourceManager.GetString("DataImporterUI_Status_Stopping", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Status_Suspended {
            get {
                return ResourceManager.GetString("DataImporterUI_Status_Suspended", resourceCulture);
            }
        }
        
        public static string DataImporterUI_StopImportMsgBoxQuestion {
            get {
                return ResourceManager.GetString("DataImporterUI_StopImportMsgBoxQuestion", resourceCulture);
            }
        }
        
        public static string DataImporterUI_StopImportText {
            get {
                return ResourceManager.GetString("DataImporterUI_StopImportText", resourceCulture);
            }
        }
        
        public static string DataImporterUI_SuspendImportText {
            get {
                return ResourceManager.GetString("DataImporterUI_SuspendImportText", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Timeleft {
            get {
                return ResourceManager.GetString("DataImporterUI_Timeleft", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TimeSpent {
            get {
                return ResourceManager.GetString("DataImporterUI_TimeSpent", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Tooltip_Details {
            get {
                return ResourceManager.GetString("DataImporterUI_Tooltip_Details", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeConfiguration_Mirovel {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeConfiguration_Mirovel", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeConfiguration_MirovelTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeConfiguration_MirovelTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeConfiguration_FolderToQueue {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeConfiguration_FolderToQueue", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeConfiguration_FolderToQueueShort {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeConfiguration_FolderToQueueShort", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeConfiguration_FolderToQueueTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeConfiguration_FolderToQueueTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeConfiguration_Generic {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeConfiguration_Generic", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeConfiguration_GenericShort {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeConfiguration_GenericShort", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeConfiguration_GenericTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeConfiguration_GenericTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeProxy_AutomaticProxy {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeProxy_AutomaticProxy", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeProxy_ManualProxy {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeProxy_ManualProxy", resourceCulture);
            }
        }
        
        public static string DataImporterUI_TypeProxy_None {
            get {
                return ResourceManager.GetString("DataImporterUI_TypeProxy_None", resourceCulture);
            }
        }
        
        public static string DataImporterUI_User {
            get {
                return ResourceManager.GetString("DataImporterUI_User", resourceCulture);
            }
        }
        
        public static string DataImporterUI_VersionDocument {
            get {
                return ResourceManager.GetString("DataImporterUI_VersionDocument", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Window_DetailsTitle {
            get {
                return ResourceManager.GetString("DataImporterUI_Window_DetailsTitle", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_CancelButtonContent {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_CancelButtonContent", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_ConfigurationNameAlreadyUser {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_ConfigurationNameAlreadyUser", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_CreateFilingCategory {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_CreateFilingCategory", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_DatabaseConnectionFailed {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_DatabaseConnectionFailed", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_DataImporterModelName {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_DataImporterModelName", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Mirovel_Database {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Mirovel_Database", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Mirovel_Parameters {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Mirovel_Parameters", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Mirovel_RemoteFolder {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Mirovel_RemoteFolder", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Mirovel_StartsWith {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Mirovel_StartsWith", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MirovelConfigureMapping {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MirovelConfigureMapping", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MirovelConfigureMappingDescription {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MirovelConfigureMappingDescription", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Download {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Download", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_EditConfigInfoUseSameFile {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_EditConfigInfoUseSameFile", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_ErrorValidatingMapping {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_ErrorValidatingMapping", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Folder {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Folder", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Folder_AddNewFolderToWatch {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Folder_AddNewFolderToWatch", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Folder_DeleteCurrentFolder {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Folder_DeleteCurrentFolder", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderToQueueConfig {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderToQueueConfig", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderToQueueConfiguration {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderToQueueConfiguration", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderToQueueDescription {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderToQueueDescription", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderUC_AtLeastOneFolderMessage {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderUC_AtLeastOneFolderMessage", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderUC_DeleteImportedFile {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderUC_DeleteImportedFile", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderUC_EmpTyFolerMessage {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderUC_EmpTyFolerMessage", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderUC_EmptyIdentifierMessage {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderUC_EmptyIdentifierMessage", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderUC_EmptyValueMessage {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderUC_EmptyValueMessage", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderUC_FolderAlreadyConfiguredMessage {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderUC_FolderAlreadyConfiguredMessage", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderUseMetadata {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderUseMetadata", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_FolderUseSameName {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_FolderUseSameName", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Information {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Information", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_IntoMetadataFile {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_IntoMetadataFile", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_InvalidAssociation_EmptyDocType {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_InvalidAssociation_EmptyDocType", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_InvalidAssociation_ModelMetadatas {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_InvalidAssociation_ModelMetadatas", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_InvalidAssociation_PortalMandatoryMetadatas {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_InvalidAssociation_PortalMandatoryMetadatas", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Mapping {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Mapping", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MappingMetadatas {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MappingMetadatas", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Metadata {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Metadata", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Metadata_AddNewMetadata {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Metadata_AddNewMetadata", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Metadata_DeleteCurrentMetadata {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Metadata_DeleteCurrentMetadata", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MetadataExample {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MetadataExample", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MetadataExampleDescription1 {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MetadataExampleDescription1", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MetadataExampleDescription2 {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MetadataExampleDescription2", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MetadataPageDescription {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MetadataPageDescription", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MetadataPageMessage {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MetadataPageMessage", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MetadatasXMLFileInvalid {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MetadatasXMLFileInvalid", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MetadataUC_IdentifierLabel {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MetadataUC_IdentifierLabel", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_MetadataUC_ValueLabel {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_MetadataUC_ValueLabel", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_NewImport {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_NewImport", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_NextButtonContent {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_NextButtonContent", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_PortalDocTypes {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_PortalDocTypes", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_PreviousButtonContent {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_PreviousButtonContent", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_PutConfigurationName {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_PutConfigurationName", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Refresh {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Refresh", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_ReloadFileTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_ReloadFileTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_SaveButtonContent {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_SaveButtonContent", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_SavingConfigurationError {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_SavingConfigurationError", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_SelectConfigurationMetadataFile {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_SelectConfigurationMetadataFile", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_SelectConfigurationMetadataFileTooltip {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_SelectConfigurationMetadataFileTooltip", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_SelectConfigurationMetadataFileTooltipExample {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_SelectConfigurationMetadataFileTooltipExample", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_SelectConfigurationType {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_SelectConfigurationType", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_SelectDocumentToClassIntoPortal {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_SelectDocumentToClassIntoPortal", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_SelectMetadataFilesFolders {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_SelectMetadataFilesFolders", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_Type {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_Type", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_WatchSubfolder {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_WatchSubfolder", resourceCulture);
            }
        }
        
        public static string DataImporterUI_Wizard_WithSameNameAsMetadataFile {
            get {
                return ResourceManager.GetString("DataImporterUI_Wizard_WithSameNameAsMetadataFile", resourceCulture);
            }
        }
        
        public static string DateImporter_DateFormat_Day {
            get {
                return ResourceManager.GetString("DateImporter_DateFormat_Day", resourceCulture);
            }
        }
        
        public static string DateImporter_DateFormat_Month {
            get {
                return ResourceManager.GetString("DateImporter_DateFormat_Month", resourceCulture);
            }
        }
        
        public static string DateImporter_DateFormat_Year {
            get {
                return ResourceManager.GetString("DateImporter_DateFormat_Year", resourceCulture);
            }
        }
        
        public static string DateImporter_GroupingSymbolSpace {
            get {
                return ResourceManager.GetString("DateImporter_GroupingSymbolSpace", resourceCulture);
            }
        }
        
        public static string DateImporter_TypeDate {
            get {
                return ResourceManager.GetString("DateImporter_TypeDate", resourceCulture);
            }
        }
        
        public static string DateImporter_TypeDecimal {
            get {
                return ResourceManager.GetString("DateImporter_TypeDecimal", resourceCulture);
            }
        }
        
        public static string DateImporter_TypeNumeric {
            get {
                return ResourceManager.GetString("DateImporter_TypeNumeric", resourceCulture);
            }
        }
        
        public static string DateImporter_TypeString {
            get {
                return ResourceManager.GetString("DateImporter_TypeString", resourceCulture);
            }
        }
    }
}
