/*
 * Groups the settings for one run: research purpose and study identification, city, paths of the
 * XML and CSV inputs and the output, and the database server, name and login.
 */
namespace Garvedex.TIARAextension
{
    public class InputData
    {
        public ResearchPurpose Purpose {get; set;}
        public string ResearchStudyIdentification {get; set;}
        public string City {get; set;}
        public string XML_FilePath {get; set;}
        public string CSV_FilePath {get; set;}
        public string DatabaseName {get; set;}
        public string ServerName {get; set;}
        public string DbUser {get; set;}
        public string DbUserPwd {get; set;}
        public string OutputFilePath {get; set;}
    }
}
