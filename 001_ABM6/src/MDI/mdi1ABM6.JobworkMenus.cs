/*
 * Menu click handlers for the main MDI window open jobwork, commission, chart, bank slip, testing
 * and invoice list forms as children of this window. Most handlers first close the active MDI
 * child. They then either build a fixed form class directly or build one by reflection from the
 * class name that Program.dtMenu stores against a menu key. Forms built by reflection are kept in
 * static Program fields, so a later click shows that same instance again instead of a new one.
 * Forms built directly take a title from the shared childFormNumber counter, and the invoice list
 * handlers choose a Suffix from Program.CmpCode before showing the form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {
        /// <summary>
        /// Opens a new frmCommission child after closing the active one. Both branches build, title
        /// and show the same class, so any CmpType value, including null, ends with a frmCommission
        /// window.
        /// </summary>
        void commissionReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Form.ActiveForm is the application's active top-level form, not necessarily this
            // one. Its active MDI child is closed so that the new report takes its place instead
            // of stacking on top of it.
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            // Both "OrderAgency" and "Agency" get the BRIBERIO commission form (frmCommission stands for it). Any other company type,
            // including null or an unexpected value, falls through to frmCommission.
            if (Program.CmpType == "OrderAgency" || Program.CmpType == "Agency")
            {
                ABM_6.Reports.FinalAccounts.frmCommission frm = new ABM_6.Reports.FinalAccounts.frmCommission();
                frm.MdiParent = this;
                // childFormNumber++ is a post-increment: if the field holds 3, the title becomes
                // "Window 3" and the field moves to 4 for the next directly built child.
                frm.Text = "Window " + childFormNumber++;
                frm.Show();
            }
            else
            {
                ABM_6.Reports.FinalAccounts.frmCommission frm = new ABM_6.Reports.FinalAccounts.frmCommission();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Show();
            }
        }

        /// <summary>
        /// Opens a chart form chosen by company type after closing the active child. Only the exact
        /// string "Agency" selects frmAgencychart. "OrderAgency", null and every other value fall
        /// through to frmSalesPurchasechar, because the string == comparison is ordinal and
        /// case-sensitive and handles null without throwing.
        /// </summary>
        void chartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            if (Program.CmpType == "Agency")
            {
                ABM_6.Reports.FinalAccounts.frmAgencychart frm = new ABM_6.Reports.FinalAccounts.frmAgencychart();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Show();
            }
            else
            {
                ABM_6.Reports.FinalAccounts.frmSalesPurchasechar frm = new ABM_6.Reports.FinalAccounts.frmSalesPurchasechar();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Show();
            }
        }
        /// <summary>
        /// Shows the new-jobwork form, whose class is named in the menu table rather than in code,
        /// and keeps it in Program.frmZJobworkNew. The first click builds it by reflection; later
        /// clicks reuse the cached instance.
        /// </summary>
        void mnu_jobwork_new_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            // A cached instance whose Name is empty counts as absent and is replaced by a freshly
            // built one, just as a null field is.
            if (Program.frmZJobworkNew == null || Program.frmZJobworkNew.Name == "")
            {
                // DataTable.Select filters dtMenu with the expression M_Name = 'mnu_jobwork_new'.
                // A row with that key must exist, because dr[0] is read unchecked, and if several
                // rows match only the first one's M_Form is used.
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnu_jobwork_new'");
                string A = dr[0]["M_Form"].ToString();
                // Type.GetType with a name that is not assembly-qualified looks only in the
                // calling assembly and the core library. So M_Form must hold a bare class name
                // that exists in ABM_6.Forms.JobWork within this assembly.
                Type fm = Type.GetType("ABM_6.Forms.JobWork." + A);
                // Activator.CreateInstance calls the type's public parameterless constructor. The
                // cast to Form requires the configured class to derive from Form.
                Form frm = (Form)Activator.CreateInstance(fm);
                // The instance is cached before it is shown, so the next click takes the reuse
                // branch instead of building a second copy.
                Program.frmZJobworkNew = frm;
                Program.frmZJobworkNew.MdiParent = this;
                Program.frmZJobworkNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkNew.Show();
            }
            else
            {
                // On reuse the form is attached to this window again, maximized and shown with
                // whatever state it still holds. No "Window n" title is set and childFormNumber is
                // not advanced on either path.
                Program.frmZJobworkNew.MdiParent = this;
                Program.frmZJobworkNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkNew.Show();
            }
        }


        /// <summary>
        /// Follows the same cached, table-driven pattern as the new-jobwork handler, with key
        /// mnu_jobwork_List, cache field frmZJobworkList and the ABM_6.Forms.JobWork namespace.
        /// </summary>
        void mnu_jobwork_List_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            if (Program.frmZJobworkList == null || Program.frmZJobworkList.Name == "")
            {
                // The key string must match an M_Name value. DataTable string comparisons ignore
                // case unless the table's CaseSensitive property is set.
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnu_jobwork_List'");
                string A = dr[0]["M_Form"].ToString();
                Type fm = Type.GetType("ABM_6.Forms.JobWork." + A);
                Form frm = (Form)Activator.CreateInstance(fm);
                Program.frmZJobworkList = frm;
                Program.frmZJobworkList.MdiParent = this;
                Program.frmZJobworkList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkList.Show();
            }
            else
            {
                Program.frmZJobworkList.MdiParent = this;
                Program.frmZJobworkList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkList.Show();
            }
        }

        /// <summary>
        /// Always builds a new frmJobworkInListForQuadalio without caching it, so each click adds
        /// another instance after closing the active child.
        /// </summary>
        void jobworkInListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            ABM_6.Forms.Process.frmJobworkInListForQuadalio frm = new ABM_6.Forms.Process.frmJobworkInListForQuadalio();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Unlike most handlers here, this one does not close the active MDI child, so the bank
        /// slip form opens alongside whatever is already open.
        /// </summary>
        void bankSlipNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ABM_6.Forms.Utilites.frmBankSlip_New frm = new ABM_6.Forms.Utilites.frmBankSlip_New();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Also leaves existing children open and builds a new, uncached list form on every click.
        /// </summary>
        void bankSlipListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ABM_6.Forms.Utilites.frmBankSlipList frm = new ABM_6.Forms.Utilites.frmBankSlipList();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }
        /// <summary>
        /// Uses the cached, table-driven pattern, but resolves the class name in
        /// ABM_6.Forms.Process instead of ABM_6.Forms.JobWork, and caches it in frmZJobworkOutNew.
        /// </summary>
        private void MnuJobwork_Out_New_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            if (Program.frmZJobworkOutNew == null || Program.frmZJobworkOutNew.Name == "")
            {

                DataRow[] dr = Program.dtMenu.Select("M_Name = 'MnuJobwork_Out_New'");
                string A = dr[0]["M_Form"].ToString();
                // The namespace prefix and M_Form are joined without a separator, so M_Form must
                // be only the class name, with no leading dot or namespace.
                Type fm = Type.GetType("ABM_6.Forms.Process." + A);
                Form frm = (Form)Activator.CreateInstance(fm);
                Program.frmZJobworkOutNew = frm;
                Program.frmZJobworkOutNew.MdiParent = this;
                Program.frmZJobworkOutNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutNew.Show();
            }
            else
            {
                Program.frmZJobworkOutNew.MdiParent = this;
                Program.frmZJobworkOutNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutNew.Show();
            }
        }

        /// <summary>
        /// Follows the same pattern, with key MnuJobwork_Out_List, cache field frmZJobworkOutList
        /// and the Process namespace.
        /// </summary>
        private void MnuJobwork_Out_List_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            if (Program.frmZJobworkOutList == null || Program.frmZJobworkOutList.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'MnuJobwork_Out_List'");
                string A = dr[0]["M_Form"].ToString();
                Type fm = Type.GetType("ABM_6.Forms.Process." + A);
                Form frm = (Form)Activator.CreateInstance(fm);
                Program.frmZJobworkOutList = frm;
                Program.frmZJobworkOutList.MdiParent = this;
                Program.frmZJobworkOutList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutList.Show();
            }
            else
            {
                Program.frmZJobworkOutList.MdiParent = this;
                Program.frmZJobworkOutList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutList.Show();
            }
        }

        /// <summary>
        /// Builds a new frmJobworkInNewForQuadalio each time after closing the active child. It is
        /// not cached in Program, so earlier instances are not reused.
        /// </summary>
        void MnuJobwork_In_New_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            ABM_6.Forms.Process.frmJobworkInNewForQuadalio frm = new ABM_6.Forms.Process.frmJobworkInNewForQuadalio();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Opens the same class as jobworkInListToolStripMenuItem_Click but skips closing the
        /// active child, so repeated clicks stack further list windows.
        /// </summary>
        private void MnuJobwork_IN_List_Click(object sender, EventArgs e)
        {
            ABM_6.Forms.Process.frmJobworkInListForQuadalio frm = new ABM_6.Forms.Process.frmJobworkInListForQuadalio();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Closes the active child and opens a new frmZTesting2 from the ABM_6.Setting namespace
        /// with a numbered title.
        /// </summary>
        void testingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            ABM_6.Setting.frmZTesting2 frm = new ABM_6.Setting.frmZTesting2();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Caches its form in frmZJobworkInP1List, separately from the uncached Quadalio in-list
        /// handlers. Its class comes from the dtMenu row keyed jobworkInListToolStripMenuItem1 in
        /// the Process namespace.
        /// </summary>
        private void jobworkInListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            if (Program.frmZJobworkInP1List == null || Program.frmZJobworkInP1List.Name == "")
            {

                DataRow[] dr = Program.dtMenu.Select("M_Name = 'jobworkInListToolStripMenuItem1'");
                string A = dr[0]["M_Form"].ToString();
                Type fm = Type.GetType("ABM_6.Forms.Process." + A);
                Form frm = (Form)Activator.CreateInstance(fm);
                Program.frmZJobworkInP1List = frm;
                Program.frmZJobworkInP1List.MdiParent = this;
                Program.frmZJobworkInP1List.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInP1List.Show();
            }
            else
            {
                Program.frmZJobworkInP1List.MdiParent = this;
                Program.frmZJobworkInP1List.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInP1List.Show();
            }
        }

        /// <summary>
        /// Uses the cached, table-driven pattern with key jobOutDuptaNewToolStripMenuItem and cache
        /// field frmZJobworkOutDuptaNew.
        /// </summary>
        private void jobOutDuptaNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            if (Program.frmZJobworkOutDuptaNew == null || Program.frmZJobworkOutDuptaNew.Name == "")
            {

                DataRow[] dr = Program.dtMenu.Select("M_Name = 'jobOutDuptaNewToolStripMenuItem'");
                string A = dr[0]["M_Form"].ToString();
                Type fm = Type.GetType("ABM_6.Forms.Process." + A);
                Form frm = (Form)Activator.CreateInstance(fm);
                Program.frmZJobworkOutDuptaNew = frm;
                Program.frmZJobworkOutDuptaNew.MdiParent = this;
                Program.frmZJobworkOutDuptaNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutDuptaNew.Show();
            }
            else
            {
                Program.frmZJobworkOutDuptaNew.MdiParent = this;
                Program.frmZJobworkOutDuptaNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutDuptaNew.Show();
            }
        }

        /// <summary>
        /// Uses the cached, table-driven pattern with key jobOutDuptaListToolStripMenuItem and
        /// cache field frmZJobworkOutDuptaList.
        /// </summary>
        private void jobOutDuptaListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            if (Program.frmZJobworkOutDuptaList == null || Program.frmZJobworkOutDuptaList.Name == "")
            {

                DataRow[] dr = Program.dtMenu.Select("M_Name = 'jobOutDuptaListToolStripMenuItem'");
                string A = dr[0]["M_Form"].ToString();
                Type fm = Type.GetType("ABM_6.Forms.Process." + A);
                Form frm = (Form)Activator.CreateInstance(fm);
                Program.frmZJobworkOutDuptaList = frm;
                Program.frmZJobworkOutDuptaList.MdiParent = this;
                Program.frmZJobworkOutDuptaList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutDuptaList.Show();
            }
            else
            {
                Program.frmZJobworkOutDuptaList.MdiParent = this;
                Program.frmZJobworkOutDuptaList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutDuptaList.Show();
            }
        }

        /// <summary>
        /// Uses the cached pattern, but the namespace depends on the class name read from dtMenu,
        /// so one menu key can point at a form in either namespace.
        /// </summary>
        private void jobInDuptaListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            if (Program.frmZJobworkInDuptaList == null || Program.frmZJobworkInDuptaList.Name == "")
            {
                DataRow[] dr = Program.dtMenu.Select("M_Name = 'jobInDuptaListToolStripMenuItem'");
                string A = dr[0]["M_Form"].ToString();
                string FormNS = "";
                // This is an ordinal, case-sensitive match. "frmjobworkInListForDupta" resolves in
                // ABM_6.Forms.JobWork, while a differently cased value such as
                // "frmJobworkInListForDupta" is looked up in ABM_6.Forms.Process.
                if (A == "frmjobworkInListForDupta")
                {
                    FormNS = "ABM_6.Forms.JobWork.";
                }
                else
                {
                    FormNS = "ABM_6.Forms.Process.";
                }
                Type fm = Type.GetType(FormNS + A);
                Form frm = (Form)Activator.CreateInstance(fm);
                Program.frmZJobworkInDuptaList = frm;
                Program.frmZJobworkInDuptaList.MdiParent = this;
                Program.frmZJobworkInDuptaList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInDuptaList.Show();
            }
            else
            {
                Program.frmZJobworkInDuptaList.MdiParent = this;
                Program.frmZJobworkInDuptaList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInDuptaList.Show();
            }
        }

        /// <summary>
        /// Opens a new frmJobworkPurchaseMATList after closing the active child. Every branch
        /// builds that same class and differs only in Suffix: KVM, KVP, ZALMEVEL, AP1, AP2 and AP3
        /// pass "P3", and every other value, including null, passes "P1".
        /// </summary>
        private void jobworkInvocieListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            // The company code picks both the list class and the Suffix handed to it. A code not
            // named in any branch gets the Quadalio list with suffix "P1".
            if (Program.CmpCode == "KNY" || Program.CmpCode == "JDR")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                // Suffix is assigned before Show, so it is already in place when the form's Load
                // event runs on first display.
                frm.Suffix = "P1";
                frm.Show();
            }
            else if (Program.CmpCode == "GSM")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P1";
                frm.Show();
            }
            else if (Program.CmpCode == "KZC" || Program.CmpCode == "KNN" || Program.CmpCode == "JLN")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P1";
                frm.Show();
            }
            else if (Program.CmpCode == "CCP")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P1";
                frm.Show();
            }
            else if (Program.CmpCode == "AJC" || Program.CmpCode == "GARREREL" || Program.CmpCode == "KIC")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P1";
                frm.Show();
            }
            else if (Program.CmpCode == "ZENVOBEX" || Program.CmpCode == "BELSAREX" || Program.CmpCode == "WGT")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P1";
                frm.Show();
            }
            else if (Program.CmpCode == "ZALDANO" || Program.CmpCode == "RFT" || Program.CmpCode == "DALLALIA" || Program.CmpCode == "GRC" || Program.CmpCode == "ANC" || Program.CmpCode == "TORVAVO")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P1";
                frm.Show();
            }
            else if (Program.CmpCode == "KVM" || Program.CmpCode == "KVP" || Program.CmpCode == "ZALMEVEL")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                // The KVM, KVP, ZALMEVEL and AP1 to AP3 companies use suffix "P3" from this menu, while
                // every other branch of this handler passes "P1".
                frm.Suffix = "P3";
                frm.Show();
            }
            else if (Program.CmpCode == "AP1" || Program.CmpCode == "AP2" || Program.CmpCode == "AP3")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                // AP1, AP2 and AP3 reach this branch only because the preceding KVM/KVP/ZALMEVEL
                // test failed. Both branches pass "P3".
                frm.Suffix = "P3";
                frm.Show();
            }
            else if (Program.CmpCode == "MCO")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P1";
                frm.Show();
            }
            else if (Program.CmpCode == "MST")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P1";
                frm.Show();
            }

            else
            {
                // Any CmpCode not named in an earlier branch, including null or an empty string,
                // ends here with suffix "P1".
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P1";
                frm.Show();
            }
        }

        /// <summary>
        /// Opens a new frmJobworkPurchaseMATList after closing the active child. AP1, AP2 and AP3
        /// pass "P4", and every other code passes "P2".
        /// </summary>
        private void jobworkInvocieListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            // This second invoice-list menu passes "P2" for most companies, but the AP1 to AP3
            // group gets "P4". Companies not listed get the Quadalio2 list.
            if (Program.CmpCode == "ZENVOBEX" || Program.CmpCode == "BELSAREX" || Program.CmpCode == "WGT" ||
                Program.CmpCode == "KZC" || Program.CmpCode == "KNN" || Program.CmpCode == "JLN")
            {
                // This branch sets no Text, so the window keeps the title the form gives itself
                // and childFormNumber is not advanced.
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Suffix = "P2";
                frm.Show();
            }
            else if (Program.CmpCode == "AP1" || Program.CmpCode == "AP2" || Program.CmpCode == "AP3")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                // Only this branch and the MST branch set a numbered title in this handler, so
                // only they advance childFormNumber.
                frm.Suffix = "P4";
                frm.Show();
            }
            else if (Program.CmpCode == "MST")
            {
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P2";
                frm.Show();
            }

            else
            {
                // Any code not matched above, including null, gets "P2" with no numbered title,
                // the same result as the first branch.
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Suffix = "P2";
                frm.Show();
            }
        }

        /// <summary>
        /// Uses the cached, table-driven pattern with key jobworkPackingNewToolStripMenuItem, cache
        /// field frmZJobworkOutPackingNew and the Process namespace.
        /// </summary>
        private void jobworkPackingNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }
            if (Program.frmZJobworkOutPackingNew == null || Program.frmZJobworkOutPackingNew.Name == "")
            {

                DataRow[] dr = Program.dtMenu.Select("M_Name = 'jobworkPackingNewToolStripMenuItem'");
                string A = dr[0]["M_Form"].ToString();
                Type fm = Type.GetType("ABM_6.Forms.Process." + A);
                Form frm = (Form)Activator.CreateInstance(fm);
                Program.frmZJobworkOutPackingNew = frm;
                Program.frmZJobworkOutPackingNew.MdiParent = this;
                Program.frmZJobworkOutPackingNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutPackingNew.Show();
            }
            else
            {
                Program.frmZJobworkOutPackingNew.MdiParent = this;
                Program.frmZJobworkOutPackingNew.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutPackingNew.Show();
            }
        }

        /// <summary>
        /// Uses the cached, table-driven pattern with key jobworkPackingListToolStripMenuItem and
        /// cache field frmZJobworkOutPackingList.
        /// </summary>
        private void jobworkPackingListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }

            if (Program.frmZJobworkOutPackingList == null || Program.frmZJobworkOutPackingList.Name == "")
            {

                DataRow[] dr = Program.dtMenu.Select("M_Name = 'jobworkPackingListToolStripMenuItem'");
                string A = dr[0]["M_Form"].ToString();
                Type fm = Type.GetType("ABM_6.Forms.Process." + A);
                Form frm = (Form)Activator.CreateInstance(fm);
                Program.frmZJobworkOutPackingList = frm;
                Program.frmZJobworkOutPackingList.MdiParent = this;
                Program.frmZJobworkOutPackingList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutPackingList.Show();
            }
            else
            {
                Program.frmZJobworkOutPackingList.MdiParent = this;
                Program.frmZJobworkOutPackingList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutPackingList.Show();
            }

        }

        /// <summary>
        /// Uses the cached, table-driven pattern with key jobworkPackingInListToolStripMenuItem and
        /// cache field frmZJobworkInPackingList.
        /// </summary>
        private void jobworkPackingInListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            { Form.ActiveForm.ActiveMdiChild.Close(); }

            if (Program.frmZJobworkInPackingList == null || Program.frmZJobworkInPackingList.Name == "")
            {

                DataRow[] dr = Program.dtMenu.Select("M_Name = 'jobworkPackingInListToolStripMenuItem'");
                string A = dr[0]["M_Form"].ToString();
                Type fm = Type.GetType("ABM_6.Forms.Process." + A);
                Form frm = (Form)Activator.CreateInstance(fm);
                Program.frmZJobworkInPackingList = frm;
                Program.frmZJobworkInPackingList.MdiParent = this;
                Program.frmZJobworkInPackingList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInPackingList.Show();
            }
            else
            {
                Program.frmZJobworkInPackingList.MdiParent = this;
                Program.frmZJobworkInPackingList.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInPackingList.Show();
            }
        }

        /// <summary>
        /// Closes every MDI child of this window, not only the active one, and then opens a new
        /// invoice list chosen by company code.
        /// </summary>
        private void jobworkInvocieListToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array, so closing forms inside the loop does not change the
            // sequence being enumerated.
            foreach (var form in this.MdiChildren) { form.Close(); }
            // The XYZ, MKP and MOP codes get the general purchase process list with "P2". All
            // other codes reuse the Quadalio list with "P3", which keeps its rows apart from the
            // "P1" list opened from the first invoice menu.
            if (Program.CmpCode == "XYZ" || Program.CmpCode == "MKP" || Program.CmpCode == "MOP")
            {
                // XYZ, MKP and MOP open the general purchase process list from
                // ABM_6.Forms.GPurchase with suffix "P2".
                ABM_6.Forms.GPurchase.frmGJobworkPurchaseProcessList frm = new ABM_6.Forms.GPurchase.frmGJobworkPurchaseProcessList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P2";
                frm.Show();
            }
            else
            {
                // Every other code, including null, opens frmJobworkPurchaseMATList with "P3". The
                // KVM, KVP, ZALMEVEL and AP1 to AP3 codes receive that same suffix from the first
                // invoice list menu.
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList frm = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATList();
                frm.MdiParent = this;
                frm.Text = "Window " + childFormNumber++;
                frm.Suffix = "P3";
                frm.Show();
            }
        }

    }
}
