using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace XRC_9000_Launcher.Tests
{
    public class IpMaskTests
    {
        static readonly MethodInfo WndProc =
            typeof(TextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        // Types into the main window's box as a keyboard would: WM_KEYDOWN, then WM_CHAR.
        static void Type(TextBox box, Keys key, char c = '\0')
        {
            Send(box, 0x100, (int)key);
            if (c != '\0')
                Send(box, 0x102, c);
        }

        static void Send(TextBox box, int msg, int wParam)
        {
            Message m = Message.Create(box.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
            WndProc.Invoke(box, new object[] { m });
        }

        static void TypeText(TextBox box, string text)
        {
            foreach (char c in text)
                Type(box, c == '.' ? Keys.OemPeriod : Char.IsDigit(c) ? Keys.D0 + (c - '0') : (Keys)Char.ToUpper(c), c);
        }

        static TextBox NewBox(string text = null)
        {
            TextBox box = new MainForm().IpAddressBox;
            if (text != null)
                box.Text = text;
            box.SelectionStart = 0;
            return box;
        }

        [Theory]
        [InlineData("192.168.1.100")]
        [InlineData("10.0.0.1")]
        public void AddressTypedIntoMainWindowComesOutAsTyped(string address)
        {
            TextBox box = NewBox();
            Assert.Equal("...", box.Text);
            TypeText(box, address);
            Assert.Equal(address, box.Text);
            TypeText(box, "a");
            Assert.Equal(address, box.Text);
        }

        [Fact]
        public void MaskRules()
        {
            // A fourth digit in the last octet is refused.
            TextBox box = NewBox("192.168.1.100");
            box.SelectionStart = box.TextLength;
            TypeText(box, "5");
            Assert.Equal("192.168.1.100", box.Text);

            // Backspace just after a period steps over it.
            box.SelectionStart = 4;
            Type(box, Keys.Back, '\b');
            Assert.Equal("192.168.1.100", box.Text);
            Assert.Equal(3, box.SelectionStart);

            // A shifted digit key is refused.
            box.SelectionStart = 0;
            Type(box, Keys.Shift | Keys.D1, '!');
            Assert.Equal("192.168.1.100", box.Text);

            // Delete of a selection spanning periods removes only the digits.
            box.Select(2, 6);
            Type(box, Keys.Delete);
            Assert.Equal("19..1.100", box.Text);

            // Delete of the whole text leaves the empty mask.
            box.SelectAll();
            Type(box, Keys.Delete);
            Assert.Equal("...", box.Text);

            // With a period taken out, a digit in the last octet still overwrites it.
            box = NewBox("192.168.1.100");
            box.Select(7, 1);
            Type(box, Keys.Back, '\b');
            Assert.Equal("192.1681.100", box.Text);
            box.Select(10, 0);
            TypeText(box, "5");
            Assert.Equal("192.1681.150", box.Text);

            // A digit on the only period after a full first octet starts the next octet.
            box = NewBox("192.");
            box.SelectionStart = 3;
            TypeText(box, "5");
            Assert.Equal("192.5", box.Text);
        }
    }
}
