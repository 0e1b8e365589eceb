/*
 * Menu click handlers for the MDI parent window, each closing what is open and then showing one
 * child form inside this parent. Most handlers follow one of two patterns. In the first, the
 * handler builds a new form of a fixed type on every click and titles it with the shared
 * childFormNumber counter. In the second, the handler keeps a single instance in a static field on
 * Program. It creates that instance once through reflection, reading the class name from the
 * M_Form column of the Program.dtMenu row whose M_Name matches the menu item, and on later clicks
 * it re-parents, maximizes and shows the stored instance again.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens the job-work order list in the reflection-and-cache pattern, using the
        /// ABM_6.Forms.JobWork namespace for the class name taken from dtMenu.
        /// </summary>
        private void jobworkOrderListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the active child of whichever top-level form is active is closed here; any
            // other open MDI children stay open behind the new one.
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            // The null test comes first so that the short-circuiting || never reads Name on a
            // missing instance; a stored form whose Name is empty is also treated as absent and
            // gets replaced.
            if (Program.frmZJobworkOrderDuptaList == null || Program.frmZJobworkOrderDuptaList.Name == "")
            {
                // The filter expression must match a row in dtMenu. If no row matches, Select
                // returns an empty array and row[0] throws, and only the first match is used when
                // there are several.
                System.Data.DataRow[] row = Program.dtMenu.Select("M_Name = 'jobworkOrderListToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                // Type.GetType gets a namespace-qualified name without an assembly, so it resolves
                // only types in the calling assembly or the core library. For example, an M_Form
                // value of X becomes "ABM_6.Forms.JobWork.X".
                Type calltype = Type.GetType("ABM_6.Forms.JobWork." + M_Form);
                // CreateInstance calls the public parameterless constructor, and the cast requires
                // the resolved type to derive from Form.
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                // The instance is stored in Program before it is shown, so the next click on this
                // menu item takes the else branch and reuses it instead of building another.
                Program.frmZJobworkOrderDuptaList = form;
                Program.frmZJobworkOrderDuptaList.MdiParent = this;
                Program.frmZJobworkOrderDuptaList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZJobworkOrderDuptaList.Show();
            }
            else
            {
                // MdiParent and WindowState are set again on reuse, so the stored form comes back
                // attached to this window and maximized, whatever state it was left in.
                Program.frmZJobworkOrderDuptaList.MdiParent = this;
                Program.frmZJobworkOrderDuptaList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZJobworkOrderDuptaList.Show();
            }
        }

        /// <summary>
        /// Builds a fresh voucher-printing form on each click, with no static cache, so nothing
        /// from an earlier instance carries over.
        /// </summary>
        private void vouchersPrintingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Utilites.frmVoucherPrinting form = new Forms.Utilites.frmVoucherPrinting();
            form.MdiParent = this;
            // The post-increment uses the counter's current value and then advances it. If
            // childFormNumber is 3, the title becomes "Window 3" and the field becomes 4.
            form.Text = "Window " + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens a new SMS form in the same pattern as voucher printing: it closes the active
        /// child, creates the form, numbers its title and shows it un-maximized.
        /// </summary>
        private void sendSMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.SMS.frmSMSNew form = new Forms.SMS.frmSMSNew();
            form.MdiParent = this;
            form.Text = "Window " + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens the balance sheet sequence settings form, but this handler closes every MDI child
        /// rather than just the active one.
        /// </summary>
        private void fFinalReportSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // MdiChildren returns an array copy of the children, so closing forms inside this
            // foreach does not change the collection being enumerated.
            foreach (Form form in this.MdiChildren)
            {
                form.Close();
            }

            // This form is maximized instead of getting a numbered title, unlike the other
            // directly constructed forms in this file.
            Forms.Utilites.frmbalancesheetSeq seqForm = new Forms.Utilites.frmbalancesheetSeq();
            seqForm.MdiParent = this;
            seqForm.WindowState = FormWindowState.Maximized;
            seqForm.Show();
        }

        /// <summary>
        /// Opens a new solution list from the Forms.Complaint namespace. The handler below uses a
        /// similar menu name but opens the inquiry solution list instead.
        /// </summary>
        private void solutionListToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Complaint.frmSolutionList form = new Forms.Complaint.frmSolutionList();
            form.MdiParent = this;
            form.Text = "Window " + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens a new inquiry solution list from Forms.Inquiry, with a numbered title and no
        /// cache.
        /// </summary>
        private void solutionListToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Inquiry.FrmInquirySolutionList frm = new Forms.Inquiry.FrmInquirySolutionList();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Cached, reflection-created driver entry form. Its class name comes from the dtMenu row
        /// for driverNewToolStripMenuItem and is resolved under ABM_6.Forms.Account.
        /// </summary>
        private void driverNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            // Program.frmZDriverNew holds the only instance this handler shows; it is created only
            // when the field is null or the form's Name is empty.
            if (Program.frmZDriverNew == null || Program.frmZDriverNew.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'driverNewToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Forms.Account." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZDriverNew = form;
                Program.frmZDriverNew.MdiParent = this;
                Program.frmZDriverNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZDriverNew.Show();
            }
            else
            {
                // The reused driver form keeps whatever data and control state it had when it was
                // last shown, because it is not rebuilt.
                Program.frmZDriverNew.MdiParent = this;
                Program.frmZDriverNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZDriverNew.Show();
            }
        }

        /// <summary>
        /// Same cached pattern for the driver list. It uses its own Program field, so the entry
        /// form and the list can each keep an instance.
        /// </summary>
        private void driverListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZDriverList == null || Program.frmZDriverList.Name == "")
            {
                // The menu key string must equal the M_Name stored in dtMenu exactly, so renaming
                // the menu item without updating that data breaks this lookup.
                DataRow[] row = Program.dtMenu.Select("M_Name = 'driverListToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Forms.Account." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZDriverList = form;
                Program.frmZDriverList.MdiParent = this;
                Program.frmZDriverList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZDriverList.Show();
            }
            else
            {
                Program.frmZDriverList.MdiParent = this;
                Program.frmZDriverList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZDriverList.Show();
            }
        }

        /// <summary>
        /// Cached transport entry form, resolved under ABM_6.Forms.Account from the
        /// transportNewToolStripMenuItem row.
        /// </summary>
        private void transportNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZTransportNew == null || Program.frmZTransportNew.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'transportNewToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Forms.Account." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZTransportNew = form;
                Program.frmZTransportNew.MdiParent = this;
                Program.frmZTransportNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZTransportNew.Show();
            }
            else
            {
                Program.frmZTransportNew.MdiParent = this;
                Program.frmZTransportNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZTransportNew.Show();
            }
        }

        /// <summary>
        /// Cached transport list form. It follows the same steps as the transport entry handler but
        /// stores its instance in a separate field, Program.frmZTransportList.
        /// </summary>
        private void transportListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZTransportList == null || Program.frmZTransportList.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'transportListToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Forms.Account." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZTransportList = form;
                Program.frmZTransportList.MdiParent = this;
                Program.frmZTransportList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZTransportList.Show();
            }
            else
            {
                Program.frmZTransportList.MdiParent = this;
                Program.frmZTransportList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZTransportList.Show();
            }
        }

        /// <summary>
        /// Opens a new ABM_6.Setting.frmZTesting2 form with a numbered title on each click, without
        /// caching.
        /// </summary>
        private void transferDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            ABM_6.Setting.frmZTesting2 form = new ABM_6.Setting.frmZTesting2();
            form.MdiParent = this;
            form.Text = "Window " + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Cached employee entry form. Unlike the driver and transport handlers, it first closes
        /// every MDI child rather than only the active one.
        /// </summary>
        private void employeeNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form child in this.MdiChildren)
            {
                child.Close();
            }

            // After the close loop, the form stored in Program.frmZEmployeeNew is reused if
            // present, or built from the M_Form value under ABM_6.Forms.Account.
            if (Program.frmZEmployeeNew == null || Program.frmZEmployeeNew.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'employeeNewToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Forms.Account." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZEmployeeNew = form;
                Program.frmZEmployeeNew.MdiParent = this;
                Program.frmZEmployeeNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZEmployeeNew.Show();
            }
            else
            {
                Program.frmZEmployeeNew.MdiParent = this;
                Program.frmZEmployeeNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZEmployeeNew.Show();
            }
        }

        /// <summary>
        /// Cached employee list form. It also closes all MDI children first and keeps its instance
        /// in Program.frmZEmployeeList.
        /// </summary>
        private void employeeListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form child in this.MdiChildren)
            {
                child.Close();
            }

            if (Program.frmZEmployeeList == null || Program.frmZEmployeeList.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'employeeListToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Forms.Account." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZEmployeeList = form;
                Program.frmZEmployeeList.MdiParent = this;
                Program.frmZEmployeeList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZEmployeeList.Show();
            }
            else
            {
                Program.frmZEmployeeList.MdiParent = this;
                Program.frmZEmployeeList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZEmployeeList.Show();
            }
        }

        /// <summary>
        /// Opens a new month entry form from Forms.Attendence on each click.
        /// </summary>
        private void monthNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Attendence.frmMonthNew form = new Forms.Attendence.frmMonthNew();
            form.MdiParent = this;
            // The attendance handlers build titles as "window" with no space, so a counter of 5
            // gives "window5" rather than the "Window 5" used elsewhere.
            form.Text = "window" + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens a new month list form from Forms.Attendence with a lowercase numbered title.
        /// </summary>
        private void monthListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Attendence.frmMonthList form = new Forms.Attendence.frmMonthList();
            form.MdiParent = this;
            form.Text = "window" + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens a new month detail list form, with the counter advanced once per click like the
        /// other direct handlers.
        /// </summary>
        private void monthDetailListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Attendence.frmMonthDetailList form = new Forms.Attendence.frmMonthDetailList();
            form.MdiParent = this;
            form.Text = "window" + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens a new month detail entry form from Forms.Attendence.
        /// </summary>
        private void monToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Attendence.frmMonthDetailNew form = new Forms.Attendence.frmMonthDetailNew();
            form.MdiParent = this;
            form.Text = "window" + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens a new attendance entry form, creating a separate instance on each click.
        /// </summary>
        private void attendenceNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Attendence.frmAttendenceNew form = new Forms.Attendence.frmAttendenceNew();
            form.MdiParent = this;
            form.Text = "window" + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens a new attendance list form from Forms.Attendence.
        /// </summary>
        private void attendenceListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Attendence.frmAttendenceList form = new Forms.Attendence.frmAttendenceList();
            form.MdiParent = this;
            form.Text = "window" + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Cached agent-wise customer report. It resolves its class under ABM_6.Reports.Master
        /// rather than a Forms namespace, so the M_Form value must name a type there.
        /// </summary>
        private void agentWiseCustomersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            // This field has no frmZ prefix, but it plays the same role as the other cached
            // fields: it holds the single reusable instance.
            if (Program.frmAgentwiseCustomer == null || Program.frmAgentwiseCustomer.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'agentWiseCustomersToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Reports.Master." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmAgentwiseCustomer = form;
                Program.frmAgentwiseCustomer.MdiParent = this;
                Program.frmAgentwiseCustomer.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmAgentwiseCustomer.Show();
            }
            else
            {
                Program.frmAgentwiseCustomer.MdiParent = this;
                Program.frmAgentwiseCustomer.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmAgentwiseCustomer.Show();
            }
        }

        /// <summary>
        /// Opens a new employee report form from Forms.Attendence with a lowercase numbered title.
        /// </summary>
        private void summoryReportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Attendence.frmEmployeeReport form = new Forms.Attendence.frmEmployeeReport();
            form.MdiParent = this;
            form.Text = "window" + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Cached purchase order list. It closes all MDI children first and declares its working
        /// variables before the branch, but it follows the same lookup, create, store and show
        /// steps.
        /// </summary>
        private void mnuPurchaseOrderList_Click(object sender, EventArgs e)
        {

            foreach (Form form in this.MdiChildren)
            {
                form.Close();
            }

            DataRow[] menuRow;
            string formName, FullFormName;
            Type calltype;
            System.Windows.Forms.Form frm;

            if (Program.frmZOrderPurchaseList == null || Program.frmZOrderPurchaseList.Name == "")
            {
                // Reads the row keyed by the menu item's own name, mnuPurchaseOrderList, which
                // does not follow the ToolStripMenuItem naming used by the other keys.
                menuRow = Program.dtMenu.Select("M_Name = 'mnuPurchaseOrderList'");
                formName = menuRow[0]["M_Form"].ToString();
                // Appending the empty string leaves the name unchanged, so the full name is
                // "ABM_6.Forms.Order." followed by the M_Form value.
                FullFormName = "ABM_6.Forms.Order." + formName + "";
                calltype = Type.GetType(FullFormName);
                frm = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZOrderPurchaseList = frm;
                Program.frmZOrderPurchaseList.MdiParent = this;
                Program.frmZOrderPurchaseList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZOrderPurchaseList.Show();
            }
            else
            {
                Program.frmZOrderPurchaseList.MdiParent = this;
                Program.frmZOrderPurchaseList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZOrderPurchaseList.Show();
            }

        }

        /// <summary>
        /// Opens a new offer invoice entry form from Forms.Invoice with a numbered title.
        /// </summary>
        private void offerInvoiceNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Invoice.frmNewOfferInvoiceForFactory form = new Forms.Invoice.frmNewOfferInvoiceForFactory();
            form.MdiParent = this;
            form.Text = "Window " + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens a new offer invoice list form. Each click creates another instance after closing
        /// the active child.
        /// </summary>
        private void offerInvoiceListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Invoice.frmListOfferInvoiceForFactory form = new Forms.Invoice.frmListOfferInvoiceForFactory();
            form.MdiParent = this;
            form.Text = "Window " + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens a new export invoice entry form from Forms.Invoice.
        /// </summary>
        private void exportInvoiceNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Invoice.frmNewExportInvoiceForFactory form = new Forms.Invoice.frmNewExportInvoiceForFactory();
            form.MdiParent = this;
            form.Text = "Window " + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Opens a new export invoice list form with a numbered title.
        /// </summary>
        private void exportInvoiceListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Forms.Invoice.frmListExportInvoiceForFactory form = new Forms.Invoice.frmListExportInvoiceForFactory();
            form.MdiParent = this;
            form.Text = "Window " + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Cached commission receipt entry form, resolved under ABM_6.Forms.Voucher. The dtMenu key
        /// keeps the numeric suffix of the menu item name, commReceiptToolStripMenuItem1.
        /// </summary>
        private void commReceiptToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZCommreceiptNew == null || Program.frmZCommreceiptNew.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'commReceiptToolStripMenuItem1'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Forms.Voucher." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZCommreceiptNew = form;
                Program.frmZCommreceiptNew.MdiParent = this;
                Program.frmZCommreceiptNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZCommreceiptNew.Show();
            }
            else
            {
                Program.frmZCommreceiptNew.MdiParent = this;
                Program.frmZCommreceiptNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZCommreceiptNew.Show();
            }
        }
        /// <summary>
        /// Cached commission receipt list. Its key, commReceiptToolStripMenuItem2, differs from the
        /// entry handler's only by the suffix, so each must match its own dtMenu row.
        /// </summary>
        private void commReceiptToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            if (Program.frmZCommreceiptList == null || Program.frmZCommreceiptList.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'commReceiptToolStripMenuItem2'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Forms.Voucher." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZCommreceiptList = form;
                Program.frmZCommreceiptList.MdiParent = this;
                Program.frmZCommreceiptList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZCommreceiptList.Show();
            }
            else
            {
                Program.frmZCommreceiptList.MdiParent = this;
                Program.frmZCommreceiptList.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZCommreceiptList.Show();
            }
        }

        /// <summary>
        /// The commission report is always a new instance of frmCommission (the BRIBERIO commission report).
        /// </summary>
        private void commissionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the active child, then creates the commission report directly from
            // Reports.FinalAccounts with a numbered title.
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            Reports.FinalAccounts.frmCommission form = new Reports.FinalAccounts.frmCommission();
            form.MdiParent = this;
            form.Text = "Window " + childFormNumber++;
            form.Show();
        }

        /// <summary>
        /// Cached VAT summary report, resolved under ABM_6.Reports.MIS and stored in
        /// Program.VatSummary.
        /// </summary>
        private void vatSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Form.ActiveForm.ActiveMdiChild != null)
            {
                System.Windows.Forms.Form.ActiveForm.ActiveMdiChild.Close();
            }

            // When VatSummary is null or has an empty Name, the form is rebuilt from the
            // vatSummaryToolStripMenuItem row; otherwise the stored instance is shown again.
            if (Program.VatSummary == null || Program.VatSummary.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'vatSummaryToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Reports.MIS." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.VatSummary = form;
                Program.VatSummary.MdiParent = this;
                Program.VatSummary.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.VatSummary.Show();
            }
            else
            {
                Program.VatSummary.MdiParent = this;
                Program.VatSummary.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.VatSummary.Show();
            }
        }

        /// <summary>
        /// Opens a new user list form after closing every MDI child, and titles it with the shared
        /// counter.
        /// </summary>
        private void userListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form form in this.MdiChildren)
            {
                form.Close();
            }

            Forms.frmUserList frm = new Forms.frmUserList();
            frm.MdiParent = this;
            frm.Text = "Window " + childFormNumber++;
            frm.Show();
        }

        /// <summary>
        /// Cached bill-wise interest calculator. It closes all children first and resolves its
        /// class under ABM_6.Forms.Utilites.
        /// </summary>
        private void interToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form child in this.MdiChildren)
            {
                child.Close();
            }

            if (Program.frmZInterestCalculatorBillWise == null || Program.frmZInterestCalculatorBillWise.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'interToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                Type calltype = Type.GetType("ABM_6.Forms.Utilites." + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZInterestCalculatorBillWise = form;
                Program.frmZInterestCalculatorBillWise.MdiParent = this;
                Program.frmZInterestCalculatorBillWise.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZInterestCalculatorBillWise.Show();
            }
            else
            {
                Program.frmZInterestCalculatorBillWise.MdiParent = this;
                Program.frmZInterestCalculatorBillWise.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZInterestCalculatorBillWise.Show();
            }
        }

        /// <summary>
        /// Cached job-work out entry form, the only handler here whose namespace depends on the
        /// class name read from dtMenu.
        /// </summary>
        private void jobworkOutNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form child in this.MdiChildren)
            {
                child.Close();
            }

            if (Program.frmZJobworkOutProcessNew == null || Program.frmZJobworkOutProcessNew.Name == "")
            {
                DataRow[] row = Program.dtMenu.Select("M_Name = 'jobworkOutNewToolStripMenuItem'");
                string M_Form = row[0]["M_Form"].ToString();
                string M_Form2;
                // The exact, case-sensitive names frmJobWork and frmJobworkOutNew map to
                // ABM_6.Forms.JobWork. Any other M_Form value is looked up under
                // ABM_6.Forms.Process, so "frmJobworkOutNew" yields
                // "ABM_6.Forms.JobWork.frmJobworkOutNew".
                if (M_Form == "frmJobWork" || M_Form == "frmJobworkOutNew")
                {
                    M_Form2 = "ABM_6.Forms.JobWork.";
                }
                else
                {
                    M_Form2 = "ABM_6.Forms.Process.";
                }
                // The chosen prefix already ends with a dot, so it is joined directly to the class
                // name.
                Type calltype = Type.GetType(M_Form2 + M_Form);
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(calltype);

                Program.frmZJobworkOutProcessNew = form;
                Program.frmZJobworkOutProcessNew.MdiParent = this;
                Program.frmZJobworkOutProcessNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZJobworkOutProcessNew.Show();
            }
            else
            {
                Program.frmZJobworkOutProcessNew.MdiParent = this;
                Program.frmZJobworkOutProcessNew.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.frmZJobworkOutProcessNew.Show();
            }
        }
    }
}
