/*
 * Handles menu clicks on the main MDI window that open forms. Most handlers close every open MDI
 * child, find their own menu key in the shared Program.dtMenu table, join that row's M_Form value
 * to a fixed namespace, create the class by reflection, keep the instance in a static Program
 * field and show it maximized inside this window. Where a handler checks first, a kept instance
 * that is non-null with a non-empty Name is shown again instead of being rebuilt. Four GST
 * handlers act only while Program.oGlobal.HideAllForm is "F", and the GST sales pair hands off to
 * other handlers for two company codes.
 */
using ABM_6.Forms.Challan;
using ABM_6.Forms.Complaint;
using ABM_6.Forms.Voucher;
using ABM_6.Reports.FinalAccounts;
using ABM_6.Setting;
using System;
using System.Data;
using System.Windows.Forms;

namespace ABM_6.MDI
{
    /// <summary>
    /// Main MDI Form of ABM
    /// </summary>
    public partial class mdi1ABM6 : Form
    {
        #region Events
        /// <summary>
        /// Opens the advance payment entry form, resolved under ABM_6.Forms.Voucher. It closes all
        /// open MDI children first, so the new form is the only child left. It then shows the
        /// instance kept in Program.frmZAdvancePaymentNew, or builds one from the menu table when
        /// none is usable.
        /// </summary>
        private void mnuAdvancePaymentNew_Click(object sender, EventArgs e)
        {
            // MdiChildren returns a new array each time it is read, so closing forms inside this
            // loop does not change the collection being iterated.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            // The instance is rebuilt when the field is null or the stored form's Name is empty.
            // Because || short-circuits, Name is only read when the field is non-null.
            if (Program.frmZAdvancePaymentNew == null || Program.frmZAdvancePaymentNew.Name == "")
            {
                // DataTable.Select returns every row whose M_Name matches the filter, where the
                // single quotes delimit a string in the expression syntax. Only dr[0] is read, so
                // at least one row must exist; if none matches, the index throws before any form
                // is created.
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuAdvancePaymentNew'");
                string formName = dr[0]["M_Form"].ToString();
                // Type.GetType with a namespace-qualified name and no assembly name searches only
                // the calling assembly and the core library. M_Form must therefore name a class in
                // this assembly under Forms.Voucher. If it does not, GetType returns null and
                // CreateInstance throws.
                Type type = Type.GetType("ABM_6.Forms.Voucher." + formName);
                // Activator.CreateInstance needs a public parameterless constructor, and the cast
                // needs the class to derive from Form.
                Form formToOpen = (Form)Activator.CreateInstance(type);
                // The instance is stored before it is shown, so the next click of this menu can
                // take the else branch and reuse the same object.
                Program.frmZAdvancePaymentNew = formToOpen;

                // MdiParent is set before Show, so the form opens inside this window and not as a
                // separate top-level window.
                Program.frmZAdvancePaymentNew.MdiParent = this;
                Program.frmZAdvancePaymentNew.WindowState = FormWindowState.Maximized;
                Program.frmZAdvancePaymentNew.Show();
            }
            else
            {
                // A reused form gets the same parent, window state and Show calls as a new one, so
                // both branches end with the form in the same state.
                Program.frmZAdvancePaymentNew.MdiParent = this;
                Program.frmZAdvancePaymentNew.WindowState = FormWindowState.Maximized;
                Program.frmZAdvancePaymentNew.Show();
            }
        }

        /// <summary>
        /// Same flow as the advance payment entry handler. It uses the menu key
        /// 'mnuAdvancePaymentList', resolves the class under Forms.Voucher and keeps it in
        /// Program.frmZAdvancePaymentList.
        /// </summary>
        private void mnuAdvancePaymentList_Click(object sender, EventArgs e)
        {
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZAdvancePaymentList == null || Program.frmZAdvancePaymentList.Name == "")
            {
                // The key must match the M_Name value stored for this menu. The row's M_Form
                // column supplies the class name, so the form actually opened is set by table data
                // and not by this code.
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuAdvancePaymentList'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Voucher." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZAdvancePaymentList = formToOpen;

                Program.frmZAdvancePaymentList.MdiParent = this;
                Program.frmZAdvancePaymentList.WindowState = FormWindowState.Maximized;
                Program.frmZAdvancePaymentList.Show();
            }
            else
            {
                Program.frmZAdvancePaymentList.MdiParent = this;
                Program.frmZAdvancePaymentList.WindowState = FormWindowState.Maximized;
                Program.frmZAdvancePaymentList.Show();
            }
        }

