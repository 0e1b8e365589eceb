/*
 * Menu click handlers for the MDI parent window. Most of them first close every open MDI child,
 * then open a single child form. Some keep one instance of their form in a static field on Program
 * and build it on first use: they look up the menu item's name in Program.dtMenu, read the form
 * name from M_Form, and create that form by reflection under a fixed namespace prefix. Other
 * handlers create a new form on every click. The year-change handlers do anything only when
 * Program.CurrentYear equals the year just before the target year; otherwise they show a message.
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
        /// Opens the supplier-wise challan items form. It is cached in
        /// Program.frmZChallanSupplierWiseitems, and its type is resolved through the menu table.
        /// </summary>
        private void mnuPurchaseGChallanItems_Click(object sender, EventArgs e)
        {
            // Closing all children first means only one MDI child is open after any of these
            // handlers runs. A child that cancels its own closing stays open.
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }


            // A new instance is built only when the cached field is null or the cached form's Name
            // is empty. Otherwise the existing object is attached and shown again, so state held
            // in that form carries over.
            if (Program.frmZChallanSupplierWiseitems == null || Program.frmZChallanSupplierWiseitems.Name == "")
            {
                // The filter matches the M_Name column against this handler's menu item name. If
                // no row matches, the array is empty and indexing [0] on the next line throws
                // IndexOutOfRangeException.
                DataRow[] drMenu1 = Program.dtMenu.Select("M_Name = 'mnuPurchaseGChallanItems'");
                string sForm1 = drMenu1[0]["M_Form"].ToString();
                // The type name is the namespace prefix plus M_Form. For example, an M_Form of "X"
                // gives "ABM_6.Forms.Challan.X". Type.GetType with a name that is not
                // assembly-qualified searches only the calling assembly and mscorlib. If nothing
                // is found it returns null, and Activator.CreateInstance then throws.
                Type fm1 = Type.GetType("ABM_6.Forms.Challan." + sForm1);
                // The resolved type needs a public parameterless constructor and must derive from
                // Form, or the creation or the cast fails.
                Form fmN1 = (Form)Activator.CreateInstance(fm1);
                // Storing the instance makes later clicks take the else branch, as long as Name
                // stays non-empty.
                Program.frmZChallanSupplierWiseitems = fmN1;
                Program.frmZChallanSupplierWiseitems.MdiParent = this;
                // The window state is set before Show so that the form first appears maximized.
                Program.frmZChallanSupplierWiseitems.WindowState = FormWindowState.Maximized;
                Program.frmZChallanSupplierWiseitems.Show();
            }
            else
            {
                // MdiParent is assigned again in case the cached form was detached from this
                // window.
                Program.frmZChallanSupplierWiseitems.MdiParent = this;
                Program.frmZChallanSupplierWiseitems.WindowState = FormWindowState.Maximized;
                Program.frmZChallanSupplierWiseitems.Show();
            }

        }

        /// <summary>
        /// Opens a new costing report form on every click, with no caching.
        /// </summary>
        private void mnuMISLRCostingReport2_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }

            ABM_6.Reports.MISTransport.frmMFCostingReport2 fm = new ABM_6.Reports.MISTransport.frmMFCostingReport2();
            fm.MdiParent = this;
            fm.WindowState = FormWindowState.Maximized;
            fm.Show();
        }

        /// <summary>
        /// Same cache-or-create pattern as the challan handler. It uses Program.frmZPaymentNew1 and
        /// resolves the type under the Voucher namespace.
        /// </summary>
        private void paymentNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }


            if (Program.frmZPaymentNew1 == null || Program.frmZPaymentNew1.Name == "")
            {
                DataRow[] drMenu1 = Program.dtMenu.Select("M_Name = 'paymentNewToolStripMenuItem'");
                string sForm1 = drMenu1[0]["M_Form"].ToString();
                Type fm1 = Type.GetType("ABM_6.Forms.Voucher." + sForm1);
                Form fmN1 = (Form)Activator.CreateInstance(fm1);
                Program.frmZPaymentNew1 = fmN1;
                Program.frmZPaymentNew1.MdiParent = this;
                Program.frmZPaymentNew1.WindowState = FormWindowState.Maximized;
                Program.frmZPaymentNew1.Show();
            }
            else
            {
                Program.frmZPaymentNew1.MdiParent = this;
                Program.frmZPaymentNew1.WindowState = FormWindowState.Maximized;
                Program.frmZPaymentNew1.Show();
            }
        }

        /// <summary>
        /// Same pattern for the payment list. It is cached in Program.frmZPaymentList1 and also
        /// resolved under the Voucher namespace.
        /// </summary>
        private void paymentListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }


            if (Program.frmZPaymentList1 == null || Program.frmZPaymentList1.Name == "")
            {
                DataRow[] drMenu1 = Program.dtMenu.Select("M_Name = 'paymentListToolStripMenuItem'");
                string sForm1 = drMenu1[0]["M_Form"].ToString();
                Type fm1 = Type.GetType("ABM_6.Forms.Voucher." + sForm1);
                Form fmN1 = (Form)Activator.CreateInstance(fm1);
                Program.frmZPaymentList1 = fmN1;
                Program.frmZPaymentList1.MdiParent = this;
                Program.frmZPaymentList1.WindowState = FormWindowState.Maximized;
                Program.frmZPaymentList1.Show();
            }
            else
            {
                Program.frmZPaymentList1.MdiParent = this;
                Program.frmZPaymentList1.WindowState = FormWindowState.Maximized;
                Program.frmZPaymentList1.Show();
            }
        }

        /// <summary>
        /// Year-change handler for moving into the next financial year. It runs only from the
        /// 2021-2022 login.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // This is an exact string comparison against the logged-in year. Any other value,
            // including null, falls through to the message.
            if (Program.CurrentYear == "2021-2022")
            {
                // Children are closed only when the year check passes, so a refused attempt leaves
                // open forms untouched.
                foreach (Form childForm in MdiChildren)
                {
                    childForm.Close();
                }


                frmYearChanges2223 fm = new frmYearChanges2223();
                fm.MdiParent = this;
                // Year-change and password forms open at Normal size, unlike the maximized data
                // forms.
                fm.WindowState = FormWindowState.Normal;
                fm.Show();
            }
            else
            {
                MessageBox.Show(" Please Login In 2021-2022 Year");
            }
        }

        /// <summary>
        /// Cache-or-create pattern for a new quote. It is cached in Program.frmZQuoteNew, and its
        /// type comes from the menu row named mnuQuoteNew.
        /// </summary>
        private void mnuQuoteNew_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }


            if (Program.frmZQuoteNew == null || Program.frmZQuoteNew.Name == "")
            {
                DataRow[] drMenu1 = Program.dtMenu.Select("M_Name = 'mnuQuoteNew'");
                string sForm1 = drMenu1[0]["M_Form"].ToString();
                // The Quote namespace prefix here must match where the form named in M_Form
                // actually lives.
                Type fm1 = Type.GetType("ABM_6.Forms.Quote." + sForm1);
                Form fmN1 = (Form)Activator.CreateInstance(fm1);
                Program.frmZQuoteNew = fmN1;
                Program.frmZQuoteNew.MdiParent = this;
                Program.frmZQuoteNew.WindowState = FormWindowState.Maximized;
                Program.frmZQuoteNew.Show();
            }
            else
            {
                Program.frmZQuoteNew.MdiParent = this;
                Program.frmZQuoteNew.WindowState = FormWindowState.Maximized;
                Program.frmZQuoteNew.Show();
            }
        }

        /// <summary>
        /// Same pattern for the quote list. It uses Program.frmZQuoteList and the mnuQuoteList menu
        /// row.
        /// </summary>
        private void mnuQuoteList_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }


            if (Program.frmZQuoteList == null || Program.frmZQuoteList.Name == "")
            {
                DataRow[] drMenu1 = Program.dtMenu.Select("M_Name = 'mnuQuoteList'");
                string sForm1 = drMenu1[0]["M_Form"].ToString();
                Type fm1 = Type.GetType("ABM_6.Forms.Quote." + sForm1);
                Form fmN1 = (Form)Activator.CreateInstance(fm1);
                Program.frmZQuoteList = fmN1;
                Program.frmZQuoteList.MdiParent = this;
                Program.frmZQuoteList.WindowState = FormWindowState.Maximized;
                Program.frmZQuoteList.Show();
            }
            else
            {
                Program.frmZQuoteList.MdiParent = this;
                Program.frmZQuoteList.WindowState = FormWindowState.Maximized;
                Program.frmZQuoteList.Show();
            }
        }

        /// <summary>
        /// Opens a new change-password form at normal size, after closing every other child.
        /// </summary>
        private void chToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }

            frmchangePassword fm = new frmchangePassword();
            fm.MdiParent = this;
            fm.WindowState = FormWindowState.Normal;
            fm.Show();
        }

        /// <summary>
        /// Chain step: only a 2022-2023 login can open the 2023-2024 year-change form. For example,
        /// a 2021-2022 login gets the message.
        /// </summary>
        private void changeYear2023204ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.CurrentYear == "2022-2023")
            {
                foreach (Form childForm in MdiChildren)
                {
                    childForm.Close();
                }


                frmYearChanges2324 fm = new frmYearChanges2324();
                fm.MdiParent = this;
                fm.WindowState = FormWindowState.Normal;
                fm.Show();
            }
            else
            {
                MessageBox.Show(" Please Login In 2022-2023 Year");
            }
            
        }

        /// <summary>
        /// Cache-or-create pattern for the invoice view. The type is resolved under the GInvoice
        /// namespace.
        /// </summary>
        private void mnuInvoiceView_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }


            if (Program.frmZGInvoiceView == null || Program.frmZGInvoiceView.Name == "")
            {
                DataRow[] drMenu1 = Program.dtMenu.Select("M_Name = 'mnuInvoiceView'");
                string sForm1 = drMenu1[0]["M_Form"].ToString();
                Type fm1 = Type.GetType("ABM_6.Forms.GInvoice." + sForm1);
                Form fmN1 = (Form)Activator.CreateInstance(fm1);
                Program.frmZGInvoiceView = fmN1;
                Program.frmZGInvoiceView.MdiParent = this;
                Program.frmZGInvoiceView.WindowState = FormWindowState.Maximized;
                Program.frmZGInvoiceView.Show();
            }
            else
            {
                Program.frmZGInvoiceView.MdiParent = this;
                Program.frmZGInvoiceView.WindowState = FormWindowState.Maximized;
                Program.frmZGInvoiceView.Show();
            }
        }

        /// <summary>
        /// Cache-or-create pattern for the stock aging report. It differs from the others only in
        /// that its type prefix is a Reports namespace rather than Forms.
        /// </summary>
        private void mnustockagingreport_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }


            if (Program.frmZStockAgingReport == null || Program.frmZStockAgingReport.Name == "")
            {
                DataRow[] drMenu1 = Program.dtMenu.Select("M_Name = 'mnustockagingreport'");
                string sForm1 = drMenu1[0]["M_Form"].ToString();
                // A wrong prefix here leaves Type.GetType returning null, even when the M_Form
                // value itself is correct.
                Type fm1 = Type.GetType("ABM_6.Reports.FinalAccounts." + sForm1);
                Form fmN1 = (Form)Activator.CreateInstance(fm1);
                Program.frmZStockAgingReport = fmN1;
                Program.frmZStockAgingReport.MdiParent = this;
                Program.frmZStockAgingReport.WindowState = FormWindowState.Maximized;
                Program.frmZStockAgingReport.Show();
            }
            else
            {
                Program.frmZStockAgingReport.MdiParent = this;
                Program.frmZStockAgingReport.WindowState = FormWindowState.Maximized;
                Program.frmZStockAgingReport.Show();
            }
        }

        /// <summary>
        /// Creates a new proposal list form on every click, with no caching and no window state
        /// set.
        /// </summary>
        private void prposalListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }

            ABM_6.Forms.InquiryNew.frmProposalList childForm1 = new ABM_6.Forms.InquiryNew.frmProposalList();
            childForm1.MdiParent = this;
            // The post-increment uses the current childFormNumber in the title, then bumps the
            // shared counter. For example, a value of 3 gives "Window 3" and leaves 4 for the next
            // form.
            childForm1.Text = "Window " + childFormNumber++;
            childForm1.Show();
        }

        /// <summary>
        /// Does exactly the same as the proposal list handler above. It is wired to a different
        /// menu item, and both share the childFormNumber counter.
        /// </summary>
        private void propToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }

            ABM_6.Forms.InquiryNew.frmProposalList childForm1 = new ABM_6.Forms.InquiryNew.frmProposalList();
            childForm1.MdiParent = this;
            childForm1.Text = "Window " + childFormNumber++;
            childForm1.Show();
        }

        /// <summary>
        /// Chain step: the 2024-2025 year-change form opens only from a 2023-2024 login.
        /// </summary>
        private void changeYear20242025ToolStripMenuItem_Click(object sender, EventArgs e) 
        {
            if (Program.CurrentYear == "2023-2024")
            {
                foreach (Form childForm in MdiChildren)
                {
                    childForm.Close();
                }


                frmYearChanges2425 fm = new frmYearChanges2425();
                fm.MdiParent = this;
                fm.WindowState = FormWindowState.Normal;
                fm.Show();
            }
            else
            {
                MessageBox.Show(" Please Login In 2023-2024 Year");
            }
        }

        /// <summary>
        /// Chain step: the 2025-2026 year-change form opens only from a 2024-2025 login. Each step
        /// therefore has to be run from the previous year, one year at a time.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (Program.CurrentYear == "2024-2025")
            {
                foreach (Form childForm in MdiChildren)
                {
                    childForm.Close();
                }
                // A new year-change form is created on every permitted click, so any state from an
                // earlier attempt is not reused.
                frmYearChanges2526 fm = new frmYearChanges2526();
                fm.MdiParent = this;
                fm.WindowState = FormWindowState.Normal;
                fm.Show();
            }
            else
            {
                MessageBox.Show(" Please Login In 2024-2025 Year");
            }
        }
    }
}
