// Stand-in for the serial port events that Windows raises and Mono does not: Mono's SerialPort
// never raises DataReceived. This launcher runs the program whose exe path its argument gives and,
// on a background thread about every 10 ms, raises DataReceived (SerialData.Chars) on each open
// SerialPort held in an instance field of an open form that has bytes to read, as Windows raises
// it on a worker thread.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SerialEvents
{
    static class Program
    {
        static readonly MethodInfo OnDataReceived = typeof(SerialPort).GetMethod("OnDataReceived",
            BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);

        [STAThread]
        static int Main(string[] args)
        {
            new Thread(Raise) { IsBackground = true }.Start();
            return AppDomain.CurrentDomain.ExecuteAssembly(args[0]);
        }

        static void Raise()
        {
            object chars = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { SerialData.Chars }, null);
            while (true)
            {
                Thread.Sleep(10);
                try
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        Form form = Application.OpenForms[i];
                        foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                        {
                            var port = field.GetValue(form) as SerialPort;
                            if (port != null && port.IsOpen && port.BytesToRead > 0)
                                OnDataReceived.Invoke(port, new[] { chars });
                        }
                    }
                }
                catch (Exception)
                {
                    // A port closed or a form closing meanwhile: the next round goes on.
                }
            }
        }
    }
}
