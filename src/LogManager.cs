/*
 * Static log4net wrappers, one per level. Each gets a logger for the given type, finds the method
 * that called it, appends a tab and "[Type.Method]" to the message, and logs it with the optional
 * exception. No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Diagnostics;
namespace DICommon
{
    public class LogManager
    {
        public static void Debug(string logMessage, Type type, Exception ex = null)
        {
            var log = log4net.LogManager.GetLogger(type);
            // Frame 0 is this wrapper and frame 1 is its caller, so the name comes from the
            // calling method while the class part comes from the type argument. For example, type
            // App.Importer called from Run gives "[App.Importer.Run]".
            System.Reflection.MethodBase methode = new StackTrace().GetFrame(1).GetMethod();
            string fullName = type.FullName + "." + methode.Name;
            log.Debug(logMessage + "\t[" + fullName + "]", ex);
        }

        public static void Info(string logMessage, Type type, Exception ex = null)
        {
            var log = log4net.LogManager.GetLogger(type);
            System.Reflection.MethodBase methode = new StackTrace().GetFrame(1).GetMethod();
            string fullName = type.FullName + "." + methode.Name;
            log.Info(logMessage + "\t[" + fullName + "]", ex);
        }

        public static void Error(string logMessage, Type type, Exception ex = null)
        {
            var log = log4net.LogManager.GetLogger(type);
            System.Reflection.MethodBase methode = new StackTrace().GetFrame(1).GetMethod();
            string fullName = type.FullName + "." + methode.Name;
            log.Error(logMessage + "\t[" + fullName + "]", ex);
        }

        /// <summary>
        /// Write a "fatal" level log message
        /// </summary>
        /// <param name="logMessage"></param>
        /// <param name="ex"></param>
        public static void Fatal(string logMessage, Type type, Exception ex = null)
        {
            var log = log4net.LogManager.GetLogger(type);
            // The same caller lookup as the other levels, so Fatal entries carry the same suffix
            // format.
            System.Reflection.MethodBase methode = new StackTrace().GetFrame(1).GetMethod();
            string fullName = type.FullName + "." + methode.Name;
            log.Fatal(logMessage + "\t[" + fullName + "]", ex);
        }

        public static void Warn(string logMessage, Type type, Exception ex = null)
        {
            var log = log4net.LogManager.GetLogger(type);
            System.Reflection.MethodBase methode = new StackTrace().GetFrame(1).GetMethod();
            string fullName = type.FullName + "." + methode.Name;
            log.Warn(logMessage + "\t[" + fullName + "]", ex);
        }
    }
}
