using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ObtaTor.Tests
{
    public class BluetoothLinkTests
    {
        [Fact]
        public void ScannedDeviceIsPairedConnectedAndItsClosingReturnsToConnect()
        {
            using (var device = new Peer())
            using (var bench = new Bench())
            {
                bench.ConnectBluetooth(device.Port);

                device.WaitFor("$DEBUGIDREQUEST");
                // This is the exact order of requests after connecting, with $GETZERO sent twice,
                // so any added, removed or reordered request fails this equality.
                Assert.Equal(new[]
                {
                    "$GETMULTI", "$GETZERO", "$GETKICKOUT", "$GETINACTIVE", "$GETSTEERAXLE", "$GETMAXANGLE", "$GETZERO",
                    "$GETSTEERVALUES", "$BTSTEER,1", "$GET_CALIB", "$GETMTYPE", "$DEBUG_OUT,255", "$DEBUGIDREQUEST"
                }, device.Received);
                Assert.Contains("Pairing successful.", bench.Log);
                Assert.Contains("Connected!", bench.Log);
                Assert.Equal("Disconnect", bench.Text("button_Connect"));

                device.Send("$VERSION,BT-7\n");
                Bench.WaitFor(() => bench.Get<ToolStripStatusLabel>("tSSL_Version").Text == "BT-7");

                // Closing the peer's end is the device dropping the link: the form is expected to
                // log it and offer Connect again.
                device.Close();
                Bench.WaitFor(() => bench.Text("button_Connect") == "Connect");
                Assert.Contains("Bluetooth disconnect S", bench.Log);

                // A second session ends by Disconnect as the first did; a device without a name,
                // left out of the scan's list, is not the one picked.
                using (var next = new Peer())
                {
                    // The nameless entry gets a port from FreePort, which has no listener, so
                    // picking it would fail and next would never see $DEBUGIDREQUEST.
                    bench.ConnectBluetooth(next.Port, listedBefore: string.Format("00127E000001 {0} 1234\n", Controller.FreePort()));
                    next.WaitFor("$DEBUGIDREQUEST");
                    // The button reads Disconnect while connected, and its text is checked at
                    // once, so the form must switch back to Connect before the click returns.
                    bench.Click("button_Connect");
                    Assert.Equal("Connect", bench.Text("button_Connect"));
                }
            }
        }

        [Fact]
        public void RefusedPairingAbsentListenerAndDeviceGoneAreReported()
        {
            using (var bench = new Bench())
            {
                // With PIN 0000 the pairing is refused, and the form must not go on to a
                // connection attempt.
                bench.ConnectBluetooth(Controller.FreePort(), "0000");
                Bench.WaitFor(() => bench.Log.Contains("Pairing Failed."));
                Assert.DoesNotContain("Connecting...", bench.Log);
                Assert.True(bench.Get<Button>("button_Connect").Enabled);
            }
            using (var bench = new Bench())
            {
                // The default PIN pairs, but no one listens on FreePort's port, so only the
                // connection itself fails.
                bench.ConnectBluetooth(Controller.FreePort());
                Bench.WaitFor(() => bench.Log.Contains("Connection attempt failed."));
                Assert.True(bench.Get<Button>("button_Connect").Enabled);
                Assert.Equal("Connect", bench.Text("button_Connect"));

                // The device, paired now, leaves range between the scan and Connect.
                bench.PickBluetooth(() => File.WriteAllText(Environment.GetEnvironmentVariable("BLUETOOTH_DEVICES"), ""));
                // There is no wait here: the scan dialog is modal, so this error must already be
                // logged when the Connect click returns.
                Assert.Contains("There is an error while connecting to device", bench.Log);
                Assert.True(bench.Get<Button>("button_Connect").Enabled);
            }
        }

        [Fact]
        public void CancelledScanDialogReenablesConnect()
        {
            using (var bench = new Bench())
            {
                // The timer is armed before the click because the scan dialog is modal, and Click
                // does not return until the dialog is closed.
                Bench.WhileModal(() =>
                {
                    Form scanbox = Bench.OpenForm("BT_ScanBox");
                    if (scanbox != null)
                        scanbox.Close();
                    return scanbox != null;
                });
                bench.Get<ComboBox>("comboBox_Port").SelectedItem = "Bluetooth";
                bench.Click("button_Connect");

                Assert.True(bench.Get<Button>("button_Connect").Enabled);
                Assert.Equal("Connect", bench.Text("button_Connect"));
            }
        }
    }
}
