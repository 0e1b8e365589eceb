/*
 * Loads a stored purchase return into the form, resets the form to a blank entry, and validates
 * and saves the entry as a new or edited record. Fill_ControlsWithData reads the record by id into
 * ObjInvoice, copies its fields into the controls, then fills the grid and recalculates its
 * totals. btnSave_Click checks dates, customer and invoice number uniqueness, calls Set_DataObject
 * to rebuild ObjInvoice from the controls, and hands it to the data layer with SaveFlag "New" or
 * "Edit". After a successful save Clear_Controls replaces ObjInvoice with a new Purchase. Each
 * method catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ObbeNix;
using System.Reflection;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ClassLibrary1;
using System.Windows.Forms.DataVisualization.Charting;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRKTTNew : Form
    {
        /// <summary>
        /// Fills the controls one after another from the record read by Id. An exception at any
        /// step stops the filling, so controls set before it keep their new values while later ones
        /// keep their old ones; the catch shows and logs the error instead of passing it on.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // Read issue from Database.
                ObjInvoice = ObjPurchaseDL.Read_PurchaseReturnNew_Inventory(Id);
                this.txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The customer id is turned to text and parsed as int, so a value outside the int
                // range throws and lands in the catch.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Only the exact string "Cash" selects "Cash Sale"; any other value, including
                // "cash" in a different case or an empty string, gives "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // Keeps the prefix as read on the object itself, apart from txtPrefix, whose text
                // the user can change before saving.
                ObjInvoice.Edit_Prefix = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                // The transport name is written both to the lookup's text and to the plain text
                // box, so the two show the same value after loading.
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtcomplex.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtweight.Text = ObjInvoice.Weight__IM_Weight.ToString();
                txtwidth.Text = ObjInvoice.Freight__IM_Freight.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                // Only "T" checks the reverse charge box; any other stored value leaves it
                // unchecked.
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }
                // blnGridChanged is held false while charges and GST totals are computed on the
                // grid and set true afterwards. The total is then read from column index 55 of the
                // last grid row, so the grid must have at least one row here; with none the index
                // becomes -1, which throws and ends in the catch.
                Fillgv(Id, ObjInvoice);
                blnGridChanged = false;
                FillSetChargesAndTotal();
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                txtTotal.Text = dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[55].Value.ToString();
            }
            catch (Exception Ex)
            {
                // Builds text such as "Err ~ <form name> ~  Fill_ControlsWithData()  :   <message>
                // Source : <source>", which is shown to the user and then written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears every form control through the theme helper first, then writes the defaults, so
        /// the defaults survive that clear: suffix "PR", number of bales "1", "Credit Sale" and
        /// "Registered". ObjInvoice is replaced by a new Purchase, so no values from a loaded
        /// record stay on the object.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                ObjInvoice = new Purchase();
                txtSuffix.Text = "PR";
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtcomplex.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // The combo items are cleared before they are added, so repeated calls do not
                // stack duplicate entries; item 0, "Credit Sale", becomes the shown default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                alstItem.SelId = 0;
                alstItem.SelText = "";
                // As with the cash/credit list, the three registration types are rebuilt each call
                // and the first, "Registered", is shown.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region Save & Delete

        /// <summary>
        /// Runs the checks in order and returns at the first one that fails, focusing the offending
        /// control. Only after every check passes does it save in the mode given by SaveFlag, then
        /// refresh the invoice number and, on success, rebuild the grid.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                long RetId = 0;
                string strValidation = "";

                #region Data Validation Save

                // Validate_Date_License puts its message into strValidation when a date fails; the
                // text is reset before each later check so a message from one date is not passed
                // into the next.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strValidation))
                {
                    MessageBox.Show(strValidation, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                strValidation = "";
                if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref strValidation))
                {
                    MessageBox.Show(strValidation, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpOrderDate.Focus();
                    return;
                }
                strValidation = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strValidation))
                {
                    MessageBox.Show(strValidation, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }
                List<Purchase> LstInvNo = new List<Purchase>();
                // txtInvNo must hold an integer; empty or non-numeric text throws here and goes to
                // the catch. BillNo is kept for the duplicate messages further down.
                int BillNo = int.Parse(txtInvNo.Text.ToString());
                long TaxTypeId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                // The duplicate check uses prefix, suffix, number, GvId and tax type and runs
                // before Set_DataObject, so a duplicate stops the save before the object is
                // rebuilt.
                bool IsExist = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId, TaxTypeId, 0,0);

                if (IsExist == true)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                //Fill Purchase Object
                Set_DataObject();

                // This check comes after Set_DataObject because the item list it counts is filled
                // there.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                // A bill of 1000 with 1200 received is blocked; equal amounts, such as 1000 and
                // 1000, pass.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                
                #endregion

                // SaveFlag selects the branch; with any value other than "New" or "Edit" neither
                // save runs, RetId stays 0, and the steps after the branches still run.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // A new record gets an empty where condition; the edit branch builds one from
                    // the id instead, for example "IM_Id=42".
                    ObjInvoice.WhereCondition = "";

                    RetId = ObjPurchaseDL.Save_PurchaseInventory_Return(ObjInvoice);
                    // A return of 9 is handled as the bill number already existing, as the message
                    // says. With BillNo 15, choosing Yes sets txtInvNo to "16" and calls this
                    // handler again, which repeats every check; the return stops the outer call
                    // from going on. No just focuses the number box.
                    if (RetId == 9)
                    {
                        string strss = "Bill No " + BillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strss += " Do you want to incerement bill no from " + BillNo + " to " + (BillNo + 1) + " ???";
                        DialogResult result = MessageBox.Show(strss, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        switch (result)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (BillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                            default: break;
                        }
                    }

                    if (RetId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // After a new save the form is cleared and stays open for the next entry.
                        Clear_Controls();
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
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // ItemId takes the id of the record being edited.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    RetId = ObjPurchaseDL.Save_PurchaseInventory_Return(ObjInvoice);
                    // In edit mode a 9 only reports the duplicate; no new number is offered.
                    if (RetId == 9)
                    {
                        string strss = "Bill No " + BillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strss);
                        txtInvNo.Focus();
                        return;
                    }

                    // A save in edit mode counts as successful only when the returned id is
                    // greater than 0. Any smaller value is reported as not updated.
                    if (RetId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();

                        // After a successful edit the form is cleared and closed, and execution
                        // still goes on to the steps after the branches.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // Get_InvNo runs whether or not the save succeeded.
                Get_InvNo();
                blnGridChanged = false;
                // Grid rows and columns are removed and rebuilt with AddColumns only after a
                // successful save, so a failed save leaves the entered rows in place to be
                // corrected.
                if (RetId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                alstcustomerNew.Focus();

                long LastId = RetId;

                //For Direct Entry Of Sales.
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "PrintFlag", "InvoiceD");


                // When DirectFlag is "T" the form closes after the save attempt, whatever its
                // result.
                if (DirectFlag == "T")
                {
                    this.Close();
                }

                cmbSales.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Any exception in validation, parsing or saving ends here; it is shown and
                // logged, and the entered data stays on the form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

    }
}
