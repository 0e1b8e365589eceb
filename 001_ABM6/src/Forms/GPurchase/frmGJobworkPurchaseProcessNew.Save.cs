/*
 * Loads a saved jobwork purchase into the form, resets the form, validates and saves its data,
 * asks before closing, refreshes the formatted invoice number, and loads one grid item row into
 * the entry controls for editing. The methods share form state: ObjInvoice, SaveFlag, GvId,
 * blnDateWiseNumber and the dataGridView1 grid. Fill_ControlsWithData must fill the grid and run
 * the GST calculation before it reads totals from the last row. btnSave_Click relies on
 * Clear_Controls having set blnDateWiseNumber, and on Set_DataObject having filled ObjInvoice
 * before its item and amount checks. Every method catches its own exceptions, shows the message
 * and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using Microsoft.VisualBasic;
using LorraTor;
using Weldano;
using ABM6_Account.DataLayer;
using ABM6_Invoice.Defination;

using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using ObbeNix;
using System.Windows.Forms.DataVisualization.Charting;
using ABM6_Invoice.DataLayer;
using IxveRix.DataLayer;
using ABM6_Quote.DataLayer;
using ABM6_Challan.DataLayer;
using IxveRix.Defination;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseProcessNew : Form
    {
        /// <summary>
        /// Reads the invoice with this id into ObjInvoice, copies its header fields into the
        /// controls, rebuilds the item grid, recalculates GST and then takes totals from the grid's
        /// last row. An exception at any step is shown and logged, and the form is left filled only
        /// up to that step.
        /// </summary>
        public void Fill_ControlsWithData(long Id) { try
{
            ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);
            // ProcessStockSaveFlag is taken from the delivery-paid field, and TDSRoundOffFlag is
            // passed to PurchaseGridCalculate_GST further down.
            ProcessStockSaveFlag = ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag;
            TDSRoundOffFlag = ObjInvoice.TDSRndFlag__IM_TDSRndFlag;
            // The id goes through its text form, so whatever numeric type it has ends up as the
            // int the list control takes.
            alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
            alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
            dtpDate.Value = ObjInvoice.Date__IM_Date;

            // A challan link counts only when the ids are not null, not empty and not "0". Only
            // then are EditDirectFlag set to "T" and strJobworkId replaced; strChallanId below is
            // set in every case, even to "0" or "".
            if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
            {
                EditDirectFlag = "T";
                strJobworkId = ObjInvoice.ChallanId__IM_ChallanIds;
            }
            cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
            cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
            cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;


            // Only the exact text "Cash" selects Cash Purchase, so any other value, including null
            // or "cash", shows Credit Purchase.
            if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
            {
                cmbCashCredit.Text = "Cash Purchase";
            }
            else { cmbCashCredit.Text = "Credit Purchase"; }
            // Only 'Q' selects Qty; every other character shows Rate.
            if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
            {
                cmbComm.Text = "Qty";
            }
            else { cmbComm.Text = "Rate"; }

            strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

            txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
            txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
            txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
            txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
            txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();


            txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
            txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
            txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
            txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;

            dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
            // The LR and order dates are copied only when their numbers are non-empty, so
            // otherwise the pickers keep the value they already had.
            if (txtLrNo.Text != "")
            {
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
            }
            if (txtOrderNo.Text != "")
            {
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
            }
            alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
            alstAgent.SelText = ObjInvoice.AgentName.ToString();
            txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
            alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
            alstHaste.SelText = ObjInvoice.HasteName;
            txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
            txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

            txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
            txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
            cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
            txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
            txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

            // Only "T" checks reverse charge; any other value, including null, leaves it
            // unchecked.
            if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
            {
                chkReverseCharge.Checked = true;
            }
            else
            {
                chkReverseCharge.Checked = false;
            }

            // The TDS selection is taken from the order-id field by matching its text against each
            // combo item's Value text. The first match sets the combo text. With no match the
            // combo stays as it was.
            for (int icnt = 0; icnt < cmbTDS.Items.Count; icnt++)
            {
                if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.Items[icnt]).Value.ToString())
                {
                    cmbTDS.Text = cmbTDS.Items[icnt].ToString();
                    break;
                }
            }

            // The order matters: Fillgv builds the rows, then the charges and totals are set, and
            // then the GST calculation runs. That calculation reads cmbRegisterd, chkReverseCharge
            // and TDSRoundOffFlag, so those must be set above first.
            Fillgv(Id, ObjInvoice);

            FillSetChargesAndTotal();
            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
            blnGridChanged = true;

            // The received-amount fields are shown only when something has been received. They are
            // never hidden here, so they can stay visible from an earlier load.
            if (ObjInvoice.ReceivedAmount > 0)
            { lblRcvd.Visible = true; txtRcvdAmt.Visible = true; txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString(); }
           
            // Columns 28 and 55 of the last grid row hold the total pieces and the bill total, and
            // they are only filled after PurchaseGridCalculate_GST has run. These lines have to
            // stay after that call.
            txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
            txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

            // When an amount has been received, the customer list is locked so the party cannot be
            // changed on this record.
            if (ObjInvoice.ReceivedAmount > 0)
            {
                alstcustomerNew.Enabled = false;
            }
        }
catch (Exception ex)
{
    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
}
        }


        

        /// <summary>
        /// Resets every control through AmiTheme, replaces ObjInvoice with a new Purchase, refills
        /// the fixed and loaded combos, and sets the date-wise numbering flag from the company INI.
        /// </summary>
        public void Clear_Controls()
        { try
{
            AmiTheme.ClearFormControls(this);
            ObjInvoice = new Purchase();
            alstcustomerNew.Clear();
           

            alstAgent.SelId = 0; alstAgent.SelText = "";
           alstHaste.Clear();
           
            txtChallanNo.Text = "";
            txtBaleNo.Text = "";
            txtBaleNo.Text = "";
            txtRemarks.Text = "";
            txtTransport.Text = "";
            txtNoOfBales.Text = "";
            txtNoOfBales.Text = "";
            // The items are cleared before they are added, so calling this again does not
            // duplicate entries. Item 0 makes Credit Purchase the default, just as Registered is
            // the default for cmbRegisterd.
            cmbCashCredit.Items.Clear(); cmbCashCredit.Items.Add("Credit Purchase"); cmbCashCredit.Items.Add("Cash Purchase");
            cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
            cmbRegisterd.Items.Clear(); cmbRegisterd.Items.Add("Registered"); cmbRegisterd.Items.Add("UnRegistered");cmbRegisterd.Items.Add("Composition");
            cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
            // Reads the number format from the company INI section "PurchaseJobworkGNew", or uses
            // "00000" when it is missing. A format containing M, Y or D in either case turns
            // blnDateWiseNumber on. For example, "DD-00000" sets it, while "00000" leaves it as it
            // was. Nothing here turns it back off.
            string strDateWiseNumber; strDateWiseNumber = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "NumberFormate", "00000");
            if (strDateWiseNumber.Contains("M") || strDateWiseNumber.Contains("m") || strDateWiseNumber.Contains("Y") || strDateWiseNumber.Contains("y") || strDateWiseNumber.Contains("D") || strDateWiseNumber.Contains("d")) { blnDateWiseNumber = true; }

            fill_comboTDS();
            Fill_CmbTaxType1();
            Fill_ComboItemGrp();

            // These balances are zeroed before the grid entry boxes are cleared.
            Discount = 0; ClosingBal = 0; CreaditLimit = 0;
            Clear_GridTextBoxes();
           

        }
catch (Exception ex) 
{
    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
}
        }

      
        /// <summary>
        /// Validates the dates and numbers, checks for duplicates, builds ObjInvoice with
        /// Set_DataObject, checks the items and amounts, and then saves as a new record or an edit
        /// depending on SaveFlag. Each failed check shows a message, focuses the control involved
        /// and returns before anything is written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {try
{
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

            long intId = 0;
            string datelicerr = "";
            // The three dates are checked in this order, and the first failure stops the save. The
            // LR date is validated even when no LR number was entered.
            if (!MyString.Validate_Date_License(dtpDate.Value, ref datelicerr))
            {
                MessageBox.Show(datelicerr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpDate.Focus();
                return;
            }
            datelicerr = "";
            if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref datelicerr))
            {
                MessageBox.Show(datelicerr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpChallanDate.Focus();
                return;
            }
            datelicerr = "";
            if (!MyString.Validate_Date_License(dtpLrDate.Value, ref datelicerr))
            {
                MessageBox.Show(datelicerr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpLrDate.Focus();
                return;
            }
            if (txtPurchaseInvNo.Text == "")
            {
                MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPurchaseInvNo.Focus();
                return;
            }
            long custid = alstcustomerNew.SelId;
            String CustRefNo = "";
            CustRefNo = txtPurchaseInvNo.Text.ToString();
            long Taxtype = 0;
            // A null tax-type selection throws here and ends in the catch message.
            Taxtype = long.Parse(cmbtaxtype.SelectedValue.ToString());
            int intDateWiseSeqMonth = 0, intDateWiseSeqDay = 0;
            // With date-wise numbering, the invoice date's month and day go to the duplicate
            // check, for example 15 March gives 3 and 15. Otherwise both stay 0.
            if (blnDateWiseNumber)
            {
                intDateWiseSeqMonth = dtpDate.Value.Month;
                intDateWiseSeqDay = dtpDate.Value.Day;
            }
            // Non-numeric text in the invoice number throws and ends the save through the catch
            // block.
            int invno = Convert.ToInt32(txtInvNo.Text.ToString());
            bool bollInvNo = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), invno, GvId, Taxtype, intDateWiseSeqMonth, intDateWiseSeqDay);

            if (bollInvNo == true)
            {
                MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtInvNo.Focus();
                return;

            }
            bool bollInv;
            // This second check looks for the same customer, supplier invoice number, prefix and
            // tax type. It runs only after the bill-number check has passed.
            bollInv = ObjPurchaseDL.IsDuplicate_Record(custid, CustRefNo, txtPrefix.Text.ToString(), GvId, Taxtype);
            if (bollInv == true)
            {
                MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPurchaseInvNo.Focus();
                return;
            }
            // Must run before the checks below, because they read the item list, the bill amount
            // and the received amount from ObjInvoice.
            Set_DataObject();
            //--------------------------Checks---------------------------
            if (ObjInvoice.InvoiceItemDetail.Count == 0)
            {
                MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbGroup.Focus();
                return;
            }
            // A zero bill amount is allowed only after the user confirms. A received amount larger
            // than the bill is always refused.
            if (ObjInvoice.BillAmt__IM_BillAmt == 0)
            {
                if (MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            
           

            if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
            {
                MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

           

            // SaveFlag selects the branch. Any value other than "New" or "Edit" saves nothing and
            // leaves intId at 0, yet the form is still cleared below.
            if (SaveFlag == "New")//---- New Record
            {
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ((AmiData)ObjInvoice).SaveFlag = "New";
                ((AmiData)ObjInvoice).WhereCondition = "";
                intId = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                // A result of 9 is treated as the bill number already being taken. On Yes the
                // number is raised by one and the whole save runs again with every check. For
                // example 120 becomes 121, and if 121 is also taken the question comes back. The
                // return keeps this outer call from also running the reset below.
                if (intId == 9)
                {
                    string logmessages = "Bill No " + invno.ToString() + "   Already Exists " + Environment.NewLine;
                    logmessages += " Do you want to incerement bill no from " + invno.ToString() + " to " + (invno + 1).ToString() + " ???";
                    switch (MessageBox.Show(logmessages, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.No:
                            {
                                txtInvNo.Focus();
                                return;
                            }
                        case System.Windows.Forms.DialogResult.Yes:
                            {

                                txtInvNo.Text = (invno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                            }
                    }

                }

                // Any other positive result is reported as saved. Zero or a negative result is
                // reported as not saved, and in both cases execution goes on to the reset below.
                if (intId > 0)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
                else
                {
                    LogMessage = "Record Not Saved.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }






            }
            else if (SaveFlag == "Edit")//------Edit the existing Record
            {
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                // GvId and the where condition come from the loaded invoice's id, so the update
                // targets that one row, for example "IM_Id=57".
                GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                ((AmiData)ObjInvoice).SaveFlag = "Edit";
                ((AmiData)ObjInvoice).WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                intId = ObjPurchaseDL.Save_InJobwork(ObjInvoice);
                // When editing, a bill-number clash is only reported. There is no offer to raise
                // the number, unlike the new-record branch.
                if (intId == 9)
                {
                    string logmessages = "Bill No " + invno.ToString() + "   Already Exists " + Environment.NewLine;
                    MessageBox.Show(logmessages);
                    txtInvNo.Focus();
                    return;

                }
                // The edit counts as successful only for a result above 1. It then clears the form
                // and closes it.
                if (intId > 1)
                {
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    this.Clear_Controls();
                    this.Close();
                }
                else
                {
                    LogMessage = "Record is not Updated ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
            }

            // The grid is rebuilt from scratch only after a positive result. Clear_Controls runs
            // after every save attempt, so a failed save also empties the entry.
            blnGridChanged = false;
            if (intId > 0)
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                AddColumns();

            }
            this.Clear_Controls();

            alstcustomerNew.Focus();

            // The TDS handler is called directly after the reset because Clear_Controls has just
            // refilled cmbTDS.
            cmbTDS_SelectedIndexChanged(sender, e);
            
            alstcustomerNew.Focus();
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            // Once the save has run, a form opened with DirectFlag "T" closes itself.
            if (DirectFlag == "T")
            {
                this.Close();
            }
        }
catch (Exception ex)
{
    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
}
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {try
{
            // The close is confirmed only when the INI key Common/CloseWindowProbing reads "T",
            // which is also the value used when the key is missing. Answering No keeps the form
            // open.
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
            {
                if (MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            this.Close();
        }
catch (Exception ex) 
{
    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
}
        }
        //--------------------------------Invoice No Work-------------------------------------------------
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text uses 0, while non-numeric text throws and shows the error. The
                // formatted number comes from the data layer, using the "PurchaseJobworkGNew"
                // settings and the invoice date.
                int invno = 0;
                if (txtInvNo.Text.Length > 0) { invno = Convert.ToInt32(txtInvNo.Text); }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invno, "PurchaseJobworkGNew", dtpDate.Value);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //----------------------------------End------------------------------------------------
        public void Fill_Controls_From_GridView()
        { try
{
            DataGridViewRow drow = new DataGridViewRow();
            // The new row object above is replaced at once. A null CurrentRow throws here and the
            // exception is caught.
            drow = dataGridView1.CurrentRow;

            if (dataGridView1[10, drow.Index].Value != null && dataGridView1[10, drow.Index].Value.ToString() != "")
            {
                if (dataGridView1[10, drow.Index].Value.ToString() == "I")
                {
                    IntRow = drow.Index;

                    //-----------------------------Fill Item Group in Combo Box-----------------------------------------------------------
                    GrpId = int.Parse(dataGridView1[2, drow.Index].Value.ToString());
                    string strgrpName = dataGridView1[3, drow.Index].Value.ToString();
                    cmbGroup.Text = strgrpName.ToString();
                    alstItem.SelGroup = strgrpName.ToString();
                    alstItem.SelGroupId = GrpId;

                    //-----------------------------Fill Item Name-------------------------------------------------------------


                    int IntItemId = int.Parse(dataGridView1[4, drow.Index].Value.ToString());
                    string strItemName = dataGridView1[5, drow.Index].Value.ToString();
                    alstItem.SelText = strItemName.ToString();
                    alstItem.SelId = IntItemId;

                    txtDesign.Text = dataGridView1[7, drow.Index].Value.ToString();
                    if (dataGridView1[21, drow.Index].Value != null)
                    {
                        txtItemRemarks.Text = dataGridView1[21, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[23, drow.Index].Value != null)
                    {
                        txtTrnasBaleNo.Text = dataGridView1[23, drow.Index].Value.ToString();
                    }
                    
                    // Columns 7, 28, 29, 31 and 34 are read without a null check. An empty cell
                    // throws part way through, and the fields already copied stay filled.
                    txtPcs.Text = dataGridView1[28, drow.Index].Value.ToString();
                    txtMtrs.Text = dataGridView1[29, drow.Index].Value.ToString();
                    // "P" shows PCS and any other value shows MTRS.
                    if (dataGridView1[31, drow.Index].Value.ToString() == "P")
                    {
                        cmbPCSMtrs.Text = "PCS";
                    }
                    else { cmbPCSMtrs.Text = "MTRS"; }
                    txtRate.Text = dataGridView1[34, drow.Index].Value.ToString();
                    // The HSN, discount, tax and amount columns (11, 12, 40, 42 and 45 to 52, and
                    // 55) are copied only when non-empty. An empty cell leaves its control holding
                    // the earlier value rather than clearing it.
                    if (dataGridView1[12, drow.Index].Value != null && dataGridView1[12, drow.Index].Value.ToString() != "")
                    {
                        alstHSNCode.SelId = long.Parse(dataGridView1[12, drow.Index].Value.ToString());
                    }
                    if (dataGridView1[11, drow.Index].Value != null && dataGridView1[11, drow.Index].Value.ToString() != "")
                    {
                        alstHSNCode.SelText = dataGridView1[11, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[40, drow.Index].Value != null && dataGridView1[40, drow.Index].Value.ToString() != "")
                    {
                        txtDiscper.Text = dataGridView1[40, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[46, drow.Index].Value != null && dataGridView1[46, drow.Index].Value.ToString() != "")
                    {
                        txtcgstper.Text = dataGridView1[46, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[48, drow.Index].Value != null && dataGridView1[48, drow.Index].Value.ToString() != "")
                    {
                        txtsgstper.Text = dataGridView1[48, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[50, drow.Index].Value != null && dataGridView1[50, drow.Index].Value.ToString() != "")
                    {
                        txtIgstPer.Text = dataGridView1[50, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[42, drow.Index].Value != null && dataGridView1[42, drow.Index].Value.ToString() != "")
                    {
                        txtDiscAmt.Text = dataGridView1[42, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[45, drow.Index].Value != null && dataGridView1[45, drow.Index].Value.ToString() != "")
                    {
                        txtTaxableAmt.Text = dataGridView1[45, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[47, drow.Index].Value != null && dataGridView1[47, drow.Index].Value.ToString() != "")
                    {
                        txtcgstAmt.Text = dataGridView1[47, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[49, drow.Index].Value != null && dataGridView1[49, drow.Index].Value.ToString() != "")
                    {
                        txtsgstAmt.Text = dataGridView1[49, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[51, drow.Index].Value != null && dataGridView1[51, drow.Index].Value.ToString() != "")
                    {
                        txtigstAmt.Text = dataGridView1[51, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[52, drow.Index].Value != null && dataGridView1[52, drow.Index].Value.ToString() != "")
                    {
                        txtTotalGST.Text = dataGridView1[52, drow.Index].Value.ToString();
                    }
                    if (dataGridView1[55, drow.Index].Value != null && dataGridView1[55, drow.Index].Value.ToString() != "")
                    {
                        txtNetAmt.Text = dataGridView1[55, drow.Index].Value.ToString();
                    }
                    Flag = "E";
                }
            }
        }
catch (Exception ex) 
{
    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
}
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            try
            {

                // The Add button reads "Edit" even when the clicked row is not an item row and
                // nothing gets loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

    }
}
