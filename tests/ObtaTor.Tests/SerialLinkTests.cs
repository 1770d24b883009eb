/*
 * Runs the COM port path from end to end under Mono. socat links a pty named after the port to a
 * Peer's TCP port, and the Bench is given a matching mbed port description; the test then clicks
 * Connect, feeds lines in chunks and disconnects. Mono raises no DataReceived, so each chunk is
 * first waited for in the port buffer and the event is then raised by reflection, which lets a
 * line be split across two reads. A second test lists a port with no pty behind it, to check that
 * a failed open leaves the button at Connect.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ObtaTor.Tests
{
    public class SerialLinkTests
    {
        [Fact]
        public void ComPortConnectsSendsRequestsAndDispatchesLinesJoinedAcrossReads()
        {
            // The serial link serves a machine without a Bluetooth radio too.
            Environment.SetEnvironmentVariable("BLUETOOTH_RADIO", "none");
            // The variable is cleared in finally, so a failed assertion can't leave it set for the
            // rest of the process.
            try
            {
                ConnectSendDispatchAndDisconnect();
            }
            finally
            {
                Environment.SetEnvironmentVariable("BLUETOOTH_RADIO", null);
            }
        }

        static void ConnectSendDispatchAndDisconnect()
        {
            using (var controllerSide = new Peer())
            using (PtyLink("COM7", controllerSide.Port))
            using (var bench = new Bench("mbed Serial Port (COM7)"))
            {
                // With the radio set to none, the program reports Bluetooth as unsupported before
                // any click.
                Assert.Contains("Bluetooth not Supported!", bench.Log);
                bench.Click("button_Connect");

                Assert.Equal("Disconnect", bench.Text("button_Connect"));
                Assert.True(bench.Get<Button>("button_Start").Enabled);
                controllerSide.WaitFor("$DEBUGIDREQUEST");
                // On connect the program sends exactly these two lines, in this order, before the
                // test's first read.
                Assert.Equal(new[] { "$DEBUG_OUT,255", "$DEBUGIDREQUEST" }, controllerSide.Received);

                var serial = bench.Get<SerialPort>("serial");
                var version = bench.Get<ToolStripStatusLabel>("tSSL_Version");
                // $VER alone is an unfinished line, so the version stays empty after this read;
                // the next 9 bytes, SION,2.1 and a newline, complete $VERSION,2.1.
                controllerSide.Send("$VER");
                RaiseDataReceived(serial, 4);
                Assert.Equal("", version.Text);
                controllerSide.Send("SION,2.1\n");
                RaiseDataReceived(serial, 9);
                Bench.WaitFor(() => version.Text == "2.1");
                // A line that fails to parse loses neither the line after it nor the fragment.
                controllerSide.Send("$SC,TA,x\n$VERSION,2.2\n$VER");
                // 26 bytes: 9 for the bad $SC line, 13 for $VERSION,2.2 and 4 for the trailing
                // fragment.
                RaiseDataReceived(serial, 26);
                controllerSide.Send("SION,2.3\n");
                RaiseDataReceived(serial, 9);
                Bench.WaitFor(() => version.Text == "2.3");
                Assert.Contains("$VERSION,2.2", bench.Log);

                bench.Click("button_Connect");
                Assert.False(serial.IsOpen);
                Assert.Equal("Connect", bench.Text("button_Connect"));
                // Linked by neither, a send goes nowhere.
                bench.Click("button_DeadbandCalibration");
            }
        }

        [Fact]
        public void ComPortThatCannotOpenStaysAtConnect()
        {
            // COM8 has no pty link behind it, so the open fails.
            using (var bench = new Bench("mbed Serial Port (COM8)"))
            {
                bench.Click("button_Connect");

                Assert.Equal("Connect", bench.Text("button_Connect"));
                Assert.False(bench.Get<SerialPort>("serial").IsOpen);
            }
        }

        /// <summary>
        /// socat links a pty as the port name in the working directory, where Mono opens it, and
        /// joins it to the controller side once the program opens it.
        /// </summary>
        static IDisposable PtyLink(string portName, int port)
        {
            // wait-slave holds socat until the program opens the pty, and raw,echo=0 passes bytes
            // through unchanged in both directions.
            var socat = Process.Start(new ProcessStartInfo("socat", "pty,link=" + portName + ",raw,echo=0,wait-slave tcp:127.0.0.1:" + port)
            {
                UseShellExecute = false,
                WorkingDirectory = Environment.CurrentDirectory
            });
            // The link must exist before the Bench tries to open the port by that name.
            Bench.WaitFor(() => File.Exists(portName));
            return new Cleanup(() =>
            {
                // Kills socat only if it hasn't already exited, waits for it, then deletes the
                // link so that a later run can create it again.
                if (!socat.HasExited)
                    socat.Kill();
                socat.WaitForExit();
                File.Delete(portName);
            });
        }

        /// <summary>
        /// Mono never raises DataReceived; this stands in for the runtime once the bytes are there.
        /// </summary>
        static void RaiseDataReceived(SerialPort serial, int bytes)
        {
            // Waiting for the full count first means the handler reads the whole chunk in one
            // call, so the split points are the ones the test chose.
            Bench.WaitFor(() => serial.BytesToRead >= bytes);
            // SerialDataReceivedEventArgs has no public constructor, so it is built through its
            // non-public one with SerialData.Chars.
            object args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { SerialData.Chars }, null);
            // Calling the protected OnDataReceived runs the program's handler as the runtime's own
            // event would.
            typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(SerialDataReceivedEventArgs) }, null).Invoke(serial, new[] { args });
        }

        /// <summary>
        /// Wraps an Action so the socat teardown can sit in a using statement.
        /// </summary>
        sealed class Cleanup : IDisposable
        {
            readonly Action action;

            public Cleanup(Action action)
            {
                this.action = action;
            }

            public void Dispose()
            {
                action();
            }
        }
    }
}
