/*
 * Handles menu clicks on the MDI main window by opening the matching child screen for vouchers,
 * rate lists, the ledger report, orders, companies, products, invoices, bank slips, items and
 * purchases. Most handlers first close either the active MDI child or every child. They then read
 * the class name from the M_Form column of the Program.dtMenu row whose M_Name matches the menu,
 * prefix a namespace, and create the form by reflection. The form is stored in a static Program
 * field and shown maximized inside this window, and a stored form with a non-empty Name is reused
 * instead of rebuilt. A few handlers construct a fixed form class directly, and some also check
 * Program.DBName, Program.CurrentYear or Program.oGlobal.HideAllForm.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using Weldano;

namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {
        /// <summary>
        /// Opens the credit note list. The Program.frmZCreditNoteList field holds the screen
        /// between clicks: when it is null or its Name is empty, a new instance is built from the
        /// menu table; otherwise the stored instance is attached to this window again, maximized
        /// and shown.
        /// </summary>
        private void mnuVoucherCreditNoteList_Click(object sender, EventArgs e)
        {
            // Form.ActiveForm is the application's active top-level form, so only its focused MDI
            // child is closed here; any other open children stay open behind the new screen.
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZCreditNoteList == null || Program.frmZCreditNoteList.Name == "")
            {
                // DataTable.Select takes a filter expression with the menu name as a quoted
                // literal, so the table needs a row whose M_Name equals it; when several rows
                // match, r[0] takes the first.
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherCreditNoteList'");
                // M_Form holds only the class name, without the namespace.
                string strfrmName = r[0]["M_Form"].ToString();
                // The namespace is prepended here, so an M_Form value X resolves to
                // ABM_6.Forms.Voucher.X. With no assembly qualifier, Type.GetType searches the
                // calling assembly and the core library.
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                // Activator.CreateInstance calls the class's public parameterless constructor, and
                // the cast needs the class to derive from Form.
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZCreditNoteList = (Form)f;
                // MdiParent is set before Show, so the form opens inside this window and not as a
                // separate top-level window.
                Program.frmZCreditNoteList.MdiParent = this;
                Program.frmZCreditNoteList.WindowState = FormWindowState.Maximized;
                Program.frmZCreditNoteList.Show();
            }
            else
            {
                // On the reuse path the stored instance keeps whatever data it already holds,
                // because only its parent, window state and visibility are set again.
                Program.frmZCreditNoteList.MdiParent = this;
                Program.frmZCreditNoteList.WindowState = FormWindowState.Maximized;
                Program.frmZCreditNoteList.Show();
            }
        }
        /// <summary>
        /// Debit note entry follows the same lookup-and-cache sequence, keyed on
        /// mnuVoucherDebitNoteNew and stored in Program.frmZDebditNoteNew. The field name must be
        /// spelled as it is declared in Program.
        /// </summary>
        private void mnuVoucherDebitNoteNew_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            // The same null-or-empty-Name test as the credit note list decides between building a
            // fresh screen and showing the cached one.
            if (Program.frmZDebditNoteNew == null || Program.frmZDebditNoteNew.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherDebitNoteNew'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZDebditNoteNew = (Form)f;
                Program.frmZDebditNoteNew.MdiParent = this;
                Program.frmZDebditNoteNew.WindowState = FormWindowState.Maximized;
                Program.frmZDebditNoteNew.Show();
            }
            else
            {
                Program.frmZDebditNoteNew.MdiParent = this;
                Program.frmZDebditNoteNew.WindowState = FormWindowState.Maximized;
                Program.frmZDebditNoteNew.Show();
            }
        }
        /// <summary>
        /// The debit note list has its own cache field, separate from the debit note entry screen,
        /// so both can exist as distinct instances. Its M_Form value must name a class in
        /// ABM_6.Forms.Voucher.
        /// </summary>
        private void mnuVoucherDebitNoteList_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZDebditNoteList == null || Program.frmZDebditNoteList.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherDebitNoteList'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZDebditNoteList = (Form)f;
                Program.frmZDebditNoteList.MdiParent = this;
                Program.frmZDebditNoteList.WindowState = FormWindowState.Maximized;
                Program.frmZDebditNoteList.Show();
            }
            else
            {
                Program.frmZDebditNoteList.MdiParent = this;
                Program.frmZDebditNoteList.WindowState = FormWindowState.Maximized;
                Program.frmZDebditNoteList.Show();
            }
        }
        /// <summary>
        /// Journal entry screen: closes the active child, then builds the screen from the
        /// mnuVoucherJournalNew row or reuses Program.frmZJournalNew.
        /// </summary>
        private void mnuVoucherJournalNew_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZJournalNew == null || Program.frmZJournalNew.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherJournalNew'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZJournalNew = (Form)f;
                Program.frmZJournalNew.MdiParent = this;
                Program.frmZJournalNew.WindowState = FormWindowState.Maximized;
                Program.frmZJournalNew.Show();
            }
            else
            {
                Program.frmZJournalNew.MdiParent = this;
                Program.frmZJournalNew.WindowState = FormWindowState.Maximized;
                Program.frmZJournalNew.Show();
            }
        }
        /// <summary>
        /// The journal list is keyed on mnuVoucherJournalList and cached in
        /// Program.frmZJournalList, independent of the journal entry screen.
        /// </summary>
        private void mnuVoucherJournalList_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZJournalList == null || Program.frmZJournalList.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherJournalList'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZJournalList = (Form)f;
                Program.frmZJournalList.MdiParent = this;
                Program.frmZJournalList.WindowState = FormWindowState.Maximized;
                Program.frmZJournalList.Show();
            }
            else
            {
                Program.frmZJournalList.MdiParent = this;
                Program.frmZJournalList.WindowState = FormWindowState.Maximized;
                Program.frmZJournalList.Show();
            }
        }
        /// <summary>
        /// Receipt entry screen: the class comes from the mnuVoucherReceiptNew row under the
        /// Voucher namespace, and the instance is kept in Program.frmZReceiptNew for later clicks.
        /// </summary>
        private void mnuVoucherReceiptNew_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZReceiptNew == null || Program.frmZReceiptNew.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherReceiptNew'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZReceiptNew = (Form)f;
                Program.frmZReceiptNew.MdiParent = this;
                Program.frmZReceiptNew.WindowState = FormWindowState.Maximized;
                Program.frmZReceiptNew.Show();
            }
            else
            {
                Program.frmZReceiptNew.MdiParent = this;
                Program.frmZReceiptNew.WindowState = FormWindowState.Maximized;
                Program.frmZReceiptNew.Show();
            }
        }
        /// <summary>
        /// The receipt list closes only the focused child and reuses Program.frmZReceiptList when
        /// it is set and has a non-empty Name.
        /// </summary>
        private void mnuVoucherReceiptList_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZReceiptList == null || Program.frmZReceiptList.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherReceiptList'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZReceiptList = (Form)f;
                Program.frmZReceiptList.MdiParent = this;
                Program.frmZReceiptList.WindowState = FormWindowState.Maximized;
                Program.frmZReceiptList.Show();
            }
            else
            {
                Program.frmZReceiptList.MdiParent = this;
                Program.frmZReceiptList.WindowState = FormWindowState.Maximized;
                Program.frmZReceiptList.Show();
            }
        }
        /// <summary>
        /// Payment entry screen: same sequence, keyed on mnuVoucherPaymentNew with
        /// Program.frmZPaymentNew as its cache.
        /// </summary>
        private void mnuVoucherPaymentNew_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZPaymentNew == null || Program.frmZPaymentNew.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherPaymentNew'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZPaymentNew = (Form)f;
                Program.frmZPaymentNew.MdiParent = this;
                Program.frmZPaymentNew.WindowState = FormWindowState.Maximized;
                Program.frmZPaymentNew.Show();
            }
            else
            {
                Program.frmZPaymentNew.MdiParent = this;
                Program.frmZPaymentNew.WindowState = FormWindowState.Maximized;
                Program.frmZPaymentNew.Show();
            }
        }
        /// <summary>
        /// The payment list is looked up under mnuVoucherPaymentList and held in
        /// Program.frmZPaymentList.
        /// </summary>
        private void mnuVoucherPaymentList_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZPaymentList == null || Program.frmZPaymentList.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherPaymentList'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZPaymentList = (Form)f;
                Program.frmZPaymentList.MdiParent = this;
                Program.frmZPaymentList.WindowState = FormWindowState.Maximized;
                Program.frmZPaymentList.Show();
            }
            else
            {
                Program.frmZPaymentList.MdiParent = this;
                Program.frmZPaymentList.WindowState = FormWindowState.Maximized;
                Program.frmZPaymentList.Show();
            }
        }
        /// <summary>
        /// Contra entry screen: built from the mnuVoucherContraNew row when Program.frmZContraNew
        /// is null or has an empty Name, otherwise shown again.
        /// </summary>
        private void mnuVoucherContraNew_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZContraNew == null || Program.frmZContraNew.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherContraNew'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZContraNew = (Form)f;
                Program.frmZContraNew.MdiParent = this;
                Program.frmZContraNew.WindowState = FormWindowState.Maximized;
                Program.frmZContraNew.Show();
            }
            else
            {
                Program.frmZContraNew.MdiParent = this;
                Program.frmZContraNew.WindowState = FormWindowState.Maximized;
                Program.frmZContraNew.Show();
            }
        }
        /// <summary>
        /// The contra list is the last voucher handler here that uses the ABM_6.Forms.Voucher
        /// prefix. Its instance is kept in Program.frmZContraList.
        /// </summary>
        private void mnuVoucherContraList_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZContraList == null || Program.frmZContraList.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuVoucherContraList'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZContraList = (Form)f;
                Program.frmZContraList.MdiParent = this;
                Program.frmZContraList.WindowState = FormWindowState.Maximized;
                Program.frmZContraList.Show();
            }
            else
            {
                Program.frmZContraList.MdiParent = this;
                Program.frmZContraList.WindowState = FormWindowState.Maximized;
                Program.frmZContraList.Show();
            }
        }
        private void mnuReportsMasterItem_Click(object sender, EventArgs e)
        {

        }

        #region Rate List
        /// <summary>
        /// Opens the rate list entry screen, closing only the focused MDI child first, and caches
        /// it in Program.frmZRateListNew.
        /// </summary>
        private void mnuMasterRateListNew_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZRateListNew == null || Program.frmZRateListNew.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuMasterRateListNew'");
                string strfrmName = r[0]["M_Form"].ToString();
                // Only ABM_6. is prepended here, unlike the voucher handlers, so the M_Form value
                // for mnuMasterRateListNew must carry the rest of the namespace; for example
                // Forms.X resolves to ABM_6.Forms.X.
                Type type = Type.GetType("ABM_6." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZRateListNew = (Form)f;
                Program.frmZRateListNew.MdiParent = this;
                Program.frmZRateListNew.WindowState = FormWindowState.Maximized;
                Program.frmZRateListNew.Show();
            }
            else
            {
                Program.frmZRateListNew.MdiParent = this;
                Program.frmZRateListNew.WindowState = FormWindowState.Maximized;
                Program.frmZRateListNew.Show();
            }
        }
        #endregion

        /// <summary>
        /// The ledger report closes every MDI child, not just the focused one, so no other screen
        /// stays open behind it. The form class is found under ABM_6.Reports.Ledger and cached in
        /// Program.frmZLedger.
        /// </summary>
        private void mnuReportsLedger_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array of the current children, so closing each one inside the
            // loop does not disturb the iteration.
            foreach (Form child in MdiChildren)
            {
                child.Close();
            }

            // A ledger form closed by the loop above but still stored in Program.frmZLedger takes
            // the reuse branch unless its Name is empty.
            if (Program.frmZLedger == null || Program.frmZLedger.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuReportsLedger'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Reports.Ledger." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZLedger = (Form)f;
                Program.frmZLedger.MdiParent = this;
                Program.frmZLedger.WindowState = FormWindowState.Maximized;
                Program.frmZLedger.Show();
            }
            else
            {
                Program.frmZLedger.MdiParent = this;
                Program.frmZLedger.WindowState = FormWindowState.Maximized;
                Program.frmZLedger.Show();
            }

        }

        #region Order Class
        /// <summary>
        /// The sales order entry screen closes all children first. Its class comes from the
        /// mnuOrderNew row under ABM_6.Forms.Order, and it is cached in Program.frmZOrderSalesNew.
        /// </summary>
        private void mnuOrderNew_Click(object sender, EventArgs e)
        {
            foreach (Form child in MdiChildren)
            {
                child.Close();
            }

            if (Program.frmZOrderSalesNew == null || Program.frmZOrderSalesNew.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuOrderNew'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Order." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZOrderSalesNew = (Form)f;
                Program.frmZOrderSalesNew.MdiParent = this;
                Program.frmZOrderSalesNew.WindowState = FormWindowState.Maximized;
                Program.frmZOrderSalesNew.Show();
            }
            else
            {
                Program.frmZOrderSalesNew.MdiParent = this;
                Program.frmZOrderSalesNew.WindowState = FormWindowState.Maximized;
                Program.frmZOrderSalesNew.Show();
            }
        }
        /// <summary>
        /// Purchase order entry shares the Order namespace with sales orders but has its own menu
        /// row, mnuPurchaseOrderNew, and its own cache, Program.frmZOrderPurchaseNew.
        /// </summary>
        private void mnuPurchaseOrderNew_Click(object sender, EventArgs e)
        {
            foreach (Form child in MdiChildren)
            {
                child.Close();
            }

            if (Program.frmZOrderPurchaseNew == null || Program.frmZOrderPurchaseNew.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuPurchaseOrderNew'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Order." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZOrderPurchaseNew = (Form)f;
                Program.frmZOrderPurchaseNew.MdiParent = this;
                Program.frmZOrderPurchaseNew.WindowState = FormWindowState.Maximized;
                Program.frmZOrderPurchaseNew.Show();
            }
            else
            {
                Program.frmZOrderPurchaseNew.MdiParent = this;
                Program.frmZOrderPurchaseNew.WindowState = FormWindowState.Maximized;
                Program.frmZOrderPurchaseNew.Show();
            }
        }
        /// <summary>
        /// The sales order list closes every child and then builds or reuses
        /// Program.frmZOrderSalesList.
        /// </summary>
        private void mnuOrderList_Click(object sender, EventArgs e)
        {
            foreach (Form child in MdiChildren)
            {
                child.Close();
            }

            if (Program.frmZOrderSalesList == null || Program.frmZOrderSalesList.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuOrderList'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Order." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZOrderSalesList = (Form)f;
                Program.frmZOrderSalesList.MdiParent = this;
                Program.frmZOrderSalesList.WindowState = FormWindowState.Maximized;
                Program.frmZOrderSalesList.Show();
            }
            else
            {
                Program.frmZOrderSalesList.MdiParent = this;
                Program.frmZOrderSalesList.WindowState = FormWindowState.Maximized;
                Program.frmZOrderSalesList.Show();
            }
        }
        #endregion

        #region Company Class
        /// <summary>
        /// Builds a new frmNewCompany on every click, with no table lookup and no caching. The form
        /// is left at its default window state instead of being maximized.
        /// </summary>
        private void mnuCompanyNew_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
            frmNewCompany childcompanyForm = new frmNewCompany();
            childcompanyForm.MdiParent = this;
            childcompanyForm.Show();
        }
        private void mnuCompanyEdit_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }
        }
        #endregion

        #region Product Class
        /// <summary>
        /// Product entry looks up mnuProductNew and resolves the class under ABM_6.Forms.Item,
        /// caching the instance in Program.frmZProductNew.
        /// </summary>
        private void mnuProductNew_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZProductNew == null || Program.frmZProductNew.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuProductNew'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Item." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZProductNew = (Form)f;
                Program.frmZProductNew.MdiParent = this;
                Program.frmZProductNew.WindowState = FormWindowState.Maximized;
                Program.frmZProductNew.Show();
            }
            else
            {
                Program.frmZProductNew.MdiParent = this;
                Program.frmZProductNew.WindowState = FormWindowState.Maximized;
                Program.frmZProductNew.Show();
            }
        }
        /// <summary>
        /// The product list closes the focused child, then builds from the mnuProductList row or
        /// reuses Program.frmZProductList.
        /// </summary>
        private void mnuProductList_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZProductList == null || Program.frmZProductList.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuProductList'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Item." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZProductList = (Form)f;
                Program.frmZProductList.MdiParent = this;
                Program.frmZProductList.WindowState = FormWindowState.Maximized;
                Program.frmZProductList.Show();
            }
            else
            {
                Program.frmZProductList.MdiParent = this;
                Program.frmZProductList.WindowState = FormWindowState.Maximized;
                Program.frmZProductList.Show();
            }
        }
        #endregion

        #region Invoice Class
        /// <summary>
        /// Invoice entry closes every child first. When Program.DBName is VYA, a new
        /// frmInvoiceAgencyFoldNew is created on each click, whatever CurrentYear holds, and it is
        /// not stored in Program.frmZInvoiceNew. Any other database goes through the menu table and
        /// the cached field.
        /// </summary>
        private void mnuInvoiceNew_Click(object sender, EventArgs e)
        {
            foreach (Form child in MdiChildren)
            {
                child.Close();
            }
            if (Program.DBName == "VYA" && Program.CurrentYear == "2018-2019")
            {
                // An object initializer sets MdiParent and WindowState before Show runs, so the
                // form opens maximized inside this window without a named variable.
                new Forms.Invoice.frmInvoiceAgencyFoldNew() { MdiParent = this, WindowState = FormWindowState.Maximized }.Show();
            }
            else if (Program.DBName == "VYA")
            {
                new Forms.Invoice.frmInvoiceAgencyFoldNew() { MdiParent = this, WindowState = FormWindowState.Maximized }.Show();
            }
            else 
            if (Program.frmZInvoiceNew == null || Program.frmZInvoiceNew.Name == "")
            {
                DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuInvoiceNew'");
                string strfrmName = r[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Invoice." + strfrmName);
                Form f = (Form)Activator.CreateInstance(type);
                Program.frmZInvoiceNew = (Form)f;
                Program.frmZInvoiceNew.MdiParent = this;
                Program.frmZInvoiceNew.WindowState = FormWindowState.Maximized;
                Program.frmZInvoiceNew.Show();
            }
            else
            {
                Program.frmZInvoiceNew.MdiParent = this;
                Program.frmZInvoiceNew.WindowState = FormWindowState.Maximized;
                Program.frmZInvoiceNew.Show();
            }
        }
        /// <summary>
        /// Runs only when Program.oGlobal.HideAllForm equals F; any other value, including null,
        /// leaves the click with no effect. Inside, every child is closed. VYA with the specific
        /// year gets a new frmInvoiceAgencyList, VYA with any other year gets a new
        /// frmInvoiceAgencyList1, and other databases use the cached Program.frmZInvoiceList.
        /// </summary>
        private void mnuInvoiceList_Click(object sender, EventArgs e)
        {
            if (Program.oGlobal.HideAllForm == "F")
            {
                foreach (Form child in MdiChildren)
                {
                    child.Close();
                }
                // The combined database-and-year test has to come before the plain VYA test; in
                // the other order the year-specific list would never be chosen.
                if (Program.DBName == "VYA" && Program.CurrentYear == "2018-2019")
                {
                    new Forms.Invoice.frmInvoiceAgencyList() { MdiParent = this, WindowState = FormWindowState.Maximized }.Show();
                }
                else if (Program.DBName == "VYA")
                {
                    new Forms.Invoice.frmInvoiceAgencyList1() { MdiParent = this, WindowState = FormWindowState.Maximized }.Show();
                }
                else if (Program.frmZInvoiceList == null || Program.frmZInvoiceList.Name == "")
                {
                    DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuInvoiceList'");
                    string strfrmName = r[0]["M_Form"].ToString();
                    Type type = Type.GetType("ABM_6.Forms.Invoice." + strfrmName);
                    Form f = (Form)Activator.CreateInstance(type);
                    Program.frmZInvoiceList = (Form)f;
                    Program.frmZInvoiceList.MdiParent = this;
                    Program.frmZInvoiceList.WindowState = FormWindowState.Maximized;
                    Program.frmZInvoiceList.Show();
                }
                else
                {
                    Program.frmZInvoiceList.MdiParent = this;
                    Program.frmZInvoiceList.WindowState = FormWindowState.Maximized;
                    Program.frmZInvoiceList.Show();
                }
            }
        }
        #endregion

        #region Utilites Class
        /// <summary>
        /// Creates a new frmBankSlip_New on each click, with no caching and no maximizing, after
        /// closing the focused child.
        /// </summary>
        private void mnuUtilitesBankSlipNew_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            ABM_6.Forms.Utilites.frmBankSlip_New childUserAccessForm = new ABM_6.Forms.Utilites.frmBankSlip_New();
            childUserAccessForm.MdiParent = this;
            // childFormNumber is a field of this form. The post-increment puts its current value
            // in the title and then raises it, so with 3 the title becomes Window 3 and the next
            // window gets 4.
            childUserAccessForm.Text = "Window " + childFormNumber++;
            childUserAccessForm.Show();
        }
        private void mnuUtilitesBankSlipList_Click(object sender, EventArgs e)
        {
            if (ActiveForm.ActiveMdiChild != null)
            {
                ActiveForm.ActiveMdiChild.Close();
            }

            // The bank slip list draws on the same childFormNumber counter, so the entry and list
            // windows share one numbering sequence.
            ABM_6.Forms.Utilites.frmBankSlipList childUserAccessForm = new ABM_6.Forms.Utilites.frmBankSlipList();
            childUserAccessForm.MdiParent = this;
            childUserAccessForm.Text = "Window " + childFormNumber++;
            childUserAccessForm.Show();
        }
        #endregion
        /// <summary>
        /// Opens the item entry screen as a modal dialog instead of an MDI child, and does not
        /// close any open child first.
        /// </summary>
        private void mnuMasterItemDialog_Click(object sender, EventArgs e)
        {
            // AllowItemDilogFlag is set to T before the lookup, and nothing in this method sets it
            // back. It stays T after an early return and after the dialog closes.
            Program.AllowItemDilogFlag = "T";
            // The row is looked up under mnuMasterItemNew, not under this handler's own menu name,
            // so the dialog shows whichever screen that menu entry names.
            DataRow[] r = Program.dtMenu.Select("M_Name = 'mnuMasterItemNew'");
            // F5 works while the item is hidden: with no item screen named it opens nothing.
            if (r.Length == 0 || r[0]["M_Form"].ToString() == "")
                return;
            string strfrmName = r[0]["M_Form"].ToString();
            // The class is resolved under ABM_6.Forms.Item, the same prefix the product handlers
            // use.
            Type type = Type.GetType("ABM_6.Forms.Item." + strfrmName);
            Form f = (Form)Activator.CreateInstance(type);
            // No MdiParent is set, because a form shown with ShowDialog cannot be an MDI child;
            // the dialog blocks this window until it is closed.
            Program.frmZItemNew = (Form)f;
            Program.frmZItemNew.WindowState = FormWindowState.Maximized;
            Program.frmZItemNew.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once ShowDialog returns.
            f.Dispose();
            // The static field is cleared only if it still refers to this instance. If code run
            // during the dialog stored another form there, that form stays in place.
            if (Program.frmZItemNew == f)
            {
                Program.frmZItemNew = null;
            }
        }

        #region Purchase
        //Purchase InVoice
        private void purchaseNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The purchase invoice screen opens only while Program.oGlobal.HideAllForm is F;
            // otherwise the click changes nothing. Inside, every MDI child is closed, the class
            // comes from M_Form under ABM_6.Forms.InvoiceP, and the instance is cached in
            // Program.frmZPurchaseNew.
            if (Program.oGlobal.HideAllForm == "F")
            {
                foreach (Form child in MdiChildren)
                {
                    child.Close();
                }
                if (Program.frmZPurchaseNew == null || Program.frmZPurchaseNew.Name == "")
                {
                    // The menu name in the filter is the tool strip item's own name, so the menu
                    // table row must use that exact string in M_Name.
                    DataRow[] r = Program.dtMenu.Select("M_Name = 'purchaseNewToolStripMenuItem'");
                    string strfrmName = r[0]["M_Form"].ToString();
                    Type type = Type.GetType("ABM_6.Forms.InvoiceP." + strfrmName);
                    Form f = (Form)Activator.CreateInstance(type);
                    Program.frmZPurchaseNew = (Form)f;
                    Program.frmZPurchaseNew.MdiParent = this;
                    Program.frmZPurchaseNew.WindowState = FormWindowState.Maximized;
                    Program.frmZPurchaseNew.Show();
                }
                else
                {
                    Program.frmZPurchaseNew.MdiParent = this;
                    Program.frmZPurchaseNew.WindowState = FormWindowState.Maximized;
                    Program.frmZPurchaseNew.Show();
                }

            }

        }
        /// <summary>
        /// The purchase list uses the same HideAllForm gate but closes only the focused child, so
        /// other open screens stay behind it. Its instance is kept in Program.frmZPurchaseList.
        /// </summary>
        private void purchaseInvoiceListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.oGlobal.HideAllForm == "F")
            {
                if (ActiveForm.ActiveMdiChild != null)
                {
                    ActiveForm.ActiveMdiChild.Close();
                }

                if (Program.frmZPurchaseList == null || Program.frmZPurchaseList.Name == "")
                {
                    DataRow[] r = Program.dtMenu.Select("M_Name = 'purchaseInvoiceListToolStripMenuItem'");
                    string strfrmName = r[0]["M_Form"].ToString();
                    // The purchase list shares the InvoiceP namespace with purchase invoice entry,
                    // so both M_Form values must name classes there.
                    Type type = Type.GetType("ABM_6.Forms.InvoiceP." + strfrmName);
                    Form f = (Form)Activator.CreateInstance(type);
                    Program.frmZPurchaseList = (Form)f;
                    Program.frmZPurchaseList.MdiParent = this;
                    Program.frmZPurchaseList.WindowState = FormWindowState.Maximized;
                    Program.frmZPurchaseList.Show();
                }
                else
                {
                    Program.frmZPurchaseList.MdiParent = this;
                    Program.frmZPurchaseList.WindowState = FormWindowState.Maximized;
                    Program.frmZPurchaseList.Show();
                }
            }
        }
        #endregion
    }
}
