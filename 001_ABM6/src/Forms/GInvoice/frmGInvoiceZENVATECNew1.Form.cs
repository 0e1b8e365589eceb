/*
 * Loads a saved ZENVATEC invoice into the form, resets the form for a new entry, checks and saves
 * the entry, and manages the line grid. Fill_ControlsWithData reads the record into ObjInvoice,
 * copies its header into the controls, then calls Fillgv with the invoice and order ids and
 * FillSetChargesAndTotal. btnSave_Click runs a chain of checks and lets Set_DataObject copy the
 * screen back into ObjInvoice. It then saves through Save_ZENVATEC with SaveFlag "New" or "Edit"
 * and can book an order advance through Save_AgainReference. ObjInvoice, GvId, SelectedOrderId,
 * lsttransaction and blnGridChanged are shared state these methods read and set for one another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_reference;
using IxveRix.Defination;

namespace ABM_6.Forms.GInvoice
{
    // The members of the ZENVATEC GST entry that no piece holds, as its twin frmInvoiceZENVATECNew
    // has them, on the columns and controls this entry's own pieces write and read.
    public partial class frmGInvoiceZENVATECNew1 : Form
    {
        /// <summary>
        /// Line columns of the SalesGInvoiceNew1 grid, at the places SetAddItemNew, Fillgv and
        /// Set_DataObject write and read them.
        /// </summary>
        enum GridInvoice { ItemId = 4, OrderId = 8, Flag = 9, TranType = 10, ColorIds = 22, NetAmt = 55 }

        /// <summary>
        /// Reads invoice Id with type "I" into ObjInvoice and mirrors it field by field in the
        /// controls. Any exception is shown and logged, and the form stays as far as it had been
        /// filled.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // Replaces ObjInvoice as a whole, so a later Edit save in btnSave_Click works on
                // this record and builds its where condition from Id__IM_Id.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ZENVATEC(Id, "I");
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                // Keeps a copy of the customer as loaded, apart from the picker, which the user
                // may change afterwards.
                EditCustId = alstcustomerNew.SelId;
                EditCustName = alstcustomerNew.SelText;

                dtpDate.Value = ObjInvoice.Date__IM_Date;

                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Only the exact stored value "Cash" shows as Cash Sale; any other value, empty
                // included, shows as Credit Sale.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                // txtSuffix1 holds the AddInStock value, and btnSave_Click passes it as the third
                // part of the duplicate-number check.
                txtSuffix1.Text = ObjInvoice.AddInStock__IM_AddInStock.ToString();
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The loaded order id is kept three ways: OldSelectedOrderId and
                // ObjInvoice.OldOrderId hold the order the bill was saved with, and
                // SelectedOrderId is the working value that Save_AgainReference reads to find the
                // advance.
                OldSelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                ObjInvoice.OldOrderId = ObjInvoice.OrderId__IM_OrderId.ToString();
                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                // An attached order locks the order number box and ticks and enables the
                // current-order box. With order id 0 these controls are left as they were.
                if (SelectedOrderId > 0)
                {
                    txtOrderNo.Enabled = false;
                    chkCurrentOrderItem.Checked = true;
                    chkCurrentOrderItem.Enabled = true;
                }
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;

                // This entry saves the main agent and salesman in AgentId and SalesManId, the
                // sub ones in SubAgentId and SubSalesManId.
                alstMainAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstMainAgent.SelText = ObjInvoice.AgentName.ToString();
                alstAgent.SelId = int.Parse(ObjInvoice.SubAgentId__IM_SubAgentId.ToString());
                alstAgent.SelText = ObjInvoice.SubAgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstTransport.SelText = ObjInvoice.TransportName.ToString();
                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                alseMainSalesMan.SelText = ObjInvoice.SalesMan.ToString();
                alseMainSalesMan.SelId = ObjInvoice.SalesManId__IM_SalesManId;
                alstSalesMan.SelText = ObjInvoice.SubSalesMan.ToString();
                alstSalesMan.SelId = ObjInvoice.SubSalesManId__IM_SubSalesManId;
                txtSalesManPer.Text = ObjInvoice.SComm__IM_SComm.ToString();
                txtSalesManMPer.Text = ObjInvoice.SSComm__IM_SSComm.ToString();
                cmbSCommtype.Text = ObjInvoice.SCommType__IM_SCommType.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtpymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtDiscDays.Text = ObjInvoice.NetPymtDays__IM_NetPymtDays.ToString();
                txtSpecialDisc.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtWholesaleDisc.Text = ObjInvoice.Note1__IM_Note1.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3.ToString();
                txtTransportDetail.Text = ObjInvoice.PackedBy__IM_PackedBy.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtAgentMCommPer.Text = ObjInvoice.ASCommPer__IM_ASCommPer.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                // The haste name is copied only for a positive id, so with id 0 the picker text
                // keeps whatever it held.
                if (alstHaste.SelId > 0)
                {
                    alstHaste.SelText = ObjInvoice.HasteName;
                }
                txtCourierDocNo.Text = ObjInvoice.Courier__IM_Courier;
                dtpCourierDocDate.Value = ObjInvoice.DeliverDate__IM_DeliverDate;
                alstMajor.SelId = ObjInvoice.PartyId__IM_CPartyId;
                alstMajor.SelText = ObjInvoice.PartyNameCustomer;
                chkIsIGST.Checked = ObjInvoice.IsExportIGST__IM_IsExportIGST;

                // A positive PackinCharges marks an advance adjusted against this bill, so the
                // panel opens, the box is ticked and the amount is shown. btnSave_Click later
                // compares this stored value with the box to decide whether the reference is
                // deleted or booked again.
                if (ObjInvoice.PackinCharges__IM_PackingCharges > 0)
                {
                    panel1.Visible = true;
                    chkAdvance.Checked = true;
                    txtReferenceAmt.Text = ObjInvoice.PackinCharges__IM_PackingCharges.ToString();
                }
                // The grid is filled before GvId is set. From then on GvId holds this record's id,
                // and the duplicate-number check in btnSave_Click receives it.
                Fillgv(Id, ObjInvoice.OrderId__IM_OrderId);
                GvId = Id;

                FillSetChargesAndTotal();
                txtInvNo.Focus();
                // Set true only after the grid and charges are filled, so the grid counts as ready
                // from this point.
                blnGridChanged = true;

                // Once money has been received against the bill, the received amount is shown and
                // the customer can no longer be changed.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                    alstcustomerNew.Enabled = false;
                }
                // Set last, after FillSetChargesAndTotal, so the total shows the stored bill
                // amount.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Each catch in this form builds the same text: form name, method name, message
                // and source. It is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a fresh entry. A generic clear runs first, then each picker is
        /// reset, the fixed combo lists are rebuilt with their defaults, the line boxes are cleared
        /// and the order line list is emptied.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();

                // Pickers are reset by both id and text. An id of 0 is what the save checks treat
                // as nothing picked (they test for greater than 0).
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstMainAgent.SelId = 0;
                alstMainAgent.SelText = "";
                alstTransport.SelId = 0;
                alstTransport.SelText = "";

                GvId = 0;
                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                txtBaleNo.Text = "";
                alstHaste.SelId = 0;
                alstHaste.SelText = "";

                txtOrderNo.Text = "";
                txtNoOfBales.Text = "";
                txtAgentComPer.Text = "";
                alstSalesMan.SelId = 0;
                alstSalesMan.SelText = "";
                alseMainSalesMan.SelId = 0;
                alseMainSalesMan.SelText = "";
                // The salesman percent goes back to "0", while the other boxes here become empty.
                txtSalesManPer.Text = "0";
                txtCity.Text = "";
                alstcustomerNew.Focus();
                // Each list is cleared before its entries are added, so repeated calls do not
                // duplicate them. The default is "Pcs" at index 0.
                cmbSCommtype.Items.Clear();
                cmbSCommtype.Items.Add("Pcs");
                cmbSCommtype.Items.Add("Per(%)");
                cmbSCommtype.Text = cmbSCommtype.Items[0].ToString();
                // The registration and TCS choices the customer's selection sets, as the GST
                // entries fill them.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                // The defaults are index 1 in both lists: "UnRegistered", and "No" for TCS. With
                // "No", set_tcsper writes 0 into the TCS charge row until "Yes" is chosen.
                cmbRegisterd.Text = cmbRegisterd.Items[1].ToString();
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                chkIsIGST.Checked = false;
                Clear_GridTextBoxes();
                // A new empty list, so order lines from the previous entry cannot be appended
                // again by FillGV_PendingOrder.
                lsttransaction = new List<InvoiceTransaction>();

                // Hides and unticks the advance part. Fill_ControlsWithData turns it on again only
                // for a bill with positive packing charges.
                panel1.Visible = false;
                chkAdvance.Checked = false;
                // Shows the item picker again in place of the free-text item name box.
                txtItemName.Visible = false;
                alstItem.Visible = true;

                // The current-order box stays off until Fill_ControlsWithData loads a bill with an
                // order.
                chkCurrentOrderItem.Checked = false;
                chkCurrentOrderItem.Enabled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the entry in a fixed order and returns at the first failure, then saves as "New"
        /// or "Edit" through Save_ZENVATEC. A result of 9 means the bill number already exists.
        /// Success is a result above 0 for New and above 1 for Edit. Errors anywhere, such as
        /// non-numeric text in a number box, go to the catch at the end.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long ReturnVal = 0;
            string ConfirmationMessage = "";

            try
            {
                // The start log records SaveFlag, so each run's mode can be traced.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                #region Validate
                // The license and date rule comes first. Validate_Date_License fills
                // ConfirmationMessage by ref with the text to show.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ConfirmationMessage))
                {
                    MessageBox.Show(ConfirmationMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                // The customer is tested by its text, not its id.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter Invoice No.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                // int.Parse on non-numeric text throws and ends in the catch. A number of 0 is
                // refused here.
                int RecNo = int.Parse(txtInvNo.Text.ToString());
                if (RecNo == 0)
                {
                    MessageBox.Show("Record No is  Not Valid.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                // Checks prefix, suffix, txtSuffix1 and the number together. GvId is 0 for a new
                // entry and the loaded id when editing, which keeps this record apart from others
                // that share the number.
                bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_ZENVATEC(txtPrefix.Text, txtSuffix.Text, txtSuffix1.Text, int.Parse(txtInvNo.Text.ToString()), GvId, 0);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                // The rate-difference and goods-return accounts cannot be used as the sales
                // account for this bill.
                long SalesAccId = long.Parse(cmbSales.SelectedValue.ToString());
                if (SalesAccId == Program.oGlobal.RateDiffAcc || SalesAccId == Program.oGlobal.GoodsReturnAcc)
                {
                    MessageBox.Show("You are Not Selected SalesAccount." +
                     "You Can Not Save Record", "Question", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmbSales.Focus();
                    return;
                }
                // Checks the customer and then the sub agent (alstAgent holds SubAgentId when
                // loaded). An id of 0 is skipped, and only the first account row is read. If the
                // customer passes but the agent is flagged "T", the message ends with "agent" and
                // the save stops.
                foreach (long AccId in new long[] { alstcustomerNew.SelId, alstAgent.SelId })
                {
                    if (AccId > 0)
                    {
                        DataTable dtCustomerDetails = new DataTable();
                        Program.ObjAccountDL.ReadAccountNew_DataTable(AccId, ref dtCustomerDetails);
                        string strAD_Remarks = dtCustomerDetails.Rows[0]["AD_Remarks"].ToString();
                        if (dtCustomerDetails.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                        {
                            // The blocking warning uses a large bold font and shows the account's
                            // own remarks first.
                            Font font = new Font("Calibri", 20, FontStyle.Bold);
                            AmisysMessageBox.Show(strAD_Remarks + ". " + System.Environment.NewLine + "  You Can not save Record for this " + (AccId == alstcustomerNew.SelId ? "customer" : "agent"),
                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, font);
                            return;
                        }
                    }
                }
                // With the advance box ticked, an empty amount counts as 0 and is refused.
                if (chkAdvance.Checked)
                {
                    double AdvAmt = 0;
                    if (txtReferenceAmt.Text != "")
                    {
                        AdvAmt = Convert.ToDouble(txtReferenceAmt.Text.ToString());
                    }
                    if (AdvAmt == 0)
                    {
                        MessageBox.Show("Enter Adjust Amount othewise remove check mark of Again Adjust ");
                        txtReferenceAmt.Focus();
                        return;
                    }
                    double dblBillAmount = 0;
                    // The bill amount comes from the NetAmt column of the last grid row, or stays
                    // 0 if that cell is empty.
                    if (dataGridView1[(int)GridInvoice.NetAmt, dataGridView1.Rows.Count - 1].Value != null)
                    {
                        dblBillAmount = Convert.ToDouble(dataGridView1[(int)GridInvoice.NetAmt, dataGridView1.Rows.Count - 1].Value.ToString());
                    }
                    // Example: bill 10000, received 3000 and stored packing charges 1000 give
                    // pending 8000. An advance of 9000 is then refused, and the box is reset to
                    // "0".
                    double Pending = dblBillAmount - ObjInvoice.ReceivedAmount + ObjInvoice.PackinCharges__IM_PackingCharges;
                    if (Pending < AdvAmt)
                    {
                        MessageBox.Show("You Can Not Add " + AdvAmt + " amount ... pending amount is " + Pending + " ");
                        txtReferenceAmt.Focus();
                        txtReferenceAmt.Text = "0";
                        return;
                    }
                }
                // When editing a bill that had an advance, unticking the box deletes its reference
                // and zeroes ReceivedAmount. This happens before Set_DataObject and before the
                // bill-against-received check below, which then compares against 0.
                if (SaveFlag == "Edit")
                {
                    if (ObjInvoice.PackinCharges__IM_PackingCharges > 0 && !chkAdvance.Checked)
                    {
                        Program.ObjInvoiceDL.Delete_Reference(ObjInvoice.Id__IM_Id);
                        ObjInvoice.ReceivedAmount = 0;
                    }
                }
                // A true result from Set_DataObject stops the save at this point.
                if (Set_DataObject())
                {
                    return;
                }
                // The item count is tested only after Set_DataObject has filled InvoiceItemDetail
                // from the grid.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                DialogResult result;
                // A zero bill amount is saved only after the user answers Yes.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    result = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                // The bill may not end below what has already been received against it.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.",
                       "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion Validate ends

                #region save
                // New records carry an empty where condition, which tells them apart from edits
                // that target a row.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ReturnVal = Program.ObjInvoiceDL.Save_ZENVATEC(ObjInvoice);
                    // Example: if bill 125 exists, the user is offered 126. On Yes the box becomes
                    // 126 and the whole method runs again from the first check. A further clash
                    // offers 127, and so on.
                    if (ReturnVal == 9)
                    {
                        ConfirmationMessage = "Bill No " + RecNo.ToString() + "   Already Exists " + Environment.NewLine +
                        " Do you want to incerement bill no from " + RecNo.ToString() + " to " + (RecNo + 1).ToString() + " ???";
                        if (MessageBox.Show(ConfirmationMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            txtInvNo.Text = (RecNo + 1).ToString();
                            btnSave_Click(sender, e);
                        }
                        else
                        {
                            txtInvNo.Focus();
                        }
                        return;
                    }
                    if (chkAdvance.Checked)
                    {
                        // The returned value is passed as the reference id. The clear flag is "T"
                        // only when the bill amount's text equals the advance text exactly; for
                        // instance "5000" against "5000.00" gives "F".
                        Save_AgainReference(ReturnVal, ObjInvoice.BillAmt__IM_BillAmt.ToString() == txtReferenceAmt.Text.ToString() ? "T" : "F");
                    }
                    if (ReturnVal > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // A successful new save clears the form and then continues to the shared
                        // tail below.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // Edit writes back to the loaded row. For Id 42 the condition is "IM_Id=42".
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    ReturnVal = Program.ObjInvoiceDL.Save_ZENVATEC(ObjInvoice);
                    if (chkAdvance.Checked)
                    {
                        // The bill is cleared when it equals net plus goods return plus this
                        // advance. Example: net 7000, GR 0 and advance 3000 give 10000, so a bill
                        // of 10000 gets "T".
                        double NetAmt1 = ObjInvoice.NetAmt__IM_NetAmt + ObjInvoice.GRAmt__IM_GRAmt + Convert.ToDouble(txtReferenceAmt.Text.ToString());
                        Save_AgainReference(ReturnVal, ObjInvoice.BillAmt__IM_BillAmt == NetAmt1 ? "T" : "F");
                    }
                    if (ReturnVal == 9)
                    {
                        MessageBox.Show("Bill No " + RecNo.ToString() + "   Already Exists " + Environment.NewLine);
                        txtInvNo.Focus();
                        return;
                    }
                    // A successful edit clears and closes the form and returns. The tail below
                    // therefore runs only for new saves and for edits that were not updated.
                    if (ReturnVal > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                        return;
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                #endregion save ends

                // The flag is held false while AddColumns rebuilds the grid, which runs only after
                // a positive result, and is set true again afterwards.
                blnGridChanged = false;
                if (ReturnVal > 0)
                {
                    AddColumns();
                }
                blnGridChanged = true;
                // The next number for the selected series is fetched whether or not the save
                // succeeded.
                Get_InvNo();
                alstcustomerNew.Focus();

                // Any PrintFlag but "F" offers to print the bill just saved.
                if (ReturnVal > 0 && INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F") != "F")
                {
                    if (MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        GST_Print_Invoice1(ReturnVal.ToString());
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Books the advance received on the selected order against invoice RefId.
        /// </summary>
        public void Save_AgainReference(long RefId, string ClearFlag)
        {
            try
            {
                DataTable dtAdvance = new DataTable();
                // Only the first advance row of SelectedOrderId is used. An empty table fails at
                // Rows[0] and goes to the catch, so nothing is booked.
                ObjOrderDL.Read_AdvancePayment(SelectedOrderId, ref dtAdvance, 0);

                List<referenceM> lstReferenceM = new List<referenceM>();
                // The master row reuses the advance voucher's id, machine id, record id, number
                // and date. It sets type "RCPT", ref type "I", the current customer, the amount in
                // the advance box and credit sign 'C'.
                referenceM ObjReferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                ObjReferenceM.Id__R_Id = Convert.ToInt64(dtAdvance.Rows[0]["V_Id"].ToString());
                ObjReferenceM.MacId__R_MacId = Convert.ToInt32(dtAdvance.Rows[0]["V_MacId"].ToString());
                ObjReferenceM.RecId__R_RecId = Convert.ToInt32(dtAdvance.Rows[0]["V_RecId"].ToString());
                ObjReferenceM.Type__R_Type = "RCPT";
                ObjReferenceM.RefId__R_RefId = RefId;
                ObjReferenceM.RefType__R_RefType = "I";
                ObjReferenceM.UserId__R_UserId = Program.UserId;
                ObjReferenceM.Year__R_Year = Program.CurrentYear;
                ObjReferenceM.No__R_No = dtAdvance.Rows[0]["V_VoucherNo"].ToString();
                ObjReferenceM.Date__R_Date = DateTime.Parse(dtAdvance.Rows[0]["V_Date"].ToString());
                ObjReferenceM.AccId__R_AccId = alstcustomerNew.SelId;
                ObjReferenceM.Amount__R_Amt = Convert.ToDouble(txtReferenceAmt.Text.ToString());
                ObjReferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjReferenceM.Amount__R_Amt, "");
                ObjReferenceM.Sign__R_Sign = 'C';
                ObjReferenceM.Clear__R_Clear = ClearFlag;
                ObjReferenceM.OrderId__R_OrderId = ObjInvoice.OrderId__IM_OrderId;

                // The transaction line takes the voucher's own account (V_AccId) and the same
                // amount as the master, with ManualClear 'F'.
                referenceT ObjReferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                ObjReferenceT.Type__R_Type = "RCPT";
                ObjReferenceT.RefId__R_RefId = ObjReferenceM.RefId__R_RefId;
                ObjReferenceT.RefType__R_RefType = "I";
                ObjReferenceT.AccId__R_AccId = int.Parse(dtAdvance.Rows[0]["V_AccId"].ToString());
                ObjReferenceT.Amt__R_Amt = ObjReferenceM.Amount__R_Amt;
                ObjReferenceT.Sign__R_Sign = "C";
                ObjReferenceT.ManualClear = 'F';

                ObjReferenceM.ItemDetail.Add(ObjReferenceT);
                lstReferenceM.Add(ObjReferenceM);
                // The reference is saved with the voucher's ids and this invoice's Id__IM_Id
                // first. Only then is the invoice's net amount updated from the same list.
                ObjReceiptDL.Save_Reference_Master_Transaction(ref lstReferenceM, ObjReferenceM.Id__R_Id, ObjReferenceM.MacId__R_MacId, ObjInvoice.Id__IM_Id);
                ObjReceiptDL.Update_NetAmountIn_invoice_master(ref lstReferenceM, ObjReferenceM.Id__R_Id);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The next number of the selected sales series, from its prefix and suffix.
        /// </summary>
        public void Get_InvNo()
        {
            // cmbSales must hold a bound DataRowView for this cast. The method has no catch of its
            // own, so a failure here goes to the caller's catch, as in btnSave_Click.
            DataRowView dr1 = (DataRowView)cmbSales.SelectedItem;
            DataRow dr = (DataRow)dr1.Row;
            txtPrefix.Text = dr["AM_Prefix"].ToString();
            txtSuffix.Text = dr["AM_Suffix"].ToString();
            // The next number comes from the series' prefix and suffix. The full invoice number is
            // then built from it and copied into the bale number box.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(txtPrefix.Text, txtSuffix.Text));
            int InvId = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvId);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Appends the lines of the picked order that the grid does not hold yet after its item rows.
        /// </summary>
        public void FillGV_PendingOrder()
        {
            // intCount starts at 1 and counts each item row (column 10 "I"). It ends as the row
            // where order lines are inserted; for example, three item rows give row 4.
            int intRow;
            int intCount = 1;
            for (intRow = 0; intRow <= dataGridView1.Rows.Count - 1; intRow++)
            {
                if (dataGridView1[10, intRow].Value.ToString() == "I")
                {
                    intCount = intCount + 1;
                    // Every item row is matched against each order line on columns 4, 7, 8 and 9
                    // (item id, ItemId1, Id and SrNo). A match sets Remark4 to "F", and that mark
                    // stays for the rest of the loop. Unmatched lines are reset to "". Flags are
                    // touched only while item rows are being scanned.
                    for (int intC = 0; intC < lsttransaction.Count; intC++)
                    {
                        if (dataGridView1[4, intRow].Value.ToString() == lsttransaction[intC].ItemId__IT_ItemId.ToString() && dataGridView1[7, intRow].Value.ToString() == lsttransaction[intC].ItemId1__IT_ItemId1.ToString() && dataGridView1[8, intRow].Value.ToString() == lsttransaction[intC].Id__IT_Id.ToString() && dataGridView1[9, intRow].Value.ToString() == lsttransaction[intC].SrNo__IT_SrNo.ToString())
                        {
                            lsttransaction[intC].Remark4__IT_Remark4 = "F";
                        }
                        else if (lsttransaction[intC].Remark4__IT_Remark4 != "F")
                        {
                            lsttransaction[intC].Remark4__IT_Remark4 = "";
                        }
                    }
                }
            }
            // Each order line not marked "F" is inserted at intCount, and its position is also
            // written as the row number in column 0.
            for (intRow = 0; intRow < lsttransaction.Count; intRow++)
            {
                if (lsttransaction[intRow].Remark4__IT_Remark4.ToString() != "F")
                {
                    dataGridView1.Rows.Insert(intCount, 1);
                    dataGridView1[0, intCount].Value = intCount;
                    dataGridView1[2, intCount].Value = lsttransaction[intRow].GroupNo.ToString();
                    dataGridView1[3, intCount].Value = lsttransaction[intRow].GrpName.ToString();
                    dataGridView1[4, intCount].Value = lsttransaction[intRow].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, intCount].Value = lsttransaction[intRow].ItemName.ToString();
                    dataGridView1[6, intCount].Value = lsttransaction[intRow].Extra4__IT_Extra4.ToString();
                    dataGridView1[7, intCount].Value = lsttransaction[intRow].ItemId1__IT_ItemId1.ToString();
                    dataGridView1[8, intCount].Value = lsttransaction[intRow].Id__IT_Id.ToString();
                    dataGridView1[9, intCount].Value = lsttransaction[intRow].SrNo__IT_SrNo.ToString();
                    // Column 10 is set to "I", so the inserted rows count as item rows on the next
                    // call and their lines are then marked "F" and not added again.
                    dataGridView1[10, intCount].Value = "I";
                    dataGridView1[11, intCount].Value = lsttransaction[intRow].S__IT_S.ToString();
                    dataGridView1[12, intCount].Value = lsttransaction[intRow].M__IT_M.ToString();
                    dataGridView1[13, intCount].Value = lsttransaction[intRow].L__IT_L.ToString();
                    dataGridView1[14, intCount].Value = lsttransaction[intRow].XL__IT_XL.ToString();
                    dataGridView1[15, intCount].Value = lsttransaction[intRow].TwoXL__IT_2XL.ToString();
                    dataGridView1[16, intCount].Value = lsttransaction[intRow].ThreeXL__IT_3XL.ToString();
                    dataGridView1[17, intCount].Value = lsttransaction[intRow].FourXL__IT_4XL.ToString();
                    dataGridView1[21, intCount].Value = lsttransaction[intRow].Color__IT_Color.ToString();
                    dataGridView1[22, intCount].Value = lsttransaction[intRow].ColorIds__IT_ColorIds.ToString();
                    dataGridView1[23, intCount].Value = lsttransaction[intRow].Cut__IT_Cut.ToString();
                    // Pcs goes into both columns 25 and 33, and Pending into both 27 and 28.
                    // Fill_Controls_From_GridView later reads the pieces from column 28.
                    dataGridView1[25, intCount].Value = lsttransaction[intRow].Pcs__IT_Pcs.ToString();
                    dataGridView1[33, intCount].Value = lsttransaction[intRow].Pcs__IT_Pcs.ToString();
                    dataGridView1[26, intCount].Value = lsttransaction[intRow].InvQty__IT_InvQty.ToString();
                    dataGridView1[27, intCount].Value = lsttransaction[intRow].Pending.ToString();
                    dataGridView1[28, intCount].Value = lsttransaction[intRow].Pending.ToString();
                    dataGridView1[34, intCount].Value = lsttransaction[intRow].Rate__IT_Rate.ToString();
                    dataGridView1[31, intCount].Value = lsttransaction[intRow].RateType__IT_RateType.ToString();
                    dataGridView1[35, intCount].Value = lsttransaction[intRow].SubTotal__IT_SubTotal.ToString();
                    intCount++;
                }
            }
            // This entry's grid totals its lines with their GST, as its own add and delete do.
            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
        }

        /// <summary>
        /// Loads the current item row into the line boxes for editing (Flag "E", IntRow its row).
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = dataGridView1.CurrentRow;
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() == "I")
                {
                    IntRow = dr.Index;
                    cmbGroup.Text = dataGridView1[3, dr.Index].Value.ToString();
                    alstItem.SelGroup = cmbGroup.Text.ToString();
                    alstItem.SelGroupId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                    alstItem.SelText = dataGridView1[5, dr.Index].Value.ToString();
                    alstItem.SelId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                    txtBarCode.Text = Convert.ToString(dataGridView1[6, dr.Index].Value);
                    txtsize.Text = Convert.ToString(dataGridView1[19, dr.Index].Value);
                    txtSrNoBarcode.Text = Convert.ToString(dataGridView1[20, dr.Index].Value);
                    txtColor.Text = Convert.ToString(dataGridView1[21, dr.Index].Value);
                    txtColorId.Text = Convert.ToString(dataGridView1[22, dr.Index].Value);
                    txtRate1.Text = Convert.ToString(dataGridView1[30, dr.Index].Value);
                    txtRD.Text = Convert.ToString(dataGridView1[32, dr.Index].Value);
                    // The HSN id is parsed only when its cell holds a value; otherwise the picker
                    // keeps its previous id and takes only the text.
                    if (dataGridView1[37, dr.Index].Value != null && dataGridView1[37, dr.Index].Value.ToString() != "")
                        alstHSNCode.SelId = long.Parse(dataGridView1[37, dr.Index].Value.ToString());
                    alstHSNCode.SelText = Convert.ToString(dataGridView1[36, dr.Index].Value);
                    txtDiscper.Text = Convert.ToString(dataGridView1[40, dr.Index].Value);
                    txtcgstper.Text = Convert.ToString(dataGridView1[46, dr.Index].Value);
                    txtsgstper.Text = Convert.ToString(dataGridView1[48, dr.Index].Value);
                    txtIgstPer.Text = Convert.ToString(dataGridView1[50, dr.Index].Value);
                    if (dataGridView1[29, dr.Index].Value != null && dataGridView1[29, dr.Index].Value.ToString() != "")
                    {
                        txtmtrs.Text = dataGridView1[29, dr.Index].Value.ToString();
                    }
                    // A rate type of "M" in column 31 means metres: the meters box is enabled. Any
                    // other value means pieces, and the box is disabled.
                    if (dataGridView1[31, dr.Index].Value.ToString() == "M")
                    {
                        cmbPCSMtrs.Text = "MTRS";
                        txtmtrs.Enabled = true;
                    }
                    else
                    {
                        cmbPCSMtrs.Text = "PCS";
                        txtmtrs.Enabled = false;
                    }
                    txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                    // Column 34 holds the rate. FillGV_PendingOrder writes item rates there, and
                    // set_tcsper writes the TCS rate into the same column.
                    txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                    Flag = "E";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the TCS rate into the TCS charge row (the eighth from the bottom) when TCS applies.
        /// </summary>
        public void set_tcsper()
        {
            // The only guard is a non-empty grid. Example: with 20 rows, the TCS row is row 12,
            // and it is written only while visible.
            if (dataGridView1.Rows.Count > 0)
            {
                // "Yes" writes TcsPer. Any other choice writes "0", so the TCS charge row holds no
                // rate.
                if (cmbtcs.Text == "Yes")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }
    }
}
