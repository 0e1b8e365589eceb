/*
 * Turns the hand work and embroidery sections of a job work out form into two invoice objects and
 * appends each one to ObjInvoiceList. ObjInvoice1 is built from dataGridView2 and its controls,
 * and ObjInvoice2 from dataGridView3 and its controls. Each method copies header values from text
 * boxes, date pickers and selectors. It then rebuilds the invoice's item detail list and stock
 * summary list from the grid rows whose column 10 holds "I". Both methods read the form's
 * SaveFlag, prefix, invoice number and item selector, so the two invoices carry the same number
 * and item, and each returns false when its invoice was added and true when it stopped.
 */
#region NameSpace

using ObbeNix;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.OleDb;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using Weldano;


#endregion

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {
        #region User Defind Functions

        /// <summary>
        /// Description : Set Header Data
        /// </summary>
        public bool Set_DataObject2()
        {
            // A true result means stop: either the worker check failed or a step threw, and in
            // both cases ObjInvoice1 is not added to ObjInvoiceList. A false result means the
            // invoice was filled and appended. Any parse failure lands in the catch block below,
            // such as a non-numeric invoice number or a null grid cell read with ToString.
            try
            {
                // The invoice starts with the form's save mode, which may be changed to New below
                // when no id is known.
                ObjInvoice1.SaveFlag = SaveFlag;
                
                    // A count above 1 means the grid holds at least one row besides its last one,
                    // which the loops below never read. Only in that case is a worker required.
                    if (dataGridView2.Rows.Count > 1)
                    {
                        if (alstWorker1.SelId == 0)
                        {
                            MessageBox.Show("Select worker in HandWork Process", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            alstWorker1.Focus();
                            // Returns before any other field is written, so the invoice keeps its
                            // earlier values and is not added to the list.
                            return true;
                        }
                    }
              
                // An id in the box means an existing invoice is being saved again, while an empty
                // box forces New. long.Parse throws on non-numeric text, which the catch turns
                // into a true result.
                if (txtid1.Text != null && txtid1.Text.ToString() != "")
                {
                    ObjInvoice1.Id__IM_Id = long.Parse(txtid1.Text.ToString());
                }
                else
                {
                    ObjInvoice1.SaveFlag = "New";
                }
                ObjInvoice1.UserId__IM_UserId = Program.UserId;
                ObjInvoice1.Year__IM_Year = Program.CurrentYear;
                // The selected worker becomes the invoice's customer. With an empty grid the
                // worker check above is skipped, so this can be 0.
                ObjInvoice1.CustomerId__IM_CustId = alstWorker1.SelId;
                ObjInvoice1.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric number box, and the error is shown,
                // logged and reported as true.
                ObjInvoice1.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice1.Suffix__IM_Suffix = (txtSuffix1.Text.ToString());
                ObjInvoice1.InvoiceNumber__IM_InvoiceNo = (txtInvoiceNo.Text);
                ObjInvoice1.To__IM_To = (txtInvSuffix1.Text.ToString());
                // The entry date is stamped only when the form is in New mode, while the modified
                // date below is stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice1.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice1.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part drops the time of day.
                ObjInvoice1.Date__IM_Date = dtpDate1.Value.Date;
                ObjInvoice1.LRNo__IM_LRNo = (txtLrNo1.Text.ToString());
                ObjInvoice1.LRDate__IM_LRDate = dtpLrDate1.Value.Date;
                // The item selector is shared with the embroidery section, so both invoices get
                // the same value.
                ObjInvoice1.HasteId__IM_HasteId = (alstItem.SelId);
                // The cast expects cmbsales1 to hold AmisysItem entries. With nothing selected,
                // SelectedItem is null and the access throws into the catch.
                ObjInvoice1.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales1.SelectedItem).Value.ToString());
                ObjInvoice1.Remarks1__IM_Remarks1 = txtRemarks1.Text;
                // Each charge field is reset to zero first and then only set when its box has
                // text, so an empty box saves zero.
                ObjInvoice1.Chrg1Amt__IM_Chrg1Amt = 0;
                ObjInvoice1.Chrg2Amt__IM_Chrg2Amt = 0;
                ObjInvoice1.Chrg3Amt__IM_Chrg3Amt = 0;
                ObjInvoice1.Chrg4Amt__IM_Chrg4Amt = 0;
                ObjInvoice1.Chrg5Amt__IM_Chrg5Amt = 0;
                ObjInvoice1.Chrg9Amt__IM_Chrg9Amt = 0;
                if (txtrequiredPcs1.Text != null && txtrequiredPcs1.Text.ToString() != "")
                {
                    ObjInvoice1.Chrg1Amt__IM_Chrg1Amt =
                        Convert.ToDouble(txtrequiredPcs1.Text.ToString());
                }
                if (txtCutM1.Text != null && txtCutM1.Text.ToString() != "")
                {
                    ObjInvoice1.Chrg2Amt__IM_Chrg2Amt =
                        Convert.ToDouble(txtCutM1.Text.ToString());
                }
                if (txtMtrsM1.Text != null && txtMtrsM1.Text.ToString() != "")
                {
                    ObjInvoice1.Chrg3Amt__IM_Chrg3Amt =
                        Convert.ToDouble(txtMtrsM1.Text.ToString());
                }
                if (txtOPQty1.Text != null && txtOPQty1.Text.ToString() != "")
                {
                    ObjInvoice1.Chrg4Amt__IM_Chrg4Amt =
                        Convert.ToDouble(txtOPQty1.Text.ToString());
                }
                if (txtRate1.Text != null && txtRate1.Text.ToString() != "")
                {
                    ObjInvoice1.Chrg5Amt__IM_Chrg5Amt =
                         Convert.ToDouble(txtRate1.Text.ToString());
                }
                if (txtEXRate1.Text != null && txtEXRate1.Text.ToString() != "")
                {
                    ObjInvoice1.Chrg9Amt__IM_Chrg9Amt =
                        Convert.ToDouble(txtEXRate1.Text.ToString());
                }
                ObjInvoice1.PaymentRemarks__IM_PaymentRemarks = (txtJobRemarks1.Text.ToString());
                ObjInvoice1.DeliverDate__IM_DeliverDate = dtpJobIn1.Value.Date;
                // Example: required pcs 120 at rate 15.5 gives a bill amount of 1860. If either
                // box was left empty, that value counts as zero.
                ObjInvoice1.BillAmt__IM_BillAmt = ObjInvoice1.Chrg1Amt__IM_Chrg1Amt *
                                                     ObjInvoice1.Chrg5Amt__IM_Chrg5Amt;

                // Emptying the item list first lets the method run again for the same invoice
                // without duplicating rows. Removing from the last index down keeps the remaining
                // indexes valid while items are taken out.
                var ItemCnt = ObjInvoice1.InvoiceItemDetail.Count;
                if (ItemCnt > 0)
                {
                    for (var iCnt = ItemCnt - 1; iCnt >= 0; iCnt--)
                    {
                        ObjInvoice1.InvoiceItemDetail.Remove(ObjInvoice1.InvoiceItemDetail[iCnt]);
                    }
                }

                
                TransactionLogString =
                    "frmJobworkOutNewForBELSAREX ~ Set_DataObject Set Transaction Data Start().";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // The loop stops one short of Rows.Count, so the last grid row is never read. Only
                // rows whose column 10 reads "I" produce an item, and any other value skips the
                // row. A null in column 10 makes ToString throw, which ends the method through the
                // catch.
                for (int iCount = 0; iCount < dataGridView2.Rows.Count - 1; iCount++)
                {
                    if (dataGridView2[10, iCount].Value.ToString() == "I")
                    {
                        var ObjInvoiceItem = new JobworkTransaction();
                        // Serial numbers follow the grid row position plus one, so skipped rows
                        // leave gaps. For example, with rows 0 and 2 marked "I", the items get
                        // serial numbers 1 and 3.
                        ObjInvoiceItem.SrNo__IT_SrNo = iCount + 1;
                        ObjInvoiceItem.ItemId__IT_ItemId = Convert.ToInt64(dataGridView2[6, iCount].Value.ToString());
                        ObjInvoiceItem.Desc1__IT_Desc1 = (dataGridView2[12, iCount].Value.ToString());
                        ObjInvoiceItem.RMExtra1__IT_RMExtra1 = "M";
                        if (dataGridView2[13, iCount].Value != null)
                        {
                            ObjInvoiceItem.Desc4__IT_Desc4 = (dataGridView2[13, iCount].Value.ToString());
                        }
                        // Pieces, cut, metres and rate are copied only when column 20 has a value
                        // other than empty or "0". Otherwise those fields keep whatever a new
                        // JobworkTransaction holds. Column 20 supplies metres, stock quantity and
                        // invoice quantity alike.
                        if (dataGridView2[20, iCount].Value.ToString() != "" && dataGridView2[20, iCount].Value.ToString() != "0")
                        {
                            ObjInvoiceItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView2[17, iCount].Value.ToString());
                            ObjInvoiceItem.Cut__IT_Cut = Convert.ToDouble(dataGridView2[19, iCount].Value.ToString());
                            ObjInvoiceItem.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView2[20, iCount].Value.ToString());
                            ObjInvoiceItem.Rate__IT_Rate = Convert.ToDouble(dataGridView2[18, iCount].Value.ToString());
                            ObjInvoiceItem.StockQty__IT_StockQty = Convert.ToDouble(dataGridView2[20, iCount].Value.ToString());
                            ObjInvoiceItem.InvQty__IT_InvQty = Convert.ToDouble(dataGridView2[20, iCount].Value.ToString());
                        }
                        ObjInvoiceItem.RMExtra3__IT_RMExtra3 = "Self";
                        // Columns 16, 1 and 11 link the item back to the source row it came from.
                        // int.Parse and Int64.Parse throw on an empty cell.
                        ObjInvoiceItem.RefSrNo__IT_RefSrNo = int.Parse(dataGridView2[16, iCount].Value.ToString());
                        ObjInvoiceItem.RefId__IT_refId = Int64.Parse(dataGridView2[1, iCount].Value.ToString());
                        ObjInvoiceItem.RefType__IT_RefType = (dataGridView2[11, iCount].Value.ToString());
                        ObjInvoiceItem.PTR__IT_PTR = Convert.ToDouble(dataGridView2[21, iCount].Value.ToString());
                        if (dataGridView2[22, iCount].Value != null)
                        {
                            ObjInvoiceItem.Remark1__IT_Remark1 = (dataGridView2[22, iCount].Value.ToString());
                        }
                        // A non-empty column 23 overrides the rate taken from column 18 above,
                        // even when column 20 was empty and no rate was copied.
                        if (dataGridView2[23, iCount].Value != null && dataGridView2[23, iCount].Value.ToString() != "")
                        {
                            ObjInvoiceItem.Rate__IT_Rate = Convert.ToDouble(dataGridView2[23, iCount].Value.ToString());
                        }
                        // Example: cut 2.5 from column 19 and rate 40 from column 18 give 100. If
                        // column 23 holds 44, the subtotal becomes 110.
                        ObjInvoiceItem.SubTotal__IT_SubTotal = ObjInvoiceItem.Cut__IT_Cut *
                                                               ObjInvoiceItem.Rate__IT_Rate;
                        ObjInvoice1.InvoiceItemDetail.Add(ObjInvoiceItem);
                    }
                }

                // The stock summary is emptied in one step before it is rebuilt, so repeated calls
                // do not stack old entries.
                ItemCnt = ObjInvoice1.StockSummory.Count;
                if (ItemCnt > 0)
                {
                    ObjInvoice1.StockSummory.Clear();
                }
                // Uses the same row filter as the item loop, plus a further rule: a row adds a
                // stock entry only when column 20 is present, non-empty and not "0". A row can
                // therefore add an item but no stock entry.
                for (var iCount = 0; iCount < dataGridView2.Rows.Count - 1; iCount++)
                {
                    if (dataGridView2[10, iCount].Value.ToString() == "I")
                    {
                        if (dataGridView2[20, iCount].Value != null)
                        {
                            if (dataGridView2[20, iCount].Value.ToString() != "" && dataGridView2[20, iCount].Value.ToString() != "0")
                            {
                                var objitemstock = new Stockreference();
                                objitemstock.UserId__SR_UserId = Program.UserId;
                                objitemstock.Year__SR_Year = Program.CurrentYear;
                                objitemstock.Date__SR_Date = dtpDate1.Value.Date;
                                objitemstock.InvNo__SR_InvNo = (txtInvoiceNo.Text.ToString());
                                // Each stock entry takes its worker, date, invoice number and
                                // prefix from this section's header rather than from the row.
                                objitemstock.AccId__SR_AccId = alstWorker1.SelId;
                                objitemstock.Type__SR_Type = (txtPrefix.Text.ToString());
                                objitemstock.SrNo__SR_SRNo = int.Parse(dataGridView2[16, iCount].Value.ToString());
                                objitemstock.BaleNo__SR_BaleNo = (dataGridView2[12, iCount].Value.ToString());
                                objitemstock.StockFlag = "T";
                                objitemstock.ItemId__SR_ItemId = Convert.ToInt64(dataGridView2[6, iCount].Value.ToString());
                                if (dataGridView2[20, iCount].Value.ToString() != "" && dataGridView2[20, iCount].Value.ToString() != "0")
                                {
                                    objitemstock.Mtrs__SR_Mtrs = Convert.ToDouble(dataGridView2[20, iCount].Value.ToString());
                                    objitemstock.Qty__SR_Qty = Convert.ToDouble(dataGridView2[17, iCount].Value.ToString());
                                    objitemstock.Rate__SR_Rate = Convert.ToDouble(dataGridView2[18, iCount].Value.ToString());
                                    objitemstock.RefNo__SR_RefNo = (dataGridView2[19, iCount].Value.ToString());
                                }
                                if (dataGridView2[22, iCount].Value != null)
                                {
                                    objitemstock.Remarks__SR_Remarks = (dataGridView2[22, iCount].Value.ToString());
                                }
                               
                                objitemstock.RefId__SR_RefId = Int64.Parse(dataGridView2[1, iCount].Value.ToString());
                                objitemstock.RefType__SR_RefType = (dataGridView2[11, iCount].Value.ToString());
                                // Column 15 holds the row's full quantity and the metres value is
                                // the amount given now. Only an exact match marks the reference
                                // cleared with "T": 50 and 50 give "T", while 50 and 30 give "F".
                                // The comparison is exact on doubles, so any rounding difference
                                // counts as not cleared.
                                var ActPcs = Convert.ToDouble(dataGridView2[15, iCount].Value.ToString());
                                var GivePcs = objitemstock.Mtrs__SR_Mtrs;
                                var diff = ActPcs - GivePcs;
                                if (diff == 0)
                                {
                                    objitemstock.Clear__SR_Clear = "T";
                                }
                                else
                                {
                                    objitemstock.Clear__SR_Clear = "F";
                                }
                                ObjInvoice1.StockSummory.Add(objitemstock);
                            }
                        }
                    }

                }

                // Each successful call appends ObjInvoice1 to ObjInvoiceList, and the method does
                // not look for an earlier copy in the list.
                ObjInvoiceList.Add(ObjInvoice1);

                return false;
            }
            catch (Exception expErr)
            {
                // The message holds the form name, method name, error text and source. It is shown
                // to the user and written to the exception log, and the true result tells the
                // caller to stop.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " +
                             expErr.Message + " Source : " + expErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Fills ObjInvoice2 for the embroidery section from dataGridView3, alstWorker2, cmbsales2
        /// and the boxes and pickers ending in 2. It follows Set_DataObject2 step by step, with the
        /// same column positions, the same rebuilding of item and stock lists, and the same meaning
        /// of true for stop and false for added. The prefix, invoice number and item come from the
        /// same controls as the hand work section.
        /// </summary>
        public bool Set_DataObject3()
        {
            try
            {
                ObjInvoice2.SaveFlag = SaveFlag;
               
                    if (dataGridView3.Rows.Count > 1)
                    {
                        // When the grid has at least one readable row, an unselected worker stops
                        // the method and moves focus to the selector.
                        if (alstWorker2.SelId == 0)
                        {
                            MessageBox.Show("Select worker in Emberoidery Process", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            alstWorker2.Focus();
                            return true;
                        }
                    }
                
                // As for hand work, an empty id box marks ObjInvoice2 as New, and non-numeric text
                // throws into the catch.
                if (txtid2.Text != null && txtid2.Text.ToString() != "")
                {
                    ObjInvoice2.Id__IM_Id = long.Parse(txtid2.Text.ToString());
                }
                else
                {
                    ObjInvoice2.SaveFlag = "New";
                }
                ObjInvoice2.UserId__IM_UserId = Program.UserId;
                ObjInvoice2.Year__IM_Year = Program.CurrentYear;
                ObjInvoice2.CustomerId__IM_CustId = alstWorker2.SelId;
                ObjInvoice2.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice2.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice2.Suffix__IM_Suffix = (txtSuffix2.Text.ToString());
                ObjInvoice2.InvoiceNumber__IM_InvoiceNo = (txtInvoiceNo.Text);
                ObjInvoice2.To__IM_To = (txtInvSuffix2.Text.ToString());
                // The entry date is set only on a New form, while the modified date is set on
                // every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice2.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice2.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice2.Date__IM_Date = dtpDate2.Value.Date;
                ObjInvoice2.LRNo__IM_LRNo = (txtLrNo2.Text.ToString());
                ObjInvoice2.LRDate__IM_LRDate = dtpLrDate2.Value.Date;
                ObjInvoice2.HasteId__IM_HasteId = (alstItem.SelId);
                // Needs an AmisysItem selected in cmbsales2, otherwise the access throws into the
                // catch.
                ObjInvoice2.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales2.SelectedItem).Value.ToString());
                ObjInvoice2.Remarks1__IM_Remarks1 = txtRemarks2.Text;
                ObjInvoice2.Chrg1Amt__IM_Chrg1Amt = 0;
                ObjInvoice2.Chrg2Amt__IM_Chrg2Amt = 0;
                ObjInvoice2.Chrg3Amt__IM_Chrg3Amt = 0;
                ObjInvoice2.Chrg4Amt__IM_Chrg4Amt = 0;
                ObjInvoice2.Chrg5Amt__IM_Chrg5Amt = 0;
                ObjInvoice2.Chrg9Amt__IM_Chrg9Amt = 0;
                // Each charge box left empty keeps the zero set above, and filled boxes are parsed
                // with the current culture.
                if (txtrequiredPcs2.Text != null && txtrequiredPcs2.Text.ToString() != "")
                {
                    ObjInvoice2.Chrg1Amt__IM_Chrg1Amt =
                        Convert.ToDouble(txtrequiredPcs2.Text.ToString());
                }
                if (txtCutM2.Text != null && txtCutM2.Text.ToString() != "")
                {
                    ObjInvoice2.Chrg2Amt__IM_Chrg2Amt =
                        Convert.ToDouble(txtCutM2.Text.ToString());
                }
                if (txtMtrsM2.Text != null && txtMtrsM2.Text.ToString() != "")
                {
                    ObjInvoice2.Chrg3Amt__IM_Chrg3Amt =
                        Convert.ToDouble(txtMtrsM2.Text.ToString());
                }
                if (txtOPQty2.Text != null && txtOPQty2.Text.ToString() != "")
                {
                    ObjInvoice2.Chrg4Amt__IM_Chrg4Amt =
                        Convert.ToDouble(txtOPQty2.Text.ToString());
                }
                if (txtRate2.Text != null && txtRate2.Text.ToString() != "")
                {
                    ObjInvoice2.Chrg5Amt__IM_Chrg5Amt =
                         Convert.ToDouble(txtRate2.Text.ToString());
                }
                if (txtEXRate2.Text != null && txtEXRate2.Text.ToString() != "")
                {
                    ObjInvoice2.Chrg9Amt__IM_Chrg9Amt =
                        Convert.ToDouble(txtEXRate2.Text.ToString());
                }
                ObjInvoice2.PaymentRemarks__IM_PaymentRemarks = (txtJobRemarks2.Text.ToString());
                ObjInvoice2.DeliverDate__IM_DeliverDate = dtpJobIn2.Value.Date;
                // As for hand work, required pcs times rate. Empty boxes count as zero.
                ObjInvoice2.BillAmt__IM_BillAmt = ObjInvoice2.Chrg1Amt__IM_Chrg1Amt *
                                                     ObjInvoice2.Chrg5Amt__IM_Chrg5Amt;

                // Emptied from the end backwards before rebuilding, so repeated calls do not stack
                // old items.
                var ItemCnt = ObjInvoice2.InvoiceItemDetail.Count;
                if (ItemCnt > 0)
                {
                    for (var iCnt = ItemCnt - 1; iCnt >= 0; iCnt--)
                    {
                        ObjInvoice2.InvoiceItemDetail.Remove(ObjInvoice2.InvoiceItemDetail[iCnt]);
                    }
                }

                TransactionLogString =
                    "frmJobworkOutNewForBELSAREX ~ Set_DataObject Set Transaction Data Start().";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Reads every grid row except the last and keeps only rows with "I" in column 10.
                for (int iCount = 0; iCount < dataGridView3.Rows.Count - 1; iCount++)
                {
                    if (dataGridView3[10, iCount].Value.ToString() == "I")
                    {
                        var ObjInvoiceItem = new JobworkTransaction();
                        // The serial number is the row position plus one, with gaps where rows are
                        // skipped.
                        ObjInvoiceItem.SrNo__IT_SrNo = iCount + 1;
                        ObjInvoiceItem.ItemId__IT_ItemId = Convert.ToInt64(dataGridView3[6, iCount].Value.ToString());
                        ObjInvoiceItem.Desc1__IT_Desc1 = (dataGridView3[12, iCount].Value.ToString());
                        ObjInvoiceItem.RMExtra1__IT_RMExtra1 = "M";
                        if (dataGridView3[13, iCount].Value != null)
                        {
                            ObjInvoiceItem.Desc4__IT_Desc4 = (dataGridView3[13, iCount].Value.ToString());
                        }
                        // Column 20 decides whether pieces, cut, metres, rate and the two
                        // quantities are copied from columns 17 to 20.
                        if (dataGridView3[20, iCount].Value.ToString() != "" && dataGridView3[20, iCount].Value.ToString() != "0")
                        {
                            ObjInvoiceItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView3[17, iCount].Value.ToString());
                            ObjInvoiceItem.Cut__IT_Cut = Convert.ToDouble(dataGridView3[19, iCount].Value.ToString());
                            ObjInvoiceItem.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView3[20, iCount].Value.ToString());
                            ObjInvoiceItem.Rate__IT_Rate = Convert.ToDouble(dataGridView3[18, iCount].Value.ToString());
                            ObjInvoiceItem.StockQty__IT_StockQty = Convert.ToDouble(dataGridView3[20, iCount].Value.ToString());
                            ObjInvoiceItem.InvQty__IT_InvQty = Convert.ToDouble(dataGridView3[20, iCount].Value.ToString());
                        }
                        ObjInvoiceItem.RMExtra3__IT_RMExtra3 = "Self";
                        ObjInvoiceItem.RefSrNo__IT_RefSrNo = int.Parse(dataGridView3[16, iCount].Value.ToString());
                        ObjInvoiceItem.RefId__IT_refId = Int64.Parse(dataGridView3[1, iCount].Value.ToString());
                        ObjInvoiceItem.RefType__IT_RefType = (dataGridView3[11, iCount].Value.ToString());
                        ObjInvoiceItem.PTR__IT_PTR = Convert.ToDouble(dataGridView3[21, iCount].Value.ToString());
                        if (dataGridView3[22, iCount].Value != null)
                        {
                            ObjInvoiceItem.Remark1__IT_Remark1 = (dataGridView3[22, iCount].Value.ToString());
                        }
                        // Column 23, when filled, replaces the rate from column 18 before the
                        // subtotal is taken.
                        if (dataGridView3[23, iCount].Value != null && dataGridView3[23, iCount].Value.ToString() != "")
                        {
                            ObjInvoiceItem.Rate__IT_Rate = Convert.ToDouble(dataGridView3[23, iCount].Value.ToString());
                        }
                        // The subtotal is cut times the final rate, so cut 3 at rate 25 gives 75.
                        ObjInvoiceItem.SubTotal__IT_SubTotal = ObjInvoiceItem.Cut__IT_Cut *
                                                               ObjInvoiceItem.Rate__IT_Rate;
                        ObjInvoice2.InvoiceItemDetail.Add(ObjInvoiceItem);
                    }
                }

                // Cleared before rebuilding, as with the item list.
                ItemCnt = ObjInvoice2.StockSummory.Count;
                if (ItemCnt > 0)
                {
                    ObjInvoice2.StockSummory.Clear();
                }
                for (var iCount = 0; iCount < dataGridView3.Rows.Count - 1; iCount++)
                {
                    if (dataGridView3[10, iCount].Value.ToString() == "I")
                    {
                        if (dataGridView3[20, iCount].Value != null)
                        {
                            // Only rows with a metre value in column 20 other than empty or "0"
                            // become stock entries.
                            if (dataGridView3[20, iCount].Value.ToString() != "" && dataGridView3[20, iCount].Value.ToString() != "0")
                            {
                                var objitemstock = new Stockreference();
                                objitemstock.UserId__SR_UserId = Program.UserId;
                                objitemstock.Year__SR_Year = Program.CurrentYear;
                                objitemstock.Date__SR_Date = dtpDate2.Value.Date;
                                objitemstock.InvNo__SR_InvNo = (txtInvoiceNo.Text.ToString());
                                // Stock entries are booked to the embroidery worker and this
                                // section's date, but share the invoice number and prefix with
                                // hand work.
                                objitemstock.AccId__SR_AccId = alstWorker2.SelId;
                                objitemstock.Type__SR_Type = (txtPrefix.Text.ToString());
                                objitemstock.SrNo__SR_SRNo = int.Parse(dataGridView3[16, iCount].Value.ToString());
                                objitemstock.BaleNo__SR_BaleNo = (dataGridView3[12, iCount].Value.ToString());
                                objitemstock.StockFlag = "T";
                                objitemstock.ItemId__SR_ItemId = Convert.ToInt64(dataGridView3[6, iCount].Value.ToString());
                                if (dataGridView3[20, iCount].Value.ToString() != "" && dataGridView3[20, iCount].Value.ToString() != "0")
                                {
                                    objitemstock.Mtrs__SR_Mtrs = Convert.ToDouble(dataGridView3[20, iCount].Value.ToString());
                                    objitemstock.Qty__SR_Qty = Convert.ToDouble(dataGridView3[17, iCount].Value.ToString());
                                    objitemstock.Rate__SR_Rate = Convert.ToDouble(dataGridView3[18, iCount].Value.ToString());
                                    objitemstock.RefNo__SR_RefNo = (dataGridView3[19, iCount].Value.ToString());
                                }
                                if (dataGridView3[22, iCount].Value != null)
                                {
                                    objitemstock.Remarks__SR_Remarks = (dataGridView3[22, iCount].Value.ToString());
                                }
                                
                                objitemstock.RefId__SR_RefId = Int64.Parse(dataGridView3[1, iCount].Value.ToString());
                                objitemstock.RefType__SR_RefType = (dataGridView3[11, iCount].Value.ToString());
                                // "T" is set only when column 15 exactly equals the metres given:
                                // 40 and 40 give "T", while 40 and 25 give "F".
                                var ActPcs = Convert.ToDouble(dataGridView3[15, iCount].Value.ToString());
                                var GivePcs = objitemstock.Mtrs__SR_Mtrs;
                                var diff = ActPcs - GivePcs;
                                if (diff == 0)
                                {
                                    objitemstock.Clear__SR_Clear = "T";
                                }
                                else
                                {
                                    objitemstock.Clear__SR_Clear = "F";
                                }
                                ObjInvoice2.StockSummory.Add(objitemstock);
                            }
                        }
                    }

                }

                // Appended to the same ObjInvoiceList as the hand work invoice, only when every
                // step above succeeded.
                ObjInvoiceList.Add(ObjInvoice2);

                return false;
            }
            catch (Exception expErr)
            {
                // On any exception the error is shown and logged, and the method returns true
                // without adding ObjInvoice2.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " +
                             expErr.Message + " Source : " + expErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        #endregion
    }
}
