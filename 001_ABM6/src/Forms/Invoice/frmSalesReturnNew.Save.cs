/*
 * Fills a sales-return form from challans or from a stored invoice, saves it, and offers to print
 * it. Fill_ControlsForInvoice copies header fields from a challan list into the controls and hands
 * the list to Fill_TransactionINvoice, which writes one dataGridView1 row per item detail.
 * Fill_ControlsWithData instead reads a stored invoice into the ObjInvoice field and fills the
 * header, grid and totals from it. btnSave_Click validates the input, calls Set_DataObject to
 * build ObjInvoice, saves it as new or edited according to SaveFlag, rebuilds both grids and may
 * call Direct_Print_AfterSave. Clear_Controls and Set_DataGridView put the form back to its blank
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using Weldano;
using System.Reflection;
using ClassLibrary1;
using ABM6_reference;
using ABM6_Item;
using ABM6_Account;
using ABM6_Reference;
using System.IO;
using ABM6_Invoice;
using LorraTor;
using ABM6_Utilites;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Header fields come only from the first challan, while the challan-number box lists every
        /// challan in the list. The list is never reassigned, so the ref changes nothing for the
        /// caller. An empty list makes ObjChallan[0] throw; the catch shows and logs that error,
        /// and no control is filled. The piece total and bill total are then read from the last
        /// grid row, columns 28 and 35, after Fill_TransactionINvoice has inserted the item rows.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            Int32 i, j;
            string strChalNo = "";
            j = ObjChallan.Count;
            try
            {
                // Element 0 supplies the id, customer, number, LR, dates, agent, transport,
                // delivery and remarks, so values that differ in later challans are not shown.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                // The customer id goes through a string and int.Parse, so a value outside the
                // Int32 range throws here and stops filling the remaining controls.
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                for (i = 0; i < j; i++)
                {
                    strChalNo = strChalNo + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                // The joined challan numbers reach the text box without the trailing comma. For
                // challans 12 and 15 the joined string is "12,15," and the box gets "12,15".
                txtChallanNo.Text = strChalNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                alstTrasport.SelText = ObjChallan[0].TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan[0].DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // Runs after the header is set, so a failure inside the grid fill leaves the
                // header controls already filled.
                Fill_TransactionINvoice(ObjChallan);
                // With no rows, rows - 1 is -1 and the indexer throws, which the catch below
                // reports.
                Int32 rows = dataGridView1.Rows.Count;
                // Rows.Insert places new rows before any row already at that index, so this reads
                // whatever row AddColumns and the inserts leave last.
                txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". The same text is shown to the user and written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes one grid row for each item detail of each challan, in list order. n counts the
        /// items of the challans already written, so row n + i + 1 continues the numbering. For
        /// challans with 2 and 3 items, the rows are 1, 2 and then 3, 4, 5. A challan with no items
        /// adds no rows and leaves n unchanged.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {

            // n must start at 0 so that the first item lands at row 1 and the AddColumns test
            // below fires for it.
            Int32 i, j, k, n = 0;
            try
            {
                j = ObjlstChallanTran.Count;
                // Both objects are replaced on each pass by the reads below. The instances made
                // here are only placeholders until the first item is read.
                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                for (k = 0; k < j; k++)
                {
                    for (i = 0; i < ObjlstChallanTran[k].ItemDetail.Count; i++)
                    {
                        // Called once, before the first row is inserted, so the column layout
                        // exists before any cell is written and earlier items are kept.
                        if (n + i == 0)
                            AddColumns();
                        Int32 intItemId;
                        // The row index continues after the items of earlier challans, so items of
                        // a later challan follow them and their numbering carries on.
                        dataGridView1.Rows.Insert(n + i + 1, 1);
                        dataGridView1[0, n + i + 1].Value = n + i + 1;
                        // The item id goes through a string, so a non-numeric value throws
                        // FormatException. Rows already written stay in the grid, and the
                        // remaining items are skipped.
                        intItemId = Convert.ToInt32(ObjlstChallanTran[k].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        // Each row costs two lookups: the item record gives its group number, and
                        // the group record gives the group name shown in column 3.
                        objItem = Program.ObjItemDL.ReadItem(intItemId);
                        Int32 intGrpId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(intGrpId);
                        // Columns 1 and 10 receive the fixed values "1" and "I" on every item row.
                        dataGridView1[1, n + i + 1].Value = "1";
                        dataGridView1[2, n + i + 1].Value = intGrpId;
                        dataGridView1[3, n + i + 1].Value = ObjItemGroup.Name__IM_ItemName;
                        dataGridView1[4, n + i + 1].Value = ObjlstChallanTran[k].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, n + i + 1].Value = ObjlstChallanTran[k].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, n + i + 1].Value = "I";
                        dataGridView1[6, n + i + 1].Value = ObjlstChallanTran[k].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, n + i + 1].Value = ObjlstChallanTran[k].ItemDetail[i].Desc2__IT_Desc2;
                        // The quantities, pieces and metres are stored as doubles, parsed from
                        // their string form with the current culture. Rate and subtotal in columns
                        // 34 and 35 stay strings.
                        dataGridView1[32, n + i + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, n + i + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, n + i + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, n + i + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, n + i + 1].Value = ObjlstChallanTran[k].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, n + i + 1].Value = ObjlstChallanTran[k].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }
                    // Advances the row offset by this challan's item count, so the next challan's
                    // first item follows the last row written.
                    n += ObjlstChallanTran[k].ItemDetail.Count;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the invoice with the given id into the ObjInvoice field, which btnSave_Click later
        /// saves. The controls are then filled in a fixed order: header, grid through Fillgv,
        /// charges and totals through FillSetChargesAndTotal. After that, txtTotal is overwritten
        /// with the stored bill amount. Last, blnGridChanged is set to true.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            Int32 i;
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // Looks for the sales account whose Value matches the invoice. With no match,
                // cmbSales keeps its current text. With several matches, the last one sets the
                // text.
                for (i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem oitem = new AmisysItem();
                    oitem = (AmisysItem)cmbSales.Items[i];
                    if (oitem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = oitem.Text;
                    }
                }
                // The test is exact and case-sensitive, so any stored value other than "Cash",
                // including empty, shows as "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                // Transport and delivery each go into both the list control and its text box.
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtLotNo.Text = ObjInvoice.OtherRef__IM_OtherRef;
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                // Runs after FillSetChargesAndTotal, so the displayed total is the amount stored
                // with the invoice, not one worked out again from the grid.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds DataGridView2 from the "selesReturnBillNew" layout. It then sets column 0 to
        /// zero in rows 0 to 3 and writes the labels "Total On A/c.", "On A/c." and "Total" in
        /// column 4 of rows 1 to 3. The layout must give at least four rows; with fewer, the row
        /// indexers throw and the catch reports it. Row 0 ends hidden.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // Set before the layout is applied, so no blank new-row line is added after the
                // fixed rows.
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for the next entry. blnGridChanged goes to false first, then the generic
        /// clear runs, then the defaults are written back: suffix "SR", empty customer, agent and
        /// transport selections, refilled sales and item-group combos, and a rebuilt cash/credit
        /// combo. The grids are not touched here; btnSave_Click rebuilds them itself.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                txtSuffix.Text = "SR";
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
                fill_comboSales();
                Fill_ComboItemGrp();
                alstHaste.SelText = "";
                txtBaleNo.Text = "";
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                // The combo is emptied before the two choices are added, so repeated clears do not
                // duplicate them. "Credit Sale" is the default because it is added first and item
                // 0 is selected.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checks run in order: sales account set, then the entry, challan and LR dates against the
        /// license, then a customer chosen. After that come a unique bill number, at least one item
        /// and a bill amount above zero. The first failing check shows a message and returns before
        /// anything is saved. A non-numeric invoice number makes Int32.Parse throw, and the catch
        /// reports it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Int64 lngReturnValue = 0;
            String flg = "T", strMsg;
            String strLicenseMsg = "";
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                if (cmbSales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;

                }
                // Check License bounce
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strLicenseMsg))
                {
                    MessageBox.Show(strLicenseMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strLicenseMsg = "";
                // strLicenseMsg is reset before each later date check, so a message left by an
                // earlier call does not carry into this one.
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strLicenseMsg))
                {
                    MessageBox.Show(strLicenseMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strLicenseMsg = "";
                // Check License bounce
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strLicenseMsg))
                {
                    MessageBox.Show(strLicenseMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                if (alstCustomer.SelId == 0)
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> ObjInvList = new List<ABM6_Invoice.Defination.Invoice>();

                Int32 BillNo;
                BillNo = Int32.Parse(txtInvNo.Text.ToString());
                Boolean blnDup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (blnDup)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }



                // Builds ObjInvoice from the controls and grid. The item-count and amount checks
                // below test that object, not the grid.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();

                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");

                    return;
                }
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // A return of 9 means the bill number is taken, as the message below shows.
                    // Any other value above 0 counts as success for a new record.
                    lngReturnValue = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    if (lngReturnValue == 9)
                    {
                        // For bill 41 the prompt offers to change the number from 41 to 42.
                        strMsg = "Bill No " + BillNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + BillNo.ToString() + " to " + Convert.ToInt32(BillNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                txtInvNo.Text = Convert.ToInt32(BillNo + 1).ToString();
                                // With the number raised by one, the whole handler runs again,
                                // repeating every check with the new number. The return that
                                // follows keeps this call from also reaching the reset and print
                                // steps, which the inner call already handles.
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    if (lngReturnValue > 0) // For First Time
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
                        flg = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // The edited record's id is kept in the ItemId field before saving.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to this record. For id 57 the condition reads
                    // "IM_Id=57".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngReturnValue = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);


                    if (lngReturnValue == 9)
                    {
                        strMsg = "Bill No " + BillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // An edit counts as done only for a return above 1. A return of 1 shows
                    // "Record is not Updated", yet it still passes the lngReturnValue > 0 test
                    // below, so the grids are rebuilt.
                    if (lngReturnValue > 1) // update successfully
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        flg = "F";
                    }
                }
                // If SaveFlag is neither "New" nor "Edit", nothing is saved, lngReturnValue stays
                // 0 and flg stays "T", so the code still reaches the print setting below.
                blnGridChanged = false;
                // After a save, both grids lose their rows and columns. AddColumns and
                // Set_DataGridView then rebuild them empty, to go with the controls Clear_Controls
                // has just reset.
                if (lngReturnValue > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
                }
                // flg takes the INI print setting only when the save did not fail, so the "F" set
                // on a failed save above reaches this test and no print prompt appears.
                if (flg != "F")
                    flg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintFlag", "Invoice");
                if (flg != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The save's return value is passed as the record id for the report
                            // data.
                            Direct_Print_AfterSave(lngReturnValue, flg);
                            break;

                        case DialogResult.No:
                            break;
                    }
                }
                alstCustomer.Focus();
                // A successful edit closes the form once the print question is answered.
                if (SaveFlag == "Edit" && lngReturnValue > 1)
                    this.Close();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the report table first, then decides which copy types to print. When PrintFlag
        /// is "Invoice" and InvTypeOption is "T", a dialog sets the itemType and ReportNameInvoice
        /// fields, and an empty choice ends the method without printing. Each character of itemType
        /// then triggers one insert of the invoice into the report table. The report named by the
        /// first entry of ReportNameInvoice is printed directly, or shown in a viewer when print
        /// preview is checked.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, String PrintFlag)
        {
            try
            {
                Int32 i, rows;
                string itemtype = "", Key = "", Path;
                Int32 Ret;
                Ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                rows = dataGridView1.Rows.Count;
                ABM6_Invoice.Defination.Invoice Obj = new ABM6_Invoice.Defination.Invoice();

                char flag = 'T';
                // Note the local itemtype, read from the INI, differs from the itemType field used
                // below. When the option is not "T", itemType keeps whatever value it already
                // held.
                itemtype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (itemtype.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew FrmInvMulType = new frmInvoiceMultiTypeNew();
                        FrmInvMulType.SectionName = "SalesReturnList";
                        FrmInvMulType.ShowDialog();
                        itemType = FrmInvMulType.item;
                        ReportNameInvoice = FrmInvMulType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // For any PrintFlag other than "Invoice", only Originaldup is set, and no
                    // report data is inserted below.
                    Originaldup = "Original";
                }
                string srchitem = "";

                // This overwrites the 'T' set above, so the inserts always receive 'Y'.
                flag = 'Y';
                if (PrintFlag == "Invoice")
                {
                    // An itemType of length 2 makes two inserts, the first with character 0 and
                    // the second with character 1 as Originaldup.
                    for (int fg = 0; fg < itemType.Length; fg++)
                    {
                        // The parameter is reused as the section name handed to the insert. After
                        // this loop, nothing else tests PrintFlag.
                        PrintFlag = "SalesReturnList";
                        Originaldup = itemType[fg].ToString();
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, srchitem, PrintFlag, flag);
                    }
                }
                ABM_6.Reports.Master.rptViewerCustomer ObjrptViewerCustomer = new Reports.Master.rptViewerCustomer();
                // Only the first report name is used, with ".rpt" added. The same file name serves
                // as the key for direct printing.
                ObjrptViewerCustomer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                Key = ReportNameInvoice[0].ToString() + ".rpt";
                ObjrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;

                ObjrptViewerCustomer.ParameterFieldCount = 3;

                // Only items[0], the machine id, is filled and passed, although three parameter
                // fields are declared.
                String[] items = new String[10];
                items[0] = Program.oGlobal.MacId.ToString();
                // Exactly one branch runs, since the checkbox is either unchecked or checked.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Key, Program.oGlobal.RptPath, 3, items);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    ObjrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    ObjrptViewerCustomer.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits strPerc into five comma-separated parts and writes them to row intRow. The first
        /// part goes to column 31 and the second, as a number, to column 5. The third is the rate
        /// for column 34 and the fourth goes to column 2. The fifth decides the final rate text:
        /// "#" leaves the rate alone, any other value is appended to it. For "P,12,5,3,#" the row
        /// gets "P", "12", "5" and "3". With "%" as the last part, column 34 gets "5%".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strFormula;
                string strTempSplitPut;
                double dblAccId;
                string strTempSplitFormula;
                string strVchNo;
                string strSeq;
                string strRate;
                strFormula = strPerc;
                // Each step takes the text before the first comma, then keeps everything after it;
                // the length arithmetic equals the remaining length. With fewer than four commas,
                // IndexOf returns -1 and Substring throws. Because the cells are written only
                // after all parsing, nothing in the row changes then.
                strTempSplitPut = strFormula.Substring(0, strFormula.IndexOf(','));
                strFormula = strFormula.Substring(strFormula.IndexOf(',') + 1, strFormula.Length - strTempSplitPut.Length - 1);
                strTempSplitFormula = strFormula.Substring(0, strFormula.IndexOf(','));
                strFormula = strFormula.Substring(strFormula.IndexOf(',') + 1, strFormula.Length - strTempSplitFormula.Length - 1);
                // The second part must parse as a number in the current culture. Its round trip
                // through a double turns "12.0" into "12" in column 5.
                dblAccId = Convert.ToDouble(strTempSplitFormula);
                strTempSplitFormula = strFormula.Substring(0, strFormula.IndexOf(','));
                strFormula = strFormula.Substring(strFormula.IndexOf(',') + 1, strFormula.Length - strTempSplitFormula.Length - 1);
                strRate = strTempSplitFormula;
                strTempSplitFormula = strFormula.Substring(0, strFormula.IndexOf(','));
                strFormula = strFormula.Substring(strFormula.IndexOf(',') + 1, strFormula.Length - strTempSplitFormula.Length - 1);
                strVchNo = strTempSplitFormula;
                // Everything after the fourth comma, including any further commas, becomes the
                // last part.
                strSeq = strFormula;
                dataGridView1[31, intRow].Value = strTempSplitPut;
                dataGridView1[5, intRow].Value = dblAccId.ToString();

                dataGridView1[34, intRow].Value = strRate;
                dataGridView1[2, intRow].Value = strVchNo;

                if (strSeq == "#")
                {
                    dataGridView1[34, intRow].Value = strRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strRate + strSeq;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
