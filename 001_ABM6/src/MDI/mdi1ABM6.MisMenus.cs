/*
 * Menu and toolbar click handlers for the main MDI window open the child form or dialog that
 * matches each entry. Most handlers follow one path. They close every open MDI child. They then
 * reuse a form instance cached in a static Program field, or, when that field is null or its Name
 * is empty, they build a new one. To build it, they look up the menu's row in Program.dtMenu, join
 * a fixed namespace to the row's M_Form value, create that type by reflection, cache it, and show
 * it maximized inside this window. Program.dtMenu and the cached fields are shared static state,
 * so dtMenu must already be filled before any of these entries is clicked. A few handlers create a
 * fixed form on every click, some only forward to other handlers, and the account dialog picks a
 * modal form from global flags.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using ABM_6.Forms;
using ABM_6.Setting;
using MySql.Data.MySqlClient;

namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {
        #region mnuAccountDialog_Click()
        /// <summary>
        /// Opens a modal master dialog whose type depends on whether any MDI child is open and on
        /// the global flags. With no child open, the account form is always shown. With children
        /// open and ShortCutFlag equal to "T", FormTypeFlag picks the form. An unmatched
        /// FormTypeFlag, or any other ShortCutFlag, falls back to the account form. No child is
        /// closed here, and ShowDialog blocks this handler until the dialog is dismissed.
        /// </summary>
        private void mnuAccountDialog_Click(object sender, EventArgs e)
        {
            // Walks MdiChildren to count them; only zero versus non-zero matters to the branch
            // below.
            int childCount = 0;
            foreach (Form ChildForm in MdiChildren)
            {
                childCount++;
            }
            if (childCount == 0)
            {

                ABM_6.Forms.Account.frmAccountNew obj = new ABM_6.Forms.Account.frmAccountNew();
                // The post-increment gives each dialog opened here the next number: if
                // childFormNumber is 3, the title becomes "Window 3" and the field moves on to 4.
                obj.Text = "Window " + childFormNumber++;
                // Set before ShowDialog so the value is already on the form when the modal loop
                // starts; the form itself decides what "T" does.
                obj.AllowDilogFlag = "T";
                obj.ShowDialog();
            }
            else
            {
                if (Program.ShortCutFlag == "T")
                {
                    if (Program.FormTypeFlag == "I")
                    {
                        // The item and HC cases forward to other handlers instead of building a
                        // form here, so a change to those handlers also changes what this shortcut
                        // opens.
                        mnuMasterItemDialog_Click(sender, e);
                    }
                    else if (Program.FormTypeFlag == "HC")
                    {
                        hSNDialogToolStripMenuItem_Click(sender, e);
                    }
                    else if (Program.FormTypeFlag == "C")
                    {
                        // FormTypeFlag is compared by exact string, so a lowercase or padded value
                        // matches nothing and drops to the account form in the final else.
                        ABM_6.Forms.Account.frmCustomerNew obj = new ABM_6.Forms.Account.frmCustomerNew();
                        obj.Text = "Window " + childFormNumber++;
                        obj.AllowDilogFlag = "T";
                        obj.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "B")
                    {
                        // The "B" and "H" cases open the same agent form; only the "H" case
                        // presets a group number.
                        ABM_6.Forms.Account.frmAgentNew obj = new ABM_6.Forms.Account.frmAgentNew();
                        obj.Text = "Window " + childFormNumber++;
                        obj.AllowDilogFlag = "T";
                        obj.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "H")
                    {
                        // The object initializer sets GrpNo from Program.oGlobal.GrpHaste right
                        // after construction, before the title and flag lines run, so the form
                        // holds the group value before it is shown.
                        ABM_6.Forms.Account.frmAgentNew obj = new ABM_6.Forms.Account.frmAgentNew { GrpNo = Program.oGlobal.GrpHaste };
                        obj.Text = "Window " + childFormNumber++;
                        obj.AllowDilogFlag = "T";
                        obj.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "S")
                    {
                        // Same steps as the other cases: numbered title, AllowDilogFlag "T", then
                        // a modal show.
                        ABM_6.Forms.Account.frmSupplierNew obj = new ABM_6.Forms.Account.frmSupplierNew();
                        obj.Text = "Window " + childFormNumber++;
                        obj.AllowDilogFlag = "T";
                        obj.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "M")
                    {
                        // Same numbered-title and flag setup, applied to the salesman form.
                        ABM_6.Forms.Account.frmSalesManNew obj = new ABM_6.Forms.Account.frmSalesManNew();
                        obj.Text = "Window " + childFormNumber++;
                        obj.AllowDilogFlag = "T";
                        obj.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "T")
                    {
                        // Unlike the cases above, this one sets a numbered title but leaves
                        // AllowDilogFlag at whatever the form defaults to.
                        ABM_6.Forms.Account.frmTransportNew obj = new ABM_6.Forms.Account.frmTransportNew();
                        obj.Text = "Window " + childFormNumber++;
                        obj.ShowDialog();
                    }
                    else if (Program.FormTypeFlag == "L")
                    {
                        // Gets neither a numbered title nor AllowDilogFlag, and childFormNumber is
                        // not advanced by this case.
                        ABM_6.Forms.Account.frmColorNew obj = new ABM_6.Forms.Account.frmColorNew();
                        obj.ShowDialog();
                    }
                    else
                    {
                        // Catch-all for any FormTypeFlag not listed above while the shortcut flag
                        // is "T".
                        ABM_6.Forms.Account.frmAccountNew obj = new ABM_6.Forms.Account.frmAccountNew();
                        obj.Text = "Window " + childFormNumber++;
                        obj.AllowDilogFlag = "T";
                        obj.ShowDialog();
                    }


                }
                else
                {
                    // Reached when children are open but ShortCutFlag is anything other than "T";
                    // it shows the same account dialog as the no-child case.
                    ABM_6.Forms.Account.frmAccountNew obj = new ABM_6.Forms.Account.frmAccountNew();
                    obj.Text = "Window " + childFormNumber++;
                    obj.AllowDilogFlag = "T";
                    obj.ShowDialog();
                }
            }
            
        }
        #endregion
        #region mnuAgentCommNew_Click(object sender, EventArgs e)
        /// <summary>
        /// Shows the single agent commission entry form kept in Program.frmZAgentCommissionNew,
        /// creating and caching it the first time.
        /// </summary>
        private void mnuAgentCommNew_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                // Closing every child first means the requested form is the only MDI child once it
                // is shown.
                ChildForm.Close();
            }

            // A null field means no instance was ever stored. An empty Name is also treated as
            // needing a fresh instance, so both cases rebuild the form and replace the cached
            // reference.
            if (Program.frmZAgentCommissionNew == null || Program.frmZAgentCommissionNew.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuAgentCommNew'");
                // _r[0] needs at least one dtMenu row whose M_Name equals this menu name; with no
                // row, indexing throws IndexOutOfRangeException, and with several rows only the
                // first row's M_Form is used.
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Commission." + formName + "");

                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                // Type.GetType with a namespace-qualified name and no assembly searches the
                // calling assembly and the core library. For example, M_Form "frmX" looks up
                // ABM_6.Forms.Commission.frmX. A name that resolves to nothing gives null, and
                // CreateInstance then throws; a type that is not a Form fails the cast. The
                // instance is stored here so later clicks take the reuse branch.
                Program.frmZAgentCommissionNew = Frm;
                Program.frmZAgentCommissionNew.MdiParent = this;
                Program.frmZAgentCommissionNew.WindowState = FormWindowState.Maximized;
                Program.frmZAgentCommissionNew.Show();
            }
            else
            {
                // Show Form	
                Program.frmZAgentCommissionNew.MdiParent = this;
                // A reused instance is re-parented and maximized again before Show, so it appears
                // the same way a fresh one does.
                Program.frmZAgentCommissionNew.WindowState = FormWindowState.Maximized;
                Program.frmZAgentCommissionNew.Show();
            }


        }
        #endregion
        #region mnuAgentCommList_Click(object sender, EventArgs e)
        /// <summary>
        /// Same create-or-reuse steps as the entry handler above, but keyed on the mnuAgentCommList
        /// row and cached in its own field, so the list and entry forms are separate instances.
        /// </summary>
        private void mnuAgentCommList_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            // Each handler checks only its own cached field, so opening a different menu never
            // hands back this form.
            if (Program.frmZAgentCommissionList == null || Program.frmZAgentCommissionList.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuAgentCommList'");
                // The Select argument is a DataTable filter expression; the quoted text must match
                // the stored M_Name value, compared under the table's CaseSensitive setting.
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Commission." + formName + "");

                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZAgentCommissionList = Frm;
                Program.frmZAgentCommissionList.MdiParent = this;
                Program.frmZAgentCommissionList.WindowState = FormWindowState.Maximized;
                Program.frmZAgentCommissionList.Show();
            }
            else
            {
                // Show Form	
                Program.frmZAgentCommissionList.MdiParent = this;
                Program.frmZAgentCommissionList.WindowState = FormWindowState.Maximized;
                Program.frmZAgentCommissionList.Show();
            }
        }
        #endregion

        #region toolsms_Click(object sender, EventArgs e)
        /// <summary>
        /// Forwards to the SMS menu handler so the toolbar button and the menu entry behave
        /// identically.
        /// </summary>
        private void toolsms_Click(object sender, EventArgs e)
        {
            sendSMSToolStripMenuItem_Click(sender, e);
        }
        #endregion
        #region toolReferesh_Click(object sender, EventArgs e)
        private void toolReferesh_Click(object sender, EventArgs e)
        {
            // Builds a DatabaseField from Program.MyCmp2 and calls WriteDBStructIni on it; nothing
            // here catches exceptions, so the success message only appears if that call returns
            // normally.
            LorraTor.DatabaseField objDatabaseField = new LorraTor.DatabaseField(Program.MyCmp2);
            objDatabaseField.WriteDBStructIni();
            MessageBox.Show("DataBase Refreshed Successfully...", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion
        #region mnuMISsalepurchaseregister_Click(object sender, EventArgs e)
        /// <summary>
        /// Resolves its form under ABM_6.Reports.MISAccount rather than a Forms namespace, so the
        /// M_Form text for this menu row must name a class in that reports namespace.
        /// </summary>
        private void mnuMISsalepurchaseregister_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            // Same null-or-empty-Name test as the handlers above, applied to the register's own
            // cached field.
            if (Program.frmZMISsalepurchaseregister == null || Program.frmZMISsalepurchaseregister.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuMISsalepurchaseregister'");
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Reports.MISAccount." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZMISsalepurchaseregister = Frm;
                Program.frmZMISsalepurchaseregister.MdiParent = this;
                Program.frmZMISsalepurchaseregister.WindowState = FormWindowState.Maximized;
                Program.frmZMISsalepurchaseregister.Show();
            }
            else
            {
                // Show Form	
                Program.frmZMISsalepurchaseregister.MdiParent = this;
                Program.frmZMISsalepurchaseregister.WindowState = FormWindowState.Maximized;
                Program.frmZMISsalepurchaseregister.Show();
            }
        }
        #endregion
        #region mnuMISbankcashregisters_Click(object sender, EventArgs e)
        /// <summary>
        /// Same MISAccount namespace and create-or-reuse steps as the register handler above, keyed
        /// on the mnuMISbankcashregisters row.
        /// </summary>
        private void mnuMISbankcashregisters_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            // Once built, this instance is kept in Program.frmZMISbankcashregisters and reused on
            // later clicks unless its Name is empty.
            if (Program.frmZMISbankcashregisters == null || Program.frmZMISbankcashregisters.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuMISbankcashregisters'");
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Reports.MISAccount." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZMISbankcashregisters = Frm;
                Program.frmZMISbankcashregisters.MdiParent = this;
                Program.frmZMISbankcashregisters.WindowState = FormWindowState.Maximized;
                Program.frmZMISbankcashregisters.Show();
            }
            else
            {
                // Show Form	
                Program.frmZMISbankcashregisters.MdiParent = this;
                Program.frmZMISbankcashregisters.WindowState = FormWindowState.Maximized;
                Program.frmZMISbankcashregisters.Show();
            }
        }
        #endregion
        #region mnuMISoutstandingreports_Click(object sender, EventArgs e)
        /// <summary>
        /// Create-or-reuse for the mnuMISoutstandingreports row, also resolved under
        /// ABM_6.Reports.MISAccount.
        /// </summary>
        private void mnuMISoutstandingreports_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            if (Program.frmZMISoutstandingreports == null || Program.frmZMISoutstandingreports.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuMISoutstandingreports'");
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Reports.MISAccount." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZMISoutstandingreports = Frm;
                Program.frmZMISoutstandingreports.MdiParent = this;
                Program.frmZMISoutstandingreports.WindowState = FormWindowState.Maximized;
                Program.frmZMISoutstandingreports.Show();
            }
            else
            {
                // Show Form	
                Program.frmZMISoutstandingreports.MdiParent = this;
                Program.frmZMISoutstandingreports.WindowState = FormWindowState.Maximized;
                Program.frmZMISoutstandingreports.Show();
            }
        }
        #endregion
        #region mnuMISStockports_Click(object sender, EventArgs e)
        /// <summary>
        /// Create-or-reuse for the mnuMISStockports row; the dtMenu key must keep this exact
        /// spelling for the lookup to find a row.
        /// </summary>
        private void mnuMISStockports_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            if (Program.frmZMISStockports == null || Program.frmZMISStockports.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuMISStockports'");
                String formName = _r[0]["M_Form"].ToString();

                // General Code
                Type FormType = Type.GetType("ABM_6.Reports.MISAccount." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZMISStockports = Frm;
                Program.frmZMISStockports.MdiParent = this;
                Program.frmZMISStockports.WindowState = FormWindowState.Maximized;
                Program.frmZMISStockports.Show();
            }
            else
            {
                // Show Form	
                Program.frmZMISStockports.MdiParent = this;
                Program.frmZMISStockports.WindowState = FormWindowState.Maximized;
                Program.frmZMISStockports.Show();
            }
        }
        #endregion
        #region mnuSalesPurchaseMonthlySummary_Click(object sender, EventArgs e)
        /// <summary>
        /// The only handler here that resolves its form under ABM_6.Reports.Analysis; the row key
        /// is mnuSalesPurchaseMonthlySummary while the cache field is
        /// Program.frmZSalesPurchaseSummary.
        /// </summary>
        private void mnuSalesPurchaseMonthlySummary_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            if (Program.frmZSalesPurchaseSummary == null || Program.frmZSalesPurchaseSummary.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuSalesPurchaseMonthlySummary'");
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Reports.Analysis." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZSalesPurchaseSummary = Frm;
                Program.frmZSalesPurchaseSummary.MdiParent = this;
                Program.frmZSalesPurchaseSummary.WindowState = FormWindowState.Maximized;
                Program.frmZSalesPurchaseSummary.Show();
            }
            else
            {
                // Show Form	
                Program.frmZSalesPurchaseSummary.MdiParent = this;
                Program.frmZSalesPurchaseSummary.WindowState = FormWindowState.Maximized;
                Program.frmZSalesPurchaseSummary.Show();
            }
        }
        #endregion
        #region mnuSunMasterGroupNew_Click(object sender, EventArgs e)
        /// <summary>
        /// The dtMenu key is spelled mnuSunMasterGroupNew, matching the handler name, while the
        /// cached field is frmZSubGroupNew; the lookup text and the table row must stay in step.
        /// </summary>
        private void mnuSunMasterGroupNew_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            // Resolved under ABM_6.Forms.Account, like the vehicle forms further down.
            if (Program.frmZSubGroupNew == null || Program.frmZSubGroupNew.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuSunMasterGroupNew'");
                String formName = _r[0]["M_Form"].ToString();

                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Account." + formName + "");



                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZSubGroupNew = Frm;
                Program.frmZSubGroupNew.MdiParent = this;
                Program.frmZSubGroupNew.WindowState = FormWindowState.Maximized;
                Program.frmZSubGroupNew.Show();
            }
            else
            {
                // Show Form	
                Program.frmZSubGroupNew.MdiParent = this;
                Program.frmZSubGroupNew.WindowState = FormWindowState.Maximized;
                Program.frmZSubGroupNew.Show();
            }
        }
        #endregion
        #region mnuSunMasterGroupList_Click(object sender, EventArgs e)
        /// <summary>
        /// List counterpart of the group handler above, with its own row key and its own cached
        /// field.
        /// </summary>
        private void mnuSunMasterGroupList_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            if (Program.frmZSubGroupList == null || Program.frmZSubGroupList.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuSunMasterGroupList'");
                String formName = _r[0]["M_Form"].ToString();

                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Account." + formName + "");



                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZSubGroupList = Frm;
                Program.frmZSubGroupList.MdiParent = this;
                Program.frmZSubGroupList.WindowState = FormWindowState.Maximized;
                Program.frmZSubGroupList.Show();
            }
            else
            {
                // Show Form	
                Program.frmZSubGroupList.MdiParent = this;
                Program.frmZSubGroupList.WindowState = FormWindowState.Maximized;
                Program.frmZSubGroupList.Show();
            }
        }
        #endregion

        #region mnuSubMasterItemGroupNew_Click(object sender, EventArgs e)
        /// <summary>
        /// Resolves its form under ABM_6.Forms.Item; the same namespace is used for the list below
        /// and for both catalogue handlers.
        /// </summary>
        private void mnuSubMasterItemGroupNew_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            // Any instance whose Name is empty is replaced by a fresh one; the old reference in
            // the field is simply overwritten.
            if (Program.frmZItemsubGroupNew == null || Program.frmZItemsubGroupNew.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuSubMasterItemGroupNew'");
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Item." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZItemsubGroupNew = Frm;
                Program.frmZItemsubGroupNew.MdiParent = this;
                Program.frmZItemsubGroupNew.WindowState = FormWindowState.Maximized;
               Program.frmZItemsubGroupNew.Show();
            }
            else
            {
                // Show Form	
               Program.frmZItemsubGroupNew.MdiParent = this;
               Program.frmZItemsubGroupNew.WindowState = FormWindowState.Maximized;
               Program.frmZItemsubGroupNew.Show();
            }
        }
        #endregion
        #region mnuSubMasterItemGroupList_Click(object sender, EventArgs e)
        /// <summary>
        /// List counterpart of the item subgroup entry handler, with its own row key and cached
        /// field.
        /// </summary>
        private void mnuSubMasterItemGroupList_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            if (Program.frmZItemsubGroupList == null || Program.frmZItemsubGroupList.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuSubMasterItemGroupList'");
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Item." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZItemsubGroupList = Frm;
                Program.frmZItemsubGroupList.MdiParent = this;
                Program.frmZItemsubGroupList.WindowState = FormWindowState.Maximized;
                Program.frmZItemsubGroupList.Show();
            }
            else
            {
                // Show Form	
                Program.frmZItemsubGroupList.MdiParent = this;
                Program.frmZItemsubGroupList.WindowState = FormWindowState.Maximized;
                Program.frmZItemsubGroupList.Show();
            }
        }
        #endregion

        #region checkAccountBalanceToolStripMenuItem2_Click(object sender, EventArgs e)
        /// <summary>
        /// Forwards to checkAccountBalanceToolStripMenuItem_Click_1, so this entry has no logic of
        /// its own.
        /// </summary>
        private void checkAccountBalanceToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            checkAccountBalanceToolStripMenuItem_Click_1(sender, e);
        }
        #endregion
        #region  checkItemBalanceToolStripMenuItem1_Click(object sender, EventArgs e)
        /// <summary>
        /// Forwards to transferItemSrockToolStripMenuItem_Click, so this entry opens whatever that
        /// handler opens.
        /// </summary>
        private void checkItemBalanceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            transferItemSrockToolStripMenuItem_Click(sender, e);
        }
        #endregion

        #region mnuItemCatalogueNew_Click(object sender, EventArgs e)
        /// <summary>
        /// Create-or-reuse for the mnuItemCatalogueNew row under ABM_6.Forms.Item.
        /// </summary>
        private void mnuItemCatalogueNew_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            if (Program.frmZItemCatalogueNew == null || Program.frmZItemCatalogueNew.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuItemCatalogueNew'");
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Item." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZItemCatalogueNew = Frm;
                Program.frmZItemCatalogueNew.MdiParent = this;
                Program.frmZItemCatalogueNew.WindowState = FormWindowState.Maximized;
                Program.frmZItemCatalogueNew.Show();
            }
            else
            {
                // Show Form	
                Program.frmZItemCatalogueNew.MdiParent = this;
                Program.frmZItemCatalogueNew.WindowState = FormWindowState.Maximized;
                Program.frmZItemCatalogueNew.Show();
            }
        }
        #endregion
        #region mnuItemCatalogueList_Click(object sender, EventArgs e)
        /// <summary>
        /// List counterpart of the catalogue entry handler above, with its own row key and cached
        /// field.
        /// </summary>
        private void mnuItemCatalogueList_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            if (Program.frmZItemCatalogueList == null || Program.frmZItemCatalogueList.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuItemCatalogueList'");
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Item." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZItemCatalogueList = Frm;
                Program.frmZItemCatalogueList.MdiParent = this;
                Program.frmZItemCatalogueList.WindowState = FormWindowState.Maximized;
                Program.frmZItemCatalogueList.Show();
            }
            else
            {
                // Show Form	
                Program.frmZItemCatalogueList.MdiParent = this;
                Program.frmZItemCatalogueList.WindowState = FormWindowState.Maximized;
                Program.frmZItemCatalogueList.Show();
            }
        }
        #endregion

        #region catalogueCreationNewToolStripMenuItem_Click(object sender, EventArgs e)
        /// <summary>
        /// The dtMenu key here is the menu item's own control name, and the type is resolved under
        /// ABM_6.Forms.Voucher rather than the Item namespace used by the catalogue handlers above.
        /// </summary>
        private void catalogueCreationNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            // Cached separately from the item catalogue forms, so the two catalogue menus never
            // share an instance.
            if (Program.frmZStockCatalogueNew == null || Program.frmZStockCatalogueNew.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'catalogueCreationNewToolStripMenuItem'");
                String formName = _r[0]["M_Form"].ToString();

                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Voucher." +  formName + "");

                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZStockCatalogueNew = Frm;
                Program.frmZStockCatalogueNew.MdiParent = this;
                Program.frmZStockCatalogueNew.WindowState = FormWindowState.Maximized;
                Program.frmZStockCatalogueNew.Show();
            }
            else
            {
                // Show Form	
                Program.frmZStockCatalogueNew.MdiParent = this;
                Program.frmZStockCatalogueNew.WindowState = FormWindowState.Maximized;
                Program.frmZStockCatalogueNew.Show();
            }
        }
        #endregion
        #region catalogueCreationListToolStripMenuItem_Click(object sender, EventArgs e)
        /// <summary>
        /// List counterpart of the handler above, also resolved under ABM_6.Forms.Voucher.
        /// </summary>
        private void catalogueCreationListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            if (Program.frmZStockCatalogueList == null || Program.frmZStockCatalogueList.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'catalogueCreationListToolStripMenuItem'");
                String formName = _r[0]["M_Form"].ToString();

                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Voucher." + formName + "");

                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZStockCatalogueList = Frm;
                Program.frmZStockCatalogueList.MdiParent = this;
                Program.frmZStockCatalogueList.WindowState = FormWindowState.Maximized;
                Program.frmZStockCatalogueList.Show();
            }
            else
            {
                // Show Form	
                Program.frmZStockCatalogueList.MdiParent = this;
                Program.frmZStockCatalogueList.WindowState = FormWindowState.Maximized;
                Program.frmZStockCatalogueList.Show();
            }
        }
        #endregion

        #region mnumergeItems_Click(object sender, EventArgs e)
        /// <summary>
        /// No cache and no dtMenu lookup: every click closes the children and creates a new merge
        /// form, which is shown at its own default size rather than maximized.
        /// </summary>
        private void mnumergeItems_Click(object sender, EventArgs e)
        {
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }
            ABM_6.Forms.Utilites.frmMergedItem obj_Halfy = new ABM_6.Forms.Utilites.frmMergedItem() { MdiParent = this };
            obj_Halfy.Show();
        }
        #endregion
        #region mnumergeAccounts_Click(object sender, EventArgs e)
        /// <summary>
        /// Same fixed-form path as the item merge handler, here for the frmmergedBill form.
        /// </summary>
        private void mnumergeAccounts_Click(object sender, EventArgs e)
        {
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }
            ABM_6.Forms.Utilites.frmmergedBill obj_Halfy = new ABM_6.Forms.Utilites.frmmergedBill() { MdiParent = this };
            obj_Halfy.Show();
        }
        #endregion
        #region mnuMSetting_Click(object sender, EventArgs e)
        /// <summary>
        /// Creates a new settings form on every click; the initializer sets the parent and
        /// maximizes it before Show.
        /// </summary>
        private void mnuMSetting_Click(object sender, EventArgs e)
        {
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }
            Setting.frmsetting fs = new Setting.frmsetting() { MdiParent = this, WindowState = FormWindowState.Maximized };
            fs.Show();
        }
        #endregion
        #region mnuMadminSetting_Click(object sender, EventArgs e)
        /// <summary>
        /// Same fixed, maximized path as the settings handler above, for frmSettingINI.
        /// </summary>
        private void mnuMadminSetting_Click(object sender, EventArgs e)
        {
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }
            Setting.frmSettingINI fs = new Setting.frmSettingINI() { MdiParent = this, WindowState = FormWindowState.Maximized };
            fs.Show();
        }
        #endregion
        #region importDataToolStripMenuItem_Click(object sender, EventArgs e)
        /// <summary>
        /// Opens frmrestore from this window's own namespace as a non-maximized child, creating a
        /// new instance each time.
        /// </summary>
        private void importDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }
            ABM_6.MDI.frmrestore obj_frmrestore = new ABM_6.MDI.frmrestore() { MdiParent = this };
            obj_frmrestore.Show();
        }
        #endregion
        #region mnuvehicleNew_Click(object sender, EventArgs e)
        /// <summary>
        /// Create-or-reuse for the mnuvehicleNew row, resolved under ABM_6.Forms.Account.
        /// </summary>
        private void mnuvehicleNew_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            // The vehicle entry and list forms each keep their own cached field, so each can be
            // reused independently.
            if (Program.frmZvehicleNew == null || Program.frmZvehicleNew.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuvehicleNew'");
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Account." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZvehicleNew = Frm;
                Program.frmZvehicleNew.MdiParent = this;
                Program.frmZvehicleNew.WindowState = FormWindowState.Maximized;
                Program.frmZvehicleNew.Show();
            }
            else
            {
                // Show Form	
                Program.frmZvehicleNew.MdiParent = this;
                Program.frmZvehicleNew.WindowState = FormWindowState.Maximized;
                Program.frmZvehicleNew.Show();
            }
        }
        #endregion

        #region mnuvehicleList_Click(object sender, EventArgs e)
        /// <summary>
        /// List counterpart of the vehicle entry handler, with its own row key and cache.
        /// </summary>
        private void mnuvehicleList_Click(object sender, EventArgs e)
        {
            // Close All opened Child Forms
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }

            if (Program.frmZvehicleList == null || Program.frmZvehicleList.Name == "")
            {
                // Get Form Name
                DataRow[] _r = Program.dtMenu.Select("M_Name = 'mnuvehicleList'");
                String formName = _r[0]["M_Form"].ToString();



                // General Code
                Type FormType = Type.GetType("ABM_6.Forms.Account." + formName + "");


                // On Create an Object of Form
                Form Frm = (Form)Activator.CreateInstance(FormType);
                Program.frmZvehicleList = Frm;
                Program.frmZvehicleList.MdiParent = this;
                Program.frmZvehicleList.WindowState = FormWindowState.Maximized;
                Program.frmZvehicleList.Show();
            }
            else
            {
                // Show Form	
                Program.frmZvehicleList.MdiParent = this;
                Program.frmZvehicleList.WindowState = FormWindowState.Maximized;
                Program.frmZvehicleList.Show();
            }
        }
        #endregion

        #region changeYearToolStripMenuItem_Click(object sender, EventArgs e)
        /// <summary>
        /// Opens the year change form only when Program.CurrentYear is exactly equal to the string
        /// tested below. Any other value, including the same year written in another format, shows
        /// a message and opens nothing.
        /// </summary>
        private void changeYearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.CurrentYear == "2017-2018")
            {

                // Children are closed only inside the matching branch, so when the check fails the
                // user's open forms stay as they were.
                foreach (Form ChildForm in MdiChildren)
                {
                    ChildForm.Close();
                }
                // Shown in the Normal window state instead of maximized, and a new instance is
                // created on each successful click.
                frmYearChanges1819 obj_frmYearChange = new frmYearChanges1819() { MdiParent = this, WindowState = FormWindowState.Normal };
                obj_frmYearChange.Show();
            }
            else
            {
                // The refusal leaves every open child untouched and creates no year change form.
                MessageBox.Show("Login In 2017-2018 Year");
            }

        }
        #endregion
    }
}
