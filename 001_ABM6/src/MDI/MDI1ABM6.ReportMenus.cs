/*
 * Menu click handlers for the main MDI window, which open account, voucher, master and report
 * forms. Most handlers close the active MDI child, then look up a form class name in
 * Program.dtMenu by menu name, build the full type name from a fixed namespace plus that class
 * name, create the form by reflection and cache it in a static Program field so later clicks reuse
 * the same instance. Report handlers also write Program.Reportflag before showing their form, and
 * some of them write the same value. The agent, customer and supplier dialogs open modally, and
 * only when Program.ShortCutFlag is not "T". A closing handler starts an external backup program,
 * and a helper creates backup folders.
 */
using ABM_6.Reports;
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Web.Script.Serialization;
using Weldano;
using MySql.Data.MySqlClient;
using System.Diagnostics;
using ABM_6.Forms.Complaint;
namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {
           #region Agent

        /// <summary>
        /// Opens a new agent form modally. Unlike the customer and supplier dialogs it is never
        /// cached, so every click builds a fresh frmAgentNew.
        /// </summary>
        private void agentDialogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing opens when ShortCutFlag holds exactly "T". Any other value, including null,
            // passes this check.
            if (Program.ShortCutFlag != "T")
            {
                int number = 0;
                // Counts the open MDI children. The count picks the branch, but both branches
                // create, title and show the form the same way.
                foreach (Form i in this.MdiChildren)
                {
                    number++;
                }
                if (number == 0)
                {
                    ABM_6.Forms.Account.frmAgentNew ObjForm = new ABM_6.Forms.Account.frmAgentNew();
                    // Post-increment puts the current counter in the title and then advances it.
                    // With childFormNumber at 3, the title is "Window 3" and the field becomes 4.
                    ObjForm.Text = "Window " + childFormNumber++;
                    // Assigned before ShowDialog, because that call blocks until the form closes.
                    // A value set after it would arrive only once the dialog is gone.
                    ObjForm.AllowDilogFlag = "T";
                    // No MdiParent is set, because a form shown modally with ShowDialog cannot be
                    // an MDI child.
                    ObjForm.ShowDialog();

                }
                else
                {

                    ABM_6.Forms.Account.frmAgentNew ObjForm = new ABM_6.Forms.Account.frmAgentNew();
                    ObjForm.Text = "Window " + childFormNumber++;
                    ObjForm.AllowDilogFlag = "T";
                    ObjForm.ShowDialog();

                }
            }
        }



        #endregion

        #region Customer
        /// <summary>
        /// Opens the customer form modally. The form is created once from the menu table and stored
        /// in Program.frmZCustomerNew, and later clicks show that instance again.
        /// </summary>
        private void mnuCustomerDialog_Click(object sender, EventArgs e)
        {
            if (Program.ShortCutFlag != "T")
            {
                int number = 0;

                foreach (Form i in this.MdiChildren)
                {
                    number++;
                }
                // A new instance is built when nothing is cached yet or the cached form's Name is
                // empty. Otherwise the stored object is shown again.
                if (Program.frmZCustomerNew == null || Program.frmZCustomerNew.Name == "")
                {
                    // DataTable.Select filters Program.dtMenu with the expression M_Name =
                    // 'mnuMasterCustomerNew'. At least one row must match, because selectrow[0]
                    // throws IndexOutOfRangeException on an empty result.
                    DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuMasterCustomerNew'");
                    string formtHead = selectrow[0]["M_Form"].ToString();
                    // Type.GetType with a namespace-qualified name and no assembly name finds
                    // types only in the executing assembly and the core library. If M_Form held
                    // frmCustomerNew, the lookup is ABM_6.Forms.Account.frmCustomerNew. An unknown
                    // name returns null, and CreateInstance then throws.
                    Type frmType = Type.GetType("ABM_6.Forms.Account." + formtHead);
                    // Activator.CreateInstance calls the public parameterless constructor. The
                    // cast requires the resolved type to derive from Form.
                    Form obj = (Form)Activator.CreateInstance(frmType);
                    Program.frmZCustomerNew = obj;
                    // Maximized is set before ShowDialog so the dialog opens at full size. The
                    // call then blocks until the user closes it.
                    Program.frmZCustomerNew.WindowState = FormWindowState.Maximized;
                    Program.frmZCustomerNew.ShowDialog();
                }
                else
                {
                    Program.frmZCustomerNew.WindowState = FormWindowState.Maximized;
                    Program.frmZCustomerNew.ShowDialog();
                }
            }
        }



        #endregion

        #region SUPPLIER
        /// <summary>
        /// Follows the same flow as the customer dialog, using the menu name mnuMasterSupplierNew
        /// and caching in Program.frmZSuppLierNew. The class is again resolved under
        /// ABM_6.Forms.Account.
        /// </summary>
        private void mnuSupplierDialog_Click(object sender, EventArgs e)
        {
            if (Program.ShortCutFlag != "T")
            {
                int number = 0;
                foreach (Form i in this.MdiChildren)
                {
                    number++;
                }
                // Reuses the stored form unless it is null or its Name is empty.
                if (Program.frmZSuppLierNew == null || Program.frmZSuppLierNew.Name == "")
                {
                    DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuMasterSupplierNew'");
                    string formtHead = selectrow[0]["M_Form"].ToString();
                    Type frmType = Type.GetType("ABM_6.Forms.Account." + formtHead);
                    Form obj = (Form)Activator.CreateInstance(frmType);
                    Program.frmZSuppLierNew = obj;
                    Program.frmZSuppLierNew.WindowState = FormWindowState.Maximized;
                    Program.frmZSuppLierNew.ShowDialog();
                }
                else
                {
                    Program.frmZSuppLierNew.WindowState = FormWindowState.Maximized;
                    Program.frmZSuppLierNew.ShowDialog();
                }
            }
        }


        #endregion

        #region Letter Head Setting

        /// <summary>
        /// Replaces the active MDI child with a letterhead setting form. The form is created
        /// directly rather than through the menu table, and it is not cached.
        /// </summary>
        private void letterHeadSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Form.ActiveForm is the application's currently active top-level form, so this closes
            // whichever child is active in it before the new child opens.
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            Setting.frmLetterheadSetting obj = new Setting.frmLetterheadSetting();
            // Setting MdiParent before Show makes the form open inside this window's client area
            // rather than as a separate top-level window. This requires this window to be an MDI
            // container.
            obj.MdiParent = this;
            obj.Text = "Window " + childFormNumber++;
            obj.Show();

        }


        #endregion

        #region CompanyBackup


        /// <summary>
        /// Opens the backup form as an MDI child after closing the active child. This form gets no
        /// "Window n" title, so the counter stays unchanged.
        /// </summary>
        private void mnuCompanyBackup_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            frmbackup obj = new frmbackup();
            obj.MdiParent = this;
            obj.Show();
        }


        #endregion

        #region MDI Key Down

        private void mdi1ABM6_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.NumLock)
            {
            }
        }


        #endregion

        #region Forms Close event
        /// <summary>
        /// Runs each time this window starts closing and launches ABM_AutoBackUp.exe from the
        /// application's startup folder. e.Cancel is never set here, so closing goes on while the
        /// started process runs on its own.
        /// </summary>
        private void mdi1ABM6_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.StartupPath has no trailing separator, hence the explicit backslash. If
            // the file is absent, Process.Start throws Win32Exception, and this handler does not
            // catch it.
            Process.Start(Application.StartupPath + "\\ABM_AutoBackUp.exe");
        }
        #endregion

        #region XMl

        /// <summary>
        /// Makes sure BackPath exists and reports the outcome as an int: 1 when the folder already
        /// existed or was created, and 0 when any exception occurred.
        /// </summary>
        public int createDirectory(string BackPath)
        {
            try
            {
                // Directory.CreateDirectory also creates missing parent folders, so for
                // Backup\Daily with neither present, both are made. The Exists check only skips
                // work, since CreateDirectory does not fail on an existing folder.
                if (!Directory.Exists(BackPath))
                {
                    Directory.CreateDirectory(BackPath);
                }
                return 1;
            }
            catch (Exception)
            {
                // Every exception maps to 0, for example a null or empty path, invalid characters
                // or denied access, so callers cannot tell these causes apart.
                return 0;
            }
        }

        #endregion

        # region TDS Jobwork
        /// <summary>
        /// Opens the job work voucher entry form as a maximized MDI child. It is created on first
        /// use from the menu row mnuVoucherJobWorkNew under ABM_6.Forms.Voucher and cached in
        /// Program.frmZTDSNew.
        /// </summary>
        private void mnuVoucherjobworkNew_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZTDSNew == null || Program.frmZTDSNew.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuVoucherJobWorkNew'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Forms.Voucher." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZTDSNew = obj;

                // MdiParent is assigned on both paths, so a reused instance is parented to this
                // window again before it is shown.
                Program.frmZTDSNew.MdiParent = this;
                Program.frmZTDSNew.WindowState = FormWindowState.Maximized;
                Program.frmZTDSNew.Show();
            }
            else
            {
                // On the reuse path no new object is made. The cached form is parented, maximized
                // and shown again.
                Program.frmZTDSNew.MdiParent = this;
                Program.frmZTDSNew.WindowState = FormWindowState.Maximized;
                Program.frmZTDSNew.Show();
            }
        }

        /// <summary>
        /// Job work voucher list, using the same create-once-and-reuse flow. It is keyed on
        /// mnuVoucherJobWorkList and cached in Program.frmZTDSList.
        /// </summary>
        private void mnuVoucherjobworkList_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZTDSList == null || Program.frmZTDSList.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuVoucherJobWorkList'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Forms.Voucher." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZTDSList = obj;

                Program.frmZTDSList.MdiParent = this;
                Program.frmZTDSList.WindowState = FormWindowState.Maximized;
                Program.frmZTDSList.Show();
            }
            else
            {
                Program.frmZTDSList.MdiParent = this;
                Program.frmZTDSList.WindowState = FormWindowState.Maximized;
                Program.frmZTDSList.Show();
            }
        }

        #endregion

        #region Agency Receipt New

        /// <summary>
        /// Agency receipt entry is created fresh on every click, after the active child is closed,
        /// and is not cached.
        /// </summary>
        private void receiptAgencyNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Forms.Voucher.frmReceiptAgencyNew obj = new Forms.Voucher.frmReceiptAgencyNew();
            obj.MdiParent = this;
            obj.Text = "Window " + childFormNumber++;
            obj.Show();
        }

        #endregion

        #region Agency list New

        /// <summary>
        /// Unlike the neighbouring handlers, this one leaves the active MDI child open, so the
        /// agency receipt list appears alongside it. A fresh instance is made every time.
        /// </summary>
        private void receiptAgencyListToolStripMenuItem_Click(object sender, EventArgs e)
        {

            ABM_6.Forms.Voucher.frmReceiptAgencyList obj = new Forms.Voucher.frmReceiptAgencyList();
            obj.MdiParent = this;
            obj.Text = "Window " + childFormNumber++;
            obj.Show();
        }

        #endregion

        #region Reports


        #region Final Accounts

        #region Trial Blance

        /// <summary>
        /// Trial balance report: closes the active child, then shows the form named by the menu row
        /// mnuReportsFinalAccountingTrialBalance. The form is resolved under
        /// ABM_6.Reports.FinalAccounts and cached in Program.frmZTrialBalance.
        /// </summary>
        private void mnuReportsFinalAccountingTrialBalance_Click(object sender, EventArgs e)
        {

            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZTrialBalance == null || Program.frmZTrialBalance.Name == "")
            {
                // The name in the filter must match an M_Name value exactly. On the first click,
                // this string is the only link between the menu item and its form class.
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuReportsFinalAccountingTrialBalance'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.FinalAccounts." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZTrialBalance = obj;

                Program.frmZTrialBalance.MdiParent = this;
                Program.frmZTrialBalance.WindowState = FormWindowState.Maximized;
                Program.frmZTrialBalance.Show();
            }
            else
            {
                Program.frmZTrialBalance.MdiParent = this;
                Program.frmZTrialBalance.WindowState = FormWindowState.Maximized;
                Program.frmZTrialBalance.Show();
            }

        }


        #endregion

        #region Group Summary

        /// <summary>
        /// Group summary report, resolved under ABM_6.Reports.FinalAccounts from the row
        /// mnuReportsGroupSummary. It is kept in Program.frmZGroupSummary for reuse.
        /// </summary>
        private void mnuReportsGroupSummary_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZGroupSummary == null || Program.frmZGroupSummary.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuReportsGroupSummary'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.FinalAccounts." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZGroupSummary = obj;

                Program.frmZGroupSummary.MdiParent = this;
                Program.frmZGroupSummary.WindowState = FormWindowState.Maximized;

                Program.frmZGroupSummary.Show();
            }
            else
            {
                Program.frmZGroupSummary.MdiParent = this;
                Program.frmZGroupSummary.WindowState = FormWindowState.Maximized;

                Program.frmZGroupSummary.Show();
            }


        }


        #endregion

        #endregion

        #region Register



        /// <summary>
        /// Sales register: sets the shared report flag, then shows the cached or newly built
        /// register form. The form is resolved under ABM_6.Reports.Register.
        /// </summary>
        private void mnuReportsRegisterSalesregister_Click(object sender, EventArgs e)
        {

            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            // Program.Reportflag is written before the form is created or shown. It is written on
            // every click, even when the cached instance is reused, so it is the one value here
            // that each call sets again.
            Program.Reportflag = "Sales Register";
            if (Program.frmZSalesRegister == null || Program.frmZSalesRegister.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuReportsRegisterSalesregister'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.Register." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZSalesRegister = obj;

                Program.frmZSalesRegister.MdiParent = this;
                Program.frmZSalesRegister.WindowState = FormWindowState.Maximized;
                Program.frmZSalesRegister.Show();
            }
            else
            {
                Program.frmZSalesRegister.MdiParent = this;
                Program.frmZSalesRegister.WindowState = FormWindowState.Maximized;
                Program.frmZSalesRegister.Show();
            }


        }

        /// <summary>
        /// Purchase register, using the same flow as the sales register. The flag is "Purchase
        /// Register" and the cache field is Program.frmZPurchaseRegister.
        /// </summary>
        private void mnuReportsRegisterPurchaseregister_Click(object sender, EventArgs e)
        {

            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            Program.Reportflag = ("Purchase Register");
            if (Program.frmZPurchaseRegister == null || Program.frmZPurchaseRegister.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuReportsRegisterPurchaseregister'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.Register." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZPurchaseRegister = obj;

                Program.frmZPurchaseRegister.MdiParent = this;
                Program.frmZPurchaseRegister.WindowState = FormWindowState.Maximized;

                Program.frmZPurchaseRegister.Show();
            }
            else
            {
                Program.frmZPurchaseRegister.MdiParent = this;
                Program.frmZPurchaseRegister.WindowState = FormWindowState.Maximized;

                Program.frmZPurchaseRegister.Show();
            }


        }

        /// <summary>
        /// Cash book register. The cash monthly handler writes the same "Cash Book" text, so both
        /// entry points leave Reportflag with an identical value.
        /// </summary>
        private void mnuReportsRegisterCashbook_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            Program.Reportflag = "Cash Book";
            if (Program.frmZCashRegister == null || Program.frmZCashRegister.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuReportsRegisterCashbook'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.Register." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZCashRegister = obj;

                Program.frmZCashRegister.MdiParent = this;
                Program.frmZCashRegister.WindowState = FormWindowState.Maximized;
                Program.frmZCashRegister.Show();
            }
            else
            {
                Program.frmZCashRegister.MdiParent = this;
                Program.frmZCashRegister.WindowState = FormWindowState.Maximized;

                Program.frmZCashRegister.Show();

            }


        }

        /// <summary>
        /// Bank book register. The value "Bank Book" is shared the same way with the bank monthly
        /// handler.
        /// </summary>
        private void mnuReportsRegisterBankbook_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            Program.Reportflag = "Bank Book";
            if (Program.frmZBankRegister == null || Program.frmZBankRegister.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuReportsRegisterBankbook'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.Register." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZBankRegister = obj;

                Program.frmZBankRegister.MdiParent = this;
                Program.frmZBankRegister.WindowState = FormWindowState.Maximized;

                Program.frmZBankRegister.Show();
            }
            else
            {
                Program.frmZBankRegister.MdiParent = this;
                Program.frmZBankRegister.WindowState = FormWindowState.Maximized;

                Program.frmZBankRegister.Show();
            }
        }

        #endregion

        #endregion

        #region Exacuate Query

        /// <summary>
        /// Opens a fresh query form as an MDI child each time, titled with the next window number.
        /// </summary>
        private void executeQueryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            ExecuteQuery obj = new ExecuteQuery();
            obj.MdiParent = this;
            obj.Text = "Window " + childFormNumber++;
            obj.Show();

        }

        #endregion

        #region Item WISE Report

        #region Customer Wise items

        /// <summary>
        /// Customer-wise items report, resolved under ABM_6.Reports.FinalAccounts. The row is keyed
        /// by the control name customerWiseToolStripMenuItem rather than an mnu-prefixed name.
        /// </summary>
        private void customerWiseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZCustomerWiseitems == null || Program.frmZCustomerWiseitems.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'customerWiseToolStripMenuItem'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.FinalAccounts." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZCustomerWiseitems = obj;

                Program.frmZCustomerWiseitems.MdiParent = this;
                Program.frmZCustomerWiseitems.WindowState = FormWindowState.Maximized;
                Program.frmZCustomerWiseitems.Show();
            }
            else
            {
                Program.frmZCustomerWiseitems.MdiParent = this;
                Program.frmZCustomerWiseitems.WindowState = FormWindowState.Maximized;

                Program.frmZCustomerWiseitems.Show();
            }


        }

        #endregion

        #endregion

        #region Monthly Reports

        #region Ledger Monthly

        /// <summary>
        /// Monthly ledger report, resolved under ABM_6.Reports.Ledger. No Reportflag is written, so
        /// whatever value an earlier handler left stays in place.
        /// </summary>
        private void ledgerMonthyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZLedgerMonthly == null || Program.frmZLedgerMonthly.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'ledgerMonthyToolStripMenuItem'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.Ledger." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZLedgerMonthly = obj;

                Program.frmZLedgerMonthly.MdiParent = this;
                Program.frmZLedgerMonthly.WindowState = FormWindowState.Maximized;
                Program.frmZLedgerMonthly.Show();
            }
            else
            {
                Program.frmZLedgerMonthly.MdiParent = this;
                Program.frmZLedgerMonthly.WindowState = FormWindowState.Maximized;

                Program.frmZLedgerMonthly.Show();
            }


        }
        #endregion

        #region Sales Monthly

        /// <summary>
        /// Monthly sales report, resolved under ABM_6.Reports.Ledger and cached in
        /// Program.frmZSalesMonthly.
        /// </summary>
        private void salesMonthlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            // The flag here is "Sales", not "Sales Register", so the monthly and register views of
            // sales store different values.
            Program.Reportflag = "Sales";
            if (Program.frmZSalesMonthly == null || Program.frmZSalesMonthly.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'salesMonthlyToolStripMenuItem'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.Ledger." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZSalesMonthly = obj;

                Program.frmZSalesMonthly.MdiParent = this;
                Program.frmZSalesMonthly.WindowState = FormWindowState.Maximized;
                Program.frmZSalesMonthly.Show();
            }
            else
            {
                Program.frmZSalesMonthly.MdiParent = this;
                Program.frmZSalesMonthly.WindowState = FormWindowState.Maximized;

                Program.frmZSalesMonthly.Show();
            }


        }

        #endregion

        #region Purchase Monthly

        /// <summary>
        /// Monthly purchase report, cached in Program.frmZPurchaseMonthly.
        /// </summary>
        private void purchaseMonthlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            // The value is stored exactly as written, lowercase "purchase", unlike the "Purchase
            // Register" text set by the register handler.
            Program.Reportflag = "purchase";
            if (Program.frmZPurchaseMonthly == null || Program.frmZPurchaseMonthly.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'purchaseMonthlyToolStripMenuItem'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.Ledger." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZPurchaseMonthly = obj;

                Program.frmZPurchaseMonthly.MdiParent = this;
                Program.frmZPurchaseMonthly.WindowState = FormWindowState.Maximized;
                Program.frmZPurchaseMonthly.Show();
            }
            else
            {
                Program.frmZPurchaseMonthly.MdiParent = this;
                Program.frmZPurchaseMonthly.WindowState = FormWindowState.Maximized;

                Program.frmZPurchaseMonthly.Show();
            }


        }

        #endregion

        #region Cash Monthly

        /// <summary>
        /// Monthly cash report. The row name is spelled cashMountlyToolStripMenuItem, and it must
        /// match the M_Name in dtMenu character for character for the first lookup to find a row.
        /// </summary>
        private void cashMountlyToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            Program.Reportflag = "Cash Book";
            if (Program.frmZCashMonthly == null || Program.frmZCashMonthly.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'cashMountlyToolStripMenuItem'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.Ledger." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZCashMonthly = obj;

                Program.frmZCashMonthly.MdiParent = this;
                Program.frmZCashMonthly.WindowState = FormWindowState.Maximized;
                Program.frmZCashMonthly.Show();
            }
            else
            {
                Program.frmZCashMonthly.MdiParent = this;
                Program.frmZCashMonthly.WindowState = FormWindowState.Maximized;

                Program.frmZCashMonthly.Show();
            }

        }

        #endregion

        #region Bank Monthly

        /// <summary>
        /// Monthly bank report, which writes "Bank Book" and caches its form in
        /// Program.frmZBankMonthly.
        /// </summary>
        private void bankMonthlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            Program.Reportflag = "Bank Book";
            if (Program.frmZBankMonthly == null || Program.frmZBankMonthly.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'bankMonthlyToolStripMenuItem'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.Ledger." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZBankMonthly = obj;

                Program.frmZBankMonthly.MdiParent = this;
                Program.frmZBankMonthly.WindowState = FormWindowState.Maximized;
                Program.frmZBankMonthly.Show();
            }
            else
            {
                Program.frmZBankMonthly.MdiParent = this;
                Program.frmZBankMonthly.WindowState = FormWindowState.Maximized;

                Program.frmZBankMonthly.Show();
            }
        }


        #endregion

        #endregion

        #region Final Accounts

        # region Trading Account

        /// <summary>
        /// Trading account report, resolved under ABM_6.Reports.FinalAccounts from the row
        /// mnuReportsFinalAccountingTradingAccount.
        /// </summary>
        private void mnuReportsFinalAccountingTradingAccount_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZTradingAccount == null || Program.frmZTradingAccount.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuReportsFinalAccountingTradingAccount'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.FinalAccounts." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZTradingAccount = obj;

                Program.frmZTradingAccount.MdiParent = this;
                Program.frmZTradingAccount.WindowState = FormWindowState.Maximized;
                Program.frmZTradingAccount.Show();
            }
            else
            {
                Program.frmZTradingAccount.MdiParent = this;
                Program.frmZTradingAccount.WindowState = FormWindowState.Maximized;

                Program.frmZTradingAccount.Show();
            }


        }


        #endregion

        #region Balance Sheet

        /// <summary>
        /// Balance sheet report, using the same create-once-and-reuse flow with cache field
        /// Program.frmZBalanceSheet.
        /// </summary>
        private void mnuReportsFinalAccountingBalancesheet_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZBalanceSheet == null || Program.frmZBalanceSheet.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuReportsFinalAccountingBalancesheet'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.FinalAccounts." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZBalanceSheet = obj;

                Program.frmZBalanceSheet.MdiParent = this;
                Program.frmZBalanceSheet.WindowState = FormWindowState.Maximized;
                Program.frmZBalanceSheet.Show();
            }
            else
            {
                Program.frmZBalanceSheet.MdiParent = this;
                Program.frmZBalanceSheet.WindowState = FormWindowState.Maximized;

                Program.frmZBalanceSheet.Show();
            }


        }


        #endregion

        #region Profite and loss

        /// <summary>
        /// Profit and loss report, resolved under ABM_6.Reports.FinalAccounts and cached in
        /// Program.frmZProfitLoss.
        /// </summary>
        private void mnuReportsFinalAccountingProfitandloss_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZProfitLoss == null || Program.frmZProfitLoss.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuReportsFinalAccountingProfitandloss'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Reports.FinalAccounts." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZProfitLoss = obj;

                Program.frmZProfitLoss.MdiParent = this;
                Program.frmZProfitLoss.WindowState = FormWindowState.Maximized;
                Program.frmZProfitLoss.Show();
            }
            else
            {
                Program.frmZProfitLoss.MdiParent = this;
                Program.frmZProfitLoss.WindowState = FormWindowState.Maximized;

                Program.frmZProfitLoss.Show();
            }
        }

        #endregion

        #endregion

        #region KeyWord

        /// <summary>
        /// Keyword master form, resolved under ABM_6.Forms.Item from the row mnuMasterKeyWord and
        /// reused through Program.frmZKeywordNew.
        /// </summary>
        private void mnuMasterKeyWord_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZKeywordNew == null || Program.frmZKeywordNew.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'mnuMasterKeyWord'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Forms.Item." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZKeywordNew = obj;

                Program.frmZKeywordNew.MdiParent = this;
                Program.frmZKeywordNew.WindowState = FormWindowState.Maximized;
                Program.frmZKeywordNew.Show();
            }
            else
            {
                Program.frmZKeywordNew.MdiParent = this;
                Program.frmZKeywordNew.WindowState = FormWindowState.Maximized;

                Program.frmZKeywordNew.Show();
            }

        }

        #endregion


        #region Complaint

        /// <summary>
        /// Complaint entry: closes every open MDI child, not just the active one. It then shows the
        /// cached or newly created complaint form, resolved under ABM_6.Forms.Complaint.
        /// </summary>
        private void complaintNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MdiChildren returns a new array on each read, so closing forms inside the loop does
            // not disturb the enumeration.
            foreach (Form i in this.MdiChildren)
            {
                i.Close();
            }
            if (Program.frmZComplaintNew == null || Program.frmZComplaintNew.Name == "")
            {
                DataRow[] selectrow = Program.dtMenu.Select("M_Name = 'complaintNewToolStripMenuItem'");
                string formtHead = selectrow[0]["M_Form"].ToString();
                Type frmType = Type.GetType("ABM_6.Forms.Complaint." + formtHead);
                Form obj = (Form)Activator.CreateInstance(frmType);
                Program.frmZComplaintNew = obj;

                Program.frmZComplaintNew.MdiParent = this;
                Program.frmZComplaintNew.WindowState = FormWindowState.Maximized;
                Program.frmZComplaintNew.Show();
            }
            else
            {
                Program.frmZComplaintNew.MdiParent = this;
                Program.frmZComplaintNew.WindowState = FormWindowState.Maximized;

                Program.frmZComplaintNew.Show();
            }
        }

        #endregion
    }
}
