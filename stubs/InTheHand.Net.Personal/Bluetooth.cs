// Stand-in for the 32feet.NET 3.x Bluetooth stack (assembly InTheHand.Net.Personal), which no
// registry here serves: only the members the program calls. The radio is this stand-in itself.
using System;

namespace InTheHand.Net
{
    public sealed class BluetoothAddress
    {
        private readonly long _address;

        internal BluetoothAddress(long address)
        {
            _address = address;
        }

        public long ToInt64()
        {
            return _address;
        }
    }

    public class BluetoothEndPoint
    {
        // The program only builds the end point; BluetoothClient.BeginConnect takes the address
        // and service itself.
        public BluetoothEndPoint(BluetoothAddress address, Guid service)
        {
        }
    }
}

namespace InTheHand.Net.Bluetooth
{
    using InTheHand.Net.Sockets;

    public class BluetoothRadio
    {
        // False where the setting BLUETOOTH_RADIO is "none", as on a machine without a radio.
        public static bool IsSupported
        {
            get { return Environment.GetEnvironmentVariable("BLUETOOTH_RADIO") != "none"; }
        }

        public static BluetoothRadio PrimaryRadio
        {
            get { return new BluetoothRadio(); }
        }

        public string Name
        {
            get { return Environment.MachineName; }
        }
    }

    public static class BluetoothService
    {
        // The Serial Port Profile's service class.
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }

    public static class BluetoothSecurity
    {
        /// <summary>
        /// Succeeds for a device in range whose PIN matches; it is Authenticated from then on.
        /// </summary>
        public static bool PairRequest(BluetoothAddress device, string pin)
        {
            BluetoothDeviceInfo found = BluetoothDeviceInfo.Find(device);
            if (found == null || found.Pin != pin)
                return false;
            BluetoothDeviceInfo.Pair(device);
            return true;
        }
    }
}
