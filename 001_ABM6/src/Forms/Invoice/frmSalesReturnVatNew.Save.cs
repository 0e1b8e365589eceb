/*
 * Loads, clears, saves and prints a sales return entry on this form. Fill_TransactionINvoice
 * copies delivery-note lines into dataGridView1, and Fill_ControlsWithData reads a stored record
 * through Program.ObjInvoiceDL, fills the header controls and hands the record to Fillgv for the
 * grid. btnSave_Click checks the dates and the number, calls Set_DataObject to build ObjInvoice,
 * sends it with ObjreferenceMLst to Save_SalesReturn, and after a save resets the form and may
 * print through Direct_Print_AfterSave. The form fields SaveFlag, ObjInvoice, blnGridChanged and
 * DirectFlag carry state between these steps. Every method here catches any exception, shows it
 * and writes it to the exception log without rethrowing.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix;
using ABM6_Item;
using ABM6_reference;
using ClassLibrary1;
using System.Collections.Generic;
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVatNew : Form
    {
        /// <summary>
        /// This Function is to fill New Entry When From ChalanList Page.
        /// </summary>
        /// <param name="ObjlstChallanTran"></param>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            // Copies the item lines of each delivery note into the grid. Row 0 is left untouched
            // and the lines of all notes are written one after another from grid row 1, in the
            // order the notes and their lines are passed in.
            try
            {
                // The item and group lookups are redone for every copied line: the item record is
                // read only for its group number, and the group record supplies the name shown in
                // column 3.
                int intItemGrpNo, intItemId;
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                // r counts delivery notes, while intRow counts lines across all of them, so two
                // notes with 3 and 2 lines fill grid rows 1 to 5 and number them 1 to 5.
                int r = ObjlstChallanTran.Count;
                int intRow = 0;
                for (int i = 0; i < r; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        intRow++;
                        // AddColumns runs once, before the first row insert, so the column
                        // indexes written below exist when the first row goes in.
                        if (intRow == 1) AddColumns();
                        // Each pass inserts one row at the index just after the previous insert,
                        // so the grid must already hold intRow rows when this runs.
                        dataGridView1.Rows.Insert(intRow, 1);
                        dataGridView1[0, intRow].Value = intRow;
                        // The id goes through ToString and Convert.ToInt32, so a non-numeric value
                        // throws FormatException, ends the whole loop in the catch and leaves the
                        // rows already written in place.
                        intItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(intItemId);
                        intItemGrpNo = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(intItemGrpNo);
                        // Columns 1 and 10 get the same fixed values, "1" and "I", for every
                        // copied line.
                        dataGridView1[1, intRow].Value = "1";
                        dataGridView1[2, intRow].Value = intItemGrpNo;
                        dataGridView1[3, intRow].Value = ObjItemGroup.Name__IM_ItemName;
                        dataGridView1[4, intRow].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, intRow].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, intRow].Value = "I";
                        dataGridView1[6, intRow].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, intRow].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        // Quantities, pieces and metres are stored as doubles, while rate and
                        // subtotal in columns 34 and 35 go in as strings.
                        dataGridView1[32, intRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, intRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, intRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, intRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, intRow].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, intRow].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name found by reflection,
                // the exception message and its source; because nothing is rethrown, the caller
                // carries on as if the fill had finished.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This Functino is to fill the Form When Edit Perform 
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The record read with the "I" flag replaces the form's ObjInvoice field, and this
                // same object is later passed to Fillgv.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");
                txtid.Text = (Convert.ToInt64(ObjInvoice.Id__IM_Id)).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // Any stored value other than exactly "Cash", including a different case or null,
                // is shown as "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                // strChallanId keeps the record's delivery-note id list in a form field; no
                // control shows it here.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                cmbformreq.Text = ObjInvoice.From__IM_From.ToString();
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                // For transport and delivery only the lookup's text is set, not its SelId, and the
                // same text is also copied into the matching text box.
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();
                int i = 0; Weldano.AmisysItem ObjWeldanoItem;
                // Every cmbSales entry is compared by Value with the stored sales account id; the
                // loop does not stop at a match, so with several matches the last one sets the
                // text, and with none cmbSales keeps its earlier text.
                for (; i < cmbSales.Items.Count; i++)
                {
                    ObjWeldanoItem = new Weldano.AmisysItem();
                    // The cast throws InvalidCastException if any combo entry is not that item
                    // type, which ends the fill in the catch.
                    ObjWeldanoItem = (Weldano.AmisysItem)cmbSales.Items[i];

                    if (ObjWeldanoItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = ObjWeldanoItem.Text;
                    }
                }
                cmbTax1.Text = ObjInvoice.Tax1AccName.ToString();
                cmbTax2.Text = ObjInvoice.Tax2AccName.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                // A DateTimePicker throws ArgumentOutOfRangeException when the stored date lies
                // outside its MinDate and MaxDate, so such a record stops the fill before the grid
                // is loaded.
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtOthersRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                // blnGridChanged is set to true only after Fillgv returns, so an exception
                // anywhere above leaves the flag as it was.
                Fillgv(Id, ObjInvoice);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This Function is to CLear Form Controls
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The grid-changed flag is reset first, so it is false even if a later step fails.
                blnGridChanged = false;
                // The generic clear runs first, then the lookups are cleared one by one; the agent
                // lookup is reset by zeroing its id and text rather than by Clear.
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = ""; txtBaleNo.Text = ""; txtBaleNo.Text = ""; txtRemarks.Text = ""; txtTransport.Text = ""; txtNoOfBales.Text = ""; txtNoOfBales.Text = "";
                // The three combo lists are rebuilt on every call so repeated clears never
                // duplicate entries, and the first entry becomes the default: "Credit Sale", "Y"
                // and "PCS".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbformreq.Items.Clear();
                cmbformreq.Items.Add("Y");
                cmbformreq.Items.Add("N");
                cmbformreq.Text = cmbformreq.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS"); cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                // These defaults are applied after the text boxes above are blanked; the suffix
                // "SR" is what btnSave_Click later passes to the duplicate-number check.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                txtTranRemarks.Text = "Readymade Goods";
                txtSuffix.Text = "SR";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This Function is to Save Records
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // strFocus stays "T" unless a save fails, in which case it is set to "F" and the print
            // prompt is skipped.
            long nResult = 0;
            string strFocus = "T";
            List<ABM6_Invoice.Defination.Invoice> ObjInvoiceLst = new List<ABM6_Invoice.Defination.Invoice>();
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Only the "TaxFree" tax type requires a sales account to be chosen; with any
                // other tax type an empty cmbSales does not stop the save.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (cmbSales.Text == "")
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ",
                            "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }


                nResult = 0;
                strFocus = "T";
                string strMsg = "";
                // The invoice, order and LR dates are checked in that order, and the first one
                // that fails shows its message, takes focus and ends the save.
                if (MyString.Validate_Date_License(dtpDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus(); return;
                }
                strMsg = "";
                if (MyString.Validate_Date_License(dtpOrderDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus(); return;
                }
                strMsg = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus(); return;
                }



                // int.Parse throws FormatException on an empty or non-numeric number, which the
                // catch below shows as an error, so nothing is saved.
                int intCurrentInvoiceNo = int.Parse(txtInvNo.Text.ToString());

                 ObjInvoiceLst = new List<ABM6_Invoice.Defination.Invoice>();
                // The number is checked together with the prefix and suffix before any object is
                // built, so a duplicate stops the save before Set_DataObject runs.
                bool isdup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text,
                                                        int.Parse(txtInvNo.Text.ToString()), GvId);

                if (isdup == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus(); return;
                }

                // Set_DataObject fills ObjInvoice from the controls, and an empty item list stops
                // the save with nothing sent to the database.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus(); return;
                }
                // With a SaveFlag other than "New" or "Edit" neither branch runs, nResult stays 0
                // and the grids below are not rebuilt.
                if (SaveFlag == "New")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // A result of 9 is handled as a number clash; any other positive result counts
                    // as a successful save.
                    nResult = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice,ObjreferenceMLst);


                    if (nResult == 9)
                    {
                        strMsg = "Bill No " + intCurrentInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strMsg = strMsg + " Do you want to incerement bill no from " +
                                            intCurrentInvoiceNo.ToString() + " to " +
                                            (intCurrentInvoiceNo + 1).ToString() + " ???";
                        // Yes raises the number by one and calls this handler again, so every
                        // check and the save are repeated; if 41 clashes, the number becomes 42,
                        // and if that also clashes the user is asked about 43. No returns focus to
                        // the number box.
                        switch (MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (intCurrentInvoiceNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // After a successful new save the form is cleared, and nResult is kept as the
                    // id that the print step uses.
                    if (nResult > 0)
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
                        strFocus = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    // The record id goes into the ItemId field, and WhereCondition names the row
                    // to update by IM_Id.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    nResult = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);

                    // When editing, a number clash only shows the message and ends the save; no
                    // new number is offered.
                    if (nResult == 9)
                    {
                        strMsg = "Bill No " + intCurrentInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }


                    // An update counts as successful only when the result is greater than 1, while
                    // the nResult > 0 test below still rebuilds the grids for a result of 1.
                    if (nResult > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not leave this handler, so the steps below still run after
                        // the form starts closing.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strFocus = "F";
                    }
                }
                // Get_InvNo runs after every save attempt that reaches this point, whether it
                // succeeded or failed.
                Get_InvNo();

                blnGridChanged = false;
                // Both grids lose all rows and columns and are rebuilt by Set_DataGridView and
                // then AddColumns, in that order.
                if (nResult > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    Set_DataGridView();
                    AddColumns();
                }
                alstCustomer.Focus();

                long lId; string strHeading;
                // The save result is used as the record id passed to the print step.
                lId = nResult;
                // The heading and the print switch are read from the same INI key, with defaults
                // "InvoiceD" and "F". After a successful save this replaces strFocus, so the print
                // prompt then depends on the INI setting. With the key absent, no prompt is shown.
                strHeading = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                if (strFocus != "F")
                {
                    strFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                }
                if (strFocus != "F")
                {
                    // Yes prints; any other answer closes the form when DirectFlag is "T", focuses
                    // the customer and returns before the end entry is logged.
                    switch (MessageBox.Show("Do You want to Print " + strHeading, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(lId, strHeading);
                            break;
                        default:
                            if (DirectFlag == "T")
                            {
                                this.Close();
                            }
                            alstCustomer.Focus();
                            return;
                    }


                }
                else
                {
                    alstCustomer.Focus();
                }
                // After printing, or when no prompt was shown, DirectFlag "T" closes the form.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                if (strFocus == "F") { alstCustomer.Focus(); }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This Function is to Print
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="PrintFlag"></param>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // lngArr holds only the saved record id and is passed as intid to every viewer
                // opened below.
                long[] lngArr = new long[1];
                List<Int64> Rptlst = new List<Int64>();
                lngArr[0] = Id;
                // The type dialog opens modally for the "DBSalesReturnList" section; if it returns
                // no item types, the method returns and nothing is printed.
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew ObjfrmInvoiceMultiTypeNew = new frmInvoiceMultiTypeNew();
                ObjfrmInvoiceMultiTypeNew.SectionName = "DBSalesReturnList";
                ObjfrmInvoiceMultiTypeNew.ShowDialog();
                itemType = ObjfrmInvoiceMultiTypeNew.item;
                ReportNameInvoice = ObjfrmInvoiceMultiTypeNew.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }

                // mylongarr is replaced by the dialog's itemid array, so its length is whatever
                // the dialog returns, not len.
                int len = itemType.Length;
                long[] mylongarr = new long[len];
                mylongarr = ObjfrmInvoiceMultiTypeNew.itemid;
                string strHeader = "Y";
                ABM_6.Reports.Master.rptViewer frmView = new ABM_6.Reports.Master.rptViewer();
                // strInvoiceSR differs from the first report name only when a second, different
                // name exists; one name, or two equal names, opens a single viewer with all ids.
                frmView.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string strInvoiceSR = ReportNameInvoice[0].ToString() + ".rpt";

                if (ReportNameInvoice.Length > 1)
                {
                    strInvoiceSR = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // With two different names the ids are split: names A and B with ids 5, 7 and 9
                // give A.rpt with id 5 and B.rpt with ids 7 and 9.
                if (strInvoiceSR == frmView.ReportName)
                {
                    frmView.ReportPath = Program.oGlobal.RptPath;
                    // When print preview is unchecked, the viewer is told to print directly.
                    if (chkPrintPreview.Checked != true)
                    {
                        frmView.DirectPrint = "T";
                    }
                    // The single-viewer path reads MaxCounter1 from the "DBSalesReturnList"
                    // section and the two-viewer path reads it from "SalesInvoiceList", both with
                    // default "20", and the value is passed as the DMFactor parameter.
                    string strDecimalRound = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
                    List<AmisysItem> ObjLstWeldanoItem = new List<AmisysItem>();
                    // Every viewer gets the same three parameters: HeaderVisible "Y", the company
                    // name as FooterName, and the DMFactor value.
                    ObjLstWeldanoItem.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    ObjLstWeldanoItem.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ObjLstWeldanoItem.Add(new AmisysItem("DMFactor", 0, strDecimalRound, 0));
                    frmView.ParameterList = ObjLstWeldanoItem;
                    frmView.intid = lngArr;
                    frmView.Rptid = mylongarr;
                    // Show is non-modal, so the method returns while the report is still open.
                    frmView.Show();
                }
                else
                {
                    frmView.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                    {
                        frmView.DirectPrint = "T";
                    }
                    string strDecimalRound = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ObjLstWeldanoItem = new List<AmisysItem>();
                    ObjLstWeldanoItem.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    ObjLstWeldanoItem.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ObjLstWeldanoItem.Add(new AmisysItem("DMFactor", 0, strDecimalRound, 0));
                    frmView.ParameterList = ObjLstWeldanoItem;
                    frmView.intid = lngArr;
                    long[] mylongarr1 = new long[1];
                    // The first viewer gets only the first id from the dialog.
                    mylongarr1[0] = mylongarr[0];
                    frmView.Rptid = mylongarr1;
                    frmView.Show();

                    ABM_6.Reports.Master.rptViewer frmView12 = new ABM_6.Reports.Master.rptViewer();
                    frmView12.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    frmView12.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                    {
                        frmView12.DirectPrint = "T";
                    }
                    string strDecimalRound1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ObjLstWeldanoItem1 = new List<AmisysItem>();
                    ObjLstWeldanoItem1.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    ObjLstWeldanoItem1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ObjLstWeldanoItem1.Add(new AmisysItem("DMFactor", 0, strDecimalRound1, 0));
                    frmView12.ParameterList = ObjLstWeldanoItem1;
                    frmView12.intid = lngArr;
                    // Ids 1 to len-1 are copied, so the dialog's itemid array must hold at least
                    // as many entries as its item array.
                    long[] mylongarr2 = new long[len - 1];
                    for (int i = 0; i < len - 1; i++)
                    {
                        mylongarr2[i] = mylongarr[i + 1];
                    }
                    frmView12.Rptid = mylongarr2;
                    frmView12.Show();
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
        /// This Function is to Charges Percentage
        /// </summary>
        /// <param name="strPerc"></param>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                // The input must hold five comma-separated fields: free flag, base rate, rate,
                // pieces and a last field. Each step takes the text before the first comma and
                // keeps the rest, so commas inside the last field stay in it. With fewer fields
                // IndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
                string strtemp = "";

                strtemp = strPerc;
                string strItemFreeFlag = strtemp.Substring(0, strtemp.IndexOf(','));
                strtemp = strtemp.Substring(strtemp.IndexOf(',') + 1, strtemp.Length - strItemFreeFlag.Length - 1);
                string strBaseRate = strtemp.Substring(0, strtemp.IndexOf(','));
                strtemp = strtemp.Substring(strtemp.IndexOf(',') + 1, strtemp.Length - strBaseRate.Length - 1);
                double dblBaseRate = Convert.ToDouble(strBaseRate);
                string strCRate = strtemp.Substring(0, strtemp.IndexOf(','));
                strtemp = strtemp.Substring(strtemp.IndexOf(',') + 1, strtemp.Length - strCRate.Length - 1);
                string strpcs = strtemp.Substring(0, strtemp.IndexOf(','));
                strtemp = strtemp.Substring(strtemp.IndexOf(',') + 1, strtemp.Length - strpcs.Length - 1);
                string striskgwise = strtemp;

                // For "N,120.50,118,4,#" column 31 gets "N", column 5 gets "120.5" after the
                // double round trip, and column 2 gets "4".
                dataGridView1[31, intRow].Value = strItemFreeFlag;
                dataGridView1[5, intRow].Value = dblBaseRate.ToString();
                dataGridView1[34, intRow].Value = strCRate;
                dataGridView1[2, intRow].Value = strpcs;
                // A last field of "#" leaves column 34 as the rate alone, for example "118"; any
                // other value is appended, so "KG" gives "118KG".
                if (striskgwise == "#")
                {
                    dataGridView1[34, intRow].Value = strCRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strCRate + striskgwise;
                }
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
