/*
 * Part of a Windows Forms sales order entry form that edits order lines in dataGridView1 from a
 * set of entry controls, loads a stored order into the controls, resets them, and saves or closes
 * the order. SetAddItemNew validates the entry controls and writes one grid row: a new row when
 * Flag is "N", otherwise the row at IntRow. It then recalculates GST over the whole grid and calls
 * Clear_GridTextBoxes, which sets IntRow back to -1. Fill_ControlsWithData and btnSave_Click both
 * work through ObjOrderDL and the shared ObjInvoice object, and the form-level flags SaveFlag,
 * Flag, blnGridChanged and blnDateWiseNumber decide which path runs. Each method catches any
 * exception, shows a message naming the form and method, and writes it to the exception log, so a
 * failure such as non-numeric text in a number box ends the method at that point.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using LorraTor;
using IxveRix.Defination;
using IxveRix.DataLayer;


namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderGSTNew : System.Windows.Forms.Form
    {
        #region  "DML OF DataGridView"

        public void SetAddItemNew()
        {
            try
            {
                // SelId 0 means no item has been chosen in the item list.
                if (alstItem.SelId == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                // The unit mode combo decides which quantity is checked: "mtrs" in any letter case
                // checks the metres box, and any other text checks pieces.
                if (this.cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult blnResult = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Only an explicit No returns to the box. Yes continues with the zero
                        // value, and the pieces and rate prompts below work the same way.
                        if (blnResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult blnResult = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (blnResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            this.txtPcs.Focus();
                            return;
                        }
                    }
                }

                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult blnResult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (blnResult != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int intRowIndex;
                int intAddRowIndex;
                string strMsg;
                int intRows;
                int j;

                intAddRowIndex = 1;
                strMsg = "";
                intRows = this.dataGridView1.Rows.Count;
                // Looks for another item row with the same item id: column 10 holding "I" marks an
                // item row and column 4 holds the item id. The row at IntRow is skipped so an
                // edited line is not matched against itself. Only rows with an index below
                // Rows.Count - 34 are compared, so with 34 rows or fewer nothing is compared, and
                // a null cell makes ToString throw into the catch.
                for (j = 0; j < intRows - 34; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != this.IntRow)
                    {
                        if (dataGridView1[4, j].Value.ToString() == this.alstItem.SelId.ToString())
                        {
                            strMsg = "T";
                        }
                    }
                }
                if (strMsg.ToString() == "T")
                {
                    System.Windows.Forms.MessageBox.Show("Already added this item", " ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    alstItem.Focus();
                    return;
                }
                // blnGridChanged is false while cells are written and becomes true only after the
                // GST recalculation returns; an exception in between leaves it false.
                this.blnGridChanged = false;
                // Flag "N" means a new line. The insert position is one past the count of "I"
                // rows, so two item rows give index 3, and a blank row is inserted there. Any
                // other Flag value writes over the row at IntRow.
                if (this.Flag == "N")
                {
                    for (intRowIndex = 0; intRowIndex <= this.dataGridView1.Rows.Count - 1; intRowIndex++)
                    {
                        if (dataGridView1[10, intRowIndex].Value.ToString() == "I")
                        {
                            intAddRowIndex = intAddRowIndex + 1;
                        }
                    }
                    this.dataGridView1.Rows.Insert(intAddRowIndex, 1);
                }
                else
                {
                    intAddRowIndex = this.IntRow;
                }
                // Column 0 holds the row's own index, so a line written at index 3 shows 3.
                dataGridView1[0, intAddRowIndex].Value = intAddRowIndex;
                dataGridView1[1, intAddRowIndex].Value = 0;
                dataGridView1[2, intAddRowIndex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intAddRowIndex].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intAddRowIndex].Value = alstItem.SelId;
                dataGridView1[5, intAddRowIndex].Value = alstItem.SelText;
                // Assumes the unit combo's selected item is a AmisysItem. With no selection, the
                // cast or dereference throws and the catch below reports it.
                dataGridView1[8, intAddRowIndex].Value = ((Weldano.AmisysItem)this.cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[9, intAddRowIndex].Value = ((Weldano.AmisysItem)this.cmbUnit.SelectedItem).Text.ToString();
                // The "I" marker makes this row count in the duplicate scan and in the insert
                // position on the next add.
                dataGridView1[10, intAddRowIndex].Value = "I";

                // These per-line fields are read from controls that Clear_GridTextBoxes empties
                // again once the row is written.
                dataGridView1[16, intAddRowIndex].Value = txtpartyname.Text.ToString();
                dataGridView1[17, intAddRowIndex].Value = txtCustPONoT.Text.ToString();
                dataGridView1[18, intAddRowIndex].Value = dtpCustPOdateT.Value;
                dataGridView1[19, intAddRowIndex].Value = txtDeliveryschedule.Text.ToString();
                dataGridView1[22, intAddRowIndex].Value = dateTimePicker1.Value;
                dataGridView1[23, intAddRowIndex].Value = txtPartNo.Text.ToString();

                // Metres go to columns 26 and 29 and pieces go to columns 28 and 33. Columns 28
                // and 55 are the ones read back later for the piece and net totals.
                dataGridView1[26, intAddRowIndex].Value = txtMtrs.Text.ToString();
                dataGridView1[28, intAddRowIndex].Value = this.txtPcs.Text.ToString();
                dataGridView1[29, intAddRowIndex].Value = this.txtMtrs.Text.ToString();
                // Unlike the MTRS check above, this comparison is case-sensitive: only the exact
                // text "PCS" stores "P", and any other text stores "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intAddRowIndex].Value = "P";
                }
                else
                {
                    dataGridView1[31, intAddRowIndex].Value = "M";
                }

                dataGridView1[33, intAddRowIndex].Value = this.txtPcs.Text.ToString();
                dataGridView1[34, intAddRowIndex].Value = this.txtRate.Text;
                dataGridView1[35, intAddRowIndex].Value = this.txtTotal1.Text.ToString();
                dataGridView1[11, intAddRowIndex].Value = this.alstHSNCode.SelText;
                dataGridView1[12, intAddRowIndex].Value = this.alstHSNCode.SelId;
                // Column 40 keeps the discount text as typed, and column 41 keeps it with "%" and
                // "=" removed and then trimmed, so "=5 %" gives "5".
                var strDiscountper = txtDiscper.Text.ToString();
                dataGridView1[40, intAddRowIndex].Value = strDiscountper.ToString();
                strDiscountper = strDiscountper.Replace("%", string.Empty);
                strDiscountper = strDiscountper.Replace("=", string.Empty);
                dataGridView1[41, intAddRowIndex].Value = strDiscountper.Trim();
                dataGridView1[42, intAddRowIndex].Value = this.txtDiscAmt.Text.ToString();
                dataGridView1[45, intAddRowIndex].Value = this.txtTaxableAmt.Text.ToString();
                dataGridView1[46, intAddRowIndex].Value = this.txtcgstper.Text.ToString();
                dataGridView1[47, intAddRowIndex].Value = this.txtcgstAmt.Text.ToString();
                dataGridView1[48, intAddRowIndex].Value = this.txtsgstper.Text.ToString();
                dataGridView1[49, intAddRowIndex].Value = this.txtsgstAmt.Text.ToString();
                dataGridView1[50, intAddRowIndex].Value = this.txtIgstPer.Text.ToString();
                dataGridView1[51, intAddRowIndex].Value = this.txtigstAmt.Text.ToString();
                dataGridView1[52, intAddRowIndex].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, intAddRowIndex].Value = this.txtNetAmt.Text.ToString();
                dataGridView1.CurrentCell = dataGridView1[0, intAddRowIndex];

                // Recalculates the whole grid from the registration type and the reverse-charge
                // flag once every cell of this row is set; the grid is passed by ref.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                this.blnGridChanged = true;

                // The piece and net totals are read from the grid's last row after the
                // recalculation, so they show whatever that call left in columns 28 and 55; a null
                // cell there throws.
                this.txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                this.txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Returns the form to add mode and restores the button caption, whose ampersand
                // makes Alt+A the shortcut, before the entry controls are cleared.
                this.Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                // Builds "Err ~ form ~  method()  :   message Source : source". GetCurrentMethod
                // inside the catch returns the enclosing method, so the text names SetAddItemNew;
                // every method below ends with the same pattern.
                LogMessage = "Err ~ " + (this.Name + (" ~  " + (MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source))))));
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs the add, then moves focus according to the Invoice/AddItemFocus setting, whose
        /// default is "Group". Focus moves whether or not the line was added, so it replaces the
        /// focus SetAddItemNew set on a rejected entry.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string sDefaultFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                // "Item" focuses the item list, "Barcode" leaves focus where it is, and any other
                // value focuses the group combo.
                if (sDefaultFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (sDefaultFocus == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.Name + (" ~  " + (MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source))))));
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the line entry controls for the next line. IntRow -1 matches no grid row, so the
        /// next duplicate scan excludes no row.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();

                txtRate.Text = "";
                txtpartyname.Text = "";
                txtDeliveryschedule.Text = "";
                txtPartNo.Text = "";
                txtMtrs.Text = "";
                // The discount box is refilled from the form's Discount value rather than emptied;
                // Clear_Controls sets Discount to 0 before calling this, so after a full reset the
                // box shows 0.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtCustPONoT.Text = "";
                dtpCustPOdateT.Value = DateTime.Now;
                dateTimePicker1.Value = DateTime.Now;
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                // The mode list is rebuilt and set to "PCS", so the next add checks pieces unless
                // the user switches to metres.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                Fill_ComboUnit();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.Name + (" ~  " + (MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source))))));
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region "                         Control Events               "

        /// <summary>
        /// Loads the order with id GvId through ObjOrderDL into ObjInvoice, copies its header into
        /// the controls, and then fills and recalculates the grid. Fillgv and
        /// FillSetChargesAndTotal must run before the GST recalculation and before the totals are
        /// read from the last row.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                ObjInvoice = ObjOrderDL.Read_PurchaeOrder(GvId, 0);
                // int.Parse on the text form throws for an id outside int range, and ToString
                // throws on a null value. Either way the load ends in the catch, keeping the
                // controls filled so far.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                // Each reference date is set only when its number text is not empty; otherwise the
                // picker keeps the value it already had.
                if (txtPurchaseInvNo.Text != "")
                {
                    dtpcustrefdate.Value = ObjInvoice.CustRefDate__IM_CustRefDate;
                }
                txtAONo.Text = ObjInvoice.AONo__IM_AONo;
                if (txtAONo.Text != "")
                {
                    dtpAODate.Value = ObjInvoice.AODate__IM_AODate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                // The registration type is stored in the Remarks3 field and restored into the
                // combo text, which the GST recalculation reads.
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                txtNote1.Text = ObjInvoice.Note1__IM_Note1.ToString();
                txtNote2.Text = ObjInvoice.Note2__IM_Note2.ToString();
                txtAttn.Text = ObjInvoice.Note3__IM_Note3.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtPaymentTerms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks.ToString();
                // Only the exact value "T" checks reverse charge; any other value, null included,
                // unchecks it.
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }

                Fillgv(GvId, ObjInvoice);
                FillSetChargesAndTotal();
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;

                // Once any amount has been received, the received box is shown and the customer
                // list is disabled, so the customer cannot be changed on that order.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.Name + (" ~  " + (MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source))))));
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the form back into a blank new-order state. AmiTheme.ClearFormControls runs first,
        /// and the lines after it set the values that must not stay blank.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);

                txtPrefix.Text = "O";
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";

                txtRemarks.Text = "";
                txtTransport.Text = "";

                // The list is rebuilt on each reset so the three registration types appear once
                // each, with "Registered" as the default.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // A number format containing M, Y or D in either case, for example "YYMM00000",
                // switches date-wise numbering on; the default "00000" does not. This method only
                // ever sets the flag to true and never back to false.
                string numberFormate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGOrderNew", "NumberFormate", "00000");
                if (numberFormate.Contains("M") || numberFormate.Contains("m") || numberFormate.Contains("Y") || numberFormate.Contains("y") || numberFormate.Contains("D") || numberFormate.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }

                Fill_ComboItemGrp();
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;

                Clear_GridTextBoxes();
                // Get_InvNo runs last, after the prefix and the date-wise flag above have been
                // set.
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.Name + (" ~  " + (MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source))))));
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the header and checks the entry and order numbers for duplicates. It then
        /// builds ObjInvoice from the form and saves it as new or as an edit, depending on
        /// SaveFlag. Any failed check shows a message and returns with nothing saved.
        /// </summary>
        private void btnSave_Click(System.Object sender, System.EventArgs e)
        {
            long rowsAffected;
            string strMsg;
            int Month;
            int Day;
            int billno;
            long CustID;
            string strCustRefNo;
            bool DuplicateFlag;
            string OrderNo;

            try
            {
                string[] args = { this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "() ~   Start.  SaveFlag : ", SaveFlag };
                Program.oGlobal.objLog.WriteLog(String.Concat(args));
                rowsAffected = 0;
                strMsg = "";
                // Each of the three dates must pass the license date check. strMsg is emptied
                // before each check so one message is not carried into the next.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    System.Windows.Forms.MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strMsg = "";
                if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref strMsg))
                {
                    System.Windows.Forms.MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }
                strMsg = "";
                if (!MyString.Validate_Date_License(dtpcustrefdate.Value, ref strMsg))
                {
                    System.Windows.Forms.MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpcustrefdate.Focus();
                    return;
                }
                if (txtInvNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Entry Number", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (txtOrderNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Order Number", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtOrderNo.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                CustID = alstcustomerNew.SelId;

                strCustRefNo = txtPurchaseInvNo.Text.ToString();

                Month = 0;
                Day = 0;
                if (blnDateWiseNumber == true)
                {
                    Month = dtpDate.Value.Month;
                    Day = dtpDate.Value.Day;
                }
                // Convert.ToInt32 throws on non-numeric text or on a value beyond int range, which
                // the catch reports.
                billno = Convert.ToInt32(txtInvNo.Text.ToString());
                // Both duplicate checks run before Set_DataObject and pass the current GvId along
                // with the prefix, suffix and number.
                DuplicateFlag = ObjOrderDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), billno, GvId);
                if (DuplicateFlag == true)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                OrderNo = txtOrderNo.Text.ToString();
                DuplicateFlag = ObjOrderDL.IsDuplicate_OrderNo(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), OrderNo, GvId);
                if (DuplicateFlag == true)
                {
                    System.Windows.Forms.MessageBox.Show("Order number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // Set_DataObject fills ObjInvoice from the form. The item count, bill amount and
                // received amount checks below read that object, not the controls.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    var blnResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (blnResult != DialogResult.No)
                    {
                    }
                    else return;
                }
                // A bill amount below the amount already received cannot be saved, for example a
                // bill of 900 against 1000 received.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    System.Windows.Forms.MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    rowsAffected = ObjOrderDL.Save(ObjInvoice);
                    // A return of 9 is treated as a bill number clash, not as a row count. Yes
                    // writes the next number into the box, so 105 becomes 106, and reruns the
                    // whole save; every check runs again, and a further clash asks again.
                    if (rowsAffected == 9)
                    {
                        strMsg = "Bill No " + billno + "   Already Exists " + Environment.NewLine;
                        strMsg = strMsg + " Do you want to incerement bill no from " + billno + " to " + (billno + 1) + " ???";
                        switch (MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (billno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any other positive count means the order was saved, and the form is cleared
                    // for the next order.
                    if (rowsAffected > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (this.SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // GvId is taken from the loaded record, and the IM_Id condition limits the
                    // update to that row.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    rowsAffected = ObjOrderDL.Save(ObjInvoice);
                    // On the edit path a clash is only reported; the user is not offered a new
                    // number.
                    if (rowsAffected == 9)
                    {
                        strMsg = "Bill No " + billno + "   Already Exists " + Environment.NewLine;
                        System.Windows.Forms.MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // Success here needs more than one affected row, unlike the new path, which
                    // accepts any positive count; a return of exactly 1 reports that the record
                    // was not updated.
                    if (rowsAffected > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        // A successful edit closes the form after clearing it, and nothing after
                        // this runs on the closed form.
                        this.Close();
                        return;
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // Reached after a new save or a failed edit. Any positive count rebuilds the grid
                // from scratch by clearing its rows and columns and calling AddColumns, including
                // an edit that returned 1. A count of 0 leaves the grid as it is.
                this.blnGridChanged = false;
                if (rowsAffected > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();
                long ReturnRowsAffected = rowsAffected;
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // DirectFlag "T" closes the form after the save attempt, whatever its result.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.Name + (" ~  " + (MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source))))));
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // When Common/CloseWindowProbing is at its default "T", the user must confirm, and
                // only No keeps the form open. Any other value closes the form at once.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    var blnResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (blnResult != DialogResult.No)
                    {
                    }
                    else return;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.Name + (" ~  " + (MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source))))));
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
