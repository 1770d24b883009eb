/*
 * Walks one log file through start, note, stop, resume, restart and disconnect, and reads the file
 * back after each stop or disconnect. Each line sent from the Peer is waited for in the visible
 * log before the next click, so the file contents don't depend on timing. ChooseLogFile answers
 * the save dialog and the replace prompt from inside their modal loops, so it sets up its handler
 * before it clicks the button that opens them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ObtaTor.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void StartStopResumeRestartAndDisconnectWriteTheLog()
        {
            using (var device = new Peer())
            using (var bench = new Bench())
            {
                string path = Path.Combine(bench.Folder, "log.txt");
                ChooseLogFile(bench, path);
                Assert.Equal(path, bench.Text("textBox_LogDirectory"));
                // Choosing a file also reports the chosen path in the visible log.
                Assert.Contains("Saving log to: " + path, bench.Log);
                bench.ConnectBluetooth(device.Port);
                device.WaitFor("$DEBUGIDREQUEST");

                bench.Click("button_Start");
                Dispatch(bench, device, "$LINE,1");
                bench.Get<TextBox>("txtNote").Text = "note 1";
                bench.Click("btnNote");
                bench.Click("button_Stop");
                Assert.Equal(new[] { "$LINE,1", "note 1" }, File.ReadAllLines(path));

                // Resume appends to the file instead of replacing it, so the two earlier lines
                // stay.
                bench.Click("button_Resume");
                Dispatch(bench, device, "$LINE,2");
                bench.Click("button_Stop");
                Assert.Equal(new[] { "$LINE,1", "note 1", "$LINE,2" }, File.ReadAllLines(path));

                // Restart, then the same file chosen again and Start while that log is open.
                bench.Click("button_Start");
                ChooseLogFile(bench, path);
                // Choosing a file while a log is open puts the start button back to Start.
                Assert.Equal("Start", bench.Text("button_Start"));
                bench.Click("button_Start");
                Dispatch(bench, device, "$LINE,3");
                // Disconnecting also ends the log; the file holds only $LINE,3 because the new
                // Start replaced what the earlier sessions wrote.
                bench.Click("button_Connect");
                Assert.Equal(new[] { "$LINE,3" }, File.ReadAllLines(path));
            }
        }

        /// <summary>
        /// Sending alone doesn't mean the program has read the line, so this waits until the line
        /// shows in the visible log.
        /// </summary>
        static void Dispatch(Bench bench, Peer device, string line)
        {
            device.Send(line + "\n");
            Bench.WaitFor(() => bench.Log.Contains(line));
        }

        /// <summary>
        /// Log to File, the file name typed into the save dialog and Save, a replace prompt accepted.
        /// </summary>
        static void ChooseLogFile(Bench bench, string path)
        {
            // saved keeps the dialog from being filled and clicked a second time while it is still
            // closing.
            bool saved = false;
            Bench.WhileModal(() =>
            {
                Form prompt = Bench.OpenForm("MessageBoxForm");
                Form dialog = Bench.OpenForm("DialogForm");
                if (prompt != null)
                    prompt.DialogResult = DialogResult.OK;
                else if (dialog != null && !saved)
                {
                    // The one combo box with the drop-down style is the editable file name field.
                    dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    var save = (Button)dialog.AcceptButton;
                    // Posted, so that the replace prompt it may open runs its own modal loop.
                    save.BeginInvoke(new MethodInvoker(save.PerformClick));
                    saved = true;
                }
                // Finished once the replace prompt has been accepted, or once the dialog has
                // closed after Save without a prompt.
                return prompt != null || (saved && dialog == null);
            });
            // Clicked last, because the dialog opens inside this click and the handler above must
            // already be waiting for it.
            bench.Click("button_LogFile");
        }
    }
}
