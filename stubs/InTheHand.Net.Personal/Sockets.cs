// Stand-in for the 32feet.NET 3.x Bluetooth stack (assembly InTheHand.Net.Personal). The devices
// in range are read from the file that the setting BLUETOOTH_DEVICES names, a line each:
// <address, 12 hex digits> <TCP port> <PIN> <name>, the name left out for a device whose name is
// unknown; none without the setting. A connection to a device is a TCP connection to 127.0.0.1 at
// its port.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        private static readonly HashSet<long> paired = new HashSet<long>();

        public string DeviceName { get; private set; }
        public BluetoothAddress DeviceAddress { get; private set; }
        internal int Port { get; private set; }
        internal string Pin { get; private set; }

        /// <summary>
        /// Only pairings made through PairRequest in this process count here, whereas 32feet.NET
        /// reports the pairing the operating system keeps, which outlives the program.
        /// </summary>
        public bool Authenticated
        {
            get { lock (paired) return paired.Contains(DeviceAddress.ToInt64()); }
        }

        internal static void Pair(BluetoothAddress address)
        {
            lock (paired) paired.Add(address.ToInt64());
        }

        internal static BluetoothDeviceInfo[] InRange()
        {
            var devices = new List<BluetoothDeviceInfo>();
            string file = Environment.GetEnvironmentVariable("BLUETOOTH_DEVICES");
            if (string.IsNullOrEmpty(file))
                return devices.ToArray();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] fields = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length < 3)
                    continue;
                devices.Add(new BluetoothDeviceInfo
                {
                    DeviceAddress = new BluetoothAddress(long.Parse(fields[0], NumberStyles.HexNumber)),
                    Port = int.Parse(fields[1]),
                    Pin = fields[2],
                    DeviceName = fields.Length > 3 ? fields[3] : null
                });
            }
            return devices.ToArray();
        }

        internal static BluetoothDeviceInfo Find(BluetoothAddress address)
        {
            return Array.Find(InRange(), d => d.DeviceAddress.ToInt64() == address.ToInt64());
        }
    }

    public class BluetoothClient
    {
        private readonly TcpClient _tcp = new TcpClient();

        public bool Connected
        {
            get { return _tcp.Connected; }
        }

        public BluetoothDeviceInfo[] DiscoverDevicesInRange()
        {
            return BluetoothDeviceInfo.InRange();
        }

        /// <summary>
        /// The service argument is ignored and the device is reached at its listed TCP port,
        /// whereas 32feet.NET connects to that service on the device.
        /// </summary>
        public IAsyncResult BeginConnect(BluetoothAddress remoteAddress, Guid service, AsyncCallback requestCallback, object state)
        {
            BluetoothDeviceInfo device = BluetoothDeviceInfo.Find(remoteAddress);
            if (device == null)
                throw new SocketException((int)SocketError.HostNotFound);
            return _tcp.BeginConnect(IPAddress.Loopback, device.Port, requestCallback, state);
        }

        public void EndConnect(IAsyncResult asyncResult)
        {
            _tcp.EndConnect(asyncResult);
        }

        public NetworkStream GetStream()
        {
            return _tcp.GetStream();
        }

        public void Close()
        {
            _tcp.Close();
        }
    }
}
