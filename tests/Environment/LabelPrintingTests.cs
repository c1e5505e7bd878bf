/*
 * Sends box and location labels to a LabelPrinterStandIn listening on loopback and checks what it
 * receives. Also checks that Netprinter can connect again after a disconnect. Both tests first
 * point the "print" registry settings at the listener's port through PointPrintSettingsAt.
 */
using System.IO;
using System.Linq;
using Garvedex.Data;
using Garvedex.Environment;
using Garvedex.Environment.Helper;
using LabelPrinter;
using Xunit;

namespace Garvedex.Tests.Environment
{
    public class LabelPrintingTests
    {
        /// <summary>
        /// Writes every print setting into the registry, with the printer IP set to loopback and
        /// the port set to the listener's.
        /// </summary>
        private static void PointPrintSettingsAt(int port)
        {
            string[][] values =
            {
                new[] { "PrinterName", "Zebra" }, new[] { "PrinterIP", "127.0.0.1" }, new[] { "PrinterPort", port.ToString() },
                new[] { "PrintSpeed", "3" }, new[] { "IsNetPrinter", "1" }, new[] { "Darkness", "15M" }, new[] { "Timer", "1" },
                new[] { "Rotation", "0" }, new[] { "Linespacing", "0" }, new[] { "Fontsize", "10" }, new[] { "Codepage", "850" },
                new[] { "Offset_PrintArea", "0;0" }, new[] { "Offset_QRCode", "0;0" }, new[] { "Offset_TextArea", "0;0" },
            };
            foreach (var v in values)
                RegistryHelper.WriteKey("print", v[0], v[1]);
        }

        [Fact]
        public void BoxAndLocationLabels_ReachTheNetworkPrinterAsBuilt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "labels-" + System.Guid.NewGuid().ToString("N"));
            int port;
            // Port 0 lets the listener take a free port, read back through Port. The received
            // labels are then read from folder as label-1.txt and label-2.txt, in send order.
            using (var printer = new LabelPrinterStandIn(0, folder))
            {
                port = printer.Port;
                PointPrintSettingsAt(port);
                var location = new LookupBioLocations { LocationID = 5, LocationPlace = "Freezer Ölraum 2" };

                Assert.True(BarcodeHelper.PrintBarcodeforBox(12, "Box 12"));
                Assert.True(BarcodeHelper.PrintQrCode(location, out string message));
                string expected = BarcodeHelper.PrintBarcode("Zebra", location);
                // The pause gives the listener time to write the received labels before they are
                // read.
                System.Threading.Thread.Sleep(500);

                string box = File.ReadAllText(Path.Combine(folder, "label-1.txt"));
                Assert.Contains("\n12\n", box);
                Assert.Contains("Box 12", box);
                // PrintQrCode must send exactly the text that PrintBarcode builds for the same
                // location.
                Assert.Equal(expected, File.ReadAllText(Path.Combine(folder, "label-2.txt")));
                // The Ö in the location name reaches the label as a plain O.
                Assert.Contains(",0E,Freezer Olraum 2\n", expected);
            }
            // Once the listener is disposed, nothing accepts the connection, so printing reports
            // false.
            Assert.False(BarcodeHelper.PrintBarcodeforBox(12, "Box 12"));
        }

        [Fact]
        public void NetworkPrinter_ConnectsAgainAfterADisconnect()
        {
            using (var printer = new LabelPrinterStandIn(9101, Path.Combine(Path.GetTempPath(), "labels-" + System.Guid.NewGuid().ToString("N"))))
            {
                PointPrintSettingsAt(printer.Port);
                RegistryHelper.GetPrinterParameterFromReg();
                var netprinter = new Netprinter();
                netprinter.Connect();
                netprinter.Disconnect();
                // The second Connect after a Disconnect must not throw.
                Assert.Null(Record.Exception(() => netprinter.Connect()));
                netprinter.Disconnect();
            }
        }
    }
}
