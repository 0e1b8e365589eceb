/*
 * Manages the save side of the purchase invoice form. Clear_Controls resets it to a fresh invoice.
 * btnSave_Click runs date, number and duplicate checks, builds ObjInvoice through Set_DataObject,
 * sends it to Save_ZENVATEC by SaveFlag, then rebuilds the grid and may print barcodes. The cancel
 * handler closes the form, optionally after a confirmation. A grid double-click loads an item row
 * back into the entry controls. ObjInvoice, SaveFlag, GvId, blnDateWiseNumber and Flag are form
 * state shared by these methods, and the checks on ObjInvoice only work after Set_DataObject has
 * filled it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using LorraTor;
using Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseZENVATECNew : System.Windows.Forms.Form
    {
        #region Clear_Controls

        /// <summary>
        /// Resets the form for a new invoice. It creates an empty invoice object, refills the fixed
        /// combo lists with their first choices selected, and works out date-wise numbering from
        /// the company INI. It then reloads the tax type and item group lists, sets TCS to "No",
        /// zeroes the running totals and clears the grid entry boxes last. On an exception the form
        /// is left partly reset, and the error is shown and logged.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                // A new object means the next Set_DataObject starts from an empty invoice, with no
                // items left over from the previous save.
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
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // Items[0] is "Credit Purchase", so every reset defaults to credit.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                // Reads NumberFormate from the PurchaseGInvoiceNew section and falls back to
                // "00000" when the key is absent.
                string strInvFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NumberFormate", "00000");
                // Any day, month or year letter in either case marks the numbering as date-wise.
                // The default "00000" has none. This method only sets the flag to true and does
                // not clear it when the format lacks those letters.
                if (strInvFormat.Contains("M") || strInvFormat.Contains("m") || strInvFormat.Contains("Y") ||
                    strInvFormat.Contains("y") || strInvFormat.Contains("D") || strInvFormat.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                // The TCS percentage is copied again from the global settings on every reset.
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                // Items[1] is "No", so TCS starts switched off.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                lblCustomerTurnover.Text = "0";
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
                // Runs after the combos are refilled, so the grid entry boxes are cleared against
                // the freshly loaded lists.
                Clear_GridTextBoxes();
            }
            catch (Exception Ex)
            {
                // The message joins the form name, the method name, the exception message and its
                // source. It is shown to the user and then written to the exception log, and the
                // same pattern is used by every handler here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region btnSave_Click

        /// <summary>
        /// Each check returns early and focuses the control at fault, in this order: three date
        /// licence checks, a non-empty purchase invoice number, a duplicate bill number, a
        /// duplicate customer invoice, at least one item, confirmation of a zero bill, and a
        /// received amount no larger than the bill. Only then does it save by SaveFlag, reset the
        /// grid and offer barcode printing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                "() ~   Start.  SaveFlag : " + SaveFlag);
                long id = 0;
                string strMsg = "";
                // Validate_Date_License puts its reason into strMsg when it returns false. strMsg
                // is emptied before each call so an earlier reason is not shown again.
                if (MyString.Validate_Date_License(dtpDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strMsg = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strMsg = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                // Only an empty string is rejected here. Text made only of spaces passes this
                // check.
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }


                long customerId;
                string Invno;
                long taxtype;
                customerId = alstcustomerNew.SelId;
                Invno = txtPurchaseInvNo.Text.ToString();
                // cmbtaxtype needs a selected value. If it is null, ToString throws and the catch
                // reports the error instead of saving.
                taxtype = long.Parse(cmbtaxtype.SelectedValue.ToString());

                int day = 0;
                int mnth = 0;
                // With date-wise numbering, the month and day of the invoice date are passed to
                // the duplicate check, so the same number can repeat on different dates. Otherwise
                // both stay 0.
                if (blnDateWiseNumber)
                {
                    mnth = dtpDate.Value.Month;
                    day = dtpDate.Value.Day;
                }

                // txtInvNo must parse as an int. Text that is not numeric throws into the catch
                // before anything is saved. The prefix, suffix, GvId and tax type are passed
                // together with the number.
                bool blnDuplicateBillno = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(),
                Convert.ToInt32(txtInvNo.Text.ToString()), GvId, taxtype, mnth, day);

                if (blnDuplicateBillno)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // The second duplicate check uses the customer, the supplier invoice number, the
                // prefix, GvId and the tax type. Both checks run in New and Edit mode alike.
                bool Flag = ObjPurchaseDL.IsDuplicate_Record(customerId, Invno, txtPrefix.Text.ToString(), GvId, taxtype);

                if (Flag)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Must run after the duplicate checks and before the checks below, which read the
                // item list and amounts from ObjInvoice.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is saved only when the user answers Yes.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult _dlgResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (_dlgResult == DialogResult.No)
                        return;
                }

                // For example, a bill of 1000 with 1200 received is blocked. When the two amounts
                // are equal, the save goes ahead.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.",
                        "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #region Save

                // If SaveFlag is neither "New" nor "Edit", both branches are skipped and id stays
                // 0. Nothing is saved and the grid keeps its rows, but the barcode prompt further
                // down can still appear.
                if (SaveFlag == "New")
                {
                    // The customer is checked only here, after all the earlier checks and after
                    // Set_DataObject has already run.
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // An empty condition is used for a new record. The Edit branch instead sets
                    // IM_Id to the loaded invoice id.
                    ObjInvoice.WhereCondition = "";
                    id = ObjPurchaseDL.Save_ZENVATEC(ObjInvoice);
                    // A return value of 9 is treated as the bill number already existing. Yes adds
                    // one to the number and calls btnSave_Click again, so every check reruns. For
                    // example, "00045" becomes 45, the prompt offers 46 and the box then shows
                    // "46" without its leading zeros. Each further clash repeats the prompt.
                    if (id == 9)
                    {
                        string sMessage;
                        sMessage = "Bill No " + Convert.ToInt32(txtInvNo.Text).ToString() + "   Already Exists " + Environment.NewLine;
                        sMessage = sMessage + " Do you want to incerement bill no from " + Convert.ToInt32(txtInvNo.Text).ToString() + " to " + (Convert.ToInt32(txtInvNo.Text) + 1).ToString() + " ???";
                        switch (MessageBox.Show(sMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                txtInvNo.Text = (Convert.ToInt32(txtInvNo.Text) + 1).ToString();
                                btnSave_Click(sender, e);
                                return;

                        }
                    }
                    // Both switch branches return, so a 9 never reaches this point. Any other
                    // positive id counts as saved: the form is cleared for the next invoice and
                    // stays open.
                    if (id > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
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
                    // GvId is taken from the loaded invoice's id before saving, so the form state
                    // matches the record being updated.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    id = ObjPurchaseDL.Save_ZENVATEC(ObjInvoice);
                    // In Edit mode a 9 only reports the clash and focuses the number box. It does
                    // not offer to renumber.
                    if (id == 9)
                    {
                        string sMessage;
                        sMessage = "Bill No " + Convert.ToInt32(txtInvNo.Text).ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(sMessage);
                        txtInvNo.Focus();
                        return;
                    }
                    // An update counts as successful only when id is greater than 1. The form is
                    // then cleared and closed, but this method keeps running after Close, so the
                    // grid rebuild and barcode prompt below still run.
                    if (id > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                #endregion
                // Reached after either branch unless a check above returned early.
                blnGridChanged = false;
                // The grid rows and columns are rebuilt only after a positive id. After a failed
                // save the entered rows stay in place so they can be corrected.
                if (id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();
                // PrintFlag defaults to "Barcode", so without an INI entry the prompt appears
                // after every save that reaches here. That includes failed saves, where id is 0 or
                // less and that id is passed to the report.
                string barcodePrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "PrintFlag", "Barcode");
                if (barcodePrint == "Barcode")
                {

                    DialogResult _dlgResult = MessageBox.Show("Do You want to Print Barcode ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (_dlgResult == DialogResult.No)
                    {
                        alstcustomerNew.Focus();
                        return;
                    }
                    // The saved id is passed as text to become the report's strIds parameter.
                    Print_Barcode(id.ToString());
                }
                else
                {
                    alstcustomerNew.Focus();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion




        #region PrintBarcode
        /// <summary>
        /// Opens rptBarcode.rpt from the global report path through the report viewer. strIds
        /// carries the caller's ids unchanged, while strItemIds and strSrNo are fixed at "-1" and
        /// strType at "P". Errors while building or showing the viewer are shown and logged, and
        /// nothing is returned to the caller.
        /// </summary>
        public void Print_Barcode(string strIds)
        {
            try
            {
                string RptName = "rptBarcode.rpt";
                ABM_6.Reports.Master.rptViewer RptViewer = new ABM_6.Reports.Master.rptViewer();
                RptViewer.ReportName = RptName;
                RptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ObjItemList = new List<AmisysItem>();
                ObjItemList.Add(new AmisysItem("strIds", 0, strIds, 0));
                ObjItemList.Add(new AmisysItem("strItemIds", 0, "-1", 0));
                ObjItemList.Add(new AmisysItem("strSrNo", 0, "-1", 0));
                ObjItemList.Add(new AmisysItem("strType", 0, "P", 0));
                RptViewer.ParameterList = ObjItemList;
                RptViewer.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnCancel

        /// <summary>
        /// Asks for confirmation only when CloseWindowProbing in the Common section reads "T",
        /// which is also the default. Any other value closes the form at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult _dlgResult;

                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    _dlgResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (_dlgResult == DialogResult.No)
                        return;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion



        #region Fill_Controls_From_GridView


        /// <summary>
        /// Copies the current grid row into the item entry controls, but only when column 10 holds
        /// "I". It records the row index in IntRow and sets Flag to "E" once every control is
        /// filled. Cells are read by fixed column position, so any change to the grid's column
        /// order has to be matched here.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow ObjRow = new DataGridViewRow();
                // If the grid has no current row, CurrentRow is null, ObjRow.Index throws and the
                // catch reports it.
                ObjRow = dataGridView1.CurrentRow;

                // A row whose column 10 is empty or holds a marker other than "I" is ignored, and
                // the controls and Flag stay as they were.
                if (dataGridView1[10, ObjRow.Index].Value != null && dataGridView1[10, ObjRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, ObjRow.Index].Value.ToString() == "I")
                    {
                        IntRow = ObjRow.Index;
                        // Columns 2 to 8, 16, 18, 19, 21 to 23, 28, 29, 31 and 34 are expected to
                        // hold values. A null cell among them raises an exception into the catch
                        // after the earlier controls have already been filled.
                        GrpId = int.Parse(dataGridView1[2, ObjRow.Index].Value.ToString());
                        string itemgrp = dataGridView1[3, ObjRow.Index].Value.ToString();
                        cmbGroup.Text = itemgrp.ToString();

                        alstItem.SelGroup = itemgrp.ToString();
                        alstItem.SelGroupId = GrpId;
                        int id = int.Parse(dataGridView1[4, ObjRow.Index].Value.ToString());
                        String name = dataGridView1[5, ObjRow.Index].Value.ToString();
                        alstItem.SelText = name.ToString();
                        alstItem.SelId = id;
                        txtGoDown.Text = dataGridView1[7, ObjRow.Index].Value.ToString();
                        txtDesign.Text = dataGridView1[6, ObjRow.Index].Value.ToString();
                        int UnitId = 0;
                        // The unit id stays 0 when column 8 is empty.
                        if (dataGridView1[8, ObjRow.Index].Value != null && dataGridView1[8, ObjRow.Index].Value.ToString() != "")
                        {
                            UnitId = int.Parse(dataGridView1[8, ObjRow.Index].Value.ToString());
                        }
                        // Every unit entry is scanned without stopping early, so the last entry
                        // with a matching Value decides the text. When none matches, for example
                        // UnitId 0 with no unit valued 0, cmbUnit keeps whatever text it already
                        // had.
                        for (int I = 0; I < cmbUnit.Items.Count; I++)
                        {
                            AmisysItem Item = new AmisysItem();
                            Item = (AmisysItem)cmbUnit.Items[I];
                            if (Item.Value == UnitId)
                            {
                                cmbUnit.Text = Item.Text;
                            }
                        }
                        txtColor.Text = dataGridView1[21, ObjRow.Index].Value.ToString();
                        txtColorId.Text = dataGridView1[22, ObjRow.Index].Value.ToString();
                        txtRackNo.Text = dataGridView1[18, ObjRow.Index].Value.ToString();
                        txtsize.Text = dataGridView1[19, ObjRow.Index].Value.ToString();

                        txtItemRemarks.Text = dataGridView1[16, ObjRow.Index].Value.ToString();
                        txtTrnasBaleNo.Text = dataGridView1[23, ObjRow.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, ObjRow.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, ObjRow.Index].Value.ToString();
                        // Only "P" in column 31 selects PCS. Any other value, including empty,
                        // selects MTRS.
                        if (dataGridView1[31, ObjRow.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }
                        txtRate.Text = dataGridView1[34, ObjRow.Index].Value.ToString();
                        // From here on each cell is checked first. An empty cell leaves that
                        // control's previous text unchanged, so values from an earlier row can
                        // remain.
                        if (dataGridView1[12, ObjRow.Index].Value != null && dataGridView1[12, ObjRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, ObjRow.Index].Value.ToString());
                        }
                        if (dataGridView1[11, ObjRow.Index].Value != null && dataGridView1[11, ObjRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = (dataGridView1[11, ObjRow.Index].Value.ToString());
                        }
                        if (dataGridView1[40, ObjRow.Index].Value != null && dataGridView1[40, ObjRow.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, ObjRow.Index].Value.ToString();
                        }
                        if (dataGridView1[46, ObjRow.Index].Value != null && dataGridView1[46, ObjRow.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, ObjRow.Index].Value.ToString();
                        }
                        if (dataGridView1[48, ObjRow.Index].Value != null && dataGridView1[48, ObjRow.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, ObjRow.Index].Value.ToString();
                        }
                        if (dataGridView1[50, ObjRow.Index].Value != null && dataGridView1[50, ObjRow.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, ObjRow.Index].Value.ToString();
                        }
                        if (dataGridView1[42, ObjRow.Index].Value != null && dataGridView1[42, ObjRow.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, ObjRow.Index].Value.ToString();
                        }
                        if (dataGridView1[45, ObjRow.Index].Value != null && dataGridView1[45, ObjRow.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, ObjRow.Index].Value.ToString();
                        }
                        if (dataGridView1[47, ObjRow.Index].Value != null && dataGridView1[47, ObjRow.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, ObjRow.Index].Value.ToString();
                        }
                        if (dataGridView1[49, ObjRow.Index].Value != null && dataGridView1[49, ObjRow.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, ObjRow.Index].Value.ToString();
                        }
                        if (dataGridView1[51, ObjRow.Index].Value != null && dataGridView1[51, ObjRow.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, ObjRow.Index].Value.ToString();
                        }
                        if (dataGridView1[52, ObjRow.Index].Value != null && dataGridView1[52, ObjRow.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, ObjRow.Index].Value.ToString();
                        }
                        if (dataGridView1[55, ObjRow.Index].Value != null && dataGridView1[55, ObjRow.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, ObjRow.Index].Value.ToString();
                        }

                        // Set only when the row was actually loaded, and only after every control
                        // above was filled.
                        Flag = "E";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }




        #endregion


        #region dataGridView1_DoubleClick

        /// <summary>
        /// The Add button's caption changes to "Edit" before the row is loaded, even when the row
        /// is not an "I" row and nothing gets loaded.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region alstTrasport_Load
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }
        #endregion


        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }


    }
}
