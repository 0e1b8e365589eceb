/*
 * Handles item entry and saving for a purchase-return invoice form built on a DataGridView. Values
 * typed into the entry boxes are checked and written into a grid row, either a newly inserted one
 * or the row at IntRow. The shared grid calculation then recomputes GST and totals, and the entry
 * boxes are cleared. Fill_ControlsWithData loads a stored invoice into the header controls and the
 * grid. btnSave_Click validates dates and numbers, calls Set_DataObject, checks the resulting
 * ObjInvoice and saves it as new or as an edit depending on SaveFlag. Clear_Controls and
 * Clear_GridTextBoxes reset the form, and each handler catches exceptions, showing them in a
 * message box and writing them to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

using ClassLibrary1;
using Weldano;
using LorraTor;
using ABM6_reference;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRPharmaNew : Form
    {
        #region Set Add controlls in Grid
        public void SetAddItemNew()
        {
            try
            {
                // SelId 0 means no item is selected in the list.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    DialogResult diResult = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (diResult == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult diResult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (diResult == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                Int32 Num = 1;
                string strDup = "";
                int MaxRow = dataGridView1.Rows.Count;
                // Looks for another row with status "I" in column 10 and the same item id in
                // column 4. The row at IntRow is skipped, so re-saving an edited row does not
                // count as a duplicate of itself.
                for (int i = 0; i < MaxRow - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            if (i != IntRow)
                                strDup = "T";
                        }
                    }
                }

                if (strDup.ToString() == "T")
                {
                    DialogResult dtsResult;
                    dtsResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dtsResult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // blnGridChanged stays false while cells are written and the grid is recalculated,
                // and is set back to true only after the calculation.
                blnGridChanged = false;
                if (Flag == "N")
                {
                    // Counts the rows marked "I" on top of the starting 1. With three item rows,
                    // Num ends at 4, so the new row is inserted at index 4 and that index also
                    // becomes its serial number in column 0.
                    for (Int32 i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            Num++;
                        }
                    }
                    dataGridView1.Rows.Insert(Num, 1);
                }
                else
                {
                    // Edit mode: the row chosen earlier is overwritten in place. No row is
                    // inserted, and its serial number is rewritten from IntRow.
                    Num = IntRow;
                }

                // srNo
                dataGridView1[0, Num].Value = Num;
                dataGridView1[1, Num].Value = 0;              //localId

                dataGridView1[2, Num].Value = alstItem.SelGroupId.ToString(); 
                dataGridView1[3, Num].Value = alstItem.SelGroup.ToString(); 
                // Column 4 holds the item id that the duplicate scan above compares against.
                dataGridView1[4, Num].Value = alstItem.SelId;
                dataGridView1[5, Num].Value = alstItem.SelText;
                // Column 7 gets the batch text and column 6 the Value of the selected AmisysItem.
                // If no batch is selected, SelectedItem is null, reading Value throws, and control
                // ends in the catch.
                dataGridView1[7, Num].Value = cmbbatch.Text; 
                dataGridView1[6, Num].Value = ((AmisysItem)cmbbatch.SelectedItem).Value.ToString(); 

                // Status "I" marks the row as an item line. Both the duplicate scan and the row
                // count above only look at rows carrying it.
                dataGridView1[10, Num].Value = "I"; // status

                //Qty
                dataGridView1[28, Num].Value = txtPcs.Text.ToString();
                dataGridView1[16, Num].Value = txtPacking.Text;

                //Expiry date
                dataGridView1[17, Num].Value = dtpExpdate.Value.ToString();
                //MRP
                dataGridView1[18, Num].Value = txtmrp.Text.ToString();
                //PTS
                dataGridView1[19, Num].Value = txtpts.Text.ToString();
                //PTR
                dataGridView1[20, Num].Value = txtptr.Text.ToString();
                
                // Pieces are written to column 14 as well as to 28 and 33, so three columns start
                // with the same quantity. Free quantity goes into column 15.
                dataGridView1[14, Num].Value = txtPcs.Text.ToString(); 
                dataGridView1[15, Num].Value = txtFreeQty.Text.ToString(); 
                dataGridView1[31, Num].Value = "P";

                //BilledQty
                dataGridView1[33, Num].Value = txtPcs.Text.ToString();
                //rate
                dataGridView1[34, Num].Value = txtRate.Text;
                //total
                dataGridView1[35, Num].Value = txtTotal1.Text.ToString();

                // HSN text and id come from the HSN list, and Clear_GridTextBoxes resets both
                // afterwards.
                dataGridView1[11, Num].Value = alstHSNCode.SelText;
                dataGridView1[12, Num].Value = alstHSNCode.SelId;

                String StrTmp;
                //Discount disount Per & Disc_Amt
                StrTmp = txtDiscper.Text.ToString();
                dataGridView1[40, Num].Value = StrTmp.ToString();

                // Column 40 keeps the discount text as typed and column 41 a bare number. For
                // example, "10%" is stored as "10%" and "10", and "= 5" becomes " 5" after the
                // replacements and "5" after Trim.
                StrTmp = StrTmp.Replace("%", string.Empty);
                StrTmp = StrTmp.Replace("=", string.Empty);
                dataGridView1[41, Num].Value = StrTmp.Trim();
                dataGridView1[42, Num].Value = txtDiscAmt.Text.ToString();

                // Taxable amount, CGST, SGST and IGST percentages and amounts, total GST and net
                // amount are copied as text from their boxes before the grid calculation below
                // runs.
                dataGridView1[45, Num].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, Num].Value = txtcgstper.Text.ToString();
                dataGridView1[47, Num].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, Num].Value = txtsgstper.Text.ToString();
                dataGridView1[49, Num].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, Num].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, Num].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, Num].Value = txtTotalGST.Text.ToString();

                dataGridView1[55, Num].Value = txtNetAmt.Text.ToString();

                //srno cell will get selected after save
                dataGridView1.CurrentCell = dataGridView1[0, Num];

                // Recalculates the grid using the registration type and the reverse-charge
                // setting. Fill_ControlsWithData makes the same call after a load, so added rows
                // and loaded rows go through one calculation.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;

                // Reads the last grid row for the quantity (column 28) and the net amount (column
                // 55) shown in txtP and txtTotal. These reads come after the recalculation, so
                // they include the new row.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns to insert mode with the button labelled Add. Clear_GridTextBoxes then
                // sets IntRow to -1, so no row stays selected for overwriting.
                Flag = "N";

                btnAdd.Text = "&Add";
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
        /// Adds the entered item, then moves focus according to the AddItemFocus key in the Invoice
        /// section of the company INI file. "Item" focuses the item list, "Barcode" leaves focus
        /// where it is, and any other value, such as "Group", focuses the group combo.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {

            try
            {
                SetAddItemNew();

                string LogData = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (LogData == "Item")
                {
                    alstItem.Focus();
                }
                else if (LogData == "Barcode")
                {

                }
                else
                {
                    cmbGroup.Focus();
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
        #region Clear Grid Controls
        /// <summary>
        /// Resets the entry boxes between item rows. IntRow -1 means no grid row is being edited.
        /// The discount box is refilled from the Discount field rather than blanked, so whatever
        /// Discount holds carries over to each new row. Fill_ComboUnit then reloads the unit combo.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                txtptr.Text = "";
                txtpts.Text = "";
                txtmrp.Text = "";
                txtPacking.Text = "";
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill Controls With Data
        /// <summary>
        /// Loads the invoice with the given id through ObjPurchaseDL and fills the header controls.
        /// It then fills the grid via Fillgv and the charges via FillSetChargesAndTotal,
        /// recalculates GST and shows the net total from column 55 of the last row. Customer and
        /// agent ids go through int.Parse of their string form, so a value outside Int32 throws and
        /// ends in the catch.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);

                alstSupplierNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstSupplierNew.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" only when the stored challan ids are non-null,
                // non-empty and not "0". Otherwise it keeps whatever value it already had.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString()!="0")
                {
                    EditDirectFlag = "T";
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Only the exact value "Cash" maps to Cash Purchase. Every other stored value,
                // including an empty one, shows as Credit Purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();

                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;

                // LR and order dates are restored only when their numbers are filled in. When a
                // number is blank, its date picker keeps its current value.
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
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                // Only "T" ticks reverse charge, and any other value clears it. This checkbox is
                // passed to the GST recalculation below.
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge=="T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }

                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy;

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                Fillgv(Id, ObjInvoice);

                // The grid flag is cleared while charges are filled and the grid recalculated, and
                // set true afterwards, the same pattern as in SetAddItemNew.
                blnGridChanged = false;
                FillSetChargesAndTotal();

                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;

                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Clear Controls
        /// <summary>
        /// Resets the whole form for a new invoice. It clears controls through AmiTheme, replaces
        /// ObjInvoice with an empty Purchase object, refills the fixed combos, and reloads the tax
        /// type, item group and rate list combos. Credit Purchase and Registered are added first,
        /// so they become the selected defaults. Bales start at "1" and the suffix at "PR".
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Purchase();
                alstSupplierNew.Clear();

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

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                txtNoOfBales.Text = "1";
                txtSuffix.Text = "PR";

                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();

                // Discount is zeroed before Clear_GridTextBoxes runs, so the discount box ends up
                // showing 0. Swapping the two steps would carry the previous invoice's discount
                // into the new one.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;

                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnSave Click
        /// <summary>
        /// Saves the invoice after a chain of checks. Each failed check shows a message, usually
        /// focuses the control concerned, and returns without saving. In order: the three dates
        /// must pass Validate_Date_License, the supplier invoice number must be present, and the
        /// bill number and the supplier invoice number must not be reported as duplicates. Then
        /// Set_DataObject runs, and the result must have items, a non-zero bill unless the user
        /// agrees, and a bill not below the received amount.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                Int64 intResutl = 0;
                string ReturnStts = "";
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ReturnStts))
                {
                    MessageBox.Show(ReturnStts, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                ReturnStts = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref ReturnStts))
                {
                    MessageBox.Show(ReturnStts, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                ReturnStts = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref ReturnStts))
                {
                    MessageBox.Show(ReturnStts, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // txtInvNo must hold an integer here, because Convert.ToInt32 throws on other text
                // and the catch reports it. BillNo is kept for the messages about an existing
                // number.
                Int32 BillNo = Convert.ToInt32(txtInvNo.Text.ToString());
                //=======For Duplicate Bill no checking
                Int64 TxType = Convert.ToInt64(cmbtaxtype.SelectedValue.ToString());
                Boolean isDublicateRecord;
                // Checked with prefix, suffix, number, GvId and tax type. A true result stops the
                // save before ObjInvoice is built from the form.
                isDublicateRecord = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), Int32.Parse(txtInvNo.Text.ToString()), GvId,TxType,0,0);
                if (isDublicateRecord == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                //== For Duplicate Invoice
                Int64 SelId;
                String InvoiceNo;
                Boolean isDublicate;

                SelId = alstSupplierNew.SelId;
                InvoiceNo = txtPurchaseInvNo.Text.ToString();

                // Second duplicate check: it pairs the selected supplier with the supplier's
                // invoice number, prefix and GvId. The save is refused when the data layer reports
                // the pair as already present.
                isDublicate = ObjPurchaseDL.IsDuplicate_Record(SelId, InvoiceNo, txtPrefix.Text.ToString(), GvId);
                if (isDublicate == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // The checks below read ObjInvoice only after Set_DataObject has run, so the item
                // count and amounts reflect what Set_DataObject produced.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult diResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (diResult == DialogResult.No)
                    {
                        return;
                    }
                }
                // A bill below the amount already received is refused outright, with no option to
                // override.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (SaveFlag == "New")
                {
                    if (alstSupplierNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstSupplierNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // A result of 9 means the bill number already exists. Choosing Yes writes
                    // BillNo + 1 into txtInvNo, so 15 becomes 16. That also fires
                    // txtInvNo_TextChanged, and then btnSave_Click runs again and repeats every
                    // check with the new number. The outer call returns at once, so clearing and
                    // refocusing happen only in the inner call. Because a YesNo box yields only
                    // Yes or No, a result of 9 never reaches the success test.
                    intResutl = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    if (intResutl == 9)
                    {
                        string AlterMsg = "Bill No " + BillNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        AlterMsg = AlterMsg + " Do you want to incerement bill no from " + BillNo.ToString() + " to " + (BillNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(AlterMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (BillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any positive result other than 9 counts as saved. Zero or a negative result
                    // is reported as not saved.
                    if (intResutl > 0)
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

                //=============================FOR EDIT
                else if (SaveFlag == "Edit")
                {
                    if (alstSupplierNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstSupplierNew.Focus();
                        return;
                    }
                    // GvId is taken from the loaded invoice id, and the update targets that record
                    // through the WhereCondition "IM_Id=<id>".
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    intResutl = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    // In edit mode, a result of 9 gives no offer to renumber. The user must change
                    // the number by hand.
                    if (intResutl == 9)
                    {

                        string Msg = "Bill No " + BillNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(Msg);
                        txtInvNo.Focus();
                        return;
                    }
                    // For an update, as for a new record, any positive result counts as success;
                    // 0 is reported as not updated. On success the form closes.
                    if (intResutl > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }


                }

                // Reached after a new save or an edit that did not return early, whatever the
                // result, so the header is reset each time. The grids are cleared, rebuilt by
                // AddColumns and set up again by Set_DataGridView only when a positive result came
                // back.
                blnGridChanged = false;

                Clear_Controls();

                if (intResutl > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();

                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    blnGridChanged = false;
                    Set_DataGridView();
                }

                alstSupplierNew.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        /// <summary>
        /// Closes the form, asking for confirmation first when the CloseWindowProbing key in the
        /// Common section reads "T". The call passes "T" as its last argument, the same value the
        /// result is compared against.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult diResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (diResult == DialogResult.No)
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

        /// <summary>
        /// Keeps the derived numbers in step with the bill number. Empty text counts as 0, while
        /// other text goes through Convert.ToInt32, and non-numeric input ends in the catch. The
        /// data layer formats the display invoice number and the bale number copies it. The challan
        /// number gets the plain number, so typing 12 sets it to "12".
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = InvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
