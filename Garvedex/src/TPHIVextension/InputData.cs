/*
 * Holds the settings for one export run: source file paths, database server, name and credentials,
 * a city label and an optional output file path.
 */
namespace Garvedex.TPHIVextension
{
    public class InputData
    {
        public ResearchPurpose Purpose { get; set; }
        public string ResearchStudyIdentification { get; set; }
        public string City { get; set; }
        public string XML_FilePath { get; set; }
        public string CSV_FilePath { get; set; }
        public string DatabaseName { get; set; }
        public string ServerName { get; set; }
        public string DbUser { get; set; }
        public string DbUserPwd { get; set; }
        public string OutputFilePath { get; set; }
    }
}
