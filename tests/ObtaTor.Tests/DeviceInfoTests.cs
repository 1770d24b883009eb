/*
 * Tests the DevInfo helpers against a device list file named by SETUPAPI_DEVICES, one
 * class-tab-device line each. The constructor writes a fresh list before each test and Dispose
 * deletes it. The tests check which devices the port and phidget helpers keep, and the return
 * codes of class and device enumeration.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using DevInfo;
using Xunit;

namespace ObtaTor.Tests
{
    public class DeviceInfoTests : IDisposable
    {
        readonly string devices = Path.GetTempFileName();

        public DeviceInfoTests()
        {
            File.WriteAllLines(devices, new[]
            {
                "Ports\tCommunications Port (COM1)",
                "Monitors\tHID Monitor",
                "Ports\tArduino Uno (COM5)",
                "Ports\tPrinter Port (LPT1)",
                "Monitors\tGeneric PnP Monitor",
            });
            Environment.SetEnvironmentVariable("SETUPAPI_DEVICES", devices);
        }

        public void Dispose()
        {
            File.Delete(devices);
        }

        [Fact]
        public void PortHelpersListPresentDevicesOfTheirClass()
        {
            // Only Ports devices with COM in their name are expected, so the LPT1 printer port is
            // left out.
            Assert.Equal(new[] { "Communications Port (COM1)", "Arduino Uno (COM5)" }, DeviceInfo.getserialports("COM").ToArray());
            // Asked with "USB", the Arduino helper yields "Keyboard/Boom (COM5)"; asked with
            // "COM", it yields nothing.
            Assert.Equal(new[] { "Keyboard/Boom (COM5)" }, DeviceInfo.getArduinoports("USB").ToArray());
            Assert.Empty(DeviceInfo.getArduinoports("COM"));
            // Only the first Monitors entry is expected, not Generic PnP Monitor.
            Assert.Equal(new[] { "HID Monitor" }, DeviceInfo.getUSBphidgets().ToArray());

            // Without their class the helpers end with an empty list.
            File.WriteAllLines(devices, new[] { "Ports\tCommunications Port (COM1)" });
            ArrayList phidgets = null;
            // The walk runs on its own thread with a 5-second join, so a walk that never ends
            // fails the test instead of hanging it.
            var walk = new Thread(() => phidgets = DeviceInfo.getUSBphidgets()) { IsBackground = true };
            walk.Start();
            Assert.True(walk.Join(5000), "getUSBphidgets did not end");
            Assert.Empty(phidgets);
        }

        [Fact]
        public void EnumerateClassesWalksEachClassAndEnumerateDevicesRefusesAnUnknownOne()
        {
            var name = new StringBuilder();
            var description = new StringBuilder();
            bool present = false;
            // Classes are numbered in order of first appearance, Ports 0 and Monitors 1. Index 2
            // is past the end: it gives −1 and clears present.
            Assert.Equal(0, DeviceInfo.EnumerateClasses(0, ref name, description, ref present));
            Assert.Equal("Ports", name.ToString());
            Assert.Equal("Ports", description.ToString());
            Assert.True(present);
            Assert.Equal(0, DeviceInfo.EnumerateClasses(1, ref name, description, ref present));
            Assert.Equal("Monitors", name.ToString());
            Assert.Equal(-1, DeviceInfo.EnumerateClasses(2, ref name, description, ref present));
            Assert.False(present);

            // An unknown class gives −2. Within Monitors, index 1 is the second device, and index
            // 2, past the end, gives −1.
            Assert.Equal(-2, DeviceInfo.EnumerateDevices(0, "Mouse", new StringBuilder()));
            var device = new StringBuilder();
            Assert.Equal(0, DeviceInfo.EnumerateDevices(1, "Monitors", device));
            Assert.Equal("Generic PnP Monitor", device.ToString());
            Assert.Equal(-1, DeviceInfo.EnumerateDevices(2, "Monitors", device));
        }
    }
}
