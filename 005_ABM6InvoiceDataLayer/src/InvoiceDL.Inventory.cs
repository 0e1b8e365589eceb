/*
 * Turns the lines of a sales or sales-return invoice into stock_master rows, each built on a
 * StockMaster object and written through ObjAmiDL.Save, then has UpdateOPStock recalculate item
 * balances. The two inventory entry points only choose a voucher type and quantity sign and hand
 * off to one private worker. The factory method writes its own rows and may add a second row per
 * line. All three rely on the class's objCmp, oGlobal and ObjAmiDL fields. Any exception is shown
 * and logged but not rethrown, so callers carry on as if the save finished.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Item;
using ABM6_Voucher.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Writes one outgoing ('-') "I" stock_master row per line of an inventory sales invoice,
        /// marked with the invoice prefix (S_VchFlag), the key Delete_Fromstock_master_Inventory
        /// removes them by. When OpeningFlag is set the items' balances are recalculated.
        /// </summary>
        public void Save_InvoiceToStockMaster_Inventory(ref BaseInvoice ObjInvoice, string SaveFlag, bool OpeningFlag)
        {
            // SaveFlag is not passed on; the worker marks every row "New" whatever the caller
            // supplied.
            Save_InvoiceToStockMaster_Inventory(ref ObjInvoice, "I", '-', OpeningFlag);
        }

        /// <summary>
        /// Sales-return counterpart: one incoming ('+') "SR" row per line.
        /// </summary>
        public void Save_InvoiceToStockMaster_Inventory_Return(ref BaseInvoice ObjInvoice, string SaveFlag, bool OpeningFlag)
        {
            Save_InvoiceToStockMaster_Inventory(ref ObjInvoice, "SR", '+', OpeningFlag);
        }

        /// <summary>
        /// VoucherType and QtySign come from the public wrapper ("I"/'-' or "SR"/'+'). Casting
        /// ObjInvoice to Defination.Invoice throws for any other subtype, and the catch below
        /// handles it.
        /// </summary>
        private void Save_InvoiceToStockMaster_Inventory(ref BaseInvoice ObjInvoice, string VoucherType, char QtySign, bool OpeningFlag)
        {
            try
            {
                // One StockMaster is reused for every line. Each field the loop writes is
                // reassigned before every Save, so the previous line's values are overwritten.
                StockMaster StkMaster = new StockMaster(objCmp, oGlobal);
                Defination.Invoice ObjInvoice1 = (Defination.Invoice)ObjInvoice;
                for (int I = 0; I < ObjInvoice1.InvoiceItemDetail.Count; I++)
                {
                    StkMaster.Id__S_Id = ObjInvoice1.Id__IM_Id;
                    StkMaster.MacId__S_MacId = ObjInvoice1.MacId__IM_MacId;
                    StkMaster.RecId__S_RecId = ObjInvoice1.RecordId__IM_RecId;
                    StkMaster.Date__S_Date = ObjInvoice1.Date__IM_Date;
                    StkMaster.Year__S_Year = ObjInvoice1.Year__IM_Year;
                    StkMaster.EntryNo__S_EntryNo = "";
                    StkMaster.Remarks__S_Remarks = ObjInvoice1.Remarks1__IM_Remarks1;
                    StkMaster.AccId__S_AccId = (long)ObjInvoice1.CustomerId__IM_CustId;
                    StkMaster.SalesAccId__S_SalesAccId = (long)ObjInvoice1.SalesAccId__IM_SalesAccId;
                    StkMaster.QtySign__S_QtySign = QtySign;
                    StkMaster.BillNo__S_BillNo = ObjInvoice1.InvoiceNumber__IM_InvoiceNo.ToString();
                    StkMaster.StrBillNo__S_StrBillNo = ObjInvoice1.StrInvNo__IM_StrInvNo;
                    StkMaster.VoucherType__S_VoucherType = VoucherType;
                    // SrNo, ItemId and the quantity are converted through their string form. Text
                    // that does not parse throws and stops the loop at that line; rows already
                    // saved stay written.
                    StkMaster.SrNo__S_SrNo = int.Parse(ObjInvoice1.InvoiceItemDetail[I].SrNo__IT_SrNo.ToString());
                    StkMaster.ItemId__S_ItemId = long.Parse(ObjInvoice1.InvoiceItemDetail[I].ItemId__IT_ItemId.ToString());
                    StkMaster.Qty__S_Qty = double.Parse(ObjInvoice1.InvoiceItemDetail[I].Pcs__IT_Pcs.ToString());
                    // A positive StockQty replaces Pcs as the quantity. For example, Pcs 10 with
                    // StockQty 9.5 saves 9.5, while StockQty 0 keeps 10.
                    if (ObjInvoice1.InvoiceItemDetail[I].StockQty__IT_StockQty > 0)
                    {
                        StkMaster.Qty__S_Qty = double.Parse(ObjInvoice1.InvoiceItemDetail[I].StockQty__IT_StockQty.ToString());
                    }
                    StkMaster.Rate__S_Rate = ObjInvoice1.InvoiceItemDetail[I].Rate__IT_Rate;
                    // The invoice prefix becomes the row's VchFlag, which ties these rows back to
                    // this invoice.
                    StkMaster.VchFlag__S_VchFlag = ObjInvoice1.Prefix__IM_Prefix.ToString();
                    StkMaster.Category__S_Category = ObjInvoice1.InvoiceItemDetail[I].Desc1__IT_Desc1;
                    StkMaster.Cleared__S_Cleared = "F";
                    StkMaster.RollNo__S_RollNo = ObjInvoice1.InvoiceItemDetail[I].Desc3__IT_Desc3;

                    StkMaster.SaveFlag = "New";
                    StkMaster.WhereCondition = "";
                    AmiData BaseData2 = new AmiData();
                    BaseData2 = StkMaster;
                    ObjAmiDL.Save(BaseData2);
                }

                // Recalculation runs only after all rows are written. It reads item ids from
                // invoice_transaction by invoice id, so the invoice lines must already be stored.
                // GROUP BY calls the update once per distinct item: lines for items 5, 5 and 7
                // give two calls.
                if (OpeningFlag == true)
                {
                    // The class-level cn connection is replaced with a fresh reader connection
                    // here.
                    cn = objCmp.ConnectForReader(0);
                    string qry1 = " select IT_ItemId from invoice_transaction where IT_Id = @Id group by IT_ItemId";
                    DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(qry1, cn);
                    da.SelectCommand.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                    da.Fill(dt);
                    for (int I = 0; I < dt.Rows.Count; I++)
                    {
                        long ItemId = long.Parse(dt.Rows[I]["IT_ItemId"].ToString());
                        // The inventory path uses the _Transaction variant of the balance update.
                        // The factory method below uses UpdateopeningClosing_Stock.
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text carries the class and method names. It is shown in a message box
                // and written to the exception log, and nothing is returned to the caller.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one outgoing "I" stock row per line of a factory sales invoice; a line with
        /// metres and Flag 1 also takes its metres out of ItemId1 as a "B" row (the pair
        /// Delete_Fromstock_masterForFactory removes with "'I','B'"). Each item's balance is
        /// recalculated after its row.
        /// </summary>
        public void Save_InvoiceToStockMasterForFactory(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                StockMaster ObjStock = new StockMaster(objCmp, oGlobal);
                Defination.Invoice ObjInv = (Defination.Invoice)ObjInvoice;
                for (int i = 0; i < ObjInv.InvoiceItemDetail.Count; i++)
                {
                    ObjStock.Id__S_Id = ObjInv.Id__IM_Id;
                    ObjStock.MacId__S_MacId = ObjInv.MacId__IM_MacId;
                    ObjStock.RecId__S_RecId = ObjInv.RecordId__IM_RecId;
                    ObjStock.Date__S_Date = ObjInv.Date__IM_Date;
                    ObjStock.Year__S_Year = ObjInv.Year__IM_Year;
                    ObjStock.EntryNo__S_EntryNo = "";
                    ObjStock.Remarks__S_Remarks = ObjInv.Remarks1__IM_Remarks1;
                    ObjStock.AccId__S_AccId = (long)ObjInv.CustomerId__IM_CustId;
                    // Factory rows always go out with sign '-'. Unlike the inventory path, no
                    // SalesAccId, StrBillNo, Rate, VchFlag, Category or RollNo is set.
                    ObjStock.QtySign__S_QtySign = '-';
                    ObjStock.BillNo__S_BillNo = ObjInv.InvoiceNumber__IM_InvoiceNo.ToString();
                    // The type is reset to "I" on every line because a "B" row on the previous
                    // line leaves the shared object holding "B".
                    ObjStock.VoucherType__S_VoucherType = "I";
                    ObjStock.SrNo__S_SrNo = int.Parse(ObjInv.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    ObjStock.ItemId__S_ItemId = long.Parse(ObjInv.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    if (ObjInv.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        ObjStock.Qty__S_Qty = double.Parse(ObjInv.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }
                    else
                    {
                        ObjStock.Qty__S_Qty = double.Parse(ObjInv.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    }
                    ObjStock.SaveFlag = "New";
                    ObjStock.WhereCondition = "";
                    AmiData ObjAmiData = new AmiData();
                    ObjAmiData = ObjStock;
                    ObjAmiDL.Save(ObjAmiData);
                    // Each item's balance is recalculated right after its own row. An item that
                    // appears on two lines is recalculated twice.
                    UpdateOPStock.UpdateopeningClosing_Stock(ObjStock.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                    // The "B" row reuses the just-saved object, so date, bill number, SrNo,
                    // customer and the '-' sign carry over; only quantity, item and type change.
                    // For example, Mtrs 25, Flag 1 and ItemId1 42 give a second row for item 42
                    // with quantity 25.
                    if (ObjInv.InvoiceItemDetail[i].Mtrs__IT_Mtrs > 0 && ObjInv.InvoiceItemDetail[i].Flag__IT_Flag == 1)
                    {
                        ObjStock.Qty__S_Qty = ObjInv.InvoiceItemDetail[i].Mtrs__IT_Mtrs;
                        ObjStock.ItemId__S_ItemId = (long)ObjInv.InvoiceItemDetail[i].ItemId1__IT_ItemId1;
                        ObjStock.VoucherType__S_VoucherType = "B";
                        ObjStock.SaveFlag = "New";
                        ObjStock.WhereCondition = "";
                        ObjAmiData = ObjStock;
                        ObjAmiDL.Save(ObjAmiData);
                        UpdateOPStock.UpdateopeningClosing_Stock(ObjStock.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
            }
            catch (Exception ex)
            {
                // This handler works the same way as the inventory one: the error is shown, logged
                // and swallowed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
