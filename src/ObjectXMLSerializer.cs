using System;
using System.IO;
using System.Xml.Serialization;

namespace DICommon
{
    /// <summary>
    /// Reads and writes settings objects as XML files or bytes with XmlSerializer.
    /// </summary>
    public static class ObjectXMLSerializer<T> where T : class
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(T));

        /// <summary>
        /// A file that cannot be read as T raises an exception thrown here, wrapping the cause.
        /// </summary>
        public static T Load(string path)
        {
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    return (T)Serializer.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(string.Format("{0} cannot be read as {1}", path, typeof(T).Name), ex);
            }
        }

        public static void Save(T obj, string path)
        {
            using (FileStream stream = File.Create(path))
            {
                Serializer.Serialize(stream, obj);
            }
        }

        public static T Deserialize(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                return (T)Serializer.Deserialize(stream);
            }
        }

        public static byte[] ObjectToByteArray(T obj)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, obj);
                return stream.ToArray();
            }
        }
    }
}
