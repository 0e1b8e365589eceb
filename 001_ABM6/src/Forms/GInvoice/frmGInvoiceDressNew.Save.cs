/*
 * Loads a saved invoice into this form, resets the form for a new entry, saves the entry, and then
 * offers a message and a printout. Fill_ControlsWithData reads one invoice through
 * Program.ObjInvoiceDL, copies its header fields into the controls, rebuilds the item grid and
 * recalculates GST totals. Clear_Controls empties the controls, refills the fixed combo lists and
 * rereads defaults from the company INI file. btnSave_Click validates the entry, builds ObjInvoice
 * through Set_DataObject and saves it in "New" or "Edit" mode; INI flags then decide whether to
 * send a message and whether to print through Print_Invoice1 or Print_DelivaryChallan_Double.
 * SaveFlag, DirectFlag, ObjInvoice, GvId and the two round-off flags are form state shared by all
 * of these steps.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Printing;
using Microsoft.Office.Interop.Excel;
using Weldano;
using ClassLibrary1;
using System.Threading;//For Thread

using System.Drawing.Imaging;
using System.Net.Mail;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads the invoice with the given Id and type code "I", fills every header control from
        /// it and then rebuilds the grid. SaveFlag is read here, so it must be set before the call:
        /// "Edit" decides whether the stored round-off flags replace the INI ones, and "View"
        /// disables saving.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id )
        {
            try
            {
                // ObjInvoice is replaced by the result of the read, and every field below is taken
                // from it through a cast to BaseInvoice.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                if (SaveFlag == "Edit")
                {
                    // In Edit mode, the stored TDS and TCS round-off flags replace the ones
                    // Clear_Controls read from the INI file. The recalculation at the end then
                    // rounds the same way as the saved invoice. In other modes, whatever values
                    // the form already holds are used.
                    TDSRoundOffFlag = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TDSRndFlag__IM_TDSRndFlag;
                    TCSRoundOffFlag = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TCSRndFlag__IM_TCSRndFlag;
                }
                // The customer id passes through ToString and int.Parse, so a value outside the
                // Int32 range throws and ends up in the catch block.
                alstcustomerNew.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)ObjInvoice).CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).CustName.ToString();

                dtpDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Date__IM_Date;
                // A time that was never stored comes back as DateTime.MinValue, whose date is
                // 1 January 0001. In that case the picker keeps its current time, because
                // DateTimePicker rejects values below its MinDate.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).Time__IM_Time.Date != DateTime.MinValue.Date)
                {
                    dtpTime.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Time__IM_Time;
                }

                // Challan ids count as present only when they are not null, not empty and not "0".
                // Only then is EditDirectFlag set to "T"; this method never sets it to any other
                // value.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds != null && ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds.ToString() != "" && ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }
                SelectedOrderId = ((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderId__IM_OrderId;
                // When the invoice is tied to an order (order id above zero), the order number box
                // and the order button are disabled, so that link cannot be changed from this
                // form.
                if (SelectedOrderId > 0)
                {
                    txtOrderNo.Enabled = false;
                    btnOrder.Enabled = false;

                }

                cmbtaxtype.SelectedValue = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ((ABM6_Invoice.BaseInvoice)ObjInvoice).SalesAccId__IM_SalesAccId;

                // Walks the rate list items and shows the text of the entry whose Value equals the
                // stored rate list id. If no entry matches, the text stays as it was; if several
                // match, the last one wins.
                int n = 0;
                for (n = 0; n < cmbratelist.Items.Count; n++)
                {
                    Weldano.AmisysItem objAmisysitem = new Weldano.AmisysItem();
                    objAmisysitem = (Weldano.AmisysItem)cmbratelist.Items[n];
                    if (objAmisysitem.Value == ((ABM6_Invoice.BaseInvoice)ObjInvoice).RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = objAmisysitem.Text;
                    }

                }
                // Any stored value other than exactly "Cash", null included, is shown as "Credit
                // Sale".
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }


                strChallanId = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds;
                txtPrefix.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderNo__IM_OrderNo.ToString();

                txtBaleNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanDate__IM_ChallanDate;
                // The LR and order dates are copied only when the matching number is non-empty.
                // Otherwise those pickers keep whatever value they already held.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderDate__IM_OrderDate;
                }

                alstAgent.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentName.ToString();

                txtSuffix.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ((ABM6_Invoice.BaseInvoice)ObjInvoice).HasteId__IM_HasteId;
                alstHaste.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).HasteName;


                txtStrInvNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).StrInvNo__IM_StrInvNo.ToString();
                txtFrom.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).From__IM_From.ToString();
                txtDeliveryAt.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks1__IM_Remarks1;
                txtDeliveryBy.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).DeliverdBy__IM_DeliverdBy.ToString();
                txtpymtdays.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentCommPer__IM_AgentCommPer.ToString();
                txtTranRemarks.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks2__IM_Remarks2;
                cmbRegisterd.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks3__IM_Remarks3;
                chkIsIGST.Checked = ((ABM6_Invoice.BaseInvoice)ObjInvoice).IsExportIGST__IM_IsExportIGST;

                alstTransport.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportName.ToString();

                txtTransport.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportName__IM_Transport.ToString();
                txtDistance.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Distance__IM_Distance.ToString();
                txtvehicleNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).vehicleNo__IM_vehicleNo;
                txtEwayBillNo.Text= ((ABM6_Invoice.BaseInvoice)ObjInvoice).EwayBillNo__IM_EwayBillNo.ToString();
                chkisService.Checked = ((ABM6_Invoice.BaseInvoice)ObjInvoice).IsService__IM_IsService;

                // The order matters. Fillgv loads the item rows, set_tcsper and
                // FillSetChargesAndTotal add the TCS rate, charges and totals, and then
                // InvoiceGridCalculate_GST recomputes the grid with the round-off flags. The total
                // read a few lines below comes from that calculation.
                Fillgv(Id, ObjInvoice);
                set_tcsper();
                FillSetChargesAndTotal();

                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1, TDSRoundOffFlag, TCSRoundOffFlag);

                // This flag is set here and cleared again after a save in btnSave_Click.
                blnGridChanged = true;
                // When part of the invoice has already been received, the received amount is
                // shown. The customer selector is also locked a few lines below, which keeps that
                // amount attached to its customer.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount.ToString();
                }
                // Column index 55 of the last grid row holds the bill total after the calculation.
                // If the grid has no rows, the index becomes -1, the call throws and the catch
                // block reports it.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
            }

            catch (Exception ex)
            {
                // The error text combines the form name, the method name, the exception message
                // and its source. It is shown to the user and written to the exception log, and
                // the method returns with the controls only partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form to a blank new invoice. It clears the controls, replaces ObjInvoice with
        /// an empty Invoice, refills the combo lists and reloads the defaults from the company INI
        /// file.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                alstTransport.SelId = 0;
                alstTransport.SelText = "";

                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";               
                txtNoOfBales.Text = "";
                txtFrom.Text = "";
                txtDeliveryAt.Text = "";
                BlockCustomerMaster = "";
                txtNoOfBales.Text = "";
                // The fixed lists are rebuilt on every call with their first item selected. A new
                // entry therefore starts as "Credit Sale", stock "Y" and "Registered", while TCS
                // starts at "No", which is the second item.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");

                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbStock.Items.Clear();
                cmbStock.Items.Add("Y");
                cmbStock.Items.Add("N");
                cmbStock.Text = cmbStock.Items[0].ToString();
                // When the NoOfBale key is missing it defaults to "T", which gives a bale count of
                // "1". Any other stored value leaves the box empty.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "NoOfBale", "T") == "T")
                {
                    txtNoOfBales.Text = "1";
                }
                else
                {
                    txtNoOfBales.Text = "";
                }
                // The suffix is kept under a key made of "Suffix" followed by Program.MyYear, so
                // each value of MyYear has its own suffix. It is empty when the key is missing.
                txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
                Clear_GridTextBoxes();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // The TCS percentage is reset from the global value every time the form is
                // cleared.
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();

                lblCustomerTurnover.Text = "0";
                chkIsIGST.Checked = false;
                dtpTime.Value = System.DateTime.Now.ToLocalTime();

                // Both round-off flags are read from the INI file and are empty when a key is
                // missing. Fill_ControlsWithData replaces them with the stored flags in Edit mode.
                TDSRoundOffFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "GSTTDSRoundOff", "");
                TCSRoundOffFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "GSTTCSRoundOff", "");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the current entry in this sequence: date checks, the duplicate bill-number check,
        /// the customer check, Set_DataObject, the item and amount checks, the save in New or Edit
        /// mode, then an optional message, an optional print and a close when DirectFlag is "T". f
        /// starts as "T" and becomes "F" after a failed save, which blocks the message and the
        /// print.
        /// </summary>
        private void btnSave_Click(System.Object sender, System.EventArgs e)
        {
            Int64 reslt = 0;
            string dialogResult;
            string f = "T";
            string partyName = "";

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                reslt = 0;
                f = "T";
                partyName = "";

                // Each date goes through Validate_Date_License, which fills partyName with the
                // text to show when the check fails. partyName is emptied before every check
                // because it is passed by ref and would still hold the earlier text.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref partyName) == false)
                {
                    MessageBox.Show(partyName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();

                    return;
                }
                partyName = "";
                if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref partyName) == false)
                {
                    MessageBox.Show(partyName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    dtpChallanDate.Focus();

                    return;
                }
                partyName = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref partyName) == false)
                {
                    MessageBox.Show(partyName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    dtpLrDate.Focus();

                    return;
                }

                int SalesId = 0;
                // SalesId stays 0 when no sales account is selected.
                if (cmbSales.SelectedValue != null) SalesId = int.Parse(cmbSales.SelectedValue.ToString());

                // int.Parse throws on an empty or non-numeric invoice number, and the catch block
                // at the end reports it.
                int InvoiceNo = int.Parse(txtInvNo.Text.ToString());
                // The duplicate check uses the sales account, prefix, suffix, number and GvId. For
                // example, if bill 15 is taken the user is offered 16; Yes writes 16 and calls
                // this handler again, which reruns every check, so repeated Yes answers climb to
                // 17, 18 and so on until a free number is found. The outer call then returns, so
                // the save is not done twice.
                bool IsInvoiceNoDup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_BySalesId_GST(SalesId, txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (IsInvoiceNoDup)
                {
                    dialogResult = "Bill No " + InvoiceNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + InvoiceNo.ToString() + " to " + (InvoiceNo + 1).ToString() + " ???";
                    switch (MessageBox.Show(dialogResult, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.No:
                            txtInvNo.Focus();
                            return;
                        case System.Windows.Forms.DialogResult.Yes:
                            txtInvNo.Text = (InvoiceNo + 1).ToString();
                            btnSave_Click(sender, e);
                            break;
                    }

                    return;
                }

                if (this.alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();

                    return;
                }

                // When Set_DataObject returns false, the handler stops without showing a message
                // of its own.
                if (Set_DataObject() == false)
                {
                    return;
                }

                // The item count is checked only after Set_DataObject has returned true, on
                // ObjInvoice as it stands after that call.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is saved only after the user confirms it.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt == 0)
                {

                    dialogResult = "Do You want to  allow Save Zero BillAmt ?";
                    if (MessageBox.Show(dialogResult, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // For example, a bill of 450 with 500 received is refused, while equal amounts are
                // accepted.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt < ((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // New mode saves with an empty WhereCondition. Edit mode, further down, sets
                // WhereCondition to "IM_Id=" followed by the id, which points the save at the
                // existing row.
                if (SaveFlag == "New")
                {
                    ((LorraTor.AmiData)ObjInvoice).SaveFlag = "New";
                    ((LorraTor.AmiData)ObjInvoice).WhereCondition = "";
                    reslt = Program.ObjInvoiceDL.Save((ABM6_Invoice.BaseInvoice)ObjInvoice);
                    // A result of 9 from Save that is not the invoice's own id is taken as a
                    // duplicate bill number found at save time, such as a number taken by another
                    // user after the check above. The user is offered the same bump and retry.
                    if (reslt == 9 && reslt != ((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id)
                    {
                        dialogResult = "Bill No " + InvoiceNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + InvoiceNo.ToString() + " to " + (InvoiceNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(dialogResult, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case System.Windows.Forms.DialogResult.Yes:
                                txtInvNo.Text = (InvoiceNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // A positive result counts as success for a new invoice. The same value is
                    // used further down as the invoice id for the message and the print.
                    if (reslt > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // When BlockCustomerMaster is "A", the selected customer's account status
                        // is updated with "F". This has to happen before Clear_Controls, which
                        // resets BlockCustomerMaster to "".
                        if (BlockCustomerMaster == "A")
                        {
                            int AccId = alstcustomerNew.SelId;
                            Program.ObjAccountDL.account_statusupdate_forblacklist(AccId, "F");

                        }
                        // Clear_Controls replaces ObjInvoice, but reslt still holds the save
                        // result for the message and print steps below.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        f = "F";
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    // GvId is taken from the invoice being edited before the save.
                    GvId = Convert.ToInt64(((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id.ToString());
                    ((LorraTor.AmiData)ObjInvoice).SaveFlag = "Edit";
                    ((LorraTor.AmiData)ObjInvoice).WhereCondition = "IM_Id=" + ((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id;
                    reslt = Program.ObjInvoiceDL.Save((ABM6_Invoice.BaseInvoice)ObjInvoice);
                    // In Edit mode a number clash only shows a message, with no offer to
                    // increment, and the user has to change the number.
                    if (reslt == 9 && reslt != ((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id)
                    {
                        dialogResult = "Bill No " + InvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(dialogResult);

                        txtInvNo.Focus();
                        return;
                    }
                    if (reslt > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Close does not end this handler; the lines below still run after the
                        // form has been closed.
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        f = "F";
                    }


                }
                blnGridChanged = false;
                // After a successful save the grid is emptied and its columns are rebuilt by
                // AddColumns, ready for the next entry.
                if (reslt > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();

                // The save result is reused as the invoice id for the message and the printing.
                Int64 InvoiceId = reslt;
                // A message is offered only when the SMSFlag key in the SalesInvoiceNew section is
                // "T" (it defaults to "F") and the save did not fail.
                string SMSFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SMSFlag", "F");
                if (SMSFlag == "T" && f != "F")
                {
                    switch (MessageBox.Show("You Want Send Message  ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.No:
                            // Answering No here skips only the message; printing and the
                            // DirectFlag close still follow.
                            break;
                        case System.Windows.Forms.DialogResult.Yes:
                            SMS_AfterSave(InvoiceId);
                            break;
                    }
                }

                // The same PrintFlag key is read twice with different defaults. If the key is
                // missing, strPrintFlag is "InvoiceD" but f becomes "F", so no print is offered.
                // If the key is "Challan", both get "Challan", the print is offered and the
                // challan report is chosen. After a successful save, any stored value other than
                // "F" brings up the print prompt.
                string strPrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni,"SalesInvoiceNew", "PrintFlag", "InvoiceD");
                if (f != "F") f = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                if (f != "F")
                {
                    dialogResult = "Do You want to Print Invoice ? ";
                    if (MessageBox.Show(dialogResult, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        // Declining the print closes the form when DirectFlag is "T" and returns,
                        // which skips the end-of-method log line.
                        if (DirectFlag == "T")
                        {
                            Close();
                        }

                        alstcustomerNew.Focus();
                        return;
                    }
                    // Only "Challan" selects challan printing here. Any other value prints the
                    // invoice through the report selection dialog.
                    if (strPrintFlag == "Challan")
                    {
                        Print_DelivaryChallan_Double((reslt).ToString(), strPrintFlag);

                    }
                    else
                    {
                        Print_Invoice1((reslt).ToString());
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                if (f == "F")
                {
                    alstcustomerNew.Focus();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // When DirectFlag is "T", every path that reaches this line closes the form,
                // failed saves included.
                if (DirectFlag == "T")
                {
                    Close();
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
        /// Prints the saved invoice. It opens frmInvoiceMultiTypeNew as a dialog to choose the
        /// reports, then shows one or two report viewers with the same parameter list. StrRefIds
        /// becomes strIds1 and the dialog's Ids become strIds2. There is no try block here, so
        /// exceptions go to the caller; from btnSave_Click that is its catch block.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {

         
            int RowCount = this.dataGridView1.Rows.Count - 1;
            string InvoiceReport;
            InvoiceReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
            string strInvType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew g1 = new Forms.Invoice.frmInvoiceMultiTypeNew();
            g1.SectionName = "DBSalesGInvoiceList";
            // InvoiceFlag is "0" for the plain default "Invoice". Otherwise it is the last
            // character of the configured report name, so for example "Invoice2" gives "2".
            if (InvoiceReport == "Invoice")
            {
                g1.InvoiceFlag = "0";
            }
            else
            {
                g1.InvoiceFlag = InvoiceReport.Substring(InvoiceReport.Length - 1);
            }
            // ShowDialog blocks until the dialog closes. An empty item array afterwards ends the
            // printing without showing any report.
            g1.ShowDialog();
            string[] item  = g1.item;
            string[] dd;
            string strTempId2 = g1.Ids;
            dd = g1.ReportNameInvoice;
          

            if (item.Length == 0)
            {
                return;
            }
            else
            {
                int  ipr = item.Length;
            }
             
            string HeaderVisible;
            // The address header is printed when ChkWithAddress is checked, and is passed to the
            // report as "Y" or "N".
            if (ChkWithAddress.Checked  )
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }


            ABM_6.Reports.Master.rptViewer frmrptviewer1 = new ABM_6.Reports.Master.rptViewer();
            frmrptviewer1.ReportName = dd[0].ToString() + ".rpt";

            // Rn is the second report name when the dialog returns more than one, and the first
            // otherwise. When Rn equals the first name (a single name, or two identical ones), one
            // viewer is shown. Otherwise two viewers are shown, one for the first report and one
            // for the second, both with the same parameters.
            string Rn = dd[0].ToString()+ ".rpt";
            if (dd.Length > 1)
            {
                Rn = dd[1].ToString() + ".rpt";
            }
            if (Rn == frmrptviewer1.ReportName)
            {
                frmrptviewer1.ReportPath = Program.oGlobal.RptPath;
                // When print preview is unchecked, DirectPrint is set to "T" on the viewer.
                if (chkPrintPreview.Checked == false)
                {
                    frmrptviewer1.DirectPrint = "T";
                }


                // MaxCounter1 defaults to "20" and is passed to the report as DMFactor.
                string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                // The parameters are the header flag, the two id strings, DMFactor, the company
                // name as footer, the GST number, fixed state name and code strings, and the GST
                // charges group.
                frmrptviewer1.ParameterList = new List<AmisysItem> {new AmisysItem("HeaderVisible",0,HeaderVisible,0),  new AmisysItem("strIds1",0,StrRefIds,0),new AmisysItem("strIds2", 0,strTempId2,0), 
                                                                    new AmisysItem("DMFactor",0,MaxCounter1,0),new AmisysItem("FooterName",0, Program.CmpName,0),                                                                     
                                                                    new AmisysItem("strGSTNo",0,Program.oGlobal.GSTNo,0) ,new AmisysItem("State",0,"Gujarat",0)     
                                                                    ,new AmisysItem("StateCode",0,"24",0),new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0)
                };
                frmrptviewer1.Show();

            }
            else
            {
                frmrptviewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frmrptviewer1.DirectPrint = "T";
                }


                string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                frmrptviewer1.ParameterList = new List<AmisysItem> {new AmisysItem("HeaderVisible",0,HeaderVisible,0),  new AmisysItem("strIds1",0,StrRefIds,0),new AmisysItem("strIds2", 0,strTempId2,0), 
                                                                    new AmisysItem("DMFactor",0,MaxCounter1,0),new AmisysItem("FooterName",0, Program.CmpName,0),                                                                     
                                                                    new AmisysItem("strGSTNo",0,Program.oGlobal.GSTNo,0) ,new AmisysItem("State",0,"Gujarat",0)     
                                                                    ,new AmisysItem("StateCode",0,"24",0),new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0)
                };
                frmrptviewer1.Show();

                // The second report gets its own viewer instance, so the first viewer stays open
                // beside it.
                frmrptviewer1 = new ABM_6.Reports.Master.rptViewer();
                frmrptviewer1.ReportName = dd[1].ToString() + ".rpt";
                frmrptviewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frmrptviewer1.DirectPrint = "T";
                }

                MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                frmrptviewer1.ParameterList = new List<AmisysItem> {new AmisysItem("HeaderVisible",0,HeaderVisible,0),  new AmisysItem("strIds1",0,StrRefIds,0),new AmisysItem("strIds2", 0,strTempId2,0), 
                                                                    new AmisysItem("DMFactor",0,MaxCounter1,0),new AmisysItem("FooterName",0, Program.CmpName,0),                                                                     
                                                                    new AmisysItem("strGSTNo",0,Program.oGlobal.GSTNo,0) ,new AmisysItem("State",0,"Gujarat",0)     
                                                                    ,new AmisysItem("StateCode",0,"24",0),new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0)
                };
                frmrptviewer1.Show();
            }



        }

        /// <summary>
        /// Prints a challan-type report for StrRefIds, with Flag choosing the report file and its
        /// heading. Unlike Print_Invoice1 it opens no selection dialog and always shows exactly one
        /// viewer.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds,string Flag )
        {

            string HeaderVisible;
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            string LHeader = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer frmrptviewer1 = new ABM_6.Reports.Master.rptViewer();
            frmrptviewer1.ReportName = "rptDeliveryChallanReport.Rpt";
            // With "Challan", the default report gets the delivery challan heading.
            // "Challan-Double" switches to DeliveryChallanReportDouble. "Transport" keeps the
            // delivery challan heading, but the report is switched to rptTransportCopy a few lines
            // below. Any other value keeps the default report with the packing slip heading.
            if (Flag == "Challan" || Flag == "Transport")
            {
                LHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                frmrptviewer1.ReportName = "DeliveryChallanReportDouble.Rpt";
                LHeader = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                LHeader = "P A C K I N G   S L I P";
            }
            frmrptviewer1.ReportPath = Program.oGlobal.RptPath;
            if (Flag == "Transport")
            {
                frmrptviewer1.ReportName = "rptTransportCopy.Rpt";
            }
            if (chkPrintPreview.Checked == false)
            {
                frmrptviewer1.DirectPrint = "T";
            }
            // MaxCounter1 is read from the ChallanList section here, not from the invoice list
            // section used by Print_Invoice1, and it defaults to "20".
            string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");


            // This list is shorter than the one for invoice printing: it has no second id string,
            // GST number, state values or charges group.
            frmrptviewer1.ParameterList = new List<AmisysItem> {
                    new AmisysItem("HeaderVisible",0,HeaderVisible,0),
                                                                    
                                                                    new AmisysItem("FooterName",0, Program.CmpName,0),
                                                                    new AmisysItem("DMFactor",0,MaxCounter1,0),new AmisysItem("Header",0,LHeader,0)
                                                                    ,new AmisysItem("strIds1",0,StrRefIds,0)
            };
            frmrptviewer1.Show();
        }


    }
}
