/*
 * Checks how readings from the connected device reach the Steering Valve tab: the version label,
 * the value boxes, the status blocks, the three progress bars and the static sensitivity fields of
 * autosteer. The first test lets Controller answer on its own. The second sends scripted lines
 * from a Peer and waits on the last value each batch changes before it asserts the rest.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ObtaTor.Tests
{
    public class LiveReadingTests
    {
        [Fact]
        public void ControllerReadingsFillTheBoxesFlashTheBlocksAndCalibrationIsAskedAgain()
        {
            using (var controller = new Controller())
            using (var bench = new Bench())
            {
                bench.ConnectBluetooth(controller.Port);

                Bench.WaitFor(() => bench.Get<ToolStripStatusLabel>("tSSL_Version").Text == "STANDIN-1.0");
                // Waits until both boxes have moved off 32000 and 0, which shows that live
                // readings are being displayed.
                Bench.WaitFor(() => bench.Text("tB_SV_SteerValue") != "32000" && bench.Text("tB_SV_TransducerValue") != "0");
                Bench.WaitFor(() => bench.Get<ToolStripStatusLabel>("tSSL_DataBlock").BackColor == Color.Gold
                    && bench.Get<ToolStripStatusLabel>("tSSL_FPVALBlock").BackColor == Color.MediumSeaGreen);
                // The controller holds no right limit yet, so it is asked again after 5 s.
                Bench.WaitFor(() => controller.Received.Count(l => l == "$GET_CALIB") == 2
                    && controller.Received.Count(l => l == "$GETMTYPE") == 2, 9000);
            }
        }

        [Fact]
        public void BarsSplitAtTheCentreAndClampAndSteerValuesKeepTheirOrder()
        {
            using (var device = new Peer())
            using (var bench = new Bench())
            {
                bench.ConnectBluetooth(device.Port);
                var left = bench.Get<ProgressBar>("pB_SV_LeftBar");
                var right = bench.Get<ProgressBar>("pB_SV_RightBar");
                var transducer = bench.Get<ProgressBar>("pB_SV_TransducerBar");

                // With limits 1000 and 5000, the expected values fit a split at 3000: steer 2000
                // is 1000 left of it, so left reads 1000 and right reads 0, while transducer 700
                // reads 500, which is 700 less 200.
                device.Send("$CALIB,1000,5000,200\n$SC,TA,2000\n$SC,TRANS,700\n");
                Bench.WaitFor(() => bench.Text("tB_SV_TransducerValue") == "700");
                Assert.Equal("2000", bench.Text("tB_SV_SteerValue"));
                Assert.Equal(new[] { 1000, 0, 500 }, new[] { left.Value, right.Value, transducer.Value });

                // Steer 4500 is 1500 right of 3000; transducer 100 is below 200, so its bar clamps
                // at 0 instead of going negative.
                device.Send("$SC,TA,4500\n$SC,TRANS,100\n");
                Bench.WaitFor(() => bench.Text("tB_SV_TransducerValue") == "100");
                Assert.Equal(new[] { 0, 1500, 0 }, new[] { left.Value, right.Value, transducer.Value });

                // 40000 is far past the 5000 limit, so the right bar pins at its Maximum; SteerSen
                // is the last field of $STEERVALUES, so once it reads 7 the whole line has been
                // handled.
                device.Send("$SC,TA,40000\n$STEERVALUES,1,2,3,4,5,6,7\n");
                Bench.WaitFor(() => Sensitivity("SteerSen") == 7);
                Assert.Equal(right.Maximum, right.Value);
                // The seven values land in these fields in the order they are sent.
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { "LineTrackingSen", "LineHeadingSen", "CurveSen", "AcquireSen",
                    "HeadingLeadSen", "SteeringResponse", "SteerSen" }.Select(Sensitivity));
            }
        }

        /// <summary>
        /// Reads a public static int field of ObtaTor.autosteer by reflection; the cast throws if
        /// the field is not an int.
        /// </summary>
        static int Sensitivity(string name)
        {
            return (int)typeof(Form_Main).Assembly.GetType("ObtaTor.autosteer").GetField(name).GetValue(null);
        }
    }
}
