/*
 * Loads and saves sales-return records on this form. Fill_TransactionINvoice copies item lines
 * from a list of challans into dataGridView1, and Fill_ControlsWithData reads one invoice of type
 * "I" into the ObjInvoice field and then into the header controls, grid and totals. btnSave_Click
 * validates the dates, the number and the item count, builds ObjInvoice through Set_DataObject,
 * and passes it with ObjreferenceMLst to Save_SalesReturn as a new or edited record according to
 * SaveFlag. After the save it rebuilds the grids, fetches the next number and may print through
 * Direct_Print_AfterSave, which opens one or two report viewers. Each of the six methods catches
 * any exception, shows it in a message box and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;

using Weldano;
using LorraTor;
using ABM6_Challan;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZALDANONew : Form
    {
        /// <summary>
        /// Adds one grid row per item detail of each challan, in list order, placing overall item r
        /// (counted from 1) at grid index r so that index 0 stays ahead of the added rows. For
        /// example, challans with 2 and 3 items fill indexes 1–2 and then 3–5, and column 0 holds
        /// the same number. An empty list, or challans with no items, add nothing and never call
        /// AddColumns. Each row costs two lookups through Program.ObjItemDL: one for the item and
        /// one for its group.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int intItemid; int intgroup;

                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                ABM6_Item.ItemGroup ObjItemGrp = new ABM6_Item.ItemGroup();
                // The row index continues across challans, so rows from a later challan are
                // appended after the rows already added.
                int intRowOffset = 0;
                // i holds the challan count, taken once before the loop; k walks the challans.
                for (int i = ObjlstChallanTran.Count, k = 0; k < i; k++)
                {
                    for (int j = 0; j < ObjlstChallanTran[k].ItemDetail.Count; j++)
                    {
                        // Columns are added once, before the first row insert that depends on them.
                        if (intRowOffset + j == 0) this.AddColumns();
                        // DataGridView.Rows.Insert throws when the index is greater than the
                        // current row count, so every insert relies on the grid already holding
                        // the rows before that index.
                        dataGridView1.Rows.Insert(intRowOffset + j + 1, 1);
                        dataGridView1[0, intRowOffset + j + 1].Value = (intRowOffset + j + 1);

                        // The item id goes through its string form to an int. A non-numeric or
                        // out-of-range value throws here, and the rows already added stay in the
                        // grid.
                        intItemid = Convert.ToInt32(ObjlstChallanTran[k].ItemDetail[j].ItemId__IT_ItemId.ToString());

                        ObjItem = Program.ObjItemDL.ReadItem(intItemid);
                        // The group number read from the item record fills column 2, and the
                        // group's name from ReadGrpItem fills column 3.
                        intgroup = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGrp = Program.ObjItemDL.ReadGrpItem(Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString()));

                        // Rows filled from challans always get "1" in column 1 and "I" in column
                        // 10.
                        dataGridView1[1, intRowOffset + j + 1].Value = "1";
                        dataGridView1[2, intRowOffset + j + 1].Value = intgroup;
                        dataGridView1[3, intRowOffset + j + 1].Value = ObjItemGrp.Name__IM_ItemName;

                        dataGridView1[4, intRowOffset + j + 1].Value = ObjlstChallanTran[k].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, intRowOffset + j + 1].Value = ObjlstChallanTran[k].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, intRowOffset + j + 1].Value = "I";

                        dataGridView1[6, intRowOffset + j + 1].Value = ObjlstChallanTran[k].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, intRowOffset + j + 1].Value = ObjlstChallanTran[k].ItemDetail[j].Desc2__IT_Desc2;


                        // Stock quantity (column 32), invoice quantity (33), pieces (28) and
                        // metres (29) are stored as doubles. Rate (34) and subtotal (35) are
                        // stored as strings.
                        dataGridView1[32, intRowOffset + j + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, intRowOffset + j + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[j].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, intRowOffset + j + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        // The "Mtrs." label is written first and then replaced by the metres
                        // quantity, which may be fractional such as "2.5".
                        dataGridView1[29, intRowOffset + j + 1].Value = "Mtrs.";
                        dataGridView1[29, intRowOffset + j + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[j].Mtrs__IT_Mtrs.ToString());

                        dataGridView1[34, intRowOffset + j + 1].Value = ObjlstChallanTran[k].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, intRowOffset + j + 1].Value = ObjlstChallanTran[k].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                    // Moves the offset past this challan's items so that the next challan's first
                    // item lands just after them.
                    intRowOffset += ObjlstChallanTran[k].ItemDetail.Count;
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user and then written to the exception log. The
                // same handling is repeated in every method below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the invoice with this Id and type "I" into the ObjInvoice field and copies its
        /// header values into the controls. Fillgv and FillSetChargesAndTotal then fill the grid
        /// and charges, and only after them is txtTotal set from the stored bill amount, so the
        /// stored amount is what the box ends with. blnGridChanged is set to true at the end.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // Only the exact value "Cash" selects "Cash Sale"; any other value, including an
                // empty string, selects "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                // The challan ids are kept in the strChallanId field rather than shown in a
                // control.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                cmbformreq.Text = ObjInvoice.From__IM_From.ToString();
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Transport and delivery each set both the list control's text and the matching
                // text box to the same stored value.
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();

                // Picks the sales account by comparing each AmisysItem's Value with the stored
                // sales account id. If several items match, the last one wins; if none match,
                // cmbSales keeps its current text. The cast throws if any item in the list is not
                // an AmisysItem.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {

                    AmisysItem Airitem = new AmisysItem();
                    Airitem = (AmisysItem)cmbSales.Items[i];
                    if (Airitem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = Airitem.Text;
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
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtOthersRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                // Fillgv receives both the id and the invoice just read, so it must run after
                // Read_Invoice_ForVat.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new entry. It clears blnGridChanged and the generic controls, then
        /// rebuilds the three fixed combo boxes and applies defaults. Because the defaults are set
        /// after AmiTheme.ClearFormControls, they survive it: "Credit Sale", "Y", "PCS", one bale,
        /// "Readymade Goods" as the transport remarks and "SR" as the suffix.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";

                txtTransport.Text = "";
                txtNoOfBales.Text = "";

                txtNoOfBales.Text = "";
                // Each combo box is emptied before its items are added, so repeated calls never
                // duplicate the entries. Its first item is then selected.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbformreq.Items.Clear();
                cmbformreq.Items.Add("Y");
                cmbformreq.Items.Add("N");
                cmbformreq.Text = cmbformreq.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                // txtNoOfBales was blanked above; this last assignment leaves it at "1".
                txtNoOfBales.Text = "1";


                txtCity.Text = "";

                txtTranRemarks.Text = "Readymade Goods";
                // The suffix takes part in the duplicate-number check in btnSave_Click together
                // with txtPrefix and txtInvNo.
                txtSuffix.Text = "SR";


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the checks in order: sales account for tax-free returns, three license dates,
        /// invoice number uniqueness, at least one item and a selected customer. Any failure shows
        /// a message, focuses the control concerned and returns before anything is saved. It then
        /// saves as new or edited, rebuilds the grids on success and may offer printing. lngRetVal
        /// doubles as the saved record id passed to the print step.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long lngRetVal = 0;

            string strSaveFlag = "T";

            string strerr = "";
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // With tax type "TaxFree", saving needs a sales (goods return) account selected in
                // cmbSales.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (cmbSales.Text == "")
                    {
                        
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }


                lngRetVal = 0;
                strSaveFlag = "T";

                strerr = "";
                // strerr is reset before each date check, so the message shown comes only from the
                // check that failed.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strerr))
                {
                    MessageBox.Show(strerr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strerr = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strerr))
                {
                    MessageBox.Show(strerr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strerr = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strerr))
                {
                    MessageBox.Show(strerr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }


                // int.Parse throws on an empty or non-numeric invoice number. The catch below
                // reports it, and nothing is saved.
                int intBillNo = int.Parse(txtInvNo.Text.ToString());

                // The prefix, suffix and number are checked together, with GvId passed along.
                bool blnRetVal = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (blnRetVal == true)
                {
                    MessageBox.Show("Record No is " + " Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The item count check below reads ObjInvoice.InvoiceItemDetail, so Set_DataObject
                // has to run first to build ObjInvoice from the form.
                this.Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;

                }
                // Only "New" and "Edit" lead to a save. Any other SaveFlag skips both branches and
                // leaves lngRetVal at 0, so the grids are not rebuilt.
                if (SaveFlag == "New")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    // A new record has an empty WhereCondition; an edit targets "IM_Id=<id>".
                    ObjInvoice.WhereCondition = "";
                    lngRetVal = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);

                    // A return value of 9 means the bill number already exists. Yes writes number
                    // + 1 (for example 57 becomes 58) and calls the handler again, which repeats
                    // every check and the save. No returns so the user can edit the number.
                    if (lngRetVal == 9)
                    {
                        strerr = "Bill No " + intBillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strerr = strerr + " Do you want to incerement bill no from " + intBillNo.ToString() + " to " + (intBillNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(strerr, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            
                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case System.Windows.Forms.DialogResult.Yes:
                                txtInvNo.Text = (intBillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }


                    // Any other positive value counts as saved. A value of 0 or below marks
                    // strSaveFlag "F", which later suppresses the print prompt.
                    if (lngRetVal > 0)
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
                        strSaveFlag = "F";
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


                    // Stores the invoice id in the ItemId field before saving the edit.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngRetVal = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // In edit mode a duplicate number is only reported; no increment is offered.
                    if (lngRetVal == 9)
                    {
                        strerr = "Bill No " + intBillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strerr);
                        txtInvNo.Focus();
                        return;
                    }

                    // An edit is reported as updated only when the returned value is above 1; any
                    // other value takes the "not updated" branch.
                    if (lngRetVal > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not leave this method, so Get_InvNo and the print steps below
                        // still run after the form is closed.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strSaveFlag = "F";
                    }
                }

                // Fetches the next invoice number after either outcome of the save.
                Get_InvNo();

                blnGridChanged = false;
                // After a positive result, both grids lose their rows and columns, and
                // Set_DataGridView and AddColumns rebuild the empty layout.
                if (lngRetVal > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    Set_DataGridView();
                    AddColumns();
                }
                alstCustomer.Focus();
                long xId = lngRetVal;
                // PrintFlag and the check below read the same INI key with different defaults. If
                // the key is missing, PrintFlag becomes "InvoiceD" but the check gets "F", so no
                // print prompt is shown. If the key holds "X", both get "X", and the prompt reads
                // "Do You want to Print X".
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // A failed save keeps its earlier "F"; otherwise the INI value decides whether
                // printing is offered.
                strSaveFlag = strSaveFlag == "F" ? "F" : INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                if (strSaveFlag != "F")
                {

                   
                  // Answering No closes the form when DirectFlag is "T" and returns, so the end
                  // log line is not written.
                  System.Windows.Forms.DialogResult dr = MessageBox.Show("Do You want to Print " + PrintFlag, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == System.Windows.Forms.DialogResult.No)
                    {

                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                       alstCustomer.Focus();
                        return;
                    }
                    // xId is the value returned by Save_SalesReturn, which the report viewers
                    // receive as the record id.
                    Direct_Print_AfterSave(xId, PrintFlag);
                    

                }
                else
                {
                    alstCustomer.Focus();
                }
                // When DirectFlag is "T", the form also closes after printing or after a failed
                // save.
                if (DirectFlag == "T")
                {
                    Close();
                }
                
                if (strSaveFlag == "F")
                {
                    alstCustomer.Focus();
                }
                
                // The end entry is logged only when no earlier return was taken.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the selection dialog for section "DBSalesReturnList" and keeps its chosen items
        /// and report names; an empty choice prints nothing. If only one report name is given, or
        /// the second equals the first, a single viewer gets every selected item id. Otherwise the
        /// first report gets only the first id and the second report gets the rest. For example,
        /// names {"A","B"} and ids {11,12,13} open A.rpt with {11} and B.rpt with {12,13}. Each
        /// viewer receives {Id} as intid, HeaderVisible "Y", the company name as footer and a
        /// DMFactor from the INI (default "20").
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                long[] aryID = new long[1];

                aryID[0] = Id;
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Objfrminvsmulti = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                Objfrminvsmulti.SectionName = "DBSalesReturnList";

                Objfrminvsmulti.ShowDialog();
                this.itemType = Objfrminvsmulti.item;
                this.ReportNameInvoice = Objfrminvsmulti.ReportNameInvoice;

                // Nothing is selected, so no viewer is opened.
                if (this.itemType.Length == 0)
                {
                    return;
                }
                int intLen = this.itemType.Length;
                long[] aryItemRptId = new long[intLen];
                // The array sized from itemType is replaced by the dialog's itemid array. The
                // slices below use itemType's length, so they expect itemid to hold at least that
                // many entries.
                aryItemRptId = Objfrminvsmulti.itemid;

                string HeaderVisible = "Y";
                ABM_6.Reports.Master.rptViewer ObjRpt = new ABM_6.Reports.Master.rptViewer();
                ObjRpt.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                string ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                // ReportName takes the second name when one exists; comparing it with the first
                // decides between one viewer and two.
                if (this.ReportNameInvoice.Length > 1)
                {
                    ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (ReportName == ObjRpt.ReportName)
                {

                    ObjRpt.ReportPath = Program.oGlobal.RptPath;
                    // With print preview unchecked, the viewer is told to print directly ("T");
                    // otherwise it shows the report.
                    if (chkPrintPreview.Checked == false)
                    {
                        ObjRpt.DirectPrint = "T";
                    }

                    // The single-viewer branch reads DMFactor from section "DBSalesReturnList",
                    // while both viewers of the two-report branch read it from "SalesInvoiceList".
                    string DM = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");

                    List<AmisysItem> lst = new List<AmisysItem>();
                    lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lst.Add(new AmisysItem("DMFactor", 0, DM, 0));
                    ObjRpt.ParameterList = lst;
                    ObjRpt.intid = aryID;
                    ObjRpt.Rptid = aryItemRptId;
                    ObjRpt.Show();

                }
                else
                {
                    ObjRpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ObjRpt.DirectPrint = "T";
                    }
                    string DM = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> lst = new List<AmisysItem>();
                    lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lst.Add(new AmisysItem("DMFactor", 0, DM, 0));
                    ObjRpt.ParameterList = lst;
                    ObjRpt.intid = aryID;
                    // The first viewer of the pair receives only the first selected item id.
                    long[] aryItemRptId1 = new long[1];
                    aryItemRptId1[0] = aryItemRptId[0];
                    ObjRpt.Rptid = aryItemRptId1;
                    ObjRpt.Show();

                    ObjRpt = new ABM_6.Reports.Master.rptViewer();
                    ObjRpt.ReportName = this.ReportNameInvoice[1].ToString() + ".rpt";
                    ObjRpt.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ObjRpt.DirectPrint = "T";
                    }
                    DM = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                    lst = new List<AmisysItem>();
                    lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lst.Add(new AmisysItem("DMFactor", 0, DM, 0));
                    ObjRpt.ParameterList = lst;
                    ObjRpt.intid = aryID;
                    // Holds the remaining intLen - 1 ids, copied from index 1 onward. With a
                    // single selected item it is empty.
                    long[] aryItemRptId2 = new long[intLen - 1];
                    for (int z = 0; z < intLen - 1; z++)
                    {
                        aryItemRptId2[z] = aryItemRptId[z + 1];

                    }
                    ObjRpt.Rptid = aryItemRptId2;
                    ObjRpt.Show();

                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc into five comma-separated fields and writes them into row intRow. Field 1
        /// goes to column 31, field 2 parsed as a double to column 5, field 4 to column 2, and
        /// field 3 to column 34, followed by field 5 unless that is "#". For example,
        /// "X,12.5,5,C,%" gives "X", "12.5", "C" and "5%", while "X,12.5,5,C,#" leaves "5" in
        /// column 34. Any commas after the fourth stay inside the last field.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string checkPerc = "";
                checkPerc = strPerc;
                // Each step cuts the text before the next comma and keeps the remainder. With
                // fewer than five fields, IndexOf returns -1 and Substring throws, which the catch
                // reports.
                string chk = checkPerc.Substring(0, checkPerc.IndexOf(','));
                checkPerc = checkPerc.Substring(checkPerc.IndexOf(',') + 1, checkPerc.Length - chk.Length - 1);
                string strMain = checkPerc.Substring(0, checkPerc.IndexOf(','));
                checkPerc = checkPerc.Substring(checkPerc.IndexOf(',') + 1, checkPerc.Length - strMain.Length - 1);
                double db = Convert.ToDouble(strMain);
                string strPer = checkPerc.Substring(0, checkPerc.IndexOf(','));
                checkPerc = checkPerc.Substring(checkPerc.IndexOf(',') + 1, checkPerc.Length - strPer.Length - 1);
                string Taxclass = checkPerc.Substring(0, checkPerc.IndexOf(','));
                checkPerc = checkPerc.Substring(checkPerc.IndexOf(',') + 1, checkPerc.Length - Taxclass.Length - 1);
                string MainSign = checkPerc;
                dataGridView1[31, intRow].Value = chk;
                dataGridView1[5, intRow].Value = db.ToString();
                // Column 34 is written here and then overwritten by the branch below with or
                // without the sign.
                dataGridView1[34, intRow].Value = strPer;
                dataGridView1[2, intRow].Value = Taxclass;
                // "#" means no sign is appended to the value in column 34.
                if (MainSign == "#")
                {
                    dataGridView1[34, intRow].Value = strPer;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPer + MainSign;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }


}
