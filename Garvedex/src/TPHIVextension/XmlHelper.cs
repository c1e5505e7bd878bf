/*
 * Turns XML text into an object of type T with XmlSerializer, taking the text either as a string
 * or from a file. When reading a file, the encoding is detected first. A missing file or empty
 * text returns default(T) rather than reaching the serializer.
 */
namespace Garvedex.TPHIVextension
{
    using System.IO;
    using System.Xml.Serialization;
    using Garvedex.NortaDor.SimpleHelpers;

    public class XmlHelper
    {
        public T Deserialize<T>(string xmlString)
        {
            // Only null returns early here; an empty string still goes to the serializer.
            if (xmlString == null)
            {
                return default(T);
            }

            var serializer = new XmlSerializer(typeof(T));
            using (StringReader sr = new StringReader(xmlString))
            {
                return (T)serializer.Deserialize(sr);
            }
        }


        public T DeserializeFromFile<T>(string xmlfilepathname)
        {
            string xmlString = string.Empty;

            xmlString = this.ReadFileToString(xmlfilepathname);

            // Covers a missing file, for which ReadFileToString returns an empty string, as well
            // as an empty file.
            if (string.IsNullOrEmpty(xmlString))
            {
                return default(T);
            }

            var serializer = new XmlSerializer(typeof(T));
            using (StringReader sr = new StringReader(xmlString))
            {
                return (T)serializer.Deserialize(sr);
            }
        }

        private string ReadFileToString(string filename)
        {
            string ret = string.Empty;

            // A missing path raises nothing here and returns the empty string.
            if (File.Exists(filename))
            {
                var encoding = FileEncoding.DetectFileEncoding(filename, null);

                using (StreamReader readFile = new StreamReader(filename, encoding))
                {
                    ret = readFile.ReadToEnd();
                    readFile.Close();
                }                
            }

            return ret;
        }
    }
}