        /// <summary>
        /// Closes all children and then opens Setting.frmChangeGroup directly. A new instance is
        /// made on every click and is neither looked up in the menu table nor kept on Program, so
        /// nothing from an earlier opening is reused.
        /// </summary>
        private void changeGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            Setting.frmChangeGroup frm = new Setting.frmChangeGroup();
            frm.MdiParent = this;
            frm.WindowState = FormWindowState.Maximized;
            frm.Show();
        }

        /// <summary>
        /// Opens frmAdvancePymtCALRIVIOOrder from Forms.Voucher directly. Like the change group
        /// handler, it makes a new instance on each click, with no cache and no menu-table lookup.
        /// </summary>
        private void thirdPartyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            Forms.Voucher.frmAdvancePymtCALRIVIOOrder frm = new Forms.Voucher.frmAdvancePymtCALRIVIOOrder();
            frm.MdiParent = this;
            frm.WindowState = FormWindowState.Maximized;
            frm.Show();
        }

        /// <summary>
        /// Opens the HSN code entry form. Unlike the voucher handlers, the class is resolved under
        /// ABM_6.Forms.Item, and the instance is kept in Program.frmZHSNNew.
        /// </summary>
        private void mnuHsnCodeNew_Click(object sender, EventArgs e)
        {
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZHSNNew == null || Program.frmZHSNNew.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuHsnCodeNew'");
                string formName = dr[0]["M_Form"].ToString();
                // For example, if M_Form held frmHSNNew, the name built here would be
                // ABM_6.Forms.Item.frmHSNNew. That is the same class
                // hSNDialogToolStripMenuItem_Click creates directly as a dialog.
                Type type = Type.GetType("ABM_6.Forms.Item." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZHSNNew = formToOpen;

                Program.frmZHSNNew.MdiParent = this;
                Program.frmZHSNNew.WindowState = FormWindowState.Maximized;
                Program.frmZHSNNew.Show();
            }
            else
            {
                Program.frmZHSNNew.MdiParent = this;
                Program.frmZHSNNew.WindowState = FormWindowState.Maximized;
                Program.frmZHSNNew.Show();
            }
        }

        /// <summary>
        /// HSN code list handler. It uses the key 'mnuHsnCodeList', resolves the class under
        /// Forms.Item and keeps it in Program.frmZHSNList. Otherwise it matches the entry handler
        /// step for step.
        /// </summary>
        private void mnuHsnCodeList_Click(object sender, EventArgs e)
        {
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            // This check reads only the list field. An entry form kept in Program.frmZHSNNew has
            // no effect here, although the loop above has closed it if it was a child of this
            // window.
            if (Program.frmZHSNList == null || Program.frmZHSNList.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuHsnCodeList'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Item." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZHSNList = formToOpen;

                Program.frmZHSNList.MdiParent = this;
                Program.frmZHSNList.WindowState = FormWindowState.Maximized;
                Program.frmZHSNList.Show();
            }
            else
            {
                Program.frmZHSNList.MdiParent = this;
                Program.frmZHSNList.WindowState = FormWindowState.Maximized;
                Program.frmZHSNList.Show();
            }
        }

        /// <summary>
        /// Opens the repairing bill entry form. Its class is resolved under ABM_6.Forms.Commission
        /// from the 'mnuRepairingNew' row, and the instance is kept in
        /// Program.frmZRepairingBillNew.
        /// </summary>
        private void mnuRepairingNew_Click(object sender, EventArgs e)
        {
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZRepairingBillNew == null || Program.frmZRepairingBillNew.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuRepairingNew'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Commission." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZRepairingBillNew = formToOpen;

                Program.frmZRepairingBillNew.MdiParent = this;
                Program.frmZRepairingBillNew.WindowState = FormWindowState.Maximized;
                Program.frmZRepairingBillNew.Show();
            }
            else
            {
                Program.frmZRepairingBillNew.MdiParent = this;
                Program.frmZRepairingBillNew.WindowState = FormWindowState.Maximized;
                Program.frmZRepairingBillNew.Show();
            }
        }

        /// <summary>
        /// Repairing bill list handler. It uses the same Forms.Commission namespace, the key
        /// 'mnuRepairingList' and the cache field Program.frmZRepairingBillList.
        /// </summary>
        private void mnuRepairingList_Click(object sender, EventArgs e)
        {
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZRepairingBillList == null || Program.frmZRepairingBillList.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuRepairingList'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.Commission." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZRepairingBillList = formToOpen;

                Program.frmZRepairingBillList.MdiParent = this;
                Program.frmZRepairingBillList.WindowState = FormWindowState.Maximized;
                Program.frmZRepairingBillList.Show();
            }
            else
            {
                Program.frmZRepairingBillList.MdiParent = this;
                Program.frmZRepairingBillList.WindowState = FormWindowState.Maximized;
                Program.frmZRepairingBillList.Show();
            }
        }
        #endregion

        #region sales gst Events

        /// <summary>
        /// Opens the GST sales invoice entry form, but only while Program.oGlobal.HideAllForm
        /// equals "F". The string comparison is exact and case-sensitive, so for any other value
        /// the click does nothing and the open children stay open.
        /// </summary>
        private void mnuSalesGInvoiceNew_Click(object sender, EventArgs e)
        {
            if (Program.oGlobal.HideAllForm == "F")
            {
                // Children are closed only after the gate passes. Both company-code branches below
                // therefore start with an empty MDI area.
                foreach (Form item in MdiChildren)
                {
                    item.Close();
                }


                // For company codes WELNEFEN and VMT the work goes to mnuInvoiceNew_Click, and the
                // GInvoice form is not used.
                if (Program.oGlobal.CmpCode == "WELNEFEN" ||
                    Program.oGlobal.CmpCode == "VMT")
                {
                    // The original sender and event args are passed on, and the closing loop above
                    // has already run by the time mnuInvoiceNew_Click is entered.
                    mnuInvoiceNew_Click(sender, e);
                }
                else
                {
                    // This branch is reached for every company code other than the two exact,
                    // case-sensitive matches above. The class is resolved under
                    // ABM_6.Forms.GInvoice from the 'mnuSalesGInvoiceNew' row and kept in
                    // Program.frmZGInvoiceNew.
                    if (Program.frmZGInvoiceNew == null || Program.frmZGInvoiceNew.Name == "")
                    {
                        DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuSalesGInvoiceNew'");
                        string formName = dr[0]["M_Form"].ToString();
                        Type type = Type.GetType("ABM_6.Forms.GInvoice." + formName);
                        Form formToOpen = (Form)Activator.CreateInstance(type);
                        Program.frmZGInvoiceNew = formToOpen;

                        Program.frmZGInvoiceNew.MdiParent = this;
                        Program.frmZGInvoiceNew.WindowState = FormWindowState.Maximized;
                        Program.frmZGInvoiceNew.Show();
                    }
                    else
                    {
                        // A reused instance is shown again with the state it held when it was
                        // stored, apart from the parent and window state set here.
                        Program.frmZGInvoiceNew.MdiParent = this;
                        Program.frmZGInvoiceNew.WindowState = FormWindowState.Maximized;
                        Program.frmZGInvoiceNew.Show();
                    }
                }
            }
        }
     
        /// <summary>
        /// To Open GST Sales List Form
        /// </summary>
        private void mnuSalesGInvoiceList_Click(object sender, EventArgs e)
        {
            // List counterpart of the GST sales entry handler. It has the same HideAllForm gate
            // and the same two company codes, which go to mnuInvoiceList_Click. Any other code
            // uses the 'mnuSalesGInvoiceList' row, the GInvoice namespace and the cache
            // Program.frmZGInvoiceList.
            if (Program.oGlobal.HideAllForm == "F")
            {
                foreach (Form item in MdiChildren)
                {
                    item.Close();
                }


                // For company codes WELNEFEN and VMT the work goes to mnuInvoiceList_Click instead.
                if (Program.oGlobal.CmpCode == "WELNEFEN" ||
                    Program.oGlobal.CmpCode == "VMT")
                {
                    // The sender is passed through unchanged, so the called handler sees the GST
                    // list menu item as its sender, not its own menu item.
                    mnuInvoiceList_Click(sender, e);
                }
                else
                {
                    if (Program.frmZGInvoiceList == null || Program.frmZGInvoiceList.Name == "")
                    {
                        DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuSalesGInvoiceList'");
                        string formName = dr[0]["M_Form"].ToString();
                        // The sales entry and list handlers share the Forms.GInvoice namespace.
                        // Only the menu key decides which class M_Form names.
                        Type type = Type.GetType("ABM_6.Forms.GInvoice." + formName);
                        Form formToOpen = (Form)Activator.CreateInstance(type);
                        Program.frmZGInvoiceList = formToOpen;

                        Program.frmZGInvoiceList.MdiParent = this;
                        Program.frmZGInvoiceList.WindowState = FormWindowState.Maximized;
                        Program.frmZGInvoiceList.Show();
                    }
                    else
                    {
                        Program.frmZGInvoiceList.MdiParent = this;
                        Program.frmZGInvoiceList.WindowState = FormWindowState.Maximized;
                        Program.frmZGInvoiceList.Show();
                    }
                }
            }
        }
        #endregion

        //<GST Purchase Events

        /// <summary>
        /// To Open Purchase Invoice Form
        /// </summary>
        private void mnuPurchaseGInvoiceNew_Click(object sender, EventArgs e)
        {
            // Gated on HideAllForm like the sales pair, but with no company-code branch: every
            // company opens the class from the 'mnuPurchaseGInvoiceNew' row, resolved under
            // ABM_6.Forms.GPurchase.
            if (Program.oGlobal.HideAllForm == "F")
            {
                foreach (Form item in MdiChildren)
                {
                    item.Close();
                }

                if (Program.frmZGPurchaseNew == null || Program.frmZGPurchaseNew.Name == "")
                {
                    DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuPurchaseGInvoiceNew'");
                    string formName = dr[0]["M_Form"].ToString();
                    Type type = Type.GetType("ABM_6.Forms.GPurchase." + formName);
                    Form formToOpen = (Form)Activator.CreateInstance(type);
                    // The instance is kept in Program.frmZGPurchaseNew. The jobwork purchase entry
                    // handler keeps its form in a separate field even though it uses the same
                    // namespace.
                    Program.frmZGPurchaseNew = formToOpen;

                    Program.frmZGPurchaseNew.MdiParent = this;
                    Program.frmZGPurchaseNew.WindowState = FormWindowState.Maximized;
                    Program.frmZGPurchaseNew.Show();
                }
                else
                {
                    Program.frmZGPurchaseNew.MdiParent = this;
                    Program.frmZGPurchaseNew.WindowState = FormWindowState.Maximized;
                    Program.frmZGPurchaseNew.Show();
                }
            }
        }

        /// <summary>
        /// To Open Purchase Invoice list
        /// </summary>
        private void mnuPurchaseGInvoiceList_Click(object sender, EventArgs e)
        {
            // GST purchase list handler. It uses the same HideAllForm gate, the key
            // 'mnuPurchaseGInvoiceList', the Forms.GPurchase namespace and the cache
            // Program.frmZGPurchaseList.
            if (Program.oGlobal.HideAllForm == "F")
            {
                foreach (Form item in MdiChildren)
                {
                    item.Close();
                }

                if (Program.frmZGPurchaseList == null || Program.frmZGPurchaseList.Name == "")
                {
                    DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuPurchaseGInvoiceList'");
                    string formName = dr[0]["M_Form"].ToString();
                    Type type = Type.GetType("ABM_6.Forms.GPurchase." + formName);
                    Form formToOpen = (Form)Activator.CreateInstance(type);
                    Program.frmZGPurchaseList = formToOpen;

                    Program.frmZGPurchaseList.MdiParent = this;
                    Program.frmZGPurchaseList.WindowState = FormWindowState.Maximized;
                    Program.frmZGPurchaseList.Show();
                }
                else
                {
                    Program.frmZGPurchaseList.MdiParent = this;
                    Program.frmZGPurchaseList.WindowState = FormWindowState.Maximized;
                    Program.frmZGPurchaseList.Show();
                }
            }
        }

        #region Sales GST Events
        /// <summary>
        /// Shows frmHSNNew as a modal dialog. It does not close the MDI children and sets no MDI
        /// parent. ShowDialog blocks until the dialog closes, and the using block then disposes it,
        /// so no instance is kept on Program.
        /// </summary>
        private void hSNDialogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Forms.Item.frmHSNNew frm = new Forms.Item.frmHSNNew())
            {
                // The dialog is a top-level window and not an MDI child, so maximizing it fills
                // the screen rather than this window's client area.
                frm.WindowState = FormWindowState.Maximized;
                frm.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// Unlike the menu-table handlers, this closes only the active MDI child of the
        /// application's active form and leaves any other children open. It then shows a new
        /// frmVersionNew from Forms.Complaint without setting its window state.
        /// </summary>
        private void mnuVersionANew_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            // A new instance is made on each click and is not kept, so repeated clicks without
            // closing it can leave several version forms open.
            Forms.Complaint.frmVersionNew frm = new Forms.Complaint.frmVersionNew();
            frm.MdiParent = this;
            frm.Show();
        }
        
        
        
        /// <summary>
        /// Same pattern as mnuVersionANew_Click. It closes only the active child and opens a new
        /// frmLicence with the default window state.
        /// </summary>
        private void licenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            frmLicence frm = new frmLicence();
            frm.MdiParent = this;
            frm.Show();
        }

        #region GST button Events
        private void mnuGInvoice_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// To Open Jobwork Purchase Invoice Form
        /// </summary>
        private void mnuJPurchaseGInvoiceNew_Click(object sender, EventArgs e)
        {
            // Opens the jobwork purchase entry form. It has no HideAllForm gate, unlike the GST
            // purchase pair. It uses the key 'mnuJPurchaseGInvoiceNew', the Forms.GPurchase
            // namespace and the cache Program.frmZGJobworkPurchaseNew.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZGJobworkPurchaseNew == null || Program.frmZGJobworkPurchaseNew.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuJPurchaseGInvoiceNew'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.GPurchase." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZGJobworkPurchaseNew = formToOpen;

                Program.frmZGJobworkPurchaseNew.MdiParent = this;
                Program.frmZGJobworkPurchaseNew.WindowState = FormWindowState.Maximized;
                Program.frmZGJobworkPurchaseNew.Show();
            }
            else
            {
                Program.frmZGJobworkPurchaseNew.MdiParent = this;
                Program.frmZGJobworkPurchaseNew.WindowState = FormWindowState.Maximized;
                Program.frmZGJobworkPurchaseNew.Show();
            }
        }

        /// <summary>
        /// To Open Jobwork Purchase Invoice list
        /// </summary>
        private void mnuJPurchaseGInvoiceList_Click(object sender, EventArgs e)
        {
            // Jobwork purchase list handler. It has no reuse check, so each click builds a new
            // instance from the 'mnuJPurchaseGInvoiceList' row and stores it in
            // Program.frmZGJobworkPurchaseList.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuJPurchaseGInvoiceList'");
            string formName = dr[0]["M_Form"].ToString();
            Type type = Type.GetType("ABM_6.Forms.GPurchase." + formName);
            Form formToOpen = (Form)Activator.CreateInstance(type);
            // The earlier reference in this field is replaced outright. If that form was a child
            // of this window, the loop above has already closed it.
            Program.frmZGJobworkPurchaseList = formToOpen;

            Program.frmZGJobworkPurchaseList.MdiParent = this;
            Program.frmZGJobworkPurchaseList.WindowState = FormWindowState.Maximized;
            Program.frmZGJobworkPurchaseList.Show();
        }
        #endregion
    
        //<Sales Returns Events>

        /// <summary>
        /// To Open Sales Return Invoice Form
        /// </summary>
        private void mnuSalesReturnGInvoiceNew_Click(object sender, EventArgs e)
        {
            // Opens the sales return entry form. Its class is resolved under ABM_6.Forms.GInvoiceR
            // from the 'mnuSalesReturnGInvoiceNew' row, and the instance is kept in
            // Program.frmZGSalesReturnNew. There is no HideAllForm gate.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZGSalesReturnNew == null || Program.frmZGSalesReturnNew.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuSalesReturnGInvoiceNew'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.GInvoiceR." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZGSalesReturnNew = formToOpen;

                Program.frmZGSalesReturnNew.MdiParent = this;
                Program.frmZGSalesReturnNew.WindowState = FormWindowState.Maximized;
                Program.frmZGSalesReturnNew.Show();
            }
            else
            {
                Program.frmZGSalesReturnNew.MdiParent = this;
                Program.frmZGSalesReturnNew.WindowState = FormWindowState.Maximized;
                Program.frmZGSalesReturnNew.Show();
            }
        }

        /// <summary>
        /// To Open Sales Return Invoice List
        /// </summary>
        private void mnuSalesReturnGInvoiceList_Click(object sender, EventArgs e)
        {
            // Sales return list handler. It uses the same GInvoiceR namespace, the key
            // 'mnuSalesReturnGInvoiceList' and the cache Program.frmZGSalesReturnList.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZGSalesReturnList == null || Program.frmZGSalesReturnList.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuSalesReturnGInvoiceList'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.GInvoiceR." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZGSalesReturnList = formToOpen;

                Program.frmZGSalesReturnList.MdiParent = this;
                Program.frmZGSalesReturnList.WindowState = FormWindowState.Maximized;
                Program.frmZGSalesReturnList.Show();
            }
            else
            {
                Program.frmZGSalesReturnList.MdiParent = this;
                Program.frmZGSalesReturnList.WindowState = FormWindowState.Maximized;
                Program.frmZGSalesReturnList.Show();
            }
        }

        /// <summary>
        /// To Open Purchase Return Invoice Form
        /// </summary>
        private void mnuPurchaseReturnGInvoiceNew_Click(object sender, EventArgs e)
        {
            // Opens the purchase return entry form. Its class is resolved under
            // ABM_6.Forms.GPurchaseR from the 'mnuPurchaseReturnGInvoiceNew' row, and the instance
            // is kept in Program.frmZGPurchaseReturnNew.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZGPurchaseReturnNew == null || Program.frmZGPurchaseReturnNew.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuPurchaseReturnGInvoiceNew'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.GPurchaseR." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZGPurchaseReturnNew = formToOpen;

                Program.frmZGPurchaseReturnNew.MdiParent = this;
                Program.frmZGPurchaseReturnNew.WindowState = FormWindowState.Maximized;
                Program.frmZGPurchaseReturnNew.Show();
            }
            else
            {
                Program.frmZGPurchaseReturnNew.MdiParent = this;
                Program.frmZGPurchaseReturnNew.WindowState = FormWindowState.Maximized;
                Program.frmZGPurchaseReturnNew.Show();
            }
        }

        /// <summary>
        /// To Open Purchase Return Invoice list
        /// </summary>
        private void mnuPurchaseReturnGInvoiceList_Click(object sender, EventArgs e)
        {
            // Purchase return list handler. It uses the GPurchaseR namespace, the key
            // 'mnuPurchaseReturnGInvoiceList' and the cache Program.frmZGPurchaseReturnList.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZGPurchaseReturnList == null || Program.frmZGPurchaseReturnList.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuPurchaseReturnGInvoiceList'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.GPurchaseR." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZGPurchaseReturnList = formToOpen;

                Program.frmZGPurchaseReturnList.MdiParent = this;
                Program.frmZGPurchaseReturnList.WindowState = FormWindowState.Maximized;
                Program.frmZGPurchaseReturnList.Show();
            }
            else
            {
                Program.frmZGPurchaseReturnList.MdiParent = this;
                Program.frmZGPurchaseReturnList.WindowState = FormWindowState.Maximized;
                Program.frmZGPurchaseReturnList.Show();
            }
        }

        /// <summary>
        /// To Open Jobwork Purchase Return Invoice Form
        /// </summary>
        private void mnuJobworkReturnGInvoiceNew_Click(object sender, EventArgs e)
        {
            // Opens the jobwork return entry form. It is resolved under the same GPurchaseR
            // namespace as the purchase returns but uses its own key,
            // 'mnuJobworkReturnGInvoiceNew', and its own cache, Program.frmZGJobworkReturnNew.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZGJobworkReturnNew == null || Program.frmZGJobworkReturnNew.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuJobworkReturnGInvoiceNew'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.GPurchaseR." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZGJobworkReturnNew = formToOpen;

                Program.frmZGJobworkReturnNew.MdiParent = this;
                Program.frmZGJobworkReturnNew.WindowState = FormWindowState.Maximized;
                Program.frmZGJobworkReturnNew.Show();
            }
            else
            {
                Program.frmZGJobworkReturnNew.MdiParent = this;
                Program.frmZGJobworkReturnNew.WindowState = FormWindowState.Maximized;
                Program.frmZGJobworkReturnNew.Show();
            }
        }

        /// <summary>
        /// To Open Jobwork Purchase Return Invoice list
        /// </summary>
        private void mnuJobworkReturnGInvoiceList_Click(object sender, EventArgs e)
        {
            // Jobwork return list handler. It uses the key 'mnuJobworkReturnGInvoiceList', the
            // GPurchaseR namespace and the cache Program.frmZGJobworkReturnList.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZGJobworkReturnList == null || Program.frmZGJobworkReturnList.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuJobworkReturnGInvoiceList'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.GPurchaseR." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZGJobworkReturnList = formToOpen;

                Program.frmZGJobworkReturnList.MdiParent = this;
                Program.frmZGJobworkReturnList.WindowState = FormWindowState.Maximized;
                Program.frmZGJobworkReturnList.Show();
            }
            else
            {
                Program.frmZGJobworkReturnList.MdiParent = this;
                Program.frmZGJobworkReturnList.WindowState = FormWindowState.Maximized;
                Program.frmZGJobworkReturnList.Show();
            }
        }

        /// <summary>
        /// To Open GST Summary Form
        /// </summary>
        private void mnuGSTSummary_Click(object sender, EventArgs e)
        {
            // Opens the GST summary form. Its class is resolved under ABM_6.Reports.FinalAccounts,
            // the one namespace outside Forms used by the menu-table handlers here. The instance
            // is kept in Program.frmZGSTSummary.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZGSTSummary == null || Program.frmZGSTSummary.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuGSTSummary'");
                string formName = dr[0]["M_Form"].ToString();
                // M_Form must name a class in this assembly's Reports.FinalAccounts namespace. A
                // name from any other namespace resolves to null here, even if such a class
                // exists.
                Type type = Type.GetType("ABM_6.Reports.FinalAccounts." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZGSTSummary = formToOpen;

                Program.frmZGSTSummary.MdiParent = this;
                Program.frmZGSTSummary.WindowState = FormWindowState.Maximized;
                Program.frmZGSTSummary.Show();
            }
            else
            {
                Program.frmZGSTSummary.MdiParent = this;
                Program.frmZGSTSummary.WindowState = FormWindowState.Maximized;
                Program.frmZGSTSummary.Show();
            }
        }

        /// <summary>
        /// To Open GST Invoice Expense Form
        /// </summary>
        private void mnuGExpenseVoucherNew_Click(object sender, EventArgs e)
        {
            // Opens the GST expense voucher entry form. Its class is resolved under
            // ABM_6.Forms.GVoucher, not Forms.Voucher, and the instance is kept in
            // Program.frmZGExpenseVoucherNew.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZGExpenseVoucherNew == null || Program.frmZGExpenseVoucherNew.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuGExpenseVoucherNew'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.GVoucher." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZGExpenseVoucherNew = formToOpen;

                Program.frmZGExpenseVoucherNew.MdiParent = this;
                Program.frmZGExpenseVoucherNew.WindowState = FormWindowState.Maximized;
                Program.frmZGExpenseVoucherNew.Show();
            }
            else
            {
                Program.frmZGExpenseVoucherNew.MdiParent = this;
                Program.frmZGExpenseVoucherNew.WindowState = FormWindowState.Maximized;
                Program.frmZGExpenseVoucherNew.Show();
            }
        }

        /// <summary>
        /// To Open GST Invoice Expense List
        /// </summary>
        private void mnuGExpenseVoucherList_Click(object sender, EventArgs e)
        {
            // GST expense voucher list handler. It uses the key 'mnuGExpenseVoucherList', the
            // GVoucher namespace and the cache Program.frmZGExpenseVoucherList.
            foreach (Form item in MdiChildren)
            {
                item.Close();
            }

            if (Program.frmZGExpenseVoucherList == null || Program.frmZGExpenseVoucherList.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuGExpenseVoucherList'");
                string formName = dr[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Forms.GVoucher." + formName);
                Form formToOpen = (Form)Activator.CreateInstance(type);
                Program.frmZGExpenseVoucherList = formToOpen;

                Program.frmZGExpenseVoucherList.MdiParent = this;
                Program.frmZGExpenseVoucherList.WindowState = FormWindowState.Maximized;
                Program.frmZGExpenseVoucherList.Show();
            }
            else
            {
                Program.frmZGExpenseVoucherList.MdiParent = this;
                Program.frmZGExpenseVoucherList.WindowState = FormWindowState.Maximized;
                Program.frmZGExpenseVoucherList.Show();
            }
        }
    }

}
