/*
 * Routes each menu, shortcut and toolbar click of the main MDI window to the screen or outside
 * program it opens. Most handlers pass a menu key and a namespace prefix to Show_MenuForm, which
 * finds the key in Program.dtMenu, builds the named form class by reflection and shows it
 * maximized inside this window. Handlers that pass a Program field as Cached and store the result
 * back get one screen reused across clicks, while those that pass null get a new screen on each
 * click. A second group builds a fixed form class directly and titles it from the shared
 * childFormNumber counter, and a third only forwards to another handler, so two entries share one
 * screen and one cached field. Each handler here that opens a screen itself first closes the
 * active child, or every child in the year-change pair, and Start_Program handles the outside
 * executables.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace ABM_6.MDI
{
    /// <summary>
    /// The menu handlers that InitializeComponent wires and the other pieces do not hold. Most
    /// show the screen of the class the menu table names for the item (Show_MenuForm); a few
    /// build their screen by the class the other handlers name, and items that repeat another
    /// menu's screen call that menu's handler.
    /// </summary>
    public partial class mdi1ABM6 : Form
    {
        /// <summary>
        /// Closes the active screen and shows the screen of menu item MenuName: Cached when it is
        /// given, still has a Name and is not closed, else a new one of the class NameSpace + M_Form
        /// of the menu table row whose M_Name is MenuName; nothing when no row names a screen.
        /// Returns the screen, for the caller to keep.
        /// </summary>
        Form Show_MenuForm(string MenuName, string NameSpace, Form Cached)
        {
            // Closing the current child comes first so the new screen does not open on top of it.
            // If the screen passed as Cached is the one in front, Close disposes it here unless
            // its closing is cancelled, so the IsDisposed test below sees that and a fresh
            // instance is built.
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
            Form frm = Cached;
            if (frm == null || frm.Name == "" || frm.IsDisposed)
            {
                // The filter compares M_Name with MenuName by the DataTable expression rules. When
                // several rows carry the same name, only the first row, dr[0], is used.
                DataRow[] dr = Program.dtMenu.Select("M_Name = '" + MenuName + "'");
                // A missing row and a row with an empty M_Form both return null here after the
                // active child is already closed, so the window is left empty and a caller that
                // stores the result loses its kept screen.
                if (dr.Length == 0 || dr[0]["M_Form"].ToString() == "")
                    return null;
                // NameSpace is passed with its trailing dot, so the two strings join into a full
                // type name, for example ABM_6.Forms.Item. followed by the M_Form class name.
                // Without an assembly part in the name, Type.GetType searches the calling assembly
                // and mscorlib.
                Type FormType = Type.GetType(NameSpace + dr[0]["M_Form"].ToString());
                // Activator.CreateInstance calls the public parameterless constructor, so each
                // class a menu row names needs one.
                frm = (Form)Activator.CreateInstance(FormType);
            }
            // MdiParent must be set before Show so the screen opens as a child inside this window
            // rather than as a separate top-level window. A reused screen goes through the same
            // three steps and is shown again in place.
            frm.MdiParent = this;
            frm.WindowState = FormWindowState.Maximized;
            frm.Show();
            // The caller decides whether the screen is kept. Handlers that assign the result to a
            // Program field get the same instance on the next click, as long as it still has a
            // Name and is not disposed.
            return frm;
        }

        /// <summary>
        /// Starts the outside program FileName (remote support, calculator, notepad); one that is
        /// not on this machine is said so, and the main window stays.
        /// </summary>
        void Start_Program(string FileName)
        {
            // Process.Start with a bare name such as calc.exe goes through the shell, so the
            // system search path finds it. The remote-support handlers pass a path under
            // Application.StartupPath instead.
            try
            {
                Process.Start(FileName);
            }
            catch (Exception ex)
            {
                // Any exception is caught, including the Win32Exception raised when the file is
                // not found. Its message follows the file name in the box, and nothing is rethrown
                // to the click handler.
                MessageBox.Show(FileName + " cannot be started: " + ex.Message);
            }
        }

        private void MnuJobworkReturnList_Click(object sender, EventArgs e)
        {
            // Passing null as Cached means every click builds a new list screen, while the
            // return-new handler below keeps its screen in a Program field.
            Show_MenuForm("MnuJobworkReturnList", "ABM_6.Forms.InvoiceP.", null);
        }

        private void MnuJobworkReturnNew_Click(object sender, EventArgs e)
        {
            // The result goes back into the same Program field it was read from, so a rebuilt
            // screen replaces a disposed one there, and a null result (no menu row) clears the
            // field.
            Program.frmZJobworkPurchaseReturnNew = Show_MenuForm("MnuJobworkReturnNew", "ABM_6.Forms.InvoiceP.", Program.frmZJobworkPurchaseReturnNew);
        }

        private void TileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // LayoutMdi arranges all current MDI children of this window in vertical tiles across
            // its client area.
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The key passed is mnuUtilitesChequePrinting, not this item's own name, so this item
            // opens whatever class that menu row names.
            Show_MenuForm("mnuUtilitesChequePrinting", "ABM_6.Forms.Utilites.", null);
        }

        private void adminSettingToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Forwards to the other admin-setting handler, so both entries run one piece of code
            // and stay in step when that handler changes.
            adminSettingToolStripMenuItem_Click(sender, e);
        }

        private void agentCommListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            agentCommListToolStripMenuItem_Click(sender, e);
        }

        private void agentListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to mnuMasterAgentList_Click, so the hidden Alt+F4 item opens the same
            // uncached agent list as the visible entry.
            mnuMasterAgentList_Click(sender, e);
        }

        private void balanceSheetBugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The prefix here is ABM_6.MDI., so the class this menu row names must live in the
            // same namespace as this window.
            Show_MenuForm("balanceSheetBugToolStripMenuItem", "ABM_6.MDI.", null);
        }

        private void batchListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("batchListToolStripMenuItem", "ABM_6.Forms.Item.", null);
        }

        private void batchNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("batchNewToolStripMenuItem", "ABM_6.Forms.Item.", null);
        }

        private void birthdayreminderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("birthdayreminderToolStripMenuItem", "ABM_6.Forms.Utilites.", null);
        }

        /// <summary>
        /// The three book-ticket list items each pass their own key, so each one opens whichever
        /// class its own menu row names, and they can differ.
        /// </summary>
        private void bookTicketListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Show_MenuForm("bookTicketListToolStripMenuItem1", "ABM_6.Forms.Utilites.", null);
        }

        private void bookTicketListToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            Show_MenuForm("bookTicketListToolStripMenuItem2", "ABM_6.Forms.Utilites.", null);
        }

        private void bookTicketListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("bookTicketListToolStripMenuItem", "ABM_6.Forms.Utilites.", null);
        }

        private void bookTicketNewToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Show_MenuForm("bookTicketNewToolStripMenuItem1", "ABM_6.Forms.Utilites.", null);
        }

        private void bookTicketNewToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            Show_MenuForm("bookTicketNewToolStripMenuItem2", "ABM_6.Forms.Utilites.", null);
        }

        private void bookTicketNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("bookTicketNewToolStripMenuItem", "ABM_6.Forms.Utilites.", null);
        }

        private void challanListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The sales challan list is kept in Program.frmZChallansalesList.
            // mnuSalesGChallanList_Click forwards here, so both menu entries show the same
            // instance.
            Program.frmZChallansalesList = Show_MenuForm("challanListToolStripMenuItem", "ABM_6.Forms.Challan.", Program.frmZChallansalesList);
        }

        private void challanNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.frmZChallansalesNew = Show_MenuForm("challanNewToolStripMenuItem", "ABM_6.Forms.Challan.", Program.frmZChallansalesNew);
        }

        private void changeItemYearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Setting screens use the ABM_6.Setting. prefix. A menu row supplies only the class
            // name, so that class must sit in the namespace its handler passes.
            Show_MenuForm("changeItemYearToolStripMenuItem", "ABM_6.Setting.", null);
        }

        private void changeYear20192020ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The comparison is an exact string match on Program.CurrentYear. The year change runs
            // only when the logged-in year text equals it; any other value only shows the message
            // and closes nothing.
            if (Program.CurrentYear == "2018-2019")
            {
                // Every child is closed, not only the active one. MdiChildren returns a new array,
                // so closing forms inside the loop does not disturb the iteration.
                foreach (Form ChildForm in MdiChildren)
                {
                    ChildForm.Close();
                }
                frmYearChanges1920 fm = new frmYearChanges1920();
                fm.MdiParent = this;
                // Unlike the menu-table screens, this one is built from a fixed class with no
                // cache and no menu row, and it opens at Normal size rather than maximized.
                fm.WindowState = FormWindowState.Normal;
                fm.Show();
            }
            else
            {
                MessageBox.Show(" Please Login In 2018-2019 Year");
            }
        }

        private void changeYear20202021ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These are the same steps as the handler above, with the next year text and its own
            // form class; the tested year and the class go together.
            if (Program.CurrentYear == "2019-2020")
            {
                foreach (Form ChildForm in MdiChildren)
                {
                    ChildForm.Close();
                }
                frmYearChanges2021 fm = new frmYearChanges2021();
                fm.MdiParent = this;
                fm.WindowState = FormWindowState.Normal;
                fm.Show();
            }
            else
            {
                MessageBox.Show(" Please Login In 2019-2020 Year");
            }
        }

        private void checkAccountBalanceToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // CheckBalance is called as a static method and finishes before the message box
            // appears. If it throws, the confirmation is skipped and the exception leaves this
            // handler.
            ABM_6.Forms.Utilites.frmCheckBalance.CheckBalance();
            MessageBox.Show("Account balances checked.");
        }

        private void closeStockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("closeStockToolStripMenuItem", "ABM_6.Forms.Voucher.", null);
        }

        private void colorHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("colorHelpToolStripMenuItem", "ABM_6.Forms.Utilites.", null);
        }

        private void commissionToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            // The key mnuGenerateComm is not this item's name. The screen is kept in
            // Program.frmZGenerateCommReport.
            Program.frmZGenerateCommReport = Show_MenuForm("mnuGenerateComm", "ABM_6.Reports.FinalAccounts.", Program.frmZGenerateCommReport);
        }

        private void complaintListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The key is spelled complainListToolStripMenuItem, so a screen opens only if a menu
            // row carries that exact M_Name.
            Show_MenuForm("complainListToolStripMenuItem", "ABM_6.Forms.Complaint.", null);
        }

        private void customerListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnuMAsterCustomerList_Click(sender, e);
        }

        private void frmCheckListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuCheckList", "ABM_6.Forms.Utilites.", null);
        }

        private void inquiryListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The inquiry, complaint-list and user screens skip the menu table. The class is fixed
            // in code, a new instance is made on every click, and no window state is set, so the
            // form's own size applies.
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
            ABM_6.Forms.InquiryNew.frmInquiryList frm = new ABM_6.Forms.InquiryNew.frmInquiryList();
            frm.MdiParent = this;
            // The title uses the current childFormNumber and then raises it by one. For example,
            // with the counter at 3, this screen is titled Window 3 and the next such screen from
            // any handler Window 4.
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// This handler and inquiryListToolStripMenuItem1_Click build the same class with the same
        /// steps, so changing one without the other makes the two menu entries behave differently.
        /// </summary>
        private void inquiryListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
            ABM_6.Forms.InquiryNew.frmInquiryList frm = new ABM_6.Forms.InquiryNew.frmInquiryList();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// This handler repeats inquiryNewToolStripMenuItem_Click below step for step. Each click
        /// makes a separate new-inquiry screen.
        /// </summary>
        private void inquiryNewToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
            ABM_6.Forms.InquiryNew.frmInquiryNew frm = new ABM_6.Forms.InquiryNew.frmInquiryNew();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        private void inquiryNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
            ABM_6.Forms.InquiryNew.frmInquiryNew frm = new ABM_6.Forms.InquiryNew.frmInquiryNew();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        private void itemLedgerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item ledger is kept in Program.frmZitemLedger, so reopening it from the menu
            // brings back the same instance while it is alive.
            Program.frmZitemLedger = Show_MenuForm("itemLedgerToolStripMenuItem", "ABM_6.Reports.Ledger.", Program.frmZitemLedger);
        }

        private void joToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to mnu_jobwork_new_Click, so this item and the JobWork New entry run the
            // same code.
            mnu_jobwork_new_Click(sender, e);
        }

        private void jobworkListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnu_jobwork_List_Click(sender, e);
        }

        private void labelPrintingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnulabelPrinting", "ABM_6.Forms.Utilites.", null);
        }

        private void listToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
            // Builds the version-update list directly and titles it from the shared counter, like
            // the inquiry screens.
            ABM_6.Forms.Complaint.frmVersionUpdateList frm = new ABM_6.Forms.Complaint.frmVersionUpdateList();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        private void mnuAmisysTesting_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
            // The class opened is fixed in code and is not named by the item's own name. Each
            // click makes a new instance.
            frmPatchHistory1617 frm = new frmPatchHistory1617();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        private void mnuAnnexures_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuAnnexures", "ABM_6.Reports.FinalAccounts.", null);
        }

        private void mnuCommvouchersList_Click(object sender, EventArgs e)
        {
            // The commission voucher list is kept in Program.frmZPaymentCommList, so its state
            // survives between clicks while the form is not disposed.
            Program.frmZPaymentCommList = Show_MenuForm("mnuCommvouchersList", "ABM_6.Forms.Voucher.", Program.frmZPaymentCommList);
        }

        private void mnuCustomerwiseGItems_Click(object sender, EventArgs e)
        {
            mnuCustomerwiseItems_Click(sender, e);
        }

        private void mnuDistanceMaster_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuDistanceMaster", "ABM_6.Forms.Item.", null);
        }

        private void mnuExpOpRefGList_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuExpOpRefGList", "ABM_6.Forms.InvoiceP.", null);
        }

        private void mnuGIncomeVoucherList_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuGIncomeVoucherList", "ABM_6.Forms.GVoucher.", null);
        }

        private void mnuGIncomeVoucherNew_Click(object sender, EventArgs e)
        {
            // Only the new-income-voucher screen is kept. The income voucher list above passes
            // null and is rebuilt on every click.
            Program.frmZGIncomeVoucherNew = Show_MenuForm("mnuGIncomeVoucherNew", "ABM_6.Forms.GVoucher.", Program.frmZGIncomeVoucherNew);
        }

        private void mnuGProcessList_Click(object sender, EventArgs e)
        {
            // Forwards to mnuProcessList_Click, so both process-list entries share one screen
            // path.
            mnuProcessList_Click(sender, e);
        }

        private void mnuGSTAgentCommissionList_Click(object sender, EventArgs e)
        {
            mnuAgentCommList_Click(sender, e);
        }

        private void mnuGSTAgentCommissionNew_Click(object sender, EventArgs e)
        {
            mnuAgentCommNew_Click(sender, e);
        }

        private void mnuGSTP1JobworkList_Click(object sender, EventArgs e)
        {
            jobworkPurchaseListToolStripMenuItem1_Click(sender, e);
        }

        private void mnuHasteList_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
            // GrpNo is set in the object initializer, so it already holds Program.oGlobal.GrpHaste
            // after construction and before Show runs the form's Load. Unlike the menu-table agent
            // screens, this one is never cached.
            ABM_6.Forms.Account.frmAgentList frm = new ABM_6.Forms.Account.frmAgentList { GrpNo = Program.oGlobal.GrpHaste };
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        private void mnuHasteNew_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
            // The new-agent form gets the same GrpNo from Program.oGlobal.GrpHaste before it is
            // shown, as the list above does.
            ABM_6.Forms.Account.frmAgentNew frm = new ABM_6.Forms.Account.frmAgentNew { GrpNo = Program.oGlobal.GrpHaste };
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        private void mnuINvCommReport_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuINvCommReport", "ABM_6.Reports.FinalAccounts.", null);
        }

        private void mnuInvoicePCList_Click(object sender, EventArgs e)
        {
            // Kept in Program.frmZChallanPurchaseList. mnuPurchaseGChallanList_Click forwards
            // here, so both entries share the instance.
            Program.frmZChallanPurchaseList = Show_MenuForm("mnuInvoicePCList", "ABM_6.Forms.Challan.", Program.frmZChallanPurchaseList);
        }

        private void mnuInvoicePCNew_Click(object sender, EventArgs e)
        {
            Program.frmZChallanPurchaseNew = Show_MenuForm("mnuInvoicePCNew", "ABM_6.Forms.Challan.", Program.frmZChallanPurchaseNew);
        }

        private void mnuMAsterCustomerList_Click(object sender, EventArgs e)
        {
            // customerListToolStripMenuItem_Click forwards here, so the hidden Alt+F2 item and the
            // visible list share Program.frmZCustomerList.
            Program.frmZCustomerList = Show_MenuForm("mnuMAsterCustomerList", "ABM_6.Forms.Account.", Program.frmZCustomerList);
        }

        private void mnuMasterAccountList_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuMasterAccountList", "ABM_6.Forms.Account.", null);
        }

        private void mnuMasterAccountNew_Click(object sender, EventArgs e)
        {
            Program.frmZAccontNew = Show_MenuForm("mnuMasterAccountNew", "ABM_6.Forms.Account.", Program.frmZAccontNew);
        }

        private void mnuMasterAgentList_Click(object sender, EventArgs e)
        {
            // Passes null, so the agent list is rebuilt on every click, while the agent New screen
            // next to it is kept in Program.frmZAgentNew.
            Show_MenuForm("mnuMasterAgentList", "ABM_6.Forms.Account.", null);
        }

        private void mnuMasterAgentNew_Click(object sender, EventArgs e)
        {
            Program.frmZAgentNew = Show_MenuForm("mnuMasterAgentNew", "ABM_6.Forms.Account.", Program.frmZAgentNew);
        }

        private void mnuMasterCustomerNew_Click(object sender, EventArgs e)
        {
            Program.frmZCustomerNew = Show_MenuForm("mnuMasterCustomerNew", "ABM_6.Forms.Account.", Program.frmZCustomerNew);
        }

        private void mnuMasterGodownList_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuMasterGodownList", "ABM_6.Forms.Item.", null);
        }

        private void mnuMasterGodownNew_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuMasterGodownNew", "ABM_6.Forms.Item.", null);
        }

        private void mnuMasterGroupList_Click(object sender, EventArgs e)
        {
            Program.frmZGroupList = Show_MenuForm("mnuMasterGroupList", "ABM_6.Forms.Account.", Program.frmZGroupList);
        }

        private void mnuMasterGroupNew_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuMasterGroupNew", "ABM_6.Forms.Account.", null);
        }

        private void mnuMasterItemGroupList_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuMasterItemGroupList", "ABM_6.Forms.Item.", null);
        }

        private void mnuMasterItemGroupNew_Click(object sender, EventArgs e)
        {
            // Forwards to the hidden Ctrl+G item's handler, so the visible ItemGroup New entry and
            // that shortcut run the same code.
            itemGroupNewToolStripMenuItem_Click(sender, e);
        }

        private void mnuMasterItemList_Click(object sender, EventArgs e)
        {
            Program.frmZItemList = Show_MenuForm("mnuMasterItemList", "ABM_6.Forms.Item.", Program.frmZItemList);
        }

        private void mnuMasterItemNew_Click(object sender, EventArgs e)
        {
            Program.frmZItemNew = Show_MenuForm("mnuMasterItemNew", "ABM_6.Forms.Item.", Program.frmZItemNew);
        }

        private void mnuMasterSupplierList_Click(object sender, EventArgs e)
        {
            // Kept in Program.frmZSupplierList. supplierListToolStripMenuItem_Click, the hidden
            // Alt+F3 item, forwards here and shares it.
            Program.frmZSupplierList = Show_MenuForm("mnuMasterSupplierList", "ABM_6.Forms.Account.", Program.frmZSupplierList);
        }

        private void mnuMasterSupplierNew_Click(object sender, EventArgs e)
        {
            Program.frmZSuppLierNew = Show_MenuForm("mnuMasterSupplierNew", "ABM_6.Forms.Account.", Program.frmZSuppLierNew);
        }

        private void mnuOpRefGList_Click(object sender, EventArgs e)
        {
            mnuOpeningRefList_Click(sender, e);
        }

        private void mnuPurchaseGChallanList_Click(object sender, EventArgs e)
        {
            // Forwards to mnuInvoicePCList_Click, so the purchase challan list is reused through
            // Program.frmZChallanPurchaseList.
            mnuInvoicePCList_Click(sender, e);
        }

        private void mnuPurchaseGChallanNew_Click(object sender, EventArgs e)
        {
            mnuInvoicePCNew_Click(sender, e);
        }

        private void mnuPurchaseGChallanReport_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuPurchaseGChallanReport", "ABM_6.Forms.Challan.", null);
        }

        private void mnuPurchaseGOrderList_Click(object sender, EventArgs e)
        {
            mnuPurchaseOrderList_Click(sender, e);
        }

        private void mnuPurchaseGOrderNew_Click(object sender, EventArgs e)
        {
            mnuPurchaseOrderNew_Click(sender, e);
        }

        private void mnuReportsNegativeLedger_Click(object sender, EventArgs e)
        {
            Program.frmZNagativeLedger = Show_MenuForm("mnuReportsNegativeLedger", "ABM_6.Reports.FinalAccounts.", Program.frmZNagativeLedger);
        }

        private void mnuSalesGChallanList_Click(object sender, EventArgs e)
        {
            // Forwards to challanListToolStripMenuItem_Click and so reuses
            // Program.frmZChallansalesList.
            challanListToolStripMenuItem_Click(sender, e);
        }

        private void mnuSalesGChallanNew_Click(object sender, EventArgs e)
        {
            challanNewToolStripMenuItem_Click(sender, e);
        }

        private void mnuSalesGChallanStatusReport_Click(object sender, EventArgs e)
        {
            mnuchallanStatusReport_Click(sender, e);
        }

        private void mnuSalesGCommList_Click(object sender, EventArgs e)
        {
            mnuInvoiceAgentCommList_Click(sender, e);
        }

        private void mnuSalesGOrderItemSummary_Click(object sender, EventArgs e)
        {
            mnuOrderItemSummary_Click(sender, e);
        }

        private void mnuSalesGOrderList_Click(object sender, EventArgs e)
        {
            mnuOrderList_Click(sender, e);
        }

        private void mnuSalesGOrderNew_Click(object sender, EventArgs e)
        {
            mnuOrderNew_Click(sender, e);
        }

        private void mnuSalesGOrderPartyAdvance_Click(object sender, EventArgs e)
        {
            thirdPartyToolStripMenuItem_Click(sender, e);
        }

        private void mnuSalesGOrderStatusReport_Click(object sender, EventArgs e)
        {
            mnuOrderChallanReport_Click(sender, e);
        }

        private void mnuSuppOpRefGList_Click(object sender, EventArgs e)
        {
            mnuSuppOpeningRefList_Click(sender, e);
        }

        private void mnuTransaction_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuTransaction", "ABM_6.Forms.Utilites.", null);
        }

        private void mnuUserList_Click(object sender, EventArgs e)
        {
            userListToolStripMenuItem_Click(sender, e);
        }

        private void mnuUserNew_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
            // The user screen is built directly with a counter title, each click making a new one,
            // and no menu row is consulted.
            ABM_6.Forms.frmUserNew frm = new ABM_6.Forms.frmUserNew();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        private void mnuVoucherCreditNoteNew_Click(object sender, EventArgs e)
        {
            Program.frmZCreditNoteNew = Show_MenuForm("mnuVoucherCreditNoteNew", "ABM_6.Forms.Voucher.", Program.frmZCreditNoteNew);
        }

        private void mnuVoucherExpenseList_Click(object sender, EventArgs e)
        {
            Program.frmZExpenseList = Show_MenuForm("mnuVoucherExpenseList", "ABM_6.Forms.Voucher.", Program.frmZExpenseList);
        }

        private void mnuVoucherExpenseNew_Click(object sender, EventArgs e)
        {
            Program.frmZExpenseNew = Show_MenuForm("mnuVoucherExpenseNew", "ABM_6.Forms.Voucher.", Program.frmZExpenseNew);
        }

        private void mnuVoucherIncomesList_Click(object sender, EventArgs e)
        {
            Program.frmZIncomesList = Show_MenuForm("mnuVoucherIncomesList", "ABM_6.Forms.Voucher.", Program.frmZIncomesList);
        }

        private void mnuVoucherIncomesNew_Click(object sender, EventArgs e)
        {
            Program.frmZIncomesNew = Show_MenuForm("mnuVoucherIncomesNew", "ABM_6.Forms.Voucher.", Program.frmZIncomesNew);
        }

        private void mnuWorkerOpRefGList_Click(object sender, EventArgs e)
        {
            mnuWorkerOpeningRefList_Click(sender, e);
        }

        private void mnuageinganalysis_Click(object sender, EventArgs e)
        {
            // The ageing analysis screen is kept in Program.frmAgeingAnalysis.
            Program.frmAgeingAnalysis = Show_MenuForm("mnuageinganalysis", "ABM_6.Reports.MIS.", Program.frmAgeingAnalysis);
        }

        private void mnucalculator_Click(object sender, EventArgs e)
        {
            // A bare file name is enough here, because Start_Program lets the shell find it on the
            // system path.
            Start_Program("calc.exe");
        }

        private void mnuchallanStatusReport_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnuchallanStatusReport", "ABM_6.Forms.Challan.", null);
        }

        private void mnudifferenceReport_Click(object sender, EventArgs e)
        {
            Program.frmZDifferenceReprot = Show_MenuForm("mnudifferenceReport", "ABM_6.Forms.Process.", Program.frmZDifferenceReprot);
        }

        private void mnugroupsummaryagncy_Click(object sender, EventArgs e)
        {
            Show_MenuForm("mnugroupsummaryagncy", "ABM_6.Reports.FinalAccounts.", null);
        }

        private void mnunotepad_Click(object sender, EventArgs e)
        {
            Start_Program("notepad.exe");
        }

        private void mnustockreport_Click(object sender, EventArgs e)
        {
            Program.frmZStockReport = Show_MenuForm("mnustockreport", "ABM_6.Reports.FinalAccounts.", Program.frmZStockReport);
        }

        private void purchaseReturnEditToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Program.frmZPurchaseReturnList = Show_MenuForm("purchaseReturnEditToolStripMenuItem1", "ABM_6.Forms.InvoiceP.", Program.frmZPurchaseReturnList);
        }

        private void purchaseReturnNewToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Program.frmZPurchaseReturnNew = Show_MenuForm("purchaseReturnNewToolStripMenuItem1", "ABM_6.Forms.InvoiceP.", Program.frmZPurchaseReturnNew);
        }

        private void rEPORTSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The key passed is mnuReprots, spelled as the menu row must carry it. The screen is
            // kept in Program.frmMISReprot.
            Program.frmMISReprot = Show_MenuForm("mnuReprots", "ABM_6.Reports.MIS.", Program.frmMISReprot);
        }

        private void remortSupport2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The path is built from Application.StartupPath, the folder of this program's
            // executable, so the file is looked for there and not on the search path.
            Start_Program(Application.StartupPath + "\\RemortSupport2.exe");
        }

        private void remortSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Start_Program(Application.StartupPath + "\\RemortSupport1.exe");
        }

        private void sDCAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("sDCAToolStripMenuItem", "ABM_6.Forms.Account.", null);
        }

        private void sMSEmailSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("sMSEmailSettingToolStripMenuItem", "ABM_6.Setting.", null);
        }

        private void salesReturnEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.frmZSalesReturnList = Show_MenuForm("salesReturnEditToolStripMenuItem", "ABM_6.Forms.Invoice.", Program.frmZSalesReturnList);
        }

        private void salesReturnNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.frmZSalesReturnNew = Show_MenuForm("salesReturnNewToolStripMenuItem", "ABM_6.Forms.Invoice.", Program.frmZSalesReturnNew);
        }

        private void salesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.frmZStockAnalysis = Show_MenuForm("salesToolStripMenuItem", "ABM_6.Reports.FinalAccounts.", Program.frmZStockAnalysis);
        }

        private void setGridViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("setGridViewToolStripMenuItem", "ABM_6.Forms.Utilites.", null);
        }

        private void solutionListToolStripMenuItem3_Click_1(object sender, EventArgs e)
        {
            solutionListToolStripMenuItem3_Click(sender, e);
        }

        private void stikerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show_MenuForm("stikerToolStripMenuItem", "ABM_6.Forms.Utilites.", null);
        }

        private void stockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.frmZStockSummory = Show_MenuForm("stockToolStripMenuItem", "ABM_6.Reports.FinalAccounts.", Program.frmZStockSummory);
        }

        private void stockVoucherListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stockVoucherListToolStripMenuItem1_Click(sender, e);
        }

        private void stockVoucherNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stockVoucherNewToolStripMenuItem1_Click(sender, e);
        }

        private void supplierListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnuMasterSupplierList_Click(sender, e);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // This toolbar button forwards to the item that starts RemortSupport2.exe, while
            // toolStripButton3 below reaches RemortSupport1.exe.
            remortSupport2ToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            remortSupportToolStripMenuItem_Click(sender, e);
        }

        private void totalSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The prefix ABM_6.Reports.MISAccount. differs from the ABM_6.Reports.MIS. prefix used
            // by the other MIS screens, so this row's class is looked up there.
            Show_MenuForm("totalSummaryToolStripMenuItem", "ABM_6.Reports.MISAccount.", null);
        }

        private void transferItemSrockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Check Item Balance: its steps are not in this build.");
        }

        private void yearChangeAccountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the account year-change screen from the ABM_6.Setting. namespace, uncached and
            // maximized like the other menu-table screens.
            Show_MenuForm("yearChangeAccountToolStripMenuItem", "ABM_6.Setting.", null);
        }
    }
}
