/*
 * Holds one participant's fields as plain strings, including the date fields m_date, c_date,
 * dateofremind and dateofexpire. The class does no parsing or checking, so any conversion falls to
 * the code that fills or reads it.
 */
namespace Garvedex.TIARAextension
{
    public class Participant
    {
        public string ui { get; set; }
        public string u_title { get; set; }
        public string gender { get; set; }
        public string firstname { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string ppasswd { get; set; }
        public string group { get; set; }
        public string language { get; set; }
        public string m_date { get; set; }
        public string c_date { get; set; }
        public string u_mobile { get; set; }
        public string u_analytics_role { get; set; }
        public string u_timezone { get; set; }
        public string dispcode { get; set; }
        public string invcode { get; set; }
        public string tester { get; set; }
        public string codelink { get; set; }
        public string dateofremind { get; set; }
        public string dateofexpire { get; set; }
    }
}
