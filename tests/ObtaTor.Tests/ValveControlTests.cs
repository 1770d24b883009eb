/*
 * Checks the test mode on the Valve Control tab, which runs on vehicleControlThread. Enabling asks
 * for confirmation, sends $TESTING,RESTART and five handshake rounds, and only goes on to the
 * keepalive and steering commands once the device answers ACTIVE. The first test uses Controller
 * and checks the exact lines sent; the second scripts a Peer's replies to end the mode in each way
 * it can end. Each Bench.Answer is set before the click whose confirmation box it answers.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ObtaTor.Tests
{
    public class ValveControlTests
    {
        /// <summary>
        /// The keepalive line sent each round once the mode is active.
        /// </summary>
        const string KeepAlive = "$TESTING,11444498,8888999966667777";

        [Fact]
        public void ValveTestActivatesAgainstTheControllerAndDrivesTheValve()
        {
            using (var controller = new Controller())
            using (var bench = new Bench())
            {
                bench.ConnectBluetooth(controller.Port);
                controller.WaitFor("$DEBUGIDREQUEST");
                bench.Get<TabControl>("tabControl1").SelectedIndex = 1;

                Bench.Answer(DialogResult.No);
                bench.Click("VC_btn_Enable");
                // Answering No leaves the thread field null, so no round starts.
                Assert.Null(bench.Get<Thread>("vehicleControlThread"));

                Bench.Answer(DialogResult.Yes);
                bench.Click("VC_btn_Enable");
                Bench.WaitFor(() => bench.Text("VC_btn_Enable") == "Disable");
                Assert.True(new[] { "VC_btn_Left", "VC_btn_Right", "VC_num_SteerPerc" }.All(c => bench.Get<Control>(c).Enabled));
                // The first six $TESTING lines are the restart and five handshake rounds, and both
                // counters go up by one from each round to the next.
                Assert.Equal(new[] { "$TESTING,RESTART", "$TESTING,11224498,8100923344558899", "$TESTING,11224499,810092334455889A",
                    "$TESTING,1122449A,810092334455889B", "$TESTING,1122449B,810092334455889C", "$TESTING,1122449C,810092334455889D" },
                    controller.Received.Where(l => l.StartsWith("$TESTING")).Take(6));

                var spinner = bench.Get<NumericUpDown>("VC_num_SteerPerc");
                // Each direction click and each spinner change sends a new $TESTING,11223400
                // value; waiting on each in turn checks the order as well as the values.
                spinner.Value = 40;
                bench.Click("VC_btn_Left");
                controller.WaitFor("$TESTING,11223400,46");
                bench.Click("VC_btn_Left");
                controller.WaitFor("$TESTING,11223400,32");
                bench.Click("VC_btn_Right");
                controller.WaitFor("$TESTING,11223400,1E");
                spinner.Value = 60;
                controller.WaitFor("$TESTING,11223400,14");
                // The keepalive is still sent alongside the steering commands.
                controller.WaitFor(KeepAlive);

                bench.Click("VC_btn_Enable");
                Assert.Equal("Enable", bench.Text("VC_btn_Enable"));
                // Disable stops the thread and turns the controls off again.
                Bench.WaitFor(() => !bench.Get<Thread>("vehicleControlThread").IsAlive);
                Assert.False(bench.Get<Button>("VC_btn_Left").Enabled);
            }
        }

        [Fact]
        public void ValveTestEndsWithoutActivationAfterSilentRoundsAndOnActiveZero()
        {
            using (var device = new Peer())
            using (var bench = new Bench())
            {
                // activation counts the lines received since the last RESTART and stays -1 until
                // the first RESTART arrives.
                int activation = -1;
                bool activate = false, acknowledge = false;
                device.Reply = line =>
                {
                    // Only the fifth line after RESTART, the last handshake round, can get
                    // ACTIVE,1, and only while activate is set; a keepalive gets ACK only while
                    // acknowledge is set.
                    if (line == "$TESTING,RESTART")
                        activation = 0;
                    else if (activation >= 0 && ++activation == 5)
                        return activate ? "$TESTING,ACTIVE,1\n" : null;
                    else if (line == KeepAlive && acknowledge)
                        return "$TESTING,ACK\n";
                    return null;
                };
                bench.ConnectBluetooth(device.Port);
                device.WaitFor("$DEBUGIDREQUEST");
                bench.Get<TabControl>("tabControl1").SelectedIndex = 1;

                // No ACTIVE reply.
                Run(bench);
                // Without ACTIVE the thread ends after the handshake, and no keepalive is ever
                // sent.
                Assert.DoesNotContain(KeepAlive, device.Received);

                // Active, then more than five rounds without a reply.
                activate = true;
                Run(bench);
                // With ACTIVE but no ACK, at least six keepalives go out before the thread ends.
                Assert.True(device.Received.Count(l => l == KeepAlive) >= 6);

                // Active while every round is answered, until the device sends ACTIVE,0.
                acknowledge = true;
                // Counted before enabling, so that only this run's keepalives are compared.
                int before = device.Received.Count(l => l == KeepAlive);
                Bench.Answer(DialogResult.Yes);
                bench.Click("VC_btn_Enable");
                // Eight answered rounds with the button still at Disable show that the mode keeps
                // running while it is answered.
                Bench.WaitFor(() => device.Received.Count(l => l == KeepAlive) >= before + 8);
                Assert.Equal("Disable", bench.Text("VC_btn_Enable"));
                device.Send("$TESTING,ACTIVE,0\n");
                Bench.WaitFor(() => !bench.Get<Thread>("vehicleControlThread").IsAlive);
                Assert.Equal("Enable", bench.Text("VC_btn_Enable"));
                Assert.False(bench.Get<Button>("VC_btn_Left").Enabled);

                // Disable ends the keepalive while every round is still answered.
                Bench.Answer(DialogResult.Yes);
                bench.Click("VC_btn_Enable");
                Bench.WaitFor(() => bench.Text("VC_btn_Enable") == "Disable");
                bench.Click("VC_btn_Enable");
                Bench.WaitFor(() => !bench.Get<Thread>("vehicleControlThread").IsAlive);
            }
        }

        /// <summary>
        /// Enables with Yes, waits for the thread to end without a further click, and checks that
        /// the controls are back off.
        /// </summary>
        static void Run(Bench bench)
        {
            Bench.Answer(DialogResult.Yes);
            bench.Click("VC_btn_Enable");
            Bench.WaitFor(() => !bench.Get<Thread>("vehicleControlThread").IsAlive);
            Assert.Equal("Enable", bench.Text("VC_btn_Enable"));
            Assert.False(bench.Get<Button>("VC_btn_Left").Enabled);
        }
    }
}
