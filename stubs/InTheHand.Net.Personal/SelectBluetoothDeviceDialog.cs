// Stand-in for the 32feet.NET 3.x device picker (assembly InTheHand.Net.Personal): a plain dialog
// listing the devices in range.
using System.Windows.Forms;
using InTheHand.Net.Sockets;

namespace InTheHand.Windows.Forms
{
    /// <summary>
    /// This stub is a Form; in 32feet.NET this dialog derives from CommonDialog instead.
    /// </summary>
    public class SelectBluetoothDeviceDialog : Form
    {
        private readonly ListBox _devices = new ListBox { Dock = DockStyle.Fill, DisplayMember = "DeviceName" };

        public SelectBluetoothDeviceDialog()
        {
            Text = "Select Bluetooth Device";
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            _devices.Items.AddRange(BluetoothDeviceInfo.InRange());
            ok.Enabled = _devices.Items.Count > 0;
            if (ok.Enabled)
                _devices.SelectedIndex = 0;
            Controls.Add(_devices);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public BluetoothDeviceInfo SelectedDevice
        {
            get { return (BluetoothDeviceInfo)_devices.SelectedItem; }
        }
    }
}
