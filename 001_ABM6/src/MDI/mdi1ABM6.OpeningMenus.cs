/*
 * Holds the click handlers for the main MDI window's menu and toolbar items. Most handlers open
 * one screen inside this window or as a modal dialog. Most also start by closing every open MDI
 * child. They then either construct a form directly, or reuse an instance held in a static Program
 * field. When no usable instance is stored, one is built by reflection: the handler's row in
 * Program.dtMenu supplies a class name in M_Form, which is joined to a fixed namespace, resolved
 * with Type.GetType, created with Activator.CreateInstance and stored back in the Program field. A
 * few handlers break from this: the sales-man handlers close only the active child, the item-group
 * and list-dialog handlers open modal windows with no MDI parent, and the company handler shows
 * the login dialog before reapplying user and menu state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using ABM_6.Forms.Account;
using ABM_6.Forms.Challan;
using ABM_6.Forms.Invoice;
using ABM_6.Forms.Order;
using ABM_6.Forms.Process;
using ABM_6.Forms.Voucher;
using ABM_6.Reports.FinalAccounts;
using ABM_6.Setting;
using ExpandableGridView;
using System.Data;
using Microsoft.Win32;
using System.Management;
using ObbeNix;
using ABM_6.Forms.Complaint;
using ABM_6;
using System.Drawing.Drawing2D;
using ABM6_Account;
using System.Data.SqlClient;
using System.Drawing.Printing;

namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows the opening reference list maximized inside this window. It reuses the form held
        /// in Program.frmZOpeningReferenceList when that reference is set and its Name is
        /// non-empty. Otherwise it builds a new one from the mnuOpeningRefList row of the menu
        /// table.
        /// </summary>
        private void mnuOpeningRefList_Click(object sender, System.EventArgs e)
        {
            // MdiChildren returns an array, so closing each child inside the loop does not disturb
            // the enumeration. A child whose FormClosing handler cancels the close stays open.
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            // Name is tested as well as null, so a stored instance whose Name is empty is replaced
            // by a newly created form rather than shown again.
            if (Program.frmZOpeningReferenceList == null || Program.frmZOpeningReferenceList.Name == "")
            {
                // Select filters the menu table by M_Name, and only the first matching row is
                // used. If no row matches, the array is empty and FindMenu[0] throws
                // IndexOutOfRangeException, so the table must contain this key.
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuOpeningRefList'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                // The M_Form text is a bare class name appended to the Invoice namespace.
                // Type.GetType without an assembly name searches only the calling assembly and the
                // core library. It returns null when nothing matches, and CreateInstance then
                // throws ArgumentNullException.
                Type NextFormName = Type.GetType("ABM_6.Forms.Invoice." + FormName);
                // CreateInstance needs a public parameterless constructor, and the cast throws
                // InvalidCastException if the resolved type is not a Form.
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                // The instance is stored before it is shown, so the next click takes the else
                // branch and reaches this same object instead of building another.
                Program.frmZOpeningReferenceList = form;
                // MdiParent is set before Show so the form opens inside this window rather than as
                // a separate top-level window.
                Program.frmZOpeningReferenceList.MdiParent = this;
                Program.frmZOpeningReferenceList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZOpeningReferenceList.Show();               
            }
            else
            {
                // The reuse path skips the menu table entirely. It reapplies parent, maximized
                // state and Show to the stored instance.
                Program.frmZOpeningReferenceList.MdiParent = this;
                Program.frmZOpeningReferenceList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZOpeningReferenceList.Show();
            }
        }
        /// <summary>
        /// Uses the same cache-or-reflect flow as the customer list. It is keyed by
        /// mnuSuppOpeningRefList, cached in Program.frmZSuppOpeningReferenceList, and resolved
        /// under ABM_6.Forms.InvoiceP rather than ABM_6.Forms.Invoice.
        /// </summary>
        private void mnuSuppOpeningRefList_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            if (Program.frmZSuppOpeningReferenceList == null || Program.frmZSuppOpeningReferenceList.Name == "")
            {
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuSuppOpeningRefList'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                // The namespace prefix here is InvoiceP, so the M_Form class for this key must be
                // declared in that namespace for GetType to find it.
                Type NextFormName = Type.GetType("ABM_6.Forms.InvoiceP." + FormName);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                Program.frmZSuppOpeningReferenceList = form;
                Program.frmZSuppOpeningReferenceList.MdiParent = this;
                Program.frmZSuppOpeningReferenceList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZSuppOpeningReferenceList.Show();
            }
            else
            {
                Program.frmZSuppOpeningReferenceList.MdiParent = this;
                Program.frmZSuppOpeningReferenceList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZSuppOpeningReferenceList.Show();
            }
        }
        /// <summary>
        /// Uses the same flow for the worker reference list: key mnuWorkerOpeningRefList, cache
        /// Program.frmZWorkerOpeningReferenceList, namespace ABM_6.Forms.InvoiceP.
        /// </summary>
        private void mnuWorkerOpeningRefList_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            // Follows the same reuse rule as the other cached screens: a null reference or an
            // empty Name leads to a new instance built from the menu table.
            if (Program.frmZWorkerOpeningReferenceList == null || Program.frmZWorkerOpeningReferenceList.Name == "")
            {
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuWorkerOpeningRefList'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                Type NextFormName = Type.GetType("ABM_6.Forms.InvoiceP." + FormName);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                Program.frmZWorkerOpeningReferenceList = form;
                Program.frmZWorkerOpeningReferenceList.MdiParent = this;
                Program.frmZWorkerOpeningReferenceList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZWorkerOpeningReferenceList.Show();
            }
            else
            {
                Program.frmZWorkerOpeningReferenceList.MdiParent = this;
                Program.frmZWorkerOpeningReferenceList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZWorkerOpeningReferenceList.Show();
            }
        }

        /// <summary>
        /// Shows the bill-merge screen. Screens opened with new, like this one, are not cached in
        /// Program, so every click builds a fresh instance with its own state after the children
        /// are closed.
        /// </summary>
        private void mnuMergeBill_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }

            // frmmergedBill is created from the Utilites namespace and shown maximized as the only
            // remaining child.
            var frm = new ABM_6.Forms.Utilites.frmmergedBill();
            frm.MdiParent = this;
            frm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            frm.Show();
        }

        /// <summary>
        /// Opens the balance-sheet sequence form from the Utilites namespace as a fresh, maximized
        /// MDI child.
        /// </summary>
        private void finalReportSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var f = new ABM_6.Forms.Utilites.frmbalancesheetSeq();
            f.MdiParent = this;
            f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            f.Show();
        }

        /// <summary>
        /// Each of the Process handlers below has one shape: close every child, construct the named
        /// Process form directly, then show it maximized inside this window.
        /// </summary>
        private void mnuProcess1jonin_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var f = new ABM_6.Forms.Process.frmProcess1RTTNew();
            f.MdiParent = this;
            f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            f.Show();
        }

        /// <summary>
        /// Opens a new frmProcess1RTTList instance each time; no reference to it is kept after
        /// Show.
        /// </summary>
        private void mnuProcess1joblist_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var f = new ABM_6.Forms.Process.frmProcess1RTTList();
            f.MdiParent = this;
            f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            f.Show();
        }
        /// <summary>
        /// Builds frmProcess2RTTNew fresh on every click, so any entry left unsaved in a previous
        /// instance is gone once the children are closed.
        /// </summary>
        private void mnuProcess2jobissue_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var f = new ABM_6.Forms.Process.frmProcess2RTTNew();
            f.MdiParent = this;
            f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            f.Show();
        }
        /// <summary>
        /// Opens the Process2 list as a new maximized child, following the same close-then-create
        /// order as the other Process handlers.
        /// </summary>
        private void mnuProcess2jobissueList_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var f = new ABM_6.Forms.Process.frmProcess2RTTList();
            f.MdiParent = this;
            f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            f.Show();
        }
        /// <summary>
        /// The lookup key mnuItemWisePL differs from this handler's own name, so the menu table row
        /// must use that key. The resolved class must live in ABM_6.Reports.FinalAccounts.
        /// </summary>
        private void itemWisePLToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            if (Program.frmZItemWiseProfitLoss == null || Program.frmZItemWiseProfitLoss.Name == "")
            {
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuItemWisePL'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                Type NextFormName = Type.GetType("ABM_6.Reports.FinalAccounts." + FormName);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                // Caching in Program.frmZItemWiseProfitLoss means later clicks reuse this report
                // form while its stored Name stays non-empty.
                Program.frmZItemWiseProfitLoss = form;
                Program.frmZItemWiseProfitLoss.MdiParent = this;
                Program.frmZItemWiseProfitLoss.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZItemWiseProfitLoss.Show();
            }
            else
            {
                Program.frmZItemWiseProfitLoss.MdiParent = this;
                Program.frmZItemWiseProfitLoss.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZItemWiseProfitLoss.Show();
            }
        }

        /// <summary>
        /// Opens the Process3 list as a fresh maximized MDI child after every open child is closed.
        /// </summary>
        private void mnuProcess3jobissueList_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var f = new ABM_6.Forms.Process.frmProcess3RTTList();
            f.MdiParent = this;
            f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            f.Show();
        }
        /// <summary>
        /// Unlike the other cached screens, the item group form is shown with ShowDialog and no
        /// MdiParent, and open MDI children are left open. The call blocks until the dialog is
        /// closed.
        /// </summary>
        private void itemGroupNewToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (Program.frmZItemGroupNew == null || Program.frmZItemGroupNew.Name == "")
            {
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuMasterItemGroupNew'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                // The class named by the mnuMasterItemGroupNew row is resolved under
                // ABM_6.Forms.Item.
                Type NextFormName = Type.GetType("ABM_6.Forms.Item." + FormName);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                Program.frmZItemGroupNew = form;
                Program.frmZItemGroupNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                // A form closed after ShowDialog is hidden rather than disposed. This lets the
                // cached instance in Program.frmZItemGroupNew be shown again by the else branch.
                Program.frmZItemGroupNew.ShowDialog();
            }
            else
            {
                Program.frmZItemGroupNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZItemGroupNew.ShowDialog();
            }
        }

        /// <summary>
        /// Opens frmSettingINI as a new maximized child after closing every other child.
        /// </summary>
        private void adminSettingToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var frm = new frmSettingINI();
            frm.MdiParent = this;
            frm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            frm.Show();
        }
        
        /// <summary>
        /// Opens frmBugList as a new maximized child; each click creates a separate instance.
        /// </summary>
        private void bugToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var f = new frmBugList();
            f.MdiParent = this;
            f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            f.Show();
        }

        private void journalToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Cached colour list: key mnucolorList, field Program.frmZColorList, classes resolved
        /// under ABM_6.Forms.Account.
        /// </summary>
        private void mnucolorList_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            // A null field or an empty Name on the stored form means the list is rebuilt from the
            // menu table; otherwise the stored form is shown again.
            if (Program.frmZColorList == null || Program.frmZColorList.Name == "")
            {
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnucolorList'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                Type NextFormName = Type.GetType("ABM_6.Forms.Account." + FormName);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                Program.frmZColorList = form;
                Program.frmZColorList.MdiParent = this;
                Program.frmZColorList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZColorList.Show();
            }
            else
            {
                Program.frmZColorList.MdiParent = this;
                Program.frmZColorList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZColorList.Show();
            }
        }
        /// <summary>
        /// Cached new-colour form: key mnucolorNew, field Program.frmZColorNew, same Account
        /// namespace as the colour list.
        /// </summary>
        private void mnucolorNew_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            if (Program.frmZColorNew == null || Program.frmZColorNew.Name == "")
            {
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnucolorNew'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                Type NextFormName = Type.GetType("ABM_6.Forms.Account." + FormName);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                Program.frmZColorNew = form;
                Program.frmZColorNew.MdiParent = this;
                Program.frmZColorNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZColorNew.Show();
            }
            else
            {
                Program.frmZColorNew.MdiParent = this;
                Program.frmZColorNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZColorNew.Show();
            }
        }
        /// <summary>
        /// The journal list and new-journal screens come from the Voucher namespace. They are
        /// always constructed fresh and never stored in Program.
        /// </summary>
        private void journalListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var frm = new ABM_6.Forms.Voucher.frmJournalMultiList();
            frm.MdiParent = this;
            frm.WindowState = FormWindowState.Maximized;
            frm.Show();
        }

        private void journalNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }

            // frmJournalZENVATECNew is created directly rather than through the menu table, so no
            // dtMenu row is needed for this click.
            var frm = new ABM_6.Forms.Voucher.frmJournalZENVATECNew();
            frm.MdiParent = this;
            frm.WindowState = FormWindowState.Maximized;
            frm.Show();
        }
        /// <summary>
        /// Cached order item summary: key mnuOrderItemSummary, field Program.frmZOrderItemSummary,
        /// classes resolved under ABM_6.Forms.Order.
        /// </summary>
        private void mnuOrderItemSummary_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            if (Program.frmZOrderItemSummary == null || Program.frmZOrderItemSummary.Name == "")
            {
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuOrderItemSummary'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                Type NextFormName = Type.GetType("ABM_6.Forms.Order." + FormName);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                Program.frmZOrderItemSummary = form;
                Program.frmZOrderItemSummary.MdiParent = this;
                Program.frmZOrderItemSummary.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZOrderItemSummary.Show();
            }
            else
            {
                Program.frmZOrderItemSummary.MdiParent = this;
                Program.frmZOrderItemSummary.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZOrderItemSummary.Show();
            }
        }
        /// <summary>
        /// Only the active MDI child of Form.ActiveForm is closed here, so any other open children
        /// remain. Form.ActiveForm is the application's currently focused form, which is read
        /// before its ActiveMdiChild.
        /// </summary>
        private void mnuSalesManNew_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZSalesManNew == null || Program.frmZSalesManNew.Name == "")
            {
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuSalesManNew'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                // Both sales-man screens resolve their M_Form class under ABM_6.Forms.Account and
                // are cached in their own Program fields.
                Type NextFormName = Type.GetType("ABM_6.Forms.Account." + FormName);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                Program.frmZSalesManNew = form;
                Program.frmZSalesManNew.MdiParent = this;
                Program.frmZSalesManNew.WindowState = FormWindowState.Maximized;
                Program.frmZSalesManNew.Show();
            }
            else
            {
                Program.frmZSalesManNew.MdiParent = this;
                Program.frmZSalesManNew.WindowState = FormWindowState.Maximized;
                Program.frmZSalesManNew.Show();
            }
        }
        /// <summary>
        /// Same single-child close and cache-or-reflect flow as the new sales-man form, keyed by
        /// mnuSalesManList and stored in Program.frmZSalesManList.
        /// </summary>
        private void mnuSalesManList_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZSalesManList == null || Program.frmZSalesManList.Name == "")
            {
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuSalesManList'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                Type NextFormName = Type.GetType("ABM_6.Forms.Account." + FormName);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                Program.frmZSalesManList = form;
                Program.frmZSalesManList.MdiParent = this;
                Program.frmZSalesManList.WindowState = FormWindowState.Maximized;
                Program.frmZSalesManList.Show();
            }
            else
            {
                Program.frmZSalesManList.MdiParent = this;
                Program.frmZSalesManList.WindowState = FormWindowState.Maximized;
                Program.frmZSalesManList.Show();
            }
        }
       
        /// <summary>
        /// Opens frmProcess1RTTReturnMtrsList as a fresh maximized child after closing all
        /// children.
        /// </summary>
        private void jobReturnListToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var f = new ABM_6.Forms.Process.frmProcess1RTTReturnMtrsList();
            f.MdiParent = this;
            f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            f.Show();
        }
        private void menuStrip_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void mdi1ABM6_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Opens frmMergedItem from the Utilites namespace after closing every child.
        /// </summary>
        private void mergeItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {

            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }

            // WindowState is not set here, so the form opens with whatever state its own
            // properties define instead of maximized.
            var frm = new ABM_6.Forms.Utilites.frmMergedItem();
            frm.MdiParent = this;
            frm.Show();
        }

        private void processToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes all children, then calls Reset_FormName before showing the login form as a modal
        /// dialog. Because ShowDialog blocks, UserSttus, MenuVisible and SetMenuStrip run only
        /// after the dialog is closed, in that order.
        /// </summary>
        private void mnuCompany_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            Reset_FormName();
            var f = new ABM_6.Forms.Account.frmLogin();
            // ActiveFlag is assigned before ShowDialog, so it is already set when the dialog's
            // load events run.
            f.ActiveFlag = "T";
            f.ShowDialog();
            UserSttus();
            MenuVisible();
            SetMenuStrip();
            // The empty if branch means nothing extra opens when the two patch numbers are equal.
            // When they differ, frmPatchHistory1617 opens as a non-maximized MDI child.
            if (Program.MaxPatchNo == Program.MaxPatchTableNo)
            {
            }
            else
            {
                frmPatchHistory1617 f1 = new frmPatchHistory1617();
                f1.MdiParent = this;
                f1.Show();
            }

            // The dashboard handler is invoked directly with this click's sender and arguments. It
            // runs after any patch history form has been opened.
            if (Program.UserdashboardFlag == "T")
            {
                dashboardToolStripMenuItem_Click(sender, e);
            }
        }
        /// <summary>
        /// Closes every child before regenerating the structure file, so no open screen is still in
        /// use during the refresh.
        /// </summary>
        private void Refresh_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            // DatabaseField is built for Program.MyCmp2, and WriteDBStructIni runs synchronously
            // on the UI thread. The success message appears only if that call returns without
            // throwing.
            DatabaseField d = new DatabaseField(Program.MyCmp2);
            d.WriteDBStructIni();
            MessageBox.Show("DataBase Refreshed Successfully...", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Opens frmbackup as a new MDI child at its own default window state, after all children
        /// are closed.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            var f = new frmbackup();
            f.MdiParent = this;
            f.Show();
        }

        /// <summary>
        /// Cached customer-wise items report: key mnuCustomerwiseItems, field
        /// Program.frmZInvoiceCustomerWiseItems, classes resolved under
        /// ABM_6.Reports.FinalAccounts.
        /// </summary>
        private void mnuCustomerwiseItems_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            if (Program.frmZInvoiceCustomerWiseItems == null || Program.frmZInvoiceCustomerWiseItems.Name == "")
            {
                DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuCustomerwiseItems'");
                string FormName = FindMenu[0]["M_Form"].ToString();
                Type NextFormName = Type.GetType("ABM_6.Reports.FinalAccounts." + FormName);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                Program.frmZInvoiceCustomerWiseItems = form;
                Program.frmZInvoiceCustomerWiseItems.MdiParent = this;
                Program.frmZInvoiceCustomerWiseItems.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZInvoiceCustomerWiseItems.Show();
            }
            else
            {
                Program.frmZInvoiceCustomerWiseItems.MdiParent = this;
                Program.frmZInvoiceCustomerWiseItems.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZInvoiceCustomerWiseItems.Show();
            }
        }

        /// <summary>
        /// Opens frmAgeingDays from ABM_6.Setting as a new child without forcing a maximized state.
        /// </summary>
        private void agesignDaysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                childForm.Close();
            }

            var frm = new ABM_6.Setting.frmAgeingDays();
            frm.MdiParent = this;
            frm.Show();
        }


        /// <summary>
        /// Chooses a modal dialog from the current state. With no MDI child open, a new customer
        /// form opens. Otherwise, when ShortCutFlag is "T", FormTypeFlag selects a list. In any
        /// other case, the call is handed to mnuCustomerDialog_Click.
        /// </summary>
        private void mnuaccountlistdialog_Click(object sender, EventArgs e)
        {
            // The loop only counts children, giving the same value as MdiChildren.Length; zero
            // means no screen is open inside this window.
            int i = 0;
            foreach (System.Windows.Forms.Form childForm in MdiChildren)
            {
                i++;
            }

            if (i == 0)
            {
                var frm = new ABM_6.Forms.Account.frmCustomerNew();
                // childFormNumber is post-incremented. With a value of 3, the title becomes
                // "Window 3" and the field becomes 4 for the next call.
                frm.Text = "Window " + childFormNumber++;
                // AllowDilogFlag is set before ShowDialog so the form holds it from the moment it
                // loads.
                frm.AllowDilogFlag = "T";
                frm.ShowDialog();

            }
            else
            {
                // FormTypeFlag picks which list opens as a modal dialog with no MdiParent. The
                // comparisons are exact string matches, so "HC" reaches only its own branch and
                // never the "H" branch.
                if (Program.ShortCutFlag == "T")
                {
                    if (Program.FormTypeFlag == "C")
                    {
                        var f1 = new ABM_6.Forms.Account.frmCustomerListAMI();
                        f1.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "A")
                    {
                        var f1 = new ABM_6.Forms.Account.frmAccountList();
                        f1.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "B")
                    {
                        var f1 = new ABM_6.Forms.Account.frmAgentList();
                        f1.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "S")
                    {
                        var f1 = new ABM_6.Forms.Account.frmSupplierWELNEFENList();
                        f1.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "H")
                    {
                        // The "H" case reuses frmAgentList but sets GrpNo from
                        // Program.oGlobal.GrpHaste through an object initializer, so the value is
                        // in place before the dialog opens.
                        var f1 = new ABM_6.Forms.Account.frmAgentList { GrpNo = Program.oGlobal.GrpHaste };
                        f1.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "T")
                    {
                        var f1 = new ABM_6.Forms.Account.frmTransportList();
                        f1.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "M")
                    {
                        var f1 = new ABM_6.Forms.Account.frmSalesManList();
                        f1.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "I")
                    {
                        // Item and HSN lists use the cache-or-reflect pattern under
                        // ABM_6.Forms.Item but open with ShowDialog, so the stored instance
                        // survives closing and can be shown again.
                        if (Program.frmZItemList == null || Program.frmZItemList.Name == "")
                        {
                            DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuMasterItemList'");
                            string FormName = FindMenu[0]["M_Form"].ToString();
                            Type NextFormName = Type.GetType("ABM_6.Forms.Item." + FormName);
                            System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                            Program.frmZItemList = form;
                            Program.frmZItemList.ShowDialog();
                        }
                        else
                        {
                            Program.frmZItemList.ShowDialog();
                        }

                    }
                    else if (Program.FormTypeFlag == "HC")
                    {
                        if (Program.frmZHSNList == null || Program.frmZHSNList.Name == "")
                        {
                            // The mnuHsnCodeList row must exist in the menu table, because
                            // FindMenu[0] is read without checking the length of the result.
                            DataRow[] FindMenu = Program.dtMenu.Select("M_Name = 'mnuHsnCodeList'");
                            string FormName = FindMenu[0]["M_Form"].ToString();
                            Type NextFormName = Type.GetType("ABM_6.Forms.Item." + FormName);
                            System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(NextFormName);
                            Program.frmZHSNList = form;
                            Program.frmZHSNList.ShowDialog();
                        }
                        else
                        {
                            Program.frmZHSNList.ShowDialog();
                        }
                    }

                    else if (Program.FormTypeFlag == "L")
                    {
                        var f1 = new ABM_6.Forms.Account.frmColorList();
                        f1.ShowDialog();
                    }
                    else
                    {
                        var f1 = new ABM_6.Forms.Account.frmAccountList();
                        f1.ShowDialog();
                    }

                }
                else
                {
                    // When ShortCutFlag is not "T", the click is passed on unchanged to
                    // mnuCustomerDialog_Click, with the same sender and arguments.
                    mnuCustomerDialog_Click(sender, e);
                }
            }
        }

    }
}
