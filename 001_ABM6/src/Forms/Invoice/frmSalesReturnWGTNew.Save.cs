/*
 * Loads sales-return data into the form and saves it back. Fill_ControlsWithData copies a stored
 * invoice into the header controls and grid, Fill_TransactionINvoice adds grid rows for the items
 * of the given challans, and Clear_Controls resets the form to its defaults. btnSave_Click checks
 * dates, number and items, calls Set_DataObject and saves ObjInvoice as a new or edited record
 * depending on SaveFlag. After a positive result it rebuilds the grids, and it may then print
 * through Direct_Print_AfterSave. ReversSetChargesPerc splits a comma-separated charge string into
 * cells of one grid row, and the form fields ObjInvoice, SaveFlag, blnGridChanged and LogMessage
 * are shared across these methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan;
using ABM6_Item;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using LorraTor;
using IxveRix.Defination;
using ABM6_reference;
using Excel = Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using System.Web.UI;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnWGTNew : System.Windows.Forms.Form
    {
        #region Data Base Related Codes
        /// <summary>
        /// Appends one grid row for each item detail of each challan, in list order; an empty list,
        /// or challans without items, add nothing and never call AddColumns. Every row makes two
        /// reads, ReadItem for the item and ReadGrpItem for its group, so the group id and name
        /// come from the item master, not from the challan. If a conversion or read throws, the
        /// rows already written stay and the remaining items are skipped after the error message.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int itemid, groupid, rowNo = 0;
                ItemGroup Grp = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                for (int loopchal = ObjlstChallanTran.Count, i = 0; i < loopchal; i++)
                {
                    for (int loopItm = ObjlstChallanTran[i].ItemDetail.Count, j = 0; j < loopItm; j++)
                    {
                        // AddColumns runs once, before the first insert, so the columns addressed
                        // by index below exist when the first cell is written.
                        if (rowNo == 0) AddColumns();
                        // Row indexes start from 1, after the first row; rowNo runs on across
                        // delivery notes, so items of a later note follow the rows from an
                        // earlier note.
                        rowNo++;
                        // Inserts one row at position rowNo; since rowNo grows by one per item,
                        // the first item goes to index 1 and each later item directly after the
                        // previous one, with column 0 holding that same running number.
                        dataGridView1.Rows.Insert(rowNo, 1);
                        dataGridView1[0, rowNo].Value = rowNo;
                        // The id goes through ToString and Convert.ToInt32, so an id whose text is
                        // not a whole number throws FormatException and ends the fill in the catch
                        // below.
                        itemid = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem(itemid);
                        groupid = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        Grp = Program.ObjItemDL.ReadGrpItem(groupid);
                        // Columns 1 and 10 get the fixed values "1" and "I" on every row added
                        // here, whatever the challan holds.
                        dataGridView1[1, rowNo].Value = "1";
                        dataGridView1[2, rowNo].Value = groupid;
                        dataGridView1[3, rowNo].Value = Grp.Name__IM_ItemName;
                        dataGridView1[4, rowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, rowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, rowNo].Value = "I";
                        dataGridView1[6, rowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, rowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        dataGridView1[32, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        // The "Mtrs." label is written first and then replaced by the metres
                        // quantity, which may be fractional such as "2.5".
                        dataGridView1[29, rowNo].Value = "Mtrs.";
                        dataGridView1[29, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        // Rate and subtotal are stored as strings, unlike the quantity cells
                        // above, which hold doubles.
                        dataGridView1[34, rowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, rowNo].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }

                }
            }
            catch (Exception Ex)
            {
                // The message names the form and the failing method, for example "Err ~ <form
                // name> ~  Fill_TransactionINvoice()  :   ..."; it is shown, written to the
                // exception log, and the method then returns normally.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the invoice with the given id through Read_Invoice_ForVat with type "I" into
        /// ObjInvoice, the same field btnSave_Click later saves, and copies its fields into the
        /// header controls before loading grid rows and totals. An exception part way, such as
        /// ToString on a null field or text that int.Parse rejects, leaves the controls partly
        /// filled.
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
                // Only the exact stored value "Cash" selects "Cash Sale"; any other value, an
                // empty one included, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash") { cmbCashCredit.Text = "Cash Sale"; }
                else { cmbCashCredit.Text = "Credit Sale"; }
                // strChallanId keeps the stored challan id list for use outside this method; no
                // control shows it here.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                cmbformreq.Text = ObjInvoice.From__IM_From.ToString();
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                
                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();

                // Scans the sales-account entries for the one whose Value equals the stored sales
                // account id; with no match the combo text is left as it was, and with several
                // matches the last one wins because the loop does not stop early.
                for (int loopSales = 0; loopSales < cmbSales.Items.Count; loopSales++)
                {
                    AmisysItem ObjAmisysItem = new AmisysItem();
                    ObjAmisysItem = (AmisysItem)cmbSales.Items[loopSales];

                    if (ObjAmisysItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = ObjAmisysItem.Text;
                    }
                }

                cmbTax1.Text = ObjInvoice.Tax1AccName.ToString();
                cmbTax2.Text = ObjInvoice.Tax2AccName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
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

                // Rows are loaded and charges and totals set before txtTotal is written, so the
                // stored bill amount replaces any total those two calls put into that field.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // blnGridChanged turns true only after the whole load succeeds; Clear_Controls and
                // a finished save set it back to false.
                blnGridChanged = true;
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a new entry. AmiTheme.ClearFormControls runs first and the explicit
        /// assignments after it set the defaults, so those defaults win over whatever the general
        /// clear leaves; the grid is also marked unchanged.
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

                // Each list is cleared before its options are added, so repeated calls do not
                // duplicate entries; selecting the first option gives "Credit Sale", "Y" and
                // "PCS".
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

                
                // Defaults for a new return are one bale, transport remarks "Readymade Goods" and
                // suffix "SR"; the suffix, with prefix and number, feeds the duplicate check on
                // save.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                txtTranRemarks.Text = "Readymade Goods";
                txtSuffix.Text = "SR";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Save Button
        /// <summary>
        /// Checks the form, saves ObjInvoice as a new or edited sales return depending on SaveFlag,
        /// rebuilds the grids after a positive result and then offers printing. The early returns
        /// leave the entered values in the controls so the user can correct them. The value
        /// returned by Save_SalesReturn serves both as the outcome code and, later, as the id
        /// handed to printing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // A "TaxFree" tax type can be saved only when a sales account is chosen in
                // cmbSales; other tax types skip this check.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (cmbSales.Text == "")
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                long howMany = 0;
                // ErrMsg starts as "T" and becomes "F" only in the two not-saved branches below;
                // it later decides whether printing is offered.
                string ErrMsg = "T";

                String str = "";
                // The invoice, order and LR dates are checked in turn; the first failure shows the
                // text Validate_Date_License returns through str, focuses that picker and stops
                // the save, and str is emptied before each next check.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref str))
                {
                    MessageBox.Show(str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                str = "";

                if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref str))
                {
                    MessageBox.Show(str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }
                str = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref str))
                {
                    MessageBox.Show(str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty or non-numeric number, which lands in the final
                // catch instead of saving; the parsed value is kept to build the suggested next
                // number if the save reports a clash.
                int OrignlInvNo = int.Parse(txtInvNo.Text.ToString());
                // The duplicate check takes prefix, suffix and number with GvId; a duplicate stops
                // here, before Set_DataObject is called.
                bool isDup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (isDup)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // Set_DataObject is called before the test reads ObjInvoice.InvoiceItemDetail; an
                // empty item list stops the save and focuses the group selector.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                #region Save

                // A SaveFlag other than "New" or "Edit" saves nothing; howMany stays 0, so the
                // grids are not rebuilt.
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
                    howMany = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);

                    // A result of exactly 9 is handled as a number clash. For example, with number
                    // 41 taken, Yes puts 42 in txtInvNo and runs the whole handler again, every
                    // validation and the duplicate check for 42 included; both answers return, so
                    // the code below never sees the 9.
                    if (howMany == 9)
                    {
                        string strMsg = "Bill No " + OrignlInvNo + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + OrignlInvNo + " to " + (OrignlInvNo + 1) + " ???";
                        DialogResult result1 = MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (result1)
                        {
                            case DialogResult.No:

                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (OrignlInvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;

                        }
                    }


                    // Any other positive result counts as saved and clears the form; zero or a
                    // negative result marks the save as failed.
                    if (howMany > 0)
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
                        ErrMsg = "F";
                    }
                } // end insert

                #endregion

                #region Update
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    // ItemId keeps the id of the invoice being edited, and WhereCondition limits
                    // the update to that row, for example "IM_Id=57".
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    howMany = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    
                    // On edit a clash only reports the number and stops; unlike insert, no move to
                    // the next number is offered.
                    if (howMany == 9)
                    {
                        string strMsg = "Bill No " + OrignlInvNo + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }

                    // An update counts as done only when the result is greater than 1, so a result
                    // of 1 takes the not-updated branch. On success the form is cleared and Close
                    // is called, yet the code after this block still runs.
                    if (howMany > 1)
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
                        ErrMsg = "F";
                    }
                }

                // Get_InvNo and the blnGridChanged reset run after either branch, whatever its
                // outcome.
                Get_InvNo();
                blnGridChanged = false;
                #endregion


                #region  Clear Data Grid View
                // Columns are removed along with rows, so Set_DataGridView and AddColumns rebuild
                // both grids from scratch; after a failed save the rows stay for correction.
                if (howMany > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    Set_DataGridView();
                    AddColumns();
                }
                alstCustomer.Focus();
                #endregion

                // The save result is passed on as the id of the record to print.
                long PrintId = howMany;
                // PrintFlag holds the report kind from the company settings file, "InvoiceD" when
                // the key is missing, and is shown in the print question.
                string PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // When the save did not fail, ErrMsg takes the PrintFlag key read again with a
                // default of "F", so both the save outcome and the setting decide whether the
                // print prompt is shown.
                if (ErrMsg != "F") ErrMsg = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                if (ErrMsg != "F")
                {
                    // No skips printing and closes the form when DirectFlag is "T"; this path
                    // returns before the end log line.
                    DialogResult msg = MessageBox.Show("Do You want to Print " + PrintFlag, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msg == DialogResult.No)
                    {
                        if (DirectFlag == "T") { Close(); }
                        alstCustomer.Focus();
                        return;
                    }
                    else
                    {
                        Direct_Print_AfterSave(PrintId, PrintFlag);
                    }
                }
                else { alstCustomer.Focus(); }

                // After printing, or when no print prompt was shown, a DirectFlag of "T" closes
                // the form.
                if (DirectFlag == "T") { Close(); }
                if (ErrMsg == "F")
                {
                    alstCustomer.Focus();
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Direct_Print_AfterSave
        /// <summary>
        /// Fills the report table and prints or previews one record: Delete_rpt_invoice(0) clears
        /// rpt_invoice, the invoice with the given id is copied into it marked "Duplicate", and
        /// PrintFlag picks the report file. chkPrintPreview decides between direct printing and the
        /// preview window, and the machine id is the only report argument set.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int h = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string a = "";
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');
                Reports.Master.rptViewerCustomer rptViewerCustomer1 = new Reports.Master.rptViewerCustomer();
                // Only "Challan", "Transport", "Invoice" and "InvoiceD" pick a report; any other
                // value leaves ReportName unset and the file name empty.
                if (PrintFlag == "Challan")
                {
                    rptViewerCustomer1.ReportName = "ChallanNew.rpt";
                    a = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    rptViewerCustomer1.ReportName = "Transport.rpt";
                    a = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    rptViewerCustomer1.ReportName = "Invoice.rpt";
                    a = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    rptViewerCustomer1.ReportName = "InvoiceD.rpt";
                    a = "InvoiceD.rpt";
                }


                rptViewerCustomer1.ReportPath = Program.oGlobal.RptPath;
                rptViewerCustomer1.ParameterFieldCount = 3;
                // ExportFlag comes from the SalesInvoiceList section, "F" when the key is missing.
                rptViewerCustomer1.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                // Of the ten slots only the first is filled, with the machine id, while the count
                // passed on is 3.
                string[] a1 = new string[10];
                a1[0] = Program.oGlobal.MacId.ToString();

                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();

                // With preview unchecked, the static MyDirect_PrintToPrinter sends the report
                // straight to the printer; with it checked, the viewer form opens with the machine
                // id as its first item.
                if (chkPrintPreview.Checked == false)
                {

                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(a, Program.oGlobal.RptPath, 3, a1);
                }
                else
                {
                    rptViewerCustomer1.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewerCustomer1.Show();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }

    #region Set Charges
    public partial class frmSalesReturnWGTNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Splits strPerc, five comma-separated fields, into cells of row intRow. Trace for
        /// "12,5,3,100,+": xChargeId "12", then "5" parsed to 5 as xRatePers, xlyrId "3", xRate
        /// "100" and xPlusMinus "+"; the cells become 31 = "12", 5 = "5", 2 = "100" and 34 = "3+".
        /// With "#" as the last field, cell 34 stays "3".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                String s;

                s = strPerc;

                // Each step cuts the leading field off s, and s.Length - field.Length - 1 is
                // exactly the length after that comma. With fewer than four commas IndexOf returns
                // -1 and Substring throws; since all cells are set after parsing, the grid is left
                // untouched.
                string xChargeId = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - xChargeId.Length - 1);

                string xUnitId = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - xUnitId.Length - 1);

                Double xRatePers = Convert.ToDouble(xUnitId);

                string xlyrId = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - xlyrId.Length - 1);

                string xRate = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - xRate.Length - 1);

                // Everything after the fourth comma, further commas included, becomes xPlusMinus.
                string xPlusMinus = s;
                dataGridView1[31, intRow].Value = xChargeId;
                dataGridView1[5, intRow].Value = xRatePers.ToString();
                // Cell 34 is written here and again in the branch below, which decides its final
                // value.
                dataGridView1[34, intRow].Value = xlyrId;
                dataGridView1[2, intRow].Value = xRate;

                if (xPlusMinus == "#")
                {
                    dataGridView1[34, intRow].Value = xlyrId;
                }
                else
                {
                    dataGridView1[34, intRow].Value = xlyrId + xPlusMinus;
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
    #endregion
}
