/*
 * Loads a stored sales invoice into the form, resets the form for the next entry, and validates
 * and saves the entry as a new or edited invoice through Program.ObjInvoiceDL. btnSave_Click
 * checks the date licence, customer, invoice number, duplicate number, sales account, blocked
 * customer or agent, and advance amount, in that order. It then calls Set_DataObject to build
 * ObjInvoice and sends it to Save_ZENVATEC with SaveFlag "New" or "Edit". When chkAdvance is
 * ticked and the save succeeds, Save_AgainReference links the order's advance receipt to the
 * invoice. ObjInvoice, GvId, SelectedOrderId and blnGridChanged are shared between these methods,
 * so Fill_ControlsWithData must run before an edit is saved.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;
using System.Collections.Generic;
using System.Drawing;
using ClassLibrary1;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Account;
using System.Net.Mail;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using ABM6_reference;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew : Form
    {

        #region User Defined Methods................

        /// <summary>
        /// Copies the invoice with this Id into the controls, then fills the grid and totals. Each
        /// int.Parse works on the ToString of a stored value, so a non-numeric value throws. The
        /// catch then shows and logs the message, and the controls stay partly filled.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // ObjInvoice is replaced here. btnSave_Click later reads its ReceivedAmount and
                // PackinCharges, so an edit relies on this stored copy.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ZENVATEC(Id, "I");
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                // EditCustId and EditCustName keep the customer as loaded, separate from whatever
                // the list shows later.
                EditCustId = alstcustomerNew.SelId;
                EditCustName = alstcustomerNew.SelText;

                dtpDate.Value = ObjInvoice.Date__IM_Date;

                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                cmbTax1.SelectedValue = ObjInvoice.Tax1AccId__IM_Tax1AccId;
                cmbTax2.SelectedValue = ObjInvoice.Tax2AccId__IM_Tax2AccId;


                // Only the stored value "Cash" shows "Cash Sale". Any other value, including an
                // empty one, shows "Credit Sale".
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
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                // txtSuffix1 receives AddInStock. btnSave_Click passes it as the third part of the
                // duplicate-number check.
                txtSuffix1.Text = ObjInvoice.AddInStock__IM_AddInStock.ToString();
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The order id is kept three times. OldSelectedOrderId and ObjInvoice.OldOrderId
                // hold it as loaded, while SelectedOrderId is the value Save_AgainReference uses
                // to read the advance payment.
                OldSelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                ObjInvoice.OldOrderId = ObjInvoice.OrderId__IM_OrderId.ToString();
                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                // With a linked order, the order number is locked and chkCurrentOrderItem is
                // ticked and enabled. Clear_Controls undoes both.
                if (SelectedOrderId > 0)
                {
                    txtOrderNo.Enabled = false;
                    chkCurrentOrderItem.Checked = true;
                    chkCurrentOrderItem.Enabled = true;
                }
                else
                {

                }
                    // The order number and date are filled whether or not an order is linked.
                    txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstTransport.SelText = ObjInvoice.TransportName.ToString();
                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                alstSalesMan.SelText = ObjInvoice.SalesMan.ToString();
                alstSalesMan.SelId = ObjInvoice.SalesManId__IM_SalesManId;
                txtSalesManPer.Text = ObjInvoice.SComm__IM_SComm.ToString();
                cmbSCommtype.Text = ObjInvoice.SCommType__IM_SCommType.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtpymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtDiscDays.Text = ObjInvoice.NetPymtDays__IM_NetPymtDays.ToString();
                txtSpecialDisc.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtWholesaleDisc.Text = ObjInvoice.Remarks3__IM_Remarks3.ToString();
                txtTransportDetail.Text = ObjInvoice.PackedBy__IM_PackedBy.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                // The haste name is set only for a positive id, so an id of 0 leaves the text as
                // it was.
                if (alstHaste.SelId > 0)
                {
                    alstHaste.SelText = ObjInvoice.HasteName;
                }
                txtCourierDocNo.Text = ObjInvoice.Courier__IM_Courier;
                dtpCourierDocDate.Value = ObjInvoice.DeliverDate__IM_DeliverDate;
                alstMajor.SelId = ObjInvoice.PartyId__IM_CPartyId;
                alstMajor.SelText = ObjInvoice.PartyNameCustomer;

                // A positive PackinCharges marks an advance already adjusted against this invoice,
                // so the advance panel and tick are restored. On save, clearing that tick causes
                // the reference rows to be deleted.
                if (ObjInvoice.PackinCharges__IM_PackingCharges>0)
                {
                    panel1.Visible = true;
                    chkAdvance.Checked = true;
                    txtReferenceAmt.Text = ObjInvoice.PackinCharges__IM_PackingCharges.ToString();
                }
                // Fillgv loads the item rows for this invoice and its order. GvId then holds this
                // invoice's id, which the duplicate-number check receives so the invoice is not
                // matched against itself.
                Fillgv(Id, ObjInvoice.OrderId__IM_OrderId);
                GvId = Id;

                // Charges and totals are worked out only after the grid holds the stored rows.
                FillSetChargesAndTotal();
                txtInvNo.Focus();
                // Setting blnGridChanged to true lets Delete_RowFrom_ItemGridView recalculate
                // charges when a row is removed.
                blnGridChanged = true;

                // Once money has been received, the received amount is shown and the customer list
                // is locked. This keeps the customer from being changed under an existing receipt.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                    alstcustomerNew.Enabled = false;
                }
                // txtTotal is set last, after FillSetChargesAndTotal, so it shows the stored bill
                // amount rather than a recalculated one.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new invoice: lookups to id 0 and empty text, GvId to 0, a new
        /// transaction list, and the advance and order-item options off.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();

                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTransport.SelId = 0;
                alstTransport.SelText = "";

                // GvId 0 means the next duplicate-number check has no own invoice to exclude.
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
                txtSalesManPer.Text = "0";
                txtCity.Text = "";
                alstcustomerNew.Focus();
                // The commission-type items are rebuilt rather than added to, so repeated clears
                // never duplicate "Pcs" or "Per(%)". The first item becomes the selection.
                cmbSCommtype.Items.Clear();
                cmbSCommtype.Items.Add("Pcs");
                cmbSCommtype.Items.Add("Per(%)");
                cmbSCommtype.Text = cmbSCommtype.Items[0].ToString();
                Clear_GridTextBoxes();
                // A new list drops every transaction gathered for the previous invoice.
                lsttransaction = new List<InvoiceTransaction>();

                panel1.Visible = false;
                chkAdvance.Checked = false;
                // The item lookup list is shown again and the free-text item box hidden.
                txtItemName.Visible = false;
                alstItem.Visible = true;

                // These two lines undo the order-linked state that Fill_ControlsWithData sets when
                // an order is present.
                chkCurrentOrderItem.Checked = false;
                chkCurrentOrderItem.Enabled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any failed check shows a message, focuses the control at fault and returns before
        /// anything is saved. ClearFlag starts as "T" and becomes "F" only when the save fails,
        /// which suppresses the print prompt. ReturnVal carries the data layer's result into the
        /// reference, grid and print steps.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long ReturnVal = 0;
            bool blnDeleteReference = false;
            string ClearFlag = "T";
            string ConfirmationMessage = "";

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                #region Validate
                //-------------------  Date
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ConfirmationMessage))
                {
                    // Validate_Date_License fills ConfirmationMessage through ref, and that text
                    // is shown as given.
                    System.Windows.Forms.MessageBox.Show(ConfirmationMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                //-------------------  Customer
                if (alstcustomerNew.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }
               

                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();
            
                //-------------------  Invoice No
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter Invoice No.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                // int.Parse throws on text such as "12A", so the catch reports it. An entry of "0"
                // parses and is rejected just below.
                int RecNo = int.Parse(txtInvNo.Text.ToString());
                if (RecNo == 0)
                {
                    MessageBox.Show("Record No is  Not Valid.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                // The number is unique only as the combination of prefix, suffix, txtSuffix1 and
                // number. GvId excludes the invoice being edited, and for a new invoice it is 0.
                bool IsDuplicate=Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_ZENVATEC(txtPrefix.Text,txtSuffix.Text,txtSuffix1.Text, int.Parse(txtInvNo.Text.ToString()),GvId,0);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                // Choosing the rate-difference or goods-return account as the sales account blocks
                // the save.
                long SalesAccId = long.Parse(cmbSales.SelectedValue.ToString());
                if (SalesAccId == Program.oGlobal.RateDiffAcc || SalesAccId == Program.oGlobal.GoodsReturnAcc)
                {
                    MessageBox.Show("You are Not Selected SalesAccount." +
                     "You Can Not Save Record", "Question", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmbSales.Focus();
                    return;
                }
                //--------------------- customer Remarks
                if (alstcustomerNew.SelId>0)
                {
                  // The customer's account row is read. A "T" in AD_BlackCustFlag stops the save,
                  // shows AD_Remarks in large bold Calibri, and clears the selection so another
                  // customer must be picked.
                  DataTable dtCustomerDetails = new DataTable();
                  Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtCustomerDetails);

                    string strAD_Remarks = dtCustomerDetails.Rows[0]["AD_Remarks"].ToString();
                    if (dtCustomerDetails.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                    {
                        Font font = new Font("Calibri", 20, FontStyle.Bold);
                        AmisysMessageBox.Show(strAD_Remarks + ". " + System.Environment.NewLine + "  You Can not save Record for this customer",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, font);

                        alstcustomerNew.Focus();
                        alstcustomerNew.SelText = "";
                        alstcustomerNew.SelId = 0;
                        return;
                    }

                }
                

                //--------------------- Agent Remarks
                if (alstAgent.SelId>0)
                {
                   // The agent gets the same check as the customer. A blocked agent is cleared
                   // from the list and the save stops.
                   DataTable dtCustomerDetails = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstAgent.SelId, ref dtCustomerDetails);

                    string strAD_Remarks = dtCustomerDetails.Rows[0]["AD_Remarks"].ToString();
                    if (dtCustomerDetails.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                    {
                        Font font = new Font("Calibri", 20, FontStyle.Bold);
                        AmisysMessageBox.Show(strAD_Remarks + ". " + System.Environment.NewLine + "  You Can not save Record for this agent",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, font);

                        alstAgent.Focus();
                        alstAgent.SelText = "";
                        alstAgent.SelId = 0;
                        return;
                    }
                }

                // A ticked advance must have a non-zero amount that does not exceed the pending
                // balance. Pending is the bill amount in column 35 of the last grid row, minus
                // ReceivedAmount, plus the PackinCharges already stored. Example: a bill of 10000,
                // 3000 received and 2000 stored give a pending balance of 9000. Entering 9500 is
                // then refused and the field resets to "0".
                if (chkAdvance.Checked)
                {
                    double AdvAmt = 0;
                    if (txtReferenceAmt.Text!="")
                    {
                        // An empty box leaves AdvAmt at 0, which the next check rejects.
                        AdvAmt = Convert.ToDouble(txtReferenceAmt.Text.ToString());
                    }
                    if (AdvAmt==0)
                    {
                        MessageBox.Show("Enter Adjust Amount othewise remove check mark of Again Adjust ");
                        txtReferenceAmt.Focus();
                        return;
                    }                    
                    double dblBillAmount=0;
                    // An empty bill cell in the last row counts as a bill amount of 0.
                    if (dataGridView1[35, dataGridView1.Rows.Count - 1].Value!=null)
                    {
                         dblBillAmount = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                    }
                    double  Pending = dblBillAmount - ObjInvoice.ReceivedAmount + ObjInvoice.PackinCharges__IM_PackingCharges;
                    if (Pending<AdvAmt )
                    {
                        MessageBox.Show("You Can Not Add "+AdvAmt + " amount ... pending amount is "+Pending+ " ");
                        txtReferenceAmt.Focus();
                        txtReferenceAmt.Text = "0";
                        return ;
                    
                    }
                }


                if (SaveFlag == "Edit")
                {
                    // When an edit removes the tick from an existing advance, the reference rows
                    // are deleted once the edit is saved, and the received amount goes back to 0
                    // before the object is rebuilt.
                    if (ObjInvoice.PackinCharges__IM_PackingCharges > 0 && !chkAdvance.Checked)
                    {
                        blnDeleteReference = true;
                        ObjInvoice.ReceivedAmount = 0;
                    }
                }
                // Set_DataObject runs only after every control check has passed. A true return
                // stops the save; otherwise ObjInvoice is then checked for items and amounts.
                if (Set_DataObject())
                {
                    return;
                }
                if (ObjInvoice.InvoiceItemDetail.Count==0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }             

                // A bill amount of zero is saved only after the user answers Yes.
                DialogResult result;
                if(ObjInvoice.BillAmt__IM_BillAmt==0)
                {
                    result = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // A bill amount below the amount already received is refused, e.g. a bill of 4000
                // against 5000 received.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.",
                       "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                }

                #endregion Validate ends

                #region save
                // For a new invoice, WhereCondition stays empty. A return of 9 means the number is
                // taken. Answering Yes raises the number by one (105 becomes 106) and calls
                // btnSave_Click again, rerunning every check. The return after the prompt keeps
                // this outer call from continuing.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ReturnVal = Program.ObjInvoiceDL.Save_ZENVATEC(ObjInvoice);
                    if (ReturnVal == 9)
                    {
                        ConfirmationMessage = "Bill No " + RecNo.ToString() + "   Already Exists " + Environment.NewLine +
                        " Do you want to incerement bill no from " + RecNo.ToString() + " to " + (RecNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(ConfirmationMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                txtInvNo.Text = (RecNo + 1).ToString();
                                btnSave_Click(sender, e);
                                break;
                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                break;
                            default:
                                break;
                        }
                        return;
                    }

                    // The reference is written only after a positive return. FullClearFlag is "T"
                    // when the bill amount's text matches the typed amount, e.g. a bill of 5000
                    // with "5000" typed.
                    if (chkAdvance.Checked && ReturnVal > 0)
                    {
                        string FullClearFlag = "F";
                        if (ObjInvoice.BillAmt__IM_BillAmt.ToString() == txtReferenceAmt.Text.ToString())
                        {
                            FullClearFlag = "T";
                        }
                        // ReturnVal is passed as the reference id, and it is also used later as
                        // the id to print.
                        Save_AgainReference(ReturnVal, FullClearFlag);
                       
                    }

                    if (ReturnVal > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clearing only on success keeps the entered data on screen when the save
                        // fails.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // "F" here stops the print prompt further down.
                        ClearFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // The edit targets the stored row through WhereCondition, built from
                    // ObjInvoice's id, e.g. "IM_Id=57".
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    ReturnVal = Program.ObjInvoiceDL.Save_ZENVATEC(ObjInvoice);
                    // On an edit, success means ReturnVal above 1 and not 9. Reference rows are
                    // deleted only when the advance tick was removed from an invoice that had one.
                    if (blnDeleteReference && ReturnVal > 1 && ReturnVal != 9)
                    {
                        Program.ObjInvoiceDL.Delete_Reference(ObjInvoice.Id__IM_Id);
                    }

                    // FullClearFlag is "T" when the bill amount equals net amount plus
                    // goods-return amount plus the typed amount. Example: 6000 + 1000 + 3000 =
                    // 10000 against a bill of 10000 gives "T". The comparison is exact on doubles.
                    if (chkAdvance.Checked && ReturnVal > 1 && ReturnVal != 9)
                    {
                        string FullClearFlag = "F";
                        double NetAmt1 = ObjInvoice.NetAmt__IM_NetAmt+ ObjInvoice.GRAmt__IM_GRAmt + Convert.ToDouble(txtReferenceAmt.Text.ToString());
                        if (ObjInvoice.BillAmt__IM_BillAmt == NetAmt1)
                        {
                            FullClearFlag = "T";
                        }
                        Save_AgainReference(ReturnVal, FullClearFlag);
                    }
                    // For an edit, a taken number is only reported; unlike a new invoice, no
                    // increment is offered. The reference steps above already skip this value.
                    if (ReturnVal == 9)
                    {
                        ConfirmationMessage = "Bill No " + RecNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(ConfirmationMessage);
                        txtInvNo.Focus();
                        return;
                    }
                    // A successful edit clears the controls and closes the form. The grid and
                    // print steps that follow still run in this call.
                    if (ReturnVal > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    
                        Clear_Controls();
                        Close();

                      
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        ClearFlag = "F";
                    }
                }
                #endregion save ends

                // blnGridChanged is held false while the columns are rebuilt, then set true again.
                // Delete_RowFrom_ItemGridView recalculates only while it is true.
                blnGridChanged = false;
                // The grid is rebuilt only after a positive return, so a failed save keeps its
                // rows for correction.
                if (ReturnVal > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                blnGridChanged = true;
                // Get_InvNo runs after both success and failure.
                Get_InvNo();
                alstcustomerNew.Focus();

                // SavedId is the data layer's return value, handed to Direct_Print_AfterSave as
                // the record to print.
                long SavedId = ReturnVal;
                // The print type comes from the company INI and defaults to "InvoiceD" when the
                // key is absent.
                string PrintType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                #region Just Save then Print the Record
                // After a successful save ClearFlag is overwritten by the INI value here. Any
                // value other than "F" offers printing of the record just saved.
                if (ClearFlag != "F") ClearFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (ClearFlag != "F")
                {
                    // Answering No returns at once, so the end-of-method log line is not written.
                    result = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        alstcustomerNew.Focus();
                        return;
                    }

                    Direct_Print_AfterSave(SavedId, PrintType);
                  
                   
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                #endregion Print the record ends

                // The end entry is logged only when no earlier return was taken.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception from parsing, data access or printing lands here. The message
                // shows the form and method names and is written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Links the advance payment of SelectedOrderId to the saved invoice. It builds one
        /// referenceM header from the first advance row and one referenceT line for the typed
        /// amount, saves both through ObjReceiptDL, then updates the net amount in the invoice
        /// master. With no advance row, Rows[0] throws and the catch reports it, while the invoice
        /// save already made remains.
        /// </summary>
        public void Save_AgainReference(long RefId, string ClearFlag)
        {
            try
            {
                DataTable dtAdvance = new DataTable();
                ObjOrderDL.Read_AdvancePayment(SelectedOrderId, ref dtAdvance, 0);

                List<referenceM> lstReferenceM = new List<referenceM>();

                referenceM ObjReferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);

                // Id, MacId and RecId are copied from the advance voucher, so the reference is
                // written against that voucher.
                ObjReferenceM.Id__R_Id = Convert.ToInt64(dtAdvance.Rows[0]["V_Id"].ToString());
                ObjReferenceM.MacId__R_MacId = Convert.ToInt32(dtAdvance.Rows[0]["V_MacId"].ToString());
                ObjReferenceM.RecId__R_RecId = Convert.ToInt32(dtAdvance.Rows[0]["V_RecId"].ToString());

                // Type "RCPT" and RefType "I" mark a receipt applied to an invoice. RefId is the
                // value passed in by btnSave_Click.
                ObjReferenceM.Type__R_Type = "RCPT";
                ObjReferenceM.RefId__R_RefId = RefId;
                ObjReferenceM.RefType__R_RefType = "I";
                ObjReferenceM.UserId__R_UserId = Program.UserId;
                ObjReferenceM.Year__R_Year = Program.CurrentYear;

                // The voucher number and date come from the advance row, and the header account is
                // the selected customer.
                ObjReferenceM.No__R_No = dtAdvance.Rows[0]["V_VoucherNo"].ToString();
                ObjReferenceM.Date__R_Date = DateTime.Parse(dtAdvance.Rows[0]["V_Date"].ToString());
                ObjReferenceM.AccId__R_AccId = alstcustomerNew.SelId;
                // The amount comes from txtReferenceAmt and is turned into words for R_AmtInWords.
                ObjReferenceM.Amount__R_Amt =Convert.ToDouble(txtReferenceAmt.Text.ToString());
                ObjReferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjReferenceM.Amount__R_Amt, "");
                ObjReferenceM.Sign__R_Sign = 'C';
                // ClearFlag is "T" when btnSave_Click found the bill fully covered, otherwise "F".
                ObjReferenceM.Clear__R_Clear = ClearFlag;
                ObjReferenceM.OrderId__R_OrderId = ObjInvoice.OrderId__IM_OrderId;

                referenceT ObjReferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                ObjReferenceT.Type__R_Type = "RCPT";
                ObjReferenceT.RefId__R_RefId = ObjReferenceM.RefId__R_RefId;
                ObjReferenceT.RefType__R_RefType = "I";
                // The line posts to the advance voucher's own account (V_AccId) with the same
                // amount and sign as the header.
                ObjReferenceT.AccId__R_AccId = int.Parse(dtAdvance.Rows[0]["V_AccId"].ToString());
                ObjReferenceT.Amt__R_Amt = ObjReferenceM.Amount__R_Amt;
                ObjReferenceT.Sign__R_Sign = "C";
                ObjReferenceT.ManualClear = 'F';

                ObjReferenceM.ItemDetail.Add(ObjReferenceT);
                lstReferenceM.Add(ObjReferenceM);

                // The save receives the voucher's Id and MacId and the invoice id. The following
                // call updates the invoice master's net amount from the same list.
                long ReturnVal = ObjReceiptDL.Save_Reference_Master_Transaction(ref lstReferenceM, ObjReferenceM.Id__R_Id, ObjReferenceM.MacId__R_MacId, ObjInvoice.Id__IM_Id);
                ObjReceiptDL.Update_NetAmountIn_invoice_master(ref lstReferenceM, ObjReferenceM.Id__R_Id);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

         /// <summary>
         /// Asks before a grid row is deleted. Yes recalculates every charge with "F" while
         /// blnGridChanged is true. No cancels the deletion and keeps the row visible.
         /// </summary>
         public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:

                        if (blnGridChanged)
                        {
                            // blnGridChanged is false only while btnSave_Click rebuilds the grid,
                            // so recalculation is skipped during that rebuild.
                            AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
                        }
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        // Cancelling the event keeps the row in the grid.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion User Defined Functions .....................................
    }
}
