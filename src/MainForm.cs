using System.Windows.Forms;
using XRC_9000_Launcher.Masks;

namespace XRC_9000_Launcher
{
    /// <summary>
    /// The main window: one box for an IP address, kept to the IPv4 mask.
    /// </summary>
    public class MainForm : Form
    {
        public TextBox IpAddressBox = new TextBox();

        public MainForm()
        {
            // "..." is the empty mask that TextboxMasks resets to.
            IpAddressBox.Text = "...";
            IpAddressBox.SetBounds(12, 12, 200, 20);
            IpAddressBox.KeyDown += delegate(object sender, KeyEventArgs e) { TextboxMasks.IpMask(IpAddressBox, e); };
            Controls.Add(IpAddressBox);
        }
    }
}
