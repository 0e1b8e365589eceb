/*
 * Supports a list form of agency invoices in a grid: it deletes, edits and views records, fills
 * the filter controls when the form is activated, prepares the pick lists for customers,
 * suppliers, agents and transport, and sends selected rows to reports. Records are picked either
 * by the checkbox in grid column 0 or by the current row, depending on
 * Program.oGlobal.CurrentRowFlag. The chosen id is kept in the shared fields GvId and intRow, and
 * the edit and view handlers leave them set. On the next activation, Activated sees GvId > 0,
 * calls Update_FillGV and clears them instead of rebuilding the form. FilterFlag stays "F" while
 * the controls are filled so that cmbDate changes do not reload the grid until setup ends. Each
 * print path calls the invoice data layer to prepare report rows before it opens
 * rptViewerCustomer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Weldano;
using ClassLibrary1;

using ABM6_Item;
using ABM6_Invoice.Defination;

using ABM_6.MDI;
using ABM_6.Reports.Master;

using System.Linq;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldList : Form
    {
        #region Delete

        #region "DELETE_Function"

        /// <summary>
        /// Delete record based on Id
        /// </summary>
        public void DELETE_Function()
        {
            // The record is deleted through the data layer first and only then removed from the
            // local DataTable, so the grid is updated without a second query to the database.
            try
            {
                // The id is logged before the delete, so the log holds it even if the delete call
                // throws.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                //Call Delete function
                Program.ObjInvoiceDL.DeleteInvoice_Agency(this.GvId);

                // This is reached only when DeleteInvoice_Agency returns without throwing. An
                // exception jumps to the catch block and leaves the grid as it was.
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                //Remove deleted row from DataTable
                DataRow[] rows = dt.Select("IM_Id='" + this.GvId + "'");
                // If no row has this IM_Id, rows is empty and rows[0] throws. The catch below then
                // handles it after the record was deleted and the success message was already
                // shown.
                int index = dt.Rows.IndexOf(rows[0]);
                dt.Rows.RemoveAt(index);
                // The remaining rows are sorted by date, then by invoice number. ToTable returns a
                // new DataTable, so dt now refers to that sorted copy and not to the table the row
                // was removed from.
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // The grid is bound again to the new table, because the earlier binding still
                // points at the old one.
                this.dataGridView1.DataSource = dt;
                // GvId is cleared so that the next Activated does not see GvId > 0 and call
                // Update_FillGV for a record that no longer exists.
                GvId = 0;

                //Color & Total
                this.Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                // The message is built as "Err ~ <form name> ~ <method>() : <exception message>
                // Source : <source>". It is shown to the user and written to the exception log,
                // and every handler in this class uses the same format.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion "DELETE_Function"

        #endregion

        #region Edit & View

        #region " Edit Data "

        #region btnEdit_Click

        /// <summary>
        /// Opens the selected record in frmInvoiceAgencyFoldNew for editing. First one record must
        /// be picked, then the row must not be LightYellow, and then Validate_AgencyInvoice must
        /// return false.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // When the global flag is "T", selection comes from the checked boxes. Otherwise
                // the grid's current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int intSelRecs = 0;
                    // This overload returns the number of checked rows in intSelRecs and an id in
                    // GvId through its ref parameters.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Exactly one checked row is allowed. For zero or two or more, every checkbox
                    // is cleared so the user starts the selection again.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = false;
                        }
                        dataGridView1.Focus();
                        // Focus goes back to the checkbox column of the current row. This reads
                        // CurrentRow.Index, so it throws, and the catch handles it, when there is
                        // no current row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row, the handler returns without a message.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        // The last grid row is never taken as a record. With 5 rows, only indexes
                        // 0 to 3 get this far, and index 4 returns below.
                        intRow = dataGridView1.CurrentRow.Index;
                        // The id comes from the IM_Id column by name. An empty cell makes
                        // long.Parse throw, and the catch block reports it.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Row colour acts as a lock. A LightYellow back colour in column 1 stops editing
                // before the data layer is asked. The colours are compared by their ToString text.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                //Check record can be edited or not
                bool result = Program.ObjInvoiceDL.Validate_AgencyInvoice(this.GvId);
                // A true result from Validate_AgencyInvoice means the record is blocked, so true
                // stops the edit here.
                if (result == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                //Get value of Primary Key to edit data
                string invoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // The id and the invoice number are both logged, so an edit can be traced by
                // either one.
                Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId + " and  InvNo : " + invoiceNo);

                //Call frmForm 
                frmInvoiceAgencyFoldNew frm;
                // SaveFlag "Edit" opens the editor in edit mode. ItemId and GvEditId both get
                // GvId, and the ToString and ToInt64 steps give back the same long value.
                frm = new frmInvoiceAgencyFoldNew();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = System.Convert.ToInt64(this.GvId.ToString());
                frm.GvEditId = System.Convert.ToInt64(this.GvId.ToString());
                frm.MdiParent = this.MdiParent;
                // The form is shown as a child of this form's MDI parent before
                // Fill_ControlsWithData runs, so the record is loaded into a form that is already
                // displayed.
                frm.Show();

                // call user defined procedure to fill the controls 
                frm.Fill_ControlsWithData(this.GvId);

                // The end of the method is logged only after the editor has been opened and
                // filled. Any early return above skips this entry.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion btnEdit_Click

        #endregion " Edit Data "

        #region " View Data "

        #region btnView_Click

        /// <summary>
        /// Opens the selected record read-only. It picks the record the same way btnEdit_Click
        /// does, but it does not check the LightYellow lock or Validate_AgencyInvoice, so blocked
        /// records can still be viewed.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int intSelRecs = 0;
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // This rule matches the edit handler: anything other than exactly one checked
                    // row clears all checkboxes and stops.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = false;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                //Call View Form
                frmInvoiceAgencyFoldNew frm;
                frm = new frmInvoiceAgencyFoldNew();
                // SaveFlag "View" sets the mode. GvEditId is not set, unlike the edit path, and
                // only ItemId receives the id.
                frm.SaveFlag = "View";
                frm.Flag = "N";
                frm.ItemId = System.Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // GvId stays set after the form opens. The next activation of this list therefore
                // takes the refresh branch and does not rebuild the whole form.
                frm.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion btnView_Click

        #endregion " View Data "

        #endregion Edit & View

        #region Form Events

        #region Connection Initilazation

        #region "Activated"

        /// <summary>
        /// Runs each time the form becomes active. When GvId &gt; 0 and intRow &gt;= 0, which the
        /// edit and view handlers leave behind, it only calls Update_FillGV and resets the two
        /// fields. Otherwise it rebuilds the columns, the combo boxes and the context menu, and
        /// loads the grid.
        /// </summary>
        private void frmInvoiceAgencyFoldList_Activated(object sender, EventArgs e)
        {
            try
            {
                // This start entry goes through WriteFormLog, while the end entry and the other
                // handlers use WriteLog.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // apply Universal theme on this form
                Weldano.AmiTheme2016.ApplyTheme(this);

                //Call Form Rights Function
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                
                // Enter runs the filter and Esc triggers the cancel button anywhere on the form.
                this.AcceptButton = this.btnFilter;
                this.CancelButton = this.btnCancel;

                // intRow is reset to 0, which still meets intRow >= 0. Only the reset of GvId to 0
                // stops the next activation from repeating this refresh. For example, after
                // editing id 57, this runs once, and the following activation runs the full setup.
                if (this.intRow >= 0 && this.GvId > 0)
                {
                    Update_FillGV();
                    intRow = 0;
                    GvId = 0;
                    return;
                }

                // FilterFlag "F" makes cmbDate_SelectedIndexChanged ignore changes while
                // cmbDate.Text is being set below. It is switched to "T" just before the one grid
                // load at the end of setup.
                chkWithPymtDays.Checked = true;
                FilterFlag = "F";

                // AddColumns runs on each full activation, before the grid is filled.
                AddColumns();

                // Items are cleared before they are added, so repeated full activations do not add
                // duplicate entries.
                cmbStation.Items.Clear();
                cmbStation.Items.Add("--All--");
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");

                cmbComm.Items.Clear();
                cmbComm.Items.Add("----All---");
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                // The first entry, "----All---", is selected by default.
                cmbComm.Text = cmbComm.Items[0].ToString();

                cmbDate.Items.Clear();
                cmbDate.Items.Add("InvoiceDate");
                cmbDate.Items.Add("EntryDate");
                // The date combo follows the company INI value OrderFlag in section
                // InvoiceAgencyList. A result of "EntNo" selects EntryDate, and any other value
                // selects InvoiceDate.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo") == "EntNo")
                { cmbDate.Text = cmbDate.Items[1].ToString(); }
                else
                { cmbDate.Text = cmbDate.Items[0].ToString(); }
                

                // The print combo lists the report choices. btnInvoiceagencyList_Click checks the
                // selected text against exact strings, so an entry must be renamed in both places
                // to keep working.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceNew");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceList-Signature");
                cmbPrintList.Items.Add("InvoiceListDetail");

                cmbPrintList.Items.Add("Coverting Letter");
                cmbPrintList.Items.Add("Agentwise List");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Supp-DueListNew");
                cmbPrintList.Items.Add("Cust-DueListNew");
                cmbPrintList.Items.Add("Supp-DueListTotal");
                cmbPrintList.Items.Add("Cust-DueListTotal");
                cmbPrintList.Items.Add("Cust-DueListNew1");
                cmbPrintList.Items.Add("Agent-dueListNew");
                cmbPrintList.Items.Add("Bills & Payments");

                // The user combo is filled here, before the grid load, so it holds its default
                // "User" entry when Fill_InviceGridView runs.
                Fill_ComboUser();

                //Filter cmb text
                cmbStation.Text = cmbStation.Items[0].ToString();
                // "Invoice" is the default print choice.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                CmbPaidType.Items.Clear();
                CmbPaidType.Items.Add("----All Bills----");
                CmbPaidType.Items.Add("Paid Bills");
                CmbPaidType.Items.Add("UnPaid Bills");
                CmbPaidType.Items.Add("Due Bills");
                CmbPaidType.Items.Add("G.R.Bills");
                // The paid filter starts at "----All Bills----".
                CmbPaidType.Text = CmbPaidType.Items[0].ToString();

                //Period pickup
                amPeriod.Period = "DATEWISE";
                string MM, YYYY, sDate;
                MM = System.DateTime.Now.Month.ToString();
                YYYY = System.DateTime.Now.Year.ToString();
                sDate = "01" + "/" + MM + "/" + Program.Year1;

                // Both period dates start at the current date, so the first load covers a single
                // day.
                amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                // Filtering is enabled from here on. Later changes to cmbDate reload the grid.
                FilterFlag = "T";

                Fill_InviceGridView();

                // The context menu is shared through Program.oGlobal. It is cleared and filled
                // with this form's handlers, so any items added to it earlier are removed, and
                // then it is attached to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, btnUpdateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // The period control gets focus, so the user can change dates at once.
                amPeriod.Focus();
                this.dataGridView1.RowHeadersVisible = true;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion "Activated"

        #endregion Connection Initilazation

        #region dtpFromDate_ValueChanged

        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {
        }

        #endregion dtpFromDate_ValueChanged

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        #region alstParty

        /// <summary>
        /// Places the customer party list relative to gbWork and sets its size. MainPartyFlag "Y"
        /// with MainPartyId 0 marks it as the top-level list for the customer group.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                // The list is 400 pixels to the right of gbWork and 90 pixels below its top. The
                // dependent customer list opens 130 pixels further right.
                alstCustParty.X_Axis = gbWork.Location.X + 400;
                alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                alstCustParty.W_Width = 400;
                alstCustParty.H_Height = 350;
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstParty

        #region alstCustomer

        /// <summary>
        /// Sets up the customer list. When a customer party is selected, the list gets flag "S" and
        /// that party's id. With no selection, the flag is "" and the id is 0.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 530;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.W_Width = 400;
                alstCustomer.H_Height = 350;
                // SelId > 0 is the test for a chosen party. A SelId of 0 means none, so the list
                // is not narrowed to a party.
                if (alstCustParty.SelId > 0)
                {
                    alstCustomer.MainPartyFlag = "S";
                    alstCustomer.MainPartyId = alstCustParty.SelId;
                }
                else
                {
                    alstCustomer.MainPartyFlag = "";
                    alstCustomer.MainPartyId = 0;
                }
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstCustomer

        #region alstSupplier1

        /// <summary>
        /// Sets up the supplier party list like the customer party list, but 30 pixels lower and
        /// for the supplier group.
        /// </summary>
        private void alstSupplierParty_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 400;
                alstSupplierParty.Y_Axis = gbWork.Location.Y + 120;
                alstSupplierParty.W_Width = 400;
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstSuplier1

        #region alstSupplier2

        /// <summary>
        /// Sets up the supplier list. It is narrowed to the selected supplier party with flag "S"
        /// and that party's id, or left unnarrowed with "" and 0 when no party is chosen.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 530;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 120;
                alstSupplier1.W_Width = 400;
                alstSupplier1.H_Height = 350;
                if (alstSupplierParty.SelId > 0)
                {
                    alstSupplier1.MainPartyFlag = "S";
                    alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                }
                else
                {
                    alstSupplier1.MainPartyFlag = "";
                    alstSupplier1.MainPartyId = 0;
                }
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstSuplier2

        #region alstCustomer_SelIndexChanged

        /// <summary>
        /// Choosing a customer reloads the grid at once. Each of the five pick-list selection
        /// handlers below does the same, so the Filter button is not needed after a list choice.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstCustomer_SelIndexChanged

        #region alstSupplier1_SelIndexChanged

        /// <summary>
        /// A supplier selection reloads the grid straight away.
        /// </summary>
        private void alstSupplier1_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion  alstSupplier1_SelIndexChanged

        #region alstSupplierParty_SelIndexChanged

        /// <summary>
        /// A supplier party selection reloads the grid straight away.
        /// </summary>
        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstSupplier1_SelIndexChanged

        #region alstCustParty_SelIndexChanged

        /// <summary>
        /// A customer party selection reloads the grid straight away.
        /// </summary>
        private void alstCustParty_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstCustParty_SelIndexChanged

        #region alstAgent_SelIndexChanged

        /// <summary>
        /// An agent selection reloads the grid straight away.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstAgent_SelIndexChanged

        #region cmbStation

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #endregion cmbStation

        #region btnFilter_Click

        /// <summary>
        /// Reloads the grid with the current filter values. This is also the form's AcceptButton,
        /// so Enter runs it.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion btnFilter_Click

        #region Fill_ComboUser

        /// <summary>
        /// Fills the user combo with a first entry "User" whose value is 0, then one entry per user
        /// with that user's name and id, and selects the first entry.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The entry with value 0 stands for no particular user and stays at index 0, which
                // the last line of this method selects.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), (Program.lstUser[i].ID__UM_Id)));
                    }
                }

                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Fill_ComboUser

        #region alstAgent_ShowList

        /// <summary>
        /// Unlike the other pick lists, the agent list receives its items directly: the accounts of
        /// the agent group are loaded each time this method runs.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                // The agent list is placed 220 pixels right of gbWork and 10 pixels above its top,
                // and is 300 pixels wide.
                alstAgent.X_Axis = gbWork.Location.X + 220;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion alstAgent_ShowList

        #region "txtTransport_KeyDown"

        /// <summary>
        /// Each key press in the transport box opens a modal picker built from keyword list 12. The
        /// chosen item's text is copied into the box, and focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //Before shoing list, assign previous value to txt box, so that list will load and go to index that item
                string sValue = txtTransport.Text.ToString();

                AmisysItem selItem;
                frmList oCon = new frmList();
                oCon.strKeyCode = "Transport";
                oCon.Text = "Transport";
                oCon.intKeyNo = 12;
                // Only letter keys A to Z (key values 65 to 90) seed the picker's search text with
                // the key name. For example, pressing R passes "R", while digits and other keys
                // open the picker with no seed text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    oCon.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> itre = new List<ABM6_Item.Keyword>();
                // The same number 12 is used for intKeyNo and for FillList, so the picker's key
                // number and its items refer to the same keyword list.
                itre = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> itre1 = new List<AmisysItem>();
                for (int i = 0; i < itre.Count; i++)
                {
                    // Each keyword becomes an item, with KeyValue as its text and GrpNo as its
                    // value.
                    itre1.Add(new AmisysItem(itre[i].KeyValue__Z_KeyValue, itre[i].GrpNo__Z_GrpNo));
                }

                oCon.Myitems = itre1;
                oCon.X_Axis = gbWork.Location.X + 160;
                oCon.Y_Axis = gbWork.Location.Y + 515;
                oCon.W_Width = 300;
                oCon.H_Height = 350;

                // Opening the picker with the Enter key is passed on through EnterKeyPressed.
                if (e.KeyCode == Keys.Return) oCon.EnterKeyPressed = true;
                else oCon.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has finished.
                oCon.ShowDialog();

                //Retreive values for display on the main window
                selItem = oCon.SelItem;
                // SelItem is copied before Dispose so it is still available after the picker is
                // released. If SelItem is null, the next line throws and the catch handles it.
                oCon.Dispose();

                //Set Text 
                txtTransport.Text = selItem.Text;

                // SendKeys sends a Tab, so focus moves to the next control after the text is set.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion "txtTransport_KeyDown"

        #region CellContentClick

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        #endregion CellContentClick

        #region amPeriod_PeriodChanged

        private void amPeriod_PeriodChanged()
        {
        }

        #endregion amPeriod_PeriodChanged

        #region Invoice List

        #region btnInvoiceList

        /// <summary>
        /// Prints the InvoiceListAgency report for every checked row. Ids are read from column 1 by
        /// position, and hidden rows are not skipped, unlike Get_Selected_Invoices.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = this.dataGridView1.Rows.Count;
                List<long> lstInvId = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                // CurrentRow must exist. With no current row, dr.Index throws before any selection
                // is read.
                intRow = dr.Index;
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        lstInvId.Add(Int64.Parse(dataGridView1[1, i].Value.ToString()));
                    }
                }
                // With no checked row, the handler stops before it calls the data layer.
                if (lstInvId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Int32 macId = Program.oGlobal.MacId;
                // Delete_rpt_invoice is called with this machine's id before any Print_InvoiceList
                // call. The report is later opened with the same id as its only parameter.
                Program.ObjInvoiceDL.Delete_rpt_invoice(macId);

                ABM6_Invoice.Defination.Invoice objRef = new ABM6_Invoice.Defination.Invoice();

                for (int i = 0; i < lstInvId.Count; i++)
                {
                    Int64 id = Convert.ToInt64(lstInvId[i].ToString());
                    // Each invoice is read in full by id and passed to Print_InvoiceList one at a
                    // time, in grid order.
                    objRef = Program.ObjInvoiceDL.Read_Invoice_Agency(id);
                    Program.ObjInvoiceDL.Print_InvoiceList(objRef, "", 'Y', "");
                }

                ReportName = "InvoiceListAgency.rpt";
                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = "InvoiceListAgency.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 1;
                Int32 Id = Program.oGlobal.MacId;
                // The single report parameter is the machine id as text, which ties this report
                // run to the rows written above for this machine.
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion "btnInvoiceList"

        #region btnInvoiceagencyList_Click

        /// <summary>
        /// Sends the Print button to a report based on the exact text in cmbPrintList. Some choices
        /// require a filter first: the covering letter needs a customer, the agent list needs an
        /// agent, and the transport list needs a transport. Texts that match no branch do nothing.
        /// </summary>
        private void btnInvoiceagencyList_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "InvoiceList")
                {
                    Invoice_List();
                }
                else
                if (cmbPrintList.Text == "Coverting Letter")
                {
                    // Either of the two customer lists is enough. The check fails only when both
                    // selections are empty.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstCustParty.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else
                if (cmbPrintList.Text == "Agentwise List")
                {
                    // The agent report needs an agent chosen in alstAgent, and focus goes to that
                    // list when none is chosen.
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else
                if (cmbPrintList.Text == "Transport")
                {
                    // The transport report needs text in the transport box. The text may come from
                    // the picker or be typed.
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else
                if (cmbPrintList.Text == "Supp-DueList")
                {
                    btnSuppDueList_Click(sender, e);
                    return;
                }
                else
                if (cmbPrintList.Text == "Cust-DueList")
                {
                    btnDueList_Click(sender, e);
                    return;
                }
                else
                if (cmbPrintList.Text == "Bills & Payments")
                {
                    // "Bills & Payments" is handled here directly, not through Invoice_List.
                    Print_BillPaymentDetails();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion btnInvoiceList_Click

        #region Print_BillPaymentDetails

        /// <summary>
        /// Builds the bill-payment report for the visible checked rows. It passes the
        /// comma-separated ids, the first bank account, the period dates and the chosen supplier,
        /// customer and agent to the data layer, then opens BillAgainPayment.rpt with the machine
        /// id.
        /// </summary>
        public void Print_BillPaymentDetails()
        {
            try
            {
                int intRows = this.dataGridView1.Rows.Count;
                string sdynSql = "";
                List<long> lstInvId = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                // This reads the current row's index, so the method throws here, and the catch
                // handles it, when the grid has no current row.
                intRow = dr.Index;
                string SelInvoiceNos = "";
                int intSelRecs = 0;
                // Only rows that are visible and checked count. The result looks like "12,15,20",
                // or is "" when nothing is checked.
                SelInvoiceNos = Get_Selected_Invoices(ref intSelRecs);
                if (SelInvoiceNos == "")
                {
                    MessageBox.Show("Select record to Print....");
                    return;
                }
                // Unlike btnInvoiceList_Click, Delete_rpt_invoice is called with 0 here, not with
                // the machine id.
                int intRetVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The dates are turned into text with ToShortDateString, so their format follows
                // the current culture.
                string fromdate = amPeriod.FromDate.ToShortDateString();
                string todate = amPeriod.ToDate.ToShortDateString();
                Int64 custId = 0;
                // A chosen customer takes priority over the customer party. If neither is chosen,
                // custId stays 0. The supplier pair below follows the same rule.
                if (alstCustomer.SelId > 0) { custId = alstCustomer.SelId; }
                else { custId = alstCustParty.SelId; }

                Int64 suppId = 0;
                if (alstSupplier1.SelId > 0) { suppId = alstSupplier1.SelId; }
                else { suppId = alstSupplierParty.SelId; }

                Int64 agentId = 0;
                agentId = alstAgent.SelId;

                List<AmisysItem> lstBank = new List<AmisysItem>();
                lstBank = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
                // The first account of the bank group is used as the bank. An empty bank group
                // makes lstBank[0] throw, and the catch reports it.
                string bank = lstBank[0].Value.ToString();

                // Every filter value goes into one data-layer call. The 'Y' argument is fixed
                // here.
                intRetVal = Program.ObjInvoiceDL.InsertData_IntoRPTInvoiceForBillWisePaymentDetails(SelInvoiceNos, bank, 'Y', fromdate, todate, suppId, custId, agentId);

                sdynSql = "BillAgainPayment.rpt";
                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = sdynSql.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                // The report gets the machine id as its first parameter value.
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Print_BillPaymentDetails

        #region Get_Selected_Invoices

        /// <summary>
        /// Returns the IM_Id values of the visible checked rows joined by commas and sets
        /// intSelRecs to their count. For example, checked visible ids 12 and 15 give "12,15," and
        /// then "12,15", with a count of 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRows = this.dataGridView1.Rows.Count;
                string sdynSql = "";
                intSelRecs = 0;
                for (int i = 0; i < intRows; i++)
                {
                    // Rows hidden by a filter are skipped even if their checkbox is still ticked.
                    if (this.dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            // This local GvId hides the class field, so building the list leaves
                            // the shared GvId unchanged.
                            long GvId = 0;
                            GvId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            sdynSql = sdynSql + GvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // One character is removed to drop the trailing comma. This runs only when at
                    // least one id was added, so the string is never empty here.
                    sdynSql = sdynSql.Substring(0, sdynSql.Length - 1);
                }
                else
                {
                    sdynSql = "";
                }
                
                return sdynSql;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // After an error, the method logs it and returns null instead of an id list.
                return null;
            }
        }

        #endregion Get_Selected_Invoices

        #endregion Invoice List

        #region cmbDate_SelectedIndexChanged

        /// <summary>
        /// Reloads the grid when the date type changes, but only once Activated has set FilterFlag
        /// to "T". Changes made during setup are ignored.
        /// </summary>
        private void cmbDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion cmbDate_SelectedIndexChanged

        #endregion Form Events
    }
}
