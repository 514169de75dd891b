/*
 * Reaches the private fields and tick handlers of NorroNia.RalriNor through reflection. Each test
 * gets a fresh form opened on a device named in a temporary list file. The test then types into
 * text boxes, clicks buttons and fires timer handlers itself, reading results from a label or the
 * receive box. xUnit creates a new class instance per test, so the constructor and Dispose bracket
 * every test.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the main window as a user does: its buttons and check boxes, and the timers' ticks
    /// called by hand. The stand-in device 1F55:000F is plugged in through a device list.
    /// </summary>
    public class NorroNiaTests : IDisposable
    {
        private readonly NorroNia.RalriNor form;

        /// <summary>
        /// GetTempFileName creates an empty file and returns its path; Dispose deletes it.
        /// </summary>
        private readonly string list = Path.GetTempFileName();

        public NorroNiaTests()
        {
            // The list and the variable are in place before the form is built and OpenDevice is
            // clicked, so whichever reads USB_DEVICE_LIST finds the one-entry list.
            File.WriteAllText(list, "1F55:000F\n");
            Environment.SetEnvironmentVariable("USB_DEVICE_LIST", list);
            form = new NorroNia.RalriNor();
            // PerformClick raises Click only when the button can be selected, which needs a
            // visible form, so Show comes before the first click.
            form.Show();
            Click("OpenDevice");
        }

        public void Dispose()
        {
            form.Close();
            File.Delete(list);
        }

        private T Control<T>(string name)
        {
            // A wrong field name makes GetField return null and the call throw
            // NullReferenceException; a wrong type throws InvalidCastException.
            return (T)typeof(NorroNia.RalriNor).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Click(string button)
        {
            Control<Button>(button).PerformClick();
        }

        private string Tick(string timer)
        {
            // Calls the handler named timer plus "_Tick" with the form as sender, so one tick's
            // effect is seen without waiting on the timer's interval.
            typeof(NorroNia.RalriNor).GetMethod(timer + "_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            // Only ConnectionTimer reports through connectStatus; every other name reads
            // txtReceived.
            return timer == "ConnectionTimer" ? Control<Label>("connectStatus").Text : Control<TextBox>("txtReceived").Text;
        }

        private void Send(string endpoint, string text)
        {
            // The endpoint is entered as text, so tests can also supply values that are not
            // numbers.
            Control<TextBox>("txtEndpointNo").Text = endpoint;
            Control<TextBox>("txtSend").Text = text;
            Click("SendData");
        }

        [Fact]
        public void OpenAndCloseShowTheConnection()
        {
            Assert.Equal("Connected", Tick("ConnectionTimer"));
            Click("CloseDevice");
            Assert.Equal("Disconnected", Tick("ConnectionTimer"));
        }

        [Fact]
        public void TextSentComesBackUnderItsEndpoint()
        {
            Send("1", "abc");
            Send("2", "Hello");
            Assert.Equal("", Control<TextBox>("txtSend").Text);
            // Each package shows as a header with its endpoint and byte count, then its text,
            // every line ending in CRLF; "Hello" gives Size: 5.
            Assert.Equal("# RECEIVING NEW DATA (EP:1, Size: 3) #\r\nabc\r\n# RECEIVING NEW DATA (EP:2, Size: 5) #\r\nHello\r\n", Tick("TimerReceivingData"));
            Click("btnClear");
            Assert.Equal("", Tick("TimerReceivingData"));
        }

        [Fact]
        public void ReceiveBytesShowsHex()
        {
            Control<CheckBox>("receiveByte").Checked = true;
            Send("3", "A\n");
            // With receiveByte checked, "A\n" shows as the hex bytes 41 and 0A, each followed by a
            // space.
            Assert.Equal("# RECEIVING NEW DATA (EP:3, Size: 2) #\r\n41 0A \r\n", Tick("TimerReceivingData"));
        }

        [Fact]
        public void NothingIsSentToAnEndpointThatIsNoNumberOrWhileClosed()
        {
            Send("x", "lost");
            Click("CloseDevice");
            Send("1", "lost");
            // Neither send reaches the receive box: the first has a non-numeric endpoint, the
            // second comes after CloseDevice.
            Assert.Equal("", Tick("TimerReceivingData"));
        }

        [Fact]
        public void WriteIntoFileKeepsTheLastPackage()
        {
            Control<CheckBox>("writeFile").Checked = true;
            Send("4", "first");
            Tick("TimerReceivingData");
            Send("4", "last");
            Tick("TimerReceivingData");
            Assert.Equal("last", File.ReadAllText(@"C:\usbrec.bin"));
        }

        [Fact]
        public void SendFileSendsTheFileOnEndpoint1()
        {
            File.WriteAllText(@"C:\play.bin", "play");
            // SendFile is expected to read C:\play.bin and send its 4 bytes on endpoint 1.
            Click("SendFile");
            Assert.Equal("# RECEIVING NEW DATA (EP:1, Size: 4) #\r\nplay\r\n", Tick("TimerReceivingData"));
        }

        [Fact]
        public void TestButtonSendsThePatternOnEndpoint1()
        {
            Click("SendTest");
            string received = Tick("TimerReceivingData");
            // 3000 bytes arrive; only the opening and closing characters are compared.
            Assert.StartsWith("# RECEIVING NEW DATA (EP:1, Size: 3000) #\r\n91234567890123", received);
            Assert.EndsWith("56789\r\n", received);
        }
    }
}
