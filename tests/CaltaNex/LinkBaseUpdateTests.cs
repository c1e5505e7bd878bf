/*
 * xUnit tests for BaseUpdateLib. Each test builds a password-protected zip package holding a
 * database-structure XML and an optional trigger list, or loads that XML directly. It then points
 * the library's static state, DataFile.FLSelection and the CommonData fields, at that input and
 * checks what Init, Helpers, DataFromStructure and DataBaseData derive from it. Because that state
 * is static, each test sets it before acting and, where it writes files or picks a package,
 * restores it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using BaseUpdateLib;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Garvedex.Tests.CaltaNex
{
    public class LinkBaseUpdateTests
    {
        /// <summary>
        /// Holds two databases. Biobank has one table, Patients, with an identity primary key ID
        /// and an nvarchar Name of length -1. Archive declares only a name and a version, and the
        /// tests expect it to be reported invalid.
        /// </summary>
        private const string Structure =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<basedata>\n" +
            "<DataBase><DataBaseName>Biobank</DataBaseName><DataBaseVersion>3.2</DataBaseVersion><Compatibility>130</Compatibility><RecoveryMode>SIMPLE</RecoveryMode>" +
            "<DatabaseAttribute><InitialFileSizeKB>1024</InitialFileSizeKB><InitialLogSizeKB>512</InitialLogSizeKB></DatabaseAttribute>" +
            "<Table><TableDomain>dbo</TableDomain><TableName>Patients</TableName><Valid>1</Valid><Contents>[]</Contents>" +
            "<Column><ColumnName>ID</ColumnName><ColumnType><TypeName>int</TypeName><TypeLength>4</TypeLength><IsNullable>false</IsNullable></ColumnType>" +
            "<ColumnAttributes><IsPrimary>true</IsPrimary><IsIdentity>true</IsIdentity><IdentityRange>1</IdentityRange></ColumnAttributes></Column>" +
            "<Column><ColumnName>Name</ColumnName><ColumnType><TypeName>nvarchar</TypeName><TypeLength>-1</TypeLength><IsNullable>true</IsNullable></ColumnType>" +
            "<ColumnAttributes><IsPrimary>false</IsPrimary><IsIdentity>false</IsIdentity><IdentityRange>0</IdentityRange></ColumnAttributes></Column>" +
            "</Table></DataBase>\n" +
            "<DataBase><DataBaseName>Archive</DataBaseName><DataBaseVersion>1.0</DataBaseVersion></DataBase>\n</basedata>\n";

        /// <summary>
        /// Password is set before any entry is added, so every entry is encrypted with the
        /// library's own password. The structure goes under the library's expected file name and
        /// the trigger list under a fixed name. A null text skips its entry, so the default call
        /// writes only the structure.
        /// </summary>
        private static void WritePackage(string path, string structure = Structure, string triggerList = null)
        {
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                zip.Password = CommonData.CompressionPWD;
                foreach (var entry in new[] { Tuple.Create(CommonData.DBstructFileName, structure), Tuple.Create("triggerhcdfile1.trigger", triggerList) })
                {
                    if (entry.Item2 == null) continue;
                    zip.PutNextEntry(new ZipEntry(entry.Item1));
                    byte[] data = Encoding.UTF8.GetBytes(entry.Item2);
                    zip.Write(data, 0, data.Length);
                    zip.CloseEntry();
                }
            }
        }

        [Fact]
        public void Crypt_RoundTripsAndGivesEmptyTextForAnInputTooLongForTheKey()
        {
            // One assertion checks the round trip, encrypting then decrypting. The other expects
            // an empty string, not an exception, for a 60-character input.
            Assert.Equal("lab 4711", Cryptics.Crypt(false, Cryptics.Crypt(true, "lab 4711")));
            Assert.Equal(string.Empty, Cryptics.Crypt(true, new string('x', 60)));
        }

        [Fact]
        public void Init_UnpacksPackageBesideTheProgramAndListsItsDatabases()
        {
            // The package is written beside the library assembly, where Init is expected to find
            // it when no file has been picked.
            string dir = Path.GetDirectoryName(typeof(LinkBaseUpdate).Assembly.Location);
            string package = Path.Combine(dir, "update.hcd");
            WritePackage(package);
            // An empty selection means no picked file, so Init has to fall back to the package
            // found beside the assembly, as the assertion after Init checks.
            DataFile.FLSelection = new HcdFileListStruct();
            try
            {
                var link = new LinkBaseUpdate();
                Assert.True(link.Init());
                // Both Init tests call ExtractLists after Init before they read the derived lists.
                Helpers.ExtractLists();

                Assert.Equal(package, CommonData.CompressedFileName);
                // Each entry is rendered as source>target:valid. For example, Biobank maps to
                // Biobank01 and is valid, while Archive maps to Archive01 and is not.
                var names = link.SourceDataBases.Select(x => x.DatabaseNameFromXML + ">" + x.DatabaseNameNew + ":" + x.DatabaseIsValid).ToArray();
                Assert.Equal(new[] { "Biobank>Biobank01:True", "Archive>Archive01:False" }, names);
            }
            finally
            {
                // Removing the package keeps later runs from finding a leftover file beside the
                // assembly.
                File.Delete(package);
            }
        }

        [Fact]
        public void Init_PrefersThePickedPackage_AndItsTriggerListReachesTheWriter()
        {
            string dir = Path.GetDirectoryName(typeof(LinkBaseUpdate).Assembly.Location);
            string found = Path.Combine(dir, "found.hcd");
            // A unique temp path keeps the picked package apart from the one beside the assembly.
            string picked = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hcd");
            // The trigger row is built with the library's own separator so its parser splits it
            // into database, schema, table, trigger name and script.
            char sep = CommonData.CsvSeparator;
            WritePackage(found);
            WritePackage(picked,
                Structure.Replace("</Table></DataBase>", "</Table><Trigger><TriggerData><TableScheme>dbo</TableScheme><TableName>Patients</TableName>" +
                    "<TriggerName>trg_Patients</TriggerName><Valid>true</Valid></TriggerData></Trigger></DataBase>"),
                "Biobank" + sep + "dbo" + sep + "Patients" + sep + "trg_Patients" + sep + "CREATE TRIGGER dbo.trg_Patients ON dbo.Patients AFTER INSERT AS SELECT 1\n");
            try
            {
                // With both packages present, the test expects the picked path to win over the one
                // found beside the assembly.
                DataFile.FLSelection = new HcdFileListStruct { fPath = picked, fLastDate = DateTime.Now };
                Assert.True(new LinkBaseUpdate().Init());
                Helpers.ExtractLists();
                Assert.Equal(picked, CommonData.CompressedFileName);

                // GetTriggerData reads the triggers of the database named here, which must match
                // the first field of the trigger row.
                CommonData.CurrentSourceBaseInWork = "Biobank";
                using (var structure = new DataFromStructure())
                {
                    structure.GetTriggerData();
                    Assert.Equal("trg_Patients обработано", structure.MessageText);
                }
            }
            finally
            {
                // Resetting the static selection stops the picked path from leaking into other
                // tests.
                DataFile.FLSelection = new HcdFileListStruct();
                File.Delete(found);
                File.Delete(picked);
            }
        }

        [Fact]
        public void UpdateRules_ReadStructureAndRewriteScriptsForTheTarget()
        {
            // The structure is loaded straight from the XML, with no package involved.
            CommonData.BaseStructure = Serializing.FromXml<DataBaseStructure>(Structure);
            CommonData.SourceDataBases = Helpers.GetStructDataBases();
            // The lower-case name, like the lookups below, expects matching to ignore case.
            CommonData.CurrentSourceBaseInWork = "biobank";

            Assert.True(CommonData.IsColumnPrimaryKey("patients", "id"));
            Assert.False(CommonData.IsColumnPrimaryKey("Patients", "Name"));
            Assert.False(CommonData.IsColumnPrimaryKey("Unknown", "ID"));

            // Source database names in scripts become the target names; CREATE turns into ALTER.
            Assert.Equal("select * from [Biobank01].dbo.Patients\r\nGO",
                Helpers.ConvertScriptsForExecution("select * from [Biobank].dbo.Patients\nGO"));
            // Only the whole bracketed name is replaced, so [OldBiobank] stays unchanged.
            Assert.Equal("select * from dbo.[OldBiobank]", Helpers.ConvertScriptsForExecution("select * from dbo.[OldBiobank]"));
            Assert.Equal("alter proc dbo.p as select 1", Helpers.ConvertCreateToAlter("CREATE PROC dbo.p as select 1"));

            // Logins are written with their quotes doubled, so a name cannot end the literal.
            string sql = new DataBaseData().CreateUserScript("Biobank01", "o'hara", "pw");
            Assert.Contains("exec sp_addlogin N'o''hara', 'pw'", sql);
            Assert.Contains("use [Biobank01]", sql);
        }
    }
}
