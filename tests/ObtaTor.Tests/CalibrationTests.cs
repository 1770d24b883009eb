using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ObtaTor.Tests
{
    public class CalibrationTests
    {
        [Fact]
        public void SetLimitsAndTransducerThenSaveAreKeptByTheController()
        {
            using (var controller = new Controller())
            {
                string left, right, transducer, calibration;
                using (var bench = new Bench())
                {
                    bench.ConnectBluetooth(controller.Port);
                    var steer = bench.Get<TextBox>("tB_SV_SteerValue");
                    Bench.WaitFor(() => steer.Text != "32000");
                    left = steer.Text;
                    bench.Click("btn_SV_SetLeft");
                    // Waiting for the value to change makes the right limit differ from the left,
                    // so range and centre are not zero and the left limit.
                    Bench.WaitFor(() => steer.Text != left);
                    right = steer.Text;
                    bench.Click("btn_SV_SetRight");
                    // The transducer rest is not set yet, so SAVE sends nothing.
                    bench.Click("btn_SV_SendValues");
                    transducer = bench.Text("tB_SV_TransducerValue");
                    bench.Click("btn_SV_SetTransducer");

                    // With left 32000 and right 33000: range = |1000 / 2| = 500 and centre = 33000
                    // − 500 = 32500. Integer division truncates toward zero.
                    int l = int.Parse(left), r = int.Parse(right), range = Math.Abs((r - l) / 2);
                    Assert.Equal(new[] { left, right, transducer, range.ToString(), (r - (r - l) / 2).ToString() },
                        new[] { "tB_SV_leftSteer", "tB_SV_rightSteer", "tb_SV_transducer", "tb_SV_rangeSteer", "tb_SV_centerSteer" }.Select(bench.Text));
                    // Both bars are expected to span exactly the half-range.
                    Assert.Equal(range, bench.Get<ProgressBar>("pB_SV_LeftBar").Maximum);
                    Assert.Equal(range, bench.Get<ProgressBar>("pB_SV_RightBar").Maximum);

                    bench.Get<ComboBox>("comboBox_SV_MachineType").SelectedItem = Versatile_MachineTypes.Fixed;
                    bench.Click("btn_SV_SendValues");
                    calibration = "$CALIB_VERS_A," + left + "," + right + "," + transducer;
                    controller.WaitFor(calibration);
                    // Fixed must go out as $MTYPE,1, ahead of the calibration line.
                    Assert.Equal(new[] { "$MTYPE,1", calibration }, controller.Received.Where(s => s.StartsWith("$MTYPE,") || s.StartsWith("$CALIB_VERS_A")));
                }
                // The next session loads what the controller kept.
                using (var bench = new Bench())
                {
                    bench.ConnectBluetooth(controller.Port);
                    // The stored values arrive after connecting, in answer to $GET_CALIB and
                    // $GETMTYPE, so each of them is waited for.
                    Bench.WaitFor(() => bench.Text("tb_SV_transducer") == transducer);
                    Assert.Equal(new[] { left, right }, new[] { bench.Text("tB_SV_leftSteer"), bench.Text("tB_SV_rightSteer") });
                    Bench.WaitFor(() => Versatile_MachineTypes.Fixed.Equals(bench.Get<ComboBox>("comboBox_SV_MachineType").SelectedItem));
                }
            }
        }

        [Fact]
        public void ReversedLimitsGiveTheSameCentre()
        {
            using (var device = new Peer())
            using (var bench = new Bench())
            {
                bench.ConnectBluetooth(device.Port);
                // Here left 5000 is above right 1000: (1000 − 5000) / 2 = −2000, range |−2000| =
                // 2000, centre 1000 − (−2000) = 3000. That is the same centre as limits 1000 and
                // 5000 give (5000 − 2000).
                device.Send("$CALIB,5000,1000,300\n");
                Bench.WaitFor(() => bench.Text("tb_SV_transducer") == "300");
                Assert.Equal("2000", bench.Text("tb_SV_rangeSteer"));
                Assert.Equal("3000", bench.Text("tb_SV_centerSteer"));
            }
        }

        [Fact]
        public void DeadbandCalibrationShowsItsStagesAndDeadbands()
        {
            // The deadbands arrive with a decimal point, also where the machine's culture writes a
            // comma: the program's threads, the listener among them, take that culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The current culture covers the test's UI thread, and the default covers every thread
            // started after this.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var controller = new Controller())
                using (var bench = new Bench())
                {
                    bench.ConnectBluetooth(controller.Port);
                    // $DEBUGIDREQUEST is the last connect request, so connecting has finished
                    // before calibration is pressed.
                    controller.WaitFor("$DEBUGIDREQUEST");
                    bench.Click("button_DeadbandCalibration");

                    controller.WaitFor("$DEADBANDCALIBRATE");
                    Bench.WaitFor(() => bench.Text("label_DeadbandStageCounter") == "2 / 3");
                    // The right deadband, 0.118, is sent after the left one and shown as 118. Once
                    // it appears, the last stage and the left deadband (125) must already be
                    // shown.
                    Bench.WaitFor(() => bench.Text("textBox_DeadbandRight") == "118");
                    Assert.Equal("3 / 3", bench.Text("label_DeadbandStageCounter"));
                    Assert.Equal("125", bench.Text("textBox_DeadbandLeft"));
                }
            }
            finally
            {
                // Null makes threads started later take the system culture again.
                CultureInfo.DefaultThreadCurrentCulture = null;
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
