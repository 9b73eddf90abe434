-- Creates the dataimporter database and the tables DbAccess reads and writes.
CREATE DATABASE IF NOT EXISTS dataimporter CHARACTER SET utf8;
USE dataimporter;

CREATE TABLE IF NOT EXISTS configuration (
  Config_Id int(11) NOT NULL AUTO_INCREMENT,
  Config_Name varchar(255) NOT NULL,
  Config_Type int(11) NOT NULL,
  Config_SerializedConfig longblob,
  Config_FileData longblob,
  PRIMARY KEY (Config_Id)
) DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS import (
  Imp_Id int(11) NOT NULL AUTO_INCREMENT,
  Imp_Name varchar(255) NOT NULL DEFAULT '',
  Imp_StartDate datetime DEFAULT NULL,
  Imp_EndDate datetime DEFAULT NULL,
  Imp_Status int(11) DEFAULT NULL,
  Configuration_Config_Id int(11) NOT NULL,
  PRIMARY KEY (Imp_Id)
) DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS filingcategory (
  FC_Id int(11) NOT NULL AUTO_INCREMENT,
  FC_IdDMS varchar(255) DEFAULT NULL,
  Import_Imp_Id int(11) NOT NULL,
  PRIMARY KEY (FC_Id)
) DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS mapping_filingcategory (
  FilingCategory_FC_IdSource int(11) NOT NULL,
  FilingCategory_FC_IdPortal int(11) NOT NULL,
  PRIMARY KEY (FilingCategory_FC_IdSource, FilingCategory_FC_IdPortal)
) DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS metadata (
  Meta_Id int(11) NOT NULL AUTO_INCREMENT,
  Meta_IdDMS varchar(255) DEFAULT NULL,
  FilingCategory_FC_Id int(11) NOT NULL,
  Meta_IsMandatory bit(1) DEFAULT NULL,
  Meta_XPath text,
  Import_Imp_Id int(11) NOT NULL,
  MetadataType_Metat_Id int(11) DEFAULT NULL,
  PRIMARY KEY (Meta_Id)
) DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS metadata_setting (
  Meta_Id int(11) NOT NULL AUTO_INCREMENT,
  Meta_DateFormat varchar(200) DEFAULT NULL,
  Meta_DecimalSeparator varchar(200) DEFAULT NULL,
  Meta_GroupNumeric varchar(200) DEFAULT NULL,
  PRIMARY KEY (Meta_Id),
  FOREIGN KEY (Meta_Id) REFERENCES metadata(Meta_Id)
) DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS mapping_metadata (
  Metadata_Meta_IdSource int(11) NOT NULL,
  Metadata_Meta_IdPortal int(11) NOT NULL,
  PRIMARY KEY (Metadata_Meta_IdSource, Metadata_Meta_IdPortal)
) DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS document (
  Doc_Id int(11) NOT NULL AUTO_INCREMENT,
  Document_Doc_IdParent int(11) DEFAULT NULL,
  Doc_IdSource varchar(500) DEFAULT NULL,
  Doc_IdPortal int(11) DEFAULT NULL,
  Doc_Path text,
  Doc_Name text,
  Doc_Extension varchar(50) DEFAULT NULL,
  Doc_Description text,
  Doc_VersionNumber int(11) DEFAULT NULL,
  Doc_CreationDate datetime DEFAULT NULL,
  Doc_ModificationDate datetime DEFAULT NULL,
  FilingCategory_FC_IdSource int(11) DEFAULT NULL,
  Doc_ImportStatusId int(11) DEFAULT NULL,
  Doc_ImportDate datetime DEFAULT NULL,
  Import_Imp_Id int(11) NOT NULL,
  PRIMARY KEY (Doc_Id)
) DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS document_metadata (
  Document_Doc_Id int(11) NOT NULL,
  Metadata_Meta_Id int(11) NOT NULL,
  Meta_StringValue text,
  Meta_DateValue datetime DEFAULT NULL,
  Meta_NumberValue decimal(20,6) DEFAULT NULL,
  PRIMARY KEY (Document_Doc_Id, Metadata_Meta_Id)
) DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS document_comment (
  Comment_Id int(11) NOT NULL AUTO_INCREMENT,
  Document_Doc_Id int(11) NOT NULL,
  Comment text,
  PRIMARY KEY (Comment_Id)
) DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS document_errormessage (
  Err_Id int(11) NOT NULL AUTO_INCREMENT,
  Document_Doc_Id int(11) NOT NULL,
  Err_Message text,
  Err_Date datetime DEFAULT NULL,
  PRIMARY KEY (Err_Id)
) DEFAULT CHARSET=utf8;
