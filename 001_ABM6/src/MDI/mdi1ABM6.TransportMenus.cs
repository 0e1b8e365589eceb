/*
 * Menu click handlers on the MDI parent form that open child windows for masters, transport
 * transactions, MIS reports, settings and utilities. Most handlers first close every open MDI
 * child, a few close only the active child, and the dashboard and item list close none. Some
 * handlers build a fixed form type on each click. Others take the class name from the M_Form
 * column of the Program.dtMenu row whose M_Name matches the menu item, create that class by
 * reflection, and keep the instance in a Program member so later clicks reuse it. Program.dtMenu
 * must be loaded before any reflection-based handler runs.
 */
using ObbeNix;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {
        /// <summary>
        /// Closes every open MDI child, then opens a new database-changes form maximised inside
        /// this parent; a fresh instance is built on each click.
        /// </summary>
        private void databaseChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array, so closing children inside the loop does not disturb
            // the iteration; a child whose FormClosing handler cancels the close stays open.
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.frmdatabaseChanges()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        /// <summary>
        /// Shows the rate-list form, reusing the instance kept in Program.frmZRateListQty when
        /// there is one, so repeat clicks show the same object rather than a new one.
        /// </summary>
        private void rateListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            // A null member or an empty Name both lead to building a fresh form; any other value
            // takes the reuse branch below.
            if (Program.frmZRateListQty == null || Program.frmZRateListQty.Name == "")
            {
                // DataTable.Select returns the rows whose M_Name equals this menu item's name;
                // only the first match is used, and if no row matches, indexing drm[0] throws
                // IndexOutOfRangeException.
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'rateListToolStripMenuItem'");

                // M_Form holds a class name relative to the namespace prefix on the next line; for
                // example, a value frmRate would be looked up as ABM_6.frmRate.
                string strFrm = drm[0]["M_Form"].ToString();
                // Type.GetType with a name that carries a namespace but no assembly searches only
                // the calling assembly and the core library, so the class must live in this
                // assembly; an unknown name yields null.
                Type fr = Type.GetType("ABM_6." + strFrm);
                // Activator.CreateInstance needs a public parameterless constructor and throws
                // ArgumentNullException when fr is null; the cast throws InvalidCastException if
                // the class is not a Form.
                Form frmgen = (Form)Activator.CreateInstance(fr);
                // Storing the instance before showing it lets the next click find it and take the
                // else branch.
                Program.frmZRateListQty = frmgen;
                Program.frmZRateListQty.MdiParent = this;
                Program.frmZRateListQty.WindowState = FormWindowState.Maximized;
                Program.frmZRateListQty.Show();
            }
            else
            {
                // The stored instance is attached to this parent again and maximised before Show,
                // so it appears the same way as a newly built one.
                Program.frmZRateListQty.MdiParent = this;
                Program.frmZRateListQty.WindowState = FormWindowState.Maximized;
                Program.frmZRateListQty.Show();
            }
        }
        /// <summary>
        /// Unlike the handlers that clear every child, this closes only the active child of the
        /// active window, then shows a new company-detail form at its default window state.
        /// </summary>
        private void companyUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Form.ActiveForm is whichever top-level window of the application has focus; when
            // that is this parent, ActiveMdiChild is its focused child, and any other open
            // children are left open.
            if (Form.ActiveForm.ActiveMdiChild != null)
                Form.ActiveForm.ActiveMdiChild.Close();
            (new frmcmpdetail()
            {
                MdiParent = this
            }
            ).Show();
        }
        /// <summary>
        /// Uses the same close-active-child then show steps, opening a new e-way bill form on each
        /// click without maximising it.
        /// </summary>
        private void ewayTestingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
                Form.ActiveForm.ActiveMdiChild.Close();
            (new frmEwaybill()
            {
                MdiParent = this
            }
            ).Show();
        }
        /// <summary>
        /// Opens a new e-way manager form from the Utilites namespace after closing only the active
        /// child; the window state stays at the form's own setting.
        /// </summary>
        private void ewayHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
                Form.ActiveForm.ActiveMdiChild.Close();
            (new ABM_6.Forms.Utilites.frmEwayManager()
            {
                MdiParent = this
            }
           ).Show();
        }
        /// <summary>
        /// Closes every child and opens a new maximised sales order dress status report with
        /// images.
        /// </summary>
        private void tEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }


            (new ABM_6.Forms.Order.frmSalesOrderDressStatusReportImages()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        /// <summary>
        /// Opens the item list as a modal dialog rather than an MDI child: no MdiParent is set, no
        /// children are closed, and the handler does not return until the dialog is dismissed.
        /// </summary>
        private void itemlistDialogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The class name is resolved the same way as in the cached handlers, but under the
            // Forms.Item namespace; a missing menu row or unknown class throws before any window
            // appears.
            System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuMasterItemList'");

            string strFrm = drm[0]["M_Form"].ToString();
            Type fr = Type.GetType("ABM_6.Forms.Item." + strFrm);
            Form frmgen = (Form)Activator.CreateInstance(fr);
            // Program.frmZItemList is overwritten on every click, and once the dialog has closed
            // it still refers to the disposed form.
            Program.frmZItemList = frmgen;
            Program.frmZItemList.WindowState = FormWindowState.Maximized;
            // ShowDialog blocks here; a form shown modally is hidden, not disposed, when it
            // closes, which is why the next step disposes it.
            Program.frmZItemList.ShowDialog();
            // Disposing after the dialog returns releases the window handle and controls each
            // time, and the next click builds a new instance.
            frmgen.Dispose();
        }


        /// <summary>
        /// The year-change form opens only when Program.CurrentYear equals the single value checked
        /// below; in that case all children close and the form opens at normal size rather than
        /// maximised.
        /// </summary>
        private void changeYear20212022ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.CurrentYear == "2020-2021")
            {
                foreach (Form frmMDIChild in MdiChildren)
                {
                    frmMDIChild.Close();
                }
                (new frmYearChanges2122()
                {
                    MdiParent = this,
                    WindowState = FormWindowState.Normal
                }
                ).Show();
            }
            else
            {
                // For any other current year nothing is closed or opened; the user only sees this
                // message.
                MessageBox.Show(" Please Login In 2020-2021 Year");
            }
        }

        /// <summary>
        /// Data import, server sync, company setup, bill import, ageing, year split and global
        /// settings each close all children and then open a new instance at the form's own default
        /// size; company setup maximised, as its theme lays its work area out over the full width.
        /// </summary>
        private void importDataToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new frmimport()
            {
                MdiParent = this
            }
            ).Show();
        }

        /// <summary>
        /// The dashboard closes no children and is not cached, so each click adds another dashboard
        /// window next to whatever is already open.
        /// </summary>
        private void dashboardToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            (new frmDashBoardDress()
            {
                MdiParent = this,
                WindowState = FormWindowState.Normal
            }
            ).Show();
        }

        private void syncDataWithServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.frmsync()
            {
                MdiParent = this
            }
            ).Show();
        }

        private void companyNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new frmNewCompany()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }

        private void importBillToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new Forms.Utilites.frmImportBillAgency()
            {
                MdiParent = this
            }
            ).Show();
        }

        private void ageSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new Setting.frmAgeingDays()
            {
                MdiParent = this
            }
            ).Show();
        }

        private void yearSplitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new Setting.frmYearSplit()
            {
                MdiParent = this
            }
            ).Show();
        }

        private void globalSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new Setting.frmGlobalSetting()
            {
                MdiParent = this
            }
            ).Show();
        }

        /// <summary>
        /// Opens the truck master entry form after closing only the active child, then reuses or
        /// builds the instance kept in Program.frmZTruckMasterNew.
        /// </summary>
        private void mnuTruckMasterNew_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
                Form.ActiveForm.ActiveMdiChild.Close();

            // The null-or-empty-Name test decides between building the form by reflection and
            // showing the stored instance again.
            if (Program.frmZTruckMasterNew == null || Program.frmZTruckMasterNew.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuTruckMasterNew'");

                string strFrm = drm[0]["M_Form"].ToString();
                // Truck and branch masters resolve their class names under Forms.Account, so
                // M_Form for these menu rows must name a class in that namespace.
                Type fr = Type.GetType("ABM_6.Forms.Account." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZTruckMasterNew = frmgen;
                Program.frmZTruckMasterNew.MdiParent = this;
                Program.frmZTruckMasterNew.WindowState = FormWindowState.Maximized;
                Program.frmZTruckMasterNew.Show();
            }
            else
            {
                Program.frmZTruckMasterNew.MdiParent = this;
                Program.frmZTruckMasterNew.WindowState = FormWindowState.Maximized;
                Program.frmZTruckMasterNew.Show();
            }
        }
        /// <summary>
        /// Opens the truck master list with the same lookup and caching as the entry form, keyed on
        /// the mnuTruckMasterList row and stored in its own Program member, so the list and entry
        /// forms are cached separately.
        /// </summary>
        private void mnuTruckMasterList_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
                Form.ActiveForm.ActiveMdiChild.Close();
            if (Program.frmZTruckMasterList == null || Program.frmZTruckMasterList.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuTruckMasterList'");

                string strFrm = drm[0]["M_Form"].ToString();
                Type fr = Type.GetType("ABM_6.Forms.Account." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZTruckMasterList = frmgen;
                Program.frmZTruckMasterList.MdiParent = this;
                Program.frmZTruckMasterList.WindowState = FormWindowState.Maximized;
                Program.frmZTruckMasterList.Show();
            }
            else
            {
                Program.frmZTruckMasterList.MdiParent = this;
                Program.frmZTruckMasterList.WindowState = FormWindowState.Maximized;
                Program.frmZTruckMasterList.Show();
            }
        } 
        /// <summary>
        /// Opens the branch master entry form after closing only the active child and keeps the
        /// instance in Program.frmZBranchMasterNew.
        /// </summary>
        private void mnuBranchMasterNew_Click(object sender, EventArgs e)
        {

            if (Form.ActiveForm.ActiveMdiChild != null)
                Form.ActiveForm.ActiveMdiChild.Close();

            if (Program.frmZBranchMasterNew == null || Program.frmZBranchMasterNew.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuBranchMasterNew'");

                string strFrm = drm[0]["M_Form"].ToString();
                Type fr = Type.GetType("ABM_6.Forms.Account." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZBranchMasterNew = frmgen;
                Program.frmZBranchMasterNew.MdiParent = this;
                Program.frmZBranchMasterNew.WindowState = FormWindowState.Maximized;
                Program.frmZBranchMasterNew.Show();
            }
            else
            {
                Program.frmZBranchMasterNew.MdiParent = this;
                Program.frmZBranchMasterNew.WindowState = FormWindowState.Maximized;
                Program.frmZBranchMasterNew.Show();
            }
        } 
        /// <summary>
        /// Opens the branch master list, resolved from the mnuBranchMasterList row under
        /// Forms.Account and kept in Program.frmZBranchMasterList.
        /// </summary>
        private void mnuBranchMasterList_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
                Form.ActiveForm.ActiveMdiChild.Close();

            if (Program.frmZBranchMasterList == null || Program.frmZBranchMasterList.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuBranchMasterList'");

                string strFrm = drm[0]["M_Form"].ToString();
                Type fr = Type.GetType("ABM_6.Forms.Account." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZBranchMasterList = frmgen;
                Program.frmZBranchMasterList.MdiParent = this;
                Program.frmZBranchMasterList.WindowState = FormWindowState.Maximized;
                Program.frmZBranchMasterList.Show();
            }
            else
            {
                Program.frmZBranchMasterList.MdiParent = this;
                Program.frmZBranchMasterList.WindowState = FormWindowState.Maximized;
                Program.frmZBranchMasterList.Show();
            }
        }
        /// <summary>
        /// Closes every child and opens a new maximised truck type master; this form type is fixed
        /// in code and is not looked up from the menu table.
        /// </summary>
        private void mnuTruckTypeMaster_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Account.frmTruckTypeMaster()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        /// <summary>
        /// The station master menu item opens frmCityMaster, the same form type as the city master
        /// item below, as a separate new instance.
        /// </summary>
        private void mnuStationMaster_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Account.frmCityMaster()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        /// <summary>
        /// Uses the same form type and steps as the station master handler, so both menu items
        /// behave identically.
        /// </summary>
        private void cityMasterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Account.frmCityMaster()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        /// <summary>
        /// The transaction entry and list handlers from here on close every child and create a new
        /// maximised instance on each click, so no form object is reused between openings.
        /// </summary>
        private void mnuLREntryNew_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Transaction.frmLREntryNew()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        /// <summary>
        /// Opens the LR entry list the same way as the entry form above.
        /// </summary>
        private void mnuLREntryList_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Transaction.frmLREntryList()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        /// <summary>
        /// Opens the unit master after closing only the active child, then reuses or builds the
        /// form kept in Program.frmZUnitNew.
        /// </summary>
        private void mnuMasterUnit_Click(object sender, EventArgs e)
        {
            if (Form.ActiveForm.ActiveMdiChild != null)
                Form.ActiveForm.ActiveMdiChild.Close();

            if (Program.frmZUnitNew == null || Program.frmZUnitNew.Name == "")
            {
                // The class the menu row names resolves directly under the Forms namespace.
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuMasterUnit'");

                string strFrm = drm[0]["M_Form"].ToString();
                // The M_Form text is appended unchanged after the dot, so a value that carries a
                // further namespace segment also resolves here.
                Type fr = Type.GetType("ABM_6.Forms." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZUnitNew = frmgen;
                Program.frmZUnitNew.MdiParent = this;
                Program.frmZUnitNew.WindowState = FormWindowState.Maximized;
                Program.frmZUnitNew.Show();
            }
            else
            {
                Program.frmZUnitNew.MdiParent = this;
                Program.frmZUnitNew.WindowState = FormWindowState.Maximized;
                Program.frmZUnitNew.Show();
            }
        }

        /// <summary>
        /// Closes every child and opens a new maximised SR allocation form from the Forms
        /// namespace.
        /// </summary>
        private void mnuSRAllocation_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.frmSRAllocationNew()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }

        /// <summary>
        /// The order LR list and entry forms follow the close-all, new-instance steps, with nothing
        /// kept in Program.
        /// </summary>
        private void mnuOrderLREntryList_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Transaction.frmLROrderEntryList()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        private void mnuOrderLREntryNew_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Transaction.frmLROrderEntryNew()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        /// <summary>
        /// Opens a new maximised MF entry form once every child has closed.
        /// </summary>
        private void mnuMFEntryNew_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Transaction.frmMFEntryNew()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        private void mnuMFEntryList_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Transaction.frmMFEntryList()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        /// <summary>
        /// The invoice entry and list forms are likewise built new on each click after all children
        /// close.
        /// </summary>
        private void mnuInvoiceEntryNew_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Transaction.frmInvoiceEntryNew()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
        private void mnuInvoiceEntryList_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Transaction.frmInvoiceEntryList()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }

        /// <summary>
        /// The LR status menu item opens frmMFStatusUpdate, not an LR-named form.
        /// </summary>
        private void lRStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.Transaction.frmMFStatusUpdate()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }

        /// <summary>
        /// The MIS report handlers close every child first, then reuse or build a cached report
        /// form whose class name resolves under Reports.MISTransport.
        /// </summary>
        private void mnuOrderDetailReport_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            // Program.frmZMISOrderReport keeps the instance between clicks; null or an empty Name
            // sends control to the reflection branch.
            if (Program.frmZMISOrderReport == null || Program.frmZMISOrderReport.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuOrderDetailReport'");

                string strFrm = drm[0]["M_Form"].ToString();
                // The prefix here is Reports.MISTransport, so M_Form for report rows must name a
                // class in that namespace; a class anywhere else leaves fr null.
                Type fr = Type.GetType("ABM_6.Reports.MISTransport." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZMISOrderReport = frmgen;
                Program.frmZMISOrderReport.MdiParent = this;
                Program.frmZMISOrderReport.WindowState = FormWindowState.Maximized;
                Program.frmZMISOrderReport.Show();
            }
            else
            {
                Program.frmZMISOrderReport.MdiParent = this;
                Program.frmZMISOrderReport.WindowState = FormWindowState.Maximized;
                Program.frmZMISOrderReport.Show();
            }
        }
        /// <summary>
        /// Opens the LR detail report, keyed on the mnuLRDetailReport row and kept in
        /// Program.frmZMISLRReport.
        /// </summary>
        private void mnuLRDetailReport_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            if (Program.frmZMISLRReport == null || Program.frmZMISLRReport.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuLRDetailReport'");

                string strFrm = drm[0]["M_Form"].ToString();
                Type fr = Type.GetType("ABM_6.Reports.MISTransport." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZMISLRReport = frmgen;
                Program.frmZMISLRReport.MdiParent = this;
                Program.frmZMISLRReport.WindowState = FormWindowState.Maximized;
                Program.frmZMISLRReport.Show();
            }
            else
            {
                Program.frmZMISLRReport.MdiParent = this;
                Program.frmZMISLRReport.WindowState = FormWindowState.Maximized;
                Program.frmZMISLRReport.Show();
            }
        } 
        /// <summary>
        /// Opens the MF detail report, keyed on the mnuMFDetailReport row and kept in
        /// Program.frmZMISMFReport.
        /// </summary>
        private void mnuMFDetailReport_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            if (Program.frmZMISMFReport == null || Program.frmZMISMFReport.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuMFDetailReport'");

                string strFrm = drm[0]["M_Form"].ToString();
                Type fr = Type.GetType("ABM_6.Reports.MISTransport." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZMISMFReport = frmgen;
                Program.frmZMISMFReport.MdiParent = this;
                Program.frmZMISMFReport.WindowState = FormWindowState.Maximized;
                Program.frmZMISMFReport.Show();
            }
            else
            {
                Program.frmZMISMFReport.MdiParent = this;
                Program.frmZMISMFReport.WindowState = FormWindowState.Maximized;
                Program.frmZMISMFReport.Show();
            }
        }
        /// <summary>
        /// Opens the POS LR report; the filter text mnuMISPOSLrreport must match an M_Name value in
        /// Program.dtMenu, or drm[0] throws.
        /// </summary>
        private void mnuMISPOSLrreport_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            if (Program.frmZMISLRPOSReport == null || Program.frmZMISLRPOSReport.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuMISPOSLrreport'");

                string strFrm = drm[0]["M_Form"].ToString();
                Type fr = Type.GetType("ABM_6.Reports.MISTransport." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZMISLRPOSReport = frmgen;
                Program.frmZMISLRPOSReport.MdiParent = this;
                Program.frmZMISLRPOSReport.WindowState = FormWindowState.Maximized;
                Program.frmZMISLRPOSReport.Show();
            }
            else
            {
                Program.frmZMISLRPOSReport.MdiParent = this;
                Program.frmZMISLRPOSReport.WindowState = FormWindowState.Maximized;
                Program.frmZMISLRPOSReport.Show();
            }
        }
        /// <summary>
        /// This costing report and the next one use separate menu rows and separate Program
        /// members, so they can resolve to different classes and are cached independently.
        /// </summary>
        private void mnuMISLRCostingReport_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            if (Program.frmZMISLRCosting == null || Program.frmZMISLRCosting.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuMISLRCostingReport'");

                string strFrm = drm[0]["M_Form"].ToString();
                Type fr = Type.GetType("ABM_6.Reports.MISTransport." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZMISLRCosting = frmgen;
                Program.frmZMISLRCosting.MdiParent = this;
                Program.frmZMISLRCosting.WindowState = FormWindowState.Maximized;
                Program.frmZMISLRCosting.Show();
            }
            else
            {
                Program.frmZMISLRCosting.MdiParent = this;
                Program.frmZMISLRCosting.WindowState = FormWindowState.Maximized;
                Program.frmZMISLRCosting.Show();
            }
        }
        /// <summary>
        /// Opens the second costing report, keyed on the mnuMISLRCostingReport1 row and stored in
        /// Program.frmZMISLRCosting1.
        /// </summary>
        private void mnuMISLRCostingReport1_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            if (Program.frmZMISLRCosting1 == null || Program.frmZMISLRCosting1.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuMISLRCostingReport1'");

                string strFrm = drm[0]["M_Form"].ToString();
                Type fr = Type.GetType("ABM_6.Reports.MISTransport." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZMISLRCosting1 = frmgen;
                Program.frmZMISLRCosting1.MdiParent = this;
                Program.frmZMISLRCosting1.WindowState = FormWindowState.Maximized;
                Program.frmZMISLRCosting1.Show();
            }
            else
            {
                Program.frmZMISLRCosting1.MdiParent = this;
                Program.frmZMISLRCosting1.WindowState = FormWindowState.Maximized;
                Program.frmZMISLRCosting1.Show();
            }
        }
        /// <summary>
        /// Opens the outstanding report keyed on the mnuMISOutStandingR row and stored in
        /// Program.frmZMISOutStandingR.
        /// </summary>
        private void mnuMISOutStandingR_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            if (Program.frmZMISOutStandingR == null || Program.frmZMISOutStandingR.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuMISOutStandingR'");

                string strFrm = drm[0]["M_Form"].ToString();
                Type fr = Type.GetType("ABM_6.Reports.MISTransport." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZMISOutStandingR = frmgen;
                Program.frmZMISOutStandingR.MdiParent = this;
                Program.frmZMISOutStandingR.WindowState = FormWindowState.Maximized;
                Program.frmZMISOutStandingR.Show();
            }
            else
            {
                Program.frmZMISOutStandingR.MdiParent = this;
                Program.frmZMISOutStandingR.WindowState = FormWindowState.Maximized;
                Program.frmZMISOutStandingR.Show();
            }
        }
        /// <summary>
        /// The filter uses mnuMISOutstandingP, whose casing differs from the member
        /// frmZMISOutStandingP; only the filter text has to match the table.
        /// </summary>
        private void mnuMISOutstandingP_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            if (Program.frmZMISOutStandingP == null || Program.frmZMISOutStandingP.Name == "")
            {
                System.Data.DataRow[] drm = Program.dtMenu.Select("M_Name = 'mnuMISOutstandingP'");

                string strFrm = drm[0]["M_Form"].ToString();
                Type fr = Type.GetType("ABM_6.Reports.MISTransport." + strFrm);
                Form frmgen = (Form)Activator.CreateInstance(fr);
                Program.frmZMISOutStandingP = frmgen;
                Program.frmZMISOutStandingP.MdiParent = this;
                Program.frmZMISOutStandingP.WindowState = FormWindowState.Maximized;
                Program.frmZMISOutStandingP.Show();
            }
            else
            {
                Program.frmZMISOutStandingP.MdiParent = this;
                Program.frmZMISOutStandingP.WindowState = FormWindowState.Maximized;
                Program.frmZMISOutStandingP.Show();
            }
        }

        /// <summary>
        /// Closes every child and opens a new maximised email form from the Forms.SMS namespace.
        /// </summary>
        private void mnuSendEmail_Click(object sender, EventArgs e)
        {
            foreach (Form frmMDIChild in MdiChildren)
            {
                frmMDIChild.Close();
            }
            (new ABM_6.Forms.SMS.frmEmailNew()
            {
                MdiParent = this,
                WindowState = FormWindowState.Maximized
            }
            ).Show();
        }
    }
}
