/*
 * Starts the main window with two port descriptions and checks the state it comes up in: the port
 * list, the Bluetooth lines in the log, the two tab pages, the machine types and the default log
 * path.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ObtaTor.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowListsMbedPortsAndKeepsTwoTabs()
        {
            using (var bench = new Bench("mbed Serial Port (COM7)", "Standard Serial over Bluetooth link mbed (COM9)"))
            {
                // The mbed serial port is listed by its COM name and the Bluetooth link as
                // Bluetooth, and the serial port is selected.
                Assert.Equal(new[] { "COM7", "Bluetooth" }, bench.Get<ComboBox>("comboBox_Port").Items.Cast<string>());
                Assert.Equal("COM7", bench.Text("comboBox_Port"));
                Assert.Contains("Bluetooth Supported!", bench.Log);
                Assert.Contains("Primary Bluetooth Radio Name : " + Environment.MachineName, bench.Log);
                Assert.Equal(new[] { "Steering Valve", "Valve Control" }, bench.Get<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal(new object[] { Versatile_MachineTypes.Articulated, Versatile_MachineTypes.Fixed }, bench.Get<ComboBox>("comboBox_SV_MachineType").Items.Cast<object>());
                // The default path is joined with a backslash whatever the platform's separator
                // is.
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\BRIDGE_LOG.txt", bench.Text("textBox_LogDirectory"));
            }
        }
    }
}
