/*
 * Turns an invoice's item lines into stock entries and keeps the stock_reference table in step
 * with them. Four methods build one StockMaster per invoice line by copying header fields (ids,
 * date, year, customer, bill number) and line fields, give it sign '-' and voucher type "I", and
 * pass it to ObjAmiDL.Save. They differ in which lines they skip, how they pick the quantity,
 * which database they write to and when they recalculate opening and closing stock through
 * UpdateOPStock. Clear_StockReference and the ZENVATEC method set the SR_Clear flag on 'P' rows of
 * stock_reference that match an invoice row's item and serial number. Every method shares the
 * class fields cn, objCmp, oGlobal, ObjAmiDL and LogMessage. Every method also catches all
 * exceptions itself, so lines saved before a failure stay saved.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Item;
using ABM6_Account;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Posts every line of a non-cancelled invoice as a new stock row. A cancelled invoice
        /// returns at once and writes nothing. When OpeningFlag is true, it recalculates opening
        /// and closing stock once per distinct item after all lines are posted. Only an exception
        /// stops the loop early, and then the lines already posted stay.
        /// </summary>
        public void Save_InvoiceToStockMaster(ref Defination.Invoice ObjInvoice, string SaveFlag, bool OpeningFlag)
        {
            try
            {
                if (ObjInvoice.IsCancel__IM_IsCancel == true)
                     return;
              
                StockMaster Stock = new StockMaster(objCmp, oGlobal);
                for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                {
                    // Only the exact value "N" skips a line. A null flag, or any other text, lets
                    // the line through to stock.
                    if (ObjInvoice.InvoiceItemDetail[i].StockFlag__IT_StockFlag != null)
                    {
                        if (ObjInvoice.InvoiceItemDetail[i].StockFlag__IT_StockFlag == "N")
                            continue;
                    }

                    Stock = new StockMaster(objCmp, oGlobal);
                    Stock.Id__S_Id = ObjInvoice.Id__IM_Id;
                    Stock.MacId__S_MacId = ObjInvoice.MacId__IM_MacId;
                    Stock.RecId__S_RecId = ObjInvoice.RecordId__IM_RecId;
                    Stock.Date__S_Date = ObjInvoice.Date__IM_Date;
                    Stock.EntryDate__S_EntryDate = ObjInvoice.EntryDate__IM_EntryDate;
                    Stock.ModifiedDate__S_ModifiedDate = ObjInvoice.ModifiedDate__IM_ModifiedDate;
                    Stock.Year__S_Year = ObjInvoice.Year__IM_Year;
                    // EntryNo is always blank in these rows. The invoice is identified by Id,
                    // RecId, BillNo and StrBillNo instead.
                    Stock.EntryNo__S_EntryNo = "";
                    Stock.Remarks__S_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                    Stock.AccId__S_AccId = ObjInvoice.CustomerId__IM_CustId;
                    // Every row this file writes to StockMaster gets the fixed '-' sign and
                    // voucher type "I". The quantity keeps the value from the line.
                    Stock.QtySign__S_QtySign = '-';
                    Stock.BillNo__S_BillNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    Stock.StrBillNo__S_StrBillNo = ObjInvoice.StrInvNo__IM_StrInvNo;
                    Stock.VoucherType__S_VoucherType = "I";
                    // These values are parsed from their text form. A value whose text is not a
                    // whole number raises an exception here. The catch then reports it and drops
                    // every later line, while earlier lines stay saved.
                    Stock.SrNo__S_SrNo = int.Parse(ObjInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    Stock.ItemId__S_ItemId = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    Stock.ItemId2__S_ItemId2 = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId1__IT_ItemId1.ToString());
                    // The quantity defaults to pieces, and a positive StockQty replaces it. For
                    // example, Pcs 10 with StockQty 25 gives 25. Pcs 10 with StockQty 0 or a
                    // negative StockQty gives 10.
                    Stock.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    if (ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        Stock.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }

                    // Extra3 is set only when Desc2 has text. Otherwise it keeps whatever a new
                    // StockMaster starts with.
                    if (ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2 != null)
                    {
                        if (ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2.ToString() != "")
                        {
                            Stock.Extra3__S_Extra3 = ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2.ToString();
                        }
                    }

                    Stock.Rate__S_Rate = ObjInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                    // Only when Note1 is exactly "Dyeing" does the line's Desc4 become the roll
                    // number. Desc4 is also the godown fallback further down, so a Dyeing line
                    // with a blank Godown puts the same text in both columns.
                    if (ObjInvoice.Note1__IM_Note1 != null)
                    {
                        if (ObjInvoice.Note1__IM_Note1 == "Dyeing")
                        {
                            if (ObjInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4 != null)
                            {
                                Stock.RollNo__S_RollNo = ObjInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4.ToString();
                            }
                        }
                    }
                    // The per-size quantities are copied one to one, with no check that they add
                    // up to Qty.
                    Stock.XS__S_XS = ObjInvoice.InvoiceItemDetail[i].XS__IT_XS;
                    Stock.S__S_S = ObjInvoice.InvoiceItemDetail[i].S__IT_S;
                    Stock.M__S_M = ObjInvoice.InvoiceItemDetail[i].M__IT_M;
                    Stock.L__S_L = ObjInvoice.InvoiceItemDetail[i].L__IT_L;
                    Stock.XL__S_XL = ObjInvoice.InvoiceItemDetail[i].XL__IT_XL;
                    Stock.TwoXL__S_2XL = ObjInvoice.InvoiceItemDetail[i].TwoXL__IT_2XL;
                    Stock.ThreeXL__S_3XL = ObjInvoice.InvoiceItemDetail[i].ThreeXL__IT_3XL;
                    Stock.FourXL__S_4XL = ObjInvoice.InvoiceItemDetail[i].FourXL__IT_4XL;
                    Stock.FiveXL__S_5XL = ObjInvoice.InvoiceItemDetail[i].FiveXL__IT_5XL;
                    Stock.SixXL__S_6XL = ObjInvoice.InvoiceItemDetail[i].SixXL__IT_6XL;
                    Stock.SevenXL__S_7XL = ObjInvoice.InvoiceItemDetail[i].SevenXL__IT_7XL;
                    Stock.EightXL__S_8XL = ObjInvoice.InvoiceItemDetail[i].EightXL__IT_8XL;
                    Stock.NineXL__S_9XL = ObjInvoice.InvoiceItemDetail[i].NineXL__IT_9XL;
                    Stock.TenXL__S_10XL = ObjInvoice.InvoiceItemDetail[i].TenXL__IT_10XL;
                    Stock.FREESIZE__S_FREESIZE = ObjInvoice.InvoiceItemDetail[i].FREESIZE__IT_FREESIZE;

                    // Size is overwritten only when the line has one, so a null size leaves the
                    // new instance's default.
                    if (ObjInvoice.InvoiceItemDetail[i].Size__IT_Size != null)
                    {
                        Stock.Size__S_Size = ObjInvoice.InvoiceItemDetail[i].Size__IT_Size;
                    }
                    Stock.SerialNo__S_SerialNo = ObjInvoice.InvoiceItemDetail[i].SerialNo__IT_SerialNo;
                    Stock.Color__S_Color = ObjInvoice.InvoiceItemDetail[i].Color__IT_Color;
                    Stock.ColorIds__S_ColorIds = ObjInvoice.InvoiceItemDetail[i].ColorIds__IT_ColorIds;

                    // A non-empty line godown wins. A null or empty one falls back to Desc4, which
                    // may itself be null.
                    if (ObjInvoice.InvoiceItemDetail[i].Godown__IT_Godown != null && ObjInvoice.InvoiceItemDetail[i].Godown__IT_Godown.ToString() != "")
                    {
                        Stock.Godown__S_Godown = ObjInvoice.InvoiceItemDetail[i].Godown__IT_Godown;
                    }
                    else
                    {
                        Stock.Godown__S_Godown = ObjInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4;
                    }

                    // "New" with an empty WhereCondition makes each line its own new row for
                    // ObjAmiDL.Save.
                    Stock.SaveFlag = "New";
                    Stock.WhereCondition = "";
                    // Two kinds of line are never posted: lines in the GST charges group set in
                    // oGlobal, and lines whose final quantity is zero. For example, Pcs 0 with
                    // StockQty 0 leaves Qty at 0, so nothing is saved for that line.
                    if (ObjInvoice.InvoiceItemDetail[i].GroupNo != oGlobal.GSTChargesGroup)
                    {
                        AmiData objAmiData = new AmiData();
                        if (Stock.Qty__S_Qty != 0)
                        {
                            // Each line gets its own StockMaster instance, so each save takes only
                            // the values set for that line.
                            objAmiData = Stock;
                            ObjAmiDL.Save(objAmiData);
                        }
                    }
                }
               
                if (OpeningFlag == true )
                {
                    // This replaces the shared cn field with the connection that the query below
                    // uses.
                    cn = objCmp.ConnectForReader(0);
                    // The query reads the invoice_transaction rows stored under this invoice id,
                    // not the in-memory line list. That means items on lines skipped above (flag
                    // "N", the GST group, zero quantity) are still recalculated. GROUP BY returns
                    // each item once, so an item on three lines is recalculated once.
                    string strsql = " select IT_ItemId from invoice_transaction where IT_Id = @Id group by IT_ItemId";
                    DataTable dt = new DataTable();
                    MySqlDataAdapter cmd = new MySqlDataAdapter(strsql, cn);
                    cmd.SelectCommand.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                    cmd.Fill(dt);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        long lItemId;
                        // The id is parsed from its text, so a NULL IT_ItemId gives empty text and
                        // raises a FormatException that ends the loop.
                        lItemId = long.Parse(dt.Rows[i]["IT_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(lItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
            }
            catch (Exception vEx)
            {
                // The message records the class name, method name, exception message and source.
                // It is shown in a dialog box and written to the exception log, and the exception
                // is not rethrown, so the caller cannot tell that the post failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + vEx.Message + " Source : " + vEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same field mapping as Save_InvoiceToStockMaster but writes through
        /// ObjAmiDL.Save with DBName. This version has no cancelled-invoice return, no StockFlag
        /// "N" skip and no GST-group filter, so only zero-quantity lines are left out. Its opening
        /// and closing recalculation reads and writes the database named by DBName.
        /// </summary>
        public void Save_InvoiceToStockMaster_DBName(ref Defination.Invoice ObjInvoice, string SaveFlag, bool OpeningFlag,string DBName)
        {
            try
            {
                StockMaster Stock = new StockMaster(objCmp, oGlobal);
                for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                {
                    Stock = new StockMaster(objCmp, oGlobal);
                    Stock.Id__S_Id = ObjInvoice.Id__IM_Id;
                    Stock.MacId__S_MacId = ObjInvoice.MacId__IM_MacId;
                    Stock.RecId__S_RecId = ObjInvoice.RecordId__IM_RecId;
                    Stock.Date__S_Date = ObjInvoice.Date__IM_Date;
                    Stock.EntryDate__S_EntryDate = ObjInvoice.EntryDate__IM_EntryDate;
                    Stock.ModifiedDate__S_ModifiedDate = ObjInvoice.ModifiedDate__IM_ModifiedDate;
                    Stock.Year__S_Year = ObjInvoice.Year__IM_Year;
                    Stock.EntryNo__S_EntryNo = "";
                    Stock.Remarks__S_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                    Stock.AccId__S_AccId = ObjInvoice.CustomerId__IM_CustId;
                    Stock.QtySign__S_QtySign = '-';
                    Stock.BillNo__S_BillNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    Stock.StrBillNo__S_StrBillNo = ObjInvoice.StrInvNo__IM_StrInvNo;
                    Stock.VoucherType__S_VoucherType = "I";
                    Stock.SrNo__S_SrNo = int.Parse(ObjInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    Stock.ItemId__S_ItemId = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    Stock.ItemId2__S_ItemId2 = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId1__IT_ItemId1.ToString());
                    Stock.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    if (ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        Stock.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }

                    if (ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2 != null)
                    {
                        if (ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2.ToString() != "")
                        {
                            Stock.Extra3__S_Extra3 = ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2.ToString();
                        }
                    }

                    Stock.Rate__S_Rate = ObjInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                    if (ObjInvoice.Note1__IM_Note1 != null)
                    {
                        if (ObjInvoice.Note1__IM_Note1 == "Dyeing")
                        {
                            if (ObjInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4 != null)
                            {
                                Stock.RollNo__S_RollNo = ObjInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4.ToString();
                            }
                        }
                    }
                    Stock.XS__S_XS = ObjInvoice.InvoiceItemDetail[i].XS__IT_XS;
                    Stock.S__S_S = ObjInvoice.InvoiceItemDetail[i].S__IT_S;
                    Stock.M__S_M = ObjInvoice.InvoiceItemDetail[i].M__IT_M;
                    Stock.L__S_L = ObjInvoice.InvoiceItemDetail[i].L__IT_L;
                    Stock.XL__S_XL = ObjInvoice.InvoiceItemDetail[i].XL__IT_XL;
                    Stock.TwoXL__S_2XL = ObjInvoice.InvoiceItemDetail[i].TwoXL__IT_2XL;
                    Stock.ThreeXL__S_3XL = ObjInvoice.InvoiceItemDetail[i].ThreeXL__IT_3XL;
                    Stock.FourXL__S_4XL = ObjInvoice.InvoiceItemDetail[i].FourXL__IT_4XL;
                    Stock.FiveXL__S_5XL = ObjInvoice.InvoiceItemDetail[i].FiveXL__IT_5XL;
                    Stock.SixXL__S_6XL = ObjInvoice.InvoiceItemDetail[i].SixXL__IT_6XL;
                    Stock.SevenXL__S_7XL = ObjInvoice.InvoiceItemDetail[i].SevenXL__IT_7XL;
                    Stock.EightXL__S_8XL = ObjInvoice.InvoiceItemDetail[i].EightXL__IT_8XL;
                    Stock.NineXL__S_9XL = ObjInvoice.InvoiceItemDetail[i].NineXL__IT_9XL;
                    Stock.TenXL__S_10XL = ObjInvoice.InvoiceItemDetail[i].TenXL__IT_10XL;
                    Stock.FREESIZE__S_FREESIZE = ObjInvoice.InvoiceItemDetail[i].FREESIZE__IT_FREESIZE;
                    if (ObjInvoice.InvoiceItemDetail[i].Size__IT_Size != null)
                    {
                        Stock.Size__S_Size = ObjInvoice.InvoiceItemDetail[i].Size__IT_Size;
                    }
                    Stock.SerialNo__S_SerialNo = ObjInvoice.InvoiceItemDetail[i].SerialNo__IT_SerialNo;
                    Stock.Color__S_Color = ObjInvoice.InvoiceItemDetail[i].Color__IT_Color;
                    Stock.ColorIds__S_ColorIds = ObjInvoice.InvoiceItemDetail[i].ColorIds__IT_ColorIds;

                    if (ObjInvoice.InvoiceItemDetail[i].Godown__IT_Godown != null && ObjInvoice.InvoiceItemDetail[i].Godown__IT_Godown.ToString() != "")
                    {
                        Stock.Godown__S_Godown = ObjInvoice.InvoiceItemDetail[i].Godown__IT_Godown;
                    }
                    else
                    {
                        Stock.Godown__S_Godown = ObjInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4;
                    }

                    Stock.SaveFlag = "New";
                    Stock.WhereCondition = "";
                    AmiData objAmiData = new AmiData();
                    // A zero quantity is the only filter here. For example, a line with Pcs 0 and
                    // StockQty 0 is dropped, while a GST charge line with pieces is posted.
                    if (Stock.Qty__S_Qty !=0)
                    {
                        objAmiData = Stock;
                        ObjAmiDL.Save(objAmiData,DBName);
                    }
                }

                if (OpeningFlag == true)
                {
                    // The connection is opened on DBName, so the item ids come from that
                    // database's invoice_transaction and not from the default one.
                    cn = objCmp.ConnectForNewConnection(DBName);
                    string strsql = " select IT_ItemId from invoice_transaction where IT_Id = @Id group by IT_ItemId";
                    DataTable dt = new DataTable();
                    MySqlDataAdapter cmd = new MySqlDataAdapter(strsql, cn);
                    cmd.SelectCommand.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                    cmd.Fill(dt);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        long lItemId;
                        lItemId = long.Parse(dt.Rows[i]["IT_ItemId"].ToString());
                        // This overload takes DBName, unlike the _Transaction call used by the
                        // other methods, so the recalculation targets the same database as the
                        // save.
                        UpdateOPStock.UpdateopeningClosing_Stock(lItemId, objCmp, oGlobal, DBName,ObjAmiDL);
                    }
                }
            }
            catch (Exception vEx)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + vEx.Message + " Source : " + vEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Posts a smaller set of fields per line than the methods above: no entry or modified
        /// date, StrBillNo, second item id or size columns. The quantity depends on the rate type.
        /// Remark1 and Remark3 fill RollNo and Category. There is no zero-quantity filter. Opening
        /// and closing stock is recalculated right after each line's save, so an item on two lines
        /// is recalculated twice.
        /// </summary>
        public void Save_InvoiceToStockMaster_TALMERA(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster Stock = new StockMaster(objCmp, oGlobal);
                // The cast needs the argument to really be a Defination.Invoice. Any other
                // BaseInvoice subtype raises InvalidCastException before any line is written, and
                // the catch below reports it.
                Defination.Invoice objInvoice = (Defination.Invoice)ObjInvoice;
                for (int i = 0; i < objInvoice.InvoiceItemDetail.Count; i++)
                {
                    Stock = new StockMaster(objCmp, oGlobal);
                    Stock.Id__S_Id = objInvoice.Id__IM_Id;
                    Stock.MacId__S_MacId = objInvoice.MacId__IM_MacId;
                    Stock.RecId__S_RecId = objInvoice.RecordId__IM_RecId;
                    Stock.Date__S_Date = objInvoice.Date__IM_Date;
                    Stock.Year__S_Year = objInvoice.Year__IM_Year;
                    Stock.EntryNo__S_EntryNo = "";
                    Stock.Remarks__S_Remarks = objInvoice.Remarks1__IM_Remarks1;
                    Stock.AccId__S_AccId = objInvoice.CustomerId__IM_CustId;
                    Stock.QtySign__S_QtySign = '-';
                    Stock.BillNo__S_BillNo = objInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    Stock.VoucherType__S_VoucherType = "I";
                    Stock.SrNo__S_SrNo = int.Parse(objInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    Stock.ItemId__S_ItemId = long.Parse(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                   
                    // Only the exact value "P" posts pieces. Any other rate type, including null,
                    // posts metres. For example, RateType "M" with Pcs 4 and Mtrs 37.5 gives 37.5.
                    if (objInvoice.InvoiceItemDetail[i].RateType__IT_RateType == "P")
                    {
                        Stock.Qty__S_Qty = double.Parse(objInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    }
                    else
                    {
                        Stock.Qty__S_Qty = double.Parse(objInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    }
                    Stock.Rate__S_Rate = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;

                    // Each remark is copied only when it is not null. A null remark leaves RollNo
                    // or Category at the new instance's default.
                    if (objInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1 != null)
                    {
                        Stock.RollNo__S_RollNo = objInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1.ToString();
                    }
                    if (objInvoice.InvoiceItemDetail[i].Remark3__IT_Remark3 != null)
                    {
                        Stock.Category__S_Category = objInvoice.InvoiceItemDetail[i].Remark3__IT_Remark3.ToString();
                    }
                    Stock.SaveFlag = "New";
                    Stock.WhereCondition = "";
                    AmiData objAmiData = new AmiData();
                    objAmiData = Stock;
                    ObjAmiDL.Save(objAmiData);
                    UpdateOPStock.UpdateopeningClosing_Stock_Transaction(Stock.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception vEx)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + vEx.Message + " Source : " + vEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Posts each line with pieces, or a positive StockQty, as the quantity, the same way the
        /// first method does. It also records the piece count in a column chosen by the size label
        /// in Desc4. Like the TALMERA method, it has no zero-quantity filter and recalculates
        /// opening and closing stock right after each line's save.
        /// </summary>
        public void Save_InvoiceToStockMaster_MILEVIA(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster Stock = new StockMaster(objCmp, oGlobal);
                Defination.Invoice objInvoice = (Defination.Invoice)ObjInvoice;
                for (int i = 0; i < objInvoice.InvoiceItemDetail.Count; i++)
                {
                    Stock = new StockMaster(objCmp, oGlobal);
                    Stock.Id__S_Id = objInvoice.Id__IM_Id;
                    Stock.MacId__S_MacId = objInvoice.MacId__IM_MacId;
                    Stock.RecId__S_RecId = objInvoice.RecordId__IM_RecId;
                    Stock.Date__S_Date = objInvoice.Date__IM_Date;
                    Stock.Year__S_Year = objInvoice.Year__IM_Year;
                    Stock.EntryNo__S_EntryNo = "";
                    Stock.Remarks__S_Remarks = objInvoice.Remarks1__IM_Remarks1;
                    Stock.AccId__S_AccId = objInvoice.CustomerId__IM_CustId;
                    Stock.QtySign__S_QtySign = '-';
                    Stock.BillNo__S_BillNo = objInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    Stock.VoucherType__S_VoucherType = "I";
                    Stock.SrNo__S_SrNo = int.Parse(objInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    Stock.ItemId__S_ItemId = long.Parse(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    Stock.Qty__S_Qty = double.Parse(objInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    if (objInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        Stock.Qty__S_Qty = double.Parse(objInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }
                    Stock.Rate__S_Rate = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                    // Note1 is read through the BaseInvoice parameter, which is the same object as
                    // the cast objInvoice.
                    if (ObjInvoice.Note1__IM_Note1 != null)
                    {
                        if (ObjInvoice.Note1__IM_Note1 == "Dyeing")
                        {
                            if (objInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4 != null)
                            {
                                Stock.RollNo__S_RollNo = objInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4.ToString();
                            }
                        }
                    }

                    // The size label in Desc4 chooses a column for the piece count: "L" goes to
                    // Size, "XL" to Extra1, "XXL" to Extra2 and "XXXL" to Extra3. Any other label,
                    // including one in different letter case such as "xl", fills none of them. The
                    // value written is Pcs, not the StockQty-adjusted Qty. For example, "XL" with
                    // Pcs 12 and StockQty 20 posts Qty 20 but Extra1 "12". On a Dyeing invoice the
                    // same Desc4 label also becomes the roll number above.
                    if (objInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4 == "L")
                    {
                        Stock.Size__S_Size = objInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString();
                    }
                    else if(objInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4 == "XL")
                    {
                        Stock.Extra1__S_Extra1 = objInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString();
                    }
                    else if(objInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4 == "XXL")
                    {
                        Stock.Extra2__S_Extra2 = objInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString();
                    }
                    else if(objInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4 == "XXXL")
                    {
                        Stock.Extra3__S_Extra3 = objInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString();
                    }
                    Stock.SaveFlag = "New";
                    Stock.WhereCondition = "";
                    AmiData objAmiData = new AmiData();
                    objAmiData = Stock;
                    ObjAmiDL.Save(objAmiData);
                    UpdateOPStock.UpdateopeningClosing_Stock_Transaction(Stock.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception vEx)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + vEx.Message + " Source : " + vEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the clear flag on 'P' stock_reference rows whose item and serial number match an
        /// invoice ('I') row stored under Id. strFlag "Delete" writes 'F' and any other value
        /// writes 'T'. If there are no 'I' rows for Id, nothing is updated.
        /// </summary>
        public void Clear_StockReference(long Id, string strFlag)
        {
            try
            {
                // This method connects with argument 1, unlike the 0 used elsewhere in this file,
                // and both the read and the updates run on this one connection.
                cn = objCmp.ConnectForReader(1);
                string strsql = "select * from stock_reference where ";
                strsql = strsql + " SR_Id=@Id";
                strsql = strsql + " and SR_Type='I'";
                MySqlDataAdapter cmd = new MySqlDataAdapter(strsql, cn);
                cmd.SelectCommand.Parameters.AddWithValue("@Id", Id);
                DataTable dt = new DataTable();
                cmd.Fill(dt);
                string strClear = "T";
                if (strFlag == "Delete")
                {
                    strClear = "F";
                }
                // Each match runs as its own UPDATE with no surrounding transaction. A failure
                // midway leaves earlier rows changed and later ones untouched. Two 'I' rows with
                // the same item and serial number simply write the same flag twice.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string Itemid = "";
                    string strSerialNo = "";
                    // DataRow lookup by column name ignores letter case, so "Sr_ItemId" finds
                    // SR_ItemId. The values are bound as text taken from the row.
                    Itemid = dt.Rows[i]["Sr_ItemId"].ToString();
                    strSerialNo = dt.Rows[i]["Sr_SerialNo"].ToString();
                    strsql = "update stock_reference set SR_Clear = @Clear ";
                    strsql = strsql + " where SR_Type = 'P' AND SR_ItemId=@ItemId";
                    strsql = strsql + " and SR_SerialNo =@SerialNo";
                    MySqlCommand updateCmd = new MySqlCommand(strsql, cn);
                    updateCmd.Parameters.AddWithValue("@Clear", strClear);
                    updateCmd.Parameters.AddWithValue("@ItemId", Itemid);
                    updateCmd.Parameters.AddWithValue("@SerialNo", strSerialNo);
                    updateCmd.ExecuteNonQuery();
                }
            }
            catch (Exception vEx)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + vEx.Message + " Source : " + vEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one stock_reference row of type "I" per invoice line, and right after each save
        /// marks the matching 'P' row, found by the same serial number and item, as cleared with
        /// 'T'. Clear_StockReference with "Delete" sets those same 'P' rows back to 'F' as long as
        /// the 'I' rows are there.
        /// </summary>
        public void Save_InvoiceToStockRefernceZENVATEC(ref BaseInvoice ObjInvoice)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Unlike the StockMaster methods, this one Stockreference instance is reused for
                // every line. Each pass sets the same fields unconditionally, so no value from the
                // previous line survives in them.
                Stockreference Stock = new Stockreference();
                Defination.Invoice objInvoice = (Defination.Invoice)ObjInvoice;
                for (int i = 0; i < objInvoice.InvoiceItemDetail.Count; i++)
                {
                    Stock.Id__SR_Id = objInvoice.Id__IM_Id;
                    Stock.MacId__SR_MacId = objInvoice.MacId__IM_MacId;
                    Stock.RecId__SR_RecId = objInvoice.RecordId__IM_RecId;
                    Stock.Year__SR_Year = objInvoice.Year__IM_Year;
                    Stock.UserId__SR_UserId = objInvoice.UserId__IM_UserId;
                    Stock.InvNo__SR_InvNo = objInvoice.InvoiceNumber__IM_InvoiceNo;
                    // Convert.ToDateTime raises an exception for a date it cannot convert, and
                    // that stops every line from being written.
                    Stock.Date__SR_Date = Convert.ToDateTime(objInvoice.Date__IM_Date);
                    Stock.Type__SR_Type ="I";
                    Stock.AccId__SR_AccId = objInvoice.CustomerId__IM_CustId;
                    Stock.SrNo__SR_SRNo = objInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo;
                    Stock.SerialNo__SR_SerialNo = objInvoice.InvoiceItemDetail[i].SerialNo__IT_SerialNo;
                    Stock.ItemId__SR_ItemId = objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId;
                    Stock.Mtrs__SR_Mtrs = objInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs;
                    // The quantity starts as pieces, and the rate-type check below may replace it
                    // with metres.
                    Stock.Qty__SR_Qty = objInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs;
                    // A rate type of "M" records metres as the quantity. Anything else keeps
                    // pieces. This is the reverse default of the TALMERA posting, where anything other
                    // than "P" means metres.
                    if (objInvoice.InvoiceItemDetail[i].RateType__IT_RateType == "M")
                    {
                        Stock.Qty__SR_Qty = objInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs;
                    }
                    Stock.Rate__SR_Rate = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                    Stock.Size__SR_Size = objInvoice.InvoiceItemDetail[i].Size__IT_Size;
                    Stock.Color__SR_Color = objInvoice.InvoiceItemDetail[i].Color__IT_Color;
                    Stock.ColorIds__SR_ColorIds = objInvoice.InvoiceItemDetail[i].ColorIds__IT_ColorIds;
                    // RefType is fixed at "P" and ProcessType at "-" for every row this method
                    // writes. RefId is taken from the line.
                    Stock.RefId__SR_RefId = objInvoice.InvoiceItemDetail[i].RefId__IT_refId;
                    Stock.RefType__SR_RefType = "P";
                    Stock.ProcessType__SR_ProcessType = "-";
                    Stock.SaveFlag = "New";
                    Stock.WhereCondition = "";
                    AmiData objAmiData = new AmiData();
                    objAmiData = Stock;
                    ObjAmiDL.Save(objAmiData);

                    // The save comes first and the clear second. If the update fails, that line's
                    // reference row exists but its 'P' row is not cleared, and no later line is
                    // processed. A fresh connection is taken from ConnectForReader(0) on each pass
                    // and replaces cn.
                    string strsql = "update stock_reference Set SR_Clear='T' where SR_Type = 'P' and SR_SerialNo=@SerialNo and SR_ItemId=@ItemId";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd = new MySqlCommand(strsql, cn);
                    cmd.Parameters.AddWithValue("@SerialNo", objInvoice.InvoiceItemDetail[i].SerialNo__IT_SerialNo);
                    cmd.Parameters.AddWithValue("@ItemId", objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception vEx)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + vEx.Message + " Source : " + vEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
