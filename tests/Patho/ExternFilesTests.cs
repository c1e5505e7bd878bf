/*
 * Writes small delimited text files to temp paths and checks what ExternFiles.ReadCSV parses from
 * them: the rows, the error count, and null for an unknown header. It also runs
 * FileTransfer.TransferRun on such a file and calls DataTableToSQLServer twice on one instance.
 * Each test first points the static Commons.LogFilePath at a new temp file, because Commons
 * settings are shared by every test in the process.
 */
using System.IO;
using Garvedex.PathoLibrary;
using Xunit;

namespace Garvedex.Tests.Patho
{
    public class ExternFilesTests
    {
        /// <summary>
        /// Path.GetTempFileName creates an empty file with a unique name, which WriteAllText then
        /// overwrites, so every call yields a distinct file.
        /// </summary>
        private static string Write(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Theory]
        [InlineData('\t')]
        [InlineData(',')]
        [InlineData(';')]
        [InlineData('|')]
        public void ReadCSV_ReadsRowsWithTheDetectedSeparator(char separator)
        {
            Commons.LogFilePath = Path.GetTempFileName();
            string s = separator.ToString();
            string path = Write("PatientID" + s + "SampleID" + s + "Study\nP-1" + s + "S-1" + s + "Cohort A\nP-2" + s + "S-2" + s + "Cohort B\n");

            var result = new ExternFiles().ReadCSV(path);

            Assert.Equal(0, result.Errors);
            Assert.Equal(2, result.dt.Rows.Count);
            Assert.Equal("Cohort B", result.dt.Rows[1]["Study"]);
        }

        [Fact]
        public void ReadCSV_CountsShortRowsAndRejectsUnknownHeaders_AsAnErrorOfTheTransfer()
        {
            Commons.LogFilePath = Path.GetTempFileName();
            var files = new ExternFiles();

            // The second data row has two fields for three headers, so it counts as one error and
            // is left out, leaving one row.
            var result = files.ReadCSV(Write("PatientID;SampleID;Study\nP-1;S-1;Cohort A\nP-2;S-2\n"));
            Assert.Equal(1, result.Errors);
            Assert.Equal(1, result.dt.Rows.Count);

            string unknown = Write("PatientID;Freezer\nP-1;F1\n");
            Assert.Null(files.ReadCSV(unknown));
            Assert.Equal(1, new FileTransfer().TransferRun(unknown));
        }

        [Fact]
        public void DataTableToSQLServer_RunsAgainOnTheSameInstance()
        {
            Commons.LogFilePath = Path.GetTempFileName();
            Commons.ServerName = "localhost,1";
            Commons.UserID = "lab";
            Commons.ConnectionTimeOut = "1";
            var files = new ExternFiles();
            var rows = files.ReadCSV(Write("PatientID;SampleID;Study\nP-1;S-1;Cohort A\n")).dt;

            files.DataTableToSQLServer(rows);

            // Record.Exception returns null when the lambda throws nothing; the first call's
            // outcome is not checked.
            Assert.Null(Record.Exception(() => files.DataTableToSQLServer(rows)));
        }
    }
}
