using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// The Utilities menu's "Automatic Entry" screen: only its menu item and handler are in this program's source,
    /// nothing tells what it does, so the screen says so and runs nothing.
    /// </summary>
    public class frmAutomaticEntry : Form
    {
        public frmAutomaticEntry()
        {
            Label lblInfo = new Label();
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            lblInfo.Text = "Automatic Entry: its steps are not in this build.";
            Controls.Add(lblInfo);
            ClientSize = new Size(360, 120);
            Name = "frmAutomaticEntry";
            Text = "Automatic Entry";
        }
    }
}
