/*
 * Exception that StartService throws when the importer's Windows service could not be started. It
 * offers the usual constructors, plus the protected one that rebuilds an instance during
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace DICommon.Helper
{
    [Serializable]
    internal class DataImporterNotRunningException : Exception
    {
        public DataImporterNotRunningException()
        {
        }

        public DataImporterNotRunningException(string message) : base(message)
        {
        }

        public DataImporterNotRunningException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed so that serialization with [Serializable] can restore the base Exception fields.
        /// </summary>
        protected DataImporterNotRunningException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
