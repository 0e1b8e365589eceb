using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Setting
{
    /// <summary>
    /// The "Year Split" screen of the Setting menu: only its menu item and handler are in this
    /// program's source, nothing tells what the split does, so the screen says so and runs nothing.
    /// </summary>
    public class frmYearSplit : Form
    {
        public frmYearSplit()
        {
            Label lblInfo = new Label();
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            lblInfo.Text = "Year Split: its steps are not in this build.";
            Controls.Add(lblInfo);
            ClientSize = new Size(360, 120);
            Name = "frmYearSplit";
            Text = "Year Split";
        }
    }
}
