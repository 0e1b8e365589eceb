/*
 * Saving, loading and row editing for a purchase invoice form. btnSave_Click validates three
 * dates, the supplier invoice number and two duplicate keys. It then builds ObjInvoice through
 * Set_DataObject and passes it to ObjPurchaseDL.Save with a "New" or "Edit" SaveFlag.
 * Fill_ControlsWithData works the other way: it reads an invoice by Id into ObjInvoice, copies its
 * fields into the header controls and grid, then recalculates GST and totals. Clear_Controls
 * resets the controls, ObjInvoice and the lookup combos, and Fill_Controls_From_GridView copies
 * the current grid row back into the item entry boxes; all four share ObjInvoice, SaveFlag, GvId,
 * blnDateWiseNumber and blnGridChanged.
 */
using System;
using System.Windows.Forms;
using System.Linq;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressNew : System.Windows.Forms.Form
    {
		#region Textbox Events

		/// <summary>
		/// Each failed check shows a message, moves focus to the control at fault and returns
		/// before anything is saved, so the checks run in a fixed order and the first failure wins.
		/// Any exception thrown along the way ends in the catch block below.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
            try
            {
                // The start entry records SaveFlag, so the log shows whether the attempt was a New
                // or an Edit.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // Stays 0 if SaveFlag is neither "New" nor "Edit", so nothing is saved and the
                // grid rebuild further down is skipped.
                long lintReturnVal = 0;

                string ErrorMessage = "";
                // ErrorMessage is passed by ref so the validator can supply the text shown when
                // the date is rejected.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                // Reset before each call so the next validator starts from an empty message.
                ErrorMessage = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                ErrorMessage = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                //validation
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                long lngSuppId;
                string StrPurchaseInvNo;
                long lngTaxTypeId;
                // Supplier, supplier invoice number and tax type are captured here for the
                // supplier-side duplicate check.
                lngSuppId = alstcustomerNew.SelId;
                StrPurchaseInvNo = txtPurchaseInvNo.Text.ToString();
                // Requires a tax type to be selected; with no selection, the call on the null
                // SelectedValue throws and the error is reported by the catch block.
                lngTaxTypeId = long.Parse(cmbtaxtype.SelectedValue.ToString());


                // Month and day stay 0 unless blnDateWiseNumber is set. Clear_Controls sets it
                // when the NumberFormate setting contains M, Y or D in either case: "YY00000"
                // turns date-wise numbering on, while the default "00000" leaves it off and the
                // check below gets 0 and 0.
                int intMonth = 0;
                int intday = 0;
                if (blnDateWiseNumber)
                {
                    intMonth = dtpDate.Value.Month;
                    intday = dtpDate.Value.Day;
                }

                // Convert.ToInt32 throws on empty or non-numeric text, which ends in the catch
                // block rather than a validation message.
                int intInvoiceNum = Convert.ToInt32(txtInvNo.Text.ToString());
                int intSalesAccId = 0;

                // With no sales account selected, 0 is passed as the account id.
                if (cmbSales.SelectedValue != null) intSalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                // First duplicate check, on the form's own number: sales account, prefix, suffix,
                // number, tax type and the date parts above, with GvId passed alongside.
                bool IsDuplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_bySalesAccId_Record(intSalesAccId, txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), intInvoiceNum, GvId, lngTaxTypeId, intMonth, intday);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Second duplicate check, on the supplier's side: supplier id, supplier invoice
                // number, prefix and tax type, again with GvId.
                bool IsDuplicate1 = ObjPurchaseDL.IsDuplicate_Record(lngSuppId, StrPurchaseInvNo, txtPrefix.Text.ToString(), GvId, lngTaxTypeId);
                if (IsDuplicate1)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Must run before the checks below, because they read ObjInvoice's item list and
                // amounts rather than the controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is allowed only after the user confirms; answering No returns
                // without saving.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dlgResult1 = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult1 == DialogResult.No)
                        return;
                }

                // Blocks the save only when received is strictly greater than the bill. A bill of
                // 1000 with 1200 received is refused; 1000 received is accepted.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {
                    // The customer check sits inside each branch and runs only after ObjInvoice
                    // has already been built.
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with the "New" flag; the Edit branch fills it
                    // with the record key instead.
                    ObjInvoice.WhereCondition = "";
                    lintReturnVal = ObjPurchaseDL.Save(ObjInvoice);

                    // A return value of 9 means the bill number was taken at save time. Yes writes
                    // the next number into txtInvNo and calls this handler again, which reruns
                    // every check. For example, 105 becomes 106, and if 106 is also taken the
                    // question is asked again, one nested call per Yes. Both answers return, so
                    // code past this block never sees 9.
                    if (lintReturnVal == 9)
                    {
                        string strMsg1 = "Bill No " + intInvoiceNum.ToString() + "   Already Exists " + Environment.NewLine;
                        strMsg1 += " Do you want to incerement bill no from " + intInvoiceNum.ToString() + " to " + (intInvoiceNum + 1).ToString() + " ???";

                        DialogResult YesNo = MessageBox.Show(strMsg1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (YesNo)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                txtInvNo.Text = (intInvoiceNum + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // Any positive value other than 9 counts as a successful insert; 0 or a
                    // negative value is reported as not saved.
                    if (lintReturnVal > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Resets the form and replaces ObjInvoice with a new object, so the saved
                        // items do not carry into the next entry.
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
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // GvId is taken from the loaded invoice's id so later checks use the record
                    // being edited.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";

                    // The update targets one row by its key; an invoice id of 42 gives "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + (ObjInvoice.Id__IM_Id);
                    lintReturnVal = ObjPurchaseDL.Save(ObjInvoice);
                    // In Edit mode a taken bill number is only reported; unlike New, there is no
                    // offer to increment it.
                    if (lintReturnVal == 9)
                    {
                        string strMsg1 = "Bill No " + intInvoiceNum.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg1);
                        txtInvNo.Focus();
                        return;
                    }


                    // Edit success is tested with greater than 0, the same as New success above.
                    if (lintReturnVal > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not stop this method, so the grid rebuild, focus and log
                        // calls below still run after a successful update.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }

                // Cleared after every save attempt that reaches here, successful or not;
                // Fill_ControlsWithData sets it back to true.
                blnGridChanged = false;

                // The grid is rebuilt only after a successful save: rows and columns are removed
                // and AddColumns lays the columns out again.
                if (lintReturnVal > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                // Calls the TDS combo handler directly, passing this button's sender and event
                // args.
                cmbTDS_SelectedIndexChanged(sender, e);

                

                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
              

                // When DirectFlag is "T" the form closes after any attempt that gets this far,
                // including one reported as not saved.
                if(DirectFlag=="T")
                {
                    this.Close();
                }

            }
            catch (Exception ex)
            {
                // Every method here handles errors the same way: the form name, method name,
                // exception message and source are shown to the user and written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
		#endregion

        #region "PUBLIC METHODS"

        /// <summary>
        /// Loads invoice Id through Read_Invoice into ObjInvoice and copies it into the controls in
        /// a fixed order. The header comes first, then the grid through Fillgv, then the TCS,
        /// charges and GST recalculation. The GST step reads cmbRegisterd and chkReverseCharge, so
        /// both must be set before it runs.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);
                // The stored customer id goes through its string form and int.Parse, so it has to
                // fit in an int.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();

                TDSRoundOffFlag = ObjInvoice.TDSRndFlag__IM_TDSRndFlag;

                dtpEntryDate.Value = ObjInvoice.EntryDate__IM_EntryDate;
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // EditDirectFlag becomes "T" only when the challan ids value is non-null,
                // non-empty and not "0"; otherwise the flag keeps whatever value it already had.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;

                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Only "Cash" maps to "Cash Purchase"; any other stored value shows as "Credit
                // Purchase". Both texts match the items Clear_Controls adds to this combo.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // Only the character 'Q' selects "Qty"; any other flag selects "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }

                else
                {
                    cmbComm.Text = "Rate";
                }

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

                // The LR and order dates are set only when their numbers are present; otherwise
                // the pickers keep their previous values, and dtpLrDate is still validated on
                // save.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }

                dtpCustRefDate.Value = ObjInvoice.CustRefDate__IM_CustRefDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                
                
                // Remarks3 is shown as the registration type (Registered, UnRegistered or
                // Composition), which is later passed to the GST grid calculation.
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                
               
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                cmbItemCategory.SelectedValue = ObjInvoice.SubSalesManId__IM_SubSalesManId;
                
                // An empty category leaves cmbCategory's current text unchanged.
                if (ObjInvoice.Category__IM_Category!= "")
                {
                    cmbCategory.Text = ObjInvoice.Category__IM_Category.ToString();
                }

                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }

                
                // Picks the TDS entry whose Weldano.AmisysItem Value, as a string, equals the
                // stored OrderId. The first match wins; with no match cmbTDS keeps its text.
                for (int intItemIndx = 0; intItemIndx < cmbTDS.Items.Count; intItemIndx++)
                {
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((Weldano.AmisysItem)cmbTDS.Items[intItemIndx]).Value.ToString())
                    {
                        cmbTDS.Text = cmbTDS.Items[intItemIndx].ToString();
                        break;
                    }
                }

                // Rows are filled before the TCS rate and charges are set, and all three come
                // before the GST calculation that works on the filled grid.
                Fillgv(Id, ObjInvoice);
                
                set_tcsper();

                FillSetChargesAndTotal();

                // The grid is passed by ref and recalculated with the registration type, reverse
                // charge flag and TDS round-off flag loaded above.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                // Marks the grid as holding loaded data; btnSave_Click clears this after a save
                // attempt.
                blnGridChanged = true;

                

                // The received amount box is shown only when something has been received;
                // otherwise it keeps its current visibility.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Column 55 of the last grid row is taken as the invoice total. With an empty grid
                // the row index is -1, and the exception is reported by the catch block.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Once money has been received against the invoice, the customer picker is locked
                // for this edit.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false ;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "PRIVATE METHODS"

        /// <summary>
        /// Returns the form to a blank new-invoice state. It clears the controls and ObjInvoice,
        /// reseeds the fixed combo lists, reads two INI settings, refills the lookup combos and
        /// zeroes the customer figures. It runs after each successful save as well as before a new
        /// entry.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                // A new ObjInvoice makes sure no items or amounts from the previous invoice reach
                // the next Set_DataObject.
                ObjInvoice = new ABM6_Invoice.Defination.Purchase();
                
                alstcustomerNew.Clear();

                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                
                txtNoOfBales.Text = "";
                // Items are cleared before being added so repeated calls do not duplicate the
                // list; index 0, "Credit Purchase", is the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");

                // "Registered" is the default registration type, which the GST calculation
                // receives unless the user changes it.
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                
                // "00000" is used when the NumberFormate key is missing.
                string Strfmt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NumberFormate", "00000");
                // This method only ever sets the flag to true; it never resets it to false.
                if (Strfmt.Contains("M") || Strfmt.Contains("m") || Strfmt.Contains("Y") || Strfmt.Contains("y") || Strfmt.Contains("D") || Strfmt.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }

                fill_combocategory();
                fill_comboTDS();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();

                // The TCS percent is reset from the global setting, and cmbtcs defaults to "No"
                // (index 1).
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");

                cmbtcs.Text = cmbtcs.Items[1].ToString();
                lblCustomerTurnover.Text = "0";
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;

                // The item category combo is filled only when it is going to be shown; the default
                // "F" hides it along with its label.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "ShowCategory", "F") == "T")
                {
                    //T = Active / F = De-active
                    Fill_ComboItemCategory();
                    cmbItemCategory.Visible = true;
                    label42.Visible = true;
                }
                else
                {
                    cmbItemCategory.Visible = false;
                    label42.Visible = false;
                }

                // The item entry boxes are cleared last, after the combos they relate to have been
                // refilled.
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
        /// With CloseWindowProbing at its default "T" the user must confirm closing; any other
        /// value closes the form without asking.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dlgResult1 = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult1 == DialogResult.No)
                        return;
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

        #region Set Data On DataGridView and Controls

        /// <summary>
        /// Copies the current grid row into the item entry controls, but only for rows whose column
        /// 10 holds "I". Columns 2 and 3 give the group, 4 and 5 the item, 8 the unit id, 11 and 12
        /// the HSN code and 31 the quantity unit code. Columns 40 to 55 give the discount, tax and
        /// amount values. It records the row in IntRow and sets Flag to "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row is replaced at once by CurrentRow; with no current row dgr is null,
                // and the exception is reported by the catch block.
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;

                // Rows with an empty column 10, or any code other than "I", are skipped and the
                // entry boxes are left untouched.
                if (dataGridView1[10, dgr.Index].Value != null && dataGridView1[10, dgr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dgr.Index].Value.ToString() == "I")
                    {
                        // IntRow keeps the grid index of the row being edited.
                        IntRow = dgr.Index;
                        // The group id and name go both to cmbGroup and to alstItem, so the item
                        // picker is scoped to the same group.
                        GrpId = int.Parse(dataGridView1[2, dgr.Index].Value.ToString());
                        string mcmbItemGrp = dataGridView1[3, dgr.Index].Value.ToString();
                        cmbGroup.Text = mcmbItemGrp.ToString();
                        alstItem.SelGroup = mcmbItemGrp.ToString();
                        alstItem.SelGroupId = GrpId;

                        int aint = int.Parse(dataGridView1[4, dgr.Index].Value.ToString());
                        string mcmbItem = dataGridView1[5, dgr.Index].Value.ToString();
                        alstItem.SelText = mcmbItem.ToString();
                        alstItem.SelId = aint;
                        txtDesign.Text = dataGridView1[7, dgr.Index].Value.ToString();

                        // The unit id is 0 when column 8 is empty. The loop has no break, so the
                        // last matching unit sets cmbUnit's text, and with no match the combo
                        // keeps its text.
                        int intUnitId = 0;
                        if (dataGridView1[8, dgr.Index].Value != null && dataGridView1[8, dgr.Index].Value.ToString() != "")
                        {
                            intUnitId = int.Parse(dataGridView1[8, dgr.Index].Value.ToString());
                        }
                        for (int intItemIndx = 0; intItemIndx < cmbUnit.Items.Count; intItemIndx++)
                        {
                            Weldano.AmisysItem objAmisysItem = new Weldano.AmisysItem();
                            objAmisysItem = (Weldano.AmisysItem)cmbUnit.Items[intItemIndx];
                            if (objAmisysItem.Value == intUnitId)
                            {
                                cmbUnit.Text = objAmisysItem.Text;
                            }
                        }
                        txtItemRemarks.Text = dataGridView1[21, dgr.Index].Value.ToString();
                        txtTrnasBaleNo.Text = dataGridView1[23, dgr.Index].Value.ToString();
                        if (dataGridView1[24, dgr.Index].Value != null && dataGridView1[24, dgr.Index].Value.ToString() != "")
                        {
                            cmbGoDown.Text = dataGridView1[24, dgr.Index].Value.ToString();
                        }
                        txtPcs.Text = dataGridView1[28, dgr.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, dgr.Index].Value.ToString();

                        // Unit code "P" maps to "PCS" and "K" to "K.G."; any other code, including
                        // an empty one, maps to "MTRS".
                        if (dataGridView1[31, dgr.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else if (dataGridView1[31, dgr.Index].Value.ToString() == "K")
                        {
                            cmbPCSMtrs.Text = "K.G.";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }

                        txtRate.Text = dataGridView1[34, dgr.Index].Value.ToString();

                        // The HSN id from column 12 and its text from column 11 are each set only
                        // when present, so either one can keep its previous value.
                        if (dataGridView1[12, dgr.Index].Value != null && dataGridView1[12, dgr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, dgr.Index].Value.ToString());
                        }
                        if (dataGridView1[11, dgr.Index].Value != null && dataGridView1[11, dgr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, dgr.Index].Value.ToString();
                        }

                        // Each amount or percent box from here on is updated only when its cell
                        // has a value, so an empty cell leaves the box showing its previous text.
                        if (dataGridView1[40, dgr.Index].Value != null && dataGridView1[40, dgr.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, dgr.Index].Value.ToString();
                        }

                        if (dataGridView1[46, dgr.Index].Value != null && dataGridView1[46, dgr.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, dgr.Index].Value.ToString();
                        }

                        if (dataGridView1[48, dgr.Index].Value != null && dataGridView1[48, dgr.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, dgr.Index].Value.ToString();
                        }

                        if (dataGridView1[50, dgr.Index].Value != null && dataGridView1[50, dgr.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, dgr.Index].Value.ToString();
                        }
                        if (dataGridView1[42, dgr.Index].Value != null && dataGridView1[42, dgr.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, dgr.Index].Value.ToString();
                        }
                        if (dataGridView1[45, dgr.Index].Value != null && dataGridView1[45, dgr.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, dgr.Index].Value.ToString();
                        }
                        if (dataGridView1[47, dgr.Index].Value != null && dataGridView1[47, dgr.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, dgr.Index].Value.ToString();
                        }
                        if (dataGridView1[49, dgr.Index].Value != null && dataGridView1[49, dgr.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, dgr.Index].Value.ToString();
                        }
                        if (dataGridView1[51, dgr.Index].Value != null && dataGridView1[51, dgr.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, dgr.Index].Value.ToString();
                        }
                        if (dataGridView1[52, dgr.Index].Value != null && dataGridView1[52, dgr.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, dgr.Index].Value.ToString();
                        }
                        if (dataGridView1[55, dgr.Index].Value != null && dataGridView1[55, dgr.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, dgr.Index].Value.ToString();
                        }



                        // Set only after an "I" row has been copied; a row with any other type
                        // leaves Flag as it was.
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

        /// <summary>
        /// The button text changes to "Edit" before the row is examined, so it changes even when
        /// the double-clicked row is not an "I" row and nothing is copied.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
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


        #endregion

        #endregion

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
	}
}
