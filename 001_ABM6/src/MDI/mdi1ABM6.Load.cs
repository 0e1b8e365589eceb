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
            foreach (Control c in Controls)
                if (c is MdiClient)
                    c.ControlAdded += MdiClient_ControlAdded;
        }

        /// <summary>
        /// The menus keep their screens on Program and show the kept one again. A screen that
        /// closes is kept no more (its menu builds it afresh, as the screens that put a new copy of
        /// themselves there on closing have it), and a copy of itself that a screen puts in
        /// another menu's place as it closes (opened from a list, not from that menu) is taken
        /// back: that menu keeps its own screen.
        /// </summary>
        void MdiClient_ControlAdded(object sender, ControlEventArgs e)
        {
            Form child = e.Control as Form;
            if (child == null || !Watched.Add(child))
                return;
            var kept = new System.Collections.Generic.Dictionary<FieldInfo, object>();
            child.FormClosing += (s, a) =>
            {
                foreach (FieldInfo fi in Kept_Fields())
                    kept[fi] = fi.GetValue(null);
            };
            child.FormClosed += (s, a) =>
            {
                foreach (FieldInfo fi in Kept_Fields())
                {
                    object now = fi.GetValue(null), before;
                    kept.TryGetValue(fi, out before);
                    if (now == child)
                        fi.SetValue(null, null);
                    else if (now != before && before != child && now != null && now.GetType() == child.GetType())
                        fi.SetValue(null, before);
                }
                Watched.Remove(child);
            };
        }

        readonly System.Collections.Generic.HashSet<Form> Watched = new System.Collections.Generic.HashSet<Form>();

        static System.Collections.Generic.IEnumerable<FieldInfo> Kept_Fields()
        {
            foreach (FieldInfo fi in typeof(Program).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (fi.FieldType == typeof(Form))
                    yield return fi;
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
        /// (ZR_Active not "F"); menus without a row are enabled, whatever the user before had.
        /// </summary>
        public void UserSttus()
        {
            Enable_All(menuStrip.Items);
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
        /// Each menu named in the menu table is shown or hidden by its M_Visible, the others as the
        /// designer has them (whatever the company before showed); a menu whose items are all
        /// hidden is hidden too.
        /// </summary>
        public void MenuVisible()
        {
            if (Program.dtMenu == null)
                return;
            Restore_Designed(menuStrip.Items);
            for (int i = 0; i < Program.dtMenu.Rows.Count; i++)
            {
                ToolStripItem item = Find_MenuItem(menuStrip.Items, Program.dtMenu.Rows[i]["M_Name"].ToString());
                if (item != null)
                    item.Visible = Program.dtMenu.Rows[i]["M_Visible"].ToString() == "T";
            }
            Hide_EmptyMenus(menuStrip.Items);
        }

        readonly System.Collections.Generic.Dictionary<ToolStripItem, bool> Designed = new System.Collections.Generic.Dictionary<ToolStripItem, bool>();

        void Restore_Designed(ToolStripItemCollection Items)
        {
            foreach (ToolStripItem item in Items)
            {
                if (!Designed.ContainsKey(item))
                    Designed[item] = item.Available;
                item.Available = Designed[item];
                if (item is ToolStripMenuItem)
                    Restore_Designed(((ToolStripMenuItem)item).DropDownItems);
            }
        }

        void Hide_EmptyMenus(ToolStripItemCollection Items)
        {
            foreach (ToolStripItem item in Items)
            {
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                if (menu == null || menu.DropDownItems.Count == 0 || !menu.Available)
                    continue;
                Hide_EmptyMenus(menu.DropDownItems);
                bool shown = false;
                foreach (ToolStripItem sub in menu.DropDownItems)
                    shown |= sub is ToolStripMenuItem && sub.Available;
                if (!shown)
                {
                    menu.Visible = false;
                }
            }
        }

        void Enable_All(ToolStripItemCollection Items)
        {
            foreach (ToolStripItem item in Items)
            {
                item.Enabled = true;
                if (item is ToolStripMenuItem)
                    Enable_All(((ToolStripMenuItem)item).DropDownItems);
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
