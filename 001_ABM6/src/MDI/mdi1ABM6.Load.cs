using System;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.MDI
{
    /// <summary>
    /// The main window's start: the menus follow the menu table and the user's rights, the status
    /// bar shows the open company, a pending patch opens the patch screen, and the dashboard opens
    /// for a user who has it. A change of company (mnuCompany_Click) runs the same steps.
    /// </summary>
    public partial class mdi1ABM6 : Form
    {
        public mdi1ABM6()
        {
            InitializeComponent();
        }

        private void mdi1ABM6_Load(object sender, EventArgs e)
        {
            UserSttus();
            MenuVisible();
            SetMenuStrip();
            if (Program.MaxPatchNo != Program.MaxPatchTableNo)
            {
                frmPatchHistory1617 f1 = new frmPatchHistory1617();
                f1.MdiParent = this;
                f1.Show();
            }
            if (Program.UserdashboardFlag == "T")
            {
                dashboardToolStripMenuItem_Click(sender, e);
            }
        }

        /// <summary>
        /// A menu the user has a rights row for is enabled only while that row is active
        /// (ZR_Active not "F"); menus without a row stay as they are.
        /// </summary>
        public void UserSttus()
        {
            if (Program.LstUserRights == null)
                return;
            for (int i = 0; i < Program.LstUserRights.Count; i++)
            {
                ToolStripItem item = Find_MenuItem(menuStrip.Items, Program.LstUserRights[i].MenuName);
                if (item != null)
                    item.Enabled = Program.LstUserRights[i].UserVisible != "F";
            }
        }

        /// <summary>
        /// Each menu named in the menu table is shown or hidden by its M_Visible.
        /// </summary>
        public void MenuVisible()
        {
            if (Program.dtMenu == null)
                return;
            for (int i = 0; i < Program.dtMenu.Rows.Count; i++)
            {
                ToolStripItem item = Find_MenuItem(menuStrip.Items, Program.dtMenu.Rows[i]["M_Name"].ToString());
                if (item != null)
                    item.Visible = Program.dtMenu.Rows[i]["M_Visible"].ToString() == "T";
            }
        }

        /// <summary>
        /// The title and the status bar show the open company and year, the program folder, the
        /// machine id, the computer, the data source and the date.
        /// </summary>
        public void SetMenuStrip()
        {
            string INIPath = AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini";
            this.Text = "ABM6 - " + Program.CmpName + " - " + Program.CurrentYear;
            toolStripStatusLabel.Text = Program.CmpName;
            toolStripStatusLabel5.Text = Application.StartupPath;
            toolStripStatusLabel4.Text = Program.oGlobal.MacId.ToString();
            toolStripStatusLabel2.Text = Environment.MachineName;
            toolStripStatusLabel6.Text = ClassLibrary1.INIAccess.INIRead(INIPath, "Local", "DataSource", "127.0.0.1") + " : " + Program.DBName;
            toolStripStatusLabel1.Text = DateTime.Today.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Drops every screen kept on Program, so after a change of company each menu builds its
        /// screen again.
        /// </summary>
        public void Reset_FormName()
        {
            foreach (FieldInfo fi in typeof(Program).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (fi.FieldType == typeof(Form))
                    fi.SetValue(null, null);
            }
        }

        ToolStripItem Find_MenuItem(ToolStripItemCollection Items, string strName)
        {
            foreach (ToolStripItem item in Items)
            {
                if (item.Name == strName)
                    return item;
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                if (menu != null)
                {
                    ToolStripItem found = Find_MenuItem(menu.DropDownItems, strName);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }
}
