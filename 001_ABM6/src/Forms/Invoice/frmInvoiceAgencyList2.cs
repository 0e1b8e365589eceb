/*
 * Lists agency invoices in a grid and lets the user filter, view, edit, delete and print them. On
 * a full activation the form fills its filter combos, sets a seven-day date range, loads the grid
 * through Fill_InviceGridView and binds the shared context menu to this form's handlers.
 * Activations that follow a view, edit or delete only reload the grid. Those three actions resolve
 * one invoice id into the GvId field, taken either from exactly one checked row or from the grid's
 * current row depending on Program.oGlobal.CurrentRowFlag, and pass it to a child form or to the
 * data layer. Printing writes rows into report tables through the invoice data layer and then
 * opens a report viewer.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList2 : Form
    {
        /// <summary>
        /// Deletes one invoice after a chain of checks: resolve the id, refuse highlighted rows,
        /// refuse when Validate_AgencyInvoice returns true, ask for confirmation, then call
        /// DELETE_Function, which reads the GvId field set here.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The Start and End log lines carry the form name and the current method name read
                // through reflection, so the log shows which handler ran.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int iCheckedCount = 0;

                // With the flag "T" the target comes from the check boxes in column 0; any other
                // value uses the grid's current row instead.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices writes the number of checked rows into iCheckedCount
                    // and an id into GvId through the ref parameters.
                    Get_Selected_Invoices(ref iCheckedCount, ref GvId);

                    // Exactly one checked row is required; two checked rows or none both show the
                    // warning and stop here.
                    if (iCheckedCount > 1 || iCheckedCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Every row's check box is reset to 0, so after the warning the user
                        // starts the selection over.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        // Putting the current cell in column 0 of the current row lets the user
                        // tick a box straight away.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row there is nothing to act on, and the method returns
                    // without a message.
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The last row of the grid is never acted on; with 10 rows, a current index of
                    // 9 returns here.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // The id is read from the "IM_Id" column as text and parsed, so a null or
                        // non-numeric cell throws and ends in the catch below.
                        GvId = ((Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString())));
                    }
                }

                // Rows whose column 1 cell has a LightYellow back color cannot be deleted; the two
                // colors are compared by their ToString text rather than by value.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A true result from Validate_AgencyInvoice blocks the delete, shows a warning and
                // writes the same text to the log.
                bool IsExist = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);

                if (IsExist)
                {
                    // LogMessage is a form field reused by every handler, so it holds only the
                    // latest message.
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                String InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                // Only a Yes answer deletes; No leaves the record untouched and the method goes on
                // to log its End line.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        break;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Any exception in the handler is shown to the user with the form name, method
                // name, message and source, and written to the exception log; each handler below
                // follows the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the invoice whose id is in the GvId field, so callers must set GvId first. GvId
        /// stays set afterwards, which makes the next Activated take its short path: reload the
        /// grid and reset the field.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_Agency(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The grid reload runs only when DeleteInvoice_Agency returned without throwing; a
                // failure jumps to the catch and the grid keeps the row.
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Edit follows the same selection, color and Validate_AgencyInvoice steps as delete, then
        /// opens the invoice in frmInvoiceAgencyFoldNew with SaveFlag "Edit" instead of deleting
        /// it.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int iCheckedCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    Get_Selected_Invoices(ref iCheckedCount, ref GvId);

                    if (iCheckedCount > 1 || iCheckedCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }

                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = ((Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString())));
                    }
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                bool IsExist = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);

                if (IsExist)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                String InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // The edit id and invoice number are logged before the child form is created.
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);

                // The child form gets the id both as ItemId and GvEditId and shares this form's
                // MDI parent, so it opens inside the same main window.
                frmInvoiceAgencyFoldNew objfrm = new frmInvoiceAgencyFoldNew();
                objfrm.SaveFlag = "Edit";
                objfrm.Flag = "N";
                objfrm.ItemId = Convert.ToInt64(GvId.ToString());
                objfrm.GvEditId = Convert.ToInt64(GvId.ToString());
                objfrm.MdiParent = this.MdiParent;
                objfrm.Show();
                // Data is filled after Show, so the child form's Load handling has already run
                // when its controls receive the invoice.
                objfrm.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// View resolves the id the same way as edit, but skips the LightYellow and
        /// Validate_AgencyInvoice checks, so rows refused for edit and delete can still be opened
        /// with SaveFlag "View".
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int iCheckedCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    Get_Selected_Invoices(ref iCheckedCount, ref GvId);

                    if (iCheckedCount > 1 || iCheckedCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = ((Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString())));
                    }
                }

                frmInvoiceAgencyFoldNew objfrm = new frmInvoiceAgencyFoldNew();
                objfrm.SaveFlag = "View";
                objfrm.Flag = "N";
                objfrm.ItemId = Convert.ToInt64(GvId.ToString());
                objfrm.MdiParent = this.MdiParent;
                objfrm.Show();
                objfrm.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form becomes active. Theme and user rights are applied first, then
        /// the handler either only reloads the grid after a child action or performs the full setup
        /// of combos, dates, grid and menu.
        /// </summary>
        private void frmInvoiceAgencyList2_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // While the form is active, Enter triggers the filter button and Escape the cancel
                // button.
                this.AcceptButton = btnFilter;
                this.CancelButton = btnCancel;

                // GvId is set by view, edit and delete, so a positive value here means the user is
                // coming back from one of them; only the grid is reloaded, and both fields go back
                // to 0 so the next activation does not take this path again.
                if (intRow >= 0 && GvId > 0)
                {
                    Fill_InviceGridView();
                    intRow = 0;
                    GvId = 0;
                    return;
                }

                // FilterFlag stays "F" while the combos and dates are being filled and is set to
                // "T" just before the grid load.
                FilterFlag = "F";

                AddColumns();

                cmbStation.Items.Clear();
                cmbStation.Items.Add("--All--");
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");

                cmbDate.Items.Clear();
                cmbDate.Items.Add("InvoiceDate");
                cmbDate.Items.Add("EntryDate");

                cmbPrintList.Items.Clear();

                cmbPrintList.Items.Clear();
                // These texts are matched exactly in btnInvoiceagencyList_Click, so renaming an
                // entry needs the same change there.
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("Coverting Letter");
                cmbPrintList.Items.Add("Agentwise List");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Supp-DueList");
                cmbPrintList.Items.Add("Cust-dueList");
                cmbPrintList.Items.Add("Cust-dueList1");
                cmbPrintList.Items.Add("Agent-dueList");
                cmbPrintList.Items.Add("Bills & Payments");

                Fill_ComboUser();

                // Each combo starts on its first entry, which for station and paid type is the
                // "all" choice.
                cmbStation.Text = cmbStation.Items[0].ToString();
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                CmbPaidType.Items.Clear();
                CmbPaidType.Items.Add("----All Bills----");
                CmbPaidType.Items.Add("Paid Bills");
                CmbPaidType.Items.Add("UnPaid Bills");
                CmbPaidType.Text = CmbPaidType.Items[0].ToString();

                // The default period is date-wise from seven days ago up to now; activating on the
                // 15th gives the 8th to the 15th, both at the current time of day.
                this.amPeriod.Period = "DATEWISE";

                String FmonthNo = System.DateTime.Now.Month.ToString();
                String FYear = System.DateTime.Now.Year.ToString();

                String TmonthNo = "01/" + FmonthNo + "/" + Program.Year1;

                this.amPeriod.FromDate = System.DateTime.Now.AddDays(-7);
                this.amPeriod.ToDate = System.DateTime.Now;

                cmbDate.Text = cmbDate.Items[0].ToString();

                FilterFlag = "T";

                Fill_InviceGridView();

                // CMenuStrip is shared through Program.oGlobal, so each full setup clears it and
                // adds this form's handlers before attaching it to the grid; the menu entries call
                // the same click handlers as the buttons.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, this.btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, this.btnUpdateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, this.btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.button1_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                this.amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Places the customer party popup at an offset from gbWork and sets it to list main
        /// parties (flag "Y", id 0) of the customer group in Program.MyCmp2.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                this.alstCustParty.X_Axis = gbWork.Location.X + 400;
                this.alstCustParty.Y_Axis = gbWork.Location.Y + 90;

                this.alstCustParty.W_Width = 400;
                this.alstCustParty.H_Height = 350;
                this.alstCustParty.MainPartyFlag = "Y";
                this.alstCustParty.MainPartyId = 0;
                this.alstCustParty.objCmp = Program.MyCmp2;
                this.alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The customer list depends on the party list: when a party is chosen it is filtered with
        /// flag "S" and that party's SelId, otherwise with flag "" and id 0.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                this.alstCustomer.X_Axis = gbWork.Location.X + 530;
                this.alstCustomer.Y_Axis = gbWork.Location.Y + 90;

                this.alstCustomer.W_Width = 400;
                this.alstCustomer.H_Height = 350;

                if (alstCustParty.SelId > 0)
                {
                    // By Party
                    this.alstCustomer.MainPartyFlag = "S";
                    this.alstCustomer.MainPartyId = alstCustParty.SelId;
                }
                else
                {
                    this.alstCustomer.MainPartyFlag = "";
                    this.alstCustomer.MainPartyId = 0;
                }

                this.alstCustomer.objCmp = Program.MyCmp2;
                this.alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same setup as the customer party list but for the supplier group, placed 30 pixels
        /// lower.
        /// </summary>
        private void alstSupplierParty_ShowList()
        {
            try
            {
                this.alstSupplierParty.X_Axis = gbWork.Location.X + 400;
                this.alstSupplierParty.Y_Axis = gbWork.Location.Y + 120;

                this.alstSupplierParty.W_Width = 400;
                this.alstSupplierParty.H_Height = 350;
                this.alstSupplierParty.MainPartyFlag = "Y";
                this.alstSupplierParty.MainPartyId = 0;
                this.alstSupplierParty.objCmp = Program.MyCmp2;
                this.alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Depends on the supplier party list the same way the customer list depends on the
        /// customer party list.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                this.alstSupplier1.X_Axis = gbWork.Location.X + 530;
                this.alstSupplier1.Y_Axis = gbWork.Location.Y + 120;

                this.alstSupplier1.W_Width = 400;
                this.alstSupplier1.H_Height = 350;

                if (alstSupplierParty.SelId > 0)
                {
                    // By Party
                    this.alstSupplier1.MainPartyFlag = "S";
                    this.alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                }
                else
                {
                    this.alstSupplier1.MainPartyFlag = "";
                    this.alstSupplier1.MainPartyId = 0;
                }

                this.alstSupplier1.objCmp = Program.MyCmp2;
                this.alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each selection change in one of the five popup lists reloads the grid with the current
        /// filters.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplier1_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustParty_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The filter button, which is also the AcceptButton, reloads the grid with the current
        /// filters.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the user combo with a first "User" entry of value 0, followed by one entry per
        /// user in Program.lstUser with the user name as text and the user id as value, then
        /// selects the first entry. With no users only the "User" entry is listed.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem((Program.lstUser[i].User__UM_User.ToString()), (Program.lstUser[i].ID__UM_Id)));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike the party lists, the agent popup gets its items here, loaded from the agent
        /// account group each time it is shown.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                this.alstAgent.X_Axis = gbWork.Location.X + 680;
                this.alstAgent.Y_Axis = gbWork.Location.Y - 35;

                this.alstAgent.W_Width = 300;
                this.alstAgent.H_Height = 350;

                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the transport box opens a modal picker over the transport keywords; the
        /// chosen item's text replaces the box content and a Tab then moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String strInputText = txtTransport.Text.ToString();

                AmisysItem SelectedItem;

                // A fresh frmList is built for each key press and disposed once the choice has
                // been read.
                ABM_6.MDI.frmList objfrm = new ABM_6.MDI.frmList();
                objfrm.strKeyCode = "Transport";
                objfrm.Text = "Transport";
                objfrm.intKeyNo = 12;

                // To Get The Character Pressed When Entering The TextBox
                if (e.KeyValue >= 'A' && e.KeyValue <= 'Z')
                    objfrm.InputText = e.KeyCode.ToString();

                // The keyword list is loaded with the same number as intKeyNo; each keyword
                // becomes an item with its KeyValue as text and its GrpNo as value.
                List<ABM6_Item.Keyword> lstRate = new List<ABM6_Item.Keyword>();
                lstRate = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> myitem = new List<AmisysItem>();
                for (int i = 0; i < lstRate.Count; i++)
                {
                    myitem.Add(new AmisysItem(lstRate[i].KeyValue__Z_KeyValue, (Int64)lstRate[i].GrpNo__Z_GrpNo));
                }
                objfrm.Myitems = myitem;
                // The picker is placed relative to gbWork, like the popup lists.
                objfrm.X_Axis = gbWork.Location.X + 160;
                objfrm.Y_Axis = gbWork.Location.Y + 515;
                objfrm.W_Width = 300;
                objfrm.H_Height = 350;
                // A Return key press is passed to the picker as EnterKeyPressed.
                if (e.KeyCode == Keys.Return)
                    objfrm.EnterKeyPressed = true;
                else
                    objfrm.EnterKeyPressed = false;
                objfrm.ShowDialog();
                SelectedItem = objfrm.SelItem;
                // SelItem is read before Dispose, and its Text then fills the box.
                objfrm.Dispose();
                txtTransport.Text = SelectedItem.Text;

                // SendKeys sends a Tab to the focused control, moving focus to the next control in
                // tab order.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints the invoice list for every checked row, not just one; ids come from column 1 of
        /// each row whose column 0 check box is true.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // intRow is set from the current row; with no current row, reading its Index
                // throws and the catch reports it.
                int AllRowCount = dataGridView1.Rows.Count;
                List<long> GvSelId = new List<long>();
                System.Windows.Forms.DataGridViewRow SelectedRow = new System.Windows.Forms.DataGridViewRow();
                SelectedRow = dataGridView1.CurrentRow;
                intRow = SelectedRow.Index;

                for (int i = 0; i < AllRowCount; i++)
                {
                    // Convert.ToBoolean turns a null cell value into false, so check boxes never
                    // touched count as unchecked.
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        GvSelId.Add(long.Parse(dataGridView1[1, i].Value.ToString()));
                    }
                }
                if (GvSelId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #region "Print Invoice List Button"
                int RecCnt;
                int iMacID = Program.oGlobal.MacId;

                // Report rows for this machine id are cleared first, then each selected invoice is
                // read and written through Print_InvoiceList.
                RecCnt = Program.ObjInvoiceDL.Delete_rpt_invoice(iMacID);

                ABM6_Invoice.Defination.Invoice objItem = new ABM6_Invoice.Defination.Invoice();

                for (int i = 0; i < GvSelId.Count; i++)
                {
                    // Each id is read back as a full invoice with Read_Invoice_Agency, and objItem
                    // is replaced on every pass.
                    Int64 iCNId = Convert.ToInt64(GvSelId[i].ToString());

                    objItem = Program.ObjInvoiceDL.Read_Invoice_Agency(iCNId);

                    RecCnt = Program.ObjInvoiceDL.Print_InvoiceList(objItem, "", 'Y', "");
                }

                // The viewer gets one parameter, the machine id, the same value passed to
                // Delete_rpt_invoice above.
                ReportName = "InvoiceListAgency.rpt";
                ABM_6.Reports.Master.rptViewerCustomer objFrm = new ABM_6.Reports.Master.rptViewerCustomer();
                objFrm.ReportName = "InvoiceListAgency.rpt";
                objFrm.ReportPath = Program.oGlobal.RptPath;
                objFrm.ParameterFieldCount = 1;

                int MacId = Program.oGlobal.MacId;
                objFrm.item[0] = Program.oGlobal.MacId.ToString();
                objFrm.Show();
                #endregion
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Dispatches on the exact text of cmbPrintList. The first four choices print through
        /// Invoice_List after requiring whatever that choice needs: a customer or party, an agent,
        /// or a transport. The due lists and "Bills &amp; Payments" go to their own methods.
        /// </summary>
        private void btnInvoiceagencyList_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "InvoiceList")
                {
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    // The covering letter needs either a customer or a customer party; an empty
                    // SelText in both stops here and focuses the party list.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstCustParty.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    // The agentwise list needs an agent chosen in the agent popup.
                    if (alstAgent.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    // The transport list needs a transport name, usually picked through the
                    // key-down picker on txtTransport.
                    if (txtTransport.Text == "")
                    {
                        System.Windows.Forms.MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    // The due-list choices reuse other button handlers and pass on the same sender
                    // and event args.
                    btnSuppDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Cust-dueList")
                {
                    btnDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Bills & Payments")
                {
                    Print_BillPaymentDetails();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints bill-wise payment details for the checked invoices. The selected ids come back
        /// from Get_Selected_Invoices as one string, report rows are rebuilt from them together
        /// with the period, party, agent and bank filters, and then BillAgainPayment.rpt is opened.
        /// </summary>
        public void Print_BillPaymentDetails()
        {

            #region "Print InvoiceWise payment details List Button"
            try
            {
                int AllRowCount = dataGridView1.Rows.Count;
                String ReportName = "";
                List<long> GvSelId = new List<long>();
                System.Windows.Forms.DataGridViewRow SelectedRow = new System.Windows.Forms.DataGridViewRow();
                SelectedRow = dataGridView1.CurrentRow;
                // As in the invoice list print, a missing current row makes Index throw and ends
                // in the catch.
                intRow = SelectedRow.Index;
                String GvSelIds = "";
                int RecCnt;
                int SelCount = 0;

                // A null result ends silently and an empty string warns the user; any other string
                // goes unchanged to the insert call below.
                GvSelIds = Get_Selected_Invoices(ref SelCount);
                if (GvSelIds == null)
                    return;

                if (GvSelIds == "")
                {
                    MessageBox.Show("Select record to Print....");
                    return;
                }

                // Report rows are cleared by calling Delete_rpt_invoice with 0.
                RecCnt = Program.ObjInvoiceDL.Delete_rpt_invoice((Int64)0);

                // Both dates are passed as short date strings in the current culture's format.
                String FDate = amPeriod.FromDate.ToShortDateString();
                String TDate = amPeriod.ToDate.ToShortDateString();
                Int64 CId = 0;
                Int64 AgId = 0;

                // A specific customer takes priority over the customer party; when no customer is
                // chosen, CId falls back to the party list's SelId.
                if (alstCustomer.SelId > 0)
                {
                    CId = alstCustomer.SelId;
                }
                else
                {
                    CId = alstCustParty.SelId;
                }

                Int64 SId = 0;
                // Suppliers follow the same rule: the specific supplier first, otherwise the
                // supplier party.
                if (alstSupplier1.SelId > 0)
                {
                    SId = alstSupplier1.SelId;
                }
                else
                {
                    SId = alstSupplierParty.SelId;
                }

                // The agent filter is taken straight from the agent list's SelId.
                AgId = alstAgent.SelId;

                // Bank
                List<AmisysItem> lstBank = new List<AmisysItem>();
                // The bank code is the Value of the first account in the bank group; an empty
                // group makes lstBank[0] throw and the catch reports it.
                lstBank = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());

                String sBankCode = lstBank[0].Value.ToString();

                // All the filters collected above go to one insert call, whose result is stored in
                // RecCnt and not checked further.
                RecCnt = Program.ObjInvoiceDL.InsertData_IntoRPTInvoiceForBillWisePaymentDetails(GvSelIds, sBankCode, 'Y', FDate, TDate, SId, CId, AgId);

                ReportName = "BillAgainPayment.rpt";

                ABM_6.Reports.Master.rptViewerCustomer objFrm = new ABM_6.Reports.Master.rptViewerCustomer();
                objFrm.ReportName = ReportName.ToString();
                objFrm.ReportPath = Program.oGlobal.RptPath;
                objFrm.ParameterFieldCount = 3;
                // The viewer's first parameter is the machine id.
                objFrm.item[0] = Program.oGlobal.MacId.ToString();
                objFrm.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }


    }
}
