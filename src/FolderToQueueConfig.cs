/*
 * Stores a list of folder-to-queue entries in the XML file at DIConst.FolderToQueueConfigFile.
 * Load returns the deserialized list, or throws a wrapped invalid-configuration error when the
 * failure's innermost frame is a method named like this one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Serialization;

namespace DICommon
{
    public class FolderToQueueConfig : ICloneable
    {

        public List<ConfigurationFolder> Configurations
        {
            get; set;
        }

        public FolderToQueueConfig()
        {
            Configurations = new List<ConfigurationFolder>();
        }
        public void Save()
        {
            ObjectXMLSerializer<FolderToQueueConfig>.Save(this, DIConst.FolderToQueueConfigFile);
        }

        public static FolderToQueueConfig Load()
        {
            FolderToQueueConfig folderToQueueConfig = null;
            try
            {
                folderToQueueConfig = ObjectXMLSerializer<FolderToQueueConfig>.Load(DIConst.FolderToQueueConfigFile);
            }
            catch (Exception exc)
            {
                // Frame 0 of the exception's trace is where it was thrown, and frame 0 of a new
                // trace is this Load method. Only the method names are compared, so an exception
                // thrown inside any method named Load is wrapped, while others are rethrown
                // unchanged.
                MethodBase throwingMethod = new StackTrace(exc).GetFrame(0).GetMethod();
                if (new StackTrace().GetFrame(0).GetMethod().Name != throwingMethod.Name)
                {
                    throw;
                }
                else
                {
                    throw new Exception(string.Format(DICommon.Resources.Resource.DataImporter_InvalidConfiguration, DIConst.FolderToQueueConfigFile), exc);
                }
            }
            return folderToQueueConfig;
        }

        public object Clone()
        {
            // This is a shallow copy, so the clone shares the same Configurations list and
            // entries.
            return MemberwiseClone();
        }
    }
}
