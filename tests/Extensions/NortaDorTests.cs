/*
 * Tests the registry exchange export: code and ID mapping, the connection check's log, sample
 * amounts, XML serialization and the upload process. Settings live in the static Commons class, so
 * each test sets what it needs. UseAClosedServer points the database at localhost port 1 with a
 * one-second timeout and sends the log into the test's own folder. The upload test runs an
 * UploadServiceStandIn on a free loopback port and clears DRAROTECHost afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Garvedex.NortaDor;
using UploadService;
using Xunit;

namespace Garvedex.Tests.Extensions
{
    public class NortaDorTests
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "registry-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The registry export's settings, pointed at a closed port of this machine, with its log in
        /// the test's folder.
        /// </summary>
        private void UseAClosedServer()
        {
            Directory.CreateDirectory(m_dir);
            Commons.LogFilePath = Path.Combine(m_dir, "registry.log");
            Commons.ServerName = "localhost,1";
            Commons.GarvedexUser = "lab";
            Commons.GarvedexPwd = "pw";
            Commons.ConnectionTimeOut = "1";
        }

        [Fact]
        public void RegistryCodes_MapGarvedexIdsToTheExchangeFormat()
        {
            // Sample type IDs map to codes: 1 gives LIQUID_EDTA, 0 gives UNKNOWN, and a
            // non-numeric ID falls back to LIQUID_OTH.
            Assert.Equal("LIQUID_EDTA", Converts.SamleTypeToDRAROTEC("1"));
            Assert.Equal("UNKNOWN", Converts.SamleTypeToDRAROTEC("0"));
            Assert.Equal("LIQUID_OTH", Converts.SamleTypeToDRAROTEC("abc"));

            Commons.DatabaseName = "Garvedex_Koeln";
            Commons.CityCode = "K";
            var exp = new ExportStructHelper();
            // Traced: database Garvedex_Koeln gives the unit GarveDex_Koeln. Aliquot 17 with city
            // code K gives K_Koeln_A17, built from the city code, the part after the underscore, A
            // and the ID.
            Assert.Equal("GarveDex_Koeln", exp.OrganisationUnitRef);
            Assert.Equal("K_Koeln_A17", exp.IDformat(IDtarget.Aliquot, "17"));
            // GetVolume turns a decimal comma into a point.
            Assert.Equal("1.5", exp.GetVolume("1,5", "Amount"));
        }

        [Fact]
        public void ConnectionCheck_LogsToTheRegistryExportLog()
        {
            // PathoLibrary has a Commons.LogFilePath of its own, which is cleared here; the log
            // asserted below is the registry export's.
            Garvedex.PathoLibrary.Commons.LogFilePath = null;
            UseAClosedServer();

            // Port 1 refuses the connection, so the check returns false and writes an entry naming
            // the method to the log.
            Assert.False(new Database().ConnectionPossible());
            Assert.Contains("SourceMethode - ConnectionPossible", File.ReadAllText(Commons.LogFilePath));
        }

        [Fact]
        public void SampleExport_GivesTheRestAmountTheUnitOfTheResidue()
        {
            UseAClosedServer();
            var deploying = new DataDeploying();
            // GetDataNew sets these two before it asks for each patient's samples.
            typeof(DataDeploying).GetProperty("_exp", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(deploying, new ExportStructHelper());
            typeof(DataDeploying).GetProperty("_loo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(deploying, new DatabaseLookups());
            // Amount 2 in unit 3 and residue 1.5 in unit 2. The rest must take its unit from
            // ResidueUnitID, giving ML for the initial amount and MG for the rest.
            var sample = new SampleDataStruct { BioSamplingID = 4711, SampleTypeID = 1, Amount = "2", UnitID = 3, Residue = "1.5", ResidueUnitID = 2 };

            var master = deploying.GetPatientsSampleDataNew(new ObservableCollection<SampleDataStruct> { sample }).MasterSample.Single();

            Assert.Equal(("2", "ML", "1.5", "MG"), (master.InitialAmount.Volume, master.InitialAmount.Unit, master.AmountRest.Volume, master.AmountRest.Unit));
        }

        [Fact]
        public void RegistryXml_IsWrittenWithConsentAndDerivedSamples()
        {
            var exp = new ExportStructHelper();
            // GetFlexibleID wraps an ID so that it is serialized with a value element, which the
            // last assertion reads.
            var sample = new MasterSample
            {
                SampleIDContainer = exp.GetFlexibleID("SAMPLEID", "K_S4711"),
                AliquotGroup = new AliquotGroup { DerivedSample = new List<DerivedSample> { new DerivedSample { SampleIDContainer = exp.GetFlexibleID("SAMPLEID", "K_A17"), SampleKind = "DERIVED" } } }
            };
            var pax = new PatientDataExchange
            {
                Source = "GARVEDEX",
                EffectData = new EffectData { PatientDataSet = new List<PatientDataSet> { new PatientDataSet {
                    Consent = new Consent { ConsentRef = "K_P42", ConsentType = "DRAROTEC_GARVEDEX_CONSENT" },
                    SampleData = new SampleData { MasterSample = new List<MasterSample> { sample } } } } }
            };
            Directory.CreateDirectory(m_dir);
            string path = Path.Combine(m_dir, "registry.xml");
            XMLHelper.SerializeToFile(pax, path);

            // The written elements carry the exchange namespace, so every name looked up below is
            // qualified with it.
            var doc = System.Xml.Linq.XDocument.Load(path);
            System.Xml.Linq.XNamespace ns = "http://www.kairos-med.de";
            Assert.Equal("K_P42", doc.Descendants(ns + "Consent").Single().Element(ns + "ConsentRef").Value);
            Assert.Equal("K_A17", doc.Descendants(ns + "DerivedSample").Single().Descendants(ns + "value").Single().Value);
        }

        [Fact]
        public void Upload_StoresTheExportOnlyAfterALoginWithTheRightPassword()
        {
            // Listening on port 0 and then stopping finds a free loopback port for the upload
            // service.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string stored = Path.Combine(m_dir, "service");
            using (var service = new UploadServiceStandIn(port, "lab", "secret", stored))
            {
                Commons.CurrentXMLfileToExport = Path.Combine(m_dir, "export.xml");
                File.WriteAllText(Commons.CurrentXMLfileToExport, "<CentraXXDataExchange />");
                Commons.DRAROTECHost = service.Address;
                Commons.DRAROTECUser = "lab";
                Commons.ICDcodes = "C50.9";

                // A wrong password makes the login fail: the message reports failure and nothing
                // is stored.
                Commons.DRAROTECPwd = "wrong";
                var upload = new HttpZBRprocess();
                upload.LoginDRAROTEC();
                Assert.Equal("Upload NOT successful\n", upload.Message);
                Assert.Empty(Directory.GetFiles(stored));

                Commons.DRAROTECPwd = "secret";
                upload = new HttpZBRprocess();
                upload.LoginDRAROTEC();
                // With the right password the export file is stored unchanged, and one more file
                // appears next to it.
                Assert.StartsWith("Hochgeladen: export.xml, ICD_diagnosis ", upload.Message);
                Assert.Equal("<CentraXXDataExchange />", File.ReadAllText(Path.Combine(stored, "export.xml")));
                Assert.Equal(2, Directory.GetFiles(stored).Length);
            }
            // Commons is static, so without this the host would still point at the disposed
            // service.
            Commons.DRAROTECHost = null;
        }
    }
}
