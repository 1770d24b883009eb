using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObtaTor.Tests
{
    /// <summary>
    /// Form_Main shown under Xvfb, its port list from a device file of the test's own, pressed as a
    /// user would press it.
    /// </summary>
    sealed class Bench : IDisposable
    {
        static long nextAddress = 0x00126F000000;

        public readonly Form_Main Form;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "obtator-" + Guid.NewGuid().ToString("N"));

        public Bench(params string[] ports)
        {
            Directory.CreateDirectory(Folder);
            string devices = Path.Combine(Folder, "setupapi.txt");
            // Windows always has the Ports class, and DevInfo walks it until the end of its list.
            File.WriteAllLines(devices, new[] { "Communications Port (COM1)" }.Concat(ports).Select(p => "Ports\t" + p));
            Environment.SetEnvironmentVariable("SETUPAPI_DEVICES", devices);
            Form = new Form_Main();
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form_Main).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public string Text(string control)
        {
            return Get<Control>(control).Text;
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        public List<string> Log
        {
            get { return Get<ListBox>("listBox_Log").Items.Cast<string>().ToList(); }
        }

        /// <summary>
        /// Pumps the UI thread until the condition holds, for at most the given time.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition(), "timed out after " + milliseconds + " ms");
        }

        /// <summary>
        /// Runs step on the UI thread every 50 ms, also while a dialog is modal, until it returns true.
        /// </summary>
        public static void WhileModal(Func<bool> step)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (step())
                    timer.Dispose();
            };
            timer.Start();
        }

        public static Form OpenForm(string typeName)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == typeName);
        }

        /// <summary>
        /// Answers the next message box with the given button.
        /// </summary>
        public static void Answer(DialogResult answer)
        {
            WhileModal(() =>
            {
                Form box = OpenForm("MessageBoxForm");
                if (box != null)
                    box.DialogResult = answer;
                return box != null;
            });
        }

        /// <summary>
        /// Lists one Bluetooth device at the port, after the lines given, then picks it.
        /// </summary>
        public void ConnectBluetooth(int port, string pin = "1234", string listedBefore = "")
        {
            string devices = Path.Combine(Folder, "bluetooth.txt");
            File.WriteAllText(devices, listedBefore + string.Format("{0:X12} {1} {2} Steering Controller\n", Interlocked.Increment(ref nextAddress), port, pin));
            Environment.SetEnvironmentVariable("BLUETOOTH_DEVICES", devices);
            PickBluetooth();
        }

        /// <summary>
        /// Picks Bluetooth and Connect, then Scan and Connect on the first name listed in the scan
        /// dialog; beforeConnect runs once the scan has listed it.
        /// </summary>
        public void PickBluetooth(Action beforeConnect = null)
        {
            Get<ComboBox>("comboBox_Port").SelectedItem = "Bluetooth";
            bool scanned = false;
            WhileModal(() =>
            {
                Form scanbox = OpenForm("BT_ScanBox");
                if (scanbox == null)
                    return false;
                if (!scanned)
                {
                    ((Button)scanbox.Controls["button_Scan"]).PerformClick();
                    scanned = true;
                }
                if (scanbox.Controls["label_Status"].Text != "Select a Device.")
                    return false;
                if (beforeConnect != null)
                    beforeConnect();
                ((ListBox)scanbox.Controls["listBox_Devices"]).SelectedIndex = 0;
                ((Button)scanbox.Controls["button_Connect"]).PerformClick();
                return true;
            });
            Click("button_Connect");
        }

        public void Dispose()
        {
            if (Text("button_Connect") == "Disconnect")
                Click("button_Connect");
            // The form's threads report through Invoke, so they must end before it closes.
            WaitFor(() => new[] { "ListeningThread", "PairingThread", "vehicleControlThread" }
                .All(t => Get<Thread>(t) == null || !Get<Thread>(t).IsAlive));
            Form.Close();
            Form.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The far end of a link: the lines it received, and what it sends.
    /// </summary>
    abstract class Link : IDisposable
    {
        readonly List<string> received = new List<string>();

        public int Port { get; protected set; }

        public List<string> Received
        {
            get { lock (received) return received.ToList(); }
        }

        protected void Add(string line)
        {
            lock (received) received.Add(line);
        }

        public void WaitFor(string line)
        {
            Bench.WaitFor(() => Received.Contains(line));
        }

        public abstract void Dispose();
    }

    /// <summary>
    /// A device of the test's own, listening on this machine, where the controller cannot produce
    /// the case.
    /// </summary>
    sealed class Peer : Link
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        TcpClient client;

        /// <summary>
        /// Answers a received line at once, on the peer's own thread; null sends nothing.
        /// </summary>
        public Func<string, string> Reply;

        public Peer()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Listen) { IsBackground = true }.Start();
        }

        void Listen()
        {
            try
            {
                client = listener.AcceptTcpClient();
                var reader = new StreamReader(client.GetStream());
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Add(line);
                    string reply = Reply == null ? null : Reply(line);
                    if (reply != null)
                        Send(reply);
                }
            }
            catch (Exception) { }
        }

        public void Send(string text)
        {
            Bench.WaitFor(() => client != null);
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        public void Close()
        {
            client.Close();
        }

        public override void Dispose()
        {
            listener.Stop();
            if (client != null)
                client.Close();
        }
    }

    /// <summary>
    /// The steering controller stand-in, started as the console program it is; what it prints is
    /// what it received.
    /// </summary>
    sealed class Controller : Link
    {
        readonly Process process;

        public Controller()
        {
            Port = FreePort();
            process = Process.Start(new ProcessStartInfo("mono", "Controller.exe " + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            });
            var listening = new ManualResetEvent(false);
            process.OutputDataReceived += (s, e) =>
            {
                if (e.Data != null && e.Data.StartsWith("Controller listening"))
                    listening.Set();
                else if (e.Data != null)
                    Add(e.Data);
            };
            process.BeginOutputReadLine();
            Assert.True(listening.WaitOne(10000), "the controller did not start");
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public override void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
