/*
 * Handles the utility, jobwork, report, reminder and help menu clicks of the MDI parent form by
 * opening child windows inside it. Most handlers first close either every MDI child or only the
 * active one. Cached handlers then reuse a form held in a static Program field when that field is
 * set and has a non-empty Name. Otherwise they look up the menu's row in Program.dtMenu, read its
 * M_Form column as a class name, add a namespace prefix, build the form by reflection, and store
 * it back in the field. The other handlers create a fresh instance of a fixed form class on every
 * click, some titling it with the running childFormNumber counter, and every child opened gets
 * this form as MdiParent.
 */
using System;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ABM_6.Forms.Account;
using ABM_6.Forms.Challan;
using ABM_6.Forms.Complaint;
using ABM_6.Forms.Invoice;
using ABM_6.Forms.InvoiceP;
using ABM_6.Forms.Order;
using ABM_6.Forms.Process;
using ABM_6.Forms.Utilites;
using ABM_6.Forms.Voucher;
using ABM_6.Forms.GPurchase;

namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {

        #region "Menu Click Events"

        /// <summary>
        /// Opens the jobwork-out list. The class named in the menu table may come from either the
        /// JobWork or the Process namespace, so the form cached in
        /// Program.frmZJobworkOutProcessList can be of either kind.
        /// </summary>
        private void jobworkOutListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes every open MDI child, not only the active one, so the list opens without
            // other windows beside it; a child whose FormClosing handler cancels the close stays
            // open.
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
             // A null field means no instance has been built yet. An instance whose Name is empty
             // is treated the same way and replaced by a newly built one.
             if (Program.frmZJobworkOutProcessList == null ||Program.frmZJobworkOutProcessList.Name == "")
             {
                 // DataTable.Select returns every row whose M_Name equals the literal. Only the
                 // first match is used when there are duplicates, and an empty result makes row[0]
                 // throw IndexOutOfRangeException.
                 DataRow[] row = Program.dtMenu.Select("M_Name = 'jobworkOutListToolStripMenuItem'");
                 string formName = row[0]["M_Form"].ToString();
                 string NameSpace = "";
                 // The comparison is exact and case-sensitive, and only these two names map to
                 // JobWork. For example, M_Form "frmJobworkOutList" resolves to
                 // "ABM_6.Forms.JobWork.frmJobworkOutList", while any other value such as "frmXyz"
                 // resolves to "ABM_6.Forms.Process.frmXyz".
                 if (formName == "frmJobWorkList" || formName == "frmJobworkOutList")
                 {
                     NameSpace = "ABM_6.Forms.JobWork.";
                 }
                 else
                 {
                     NameSpace = "ABM_6.Forms.Process.";
                 }
                // Type.GetType with a namespace-qualified name that has no assembly part searches
                // only the calling assembly and the core library. It returns null when the class
                // is not found, and CreateInstance then throws ArgumentNullException.
                Type @type = Type.GetType(NameSpace + formName);
                // CreateInstance needs a public parameterless constructor, and the cast throws
                // InvalidCastException if the resolved class does not derive from Form.
                Form objForm = (Form)Activator.CreateInstance(@type);
                // Storing the instance before showing it makes the next click take the else branch
                // and reuse this same form instead of building another.
                Program.frmZJobworkOutProcessList = objForm;
                Program.frmZJobworkOutProcessList.MdiParent = this;
                Program.frmZJobworkOutProcessList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutProcessList.Show();
            }
            else
            {
                // MdiParent and WindowState are set again on every reuse, so the cached form
                // always comes back maximized inside this parent, whatever state it was left in.
                Program.frmZJobworkOutProcessList.MdiParent = this;
                Program.frmZJobworkOutProcessList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutProcessList.Show();
            }
        }

        /// <summary>
        /// Opens the new jobwork-in entry form. The class name from the table is always resolved in
        /// the JobWork namespace, and the instance is cached in Program.frmZJobworkInNew.
        /// </summary>
        private void jobworkInNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            if (Program.frmZJobworkInNew == null || Program.frmZJobworkInNew.Name == "")
            {
                // The filter literal must match the M_Name stored for this menu item exactly; any
                // difference leaves row empty and the indexing below throws.
                DataRow[] row = Program.dtMenu.Select("M_Name = 'jobworkInNewToolStripMenuItem'");
                string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.JobWork." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZJobworkInNew = objForm;
                Program.frmZJobworkInNew.MdiParent = this;
                Program.frmZJobworkInNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInNew.Show();
            }

            else
            {
                Program.frmZJobworkInNew.MdiParent = this;
                Program.frmZJobworkInNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInNew.Show();
            }
        }
        /// <summary>
        /// Keyed by 'jobworkInListToolStripMenuItem2' and cached in Program.frmZJobworkInList. That
        /// cache is separate from the one used by jobwokInListToolStripMenuItem_Click, so the two
        /// menus can each hold their own instance.
        /// </summary>
        private void jobworkInListToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            if (Program.frmZJobworkInList == null || Program.frmZJobworkInList.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'jobworkInListToolStripMenuItem2'");
                string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.JobWork." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZJobworkInList = objForm;
                Program.frmZJobworkInList.MdiParent = this;
                Program.frmZJobworkInList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInList.Show();
            }
            else
            {
                Program.frmZJobworkInList.MdiParent = this;
                Program.frmZJobworkInList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInList.Show();
            }
        }

        /// <summary>
        /// Opens the jobwork-in list, cached in Program.frmZJobworkInProcessList, with the
        /// namespace chosen from the table's class name.
        /// </summary>
        private void jobwokInListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            if (Program.frmZJobworkInProcessList == null ||Program.frmZJobworkInProcessList.Name =="")
            {
                 DataRow[] row = Program.dtMenu.Select("M_Name = 'jobwokInListToolStripMenuItem'");
                 string formName = row[0]["M_Form"].ToString();
                 string NameSpace = "";
                                  // Only "frmJobworkInList" maps to JobWork here. A table value of
                                  // "frmJobWorkList", which the jobwork-out handler would send to
                                  // JobWork, becomes "ABM_6.Forms.Process.frmJobWorkList" in this
                                  // handler.
                                  if (formName == "frmJobworkInList")
                 {
                     NameSpace = "ABM_6.Forms.JobWork.";
                 }
                 else
                 {
                     NameSpace = "ABM_6.Forms.Process.";
                 }
                 Type @type = Type.GetType(NameSpace +formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZJobworkInProcessList = objForm;
                Program.frmZJobworkInProcessList.MdiParent = this;
                Program.frmZJobworkInProcessList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInProcessList.Show();
            }
            else
            {
                Program.frmZJobworkInProcessList.MdiParent = this;
                Program.frmZJobworkInProcessList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInProcessList.Show();
            }
        }

        /// <summary>
        /// Opens the jobwork purchase list, resolving the table's class name under
        /// ABM_6.Forms.InvoiceP and caching it in Program.frmZJobworkPurchasePList.
        /// </summary>
        private void jobworkPurchaseLIstToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This handler closes only the child that is active in the currently focused top-level
            // form, so any other open children remain. When no child is active, ActiveMdiChild is
            // null and nothing is closed.
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZJobworkPurchasePList == null || Program.frmZJobworkPurchasePList.Name =="")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'jobworkPurchaseLIstToolStripMenuItem'");
                 string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.InvoiceP." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZJobworkPurchasePList = objForm;
                Program.frmZJobworkPurchasePList.MdiParent = this;
                Program.frmZJobworkPurchasePList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkPurchasePList.Show();
            }
            else
            {
                Program.frmZJobworkPurchasePList.MdiParent = this;
                Program.frmZJobworkPurchasePList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkPurchasePList.Show();
            }
        }

        /// <summary>
        /// Opens the interest calculator from the Utilites namespace and reuses
        /// Program.frmZInterestCalculator when it holds a form with a non-empty Name.
        /// </summary>
        private void interestCalculatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
           if (Program.frmZInterestCalculator == null|| Program.frmZInterestCalculator.Name =="")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'interestCalculatorToolStripMenuItem'");
                string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.Utilites." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZInterestCalculator = objForm;
                Program.frmZInterestCalculator.MdiParent =this;
                Program.frmZInterestCalculator.WindowState = FormWindowState.Maximized;
                Program.frmZInterestCalculator.Show();
            }
           else
           {
               Program.frmZInterestCalculator.MdiParent = this;
               Program.frmZInterestCalculator.WindowState = FormWindowState.Maximized;
               Program.frmZInterestCalculator.Show();
           }
        }

        /// <summary>
        /// Opens the jobwork purchase list after closing every child. Outside the company-specific
        /// branch, the class comes from the GPurchase namespace and is cached in
        /// Program.frmZGJobworkPurchaseList.
        /// </summary>
        private void jobworkPurchaseListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            // When the company code is VALVIVEL, this branch opens a dedicated purchase list
            // instead of the table-chosen one. It creates a new instance on every click and never
            // caches it in a Program field.
            if (Program.CmpCode == "VALVIVEL")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList sal = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                sal.MdiParent = this;
                // Post-increment: with childFormNumber at 3, the title becomes "Window 3" and the
                // counter moves to 4, so each window titled this way gets a distinct number.
                sal.Text = "Window " + childFormNumber++;
                // ProcessFlag is assigned before Show, so the value is already set when the form's
                // Load event runs during the first Show.
                sal.ProcessFlag = "T";
                sal.Show();
            }
            else
            {
                if (Program.frmZGJobworkPurchaseList == null || Program.frmZGJobworkPurchaseList.Name == "")
                {
                    // This lookup key matches the handler name including its trailing 1, which
                    // distinguishes it from the jobworkPurchaseLIst entry used above.
                    DataRow[] row = Program.dtMenu.Select("M_Name = 'jobworkPurchaseListToolStripMenuItem1'");
                    string formName = row[0]["M_Form"].ToString();
                    Type type = Type.GetType("ABM_6.Forms.GPurchase." + formName);
                    Form objForm = (Form)Activator.CreateInstance(type);
                    Program.frmZGJobworkPurchaseList = objForm;
                    Program.frmZGJobworkPurchaseList.MdiParent = this;
                    Program.frmZGJobworkPurchaseList.WindowState = FormWindowState.Maximized;
                    Program.frmZGJobworkPurchaseList.Show();
                }

                else
                {
                    Program.frmZGJobworkPurchaseList.MdiParent = this;
                    Program.frmZGJobworkPurchaseList.WindowState = FormWindowState.Maximized;
                    Program.frmZGJobworkPurchaseList.Show();
                }
            }
        }

        /// <summary>
        /// Builds a new import form on every click without caching it, after closing only the
        /// active child. WindowState and Text are left as the form itself sets them.
        /// </summary>
        private void importCompaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            frmimport frm = new frmimport();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Builds a new merge-bill form each time; repeated clicks never reuse an earlier instance,
        /// because nothing holds a reference to it.
        /// </summary>
        private void mergeBillToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Forms.Utilites.frmmergedBill frm = new ABM_6.Forms.Utilites.frmmergedBill();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Closes the active child and shows a new about form inside this parent. The help toolbar
        /// button is routed here as well.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null) Form.ActiveForm.ActiveMdiChild.Close();
            frmAbout ab = new frmAbout();
            ab.MdiParent = this;
            ab.Show();
        }

        /// <summary>
        /// Opens a fresh menu-visibility form from the Utilites namespace after closing the active
        /// child.
        /// </summary>
        private void menuVisisbleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Forms.Utilites.frmMenuVisible frm = new ABM_6.Forms.Utilites.frmMenuVisible();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// The toolbar help button passes its own sender and event args to the about handler, so
        /// both paths close the active child and open the same kind of form.
        /// </summary>
        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            aboutToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Closes every child, not just the active one, before opening a new voucher renumbering
        /// form, so it opens without other windows beside it unless a child cancels its close.
        /// </summary>
        private void vouchersReNumeringToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            ABM_6.Forms.Utilites.frmvouchersReNumering frm = new ABM_6.Forms.Utilites.frmvouchersReNumering();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Opens the agent commission list from the ABM_6.Forms.Invoice namespace, cached in
        /// Program.frmZAgentCommList, after closing every child.
        /// </summary>
        private void mnuInvoiceAgentCommList_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            if (Program.frmZAgentCommList == null ||Program.frmZAgentCommList.Name =="")
            {

                DataRow[] row = Program.dtMenu.Select("M_Name = 'mnuInvoiceAgentCommList'");
                string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.Invoice." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZAgentCommList = objForm;
                Program.frmZAgentCommList.MdiParent = this;
                Program.frmZAgentCommList.WindowState = FormWindowState.Maximized;
                Program.frmZAgentCommList.Show();
            }
            else
            {
                Program.frmZAgentCommList.MdiParent = this;
                Program.frmZAgentCommList.WindowState = FormWindowState.Maximized;
                Program.frmZAgentCommList.Show();
            }
        }

        /// <summary>
        /// Opens last year's balance sheet. The lookup key 'mnulastBalanceSheet' differs from this
        /// handler's own name, so the table row must carry that key.
        /// </summary>
        private void lastBalanceSheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZBalanceSheetLastYear == null || Program.frmZBalanceSheetLastYear.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'mnulastBalanceSheet'");
                string formName = row[0]["M_Form"].ToString();
                // Report forms are resolved under ABM_6.Reports.FinalAccounts rather than
                // ABM_6.Forms. For example, M_Form "frmBS" becomes
                // "ABM_6.Reports.FinalAccounts.frmBS".
                Type type = Type.GetType("ABM_6.Reports.FinalAccounts." + formName);
                Form objForm = (Form)Activator.CreateInstance(type);
                Program.frmZBalanceSheetLastYear = objForm;
                Program.frmZBalanceSheetLastYear.MdiParent = this;
                Program.frmZBalanceSheetLastYear.WindowState = FormWindowState.Maximized;
                Program.frmZBalanceSheetLastYear.Show();
            }
            else
            {
                Program.frmZBalanceSheetLastYear.MdiParent = this;
                Program.frmZBalanceSheetLastYear.WindowState = FormWindowState.Maximized;
                Program.frmZBalanceSheetLastYear.Show();
            }
        }

        /// <summary>
        /// Opens last year's trial balance from the same FinalAccounts report namespace, cached
        /// separately in Program.frmZTrialBalanceLastYear.
        /// </summary>
        private void mnulastYearTrialBalance_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZTrialBalanceLastYear == null || Program.frmZTrialBalanceLastYear.Name =="")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'mnulastYearTrialBalance'");
                 string formName = row[0]["M_Form"].ToString();
                Type type = Type.GetType("ABM_6.Reports.FinalAccounts." +formName);
                Form objForm = (Form)Activator.CreateInstance(type);
                Program.frmZTrialBalanceLastYear = objForm;
                Program.frmZTrialBalanceLastYear.MdiParent = this;
                Program.frmZTrialBalanceLastYear.WindowState = FormWindowState.Maximized;
                Program.frmZTrialBalanceLastYear.Show();
            }
            else
            {
                Program.frmZTrialBalanceLastYear.MdiParent = this;
                Program.frmZTrialBalanceLastYear.WindowState = FormWindowState.Maximized;
                Program.frmZTrialBalanceLastYear.Show();
            }
        }

        /// <summary>
        /// Opens the new order form, resolved under ABM_6.Forms.Process and cached in
        /// Program.frmZJobworkOutDuptaOrderNew.
        /// </summary>
        private void orderNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
             if (Program.frmZJobworkOutDuptaOrderNew == null ||Program.frmZJobworkOutDuptaOrderNew.Name =="")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'orderNewToolStripMenuItem'");
                 string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.Process." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZJobworkOutDuptaOrderNew = objForm;
                Program.frmZJobworkOutDuptaOrderNew.MdiParent = this;
                Program.frmZJobworkOutDuptaOrderNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutDuptaOrderNew.Show();
            }
            else
            {
                Program.frmZJobworkOutDuptaOrderNew.MdiParent = this;
                Program.frmZJobworkOutDuptaOrderNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutDuptaOrderNew.Show();
            }
        }

         /// <summary>
         /// Opens the process report, resolved under ABM_6.Forms.Process and cached in
         /// Program.frmZDuptaProcessReprot, after closing only the active child.
         /// </summary>
         private void reportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZDuptaProcessReprot == null || Program.frmZDuptaProcessReprot.Name =="")
            {
                 DataRow[] row = Program.dtMenu.Select("M_Name = 'reportToolStripMenuItem'");
                 string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.Process." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZDuptaProcessReprot = objForm;
                Program.frmZDuptaProcessReprot.MdiParent = this;
                Program.frmZDuptaProcessReprot.WindowState = FormWindowState.Maximized;
                Program.frmZDuptaProcessReprot.Show();
            }
            else
            {
                Program.frmZDuptaProcessReprot.MdiParent = this;
                Program.frmZDuptaProcessReprot.WindowState = FormWindowState.Maximized;
                Program.frmZDuptaProcessReprot.Show();
            }
        }

        /// <summary>
        /// Opens the order list from the Process namespace, cached in
        /// Program.frmZJobworkOutDuptaOrderList, which is a separate field from the new-order
        /// form's cache.
        /// </summary>
        private void orderListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
             if (Program.frmZJobworkOutDuptaOrderList == null || Program.frmZJobworkOutDuptaOrderList.Name =="")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'orderListToolStripMenuItem'");
                 string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.Process." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZJobworkOutDuptaOrderList = objForm;
                Program.frmZJobworkOutDuptaOrderList.MdiParent = this;
                Program.frmZJobworkOutDuptaOrderList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutDuptaOrderList.Show();
            }
            else
            {
                Program.frmZJobworkOutDuptaOrderList.MdiParent = this;
                Program.frmZJobworkOutDuptaOrderList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutDuptaOrderList.Show();
            }
        }

        /// <summary>
        /// Builds a new automatic-entry form on each click and titles it from childFormNumber, so a
        /// second click gives a new window with the next number.
        /// </summary>
        private void automaticEntryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Forms.Utilites.frmAutomaticEntry frm = new ABM_6.Forms.Utilites.frmAutomaticEntry();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Opens a fresh depreciation calculator, numbered from the same childFormNumber counter as
        /// the other uncached windows.
        /// </summary>
        private void mnudepreciationCalculator_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Forms.Utilites.frmDepreciationCalculator frm = new ABM_6.Forms.Utilites.frmDepreciationCalculator();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Opens the order status list from the ABM_6.Forms.Order namespace after closing every
        /// child, caching it in Program.frmZOrderStatusList.
        /// </summary>
        private void mnuOrderChallanReport_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            if (Program.frmZOrderStatusList == null ||Program.frmZOrderStatusList.Name =="")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'mnuOrderChallanReport'");
                 string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.Order." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZOrderStatusList = objForm;
                Program.frmZOrderStatusList.MdiParent = this;
                Program.frmZOrderStatusList.WindowState = FormWindowState.Maximized;
                Program.frmZOrderStatusList.Show();
            }
            else
            {
                Program.frmZOrderStatusList.MdiParent = this;
                Program.frmZOrderStatusList.WindowState = FormWindowState.Maximized;
                Program.frmZOrderStatusList.Show();
            }
        }

        /// <summary>
        /// This is the only handler here that closes no child first, so the bank reconciliation
        /// form opens alongside whatever is already open.
        /// </summary>
        private void mnubankReconcilation_Click(object sender, EventArgs e)
        {
            if (Program.frmZBankreconcialtion == null || Program.frmZBankreconcialtion.Name =="")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'mnubankReconcilation'");
                 string formName = row[0]["M_Form"].ToString();
                // The class is resolved under ABM_6.Reports.Register. For example, M_Form "frmBR"
                // becomes "ABM_6.Reports.Register.frmBR".
                Type @type = Type.GetType("ABM_6.Reports.Register." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZBankreconcialtion = objForm;
                Program.frmZBankreconcialtion.MdiParent = this;
                Program.frmZBankreconcialtion.WindowState = FormWindowState.Maximized;
                Program.frmZBankreconcialtion.Show();
            }
            else
            {
                Program.frmZBankreconcialtion.MdiParent = this;
                Program.frmZBankreconcialtion.WindowState = FormWindowState.Maximized;
                Program.frmZBankreconcialtion.Show();
            }
        }

        /// <summary>
        /// Opens the new stock voucher form from InvoiceP, cached in
        /// Program.frmZStockVoucherInvoiceNew, after closing only the active child.
        /// </summary>
        private void mnuStockVoucherNew_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZStockVoucherInvoiceNew == null || Program.frmZStockVoucherInvoiceNew.Name =="")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'mnuStockVoucherNew'");
                 string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.InvoiceP." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZStockVoucherInvoiceNew = objForm;
                Program.frmZStockVoucherInvoiceNew.MdiParent = this;
                Program.frmZStockVoucherInvoiceNew.WindowState = FormWindowState.Maximized;
                Program.frmZStockVoucherInvoiceNew.Show();
            }
            else
            {
                Program.frmZStockVoucherInvoiceNew.MdiParent = this;
                Program.frmZStockVoucherInvoiceNew.WindowState = FormWindowState.Maximized;
                Program.frmZStockVoucherInvoiceNew.Show();
            }
        }

        /// <summary>
        /// Opens the stock voucher list from InvoiceP, cached in
        /// Program.frmZStockVoucherInvoiceList and looked up by the key 'mnuStockVocherList'.
        /// </summary>
        private void mnuStockVocherList_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            if (Program.frmZStockVoucherInvoiceList == null || Program.frmZStockVoucherInvoiceList.Name =="")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'mnuStockVocherList'");
                 string formName = row[0]["M_Form"].ToString();
                Type @type = Type.GetType("ABM_6.Forms.InvoiceP." + formName);
                Form objForm = (Form)Activator.CreateInstance(@type);
                Program.frmZStockVoucherInvoiceList = objForm;
                Program.frmZStockVoucherInvoiceList.MdiParent = this;
                Program.frmZStockVoucherInvoiceList.WindowState = FormWindowState.Maximized;
                Program.frmZStockVoucherInvoiceList.Show();
            }
            else
            {
                Program.frmZStockVoucherInvoiceList.MdiParent = this;
                Program.frmZStockVoucherInvoiceList.WindowState = FormWindowState.Maximized;
                Program.frmZStockVoucherInvoiceList.Show();
            }
        }

        /// <summary>
        /// Opens a new theme-colour form from ABM_6.Setting, titled from childFormNumber.
        /// </summary>
        private void setThemeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Setting.ThemeColor frm = new ABM_6.Setting.ThemeColor();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Reminder is the only uncached form in these handlers that is opened maximized rather
        /// than titled with childFormNumber.
        /// </summary>
        private void reminderToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Forms.Utilites.reminder frm = new ABM_6.Forms.Utilites.reminder();
            frm.MdiParent = this;
            frm.WindowState = FormWindowState.Maximized;
            frm.Show();
        }

        /// <summary>
        /// Opens a fresh reminder list titled from childFormNumber; each click adds another
        /// numbered window in place of the closed active child.
        /// </summary>
        private void reminderListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Forms.Utilites.reminderList frm = new ABM_6.Forms.Utilites.reminderList();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Opens a new version entry form from the Complaint namespace, titled from
        /// childFormNumber.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Forms.Complaint.frmVersionNew frm = new ABM_6.Forms.Complaint.frmVersionNew();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Opens a new version list form from the Complaint namespace; instances are never cached,
        /// so each click builds one.
        /// </summary>
        private void listToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Forms.Complaint.frmVersionList frm = new ABM_6.Forms.Complaint.frmVersionList();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Opens a new version-update entry form from the Complaint namespace, after closing the
        /// active child, titled from childFormNumber.
        /// </summary>
        private void newToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            ABM_6.Forms.Complaint.frmVersionUpdateNew frm = new ABM_6.Forms.Complaint.frmVersionUpdateNew();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        #endregion
    }
}
