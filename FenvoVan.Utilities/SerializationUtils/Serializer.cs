using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace FenvoVan.Utilities.SerializationUtils
{
    /// <summary>
    /// Writes objects to XML files and reads them back with XmlSerializer.
    /// </summary>
    public static class Serializer
    {
        public static void SerializeXml(object serializationObject, string fullPath)
        {
            XmlSerializer serializer = new XmlSerializer(serializationObject.GetType());
            using (StreamWriter writer = new StreamWriter(fullPath))
            {
                serializer.Serialize(writer, serializationObject);
            }
        }

        /// <summary>
        /// The object the file holds. With catchExceptions a file that can't be read gives null;
        /// with useCanDeserializeToCheck so does a file whose root is not of the type.
        /// </summary>
        public static object DeserializeXml(Type serializationClass, string fullPath, bool catchExceptions, bool useCanDeserializeToCheck)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(serializationClass);
                using (XmlReader reader = XmlReader.Create(File.OpenRead(fullPath), new XmlReaderSettings { CloseInput = true }))
                {
                    if (useCanDeserializeToCheck && !serializer.CanDeserialize(reader))
                    {
                        return null;
                    }
                    return serializer.Deserialize(reader);
                }
            }
            catch (Exception) when (catchExceptions)
            {
                return null;
            }
        }
    }
}
