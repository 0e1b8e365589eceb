/*
 * Loads, saves and prints sales invoices on this form, and keeps the item-entry controls and the
 * grid in step. Fill_ControlsWithData reads a stored invoice into the header controls and grid.
 * Fill_Controls_From_GridView copies one grid row back into the entry controls for editing, and
 * Clear_GridTextBoxes and Clear_Controls reset them. btnSave_Click checks the input, lets
 * Set_DataObject build ObjInvoice and saves it as new or as an edit. It then posts order
 * references through UpdateToServer, rebuilds the grid and offers printing through one of the two
 * report methods. ObjInvoice, SaveFlag, GvId, OrderId, IntRow and blnGridChanged are form state
 * shared by these methods.
 */
#region NameSpaces...

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ABM6_Item;
using LorraTor;
using ABM6_Utilites;
using ABM6_Invoice;
using ABM6_Account;
using ABM_6.Reports.Master;
using Weldano;
using System.Reflection;

using ClassLibrary1;

using System.Linq;
using SyncModels;

#endregion.


namespace ABM_6.Forms.GInvoice
    {
    using Defination = ABM6_Invoice.Defination;
    public partial class frmGInvoiceBELLEVIOOnlineNew : Form
        {
        /// <summary>
        /// Resets the item-entry controls to a blank line ready for the next item, with both
        /// quantity boxes defaulting to 1 rather than empty.
        /// </summary>
        public void Clear_GridTextBoxes()
            {
            try
                {
                // IntRow is the grid row being edited; Fill_Controls_From_GridView sets it to a
                // row index, and -1 here marks that no row is loaded into the entry controls.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtBarCode.Text = "";
                txtGodown.Text = "";
                cmbMRP.Text = "";
                // Clearing only Text would leave the previous item's MRP list in the drop-down, so
                // the data source is detached as well.
                cmbMRP.DataSource = null;
                txtIPacking.Text = "";
                txtDiscper.Text = "";
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtCessPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                txtRateNetAmt.Text = "";
                txtIPacking.Text = "";
                txtGodown.Text = "";
                txtfreeqty.Text = "";
                txtBarCode.Text = "";
                txtCarton.Text = "";
                txtColor.Text = "";

                //set Qty to 1...
                txtCartoonQty.Text = "1";
                txtPcs.Text = "1";
                }
            catch (Exception ex)
                {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

        /// <summary>
        /// Loads the invoice with the given Id into the form for editing: header fields first, then
        /// the grid through Fillgv, then TCS, charges and GST totals, and finally the totals read
        /// from the grid. Any exception is shown and logged rather than thrown.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
            {
            try
                {
                // blnGridChanged is held false while the grid and totals are rebuilt and set back
                // to true at the end, and also in the catch block, so a failed load does not leave
                // it false.
                blnGridChanged = false;
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                // The id goes through ToString and int.Parse, so a value that does not fit an int
                // throws and ends the load in the catch block.
                alstcustomerNew.SelId = int.Parse(((BaseInvoice)ObjInvoice).CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ((BaseInvoice)ObjInvoice).CustName.ToString();
                dtpDate.Value = ((BaseInvoice)ObjInvoice).Date__IM_Date;

                // A stored challan link that is non-null, non-empty and not "0" marks the invoice
                // as made from challans by setting EditDirectFlag to "T"; for example "0" or ""
                // leaves the flag unchanged.
                if (((BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds != null && ((BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds.ToString() != "" && ((BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds.ToString() != "0")
                    { EditDirectFlag = "T"; }

                cmbtaxtype.SelectedValue = ((BaseInvoice)ObjInvoice).TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ((BaseInvoice)ObjInvoice).InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ((BaseInvoice)ObjInvoice).SalesAccId__IM_SalesAccId;

                // The rate list is matched by item Value rather than selected directly, and only
                // the display text is set. If no item matches, the text stays as it was; if
                // several match, the last one wins.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                    {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbratelist.Items[i];
                    if (obj.Value == ((BaseInvoice)ObjInvoice).RateListId__IM_RateListId)
                        {
                        cmbratelist.Text = obj.Text;
                        }
                    }

                // The stored value "Cash" maps to "Cash Sale", and any other value, including
                // null, maps to "Credit Sale".
                if (((BaseInvoice)ObjInvoice).CashCredit__IM_CashCredit == "Cash")
                    {
                    cmbCashCredit.Text = "Cash Sale";
                    }
                else
                    {
                    cmbCashCredit.Text = "Credit Sale";
                    }

                strChallanId = ((BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds;

                txtPrefix.Text = ((BaseInvoice)ObjInvoice).Prefix__IM_Prefix.ToString();
                // Setting txtInvNo fires txtInvNo_TextChanged, which recomputes txtInvoiceNo and
                // txtChallanNo. The next two lines must stay after it so that the stored invoice
                // and challan numbers overwrite those computed values.
                txtInvNo.Text = ((BaseInvoice)ObjInvoice).InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ((BaseInvoice)ObjInvoice).InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ((BaseInvoice)ObjInvoice).ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = ((BaseInvoice)ObjInvoice).ChallanDate__IM_ChallanDate;
                txtSuffix.Text = ((BaseInvoice)ObjInvoice).Suffix__IM_Suffix.ToString();

                // The order date and number are only loaded when an order number exists, so an
                // invoice without one keeps whatever these controls held before.
                if (!String.IsNullOrEmpty(((BaseInvoice)ObjInvoice).OrderNo__IM_OrderNo))
                    {
                    dtpOrderDate.Value = ((BaseInvoice)ObjInvoice).OrderDate__IM_OrderDate;
                    txtOrderNo.Text = ((BaseInvoice)ObjInvoice).OrderNo__IM_OrderNo.ToString();
                    }
                OrderId = ((BaseInvoice)ObjInvoice).OrderId__IM_OrderId;

                txtStrInvNo.Text = ((BaseInvoice)ObjInvoice).StrInvNo__IM_StrInvNo.ToString();
                txtRemarks.Text = ((BaseInvoice)ObjInvoice).Remarks1__IM_Remarks1;
                txtpymtdays.Text = ((BaseInvoice)ObjInvoice).PymtDays__IM_PymtDays.ToString();
                cmbRegisterd.Text = ((BaseInvoice)ObjInvoice).Remarks3__IM_Remarks3;

                alstTransport.SelId = int.Parse(((BaseInvoice)ObjInvoice).TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ((BaseInvoice)ObjInvoice).TransportName.ToString();

                Fillgv(Id, ObjInvoice);
                set_tcsper();
                // This order matters: the grid must be filled before TCS and charges are set, and
                // InvoiceGridCalculate_GST runs last so its totals include all of them.
                FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;

                // A received amount above zero shows the received fields, and further down it
                // locks the customer selector, so the customer of a partly paid invoice cannot be
                // changed.
                if (((BaseInvoice)ObjInvoice).ReceivedAmount > 0)
                    {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ((BaseInvoice)ObjInvoice).ReceivedAmount.ToString();
                    }

                //Set Total...
                int tcount = dataGridView1.Rows.Count;
                // Totals are read from the last grid row, which holds the pieces and net amount
                // after InvoiceGridCalculate_GST. An empty grid makes tcount - 1 equal -1 and the
                // indexer throws into the catch block.
                txtP.Text = dataGridView1[(int)EInvoice.Pcs, tcount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[(int)EInvoice.Grid_NetAmt, tcount - 1].Value.ToString();
                if (((BaseInvoice)ObjInvoice).ReceivedAmount > 0)
                    {
                    alstcustomerNew.Enabled = false;
                    }
                }
            catch (Exception ex)
                {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
                }
            }

        /// <summary>
        /// Resets the whole form for a new invoice. It replaces ObjInvoice with a fresh object,
        /// refills the tax type, item group and rate list combos, and restores the fixed choice
        /// lists with their defaults: Cash Sale, TCS "No" and Registered.
        /// </summary>
        public void Clear_Controls()
            {
            try
                {
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new Defination.Invoice();
                alstcustomerNew.Clear();

                txtChallanNo.Text = "";
                txtRemarks.Text = "";

                // The choice lists are cleared before items are added, so repeated calls do not
                // duplicate entries; the default is then picked by index.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                alstTransport.SelId = 0;
                alstTransport.SelText = "";
                
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();

                // The TCS percentage is reloaded from the global setting so that a value changed
                // on an earlier invoice does not carry over.
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");  
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                lblCustomerTurnover.Text = "0";

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // The suffix is read per financial year from the company INI key "Suffix" followed
                // by Program.MyYear, and defaults to empty when the key is missing.
                txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
                }
            catch (Exception ex)
                {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

        /// <summary>
        /// Posts the saved invoice id back to the web order service as a reference against its
        /// order. It does nothing unless the form's OrderId is above zero.
        /// </summary>
        public void UpdateToServer(long Result)
            {
            if (OrderId > 0)
                {
                string webbinaddr = Program.oGlobal.WebURL + "ABM6/PHP/v0/order_upd_reference.php";
                OrderInsert objorder = new OrderInsert();
                objorder.clientcode = Program.oGlobal.CmpCode;
                objorder.username = Program.oGlobal.RegId;
                objorder.orders_data = new List<OrderInsert.OrderDetails>();

                // Only item lines with their own order id above zero are sent. Each entry carries
                // the header's order id, the saved record id as refid and the line's Pcs as
                // refqty. For example, two order lines of 5 and 3 pieces on saved id 120 give two
                // entries, both with refid "120".
                for (int j = 0; j < ObjInvoice.InvoiceItemDetail.Count; j++)
                    {
                    if (ObjInvoice.InvoiceItemDetail[j].OrderId__IT_OrderId > 0)
                        {
                        OrderInsert.OrderDetails obj = new OrderInsert.OrderDetails();
                        obj.orderid = ((BaseInvoice)ObjInvoice).OrderId__IM_OrderId.ToString();
                        obj.refid = Result.ToString();
                        obj.reftype = "Invoice";
                        obj.itemid = ObjInvoice.InvoiceItemDetail[j].ItemId__IT_ItemId.ToString();
                        obj.refqty = ObjInvoice.InvoiceItemDetail[j].Pcs__IT_Pcs.ToString();
                        objorder.orders_data.Add(obj);
                        }
                    }
                // The payload is serialized to JSON and posted. If no line qualified, the list is
                // empty and the post is still made.
                System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                string res = js.Serialize(objorder);
                string ret = Program.ObjAccountDL.webPostMethod(res, webbinaddr);
                }
            }

        /// <summary>
        /// Validates and saves the invoice, then resets the form and may print. Validation stops
        /// early, focusing the control at fault, in this order: licence date, duplicate bill
        /// number, sales account confirmation, Set_DataObject, no items, zero bill amount
        /// confirmation, and received amount above bill amount.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
            {
            try
                {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long Result = 0;
                // DialogFlag becomes "F" when the save fails, which suppresses the print prompt
                // further down.
                string DialogFlag = "T";
                string DateValidMsg = "";
                if (!MyString.Validate_Date_License(dtpDate.Value, ref DateValidMsg))
                    {
                    MessageBox.Show(DateValidMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                    }

                List<Defination.Invoice> liInvoice = new List<Defination.Invoice>();

                int intinvno = int.Parse(txtInvNo.Text.ToString());
                // On a duplicate number the user may accept the next number. The handler then sets
                // it and calls itself, so every check runs again; for example bill 15 in use
                // becomes 16, and if 16 is also taken the question repeats for 17.
                bool status = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(
                    txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (status == true)
                    {
                    string str = "Bill No " + intinvno.ToString() + "   Already Exists " + Environment.NewLine
                        + " Do you want to incerement bill no from " + intinvno.ToString() + " to " + (intinvno + 1).ToString()
                        + " ???";
                    switch (MessageBox.Show(str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                        case DialogResult.No:
                            {
                            txtInvNo.Focus();
                            return;
                            }
                        case DialogResult.Yes:
                            {
                            // Changing txtInvNo also fires txtInvNo_TextChanged, so the invoice
                            // and challan numbers are updated before the recursive call.
                            txtInvNo.Text = (intinvno + 1).ToString();
                            btnSave_Click(sender, e);
                            return;
                            }
                        }
                    }

                long SalesAccId = Int64.Parse(cmbSales.SelectedValue.ToString());
                // Picking the rate difference or goods return account as the sales account needs
                // confirmation. Yes falls through the empty branch and continues, and No returns
                // to the account combo.
                if (SalesAccId == Program.oGlobal.RateDiffAcc || SalesAccId == Program.oGlobal.GoodsReturnAcc)
                    {
                    DialogResult dlgres = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres != DialogResult.No) { }
                    else
                        {
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   You are Not Selected SalesAccount. You Want To Save this Record : NO");
                        cmbSales.Focus();
                        return;
                        }
                    }
                // Set_DataObject fills ObjInvoice from the form, and saving stops when it returns
                // false. The item count and amount checks below depend on the object it builds.
                if (!Set_DataObject())
                    return;

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtBarCode.Focus();
                    return;
                    }
                if (((BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt == 0)
                    {
                    DialogResult dlgres = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres != DialogResult.No) { }
                    else
                        return;
                    }

                // A received amount larger than the bill is rejected outright; a zero bill only
                // needs confirmation.
                if (((BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt < ((BaseInvoice)ObjInvoice).ReceivedAmount)
                    {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                    }

                if (SaveFlag == "New")
                    {
                    if (alstcustomerNew.SelText == "")
                        {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                        }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // Save_BELLEVIO's return value is used three ways: 9 means the bill number
                    // already exists, a positive value is the saved record id, and anything else
                    // counts as a failure.
                    Result = Program.ObjInvoiceDL.Save_BELLEVIO((BaseInvoice)ObjInvoice, "SalesInvoiceNew");

                    // The order service is notified as soon as the save call returns a saved
                    // record id.
                    if (((BaseInvoice)ObjInvoice).OrderId__IM_OrderId > 0 && Result > 0 && Result != 9)
                        {
                        UpdateToServer(Result);
                        }

                    // In this case both answers return, so a duplicate found at save time never
                    // reaches the success or failure messages below; Yes retries with the next
                    // number through recursion.
                    if (Result == 9)
                        {
                        string str = "Bill No " + intinvno.ToString() + "   Already Exists " + Environment.NewLine
                            + " Do you want to incerement bill no from " + intinvno.ToString() + " to " + (intinvno + 1).ToString()
                            + " ???";
                        switch (MessageBox.Show(str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                            case DialogResult.No:
                                {
                                txtInvNo.Focus();
                                return;
                                }
                            case DialogResult.Yes:
                                {
                                txtInvNo.Text = (intinvno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                                }
                            }
                        }

                    // After a successful new save the form is cleared for the next invoice and
                    // stays open.
                    if (Result > 0)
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
                        DialogFlag = "F";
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

                    // GvId takes the loaded invoice's id so later calls on the form refer to this
                    // record.
                    GvId = Convert.ToInt64(((BaseInvoice)ObjInvoice).Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // The edit targets the loaded row through the where condition; for example id
                    // 42 gives "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ((BaseInvoice)ObjInvoice).Id__IM_Id;
                    Result = Program.ObjInvoiceDL.Save_BELLEVIO((BaseInvoice)ObjInvoice, "SalesInvoiceNew");

                    // For edits the result is compared against 1, not 0, both for the order update
                    // and for the success message below.
                    if (((BaseInvoice)ObjInvoice).OrderId__IM_OrderId > 0 && Result > 1 && Result != 9)
                        {
                        UpdateToServer(Result);
                        }

                    // A duplicate found while editing offers no renumbering; it only reports and
                    // returns.
                    if (Result == 9)
                        {
                        string str = "Bill No " + intinvno.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(str);
                        txtInvNo.Focus();
                        return;
                        }

                    if (Result > 1)
                        {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        // Close() does not end this method. After it returns, the grid reset,
                        // Get_InvNo and the print prompt below still run.
                        Close();
                        }
                    else
                        {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        DialogFlag = "F";
                        }
                    }

                // After any save attempt the grid is rebuilt only when the result is positive, by
                // dropping all rows and columns and re-adding the columns through AddColumns.
                blnGridChanged = false;
                if (Result > 0)
                    {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    }

                // The next invoice number is fetched whether or not the save succeeded.
                Get_InvNo();

                alstcustomerNew.Focus();

                long Ids = Result;
                // Both values come from the same INI key, "PrintFlag". If the key is missing,
                // PrintFlag is "InvoiceD" and DialogFlag becomes "F", so no print prompt appears.
                // If it holds for example "Challan", the prompt appears and the challan report is
                // printed; any other value prints through Print_Invoice1.
                String PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                if (DialogFlag != "F")
                    DialogFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (DialogFlag != "F")
                    {
                    DialogResult dlgres = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres != DialogResult.No) { }
                    else
                        {
                        // Declining to print on a form opened with DirectFlag "T" closes it, so
                        // declining has the same outcome as finishing the whole method.
                        if (DirectFlag == "T")
                            Close();

                        alstcustomerNew.Focus();
                        return;
                        }

                    if (PrintFlag == "Challan")
                        {
                        Print_DelivaryChallan_Double(Result.ToString(), PrintFlag);
                        }
                    else
                        {
                        Print_Invoice1(Result.ToString());
                        }
                    }
                else
                    {
                    alstcustomerNew.Focus();
                    }

                if (DialogFlag == "F")
                    {
                    alstcustomerNew.Focus();
                    }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                if (DirectFlag == "T")
                    Close();
                }
            catch (Exception ex)
                {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
                }
            }

        /// <summary>
        /// Shows or prints the report for the given ids with the header always visible. It prints
        /// directly when Print preview is unchecked and otherwise opens the viewer.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
            {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ start");

            ABM_6.Reports.Master.rptViewer rptobj = new ABM_6.Reports.Master.rptViewer();
            string HeaderVisible = "Y";
            rptobj.ReportName = "DeliveryChallanReport.Rpt";
            rptobj.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
                rptobj.DirectPrint = "T";
            // DMFactor comes from the ChallanList section, key MaxCounter1, defaulting to "20". It
            // is passed to the report as a string parameter like the others.
            String DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> liprm = new List<AmisysItem>();
            // Each parameter is a name and value pair matched by name in the report. The state
            // name and code are fixed strings, not read from settings.
            liprm.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            liprm.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            liprm.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            liprm.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            liprm.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            liprm.Add(new AmisysItem("State", 0, "Gujarat", 0));
            liprm.Add(new AmisysItem("StateCode", 0, "24", 0));
            liprm.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            rptobj.ParameterList = liprm;
            rptobj.Show();
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ End");
            }

        /// <summary>
        /// Picks the report file and title from Flag. "Challan" and "Transport" use the delivery
        /// challan title, "Challan-Double" uses the double report, and any other value uses the
        /// packing slip title with the default report. btnSave_Click only passes "Challan" here.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, String Flag)
            {
            String HeaderVisible = "N";
            // The header parameter follows the With Address check box: "Y" when checked, otherwise
            // "N".
            if (ChkWithAddress.Checked)
                {
                HeaderVisible = "Y";
                }
            else
                {
                HeaderVisible = "N";
                }
            string printTitle = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer rptobj = new ABM_6.Reports.Master.rptViewer();
            rptobj.ReportName = "rptDeliveryChallanReport.Rpt";

            if (Flag == "Challan" || Flag == "Transport")
                printTitle = "D E L I V E R Y  C H A L L A N";
            else if (Flag == "Challan-Double")
                {
                rptobj.ReportName = "DeliveryChallanReportDouble.Rpt";
                printTitle = "D E L I V E R Y  C H A L L A N";
                }
            else
                printTitle = "P A C K I N G   S L I P";

            rptobj.ReportPath = Program.oGlobal.RptPath;
            // This runs after the title choice and replaces only the report file, so "Transport"
            // keeps the delivery challan title but prints rptTransportCopy.Rpt.
            if (Flag == "Transport")
                {
                rptobj.ReportName = "rptTransportCopy.Rpt";
                }
            if (!chkPrintPreview.Checked)
                rptobj.DirectPrint = "T";

            String DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> liprm = new List<AmisysItem>();
            liprm.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            liprm.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            liprm.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));

            liprm.Add(new AmisysItem("Header", 0, printTitle, 0));
            liprm.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));

            rptobj.ParameterList = liprm;
            rptobj.Show();
            }

        /// <summary>
        /// Closes the form, first asking for confirmation when the company INI setting
        /// CloseWindowProbing is "T"; a missing setting also defaults to "T".
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
            {
            try
                {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                    {
                    DialogResult dlgres = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres != DialogResult.No) { }
                    else
                        return;
                    }

                Close();
                }
            catch (Exception ex)
                {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

        /// <summary>
        /// Keeps the formatted invoice number and the challan number in step with the numeric bill
        /// number. An empty box counts as 0, for example "" gives GetInvoiceNumber(0) and challan
        /// "0". Non-numeric text throws and is reported by the catch block.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
            {
            try
                {
                int intinvno = 0;

                if (txtInvNo.Text.Length > 0)
                    {
                    intinvno = Convert.ToInt32(txtInvNo.Text);
                    }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intinvno);
                // The challan number copies the parsed integer, so leading zeros are dropped; for
                // example "0015" gives "15".
                txtChallanNo.Text = intinvno.ToString();
                }
            catch (Exception ex)
                {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

        /// <summary>
        /// Copies the current grid row into the entry controls so it can be edited. Only rows whose
        /// Grid_Flag is "I" are loaded, and for those IntRow is set to the row index and Flag to
        /// "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
            {
            try
                {
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;

                // A null or empty flag, or any flag other than "I", leaves the controls untouched.
                if (dataGridView1[(int)EInvoice.Grid_Flag, Row.Index].Value != null && dataGridView1[(int)EInvoice.Grid_Flag, Row.Index].Value.ToString() != "")
                    {
                    if (dataGridView1[(int)EInvoice.Grid_Flag, Row.Index].Value.ToString() == "I")
                        {
                        IntRow = Row.Index;

                        txtBarCode.Text = dataGridView1[(int)EInvoice.BarCode, Row.Index].Value.ToString();

                        int Id = int.Parse(dataGridView1[(int)EInvoice.Itemid, Row.Index].Value.ToString());
                        string ItemName = dataGridView1[(int)EInvoice.ItemName, Row.Index].Value.ToString();
                        alstItem.SelText = ItemName.ToString();
                        alstItem.SelId = Id;

                        txtGodown.Text = dataGridView1[(int)EInvoice.Godown, Row.Index].Value.ToString();
                        txtIPacking.Text = dataGridView1[(int)EInvoice.Packing, Row.Index].Value.ToString();

                        txtCarton.Text = dataGridView1[(int)EInvoice.CartonNo, Row.Index].Value.ToString();
                        txtCartoonQty.Text = dataGridView1[(int)EInvoice.Carton_Qty, Row.Index].Value.ToString();
                        // The check box is ticked only when IsCarton holds exactly "1"; any other
                        // value clears it.
                        if (dataGridView1[(int)EInvoice.IsCarton, Row.Index].Value.ToString() == "1")
                            {
                            chkCarton.Checked = true;
                            }
                        else
                            {
                            chkCarton.Checked = false;
                            }

                        // Optional cells such as HSN, cess, offer, free quantity, rate and
                        // discount are copied only when non-empty. When a cell is empty, the text
                        // box keeps whatever it held before.
                        if (dataGridView1[(int)EInvoice.HSNCodeId, Row.Index].Value != null && dataGridView1[(int)EInvoice.HSNCodeId, Row.Index].Value.ToString() != "")
                            {
                            alstHSNCode.SelId = long.Parse(dataGridView1[(int)EInvoice.HSNCodeId, Row.Index].Value.ToString());
                            alstHSNCode.SelText = dataGridView1[(int)EInvoice.HSNCode, Row.Index].Value.ToString();
                            }

                        if (dataGridView1[(int)EInvoice.Grid_CessAmt, Row.Index].Value != null && dataGridView1[(int)EInvoice.Grid_CessAmt, Row.Index].Value.ToString() != "")
                            {
                            txtCessType.Text = dataGridView1[(int)EInvoice.Grid_CessAmt, Row.Index].Value.ToString();
                            }

                        cmbMRP.Text = dataGridView1[(int)EInvoice.MRP, Row.Index].Value.ToString();

                        txtRateNetAmt.Text = dataGridView1[(int)EInvoice.NetRate, Row.Index].Value.ToString();

                        txtColor.Text = dataGridView1[(int)EInvoice.Color, Row.Index].Value.ToString();

                        if (dataGridView1[(int)EInvoice.Offer, Row.Index].Value != null && dataGridView1[(int)EInvoice.Offer, Row.Index].Value.ToString() != "")
                            {
                            txtOffer.Text = dataGridView1[(int)EInvoice.Offer, Row.Index].Value.ToString();
                            }

                        // Required cells such as Pcs and the GST percentages are read without a
                        // null check, so a null cell throws and is reported by the catch block.
                        txtPcs.Text = dataGridView1[(int)EInvoice.Pcs, Row.Index].Value.ToString();

                        if (dataGridView1[(int)EInvoice.FreeQty, Row.Index].Value != null && dataGridView1[(int)EInvoice.FreeQty, Row.Index].Value.ToString() != "")
                            {
                            txtfreeqty.Text = dataGridView1[(int)EInvoice.FreeQty, Row.Index].Value.ToString();
                            }

                        if (dataGridView1[(int)EInvoice.Grid_Rate, Row.Index].Value != null && dataGridView1[(int)EInvoice.Grid_Rate, Row.Index].Value.ToString() != "")
                            {
                            txtRate.Text = dataGridView1[(int)EInvoice.Grid_Rate, Row.Index].Value.ToString();
                            }

                        if (dataGridView1[(int)EInvoice.Discper, Row.Index].Value != null && dataGridView1[(int)EInvoice.Discper, Row.Index].Value.ToString() != "")
                            {
                            txtDiscper.Text = dataGridView1[(int)EInvoice.Discper, Row.Index].Value.ToString();
                            }

                        txtcgstper.Text = dataGridView1[(int)EInvoice.CGSTPer, Row.Index].Value.ToString();
                        txtsgstper.Text = dataGridView1[(int)EInvoice.SGSTPer, Row.Index].Value.ToString();
                        txtIgstPer.Text = dataGridView1[(int)EInvoice.IGSTPer, Row.Index].Value.ToString();

                        Flag = "E";
                        }
                    }
                }
            catch (Exception ex)
                {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

        /// <summary>
        /// The button caption changes to "&amp;Edit" before the row is loaded, so the add button
        /// now shows that a row is being edited, with Alt+E as its keyboard shortcut.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
            {
            btnAdd.Text = "&Edit";
            Fill_Controls_From_GridView();
            }

        private void alstTrasport_Load(object sender, EventArgs e)
            {

            }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
            {

            }
        }
    }
