/*
 * Turns an XML string into an object of type T with XmlSerializer, reading through an XmlReader
 * that ignores DTDs and has no XmlResolver. DeserializeFromString lets exceptions reach the
 * caller, while FromXml returns default(T) on any failure.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace BaseUpdateLib
{
    public sealed class Serializing
    {
        /// <summary>
        /// Malformed XML, or a root element that does not match T, throws InvalidOperationException
        /// to the caller; a null string throws from the StringReader constructor.
        /// </summary>
        public static T DeserializeFromString<T>(string value)
        {
            T obj;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            StringReader stringReader = new StringReader(value);
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (XmlReader xmlReader = XmlReader.Create(stringReader, settings))
            {
                obj = (T)xmlSerializer.Deserialize(xmlReader);
            }
            stringReader.Close();
            return obj;
        }

        /// <summary>
        /// Callers must treat default(T), which is null for reference types, as failure, because
        /// non-XML input, a mismatched type and a null string all end here without an exception.
        /// </summary>
        public static T FromXml<T>(string xml)
        {
            T returnedXmlClass = default(T);

            try
            {
                using (TextReader reader = new StringReader(xml))
                {
                    try
                    {
                        XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                        using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                        {
                            returnedXmlClass =
                                (T)new XmlSerializer(typeof(T)).Deserialize(xmlReader);
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // String passed is not XML, simply return the default value
                    }
                }
            }
            catch (Exception)
            {
            }

            return returnedXmlClass;
        }
    }
}
