/*
 * Handles entry and editing of a purchase return invoice on a Windows form. When the form is first
 * activated, it builds the grid columns and resets every control. Fill_ControlsWithData loads a
 * stored invoice into the controls and the item grid. btnSave_Click then checks the dates, the
 * reference number, duplicates, items and amounts, and saves through
 * ObjPurchaseDL.Save_PurchaseReturn as a new or an edited record. ObjInvoice, GvId, SaveFlag and
 * blnGridChanged are shared between these steps, and the static dgFocusFlag records whether the
 * item grid has focus for the Space-key toggle.
 */
#region Using Directives
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM6_Invoice.Defination;
using ClassLibrary1;
#endregion
namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRRESNew : Form
    {
        /// <summary>
        /// Loads invoice Id through ObjPurchaseDL.Read_Invoice into ObjInvoice and copies its
        /// fields into the header controls, the item grid and the totals. The customer chosen here
        /// is also kept in EditCustId and EditCustName. GvId is set to Id, which btnSave_Click
        /// passes to the duplicate check.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            { 
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);
                // The customer id is read as text and parsed with int.Parse, so a value outside
                // the int range or not numeric throws and is reported by the catch below.
                alstcustomerNew.SelId=int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText= ObjInvoice.CustName.ToString();
                EditCustId = alstcustomerNew.SelId;
                EditCustName = alstcustomerNew.SelText;                
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                
                // Only the exact stored value "Cash" shows "Cash Sale"; any other value, including
                // an empty one, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit=="Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtPrefix.Text= ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text  = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text =  ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text= ObjInvoice.LRNo__IM_LRNo.ToString();
                txtPurchaseInvNo.Text= ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                dtpLrDate.Value=  ObjInvoice.LRDate__IM_LRDate;
                dtpChallanDate.Value=ObjInvoice.ChallanDate__IM_ChallanDate;
                txtOrderNo.Text= ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value= ObjInvoice.OrderDate__IM_OrderDate;
                dtpCustRefDate.Value= ObjInvoice.CustRefDate__IM_CustRefDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText= ObjInvoice.AgentName.ToString();  
                alstHaste.SelId= int.Parse(ObjInvoice.HasteId__IM_HasteId.ToString());
                alstHaste.SelText = ObjInvoice.HasteName.ToString();  
                txtSuffix.Text=ObjInvoice.Suffix__IM_Suffix.ToString();
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtRemarks.Text= ObjInvoice.Remarks1__IM_Remarks1;
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtTransportDetail.Text= ObjInvoice.PackedBy__IM_PackedBy.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                // Haste is assigned a second time from the raw id. Its name is copied only when
                // the id is positive, so an id of 0 keeps the text set a few lines above.
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                if (alstHaste.SelId > 0)
                {
                    alstHaste.SelText = ObjInvoice.HasteName;
                }
                // Fillgv fills the grid for this invoice and its order before the charges and
                // totals are computed, because the next steps read grid cells.
                Fillgv(Id, ObjInvoice.OrderId__IM_OrderId);             
                GvId = Id;
                FillSetChargesAndTotal();
                txtInvNo.Focus();
                // Reads columns 28 and 55 of the grid's last row. The grid must therefore have at
                // least one row and 56 columns after Fillgv; otherwise the index throws and the
                // catch shows the error.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text= dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Recalculates the grid using the registration type text and the reverse-charge
                // checkbox, then marks the grid as changed so later row deletions recalculate too.
                Weldano.AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                // Every handler in this form builds its error text the same way: form name,
                // current method name, exception message and source. The text is shown in a
                // message box and written to the exception log.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a fresh entry. It creates an empty ObjInvoice, sets GvId to 0 and
        /// empties the transaction list. It refills the option combos with their defaults, reloads
        /// the tax type and item group combos, and reads the invoice number format and suffix from
        /// the company INI file.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {             
                // The general theme clear runs first; the explicit assignments after it reset the
                // custom list controls and fields to known values.
                Weldano.AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Purchase(); 
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText =  "";
                txtTransport.Text = "";
                GvId = 0;
                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                txtBaleNo.Text = "";
                alstHaste.SelId = 0;
                alstHaste.SelText = "";
                txtOrderNo.Text = "";
                txtNoOfBales.Text = "";
                txtAgentComPer.Text = "";
                txtCity.Text = "";
                alstcustomerNew.Focus();
                // Clearing the items before adding them keeps the combo at exactly two entries
                // when this method runs again after each save.
                cmbSCommtype.Items.Clear(); cmbSCommtype.Items.Add("Pcs"); cmbSCommtype.Items.Add("Per(%)");
                cmbSCommtype.Text = cmbSCommtype.Items[0].ToString();
                Clear_GridTextBoxes();
                txtDiscper.Text = "";
                lsttransaction = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                this.txtItemName.Visible = false;
                this.alstItem.Visible = true;
                cmbCashCredit.Items.Clear(); cmbCashCredit.Items.Add("Credit Purchase"); cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbRegisterd.Items.Clear(); cmbRegisterd.Items.Add("Registered"); cmbRegisterd.Items.Add("UnRegistered");cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                // The number format is read with "00000" as default. If it contains any of M, Y or
                // D in either case, numbering is date-wise; for example "MM-00000" sets the flag,
                // while "00000" leaves it unchanged.
                string strInvoice = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NumberFormate", "00000");
                if (strInvoice.Contains("M") || strInvoice.Contains("m") || strInvoice.Contains("Y") || strInvoice.Contains("y") || strInvoice.Contains("D") || strInvoice.Contains("d"))
                {
                    // Only true is assigned here, so once set the flag keeps that value through
                    // later calls of this method.
                    blnDateWiseNumber = true;
                }
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                // The suffix key joins "Suffix" with Program.MyYear, so each year reads its own
                // INI entry; a missing entry gives an empty suffix.
                txtSuffix.Text =ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear,"");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Saves the invoice after a chain of checks. Each failed check shows a message, focuses
        /// the offending control and returns before anything is written. After a save attempt the
        /// form is cleared, and the grids are rebuilt only when the save returned a positive id.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long CreatedId = 0;
                string strValidDate = "";
                // Each of the three dates goes through Validate_Date_License, which fills
                // strValidDate with the message to show. The string is emptied before each call so
                // one date's message does not carry over to the next.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strValidDate))
                {
                    MessageBox.Show(strValidDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strValidDate = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strValidDate))
                {
                    MessageBox.Show(strValidDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strValidDate = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strValidDate))
                {
                    MessageBox.Show(strValidDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                long CustId = alstcustomerNew.SelId;
                string CustRefNo = txtPurchaseInvNo.Text.ToString();
                // long.Parse on the selected tax type value throws if no tax type is selected or
                // the value is not numeric; the catch reports it.
                long TaxId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int intDay = 0; int intMonth = 0;              
                if (blnDateWiseNumber)
                {
                    intMonth = dtpDate.Value.Month;
                    intDay = dtpDate.Value.Day;
                }
                // The duplicate check uses customer, reference number, prefix, GvId and tax type.
                // GvId is 0 after Clear_Controls and the loaded invoice id after
                // Fill_ControlsWithData.
                bool alreadyExist = ObjPurchaseDL.IsDuplicate_Record(CustId, CustRefNo, txtPrefix.Text.ToString(), GvId, TaxId);
                if (alreadyExist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // Set_DataObject must run before the item count and amount checks below, because
                // those checks read ObjInvoice.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A zero bill amount is allowed only if the user answers Yes.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dresult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dresult == DialogResult.No)
                    {
                        return;
                    }

                }
                // A received amount equal to the bill amount passes; only a larger one blocks the
                // save.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The customer check is made separately in both branches. If SaveFlag is neither
                // "New" nor "Edit", nothing is saved, CreatedId stays 0 and the form is still
                // cleared below.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }                  
                    ObjInvoice.SaveFlag = "New";                 
                    ObjInvoice.WhereCondition = "";                    
                    CreatedId = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    if (CreatedId > 0)
                    {
                        LogMessage ="Record Saved Successfully.";                        
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }                   
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());                    
                    ObjInvoice.SaveFlag = "Edit";                   
                    // In edit mode the where condition targets the stored invoice id, so the
                    // record being replaced is the one loaded into ObjInvoice.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    CreatedId = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    if (CreatedId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // A successful update closes the form. The code after this block still
                        // runs, clearing controls and rebuilding the grids.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // blnGridChanged is reset before Clear_Controls so the cleared form does not count
                // as having grid changes.
                blnGridChanged = false;
                Clear_Controls();
                // Columns are removed and re-added by AddColumns before Set_DataGridView, so both
                // grids start empty with a fresh layout only after a successful save.
                if (CreatedId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    blnGridChanged = false;                 
                    Set_DataGridView();
                }
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Takes a row-deletion cancel event and asks the user to confirm. Yes lets the deletion go
        /// ahead and, if the grid was loaded or changed, recalculates the totals. No cancels it and
        /// keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt appears only when the INI value is exactly "T", which is also the
                // default when the key is missing.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dresult = System.Windows.Forms.MessageBox.Show("Do You want to Close the Invoice ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dresult == DialogResult.No)
                    {
                        return;
                    }
                }
                // Program.FormTypeFlag is shared application state, set to "A" just before the
                // form closes.
                Program.FormTypeFlag = "A";
                Close();
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the formatted invoice number from the numeric part each time it changes and
        /// copies it into the challan and bale numbers. An empty box is treated as 0; non-numeric
        /// text makes Convert.ToInt32 throw, which the catch reports.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int SInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    SInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(SInvNo);
                txtChallanNo.Text = txtInvoiceNo.Text.ToString();
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();                
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Set on the first activation; frmGPRRESNew_Activated checks it to skip its setup on later
        /// activations.
        /// </summary>
        private bool blnActivatedDone;
        /// <summary>
        /// Activated fires every time the form regains focus. AddColumns, Clear_Controls and the
        /// focus handler subscriptions run on the first activation only, so an unsaved entry is
        /// kept when the form is activated again.
        /// </summary>
        private void frmGPRRESNew_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnActivatedDone) return;
                blnActivatedDone = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                // The flag is read from the SalesInvoiceNew section, not the purchase section.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                   
                }
                // Total and P boxes are left enabled and editable, drawn in maroon bold Calibri
                // 10, and the total is right-aligned.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                alstcustomerNew.Focus();
                // These handlers are subscribed inside the once-only block, so each focus change
                // updates dgFocusFlag once rather than once per activation.
                dataGridView1.GotFocus += new EventHandler(dg_GotFocus);
                dataGridView1.LostFocus += new EventHandler(dg_LostFocus);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// dgFocusFlag is static, so its value is shared by all open instances of this form; the
        /// last grid focus change in any of them decides it.
        /// </summary>
        private static void dg_GotFocus(object sender, EventArgs e)
        {
            dgFocusFlag = true;
        }
        private static void dg_LostFocus(object sender, EventArgs e)
        {
            dgFocusFlag = false;
        }
        /// <summary>
        /// Both amount boxes use the shared KeyPressValidation, passing the box by reference.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting all text on entry lets a typed value replace the old one instead of being
        /// added to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter is turned into Tab so the user moves through fields with Enter. Space toggles the
        /// last grid column, but only when the grid has focus, the current row is not the last row,
        /// and column 10 of that row is "I".
        /// </summary>
        private void frmGPRRESNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == (char)Keys.Space)
                {
                    if (dgFocusFlag == true)
                    {
                        int inBatchRow = dataGridView1.CurrentRow.Index;
                        if (dataGridView1.Rows.Count - 1 != inBatchRow && dataGridView1[10, inBatchRow].Value.ToString() == "I")
                        {
                            // Stored "0" or "1" values are first turned into booleans, then
                            // toggled. Tracing "1": it becomes true, reads back as "True" and is
                            // flipped to false. "0" likewise ends as true, and a true or false
                            // value simply flips.
                            if (dataGridView1[dataGridView1.ColumnCount - 1, inBatchRow].Value.ToString() == "0")
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, inBatchRow].Value = false;
                            }
                            if (dataGridView1[dataGridView1.ColumnCount - 1, inBatchRow].Value.ToString() == "1")
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, inBatchRow].Value = true;
                            }
                            // A null cell is treated as unchecked and becomes true.
                            if (dataGridView1[dataGridView1.ColumnCount - 1, inBatchRow].Value != null)
                            {
                                if (Convert.ToBoolean(dataGridView1[dataGridView1.ColumnCount - 1, inBatchRow].Value.ToString()))
                                {
                                    dataGridView1[dataGridView1.ColumnCount - 1, inBatchRow].Value = false;
                                }
                                else
                                {
                                    dataGridView1[dataGridView1.ColumnCount - 1, inBatchRow].Value = true;
                                }
                            }
                            else
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, inBatchRow].Value = true;
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the item list at fixed offsets (125, 630) from the work group box. It limits the
        /// list to the group chosen in cmbGroup, which must hold a Weldano.AmisysItem or the cast
        /// throws. The item filter setting comes from the INI file as text, with "false" as
        /// default.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = (this.gbWork.Location.X) + 125;
                alstItem.Y_Axis = (this.gbWork.Location.Y) + 630;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accepts only the digits 0 to 9 and Backspace; every other character is swallowed.
        /// </summary>
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        /// <summary>
        /// Reacts to an item selection. It records the item id globally, copies the item's rate and
        /// HSN code when an item is chosen, and clears the item fields otherwise. It enables the
        /// colour box except for the catalogue group.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {               
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable _dt = new DataTable();
                    long ItemId = 0;
                    // ItemId is passed as 0 and the selected id as the second argument.
                    _dt = Program.ObjItemDL.ReadItemInvoice_dt(ItemId, alstItem.SelId);
                    // Every pass reads row 0, so only the first row's values end up in the
                    // controls; an empty table leaves the MRP and HSN controls unchanged.
                    for (int i = 0; i < _dt.Rows.Count; i++)
                    {
                        txtMRP.Text = _dt.Rows[0]["IM_PRate1"].ToString();
                        // long.Parse throws if the HSN id is empty or not numeric.
                        alstHSNCode.SelId = long.Parse(_dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = _dt.Rows[0]["HSNCode"].ToString();
                    }
                }
                else
                {
                    txtRate.Text = "";
                    txtColor.Text = "";
                    txtColorId.Text = "";
                    txtItemName.Text = "";
                    this.lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
                    alstHSNCode.SelId = 0;
                    alstHSNCode.SelText = "";
                }
                if (alstItem.SelGroupId == Program.oGlobal.ItemCatalogueGroup)
                {
                    txtColor.Enabled = false;
                }
                else
                {
                    txtColor.Enabled = true;
                }
                // A rate of exactly zero is shown as an empty box instead of 0.
                if (Convert.ToDouble(txtRate.Text) == 0)
                {
                    txtRate.Text = "";
                }
            }
            catch (Exception Ex)
            {
                // Unlike the other handlers, this one only writes the error to the log and shows
                // no message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
