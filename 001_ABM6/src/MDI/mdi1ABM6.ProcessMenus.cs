/*
 * Menu and toolbar click handlers for the main MDI window. Each one clears away open child windows
 * and then shows one child form inside this parent. Some handlers close only the active MDI child,
 * and others close every child in MdiChildren. Many screens are cached in static fields on Program
 * and built on first use by reflection: the handler looks up its own key in Program.dtMenu, reads
 * a class name from M_Form, resolves it under a fixed namespace and instantiates it, so the table
 * decides which class opens. The other handlers build a known form directly, and the tool*
 * handlers forward to the matching menu handler.
 */
using System;
using ABM_6.Forms;
using ABM_6.Forms.Account;
using ABM_6.Forms.Complaint;
using ABM_6.Forms.InvoiceP;
using ABM_6.Forms.Order;
using ABM_6.Forms.Process;
using ABM_6.MDI;
using System.Data;
using System.Windows.Forms;
using ABM_6.Forms.Challan;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Forms.Voucher;
using Weldano;
using System.Diagnostics;
using System.Net.NetworkInformation;
using ObbeNix;

namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {
        /// <summary>
        /// Shows the form cached in Program.frmZJobworkOutProcess2New, building it by reflection
        /// from the dtMenu row keyed 'jobworkProcess2NewToolStripMenuItem' when no usable instance
        /// exists. The other cached handlers below repeat these steps and differ only in the
        /// Program field, the lookup key and the namespace prefix.
        /// </summary>
        private void jobworkProcess2NewToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Form.ActiveForm is the application's active window, and only its current MDI child
            // is closed here, so any other open children stay open.
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }

            // A null field means the form was never built. An empty Name is also treated as
            // unusable, and either case builds a fresh instance in place of the cached one.
            if (Program.frmZJobworkOutProcess2New == null || Program.frmZJobworkOutProcess2New.Name == "")
            {
                // DataTable.Select with this filter expression returns the matching rows. The
                // table must hold at least one row with this M_Name, because dr[0] reads the first
                // match directly.
                var dr = Program.dtMenu.Select("M_Name = 'jobworkProcess2NewToolStripMenuItem'");
                string frmName = dr[0]["M_Form"].ToString();
                // Type.GetType with a namespace-qualified name and no assembly name searches only
                // the executing assembly and mscorlib, so M_Form must name a class in this
                // assembly. For example, a value of frmSample becomes
                // ABM_6.Forms.Process.frmSample.
                var frmType = Type.GetType("ABM_6.Forms.Process." + frmName);
                // Activator.CreateInstance calls the public parameterless constructor, and the
                // cast requires the resolved type to derive from Form.
                var frm = (Form)Activator.CreateInstance(frmType);
                // The instance is stored before it is shown, so the next click takes the reuse
                // branch instead of building another copy.
                Program.frmZJobworkOutProcess2New = frm;
                Program.frmZJobworkOutProcess2New.MdiParent = this;
                // Maximizing after MdiParent is set makes the child fill the parent's client area.
                Program.frmZJobworkOutProcess2New.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutProcess2New.Show();
            }
            else
            {
                // In the reuse branch MdiParent is assigned again because the cached instance
                // outlives any single click, and then the same form is maximized and shown.
                Program.frmZJobworkOutProcess2New.MdiParent = this;
                Program.frmZJobworkOutProcess2New.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutProcess2New.Show();
            }
        }
        /// <summary>
        /// Same cached pattern for Program.frmZJobworkOutProcess2List. The lookup key keeps the
        /// menu item's own spelling, so the M_Name value in dtMenu must match it character for
        /// character.
        /// </summary>
        private void jobworkProcess2LisrToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZJobworkOutProcess2List == null || Program.frmZJobworkOutProcess2List.Name == "")
            {
                var dr = Program.dtMenu.Select("M_Name = 'jobworkProcess2LisrToolStripMenuItem'");
                string frmName = dr[0]["M_Form"].ToString();
                var frmType = Type.GetType("ABM_6.Forms.Process." + frmName);
                var frm = (Form)Activator.CreateInstance(frmType);
                Program.frmZJobworkOutProcess2List = frm;
                Program.frmZJobworkOutProcess2List.MdiParent = this;
                Program.frmZJobworkOutProcess2List.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutProcess2List.Show();
            }
            else
            {
                Program.frmZJobworkOutProcess2List.MdiParent = this;
                Program.frmZJobworkOutProcess2List.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkOutProcess2List.Show();
            }
        }
        /// <summary>
        /// Same cached pattern for Program.frmZJobworkInProcess2List, keyed on
        /// 'jobworkProcess2IListToolStripMenuItem' and resolved under ABM_6.Forms.Process.
        /// </summary>
        private void jobworkProcess2IListToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZJobworkInProcess2List == null || Program.frmZJobworkInProcess2List.Name == "")
            {
                var dr = Program.dtMenu.Select("M_Name = 'jobworkProcess2IListToolStripMenuItem'");
                string frmName = dr[0]["M_Form"].ToString();
                var frmType = Type.GetType("ABM_6.Forms.Process." + frmName);
                var frm = (Form)Activator.CreateInstance(frmType);
                Program.frmZJobworkInProcess2List = frm;
                Program.frmZJobworkInProcess2List.MdiParent = this;
                Program.frmZJobworkInProcess2List.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInProcess2List.Show();
            }
            else
            {
                Program.frmZJobworkInProcess2List.MdiParent = this;
                Program.frmZJobworkInProcess2List.WindowState = FormWindowState.Maximized;
                Program.frmZJobworkInProcess2List.Show();
            }
        }



        /// <summary>
        /// Builds a new frmJobworkPurchaseMATList on every click, with no caching. It sets Suffix
        /// to "P3", the same value mnuProcess3Invoice_Click passes, so both menu entries open an
        /// identically configured list.
        /// </summary>
        private void jobworkInvoiceListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            // childFormNumber++ is a post-increment: the title uses the current value and the
            // counter then advances. With the counter at 3, this window is titled 'Window 3' and
            // the next numbered window gets 'Window 4'.
            var frm = new frmJobworkPurchaseMATList { MdiParent = this, Text = "Window " + childFormNumber++, Suffix = "P3" };

            frm.Show();
        }

        /// <summary>
        /// Cached pattern for Program.frmZStockVoucherNew. Unlike the process handlers, the class
        /// name from dtMenu is resolved under ABM_6.Forms.Voucher, so M_Form must name a class in
        /// that namespace.
        /// </summary>
        private void stockVoucherNewToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZStockVoucherNew == null || Program.frmZStockVoucherNew.Name == "")
            {
                var dr = Program.dtMenu.Select("M_Name = 'stockVoucherNewToolStripMenuItem1'");
                string frmName = dr[0]["M_Form"].ToString();
                var frmType = Type.GetType("ABM_6.Forms.Voucher." + frmName);
                var frm = (Form)Activator.CreateInstance(frmType);
                Program.frmZStockVoucherNew = frm;
                Program.frmZStockVoucherNew.MdiParent = this;
                Program.frmZStockVoucherNew.WindowState = FormWindowState.Maximized;
                Program.frmZStockVoucherNew.Show();
            }
            else
            {
                Program.frmZStockVoucherNew.MdiParent = this;
                Program.frmZStockVoucherNew.WindowState = FormWindowState.Maximized;
                Program.frmZStockVoucherNew.Show();
            }
        }
        /// <summary>
        /// Cached pattern for Program.frmZStockVoucherList, keyed on
        /// 'stockVoucherListToolStripMenuItem1' and resolved under ABM_6.Forms.Voucher.
        /// </summary>
        private void stockVoucherListToolStripMenuItem1_Click(object sender, EventArgs e)
        {

            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZStockVoucherList == null || Program.frmZStockVoucherList.Name == "")
            {
                var dr = Program.dtMenu.Select("M_Name = 'stockVoucherListToolStripMenuItem1'");
                string frmName = dr[0]["M_Form"].ToString();
                var frmType = Type.GetType("ABM_6.Forms.Voucher." + frmName);
                var frm = (Form)Activator.CreateInstance(frmType);
                Program.frmZStockVoucherList = frm;
                Program.frmZStockVoucherList.MdiParent = this;
                Program.frmZStockVoucherList.WindowState = FormWindowState.Maximized;
                Program.frmZStockVoucherList.Show();
            }
            else
            {
                Program.frmZStockVoucherList.MdiParent = this;
                Program.frmZStockVoucherList.WindowState = FormWindowState.Maximized;
                Program.frmZStockVoucherList.Show();
            }
        }

        /// <summary>
        /// Opens a fresh frmJobworkOutUnstichedNewBELSAREX on every click. Its title comes from the
        /// shared counter, and its window state is left at the default because none is set here.
        /// </summary>
        private void jobworkOutUnstichedNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            var frm = new frmJobworkOutUnstichedNewBELSAREX { MdiParent = this, Text = "Window " + childFormNumber++ };

            frm.Show();

        }

        /// <summary>
        /// Same as the handler above, but for the matching list form; each click builds a new
        /// instance and uses up one counter value.
        /// </summary>
        private void jobworkOutUnstichedListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            var frm = new frmJobworkOutUnstichedListBELSAREX { MdiParent = this, Text = "Window " + childFormNumber++ };

            frm.Show();

        }
        /// <summary>
        /// Unlike its neighbours, this handler closes no existing child first, so the new
        /// frmSalesListInventory opens alongside whatever windows are already present.
        /// </summary>
        private void salesRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new frmSalesListInventory { MdiParent = this, Text = "Window " + childFormNumber++ };

            frm.Show();
        }
        /// <summary>
        /// Closes the active child and opens a new frmComplainList1 with a numbered title taken
        /// from childFormNumber.
        /// </summary>
        private void complaintListEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            var frm = new frmComplainList1() { MdiParent = this, Text = "Window " + childFormNumber++ };

            frm.Show();
        }

        /// <summary>
        /// Forwards sender and e unchanged to the menu handler, so the toolbar and the menu run
        /// identical code. Every tool* handler below uses the same one-line forwarding.
        /// </summary>
        private void toolInvoiceNew_Click(object sender, EventArgs e)
        {
            mnuInvoiceNew_Click(sender, e);
        }

        private void toolInvoiceList_Click(object sender, EventArgs e)
        {
            mnuInvoiceList_Click(sender, e);
        }

        private void toolPurchaseNew_Click(object sender, EventArgs e)
        {
            purchaseNewToolStripMenuItem_Click(sender, e);
        }

        private void toolPurchaseList_Click(object sender, EventArgs e)
        {
            purchaseInvoiceListToolStripMenuItem_Click(sender, e);
        }

        private void toolCustomerNew_Click(object sender, EventArgs e)
        {
            mnuMasterCustomerNew_Click(sender, e);
        }

        private void toolCustomerList_Click(object sender, EventArgs e)
        {
            mnuMAsterCustomerList_Click(sender, e);
        }

        private void toolSupplierNew_Click(object sender, EventArgs e)
        {
            mnuMasterSupplierNew_Click(sender, e);
        }

        private void toolSupplierList_Click(object sender, EventArgs e)
        {
            mnuMasterSupplierList_Click(sender, e);
        }

        private void toolItemNew_Click(object sender, EventArgs e)
        {
            mnuMasterItemNew_Click(sender, e);
        }

        private void toolItemList_Click(object sender, EventArgs e)
        {
            mnuMasterItemList_Click(sender, e);
        }

        /// <summary>
        /// Forwards to mnuMadminSetting_Click, so any change to how the settings screen opens
        /// belongs in that handler.
        /// </summary>
        private void toolSetting_Click(object sender, EventArgs e)
        {
            mnuMadminSetting_Click(sender, e);
        }

        /// <summary>
        /// Opens a new frmPendinRowMaterial with a numbered title. The variable frmName here holds
        /// the form instance, not a class name as it does in the cached handlers.
        /// </summary>
        private void mnuPendingRawMaterial_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            var frmName = new frmPendinRowMaterial { MdiParent = this, Text = "Window " + childFormNumber++ };

            frmName.Show();
        }

        private void toolAgentNew_Click(object sender, EventArgs e)
        {
            mnuMasterAgentNew_Click(sender, e);
        }

        private void toolAgentList_Click(object sender, EventArgs e)
        {
            mnuMasterAgentList_Click(sender, e);
        }

        /// <summary>
        /// Opens frmjobworkOutForPackingListImages maximized without a numbered title, so
        /// childFormNumber is not advanced.
        /// </summary>
        private void mnuJobworkVerification_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            var frm = new frmjobworkOutForPackingListImages() { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm.Show();
        }

        /// <summary>
        /// Cached pattern for Program.frmZPurchaseProcessList, but every MDI child is closed first
        /// rather than only the active one. Resolution uses ABM_6.Forms.InvoiceP and the key
        /// 'mnuProcessList'.
        /// </summary>
        private void mnuProcessList_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array of the child forms, so closing each one inside the loop
            // does not disturb the enumeration.
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }

            if (Program.frmZPurchaseProcessList == null || Program.frmZPurchaseProcessList.Name == "")
            {
                var dr = Program.dtMenu.Select("M_Name = 'mnuProcessList'");
                string frmName = dr[0]["M_Form"].ToString();
                var frmType = Type.GetType("ABM_6.Forms.InvoiceP." + frmName);
                var frm = (Form)Activator.CreateInstance(frmType);
                Program.frmZPurchaseProcessList = frm;
                Program.frmZPurchaseProcessList.MdiParent = this;
                Program.frmZPurchaseProcessList.WindowState = FormWindowState.Maximized;
                Program.frmZPurchaseProcessList.Show();
            }
            else
            {
                Program.frmZPurchaseProcessList.MdiParent = this;
                Program.frmZPurchaseProcessList.WindowState = FormWindowState.Maximized;
                Program.frmZPurchaseProcessList.Show();
            }
        }

        /// <summary>
        /// Forwards to rEPORTSToolStripMenuItem_Click with the same arguments.
        /// </summary>
        private void MisReport_Click(object sender, EventArgs e)
        {
            rEPORTSToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Closes all children, then shows or builds Program.frmZProcess1Out from the dtMenu row
        /// keyed 'mnuProcess1Out' under ABM_6.Forms.Process.
        /// </summary>
        private void mnuProcess1Out_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }

            if (Program.frmZProcess1Out == null || Program.frmZProcess1Out.Name == "")
            {
                var dr = Program.dtMenu.Select("M_Name = 'mnuProcess1Out'");
                string frmName = dr[0]["M_Form"].ToString();
                var frmType = Type.GetType("ABM_6.Forms.Process." + frmName);
                var frm = (Form)Activator.CreateInstance(frmType);
                Program.frmZProcess1Out = frm;
                Program.frmZProcess1Out.MdiParent = this;
                Program.frmZProcess1Out.WindowState = FormWindowState.Maximized;
                Program.frmZProcess1Out.Show();
            }
            else
            {
                Program.frmZProcess1Out.MdiParent = this;
                Program.frmZProcess1Out.WindowState = FormWindowState.Maximized;
                Program.frmZProcess1Out.Show();
            }
        }

        /// <summary>
        /// Closes all children, then shows or builds Program.frmZProcess1In from the row keyed
        /// 'mnuProcess1In' under ABM_6.Forms.Process.
        /// </summary>
        private void mnuProcess1In_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }

            if (Program.frmZProcess1In == null || Program.frmZProcess1In.Name == "")
            {
                var dr = Program.dtMenu.Select("M_Name = 'mnuProcess1In'");
                string frmName = dr[0]["M_Form"].ToString();
                var frmType = Type.GetType("ABM_6.Forms.Process." + frmName);
                var frm = (Form)Activator.CreateInstance(frmType);
                Program.frmZProcess1In = frm;
                Program.frmZProcess1In.MdiParent = this;
                Program.frmZProcess1In.WindowState = FormWindowState.Maximized;
                Program.frmZProcess1In.Show();
            }
            else
            {
                Program.frmZProcess1In.MdiParent = this;
                Program.frmZProcess1In.WindowState = FormWindowState.Maximized;
                Program.frmZProcess1In.Show();
            }
        }

        /// <summary>
        /// Suffix "P1" is the only setting that separates this list from the P2, P3 and P4 variants
        /// opened by the other invoice handlers, which all share the frmJobworkPurchaseMATList
        /// class.
        /// </summary>
        private void mnuProcess1Invoice_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            var frm = new frmJobworkPurchaseMATList { MdiParent = this, Text = "Window " + childFormNumber++, Suffix = "P1" };

            frm.Show();
        }

        /// <summary>
        /// Closes all children, then shows or builds Program.frmZProcess2Out. Note that the key is
        /// 'mnuProcess2out' with a lowercase o, which dtMenu must match exactly.
        /// </summary>
        private void mnuProcess2out_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }

            if (Program.frmZProcess2Out == null || Program.frmZProcess2Out.Name == "")
            {
                var dr = Program.dtMenu.Select("M_Name = 'mnuProcess2out'");
                string frmName = dr[0]["M_Form"].ToString();
                var frmType = Type.GetType("ABM_6.Forms.Process." + frmName);
                var frm = (Form)Activator.CreateInstance(frmType);
                Program.frmZProcess2Out = frm;
                Program.frmZProcess2Out.MdiParent = this;
                Program.frmZProcess2Out.WindowState = FormWindowState.Maximized;
                Program.frmZProcess2Out.Show();
            }
            else
            {
                Program.frmZProcess2Out.MdiParent = this;
                Program.frmZProcess2Out.WindowState = FormWindowState.Maximized;
                Program.frmZProcess2Out.Show();
            }
        }

        /// <summary>
        /// Closes all children, then shows or builds Program.frmZProcess2In from the row keyed
        /// 'mnuProcess2In' under ABM_6.Forms.Process.
        /// </summary>
        private void mnuProcess2In_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }

            if (Program.frmZProcess2In == null || Program.frmZProcess2In.Name == "")
            {
                var dr = Program.dtMenu.Select("M_Name = 'mnuProcess2In'");
                string frmName = dr[0]["M_Form"].ToString();
                var frmType = Type.GetType("ABM_6.Forms.Process." + frmName);
                var frm = (Form)Activator.CreateInstance(frmType);
                Program.frmZProcess2In = frm;
                Program.frmZProcess2In.MdiParent = this;
                Program.frmZProcess2In.WindowState = FormWindowState.Maximized;
                Program.frmZProcess2In.Show();
            }
            else
            {
                Program.frmZProcess2In.MdiParent = this;
                Program.frmZProcess2In.WindowState = FormWindowState.Maximized;
                Program.frmZProcess2In.Show();
            }
        }

        /// <summary>
        /// Opens the shared purchase list with Suffix "P2" after closing only the active child, and
        /// takes the next counter value for its title.
        /// </summary>
        private void mnuProcess2Invoice_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            var frm = new frmJobworkPurchaseMATList { MdiParent = this, Text = "Window " + childFormNumber++, Suffix = "P2" };

            frm.Show();
        }

        /// <summary>
        /// Closes all children and opens a new frmJobworkStitchOutList maximized. No cache field is
        /// used, so each click creates a separate instance.
        /// </summary>
        private void mnuProcess3Out_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmJobworkStitchOutList { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }

        /// <summary>
        /// Closes all children and opens a new, uncached frmJobworkStitchInList maximized.
        /// </summary>
        private void mnuProcess3In_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmJobworkStitchInList { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }

        /// <summary>
        /// Opens the shared purchase list with Suffix "P3", the same configuration as
        /// jobworkInvoiceListToolStripMenuItem_Click.
        /// </summary>
        private void mnuProcess3Invoice_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            var frm = new frmJobworkPurchaseMATList { MdiParent = this, Text = "Window " + childFormNumber++, Suffix = "P3" };

            frm.Show();
        }

        /// <summary>
        /// Closes all children and opens a new frmJobworkPackingOutList maximized.
        /// </summary>
        private void mnuProcess4Out_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmJobworkPackingOutList { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }

        /// <summary>
        /// Closes all children and opens a new frmJobworkPackingInList maximized.
        /// </summary>
        private void mnuProcess4In_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmJobworkPackingInList { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }

        /// <summary>
        /// Opens the shared purchase list with Suffix "P4" after closing only the active child.
        /// </summary>
        private void mnuProcess4Invoice_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
            {
                Form.ActiveForm.ActiveMdiChild.Close();
            }
            var frm = new frmJobworkPurchaseMATList { MdiParent = this, Text = "Window " + childFormNumber++, Suffix = "P4" };

            frm.Show();
        }

        /// <summary>
        /// Closes all children and opens a new frmjobworkCutingOutNew maximized, without title
        /// numbering.
        /// </summary>
        private void mnuProcessNew2out_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmjobworkCutingOutNew { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }

        /// <summary>
        /// Closes all children and opens a new frmReceiptDonationNew maximized.
        /// </summary>
        private void receiptMasterNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmReceiptDonationNew { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }

        /// <summary>
        /// Closes all children and opens a new frmReceiptDonotList maximized.
        /// </summary>
        private void receiptMasterListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmReceiptDonotList { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }
        /// <summary>
        /// Closes all children and opens a new frmjobworkPackingOutNew maximized.
        /// </summary>
        private void mnuProcess4OutNew_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmjobworkPackingOutNew { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }

        /// <summary>
        /// Closes all children and opens a new frmJobworkStitchOutNew maximized.
        /// </summary>
        private void mnuProcess3OutNew_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmJobworkStitchOutNew {MdiParent = this, WindowState = FormWindowState.Maximized};
            frm1.Show();
        }

        /// <summary>
        /// Closes all children and opens a new frmJobworkDupattaOutNewKMS maximized.
        /// </summary>
        private void duptaOutNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmJobworkDupattaOutNewKMS { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }

        /// <summary>
        /// Closes all children and opens a new frmJobworkDupattaOutListKMS maximized.
        /// </summary>
        private void duptaOutListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmJobworkDupattaOutListKMS { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }

        /// <summary>
        /// Closes all children and opens a new frmJobworkDupattaInListKMS maximized.
        /// </summary>
        private void duptaInListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmJobworkDupattaInListKMS { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm1.Show();
        }

        /// <summary>
        /// Opens frmJobworkPurchaseMATList with Suffix "P2", like mnuProcess2Invoice_Click, except
        /// that every child is closed first. No Text is assigned, so the counter is not advanced
        /// and no window state is set.
        /// </summary>
        private void jobworkInvoiceListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmJobworkPurchaseMATList {MdiParent = this,Suffix = "P2"};
            frm1.Show();
        }

       
        /// <summary>
        /// Closes all children and opens a new frmAgentcommListPurchase in its default window
        /// state.
        /// </summary>
        private void agentCommListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }
            var frm1 = new frmAgentcommListPurchase() { MdiParent = this };
            frm1.Show();
        }

        

        /// <summary>
        /// Closes all children and shows the cached Program.frmZdashboard. The lookup key
        /// 'mnudashboard' differs from this handler's menu item name, and the class is resolved
        /// under ABM_6.MDI rather than a Forms namespace.
        /// </summary>
        private void dashboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                frm.Close();
            }

            if (Program.frmZdashboard == null || Program.frmZdashboard.Name == "")
            {
                var dr = Program.dtMenu.Select("M_Name = 'mnudashboard'");
                string frmName = dr[0]["M_Form"].ToString();
                var frmType = Type.GetType("ABM_6.MDI." + frmName);
                var frm = (Form)Activator.CreateInstance(frmType);
                Program.frmZdashboard = frm;
                Program.frmZdashboard.MdiParent = this;
                Program.frmZdashboard.WindowState = FormWindowState.Maximized;
                Program.frmZdashboard.Show();
            }
            else
            {
                Program.frmZdashboard.MdiParent = this;
                Program.frmZdashboard.WindowState = FormWindowState.Maximized;
                Program.frmZdashboard.Show();
            }
        }
    }


}
