// Example of a caller of the Garvedex libraries: connection settings first, then three jobs that run
// on any machine (CSV export, text filter, TIARA XML from a survey file) and one EF job that needs
// the Garvedex SQL Server. App.config carries the "GarvedexEntities" entry and the EF6 provider.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Garvedex.Data;
using Garvedex.Environment;
using Garvedex.Environment.Helper;
using Garvedex.Global;
using Garvedex.TIARAextension;

namespace GarvedexExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string server = args.Length > 0 ? args[0] : "localhost";
            string work = Path.Combine(Path.GetTempPath(), "garvedex-example");
            Directory.CreateDirectory(work);
            Directory.CreateDirectory(Path.GetDirectoryName(Definintions.Instance.LogFileFolderPathOwnLogger));

            // 1. Connection settings, as the login window sets them (or RegistryHelper.ReadRegistry()).
            Definintions.Instance.CurrentServer = server;
            Definintions.Instance.CurrentDatabase = "Garvedex";
            Definintions.Instance.IntegratedSecurity = false;
            Definintions.Instance.CurrentUserName = "lab";
            Definintions.Instance.CurrentUserPassword = "lab-password";
            Console.WriteLine("Connection: " + server + " / " + Definintions.Instance.CurrentDatabase);

            // 2. CSV export of a table.
            var table = new DataTable();
            table.Columns.Add("AliquotID");
            table.Columns.Add("Study");
            table.Rows.Add("1", "Cohort A");
            table.Rows.Add("2", "Pilot");
            string csv = Path.Combine(work, "aliquots.csv");
            new MyCsvWriter(table, csv).Write();
            Console.WriteLine("CSV " + csv + ":\n  " + string.Join("\n  ", File.ReadAllLines(csv)));

            // 3. Text filter over a list, as the search lists apply it.
            var aliquots = new List<AliquotData>
            {
                new AliquotData { AliquotID = 1, StudyName = "Cohort A", AliquotUnit_EN = "ml" },
                new AliquotData { AliquotID = 2, StudyName = "Cohort B", AliquotUnit_EN = "µl" },
                new AliquotData { AliquotID = 3, StudyName = "Pilot", AliquotUnit_EN = "ml" },
            };
            var found = LinqFilterHelper.ApplyFilterRules(aliquots, "study=%cohort%", typeof(AliquotData), out int feedback).ToList();
            Console.WriteLine("Filter study=%cohort%: aliquots " + string.Join(", ", found.Select(a => a.AliquotID)) + " (feedback " + feedback + ")");

            // 4. TIARA XML from a survey file (33 variables a row; the PID stands in v_1, the 6th, and
            // in the 33rd); the biobank rows come from the server.
            string survey = Path.Combine(work, "survey.xml");
            var names = Enumerable.Range(0, 33).Select(i => i == 5 ? "v_1" : "v_9" + i).ToList();
            File.WriteAllText(survey, "<export date=\"2026-12-01\"><variables>"
                + string.Concat(names.Select(n => "<variable name=\"" + n + "\" type=\"string\"><label>" + n + "</label></variable>"))
                + "</variables><data><row>" + string.Concat(names.Select((n, i) => "<" + n + ">" + (i == 5 || i == 32 ? "T01-0001" : "") + "</" + n + ">"))
                + "</row></data></export>");
            var tiara = new ExtendedTiaraExport
            {
                XML_exportfilepath_ = survey,
                ServerName_ = server, DatabaseName_ = "Garvedex", DbUser_ = "lab", DbUserPwd_ = "lab-password",
                OutputFilePath_ = Path.Combine(work, "tiara.xml")
            };
            tiara.StartTiaraExportProcess();
            Console.WriteLine("TIARA export: " + tiara.Message + "\n" + File.ReadAllText(tiara.OutputFilePath_));

            // 5. An EF job: the login check reads DataUsers on the server.
            try
            {
                bool exists = new UserManagementHelper().ExistsUser("lab", "lab-password");
                string stop = File.ReadLines(Definintions.Instance.LogFileFolderPathOwnLogger).LastOrDefault(l => l.StartsWith("Message"));
                Console.WriteLine("ExistsUser: " + exists + " (last logged error: " + stop + ")");
            }
            catch (Exception ex)
            {
                Console.WriteLine("ExistsUser stopped: " + ex.GetType().Name + ": " + ex.Message);
            }
        }
    }
}
