/*
 * Holds a set of static steering sensitivity values and a Bluetooth device picker dialog.
 * BT_ScanBox runs a blocking discovery on a worker thread when Scan is pressed, then switches back
 * to the UI thread to fill the list box with the names of the devices found. Choosing a device by
 * double-click, Connect, or the library's own picker stores it in _deviceInfo, hides the form and
 * sets DialogResult to OK, after which the owner reads _deviceInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using DevInfo;
using System.Runtime.InteropServices;

namespace ObtaTor
{
    class autosteer
    {
        /// <summary>
        /// Static, so one set of values is shared by all code in the process; the initializers are
        /// only starting values.
        /// </summary>
        public static int LineTrackingSen = 75, LineHeadingSen = 100, CurveSen = 100, AcquireSen = 100, HeadingLeadSen = 50, SteeringResponse = 80, SteerSen = 80;
    }

    public class BT_ScanBox : Form
    {
        #region // Properties.

        /// <summary>
        /// Set only by DispatchConnection; it holds the chosen device once the dialog ends with OK
        /// and otherwise keeps its last value.
        /// </summary>
        public InTheHand.Net.Sockets.BluetoothDeviceInfo _deviceInfo { get; private set; }

        /// <summary>
        /// Written by the scan thread and read on the UI thread after Invoke; after filtering, its
        /// order matches the list box rows.
        /// </summary>
        private InTheHand.Net.Sockets.BluetoothDeviceInfo[] _devices;

        private TextBox label_Status;
        private Button button_Scan;
        private ListBox listBox_Devices;
        private Button button_Select;
        private Button button_Connect;

        private IContainer components = null;

        #endregion

        #region // Constructor.

        public BT_ScanBox()
        {
            InitializeComponent();
            label_Status.Text = "Press 'Scan' to find nearby Bluetooth Devices.";
        }

        List<string> items = new List<string>();

        #endregion

        #region // Event handlers.

        private void button_Scan_Click(object sender, EventArgs e)
        {
            startScan();
            label_Status.Text = "Scanning...";
        }

        #endregion

        private void startScan()
        {
            // DataSource is cleared first because WinForms does not allow Items to be changed
            // while a data source is bound.
            listBox_Devices.DataSource = null;

            listBox_Devices.Items.Clear();
            items.Clear();

            // Discovery blocks until the inquiry ends, so it runs off the UI thread; the status
            // text is set right after the thread starts.
            Thread scanThread = new Thread(threadScan);
            scanThread.Start();

        }
        #region // Scanning for devices.

        public static InTheHand.Net.Sockets.BluetoothDeviceInfo[] Scan()
        {
            InTheHand.Net.Sockets.BluetoothClient cli = new InTheHand.Net.Sockets.BluetoothClient();
            InTheHand.Net.Sockets.BluetoothDeviceInfo[] devices = cli.DiscoverDevicesInRange();
            cli.Close();

            return devices;
        }
        
        /// <summary>
        /// Runs on the worker thread; Invoke blocks it until updateDeviceList has run on the UI
        /// thread, since controls may only be touched from there.
        /// </summary>
        private void threadScan()
        {
            // Scan and return a list of devices.
            _devices = Scan();

            // Update the device list on the UI thread.
            this.Invoke(new DelVoidVoid(updateDeviceList));
        }

        private delegate void DelVoidVoid();

        private void updateDeviceList()
        {
            // Devices with a null name are left out of the list, and out of _devices, so that a
            // list index is an index into _devices.
            if (_devices.Length != 0)
            {
                _devices = Array.FindAll(_devices, d => d.DeviceName != null);
                foreach (InTheHand.Net.Sockets.BluetoothDeviceInfo d in _devices)
                    items.Add(d.DeviceName);

                // Rebinding the same List instance takes effect because startScan set DataSource
                // to null first, which makes the box read items again.
                listBox_Devices.DataSource = items;

                label_Status.Text = "Select a Device.";
            }
            else
                label_Status.Text = "No devices found.";

        }

        #endregion
        #region // Dispatching the event for MainForm.
        private void DispatchConnection(InTheHand.Net.Sockets.BluetoothDeviceInfo btDeviceInfo)
        {
            _deviceInfo = btDeviceInfo;

            this.Hide();  //Don't use .Visible=false; DispatchConnection could be called be SelectBluetoothDeviceDialog's OK click--which closes itself.

            // On a form shown with ShowDialog, setting DialogResult ends the modal loop, and
            // ShowDialog returns OK to the caller.
            this.DialogResult = DialogResult.OK;

            label_Status.Text = "Press 'Scan' to find nearby Bluetooth Devices."; // In case user comes back before it goes out of scope.
        }

        //..........................................................

        private void listBox_Devices_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listBox_Devices.SelectedIndex == -1) return;    // Just in case.
            // SelectedIndex is a valid index into _devices because the rows were built from the
            // filtered array in the same order.
            DispatchConnection(_devices[listBox_Devices.SelectedIndex]);
        }

        #endregion

        #region Other methods
        /// <summary>
        /// Connect is enabled only while a row is selected, so its handler normally sees a valid
        /// index.
        /// </summary>
        private void listBox_Devices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox_Devices.SelectedIndex < 0)
            {
                button_Connect.Enabled = false;
            }
            else
            {
                button_Connect.Enabled = true;
            } // end
        }

        /// <summary>
        /// Uses the library's own picker instead of the scan list; its SelectedDevice goes through
        /// the same DispatchConnection path.
        /// </summary>
        private void button_Select_Click(object sender, EventArgs e)
        {
            InTheHand.Windows.Forms.SelectBluetoothDeviceDialog sel_bt = new InTheHand.Windows.Forms.SelectBluetoothDeviceDialog();
            if (sel_bt.ShowDialog().Equals(DialogResult.OK))
            {
                DispatchConnection(sel_bt.SelectedDevice);
            }
        }

        private void button_Connect_Click(object sender, EventArgs e)
        {
            if (listBox_Devices.SelectedIndex == -1) return;    // Just in case.
            DispatchConnection(_devices[listBox_Devices.SelectedIndex]);
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Hide();  //Don't use .Visible=false; DispatchConnection could be called be SelectBluetoothDeviceDialog's OK click--which closes itself.

            this.DialogResult = DialogResult.Cancel;

            label_Status.Text = "Press 'Scan' to find nearby Bluetooth Devices."; // In case user comes back before it goes out of scope.
        }

        /// <summary>
        /// Moves the window to the given location
        /// </summary>
        public void SetLocation(System.Drawing.Point mainLocation)
        {
            this.Location = mainLocation;
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_Status = new System.Windows.Forms.TextBox();
            this.button_Scan = new System.Windows.Forms.Button();
            this.listBox_Devices = new System.Windows.Forms.ListBox();
            this.button_Select = new System.Windows.Forms.Button();
            this.button_Connect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Status
            // 
            this.label_Status.BackColor = System.Drawing.SystemColors.Menu;
            this.label_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Status.Location = new System.Drawing.Point(6, 242);
            this.label_Status.Multiline = true;
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(250, 28);
            this.label_Status.TabIndex = 10;
            this.label_Status.Text = "Scanning...\r\n";
            this.label_Status.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // button_Scan
            // 
            this.button_Scan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Scan.Location = new System.Drawing.Point(6, 12);
            this.button_Scan.Name = "button_Scan";
            this.button_Scan.Size = new System.Drawing.Size(122, 54);
            this.button_Scan.TabIndex = 9;
            this.button_Scan.Text = "Scan";
            this.button_Scan.UseVisualStyleBackColor = true;
            this.button_Scan.Click += new System.EventHandler(this.button_Scan_Click);
            // 
            // listBox_Devices
            // 
            this.listBox_Devices.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox_Devices.FormattingEnabled = true;
            this.listBox_Devices.ItemHeight = 20;
            this.listBox_Devices.Location = new System.Drawing.Point(6, 72);
            this.listBox_Devices.Name = "listBox_Devices";
            this.listBox_Devices.Size = new System.Drawing.Size(250, 164);
            this.listBox_Devices.TabIndex = 8;
            this.listBox_Devices.SelectedIndexChanged += new System.EventHandler(this.listBox_Devices_SelectedIndexChanged);
            this.listBox_Devices.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox_Devices_MouseDoubleClick);
            // 
            // button_Select
            // 
            this.button_Select.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Select.Location = new System.Drawing.Point(134, 12);
            this.button_Select.Name = "button_Select";
            this.button_Select.Size = new System.Drawing.Size(122, 54);
            this.button_Select.TabIndex = 12;
            this.button_Select.Text = "Select\r\nExisting\r\n";
            this.button_Select.UseVisualStyleBackColor = true;
            this.button_Select.Click += new System.EventHandler(this.button_Select_Click);
            // 
            // button_Connect
            // 
            this.button_Connect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Connect.Location = new System.Drawing.Point(6, 276);
            this.button_Connect.Name = "button_Connect";
            this.button_Connect.Size = new System.Drawing.Size(250, 30);
            this.button_Connect.TabIndex = 15;
            this.button_Connect.Text = "Connect";
            this.button_Connect.UseVisualStyleBackColor = true;
            this.button_Connect.Click += new System.EventHandler(this.button_Connect_Click);
            // 
            // BT_ScanBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 318);
            this.Controls.Add(this.button_Connect);
            this.Controls.Add(this.button_Select);
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.button_Scan);
            this.Controls.Add(this.listBox_Devices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "BT_ScanBox";
            this.Text = "Scan";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
