// Stand-in for the steering controller board (an mbed board behind a USB serial port or
// Bluetooth's serial-port service): a console program listening on 127.0.0.1 at the port its
// argument gives, one session per connection, printing every line it receives. It streams its
// steer and transducer readings and answers the requests the program sends.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Controller
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Controller listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(new Session(client).Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>
    /// One connection. The board's stored machine type and calibration are kept across sessions.
    /// </summary>
    class Session
    {
        static int machineType;
        static string calibration = "0,0,0";

        readonly TcpClient client;
        readonly StreamWriter writer;
        volatile bool closed;
        int testingCount = -1;        // $TESTING lines since $TESTING,RESTART; -1 before one
        volatile bool testingActive;
        DateTime lastTesting;

        public Session(TcpClient client)
        {
            this.client = client;
            writer = new StreamWriter(client.GetStream()) { NewLine = "\r\n", AutoFlush = true };
        }

        public void Run()
        {
            new Thread(Stream) { IsBackground = true }.Start();
            try
            {
                var reader = new StreamReader(client.GetStream());
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Console.WriteLine(line);
                    Answer(line.Trim());
                }
            }
            catch (IOException) { }
            lock (writer) closed = true;
            client.Close();
        }

        void Send(string line)
        {
            lock (writer)
            {
                if (!closed)
                    writer.WriteLine(line);
            }
        }

        /// <summary>
        /// Readings about five times a second, moving along a slow sweep; ends the valve test
        /// when a second passes without a $TESTING line.
        /// </summary>
        void Stream()
        {
            try
            {
                for (int tick = 0; !closed; tick++)
                {
                    double phase = tick / 10.0;
                    Send("$SC,TA," + (int)(32000 + 4000 * Math.Sin(phase)));
                    Send("$SC,TRANS," + (int)(1500 + 500 * Math.Cos(phase)));
                    if (testingActive && (DateTime.Now - lastTesting).TotalSeconds > 1)
                    {
                        testingActive = false;
                        testingCount = -1;
                        Send("$TESTING,ACTIVE,0");
                    }
                    Thread.Sleep(200);
                }
            }
            catch (IOException) { }
        }

        void Answer(string line)
        {
            string[] split = line.Split(',');
            switch (split[0])
            {
                case "$DEBUGIDREQUEST":
                    Send("$VERSION,STANDIN-1.0");
                    break;
                case "$GET_CALIB":
                    Send("$CALIB," + calibration);
                    break;
                case "$GETMTYPE":
                    Send("$MTYPE," + machineType);
                    break;
                case "$GETSTEERVALUES":
                    Send("$STEERVALUES,75,100,100,100,50,80,80");
                    break;
                case "$MTYPE":
                    machineType = int.Parse(split[1]);
                    break;
                case "$CALIB_VERS_A":
                    calibration = split[1] + "," + split[2] + "," + split[3];
                    break;
                case "$DEADBANDCALIBRATE":
                    new Thread(CalibrateDeadband) { IsBackground = true }.Start();
                    break;
                case "$TESTING":
                    Testing(split[1]);
                    break;
            }
        }

        void CalibrateDeadband()
        {
            for (int stage = 1; stage <= 3; stage++)
            {
                Send("$DBCStage," + stage);
                Thread.Sleep(300);
            }
            Send("$SETLEFT,DB," + 0.125.ToString(CultureInfo.InvariantCulture));
            Send("$SETRIGHT,DB," + 0.118.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// $TESTING,RESTART then five $TESTING lines activate the valve test; while it is active
        /// each $TESTING line is acknowledged.
        /// </summary>
        void Testing(string first)
        {
            lastTesting = DateTime.Now;
            if (first == "RESTART")
            {
                testingActive = false;
                testingCount = 0;
            }
            else if (testingActive)
                Send("$TESTING,ACK");
            else if (testingCount >= 0 && ++testingCount == 5)
            {
                testingActive = true;
                Send("$TESTING,ACTIVE,1");
            }
        }
    }
}
