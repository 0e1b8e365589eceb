/*
 * Moves job-work-out data between the form's grids and invoice objects. Set_DataObject6 copies
 * header fields and the rows of dataGridView6 into ObjInvoice6, rebuilds its item-detail and
 * stock-summary lists, and appends it to ObjInvoiceList. It returns true to tell the caller to
 * stop, either because validation failed or because an exception was shown and logged, and false
 * once the object is complete. Fillgv, Fillgv2 and Fillgv3 load the same two data-layer reads for
 * a record Id into dataGridView1, 2 and 3 and then call Grig_Calculat. Fillgv_Extra fills dg2 and
 * writes column totals into its last row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Voucher.Defination;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {
        /// <summary>
        /// The return value is inverted from a usual success flag: true means stop and false means
        /// ObjInvoice6 was filled and queued. Every loop below runs to Rows.Count - 1 and so skips
        /// the grid's last row. That is why Count &gt; 1 is the test for "at least one row other
        /// than the last".
        /// </summary>
        public bool Set_DataObject6()
        {
            try
            {
                // The form's SaveFlag is copied first so that the empty-Id branch below can still
                // override it on the object.
                ObjInvoice6.SaveFlag = this.SaveFlag;


                if (dataGridView6.Rows.Count > 1)
                {
                    // SelId 0 means no worker was picked. The method returns true before any field
                    // is written, so ObjInvoice6 keeps whatever it held from an earlier call.
                    if (alstWorker6.SelId == 0)
                    {
                        MessageBox.Show("Select worker in Manual Process", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstWorker6.Focus();
                        return true;
                    }
                }

                // A value in txtid6 marks an existing record and becomes the object's Id. An empty
                // box forces the object's SaveFlag to "New" whatever the form's flag says.
                // long.Parse throws on non-numeric text, which the catch turns into a true result.
                if (txtid6.Text != null && txtid6.Text.ToString() != "")
                {
                    ObjInvoice6.Id__IM_Id = long.Parse(txtid6.Text.ToString());
                }
                else
                {
                    ObjInvoice6.SaveFlag = "New";
                }
                

                ObjInvoice6.UserId__IM_UserId = Program.UserId;
                ObjInvoice6.Year__IM_Year = Program.CurrentYear;
                ObjInvoice6.CustomerId__IM_CustId = alstWorker6.SelId;
                ObjInvoice6.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws FormatException when txtInvNo is empty or not a whole number.
                // The catch block then reports the error and the method returns true.
                ObjInvoice6.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice6.Suffix__IM_Suffix = txtSuffix6.Text.ToString();
                ObjInvoice6.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice6.To__IM_To = txtInvSuffix6.Text.ToString();
                // This test reads the form's own SaveFlag, not ObjInvoice6.SaveFlag set above.
                // EntryDate is therefore stamped only when the form itself is in "New" mode, while
                // ModifiedDate is stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice6.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice6.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice6.Date__IM_Date = dtpDate6.Value.Date;
                ObjInvoice6.LRNo__IM_LRNo = txtLrNo6.Text.ToString();
                ObjInvoice6.LRDate__IM_LRDate = dtpLrDate6.Value.Date;
                ObjInvoice6.HasteId__IM_HasteId = alstItem.SelId;
                // The selected combo item is cast to AmisysItem and its Value is parsed as an int.
                // With nothing selected, SelectedItem is null and the cast-then-member access
                // throws, which lands in the catch.
                ObjInvoice6.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales6.SelectedItem).Value.ToString());
                ObjInvoice6.Remarks1__IM_Remarks1 = txtRemarks6.Text;

                ObjInvoice6.Chrg1Amt__IM_Chrg1Amt = 0;
                ObjInvoice6.Chrg2Amt__IM_Chrg2Amt = 0;
                ObjInvoice6.Chrg3Amt__IM_Chrg3Amt = 0;
                ObjInvoice6.Chrg4Amt__IM_Chrg4Amt = 0;
                ObjInvoice6.Chrg5Amt__IM_Chrg5Amt = 0;
                ObjInvoice6.Chrg9Amt__IM_Chrg9Amt = 0;
                if (txtrequiredPcs6.Text != null && txtrequiredPcs6.Text.ToString() != "")
                {
                    ObjInvoice6.Chrg1Amt__IM_Chrg1Amt = (Convert.ToDouble(txtrequiredPcs6.Text.ToString()));
                }
                if (txtCutM6.Text != null && txtCutM6.Text.ToString() != "")
                {
                    ObjInvoice6.Chrg2Amt__IM_Chrg2Amt = (Convert.ToDouble(txtCutM6.Text.ToString()));
                }
                if (txtMtrsM6.Text != null && txtMtrsM6.Text.ToString() != "")
                {
                    ObjInvoice6.Chrg3Amt__IM_Chrg3Amt = (Convert.ToDouble(txtMtrsM6.Text.ToString()));
                }
                if (txtOPQty6.Text != null && txtOPQty6.Text.ToString() != "")
                {
                    ObjInvoice6.Chrg4Amt__IM_Chrg4Amt = (Convert.ToDouble(txtOPQty6.Text.ToString()));
                }
                if (txtRate6.Text != null && txtRate6.Text.ToString() != "")
                {
                    ObjInvoice6.Chrg5Amt__IM_Chrg5Amt = (Convert.ToDouble(txtRate6.Text.ToString()));
                }
                if (txtEXRate6.Text != null && txtEXRate6.Text.ToString() != "")
                {
                    ObjInvoice6.Chrg9Amt__IM_Chrg9Amt = (Convert.ToDouble(txtEXRate6.Text.ToString()));
                }
                ObjInvoice6.PaymentRemarks__IM_PaymentRemarks = txtJobRemarks6.Text.ToString();
                ObjInvoice6.DeliverDate__IM_DeliverDate = dtpJobIn6.Value.Date;
                // The bill amount is Chrg1 times Chrg5, that is the value from txtrequiredPcs6
                // times the value from txtRate6. For example, 120 and 15.5 give 1860. If either
                // box is empty, its charge stays 0 and so does the bill.
                ObjInvoice6.BillAmt__IM_BillAmt = (ObjInvoice6.Chrg1Amt__IM_Chrg1Amt * ObjInvoice6.Chrg5Amt__IM_Chrg5Amt);


                // Items are removed from the highest index down so the remaining indexes stay
                // valid while removing. The list is emptied so that repeated calls rebuild it
                // rather than appending duplicates.
                int cnt = ObjInvoice6.InvoiceItemDetail.Count;
                if (cnt > 0)
                {
                    for (int i = cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice6.InvoiceItemDetail.Remove(ObjInvoice6.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmJobworkOutNewForBELSAREX ~ Set_DataObject Set Transaction Data Start().";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Only rows whose column 10 reads "I" become transactions. Calling ToString on a
                // null cell value throws, so column 10 must be filled on every row before the
                // last.
                for (int i = 0; i < dataGridView6.Rows.Count - 1; i++)
                {
                    if (this.dataGridView6[10, i].Value.ToString() == "I")
                    {
                        JobworkTransaction ObjTrans = new JobworkTransaction();

                        // SrNo is the grid row index plus one, not a running count of included
                        // rows. If only rows 0 and 2 are "I", they get SrNo 1 and 3.
                        ObjTrans.SrNo__IT_SrNo = i + 1;
                        // Columns used here: 6 is the item id, 12 goes to Desc1 and 13 goes to
                        // Desc4. Column 13 is optional.
                        ObjTrans.ItemId__IT_ItemId = Convert.ToInt64(this.dataGridView6[6, i].Value.ToString());
                        ObjTrans.Desc1__IT_Desc1 = this.dataGridView6[12, i].Value.ToString();
                        ObjTrans.RMExtra1__IT_RMExtra1 = "M";
                        if (this.dataGridView6[13, i].Value != null)
                        {
                            ObjTrans.Desc4__IT_Desc4 = this.dataGridView6[13, i].Value.ToString();
                        }
                        // Quantities are copied only when column 20 holds something other than ""
                        // or "0". Otherwise Pcs, Cut, Mtrs, Rate, StockQty and InvQty keep their
                        // defaults. The column 20 meters value is written to Mtrs, StockQty and
                        // InvQty alike.
                        if (this.dataGridView6[20, i].Value.ToString() != "" && this.dataGridView6[20, i].Value.ToString() != "0")
                        {
                            ObjTrans.Pcs__IT_Pcs = Convert.ToDouble(this.dataGridView6[17, i].Value.ToString());
                            ObjTrans.Cut = Convert.ToDouble(this.dataGridView6[19, i].Value.ToString());
                            ObjTrans.Mtrs__IT_Mtrs = Convert.ToDouble(this.dataGridView6[20, i].Value.ToString());
                            ObjTrans.Rate__IT_Rate = Convert.ToDouble(this.dataGridView6[18, i].Value.ToString());
                            ObjTrans.StockQty__IT_StockQty = Convert.ToDouble(this.dataGridView6[20, i].Value.ToString());
                            ObjTrans.InvQty = Convert.ToDouble(this.dataGridView6[20, i].Value.ToString());
                        }
                        ObjTrans.RMExtra3__IT_RMExtra3 = "Self";
                        // Column 16 is the reference serial, column 1 the reference id and column
                        // 11 the reference type. int.Parse and long.Parse throw on blanks, so
                        // these cells need numeric text.
                        ObjTrans.RefSrNo__IT_RefSrNo = int.Parse(this.dataGridView6[16, i].Value.ToString());
                        ObjTrans.RefId__IT_refId = long.Parse(this.dataGridView6[1, i].Value.ToString());
                        ObjTrans.RefType__IT_RefType = this.dataGridView6[11, i].Value.ToString();
                        if (this.dataGridView6[21, i].Value != null)
                        {
                            ObjTrans.PTR__IT_PTR = Convert.ToDouble(this.dataGridView6[21, i].Value.ToString());
                        }
                        if (this.dataGridView6[22, i].Value != null)
                        {
                            ObjTrans.Remark1__IT_Remark1 = this.dataGridView6[22, i].Value.ToString();
                        }

                        // A non-empty column 23 overrides the rate taken from column 18, so the
                        // later column wins when both are filled.
                        if (this.dataGridView6[23, i].Value != null && this.dataGridView6[23, i].Value.ToString() != "")
                        {
                            ObjTrans.Rate__IT_Rate = Convert.ToDouble(this.dataGridView6[23, i].Value.ToString());
                        }
                        // SubTotal is Cut times the final rate. For example, a cut of 2.5 at rate
                        // 40 gives 100. When column 20 was blank or "0", Cut stays at its default,
                        // so SubTotal comes out as Cut × Rate from those defaults.
                        ObjTrans.SubTotal__IT_SubTotal = ObjTrans.Cut * ObjTrans.Rate__IT_Rate;

                        ObjInvoice6.InvoiceItemDetail.Add(ObjTrans);
                    }
                }


                // The stock summary is cleared before a second pass over the same grid rows, again
                // so repeated calls do not pile up entries.
                cnt = ObjInvoice6.StockSummory.Count;
                if (cnt > 0)
                {
                    ObjInvoice6.StockSummory.Clear();
                }

                // This pass adds a stock entry only for "I" rows whose column 20 is non-null and
                // not "" or "0". A row can therefore yield an item transaction above but no stock
                // entry here.
                for (int i = 0; i < dataGridView6.Rows.Count - 1; i++)
                {
                    if (this.dataGridView6[10, i].Value.ToString() == "I")
                    {
                        if (this.dataGridView6[20, i].Value != null)
                        {
                            if (this.dataGridView6[20, i].Value.ToString() != "" && this.dataGridView6[20, i].Value.ToString() != "0")
                            { 
                                Stockreference ObjStock = new Stockreference();

                                ObjStock.UserId__SR_UserId = Program.UserId;
                                ObjStock.Year__SR_Year = Program.CurrentYear;
                                // Header values (user, year, date, invoice number, worker account
                                // and prefix) are repeated on every stock entry. The prefix text
                                // goes into the entry's Type field.
                                ObjStock.Date__SR_Date = this.dtpDate6.Value.Date;
                                
                                ObjStock.InvNo__SR_InvNo = this.txtInvoiceNo.Text.ToString();
                                ObjStock.AccId__SR_AccId = (long)alstWorker6.SelId;
                                ObjStock.Type__SR_Type = this.txtPrefix.Text.ToString();

                                // Column 16 becomes the stock serial, column 12 the bale number
                                // and column 6 the item id, each with StockFlag "T".
                                ObjStock.SrNo__SR_SRNo = int.Parse(this.dataGridView6[16, i].Value.ToString());
                                ObjStock.BaleNo__SR_BaleNo = this.dataGridView6[12, i].Value.ToString();
                                ObjStock.StockFlag = "T";
                                ObjStock.ItemId__SR_ItemId = Convert.ToInt64(this.dataGridView6[6, i].Value.ToString());
                                if (this.dataGridView6[20, i].Value.ToString()!= "" && this.dataGridView6[20, i].Value.ToString() != "0")
                                {
                                    // Mtrs comes from column 20, Qty from column 17 and Rate from
                                    // column 18. RefNo takes the raw text of column 19, which the
                                    // Fillgv loaders fill with either the cut or a reference
                                    // number.
                                    ObjStock.Mtrs__SR_Mtrs = Convert.ToDouble(this.dataGridView6[20, i].Value.ToString());
                                    ObjStock.Qty__SR_Qty = Convert.ToDouble(this.dataGridView6[17, i].Value.ToString());
                                    ObjStock.Rate__SR_Rate = Convert.ToDouble(this.dataGridView6[18, i].Value.ToString());
                                    ObjStock.RefNo__SR_RefNo = this.dataGridView6[19, i].Value.ToString();
                                }
                                if (this.dataGridView6[22, i].Value != null)
                                {
                                    ObjStock.Remarks__SR_Remarks = this.dataGridView6[22, i].Value.ToString();
                                }
                                ObjStock.RefId__SR_RefId = long.Parse(this.dataGridView6[1, i].Value.ToString());
                                ObjStock.RefType__SR_RefType = this.dataGridView6[11, i].Value.ToString();

                                // Column 15 holds the balance meters, which the loaders fill from
                                // PendingMtrs or, for transaction rows, from the meters
                                // themselves. A null or blank cell leaves the balance at 0.
                                double BalMtrs = 0;
                                if (this.dataGridView6[15, i].Value != null)
                                {
                                    if (this.dataGridView6[15, i].Value.ToString() != "")
                                    {
                                        BalMtrs = Convert.ToDouble(this.dataGridView6[15, i].Value.ToString());
                                    }
                                }
                                double CurMtrs = ObjStock.Mtrs__SR_Mtrs;
                                // An entry is marked cleared ("T") only when its meters use up the
                                // balance exactly. For example, a balance of 50 with 50 taken
                                // gives T, while 50 with 30 taken gives F. The test is exact
                                // double equality, so any remainder at all gives F. A blank
                                // balance of 0 with nonzero meters also gives F.
                                if ((BalMtrs - CurMtrs) == 0)
                                {
                                    ObjStock.Clear__SR_Clear = "T";
                                }
                                else
                                {
                                    ObjStock.Clear__SR_Clear = "F";
                                }
                                ObjInvoice6.StockSummory.Add(ObjStock);
                            }
                        }
                    }
                }

                // Only reached when every step succeeded. The filled ObjInvoice6 is appended to
                // ObjInvoiceList for the caller to save.
                ObjInvoiceList.Add(ObjInvoice6);
                return false;
            }
            catch (Exception ex)
            {
                // Every failure in the method ends here. The message holds the form name, the
                // method name found by reflection, and the exception's message and source. It is
                // shown to the user, written to the exception log, and the method returns true.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Rebuilds dataGridView1 for record Id from two reads. Stock-reference rows are added
        /// first, then job-work transaction rows are inserted before the grid's last row.
        /// blnGridChanged stays false while cells are written and is set true just before
        /// Grig_Calculat runs.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<Stockreference> lst = new List<Stockreference>();
                lst = this.ObjJobworkDL.Read_Transaction_Item_BELSAREX(Id);
                blnGridChanged = false;
                // Rows are cleared and then added one per list entry, so row index i lines up with
                // lst[i] in this loop.
                dataGridView1.Rows.Clear();
                for (int i = 0; i < lst.Count; i++)
                {
                    this.dataGridView1.Rows.Add();
                    // Column 0 is a display counter starting at 1. Column 10 is set to "I" on
                    // every loaded row, which is the marker the save routine looks for.
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = lst[i].RefId__SR_RefId.ToString();
                    dataGridView1[4, i].Value = lst[i].InvNo__SR_InvNo.ToString();
                    // The date is stored as dd/MM/yyyy text, not as a DateTime cell value.
                    dataGridView1[5, i].Value = lst[i].Date__SR_Date.ToString("dd/MM/yyyy");
                    dataGridView1[6, i].Value = lst[i].ItemId__SR_ItemId.ToString();
                    dataGridView1[7, i].Value = lst[i].ItemName.ToString();
                    dataGridView1[8, i].Value = lst[i].AccId__SR_AccId.ToString();
                    dataGridView1[9, i].Value = lst[i].AccName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[11, i].Value = lst[i].RefType__SR_RefType.ToString();
                    dataGridView1[12, i].Value = lst[i].BaleNo__SR_BaleNo.ToString();
                    // Item remarks are optional, so column 13 is left untouched when they are
                    // null.
                    if (lst[i].ItRemarks != null)
                    {
                        dataGridView1[13, i].Value = lst[i].ItRemarks.ToString();
                    }
                    dataGridView1[15, i].Value = lst[i].PendingMtrs;
                    dataGridView1[16, i].Value = lst[i].SrNo__SR_SRNo;
                    dataGridView1[17, i].Value = lst[i].Qty__SR_Qty;
                    dataGridView1[18, i].Value = lst[i].Rate__SR_Rate;
                    dataGridView1[19, i].Value = lst[i].Cut;
                    // Column 19 shows the cut. When the cut renders as "0", the cell shows the
                    // stored reference number instead: a cut of 0 with reference "12" displays 12.
                    if (dataGridView1[19, i].Value.ToString() == "0")
                    {
                        dataGridView1[19, i].Value = lst[i].RefNo__SR_RefNo;
                    }
                    dataGridView1[20, i].Value = lst[i].Mtrs__SR_Mtrs;
                    dataGridView1[22, i].Value = lst[i].Remarks__SR_Remarks;
                    dataGridView1[23, i].Value = lst[i].TRate;
                    dataGridView1[24, i].Value = lst[i].TotalAmt;
                }

                // The second read supplies job-work transactions for the same Id. blnGridChanged
                // is lowered again here, though it is still false from above.
                List<JobworkTransaction> lstIt = new List<JobworkTransaction>();
                lstIt = this.ObjJobworkDL.Read_Transaction_For_JobOutUnstiched_Pcs_BELSAREX(Id);
                blnGridChanged = false;
                for (int i = 0; i < lstIt.Count; i++)
                {
                    // Each row is inserted at the index of the current last row, which pushes the
                    // last row down. With rows A, B and a final row, the first insert gives A, B,
                    // X, then the final row, and the next gives A, B, X, Y, then the final row,
                    // keeping list order.
                    int rowindex = dataGridView1.Rows.Count - 1;
                    this.dataGridView1.Rows.Insert(rowindex, 1);
                    // Column 0 takes the transaction's own serial, not a counter. Column 1 gets
                    // reference id "0", and the reference, account and description text cells are
                    // blank.
                    dataGridView1[0, rowindex].Value = lstIt[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[1, rowindex].Value = "0";
                    dataGridView1[4, rowindex].Value = "";
                    dataGridView1[5, rowindex].Value = "";
                    dataGridView1[6, rowindex].Value = lstIt[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[7, rowindex].Value = lstIt[i].ItemName.ToString();
                    dataGridView1[8, rowindex].Value = "";
                    dataGridView1[9, rowindex].Value = "";
                    dataGridView1[10, rowindex].Value = "I";
                    dataGridView1[11, rowindex].Value = "";
                    dataGridView1[12, rowindex].Value = "";
                    dataGridView1[13, rowindex].Value = "";
                    // Serial, quantity and cut columns get "0", and the rate column 18 gets "1".
                    // Columns 20 and 15 both get the transaction meters, so for these rows the
                    // balance equals the current meters. Columns 23 and 24 are left unset.
                    dataGridView1[16, rowindex].Value = "0";
                    dataGridView1[17, rowindex].Value = "0";
                    dataGridView1[18, rowindex].Value = "1";
                    dataGridView1[19, rowindex].Value = "0";
                    dataGridView1[20, rowindex].Value = lstIt[i].Mtrs__IT_Mtrs;
                    dataGridView1[15, rowindex].Value = lstIt[i].Mtrs__IT_Mtrs;
                    dataGridView1[22, rowindex].Value = lstIt[i].Remark1__IT_Remark1;
                    dataGridView1[21, rowindex].Value = "0";
                }
                // The flag is raised before the recalculation, which receives the grid by
                // reference.
                blnGridChanged = true;
                Grig_Calculat(ref this.dataGridView1);
            }
            catch (Exception ex)
            {
                // Any failure while reading or filling is shown and logged the same way as in
                // Set_DataObject6. The grid is left as far as it had been filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills dg2 from Read_Transaction_Extra for the given Id, passing an empty string as the
        /// second argument. It keeps running sums of meters, rate and subtotal and writes them into
        /// the grid's last row. Unlike the other loaders, it touches no change flag and runs no
        /// recalculation.
        /// </summary>
        public void Fillgv_Extra(long Id)
        {
            try
            {
                List<JobworkTransaction> lst = new List<JobworkTransaction>();
                lst = this.ObjJobworkDL.Read_Transaction_Extra(Id, "");

                double TotalMtrs = 0;
                double Totalrate = 0;
                double TotalSubTotal = 0;

                dg2.Rows.Clear();
                // Rows are added in list order with a 1-based counter in column 0 and the
                // transaction id in column 1. Columns 7 to 9 hold the group, item id and item
                // name.
                for (int i = 0; i < lst.Count; i++)
                {
                    dg2.Rows.Add();
                    dg2[0, i].Value = (i + 1);
                    dg2[1, i].Value = lst[i].Id__IT_Id;
                    dg2[7, i].Value = lst[i].GrpName;
                    dg2[8, i].Value = lst[i].ItemId__IT_ItemId;
                    dg2[9, i].Value = lst[i].ItemName;
                    dg2[14, i].Value = lst[i].RMExtra3__IT_RMExtra3;
                    dg2[15, i].Value = lst[i].Remark1__IT_Remark1;
                    dg2[16, i].Value = lst[i].Mtrs__IT_Mtrs;
                    TotalMtrs += lst[i].Mtrs__IT_Mtrs;
                    dg2[17, i].Value = lst[i].Rate__IT_Rate;
                    // Rates are summed, not averaged, so rates of 10 and 12 show 22 in the totals
                    // row.
                    Totalrate += lst[i].Rate__IT_Rate;
                    dg2[18, i].Value = lst[i].SubTotal__IT_SubTotal;
                    TotalSubTotal += lst[i].SubTotal__IT_SubTotal;
                }

                // Totals go into whatever row is last after filling. They land in a row of their
                // own only when the grid keeps a row beyond the ones added. Otherwise they
                // overwrite the last data row. With no rows at all, the index is -1 and the
                // exception goes to the catch.
                dg2[16, dg2.Rows.Count - 1].Value = TotalMtrs;
                dg2[17, dg2.Rows.Count - 1].Value = Totalrate;
                dg2[18, dg2.Rows.Count - 1].Value = TotalSubTotal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same loading steps as Fillgv, but for dataGridView2 with blnGridChanged2. The flag is
        /// lowered once before both reads and raised just before Grig_Calculat.
        /// </summary>
        public void Fillgv2(long Id)
        {
            try
            {
                List<Stockreference> lst = new List<Stockreference>();
                lst = this.ObjJobworkDL.Read_Transaction_Item_BELSAREX(Id);
                blnGridChanged2 = false;
                dataGridView2.Rows.Clear();
                for (int i = 0; i < lst.Count; i++)
                {
                    this.dataGridView2.Rows.Add();
                    // Stock-reference rows fill the same column numbers as in Fillgv, with "I" in
                    // column 10 and a cut-or-reference value in column 19.
                    dataGridView2[0, i].Value = (i + 1);
                    dataGridView2[1, i].Value = lst[i].RefId__SR_RefId.ToString();
                    dataGridView2[4, i].Value = lst[i].InvNo__SR_InvNo.ToString();
                    dataGridView2[5, i].Value = lst[i].Date__SR_Date.ToString("dd/MM/yyyy");
                    dataGridView2[6, i].Value = lst[i].ItemId__SR_ItemId.ToString();
                    dataGridView2[7, i].Value = lst[i].ItemName.ToString();
                    dataGridView2[8, i].Value = lst[i].AccId__SR_AccId.ToString();
                    dataGridView2[9, i].Value = lst[i].AccName.ToString();
                    dataGridView2[10, i].Value = "I";
                    dataGridView2[11, i].Value = lst[i].RefType__SR_RefType.ToString();
                    dataGridView2[12, i].Value = lst[i].BaleNo__SR_BaleNo.ToString();
                    if (lst[i].ItRemarks != null)
                    {
                        dataGridView2[13, i].Value = lst[i].ItRemarks.ToString();
                    }
                    dataGridView2[15, i].Value = lst[i].PendingMtrs;
                    dataGridView2[16, i].Value = lst[i].SrNo__SR_SRNo;
                    dataGridView2[17, i].Value = lst[i].Qty__SR_Qty;
                    dataGridView2[18, i].Value = lst[i].Rate__SR_Rate;
                    dataGridView2[19, i].Value = lst[i].Cut;
                    // When the cut reads "0", column 19 shows the reference number instead.
                    if (dataGridView2[19, i].Value.ToString() == "0")
                    {
                        dataGridView2[19, i].Value = lst[i].RefNo__SR_RefNo;
                    }
                    dataGridView2[20, i].Value = lst[i].Mtrs__SR_Mtrs;
                    dataGridView2[22, i].Value = lst[i].Remarks__SR_Remarks;
                    dataGridView2[23, i].Value = lst[i].TRate;
                    dataGridView2[24, i].Value = lst[i].TotalAmt;
                }

                List<JobworkTransaction> lstIt = new List<JobworkTransaction>();
                lstIt = this.ObjJobworkDL.Read_Transaction_For_JobOutUnstiched_Pcs_BELSAREX(Id);
                for (int i = 0; i < lstIt.Count; i++)
                {
                    // Transaction rows are inserted before the last row, so they follow the stock
                    // rows in the order they were read.
                    int rowindex = dataGridView2.Rows.Count - 1;
                    this.dataGridView2.Rows.Insert(rowindex, 1);
                    dataGridView2[0, rowindex].Value = lstIt[i].SrNo__IT_SrNo.ToString();
                    dataGridView2[1, rowindex].Value = "0";
                    dataGridView2[4, rowindex].Value = "";
                    dataGridView2[5, rowindex].Value = "";
                    dataGridView2[6, rowindex].Value = lstIt[i].ItemId__IT_ItemId.ToString();
                    dataGridView2[7, rowindex].Value = lstIt[i].ItemName.ToString();
                    dataGridView2[8, rowindex].Value = "";
                    dataGridView2[9, rowindex].Value = "";
                    dataGridView2[10, rowindex].Value = "I";
                    dataGridView2[11, rowindex].Value = "";
                    dataGridView2[12, rowindex].Value = "";
                    dataGridView2[13, rowindex].Value = "";
                    dataGridView2[16, rowindex].Value = "0";
                    dataGridView2[17, rowindex].Value = "0";
                    // These rows get rate "1", zeros in columns 16, 17, 19 and 21, and the meters
                    // in both columns 20 and 15.
                    dataGridView2[18, rowindex].Value = "1";
                    dataGridView2[19, rowindex].Value = "0";
                    dataGridView2[20, rowindex].Value = lstIt[i].Mtrs__IT_Mtrs;
                    dataGridView2[15, rowindex].Value = lstIt[i].Mtrs__IT_Mtrs;
                    dataGridView2[22, rowindex].Value = lstIt[i].Remark1__IT_Remark1;
                    dataGridView2[21, rowindex].Value = "0";
                }
                // The flag is raised only after both reads have filled the grid, then the totals
                // are recalculated.
                blnGridChanged2 = true;
                Grig_Calculat(ref this.dataGridView2);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same loading steps as Fillgv, but for dataGridView3 with blnGridChanged3. Both reads use
        /// the same Id, and the grid is cleared before the first one.
        /// </summary>
        public void Fillgv3(long Id)
        {
            try
            {
                List<Stockreference> lst = new List<Stockreference>();
                lst = this.ObjJobworkDL.Read_Transaction_Item_BELSAREX(Id);
                blnGridChanged3 = false;
                dataGridView3.Rows.Clear();
                for (int i = 0; i < lst.Count; i++)
                {
                    this.dataGridView3.Rows.Add();
                    dataGridView3[0, i].Value = (i + 1);
                    dataGridView3[1, i].Value = lst[i].RefId__SR_RefId.ToString();
                    dataGridView3[4, i].Value = lst[i].InvNo__SR_InvNo.ToString();
                    dataGridView3[5, i].Value = lst[i].Date__SR_Date.ToString("dd/MM/yyyy");
                    dataGridView3[6, i].Value = lst[i].ItemId__SR_ItemId.ToString();
                    dataGridView3[7, i].Value = lst[i].ItemName.ToString();
                    dataGridView3[8, i].Value = lst[i].AccId__SR_AccId.ToString();
                    dataGridView3[9, i].Value = lst[i].AccName.ToString();
                    dataGridView3[10, i].Value = "I";
                    dataGridView3[11, i].Value = lst[i].RefType__SR_RefType.ToString();
                    dataGridView3[12, i].Value = lst[i].BaleNo__SR_BaleNo.ToString();
                    if (lst[i].ItRemarks != null)
                    {
                        dataGridView3[13, i].Value = lst[i].ItRemarks.ToString();
                    }
                    dataGridView3[15, i].Value = lst[i].PendingMtrs;
                    dataGridView3[16, i].Value = lst[i].SrNo__SR_SRNo;
                    dataGridView3[17, i].Value = lst[i].Qty__SR_Qty;
                    dataGridView3[18, i].Value = lst[i].Rate__SR_Rate;
                    dataGridView3[19, i].Value = lst[i].Cut;
                    // A cut that renders as "0" is replaced by the stored reference number, as in
                    // the other loaders.
                    if (dataGridView3[19, i].Value.ToString() == "0")
                    {
                        dataGridView3[19, i].Value = lst[i].RefNo__SR_RefNo;
                    }
                    dataGridView3[20, i].Value = lst[i].Mtrs__SR_Mtrs;
                    dataGridView3[22, i].Value = lst[i].Remarks__SR_Remarks;
                    dataGridView3[23, i].Value = lst[i].TRate;
                    dataGridView3[24, i].Value = lst[i].TotalAmt;
                }

                List<JobworkTransaction> lstIt = new List<JobworkTransaction>();
                lstIt = this.ObjJobworkDL.Read_Transaction_For_JobOutUnstiched_Pcs_BELSAREX(Id);
                for (int i = 0; i < lstIt.Count; i++)
                {
                    // Each transaction row is inserted just above the last row, so the
                    // transactions stay in read order after the stock rows.
                    int rowindex = dataGridView3.Rows.Count - 1;
                    this.dataGridView3.Rows.Insert(rowindex, 1);
                    dataGridView3[0, rowindex].Value = lstIt[i].SrNo__IT_SrNo.ToString();
                    dataGridView3[1, rowindex].Value = "0";
                    dataGridView3[4, rowindex].Value = "";
                    dataGridView3[5, rowindex].Value = "";
                    dataGridView3[6, rowindex].Value = lstIt[i].ItemId__IT_ItemId.ToString();
                    dataGridView3[7, rowindex].Value = lstIt[i].ItemName.ToString();
                    dataGridView3[8, rowindex].Value = "";
                    dataGridView3[9, rowindex].Value = "";
                    dataGridView3[10, rowindex].Value = "I";
                    dataGridView3[11, rowindex].Value = "";
                    dataGridView3[12, rowindex].Value = "";
                    dataGridView3[13, rowindex].Value = "";
                    dataGridView3[16, rowindex].Value = "0";
                    dataGridView3[17, rowindex].Value = "0";
                    dataGridView3[18, rowindex].Value = "1";
                    dataGridView3[19, rowindex].Value = "0";
                    dataGridView3[20, rowindex].Value = lstIt[i].Mtrs__IT_Mtrs;
                    // Balance meters equal the transaction meters, so these rows start fully
                    // pending.
                    dataGridView3[15, rowindex].Value = lstIt[i].Mtrs__IT_Mtrs;
                    dataGridView3[22, rowindex].Value = lstIt[i].Remark1__IT_Remark1;
                    dataGridView3[21, rowindex].Value = "0";
                }
                // blnGridChanged3 is set only once loading is complete, then Grig_Calculat runs on
                // this grid.
                blnGridChanged3 = true;
                Grig_Calculat(ref this.dataGridView3);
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
