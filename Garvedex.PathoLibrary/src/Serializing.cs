/*
 * Converts objects to and from XML with XmlSerializer, in strings or in files. The file methods
 * wrap the string ones. DeserializeFromFile reads the whole file with the encoding from
 * FileEncoding.DetectFileEncoding and then deserializes; SerializeToFile serializes and overwrites
 * the target file.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using Garvedex.PathoLibrary.SimpleHelpers;

namespace Garvedex.PathoLibrary
{
    public class Serializing
    {
        public T Deserialize<T>(string input) where T : class
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));

            using (StringReader sr = new StringReader(input))
            using (XmlReader xr = XmlReader.Create(sr, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (T)ser.Deserialize(xr);

            }
        }

        public string Serialize<T>(T ObjectToSerialize)
        {
            // Uses the runtime type, so a derived object keeps its own members; a null argument
            // throws at GetType.
            XmlSerializer xmlSerializer = new XmlSerializer(ObjectToSerialize.GetType());

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, ObjectToSerialize);
                return textWriter.ToString();
            }
        }
        public T DeserializeFromFile<T>(string FilePathString) where T : class
        {
            string ContentOfFile = string.Empty;
            Encoding encoding = FileEncoding.DetectFileEncoding(FilePathString, null);
                        
                        // The true flag lets a byte-order mark in the file override the detected
                        // encoding.
                        using (StreamReader sr = new StreamReader(FilePathString, encoding, true))
                        {
                            ContentOfFile = sr.ReadToEnd();
                            sr.Close();
                        }
                        return Deserialize<T>(ContentOfFile);
            
        }
        public void SerializeToFile<T>(T ObjectToSerialize, string FilePathString)
        {


            string ContentOfInput = string.Empty;

            ContentOfInput = Serialize<T>(ObjectToSerialize);

            // Encoding.Unicode writes UTF-16 with a byte-order mark and replaces any existing
            // file. This matches the utf-16 declaration that the StringWriter puts in the text.
            using (StreamWriter sw = new StreamWriter(FilePathString, false, Encoding.Unicode))
            {

                sw.Write(ContentOfInput);
                sw.Close();
            }

        }

    }
}
