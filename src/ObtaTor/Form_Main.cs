/*
 * Connects to a board over a serial COM port or a Bluetooth serial-port link and exchanges
 * newline-terminated "$"-prefixed text commands with it. Incoming text is joined with the partial
 * line left over from the previous read. The text is split at '\n', and each complete line is
 * handed to Dispatcher on the UI thread. Dispatcher logs the line, queues it for the log file, and
 * routes it by its first comma field to the steering calibration display, the deadband readouts or
 * the valve-test state. Outgoing commands go through SendMessage, which uses the serial port when
 * it is open and the Bluetooth client otherwise. A 500 ms timer blinks the DATA and STEER
 * indicators and counts transfer timeouts. While a file transfer runs, the Bluetooth listener
 * stops parsing lines and answers single control bytes from the board instead.
 */
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ObtaTor
{
    public partial class Form_Main : Form
    {
        /// <summary>
        /// Device picker dialog. ConnectionSelect reads the chosen device from it after OK.
        /// </summary>
        private BT_ScanBox _scanbox = new BT_ScanBox();
        /// <summary>
        /// Bluetooth client used by SendMessage, Listener and the file transfer. connect and
        /// Disconnect replace it with a new instance. It stays null when no radio is supported, so
        /// SendMessage's Bluetooth branch is then skipped.
        /// </summary>
        private BluetoothClient _btSok;
        private BluetoothEndPoint _bTServerEndPoint;
        private BluetoothDeviceInfo _deviceInfo;
        private BluetoothDeviceInfo _bTServerDevice = null;
        private SerialPort serial = new SerialPort();

        /// <summary>
        /// Text after the last '\n' of the previous Bluetooth read. ProcessData puts it back in
        /// front of the next read so a line split across reads is rebuilt.
        /// </summary>
        private string _fragment;
        private Thread ListeningThread;
        private Thread PairingThread;
        /// <summary>
        /// Same role as _fragment, but for the serial path in ProcessSerial.
        /// </summary>
        private string _serialFragment;

        /// <summary>
        /// The opened file cut into 128-byte chunks. packet_index is the chunk awaiting ACK, and
        /// currentPacket is what NAK resends.
        /// </summary>
        List<Packet> packet_list = new List<Packet>();
        Packet currentPacket;
        string filename;
        int packet_index;

        /// <summary>
        /// Transfer phase. ACK moves it SENDING -&gt; EOT_SENT -&gt; IDLE, and the timer skips
        /// timeout counting while it is EOT_SENT.
        /// </summary>
        STATUS fStatus = STATUS.IDLE;
        /// <summary>
        /// Selects the Listener branch. In xModem mode raw bytes go to xModemProcessBT instead of
        /// the line parser.
        /// </summary>
        BTRecieve BTMode = BTRecieve.standard;
        bool fileLoaded = false;
        bool BTConnected = false;
        /// <summary>
        /// Timer ticks since the last recognised transfer reply. xModemProcessBT and xModemComplete
        /// reset it, and xModemTimeOut gives up at 6.
        /// </summary>
        int xModemTimeCount = 0;

        /// <summary>
        /// Set by MainConnected. The timer only updates the indicators, and the log-file dialog
        /// only offers Start, while it is true.
        /// </summary>
        bool MainConnection = false;

        /*
         * LOGGING
         */
        Queue<string> _LogQueue = new Queue<string>();
        /// <summary>
        /// Timer ticks since the last line of any kind. It starts at 100 so the DATA block stays
        /// grey until the first message arrives.
        /// </summary>
        uint missingCount_Data = 100;
        /// <summary>
        /// Ticks since the last "$SC" line, which drives the STEER block. It starts high for the
        /// same reason.
        /// </summary>
        uint missingCount_FPVAL = 100;

        /// <summary>
        /// Logging phase. LogSave uses it to pick overwrite or append, and Disconnect tests it with
        /// '&gt;', which depends on NewLog's position in the LogStatus enum.
        /// </summary>
        LogStatus _Logging = LogStatus.NewLog;
        StreamWriter SW_Log;

        /*
         * VERSATILE CALIB
         */
        int Steer_Current = 0;
        int Steer_Left = 0;
        int Steer_Right = 0;
        int Steer_Center = 0;
        int Steer_Range = 0;
        int Steer_TransducerCurrent = 0;
        /// <summary>
        /// Transducer reading taken as the zero point. Set_Bars shows the live reading relative to
        /// it.
        /// </summary>
        int Steer_TransducerResting = 0;

        int Steer_DeadBandLeft = 0;
        int Steer_DeadBandRight = 0;

        /// <summary>
        /// These three flags are set only by the Set buttons. SendCalibration refuses to send until
        /// all three are true, even when "$CALIB" has filled in the values.
        /// </summary>
        bool leftset = false;
        bool rightset = false;
        bool transducerSet = false;

        /// <summary>
        /// Time of the last calibration request. Process_SteerController waits 5 s after it before
        /// asking again.
        /// </summary>
        DateTime lastcalibrequest;

        /*
         * VALVE CONTROL
         */
        Thread vehicleControlThread;
        /// <summary>
        /// Set from "$TESTING,ACTIVE,n" replies through VC_Activate, and read by the VC_Manage
        /// thread.
        /// </summary>
        bool VC_Activated = false;
        /// <summary>
        /// Loop condition of VC_Manage. Clearing it ends the thread after its current pass.
        /// </summary>
        bool VC_keepAlive = false;
        /// <summary>
        /// Set by any "$TESTING" reply and cleared after each keepalive send. VC_Manage counts the
        /// passes on which it stays false.
        /// </summary>
        bool VC_responseRecieved = false;

        /// <summary>
        /// Only builds the controls. Bluetooth, the log path and the combo lists are set up later
        /// in Form1_Load.
        /// </summary>
        public Form_Main()
        {
            InitializeComponent();            
        }

        private void BT_StartUp()
        {
            if (BluetoothRadio.IsSupported)
            {
                UpdateLogText("-----------------------------");
                UpdateLogText("Bluetooth Supported!");
                UpdateLogText("Primary Bluetooth Radio Name : " + BluetoothRadio.PrimaryRadio.Name);
                UpdateLogText("-----------------------------");
                UpdateLogText("");

                // Creating the client here gives Disconnect and SendMessage a non-null instance to
                // test before any connection is made.
                _btSok = new BluetoothClient();
            }
            else
            {
                UpdateLogText("Bluetooth not Supported!");

            }
        }

        private void Log_StartUp()
        {
            // Default log target is a file on the user's desktop. button_Start_Click opens a
            // writer on whatever this box holds.
            string CommonFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            textBox_LogDirectory.Text = CommonFolderPath + @"\BRIDGE_LOG.txt";
        }

        private void ComboBox_StartUp()
        {
            // PORT NAMES
            comboBox_Port.Items.Clear();
            // Port descriptions reported by DevInfo for "mbed" boards. Entries containing
            // "Bluetooth" are dropped, because Bluetooth is offered as a single fixed item at the
            // end.
            ArrayList portnames = DevInfo.DeviceInfo.getserialports("mbed");
            

            for (int i = 0; i < portnames.Count; i++)
            {
                string boardname = portnames[i].ToString();
                if (boardname.IndexOf("Bluetooth") > -1) 
                {
                    // Removing shifts the next entry into slot i, and the decrement makes the loop
                    // look at that slot again instead of skipping it.
                    portnames.RemoveAt(i);
                    i--;
                }
                else
                {
                    // Keeps only the port name, from "COM" up to the next ')'. For example, "mbed
                    // Serial Port (COM5)" gives "COM5".
                    int start = boardname.IndexOf("COM");
                    if (start>-1) 
                    {
                        int end = boardname.IndexOf(")", start);
                        string listname = boardname.Substring(start, end - start);
                        comboBox_Port.Items.Add(listname);
                    }   
                }
            }
            comboBox_Port.Items.Add("Bluetooth");
            // Index 0 is the first COM port found, or "Bluetooth" when no port matched.
            comboBox_Port.SelectedIndex = 0;

            comboBox_SV_MachineType.Items.Clear();
            // "$MTYPE" replies select by index, while SendCalibration sends the enum's integer
            // value. The two agree only while each item's index equals its enum value.
            comboBox_SV_MachineType.Items.Add(Versatile_MachineTypes.Articulated);
            comboBox_SV_MachineType.Items.Add(Versatile_MachineTypes.Fixed);
            comboBox_SV_MachineType.SelectedIndex = 0;
        
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // BLUETOOTH LOAD
            BT_StartUp();
            // LOG LOAD
            Log_StartUp();
            ComboBox_StartUp();

            // Index 1 is the BTUpdater page.
            tabPage2.Hide();
            tabControl1.TabPages.RemoveAt(1);
                        
            tabPage4.Hide();
            // After the first removal the Debug Messages page has moved from index 3 to 2. This
            // leaves Steering Valve and Valve Control visible.
            tabControl1.TabPages.RemoveAt(2);
        }
                 
        private void button_Connect_Click(object sender, EventArgs e)
        {
            // The button text doubles as connection state. MainConnected sets "Disconnect" and
            // Disconnect sets "Connect".
            if (button_Connect.Text == "Connect") 
            {
                if (comboBox_Port.Text !="Bluetooth")
                {
                    if (comboBox_Port.Text != "")
                    {
                        string portname = (string)comboBox_Port.SelectedItem;
                        if ((portname.Contains("COM")) )
                        {
                            OpenSerial(portname);
                            // Starts the 5 s wait before Process_SteerController may ask for
                            // calibration data.
                            lastcalibrequest = DateTime.Now;
                            if (serial.IsOpen) 
                            {
                                button_Connect.Enabled = true;
                                // The handler is attached only after a successful open. A failed
                                // open leaves the button as "Connect".
                                serial.DataReceived += new SerialDataReceivedEventHandler(SerialPortDataReceived);
                            }
                        }
                    }
                }
                else  // bluetooth
                {
                    // Disabled so a second scan cannot start while pairing or connecting is
                    // pending. Cancel, pairing failure, connect failure or MainConnected re-enable
                    // it.
                    button_Connect.Enabled = false; 
                    ConnectionSelect();
                }
            }
            else // Disconnect()
            {
                Disconnect();
            }                           
        }

        private void ConnectionSelect()
        {
            if (_scanbox.ShowDialog() == DialogResult.OK)
            {
                _deviceInfo = _scanbox._deviceInfo;

                // Unpaired devices go through PairDevice first, which calls connect only if
                // pairing succeeds.
                if (_deviceInfo.Authenticated)
                {
                    UpdateLogText(_deviceInfo.DeviceName + " was selected. attempting connect");
                    connect();
                }
                else
                {
                    UpdateLogText("Device not paired.");
                    UpdateLogText("Attempting to pair.");
                    PairDevice();
                }
                
            }
            else
                button_Connect.Enabled = true;
        }

        private void PairDevice()
        {
            // Pairing blocks, so it runs off the UI thread. PairAsync marshals the result back
            // with Invoke.
            PairingThread = new Thread(PairAsync);
            PairingThread.IsBackground = true;
            PairingThread.Start();
        }

        private void PairAsync()
        {
            bool success = BluetoothSecurity.PairRequest(_deviceInfo.DeviceAddress, "1234");
            this.Invoke(new Action<bool>(PairCallBack), new object[] { success });
        }

        private void PairCallBack(bool success)
        {
            if (success)
            {
                UpdateLogText("Pairing successful.");
                connect();
            }
            else
            {
                UpdateLogText("Pairing Failed.");
                button_Connect.Enabled = true;
            }
        }

        public void connect()
        {
            // A fresh client is created for every attempt, so a previously closed client is not
            // reused.
            if (_btSok != null)
                _btSok.Close();
            _btSok = new BluetoothClient();
            _bTServerDevice = _deviceInfo;
            UpdateLogText("Device Name: " + _bTServerDevice.DeviceName);
            UpdateLogText("Connecting to: " + _bTServerDevice.DeviceName);
            try
            {
                if (_bTServerDevice != null)
                {
                    _bTServerEndPoint = new BluetoothEndPoint(_bTServerDevice.DeviceAddress, BluetoothService.SerialPort);
                    // The result arrives in ConnectCallBack on another thread. The client is
                    // passed as state so the callback can finish the connect on it.
                    _btSok.BeginConnect(_bTServerDevice.DeviceAddress, BluetoothService.SerialPort, new AsyncCallback(ConnectCallBack), _btSok);
                    UpdateLogText("Connecting...");
                }
            }
            catch (Exception ex)
            {
                UpdateLogText("There is an error while connecting to device");
                UpdateLogText(ex.Message);
                button_Connect.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on the async-callback thread. The query commands are written before the Listener
        /// thread exists, so their replies wait in the stream until it starts reading.
        /// </summary>
        public void ConnectCallBack(IAsyncResult ar)
        {   
            BluetoothClient client = (BluetoothClient)ar.AsyncState;   
            try
            {
                client.EndConnect(ar); // not actually need if using cli.GetStream();
                
                // Getting amalgamated info from AGIO
                SendMessage("$GETMULTI");
                SendMessage("$GETZERO");
                SendMessage("$GETKICKOUT");
                SendMessage("$GETINACTIVE");
                SendMessage("$GETSTEERAXLE");
                SendMessage("$GETMAXANGLE");
                SendMessage("$GETZERO");
                SendMessage("$GETSTEERVALUES");
                SendMessage("$BTSTEER,1");

                SendMessage("$GET_CALIB");
                SendMessage("$GETMTYPE");
                lastcalibrequest = DateTime.Now;

                // Starting the listener and changing controls must happen on the UI thread, hence
                // the Invoke.
                this.Invoke(new Action<BluetoothClient>(BT_BeginReceive), new object[] { client });
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                this.Invoke(new Action(ConnectFail));
            }
        }

        public void ConnectFail()
        {
            button_Connect.Enabled = true;
            UpdateLogText("Connection attempt failed.");
        }

        /// <summary>
        /// Runs on the UI thread. The listener gets the client as its start argument, and
        /// MainConnected then flips the button and sends the debug requests.
        /// </summary>
        public void BT_BeginReceive(BluetoothClient sok)
        {
            UpdateLogText("Connected!");
            UpdateLogText("-----------------------------");
            ListeningThread = new Thread(Listener);
            ListeningThread.IsBackground = true;
            ListeningThread.Start(sok);

            MainConnected();
        }

        /// <summary>
        /// Loops on its own thread, reading up to 512 bytes at a time. A zero-length read means the
        /// remote end closed, and any exception is logged. Both end the thread after
        /// HandleDisconnect runs on the UI thread.
        /// </summary>
        public void Listener(Object obj)
        {
            if (obj is BluetoothClient)
            {
                BluetoothClient _cli = obj as BluetoothClient;
                char[] _rx_buffer_char = new char[1024];
                int bytes=0;

                BTConnected = true;
                // Marks the link up and re-evaluates the transfer Send button on the UI thread.
                this.Invoke(new Action(xModemReadyCheck));

                while (true)
                {
                    try
                    {
                        NetworkStream _ns = _btSok.GetStream();
                        // A new zero-filled buffer on each read means the unused tail holds zeros,
                        // which the text branch skips.
                        byte[] _packet = new byte[512];
                        string retrievedMsg = "";
                        bytes = _ns.Read(_packet, 0, _packet.Length);
                        _ns.Flush();

                        if (BTMode == BTRecieve.xModem)
                        {
                            _rx_buffer_char = System.Text.Encoding.ASCII.GetChars(_packet);
                            // Only the first character is inspected, since the board answers
                            // transfers with single control bytes.
                            xModemProcessBT(_rx_buffer_char);
                        }
                        else
                        {
                            for (int i = 0; i < _packet.Length; i++)
                            {
                                char c = Convert.ToChar(_packet[i]);
                                // Drops NUL padding and carriage returns. For example,
                                // "$SC,TA,100\r\n" becomes "$SC,TA,100\n", which ProcessData
                                // splits at '\n'.
                                if (c == 0 || c == 13)
                                    continue;
                                // otherwise add it to the string
                                retrievedMsg += c.ToString();
                            }

                            if (bytes > 0)
                                ProcessData(retrievedMsg);
                            else
                            {
                                this.Invoke(new Action<string>(HandleDisconnect), new object[] { "Bluetooth disconnect S" });
                                return;
                            }
                        }                                        
                    }
                    catch (Exception e)
                    {
                        this.UpdateLogTextFromThread(e.Message);                        
                        this.Invoke(new Action<string>(HandleDisconnect), new object[] { "Bluetooth disconnect H" });                        
                        return;
                    }
                }                 
            }
        }

        /// <summary>
        /// Runs on the UI thread. Clearing BTConnected before xModemReadyCheck disables the
        /// transfer Send button.
        /// </summary>
        private void HandleDisconnect(string msg)
        {
            BTConnected = false;
            xModemReadyCheck();
            UpdateLogText(msg);
            Disconnect();
        }

        private void Disconnect()
        {
            
            // Where there is a radio, _btSok is always replaced with a fresh client, so
            // SendMessage's Connected test is false after a disconnect.
            if (_btSok != null)
            {
                if (_btSok.Connected)
                    _btSok.Close();

                _btSok = new BluetoothClient();
            }

            if (serial.IsOpen) 
                serial.Close();
  
            // Leaves Start labelled "Restart" for the next session, although Start sets the same
            // logging state for either label.
            button_Connect.Text = "Connect";
            button_Connect.Enabled = true;
            button_Stop.Enabled = false;
            button_Resume.Enabled = false;
            button_Start.Enabled = false;
            button_Start.Text = "Restart";
            btnNote.Enabled = false;


            // Only a started, resumed or restarted log is flushed here, so queued lines reach the
            // file before the state becomes Stopped.
            if (_Logging >  LogStatus.NewLog)
            {
                UpdateLogText("Stopped Logging.");
                LogSave();
                _Logging = LogStatus.Stopped;
            }
        }

        public void OpenSerial(string portname) 
        {
            // Fixed port settings, with 5 s read and write timeouts. An open failure is only
            // written to the console, and the IsOpen checks below and in the caller skip the rest.
            serial.BaudRate = 460800;
            serial.ReadBufferSize = 5000;
            serial.WriteBufferSize = 5000;
            serial.WriteTimeout = 5000;
            serial.ReadTimeout = 5000;
            serial.PortName = portname;
            try 
            {
                serial.Open();
            } 
            catch 
            { 
                Console.WriteLine("Port unable to open."); 
            }

            if (serial.IsOpen) 
            {
                MainConnected();
            }
        }

        /// <summary>
        /// Runs on the port's event thread. ReadExisting returns whatever text is buffered, which
        /// may be part of a line or several lines.
        /// </summary>
        private void SerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort sp = (SerialPort)sender;
      
            if (sp.IsOpen) 
            {
                string rx_string = sp.ReadExisting();
                ProcessSerial(rx_string);        
            }
        }
        private void ProcessSerial(string retrievedMsg)
        {
            try
            {
                if (retrievedMsg != "")
                {
                    // For example, a fragment "$SC,T" plus "A,5\n$VER" gives "$SC,TA,5\n$VER".
                    // "$SC,TA,5" is dispatched and "$VER" is kept for the next read.
                    retrievedMsg = _serialFragment + retrievedMsg; //put fragment back on front
                    string[] datasplit = retrievedMsg.Split('\n'); // split at the newline char which deliminates lines
                    // datasplit.Length-1 will process everything but our leftover end fragment
                    for (int i = 0; i < datasplit.Length - 1; i++)
                    {
                        // DataReceived runs on a port thread, so each line goes to the UI thread,
                        // posted and not waited for: Close on the UI thread waits for this handler.
                        // A line that fails to parse is dropped alone. Unlike the Bluetooth path,
                        // empty lines and lines without a leading '$' are also passed on.
                        this.BeginInvoke(new Action<string>(line => { try { Dispatcher(line); } catch { } }), new object[] { datasplit[i] });
                    }
                    _serialFragment = datasplit[datasplit.Length - 1]; // handle the last one, will be a fragment
                }
            }
            catch { }
        }

        /// <summary>
        /// Shared by the serial and Bluetooth paths once a link is up. It also arms the Start
        /// button and the indicator timer through MainConnection.
        /// </summary>
        private void MainConnected() 
        {
            button_Connect.Enabled = true;
            button_Connect.Text = "Disconnect";
            button_Start.Enabled = true;
            MainConnection = true;
            // request status of items, might not need for the APS side.
            SendMessage("$DEBUG_OUT,255");
            SendMessage("$DEBUGIDREQUEST");
        }

        /// <summary>
        /// Runs on the listener thread. Invoke waits for each Dispatcher call, so lines are handled
        /// in order and one at a time.
        /// </summary>
        private void ProcessData(string retrievedMsg)
        {
            if (retrievedMsg != "")
            {
                retrievedMsg = _fragment + retrievedMsg; //put fragment back on front                                 
                string[] datasplit = retrievedMsg.Split('\n'); // split at the newline char which deliminates lines
                // datasplit.Length-1 will process everything but our leftover end fragment
                for (int i = 0; i < datasplit.Length - 1; i++)
                    if (datasplit[i].Length > 0)
                        if (datasplit[i][0] == '$')
                            this.Invoke(new Action<string>(Dispatcher), new object[] { datasplit[i] });
                _fragment = datasplit[datasplit.Length - 1]; // handle the last one, will be a fragment
            }
        }

        /// <summary>
        /// Runs on the UI thread for both links. Each line is shown, queued for the file, and
        /// resets the DATA counter before routing on the first comma field.
        /// </summary>
        private void Dispatcher(string msg)
        {
            UpdateLogText(msg);
            _LogQueue.Enqueue(msg);

            string[] split = msg.Split(',');
            missingCount_Data = 0;

            // handle the msg fragment accordingly
            if (split[0] == "$SC" )
            {
                Process_SteerController(split);
            }
            // $VERSION,XXXXX
            else if (split[0] == "$VERSION")
            {
                // The version text is shown in the first status strip label.
                tSSL_Version.Text = split[1];
            }
            else if (split[0] == "$GOT_CALIB_A")
            {
                return;
            }
            else if (split[0] == "$MTYPE")
            {
                try
                {
                    // The reply's number is used directly as the list index. A bad number is
                    // ignored by the catch.
                    comboBox_SV_MachineType.SelectedIndex = Convert.ToInt16(split[1]);
                }
                catch { }
            }
            else if (split[0] == "$CALIB") 
            {
                try
                {
                    lastcalibrequest = DateTime.Now;
                    Steer_Left = Convert.ToInt32(split[1]);
                    Steer_Right = Convert.ToInt32(split[2]);
                    Steer_TransducerResting = Convert.ToInt32(split[3]);
                    
                    // For example, left 1000 and right 5000 give range (5000-1000)/2 = 2000 and
                    // center 5000-2000 = 3000. Swapped limits give range -2000, center 1000+2000 =
                    // 3000, and the sign is then dropped.
                    Steer_Range = ((Steer_Right - Steer_Left)/2);
                    Steer_Center = Steer_Right - Steer_Range;
                    if (Steer_Range < 0) Steer_Range *= -1;
                    
                    tb_SV_rangeSteer.Text = Steer_Range.ToString();
                    tb_SV_centerSteer.Text = Steer_Center.ToString();
                    tB_SV_leftSteer.Text = Steer_Left.ToString();
                    tB_SV_rightSteer.Text = Steer_Right.ToString();
                    tb_SV_transducer.Text = Steer_TransducerResting.ToString();
                }
                catch { }
            }
            else if (split[0].Length > 1 && split[0][1] == 'G')
            {
                return;
            }
            else if (split[0] == "$SETRIGHT") 
            {
                double right;
                // The value is parsed with the invariant culture and scaled by 1000. "0.125" gives
                // 125.
                if (Double.TryParse(split[2], NumberStyles.Float, CultureInfo.InvariantCulture, out right))
                {
                    Steer_DeadBandRight = (int)(right * 1000);
                    textBox_DeadbandRight.Text = Steer_DeadBandRight.ToString();
                }
            }
            else if (split[0] == "$SETLEFT") 
            {
                // Same format and scaling as "$SETRIGHT". An unparsable value leaves the previous
                // deadband shown.
                double left;
                if (Double.TryParse(split[2], NumberStyles.Float, CultureInfo.InvariantCulture, out left))
                {
                    Steer_DeadBandLeft = (int)(left*1000);
                    textBox_DeadbandLeft.Text = Steer_DeadBandLeft.ToString();
                }
            }
            else if (split[0] == "$STEERVALUES")
            {
                // Fields map out of order: 1-3 go to tracking, heading and curve, 4-5 to acquire
                // and heading lead, and 6-7 to response and steer.
                autosteer.LineTrackingSen = Convert.ToInt32(split[1], CultureInfo.InvariantCulture);
                autosteer.LineHeadingSen = Convert.ToInt32(split[2], CultureInfo.InvariantCulture);
                autosteer.CurveSen = Convert.ToInt32(split[3], CultureInfo.InvariantCulture);
                // top line on page is split[6]
                autosteer.SteeringResponse = Convert.ToInt32(split[6], CultureInfo.InvariantCulture);
                autosteer.SteerSen = Convert.ToInt32(split[7], CultureInfo.InvariantCulture);
                autosteer.AcquireSen = Convert.ToInt32(split[4], CultureInfo.InvariantCulture);
                autosteer.HeadingLeadSen = Convert.ToInt32(split[5], CultureInfo.InvariantCulture);
            }
            else if (split[0] == "$TESTING")
            {
                // Any "$TESTING" reply counts as a keepalive answer for VC_Manage, whatever its
                // content.
                VC_responseRecieved = true;
                Console.WriteLine("rx: " + msg);
                if (split[1] == "ACTIVE")
                {
                    VC_Activate(Convert.ToInt32(split[2]) != 0);
                }
            }
            else if (split[0] == "$DBCStage")
            {
                // The stage number from the board is shown as "n / 3". A non-numeric stage leaves
                // the label unchanged.
                int stage;
                if (Int32.TryParse(split[1], out stage))
                    label_DeadbandStageCounter.Text = String.Format("{0} / 3", stage);
            }
        }

        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has added the line.
        /// </summary>
        public void UpdateLogTextFromThread(string msg)
        {
            this.Invoke(new Action<string>(UpdateLogText), new object[] { msg });
        }

        public void UpdateLogText(string msg)
        {
            // Case-sensitive substring filter on the list box only. For example, "$SC,TA,120" and
            // any "$TESTING" line are hidden, but Dispatcher has already queued them for the file.
            if ((
                    (msg.IndexOf("SC") > -1) ||
                    (msg.IndexOf("KYAW") > -1)
                ) ||
                (msg.IndexOf("TESTING") > -1))
            {
            }
            else
            {
                if (!chkmsgOFF.Checked)
                {
                    listBox_Log.Items.Add(msg);
                    // Selecting the last item scrolls the list to the newest line.
                    listBox_Log.SelectedIndex = listBox_Log.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// Called from the UI thread and from ConnectCallBack's thread. Serial takes precedence
        /// whenever the port is open.
        /// </summary>
        private void SendMessage(string msg) 
        {
            if (serial.IsOpen)
            {
                // CRLF is appended unconditionally here. A message that already ends in "\r\n",
                // like chkSteer's, goes out with two line endings.
                serial.Write(msg + "\r\n");
            }
            else if (_btSok != null && _btSok.Connected) 
            {
                if (msg != "")
                {
                    UTF8Encoding _enc = new UTF8Encoding();

                    NetworkStream _stream = _btSok.GetStream();
                    // "$$$" and text already holding '\r' are sent as-is. Everything else gets
                    // CRLF so the board sees one command per line.
                    if ((msg != "$$$") && (msg.IndexOf("\r") == -1))
                        msg += "\r\n";
                    _stream.Write(_enc.GetBytes(msg), 0, _enc.GetBytes(msg).Length);
                    _stream.Flush();
                }
            }
            else
            {
                Console.WriteLine("Not connected");
            }
        }

        /// <summary>
        /// Both branches set Restarted, so the next LogSave overwrites the file. Lines queued
        /// before Start are not cleared and also land in it.
        /// </summary>
        private void button_Start_Click(object sender, EventArgs e)
        {       
            btnNote.Enabled = true;
            button_Start.Enabled = false;
            button_Stop.Enabled = true;
            button_Resume.Enabled = false;

            if (button_Start.Text == "Start")
            {
                _Logging = LogStatus.Restarted;
                UpdateLogText("Starting Logging");
            }
            else
            {
                _Logging = LogStatus.Restarted;
                UpdateLogText("Restarting Logging.");
            }

            if (SW_Log != null)
            {
                if (SW_Log.BaseStream != null)
                    SW_Log.Close();
            }
            // Opening the writer here creates or empties the file at the chosen path.
            SW_Log = new StreamWriter(textBox_LogDirectory.Text);
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            UpdateLogText("Stopped Logging.");
            button_Stop.Enabled = false;
            button_Resume.Enabled = true;
            button_Start.Enabled = true;
            button_Start.Text = "Restart";
            btnNote.Enabled = false;
            // LogSave must run before the state changes to Stopped, because it picks overwrite or
            // append from the current state.
            LogSave();
            _Logging = LogStatus.Stopped;
        }

        private void button_Resume_Click(object sender, EventArgs e)
        {
            UpdateLogText("Resuming Logging.");
            // The next LogSave opens the file in append mode, adding only lines queued since the
            // last write.
            _Logging = LogStatus.Resumed;
            button_Start.Enabled = false;
            button_Stop.Enabled = true;
            button_Resume.Enabled = false;
            btnNote.Enabled = true;
        }

        private void button_LogFile_Click(object sender, EventArgs e)
        {
            saveFileDialog_Log.FileName = textBox_LogDirectory.Text;

            if (saveFileDialog_Log.ShowDialog() == DialogResult.OK)
            {
                // A new path begins a new log, so a pending restart is reset and Start is offered
                // again.
                if (_Logging == LogStatus.Restarted)
                    _Logging = LogStatus.NewLog;
                if (MainConnection)
                {
                    button_Start.Enabled = true;
                    button_Start.Text = "Start";
                }
                button_Stop.Enabled = false;
                button_Resume.Enabled = false;

                textBox_LogDirectory.Text = saveFileDialog_Log.FileName;
                UpdateLogText("Saving log to: " + textBox_LogDirectory.Text);
            }
        }

        /// <summary>
        /// Closes the current writer, reopens it by state, and drains the queue. In any other state
        /// the closed writer is left in place, nothing is written and the queue keeps its lines.
        /// </summary>
        private void LogSave() 
        {
            // After LogWrite's Close, BaseStream is null, so an already closed writer is not
            // closed again.
            if (SW_Log.BaseStream != null)
                SW_Log.Close();
                            
            // Trace: Start then Stop reopens with overwrite and writes the queue. A later Resume
            // then Stop reopens with append and writes only what arrived since.
            if (_Logging == LogStatus.Restarted) 
            {
                SW_Log = new StreamWriter(textBox_LogDirectory.Text, false);
            }
            else if (_Logging == LogStatus.Resumed) 
            {
                SW_Log = new StreamWriter(textBox_LogDirectory.Text, true);
            }

            if (SW_Log.BaseStream!=null)
                LogWrite();
            
        }

        /// <summary>
        /// Dequeuing means each line is written once. Closing makes the next LogSave start from a
        /// closed writer.
        /// </summary>
        private void LogWrite() 
        {
            while (_LogQueue.Count > 0)
            {                                
                SW_Log.WriteLine(_LogQueue.Dequeue());
            }
            SW_Log.Close();
        }

        private void timerUI_Tick(object sender, EventArgs e)
        {
            // Counts a timeout tick on each 500 ms pass while a transfer waits for a reply.
            // Waiting after EOT is not counted.
            if (((BTMode == BTRecieve.xModem) && (fStatus != STATUS.EOT_SENT)))
                xModemTimeOut();

            if (MainConnection)
            {
                // Blinks gold while fewer than 6 ticks, about 3 s, have passed since the last
                // line. Each tick toggles the colour, so one on/off cycle takes 1 s.
                if (missingCount_Data < 6)
                    Flash_Data();
                else
                    tSSL_DataBlock.BackColor = Color.LightGray;

                // The STEER block uses a shorter window of 4 ticks, about 2 s, since the last
                // "$SC" line.
                if (missingCount_FPVAL < 4)
                    Flash_FPVAL();
                else
                    tSSL_FPVALBlock.BackColor = Color.LightGray;

                missingCount_Data++;
                missingCount_FPVAL++;
            }
        }

        private void Flash_Data() 
        {
            if (tSSL_DataBlock.BackColor == Color.LightGray)
                tSSL_DataBlock.BackColor = Color.Gold;
            else
                tSSL_DataBlock.BackColor = Color.LightGray;
        }

        private void Flash_FPVAL() 
        {
            if (tSSL_FPVALBlock.BackColor == Color.LightGray)
                tSSL_FPVALBlock.BackColor = Color.MediumSeaGreen;
            else
                tSSL_FPVALBlock.BackColor = Color.LightGray;
        }

        private void tSMI_A_Enabled_Click(object sender, EventArgs e)
        {
            tSMI_A_Enabled.Checked = true;
            tSMI_A_Disabled.Checked = false;
            // Advanced mode only changes the form width: 1000 when enabled and 760 when disabled.
            this.Width = 1000;

        }

        private void tSMI_A_Disabled_Click(object sender, EventArgs e)
        {
            tSMI_A_Enabled.Checked = false;
            tSMI_A_Disabled.Checked = true;
            this.Width = 760;
        }

        /// <summary>
        /// Handles "$SC,TA,n" for the steer angle and "$SC,TRANS,n" for the transducer. Other
        /// sub-types only refresh the STEER indicator.
        /// </summary>
        private void Process_SteerController(string[] split) 
        {
            missingCount_FPVAL = 0;

            if (split[1] == "TA")
            {
                Int32 steer_Value = Convert.ToInt32(split[2]);
                Process_SteerValue(steer_Value);
            }
            else if (split[1] == "TRANS")
            {
                Int32 transducer = Convert.ToInt32(split[2]);
                Process_TransducerValue(transducer);
            }

            // put some delay so it wont over do the call for calibration request. JUST IN CASE.
            if (Steer_Right == 0)
            {
                if ((DateTime.Now - lastcalibrequest).TotalSeconds > 5)
                {
                    SendMessage("$GET_CALIB");
                    SendMessage("$GETMTYPE");
                    lastcalibrequest = DateTime.Now;
                }
            }
        }

        private void Process_TransducerValue(Int32 transducer)
        {
            Steer_TransducerCurrent = transducer;
            tB_SV_TransducerValue.Text = Steer_TransducerCurrent.ToString();
            Set_Bars();
        }

        private void Process_SteerValue(Int32 steer_Value)
        {
            Steer_Current = steer_Value;
            Set_Bars();
            tB_SV_SteerValue.Text = Steer_Current.ToString();
        }

        /// <summary>
        /// The steer reading is split around Steer_Center. Above it fills the right bar, and at or
        /// below it fills the left bar, with the other bar zeroed. The transducer bar shows the
        /// reading minus its resting value.
        /// </summary>
        private void Set_Bars() 
        {
            Int32 barvalue;
            if (Steer_Current > Steer_Center)
            {
                this.pB_SV_LeftBar.Value = 0;
                // For example, center 3000 and reading 3500 give a right bar of 500. The clamp to
                // Maximum keeps ProgressBar.Value in range, since setting it outside
                // Minimum..Maximum throws.
                int barvalue_right = (Steer_Current - Steer_Center);                
                if (barvalue_right > pB_SV_RightBar.Maximum)
                    barvalue_right = pB_SV_RightBar.Maximum;
                pB_SV_RightBar.Value = barvalue_right;
                if (barvalue_right > 0)
                    pB_SV_RightBar.Value = barvalue_right-1;
                // The bar ends on barvalue_right. The write of one less before it does not change
                // the final value.
                pB_SV_RightBar.Value = barvalue_right;
            }
            else 
            {
                pB_SV_RightBar.Value = 0;
                int barvalue_left = (Steer_Center - Steer_Current);                
                if (barvalue_left > pB_SV_LeftBar.Maximum)
                    barvalue_left = pB_SV_LeftBar.Maximum;
                pB_SV_LeftBar.Value = barvalue_left;
                if (barvalue_left>0)
                    pB_SV_LeftBar.Value = barvalue_left-1;
                pB_SV_LeftBar.Value = barvalue_left;
            }

            // For example, a reading of 900 with a resting value of 1000 gives -100, which is
            // clamped up to Minimum, 0. The upper clamp is 60000.
            barvalue = Steer_TransducerCurrent - Steer_TransducerResting;
            if (barvalue > pB_SV_TransducerBar.Maximum)
                barvalue = pB_SV_TransducerBar.Maximum;
            if (barvalue < pB_SV_TransducerBar.Minimum)
                barvalue = pB_SV_TransducerBar.Minimum;
            pB_SV_TransducerBar.Value = barvalue;
        }

        private void btn_SV_SetLeft_Click(object sender, EventArgs e)
        {
            leftset = true;
            // Captures the live steer reading as the left limit. Steer_Calculate updates center
            // and range once both limits are captured.
            Steer_Left = Steer_Current;
            tB_SV_leftSteer.Text = Steer_Left.ToString();
            Steer_Calculate();
        }

        private void btn_SV_SetRight_Click(object sender, EventArgs e)
        {
            rightset = true;
            Steer_Right = Steer_Current;
            tB_SV_rightSteer.Text = Steer_Right.ToString();
            Steer_Calculate();
        }

        private void btn_SV_SetTransducer_Click(object sender, EventArgs e)
        {
            transducerSet =true;
            // Captures the live transducer reading as the zero point for the transducer bar and
            // for SendCalibration.
            Steer_TransducerResting = Steer_TransducerCurrent;
            tb_SV_transducer.Text = Steer_TransducerResting.ToString();            
        }

        /// <summary>
        /// Same range and center math as the "$CALIB" branch. It also shrinks both bar maxima to
        /// the range, so the bars fill exactly at a limit.
        /// </summary>
        private void Steer_Calculate() 
        {
            if (leftset && rightset) 
            {
                Steer_Range = ((Steer_Right - Steer_Left)/2);
                Steer_Center = Steer_Right - Steer_Range;
                if (Steer_Range < 0) Steer_Range *= -1;
                tb_SV_rangeSteer.Text = Steer_Range.ToString();
                tb_SV_centerSteer.Text = Steer_Center.ToString();

                // Each bar's Value is lowered first so it never exceeds the new Maximum.
                if (pB_SV_RightBar.Value > Steer_Range)
                    pB_SV_RightBar.Value = Steer_Range;
                pB_SV_RightBar.Maximum = Steer_Range;

                if (pB_SV_LeftBar.Value > Steer_Range)
                     pB_SV_LeftBar.Value = Steer_Range;
                pB_SV_LeftBar.Maximum = Steer_Range;
            }
        }

        private void SendCalibration()
        {
            if ((leftset && rightset) && transducerSet)
            {
                string sendtosave;
                // The machine type goes first, as the enum's integer value.
                sendtosave = "$MTYPE," + (int)comboBox_SV_MachineType.SelectedItem;                
                SendMessage(sendtosave);
                // For example, left 1000, right 5000 and resting 2000 send
                // "$CALIB_VERS_A,1000,5000,2000".
                sendtosave = "$CALIB_VERS_A," + Steer_Left + "," + Steer_Right + "," + Steer_TransducerResting;
                SendMessage(sendtosave);
            }
        }

        private void btn_SV_SendValues_Click(object sender, EventArgs e)
        {
            SendCalibration();
        }

        private void btnNote_Click(object sender, EventArgs e)
        {
            // The note goes to both the screen and the file queue, so it appears in the file at
            // its position among received lines.
            UpdateLogText(txtNote.Text);
            _LogQueue.Enqueue(txtNote.Text);
        }

        private void btn_BTUpdater_OpenFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog_bin.ShowDialog() == DialogResult.OK)
            {
                // The board-side name is the file name without extension, limited to 8 characters
                // by the TextChanged handler.
                filename = Path.GetFileNameWithoutExtension(openFileDialog_bin.FileName);
                UpdateLogText("BTUpdater: Opened File...");
                Textbox_BTUpdate_OpenFile.Text = Textbox_BTUpdate_Filename.Text = filename;              

                // init packing of file
                packet_list = new List<Packet>();
                byte[] raw = File.ReadAllBytes(openFileDialog_bin.FileName);
                // The progress bar counts full chunks only. The progress step is 1 per ACK.
                progressBar1.Maximum = raw.Length / 128;
                int packet_total = raw.Length / 128;
                byte[] Packet_128 = new byte[128];

                for (int i = 0; i < packet_total; i++)
                {
                    Packet_128 = new byte[128];
                    Array.Copy(raw, i * 128, Packet_128, 0, 128);
                    packet_list.Add(new Packet(Packet_128));
                }

                // For example, a 300-byte file gives 2 full chunks plus one holding the last 44
                // bytes, followed by zeros from the new array.
                int remainder = raw.Length % 128;
                if (remainder != 0)
                {
                    Packet_128 = new byte[128];
                    Array.Copy(raw, packet_total * 128, Packet_128, 0, remainder);
                    packet_list.Add(new Packet(Packet_128));
                }

                fileLoaded = true;
                UpdateLogText("BTUpdater: Finished Packing.");
                xModemReadyCheck();
            }
        }

        private void Textbox_BTUpdate_Filename_TextChanged(object sender, EventArgs e)
        {
            // MaxLength limits only typed input. A longer name set from the opened file is cleared
            // here, and Send stays disabled until a name is typed.
            if (Textbox_BTUpdate_Filename.Text.Length > 8)
            {
                Textbox_BTUpdate_Filename.Text = "";
                UpdateLogText("BTUpdater: Default filename was too large. Filename must be specified before file can send.");
            }
            else
            {
                 // Setting Text to "" above fires this handler again, which stores the empty name.
                 filename = Textbox_BTUpdate_Filename.Text;
            }
            xModemReadyCheck();
        }

        /// <summary>
        /// Starts a transfer. xModemInit announces it on the link, then a 0x03 byte is written. The
        /// board's 0x07 reply leads to xModemBoardReady.
        /// </summary>
        private void btn_BTUpdater_Send_Click(object sender, EventArgs e)
        {
            NetworkStream _ns = _btSok.GetStream();
            xModemInit();
            _ns.WriteByte(0x03);
        }

        /// <summary>
        /// Send is enabled only with a packed file, a live Bluetooth link and a non-empty name. The
        /// "Ready!" log entry is kept single and is removed when any condition fails.
        /// </summary>
        private void xModemReadyCheck() 
        {
            if (fileLoaded && BTConnected && (Textbox_BTUpdate_Filename.Text != ""))
            {
                btn_BTUpdater_Send.Enabled = true;
                if (!listBox_Log.Items.Contains("BTUpdater: Ready!"))
                    UpdateLogText("BTUpdater: Ready!");
            }
            else
            {
                if (listBox_Log.Items.Contains("BTUpdater: Ready!"))
                    listBox_Log.Items.Remove("BTUpdater: Ready!");
                btn_BTUpdater_Send.Enabled = false;
            }
        }

        private void xModemInit()
        {
            // Switches Listener to byte handling before the announcement is written, so the
            // board's first reply is not parsed as text.
            BTMode = BTRecieve.xModem;
            UpdateLogText("-----------------------------");
            UpdateLogText("BTUpdater: Starting...");
            // The tabs and the logging group are disabled for the whole transfer, so no other
            // command is written onto the link.
            tabControl1.Enabled = groupBox2.Enabled = false;
          
            btn_BTUpdater_Send.Enabled = false;

            NetworkStream _ns = _btSok.GetStream();

            List<byte> msglist = new List<byte>();
            msglist.AddRange(Encoding.ASCII.GetBytes("$BTUPDATEx"));
            msglist.Add(0x0A);

            byte[] packet = msglist.ToArray();
            _ns.Write(packet, 0, packet.Length);
        }

        private void xModemBoardReady() 
        {
            UpdateLogText("BTUpdater: Attempting to send file.");
            xModemFileName();
            xModemStartSend();
        }

        /// <summary>
        /// Frames the name as a 0x05 byte, a length byte, then the uppercased ASCII name. For
        /// example, "fw1" is sent as 05 03 'F' 'W' '1'.
        /// </summary>
        private void xModemFileName()
        {
            NetworkStream _ns = _btSok.GetStream();
            List<byte> msglist = new List<byte>();
            filename = filename.ToUpper();
            msglist.Add(0x05);
            msglist.Add((byte)filename.Length);
            msglist.AddRange(Encoding.ASCII.GetBytes(filename));
            
            byte[] packet = msglist.ToArray();
            _ns.Write(packet, 0, packet.Length);
        }

        private void xModemStartSend() 
        {
            fStatus = STATUS.SENDING;
            packet_index = 0;
            // The first chunk goes out through NAK, the same path the board uses to ask for a
            // resend.
            currentPacket = packet_list[0];
            NAK();
        }

       /// <summary>
       /// Runs on the listener thread. Byte writes happen here directly, and UI work is marshalled
       /// with Invoke. Any recognised reply resets the timeout count, while an unrecognised one
       /// returns first and leaves it running.
       /// </summary>
       private void xModemProcessBT(char[] rx_buffer)
        {                    
            if (rx_buffer[0] == 0x06) // ACK
            {
                ACK();
            }
            else if (rx_buffer[0] == 0x15) // NAK
            {
                NAK();
            }
            else if (rx_buffer[0] == 0x07)
            {
                this.Invoke(new Action<string>(UpdateLogText), new object[] { "BTUpdater: Board ready!" });
                this.Invoke(new Action(xModemBoardReady));
            }
            else if (rx_buffer[0] == 0x08) // 255 packet ~ first packet fried
            {
                this.Invoke(new Action<string>(UpdateLogText), new object[] { "BTUpdater: Bluetooth connections timed out." });
                this.Invoke(new Action<string>(UpdateLogText), new object[] { "BTUpdater: Board may not have been recieving bluetooth..." });
                this.Invoke(new Action(xModemComplete));
            }
            else return;
            xModemTimeCount = 0;
        }

        /// <summary>
        /// Resends the chunk awaiting acknowledgement. It is also used to send the first chunk.
        /// </summary>
        private void NAK()
        {
            NetworkStream _ns = _btSok.GetStream();

            byte[] packet = currentPacket.GetPacket();
            _ns.Write(packet, 0, packet.Length);
        }

        /// <summary>
        /// Trace with 3 chunks: the first two ACKs send chunks 1 and 2, the third sends EOT, and
        /// the fourth completes the transfer. The progress bar steps on every ACK.
        /// </summary>
        private void ACK()
        {
            NetworkStream _ns = _btSok.GetStream();
            this.Invoke(new Action(xModemUpdateProg));
            packet_index += 1;

            if (packet_index < packet_list.Count)
            {
                currentPacket = packet_list[packet_index];
                byte[] packet = currentPacket.GetPacket();

                _ns.Write(packet, 0, packet.Length);
            }
            else if (fStatus == STATUS.SENDING)
            {
                fStatus = STATUS.EOT_SENT;
                _ns.Write(new byte[] { 0x04 }, 0, 1); // EOT
            }
            else if (fStatus == STATUS.EOT_SENT)
            {
                fStatus = STATUS.IDLE;
                this.Invoke(new Action<string>(UpdateLogText), new object[] { "BTUpdater: File transfered succesfully!" });
                this.Invoke(new Action<string>(UpdateLogText), new object[] { "BTUpdater: Cycle power required." });
                this.Invoke(new Action(xModemComplete));
            }   
        }

        /// <summary>
        /// Returns the listener to line parsing and re-enables the UI. Clearing the name fires
        /// TextChanged, which disables Send until another file is opened.
        /// </summary>
        private void xModemComplete()
        {
            BTMode = BTRecieve.standard;
            Textbox_BTUpdate_OpenFile.Text = Textbox_BTUpdate_Filename.Text = "";            
            tabControl1.Enabled = groupBox2.Enabled = true;
            fileLoaded = false;
            progressBar1.Value = 0;

            xModemTimeCount = 0;
            UpdateLogText("-----------------------------");
        }

        private void xModemUpdateProg() 
        {
            progressBar1.PerformStep();
        }

        private void xModemTimeOut() 
        {
            xModemTimeCount++;
            // 6 ticks at 500 ms mean about 3 s without a recognised reply.
            if (xModemTimeCount >= 6) 
            {
                xModemDead();
            }
        }

        private void xModemDead() 
        {
            UpdateLogText("BTUpdater: Bluetooth connections timed out.");
            // A progress value of 0 means no chunk was acknowledged before the timeout.
            if (progressBar1.Value==0)
                UpdateLogText("BTUpdater: The board may not have the appropriate software to receive files...");
            xModemComplete();
        }

        /// <summary>
        /// Runs on the UI thread from Dispatcher. Deactivation clears the keepalive, which ends
        /// VC_Manage after its current pass.
        /// </summary>
        private void VC_Activate(bool activate)
        {
            VC_Activated = activate;
            if (VC_Activated)
            {
                Console.WriteLine("Activated");
            }
            else
            {
                Console.WriteLine("Deactivated");
                VC_keepAlive = false;
            }
        }

        private void VC_Manage()
        {
            // The values are formatted as uppercase hex without a prefix in the "$TESTING" frames
            // below.
            UInt32 Tx_1 = 0x11224498;
            UInt64 Tx_2 = 0x8100923344558899;

            Boolean startedup = false;
            int missingcount = 0;

            // Runs on its own thread until VC_keepAlive is cleared. The keepalive can be cleared
            // by a failed activation, by a timeout, by Disable, or by VC_Activate(false) from a
            // "$TESTING,ACTIVE,0" reply.
            while (VC_keepAlive)
            {
                if (!(VC_Activated))
                {
                    if (!startedup)
                    {
                        startedup = true;
                        // Sends go through Invoke, so they run on the UI thread alongside the
                        // form's other SendMessage calls.
                        this.Invoke(new Action<string>(SendMessage), new object[] { "$TESTING,RESTART" });
                        Thread.Sleep(10);
                        for (UInt32 i = 0; i < 5; i++) 
                        {
                            this.Invoke(new Action<string>(SendMessage), new object[] { "$TESTING,"+(Tx_1 + i).ToString("X")+","+ (Tx_2 + i).ToString("X") });
                            Thread.Sleep(10);
                        }

                        // An activation reply must be dispatched within this roughly 100 ms
                        // window, or the attempt counts as failed.
                        Thread.Sleep(100);

                        if (VC_Activated)
                        {
                            Console.WriteLine("Activation Success");
                            // Seeds the keepalive check so the first periodic pass does not count
                            // as missing.
                            VC_responseRecieved = true; // initial signal
                            this.Invoke(new Action(VC_ActivationSuccess));                            
                        }
                        else
                        {
                            Console.WriteLine("Activation Failure");
                            VC_keepAlive = false;
                        }
                    }
                }
                else
                {
                    Tx_1 = 0x11444498;
                    Tx_2 = 0x8888999966667777;

                    if (!VC_responseRecieved)
                    {
                        missingcount++;
                        // Trace: each 200 ms pass without a "$TESTING" reply increments
                        // missingcount, and the sixth consecutive miss, after about 1.2 s, stops
                        // the loop. Any reply resets it to 0.
                        if (missingcount > 5)
                        {
                            VC_keepAlive = false;
                            Console.WriteLine("Timeout");
                        }                            
                    }
                    else
                        missingcount = 0;

                    this.Invoke(new Action<string>(SendMessage), new object[] { "$TESTING,"+Tx_1.ToString("X") + "," + Tx_2.ToString("X") });
                    VC_responseRecieved = false;
                    
                    Thread.Sleep(200);
                }
            }
            Console.WriteLine("Test management end");
            // Runs whenever the loop ends, whether through Disable, failed activation, timeout or
            // deactivation.
            this.Invoke(new Action(VC_TestEnd));
        }

        private void VC_ActivationSuccess() 
        {
            VC_btn_Enable.Enabled = true;
            VC_btn_Enable.Text = "Disable";
            VC_SetFormObjects(true);
        }

        /// <summary>
        /// Restores the Enable button and disables the direction controls on the UI thread.
        /// </summary>
        private void VC_TestEnd()
        {
            VC_btn_Enable.Text = "Enable";
            VC_btn_Enable.Enabled = true;
            VC_SetFormObjects(false);  
        }

        private void VC_StartThread() 
        {
            // A still-running earlier test thread is aborted so only one VC_Manage loop runs.
            if (vehicleControlThread != null)
                if (vehicleControlThread.IsAlive)                
                    vehicleControlThread.Abort();
            vehicleControlThread = new Thread(VC_Manage);
            vehicleControlThread.IsBackground = true;
            // The keepalive is set before Start so the new loop does not exit immediately.
            VC_keepAlive = true;
            vehicleControlThread.Start();
        }

        private void VC_Enable(bool enable)
        {
            // Clearing the activation flag makes the next VC_Manage run the start-up sequence.
            // Disabling also clears the keepalive.
            VC_Activated = false;
            if (!enable)
                VC_keepAlive = false;
        }
        private void VC_SetFormObjects(bool enable)
        {
            VC_btn_Left.Enabled = enable;
            VC_btn_Right.Enabled = enable;
            VC_lbl_Steering.Enabled = enable;
            VC_num_SteerPerc.Enabled = enable;  
        }

        private void VC_SetValve(double percentage) 
        {
            // Truncates the percentage to an int and sends it in hex. For example, 75.0 becomes
            // "4B".
            SendMessage("$TESTING,11223400," + ((int)percentage).ToString("X"));
        }

        private void VC_btn_Enable_Click(object sender, EventArgs e)
        {
            if (VC_btn_Enable.Text == "Enable")
            {
                if (MessageBox.Show("Activating valve override. Ensure surroundings are clear.", "WARNING", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    VC_Enable(true);
                    VC_StartThread();
                }
            }
            else
            {
                VC_SetFormObjects(false);
                VC_btn_Enable.Text = "Enable";
                VC_Enable(false);
            }
        }

        private void VC_btn_Left_Click(object sender, EventArgs e)
        {
            if (VC_btn_Left.Text == "LEFT")
            {
                // A setting of 100 sends 100 and a setting of 40 sends 70. A second click sends 50
                // and restores both labels.
                double PercentageofSteering = 50 + ((double)VC_num_SteerPerc.Value / 2);
                VC_SetValve(PercentageofSteering);
                VC_btn_Left.Text = "STOP";
                VC_btn_Right.Text = "RIGHT";
            }
            else
            {
                VC_SetValve(50);
                VC_btn_Left.Text = "LEFT";
                VC_btn_Right.Text = "RIGHT";
            }
        }

        private void VC_btn_Right_Click(object sender, EventArgs e)
        {
            if (VC_btn_Right.Text == "RIGHT")
            {
                // Mirrors Left below 50. A setting of 100 sends 0 and a setting of 40 sends 30.
                double PercentageofSteering = 50 - ((double)VC_num_SteerPerc.Value / 2);
                VC_SetValve(PercentageofSteering);
                VC_btn_Right.Text = "STOP";
                VC_btn_Left.Text = "LEFT";
            }
            else 
            {
                VC_SetValve(50);
                VC_btn_Left.Text = "LEFT";
                VC_btn_Right.Text = "RIGHT";
            }
        }

        /// <summary>
        /// Re-sends only for the direction labelled "STOP". Each click handler resets the other
        /// button's label, so at most one direction is active at a time.
        /// </summary>
        private void VC_num_SteerPerc_ValueChanged(object sender, EventArgs e)
        {
            if (VC_btn_Right.Text == "STOP")
            {
                double PercentageofSteering = 50 - ((double)VC_num_SteerPerc.Value / 2);
                VC_SetValve(PercentageofSteering);
            }

            if (VC_btn_Left.Text == "STOP")
            {
                double PercentageofSteering = 50 + ((double)VC_num_SteerPerc.Value / 2);
                VC_SetValve(PercentageofSteering);
            }
        }

        private void chkSteer_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSteer.Checked)
            {
                // The mask value depends on the checkbox state, and the text already ends in CRLF.
                SendMessage("$DEBUG_OUT,63\r\n");
            }
            else
            {
                SendMessage("$DEBUG_OUT,61\r\n");
            }
        }

        private void button_DeadbandCalibration_Click(object sender, EventArgs e)
        {
            // Dispatcher's "$DBCStage", "$SETLEFT" and "$SETRIGHT" branches update the stage
            // counter and the deadband boxes from the replies.
            SendMessage("$DEADBANDCALIBRATE");
        }
    }
}
