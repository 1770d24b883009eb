/*
 * Drives one logging session against a Peer device to check that the messages-off box keeps lines
 * out of the visible log while the log file still receives them. It then checks that the steer
 * checkbox sends its setting to the device and that the two width menu items resize the window.
 * Order matters: the log path is typed before connecting, Start runs before any line arrives, and
 * Stop runs before the file is read back.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ObtaTor.Tests
{
    public class DisplayOptionsTests
    {
        [Fact]
        public void MessagesOffKeepsLinesOutOfTheListOnlyAndSteerDataAndWidthFollowTheirControls()
        {
            using (var device = new Peer())
            using (var bench = new Bench())
            {
                string path = Path.Combine(bench.Folder, "log.txt");
                bench.Get<TextBox>("textBox_LogDirectory").Text = path;
                bench.ConnectBluetooth(device.Port);
                device.WaitFor("$DEBUGIDREQUEST");
                bench.Click("button_Start");

                // $SC lines update the steer box but never appear in the visible log, even with
                // messages on; $SHOWN,1 does appear, so waiting on it shows the line before it was
                // handled too.
                device.Send("$SC,TA,100\n$SHOWN,1\n");
                Bench.WaitFor(() => bench.Log.Contains("$SHOWN,1"));
                Assert.DoesNotContain("$SC,TA,100", bench.Log);
                bench.Get<CheckBox>("chkmsgOFF").Checked = true;
                device.Send("$HIDDEN,1\n$SHOWN,2\n");
                // The wait is on the queue rather than the visible log, because with messages off
                // $SHOWN,2 no longer reaches the list.
                Bench.WaitFor(() => bench.Text("tB_SV_SteerValue") == "100" && bench.Get<System.Collections.Generic.Queue<string>>("_LogQueue").Contains("$SHOWN,2"));
                Assert.DoesNotContain("$HIDDEN,1", bench.Log);
                bench.Click("button_Stop");
                // Stop has run, so the file holds every line from the session, hidden or not, in
                // the order sent.
                Assert.Equal(new[] { "$SC,TA,100", "$SHOWN,1", "$HIDDEN,1", "$SHOWN,2" }, File.ReadAllLines(path));

                var steer = bench.Get<CheckBox>("chkSteer");
                steer.Checked = true;
                // Checking the box sends $DEBUG_OUT,63 and unchecking it sends $DEBUG_OUT,61.
                device.WaitFor("$DEBUG_OUT,63");
                steer.Checked = false;
                device.WaitFor("$DEBUG_OUT,61");

                bench.Get<ToolStripMenuItem>("tSMI_A_Enabled").PerformClick();
                Assert.Equal(1000, bench.Form.Width);
                bench.Get<ToolStripMenuItem>("tSMI_A_Disabled").PerformClick();
                Assert.Equal(760, bench.Form.Width);
                Assert.True(bench.Get<ToolStripMenuItem>("tSMI_A_Disabled").Checked);
            }
        }
    }
}
