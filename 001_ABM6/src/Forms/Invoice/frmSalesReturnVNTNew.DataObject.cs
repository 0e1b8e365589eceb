/*
 * Moves a sales return between the form and an invoice object. Set_DataObject copies the header
 * controls into ObjInvoice and calls SetChargesAndTotal and SetAddLess. It then clears
 * ObjInvoice's item list, rebuilds it from the grid rows marked "I" and calls Set_TransactionData.
 * Fillgv goes the other way: it writes a loaded invoice's lines into dataGridView1 below row 0,
 * recalculates the grid, and lists the customer's pending references in DataGridView2, ticking
 * those that carry allocated amounts. The other methods fill the pickers and combos, read the
 * print-preview setting and filter key presses; each catches exceptions, shows and logs them, and
 * only Set_DataObject rethrows.
 */
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;

using ABM6_reference;

using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVNTNew : Form
    {
        /// <summary>
        /// Copies the form fields into ObjInvoice and logs each value. Any exception stops the copy
        /// where it happened; the message is shown, written to the exception log and passed on,
        /// so the save does not go on with a half-copied return.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // User id and year come from the Program globals, not from any control on the
                // form.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account oAccount = new ABM6_Account.Account();

                // If nothing is selected, selId is null and reading Value throws, so the copy
                // stops in the catch before any customer data is set.
                AmisysItem selId = (AmisysItem)cmbSales.SelectedItem;

                // The item's Value goes through its string form, so it must be text that parses as
                // an int.
                int id = Convert.ToInt32(selId.Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = (id);


                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                // This method only appends to MasterLogString and never clears it, so the text
                // starts with whatever the field already holds.
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";


                this.ObjInvoice.Prefix__IM_Prefix = this.txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text, which ends the copy through the
                // catch with only the earlier fields set.
                this.ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + this.txtInvNo.Text.ToString() + " ,";
                this.ObjInvoice.Suffix__IM_Suffix = this.txtSuffix.Text.ToString();
                this.ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + this.txtInvoiceNo.Text.ToString() + " ,";
                this.ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + this.txtChallanNo.Text.ToString() + " ,";
                this.ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + this.txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
                // one, gives "Credit".
                if (this.cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = ("Cash");
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = ("Credit");
                }

                // The printing address comes from the customer's account record, read again by
                // alstCustomer.SelId, and not from a field on the form.
                oAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = (oAccount.AccDetails.PrintingAddress__AD_PrintingAddress);
                MasterLogString = MasterLogString + this.ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // EntryDate is set only when SaveFlag is "New", while ModifiedDate is set on every
                // call, so an edit keeps whatever EntryDate ObjInvoice already holds.
                if (this.SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = (System.DateTime.Now);
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = (System.DateTime.Now);
                // Only the date part is kept, so the time of day is dropped.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + this.ObjInvoice.Date__IM_Date.ToString() + " ,";

                // The haste id is parsed from the string form of SelId, and the name is taken from
                // SelText.
                this.ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + this.ObjInvoice.HasteId__IM_HasteId + " ,";

                this.ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + this.ObjInvoice.HasteName + " ,";

                string BaleNo = this.txtBaleNo.Text.ToString();
                this.ObjInvoice.BaleNo__IM_BaleNo = BaleNo;
                MasterLogString = MasterLogString + BaleNo.ToString() + " ,";

                // Challan and LR dates keep only the date part as well.
                this.ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + this.ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                this.ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The log records the full LR picker value with its time, while the stored LR date
                // keeps only the date.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                this.ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                string Transport = this.txtTransport.Text.ToString();
                this.ObjInvoice.TransportName__IM_Transport = Transport;
                MasterLogString = MasterLogString + Transport.ToString() + " ,";

                string DeliveryAt = this.txtDeliveryAt.Text.ToString();
                this.ObjInvoice.DeliveryAt__IM_DeliveryAt = DeliveryAt;
                MasterLogString = MasterLogString + DeliveryAt.ToString() + " ,";

                string Remarks1 = this.txtRemarks.Text;
                this.ObjInvoice.Remarks1__IM_Remarks1 = Remarks1;
                MasterLogString = MasterLogString + Remarks1.ToString() + " Set_MasterObject   End. ,";

                this.ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)this.cmbSales.SelectedItem).Value.ToString());
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Charges, totals and add/less amounts are copied before the item list is rebuilt
                // and before Set_TransactionData runs.
                this.SetChargesAndTotal();
                this.SetAddLess();
                int count = this.ObjInvoice.InvoiceItemDetail.Count;
                if (count > 0)
                {
                    // Lines are removed from the last index down to 0, so each index still points
                    // at an item while earlier ones are removed; with a count of 0 nothing is
                    // removed.
                    for (int j = count - 1; j >= 0; j--)
                    {
                        this.ObjInvoice.InvoiceItemDetail.Remove(this.ObjInvoice.InvoiceItemDetail[j]);
                    }
                }
                // TransactionLogString is reset once here and then grows row by row, so each later
                // write to the log repeats all earlier rows.
                TransactionLogString = "frmSalesReturnVNTNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    // Only rows whose column 10 holds "I" become item lines, and Fillgv marks each
                    // row it loads that way. A null in column 10 throws on ToString and ends the
                    // copy.
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction oInvTrans = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // SrNo comes from column 0, which Fillgv fills with the 1-based line
                        // position.
                        oInvTrans.SrNo__IT_SrNo = Convert.ToInt32(this.dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + this.dataGridView1[0, i].Value.ToString() + " ,";
                        // ItemId1 is read from column 2, the column Fillgv fills from GroupNo. It
                        // is parsed as an int and then widened to long.
                        oInvTrans.ItemId1__IT_ItemId1 = (long)Convert.ToInt32(this.dataGridView1[2, i].Value.ToString());

                        oInvTrans.ItemId__IT_ItemId = Convert.ToInt32(this.dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + this.dataGridView1[4, i].Value.ToString() + " ,";

                        oInvTrans.ItemName = this.dataGridView1[5, i].Value.ToString();
                        // Column 24 (0x18) is the one Fillgv fills from Remark3; a null or empty
                        // cell leaves Remark3 as the new object has it.
                        if (dataGridView1[0x18, i].Value != null)
                        {
                            if (dataGridView1[0x18, i].Value.ToString() != "")
                            {
                                oInvTrans.Remark3__IT_Remark3 = dataGridView1[0x18, i].Value.ToString();
                            }
                        }
                        // Column 23 (0x17), which Fillgv fills from Remark1, goes into both Desc3
                        // and Remark1.
                        if (dataGridView1[0x17, i].Value != null)
                        {
                            if (dataGridView1[0x17, i].Value.ToString() != "")
                            {
                                oInvTrans.Desc3__IT_Desc3 = dataGridView1[0x17, i].Value.ToString();
                                oInvTrans.Remark1__IT_Remark1 = dataGridView1[0x17, i].Value.ToString();

                            }
                        }
                        // Column 29 (0x1d), which Fillgv fills from Mtrs, goes into both Mtrs and
                        // Pcs; a null or empty cell leaves both as the new object has them.
                        if (dataGridView1[0x1d, i].Value != null)
                        {
                            if (dataGridView1[0x1d, i].Value.ToString() != "")
                            {
                                oInvTrans.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[0x1d, i].Value.ToString());
                                oInvTrans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[0x1d, i].Value.ToString());
                            }
                        }

                        // Invoice and stock quantity both copy the meters value, and the rate type
                        // is fixed to "M". For example, a column 29 value of 12.5 gives Mtrs, Pcs,
                        // InvQty and StockQty of 12.5 each.
                        oInvTrans.InvQty__IT_InvQty = oInvTrans.Mtrs__IT_Mtrs;
                        oInvTrans.StockQty__IT_StockQty = oInvTrans.Mtrs__IT_Mtrs;
                        oInvTrans.RateType__IT_RateType = 'M'.ToString();
                        oInvTrans.Rate__IT_Rate = Convert.ToDouble(this.dataGridView1[0x22, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[0x22, i].Value.ToString() + " ,";
                        oInvTrans.SubTotal__IT_SubTotal = Convert.ToDouble(this.dataGridView1[0x23, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[0x23, i].Value.ToString() + " ,";
                        
                        this.ObjInvoice.InvoiceItemDetail.Add(oInvTrans);
                        TransactionLogString = TransactionLogString
                        + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                    }
                }
                // Set_TransactionData runs only after every marked row has been added to
                // InvoiceItemDetail.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A bare throw keeps the original stack trace for the caller after the message has
                // been shown and logged.
                throw;
            }
        }

        /// <summary>
        /// Writes objI's item lines into dataGridView1 and, if a customer is selected, fills
        /// DataGridView2 with that customer's pending references, using Id for the document being
        /// edited. Errors are shown and logged but not rethrown, so the grids may stay partly
        /// filled.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                int ItemId;
                int GrpId;
                ItemGroup oItemGroup, objGrp = new ItemGroup();
                ABM6_Item.Item oItem, objItem = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstInvoiceTransactions = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The loop reads objI.InvoiceItemDetail itself, so the lines are shown in the
                // order the invoice holds them.
                lstInvoiceTransactions = objI.InvoiceItemDetail;
                // blnGridChanged stays false while rows are written and the grid is recalculated,
                // and becomes true only after InvoiceGridCalculate.
                blnGridChanged = false;
                for (int i = 0; i < lstInvoiceTransactions.Count; i++)
                {
                    // Each line goes into row i + 1, so row 0 (the row AddColumns hides) stays
                    // first. For example, the third line (i = 2) lands in row 3 with 3 in column
                    // 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    ItemId = Convert.ToInt32(lstInvoiceTransactions[i].ItemId__IT_ItemId.ToString());
                    oItem = Program.ObjItemDL.ReadItem(Convert.ToInt64(ItemId));
                    GrpId = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = lstInvoiceTransactions[i].OrderId__IT_OrderId;
                    dataGridView1[2, i + 1].Value = lstInvoiceTransactions[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstInvoiceTransactions[i].GrpName;
                    dataGridView1[4, i + 1].Value = lstInvoiceTransactions[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstInvoiceTransactions[i].ItemName.ToString();
                    // The "I" in column 10 is what Set_DataObject checks to read a row back as an
                    // item line.
                    dataGridView1[10, i + 1].Value = "I";
                    // The line's own SrNo is kept as text in columns 6 and 8, while column 0 holds
                    // its position in the grid.
                    dataGridView1[6, i + 1].Value = lstInvoiceTransactions[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[8, i + 1].Value = lstInvoiceTransactions[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[9, i + 1].Value = lstInvoiceTransactions[i].RefId__IT_refId.ToString();
                    dataGridView1[24, i + 1].Value = lstInvoiceTransactions[i].Remark3__IT_Remark3;
                    dataGridView1[23, i + 1].Value = lstInvoiceTransactions[i].Remark1__IT_Remark1;
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(lstInvoiceTransactions[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[27, i + 1].Value = lstInvoiceTransactions[i].FreeQty__IT_FreeQty;
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstInvoiceTransactions[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstInvoiceTransactions[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[30, i + 1].Value = Convert.ToDouble(lstInvoiceTransactions[i].Flag__IT_Flag.ToString());
                    dataGridView1[31, i + 1].Value = lstInvoiceTransactions[i].RateType__IT_RateType.ToString(); 
                    dataGridView1[32, i + 1].Value = lstInvoiceTransactions[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = lstInvoiceTransactions[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstInvoiceTransactions[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstInvoiceTransactions[i].SubTotal__IT_SubTotal.ToString();
                    
                }
                // The grid totals are recalculated once, after all rows are in place, by the
                // shared grid helper called with "F".
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

                int SelectID = 0;
                SelectID = alstCustomer.SelId;
                // The reference grid is filled only when a customer is selected, that is, when
                // SelId is above 0.
                if (SelectID > 0)
                {

                    List<ABM6_reference.referenceM> olstName = new List<ABM6_reference.referenceM>();
                    referenceM oDetail = new referenceM(Program.MyCmp2, Program.oGlobal);

                    // Unlike the read in alstCustomer_SelIndexChanged, this one passes the
                    // document Id and "SR" as well as the customer id and "I".
                    olstName = oDetail.Read_Pending_references_RCPTPYMT_Edit_July_18(Convert.ToInt64(SelectID), "I", Id,"","SR");

                    int icount;
                    icount = olstName.Count;
                    Set_DataGridView();
                    // Row 1, column 11 of DataGridView2 gets the return total, or 0 when txtTotal
                    // is empty. double.Parse throws on non-numeric text, which ends the method
                    // through the catch.
                    if (txtTotal.Text.Length > 0)
                    {
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    }
                    else
                    {
                        DataGridView2[11, 1].Value = 0;
                    }

                    for (int i = 0; i < icount; i++)
                    {

                        // Each reference goes just above the current last row, so the last row
                        // stays last and references keep their read order. With 3 rows, the first
                        // goes to index 2, which pushes the old last row to 3, and the next goes
                        // to 3.
                        int rowIndx = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rowIndx, 1);
                        DataGridView2[0, rowIndx].Value = "I";
                        DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();
                        // Column 1 of the new row is replaced with a checkbox cell and starts
                        // unticked.
                        DataGridView2.Rows[rowIndx].Cells[1] = chkCell;
                        DataGridView2[1, rowIndx].Value = false;                       
                        DataGridView2[2, rowIndx].Value = olstName[i].Id__R_Id;
                        DataGridView2[3, rowIndx].Value = olstName[i].Type__R_Type;
                        DataGridView2[4, rowIndx].Value = olstName[i].No__R_No;
                        DataGridView2[5, rowIndx].Value = "";
                        DataGridView2[6, rowIndx].Value = olstName[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rowIndx].Value = "";
                        DataGridView2[8, rowIndx].Value = (olstName[i].Amount__R_Amt);
                        DataGridView2[9, rowIndx].Value = olstName[i].TotalAmountRcvd;
                        DataGridView2[10, rowIndx].Value = (olstName[i].AmountPending);
                        DataGridView2.Rows[rowIndx].DefaultCellStyle.BackColor = Color.Pink;
                        // A reference with any ItemDetail entries is ticked, and column 11 ends up
                        // with the amount of its last entry, since each one overwrites the one
                        // before. For example, entries of 100 and 50 leave 50.
                        for (int j = 0; j < olstName[i].ItemDetail.Count; j++)
                        {                            
                            DataGridView2[11, rowIndx].Value = olstName[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, rowIndx].Value = true;

                        }
                    }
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
        /// Lets through only digits, backspace (8) and a single '.'. Once the text already contains
        /// '.', another '.' is rejected. For example, with "12.5" typed, a '.' key is marked
        /// handled and ignored, while '7' is allowed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // Without a '.' in the text yet, a '.' is also allowed; every other non-digit
                    // key except backspace is blocked.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // PrintPreview is read from the "SalesReturnNew" section with "T" as the default,
                // so a missing entry ticks the box.
                string chkPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintPreview", "T");
                string BlnDesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                // Only "T" or "F" changes the checkbox; any other stored value leaves it as it
                // was.
                if (chkPrintPreview == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else if (chkPrintPreview == "F")
                {
                    this.chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesReturnVNTNew_Load(object sender, EventArgs e)
        {
            try
            {                
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // The theme is applied before UserStatus applies the user's rights to the form's
                // controls.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        
        private void alstCustomer_ShowList()
        {
            try
            {
                // The customer list is placed at fixed offsets (145, 110) from the gbWork group
                // box and limited to the customer group number.
                alstCustomer.X_Axis = gbWork.Location.X + 145;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When a customer is picked, fills the agent and city from the customer's account and
        /// lists their pending references in DataGridView2 with every row unticked. A SelId of 0 or
        /// below leaves the form as it is.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string SelText = alstCustomer.SelText;
                long SelID = alstCustomer.SelId;

                if (SelID > 0)
                {

                    //Fill City

                    ABM6_Account.Account oAccount = new ABM6_Account.Account();
                    oAccount = Program.ObjAccountDL.ReadAccountNew(SelID);
                    // The agent id is parsed from the string form of AgentId1, so the account's
                    // agent must hold an int value.
                    alstAgent.SelId = int.Parse(oAccount.AccDetails.AgentId1__AD_AgentId1.ToString());                    
                    alstAgent.SelText = oAccount.AccDetails.AgentName1;
                    txtCity.Text = oAccount.AccDetails.City__AD_City;


                    List<ABM6_reference.referenceM> olstName = new List<ABM6_reference.referenceM>();
                    referenceM oDetail = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // No document id is passed here, so these rows get no allocated amounts and
                    // none are ticked, unlike the rows Fillgv writes.
                    olstName = oDetail.Read_Pending_references_RCPTPYMT_New_July_18(Convert.ToInt64(alstCustomer.SelId), "I", "", "");
                    int icount;
                    icount = olstName.Count;
                    Set_DataGridView();
                    for (int i = 0; i < icount; i++)
                    {

                        // As in Fillgv, each reference is inserted just above the last row, so the
                        // last row of DataGridView2 stays at the bottom.
                        int rowIndx = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rowIndx, 1);
                        DataGridView2[0, rowIndx].Value = "I";
                        DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rowIndx].Cells[1] = chkCell;
                        DataGridView2[1, rowIndx].Value = false;
                        DataGridView2[2, rowIndx].Value = olstName[i].Id__R_Id;
                        DataGridView2[3, rowIndx].Value = olstName[i].Type__R_Type;
                        DataGridView2[4, rowIndx].Value = olstName[i].No__R_No;
                        DataGridView2[5, rowIndx].Value = "";
                        DataGridView2[6, rowIndx].Value = olstName[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rowIndx].Value = "";
                        DataGridView2[8, rowIndx].Value = (olstName[i].Amount__R_Amt);
                        DataGridView2[9, rowIndx].Value = olstName[i].TotalAmountRcvd;
                        DataGridView2[10, rowIndx].Value = (olstName[i].AmountPending);
                        DataGridView2.Rows[rowIndx].DefaultCellStyle.BackColor = Color.Pink;
                    }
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
        /// Lists only the sales-group accounts whose id equals the configured goods return account.
        /// When none match, a warning is shown and the combo stays empty, and Set_DataObject then
        /// cannot read a sales account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                long SalesRetAccId = Program.oGlobal.GoodsReturnAcc;
                List<ABM6_Account.Account> oAccountLst = new List<ABM6_Account.Account>();
                oAccountLst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", ""); ;
                if (oAccountLst.Count > 0)
                {
                    for (int i = 0; i < oAccountLst.Count; i++)
                    {
                        if (SalesRetAccId == oAccountLst[i].Id__AM_AccId)
                        {
                            cmbSales.Items.Add(new AmisysItem(oAccountLst[i].Name__AM_AccName.ToString(), oAccountLst[i].Id__AM_AccId));
                           
                        }
                    }
                }
                

                if (cmbSales.Items.Count > 0)
                {
                    // The first matching account is shown by setting the combo's text to that
                    // item's string.
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
                else
                {
                    MessageBox.Show("Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_ShowList()
        {
            try
            {
                // The agent list opens at offsets (650, 15) from gbWork, keeps the control's width
                // with a fixed height of 350, and lists the accounts of the agent group.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 15;
                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbGroup with "--ALL--" (value 0) first, then every item group, and shows the
        /// group whose id matches Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> lstItemGroup = new List<ABM6_Item.ItemGroup>();
                lstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstItemGroup.Count > 0)
                {
                    // "--ALL--" is shown first and stays shown when no group matches; with an
                    // empty group list the combo's text is not set here.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < lstItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGroup[i].Name__IM_ItemName.ToString(), lstItemGroup[i].Id__IM_ItemId));
                        if (lstItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Items[i + 1] is used because "--ALL--" sits at index 0. For example,
                            // a match at i = 2 shows Items[3].
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }                    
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
        /// Clears dataGridView1 and rebuilds its columns from the "SalesInvoiceNew" layout, with
        /// full-row selection and no new-row line. Row 0 is then hidden, and Fillgv adds its lines
        /// below that row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // The layout call must leave at least one row, or Rows[0] throws and the error is
                // reported through the catch.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> LstItems = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    LstItems.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].Id__Z_Id));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult res = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.No)
                {
                    return;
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
