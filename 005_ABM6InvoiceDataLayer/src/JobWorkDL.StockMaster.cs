/*
 * Posts jobwork documents into the stock_master ledger and the stock_reference table, and removes
 * those rows again by header id and type. Each save method walks one line list of a Jobwork
 * invoice and copies header and line fields onto a StockMaster, or onto a Stockreference for
 * references. It hands that object to ObjAmiDL.Save and, for stock rows, then recalculates the
 * item's opening and closing stock through UpdateOPStock. Outward saves write sign '-' and inward
 * saves write '+'. Two helpers count jobwork_master rows for the current year. Every method
 * catches its own exceptions, shows the message in a box and writes it to the exception log, so
 * callers learn of a failure only through the return values of the two counting helpers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using LorraTor;
using ABM6_Invoice.Defination;
using System.Reflection;
using System.Linq.Expressions;
using MySql.Data.MySqlClient;
using System.Data;
using ABM6_Item;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        #region Declaration



        #endregion

        #region ABM6 Invoicing Functions
        #endregion

        #region Jobwork Stock Function

        /// <summary>
        /// Writes outward rows from StockSummory, not from the item detail list, taking the
        /// quantity from Mtrs. A line is saved only when its level is 1 or when the detail line at
        /// the same index has Extra2 "T". So InvoiceItemDetail must be empty or at least as long as
        /// StockSummory. For example, summary levels 1, 2, 1 with no detail lines save rows for
        /// lines one and three only.
        /// </summary>
        public void Save_JoboutToStockMasterP1(ref Jobwork I, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // One StockMaster instance serves every line, and each pass overwrites its fields
                // before saving. Any field not assigned in the loop keeps what the constructor or
                // an earlier pass left in it.
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);
                //Send Jobout to Stock_Master for P1 Type Each Item Wise
                for (int i = 0; i <= I.StockSummory.Count - 1; i++)
                {
                    objStockMaster.Id__S_Id = I.Id__IM_Id;
                    objStockMaster.MacId__S_MacId = I.MacId__IM_MacId;
                    objStockMaster.RecId__S_RecId = I.RecordId__IM_RecId;
                    objStockMaster.Date__S_Date = I.Date__IM_Date;
                    objStockMaster.Year__S_Year = I.Year__IM_Year;
                    objStockMaster.EntryNo__S_EntryNo = "";
                    objStockMaster.AccId__S_AccId = (long)I.CustomerId__IM_CustId;
                
                    // '-' marks the row as stock leaving, which is what the stock recalculation
                    // nets against incoming rows.
                    objStockMaster.QtySign__S_QtySign = '-';
                    objStockMaster.BillNo__S_BillNo = I.InvoiceNumber__IM_InvoiceNo.ToString();
                    objStockMaster.VoucherType__S_VoucherType = I.Prefix__IM_Prefix.ToString();
                    // Values go through ToString and Parse. A non-numeric value throws
                    // FormatException into the catch below, and rows already saved for earlier
                    // lines stay in the table.
                    objStockMaster.SrNo__S_SrNo = int.Parse(I.StockSummory[i].SrNo__SR_SRNo.ToString());
                    objStockMaster.ItemId__S_ItemId = long.Parse(I.StockSummory[i].ItemId__SR_ItemId.ToString());
                    objStockMaster.Qty__S_Qty = double.Parse(I.StockSummory[i].Mtrs__SR_Mtrs.ToString());
                    objStockMaster.Level_S_Level = I.StockSummory[i].Level__SR_Level;
                    objStockMaster.Remarks__S_Remarks = I.Remarks1__IM_Remarks1;
                    // Every row is saved with flag "New" and an empty where condition, whatever
                    // SaveFlag the caller passes.
                    objStockMaster.SaveFlag = "New";
                    objStockMaster.WhereCondition = "";
                    string Extra2 = "";
                    AmiData obj;
                    // Extra2 is reset to "" on each pass, so with no detail lines only the level
                    // test can admit a line.
                    if (I.InvoiceItemDetail.Count > 0)
                    {
                        Extra2 = I.InvoiceItemDetail[i].Extra2__IT_Extra2;
                    }
                    if (I.StockSummory[i].Level__SR_Level == 1 || Extra2 == "T")
                    {
                        
                         obj = new AmiData();

                        // Save takes the base AmiData type, and the filled StockMaster is passed
                        // through that reference.
                        obj = objStockMaster;
                        ObjAmiDL.Save(obj);
                        // Stock totals are recalculated after every saved row. An item that
                        // appears on two lines is recalculated twice, and the second run includes
                        // both rows.
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                        
                    }


                }
            }
            catch (Exception ex)
            {
                // Builds text such as "Err ~ JobworkDL ~  Save_JoboutToStockMasterP1()  :
                // message Source : source". The exception is then swallowed after it is shown and
                // logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes one outward row per item detail line, with no level or quantity filter, using Pcs
        /// as the quantity.
        /// </summary>
        public void Save_JoboutToStockMasterP3_DALLALIA(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);
                // If the passed invoice is not a Jobwork, the cast throws InvalidCastException and
                // nothing is saved.
                Jobwork I = (Jobwork)ObjInvoice;
                for (int i = 0; i <= I.InvoiceItemDetail.Count - 1; i++)
                {
                    objStockMaster.Id__S_Id = I.Id__IM_Id;
                    objStockMaster.MacId__S_MacId = I.MacId__IM_MacId;
                    objStockMaster.RecId__S_RecId = I.RecordId__IM_RecId;
                    objStockMaster.Date__S_Date = I.Date__IM_Date;
                    objStockMaster.Year__S_Year = I.Year__IM_Year;
                    objStockMaster.EntryNo__S_EntryNo = "";
                    objStockMaster.AccId__S_AccId = (long)I.CustomerId__IM_CustId;

                    objStockMaster.QtySign__S_QtySign = '-';
                    objStockMaster.BillNo__S_BillNo = I.InvoiceNumber__IM_InvoiceNo.ToString();
                    objStockMaster.VoucherType__S_VoucherType = I.Prefix__IM_Prefix.ToString();
                    objStockMaster.SrNo__S_SrNo = int.Parse(I.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStockMaster.ItemId__S_ItemId = long.Parse(I.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    // This variant counts pieces. The dueing and cutting variants below use Mtrs
                    // instead.
                    objStockMaster.Qty__S_Qty = double.Parse(I.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());

                    objStockMaster.SaveFlag = "New";
                    objStockMaster.WhereCondition = "";

                    AmiData obj = new AmiData();

                    obj = objStockMaster;
                    ObjAmiDL.Save(obj);
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes one outward row per detail line with Mtrs as the quantity. It also stores the
        /// line's piece count and cut as text in the stock row.
        /// </summary>
        public void Save_JoboutToStockMaster_Dueing(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);
                Jobwork I = (Jobwork)ObjInvoice;
                for (int i = 0; i <= I.InvoiceItemDetail.Count - 1; i++)
                {
                    objStockMaster.Id__S_Id = I.Id__IM_Id;
                    objStockMaster.MacId__S_MacId = I.MacId__IM_MacId;
                    objStockMaster.RecId__S_RecId = I.RecordId__IM_RecId;
                    objStockMaster.Date__S_Date = I.Date__IM_Date;
                    objStockMaster.Year__S_Year = I.Year__IM_Year;
                    objStockMaster.EntryNo__S_EntryNo = "";
                    objStockMaster.AccId__S_AccId = (long)I.CustomerId__IM_CustId;

                    objStockMaster.QtySign__S_QtySign = '-';
                    objStockMaster.BillNo__S_BillNo = I.InvoiceNumber__IM_InvoiceNo.ToString();
                    objStockMaster.VoucherType__S_VoucherType = I.Prefix__IM_Prefix.ToString();
                    objStockMaster.SrNo__S_SrNo = int.Parse(I.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStockMaster.ItemId__S_ItemId = long.Parse(I.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    objStockMaster.Qty__S_Qty = double.Parse(I.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());

                    // Pcs is kept in RollNo and Cut in Category. Any reader of these rows must
                    // look for those values in those columns.
                    objStockMaster.RollNo__S_RollNo = I.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString();
                    objStockMaster.Category__S_Category = I.InvoiceItemDetail[i].Cut__IT_Cut.ToString();

                    objStockMaster.SaveFlag = "New";
                    objStockMaster.WhereCondition = "";

                    AmiData obj = new AmiData();

                    obj = objStockMaster;
                    ObjAmiDL.Save(obj);
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes one outward row per detail line with Mtrs as the quantity, plus five detail
        /// values copied as text into stock columns with other names.
        /// </summary>
        public void Save_JoboutToStockMaster_Cutting(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);
                Jobwork I = (Jobwork)ObjInvoice;
                for (int i = 0; i <= I.InvoiceItemDetail.Count - 1; i++)
                {
                    objStockMaster.Id__S_Id = I.Id__IM_Id;
                    objStockMaster.MacId__S_MacId = I.MacId__IM_MacId;
                    objStockMaster.RecId__S_RecId = I.RecordId__IM_RecId;
                    objStockMaster.Date__S_Date = I.Date__IM_Date;
                    objStockMaster.Year__S_Year = I.Year__IM_Year;
                    objStockMaster.EntryNo__S_EntryNo = "";
                    objStockMaster.AccId__S_AccId = (long)I.CustomerId__IM_CustId;

                    objStockMaster.QtySign__S_QtySign = '-';
                    objStockMaster.BillNo__S_BillNo = I.InvoiceNumber__IM_InvoiceNo.ToString();
                    objStockMaster.VoucherType__S_VoucherType = I.Prefix__IM_Prefix.ToString();
                    objStockMaster.SrNo__S_SrNo = int.Parse(I.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStockMaster.ItemId__S_ItemId = long.Parse(I.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    objStockMaster.Qty__S_Qty = double.Parse(I.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());

                    // Mapping: Extra4 goes to RollNo, DisAmt to Size, and VatAmt, AddtaxAmt and
                    // ToatalRare1 go to Extra1, Extra2 and Extra3 in that order.
                    objStockMaster.RollNo__S_RollNo = I.InvoiceItemDetail[i].Extra4__IT_Extra4.ToString();
                    objStockMaster.Size__S_Size = I.InvoiceItemDetail[i].DisAmt__IT_DisAmt.ToString();

                    objStockMaster.Extra1__S_Extra1 = I.InvoiceItemDetail[i].VatAmt__IT_VatAmt.ToString();
                    objStockMaster.Extra2__S_Extra2 = I.InvoiceItemDetail[i].AddtaxAmt__IT_AddtaxAmt.ToString();
                    objStockMaster.Extra3__S_Extra3 = I.InvoiceItemDetail[i].ToatalRare1__IT_ToatalRare1.ToString();

                    objStockMaster.SaveFlag = "New";
                    objStockMaster.WhereCondition = "";

                    AmiData obj = new AmiData();

                    obj = objStockMaster;
                    ObjAmiDL.Save(obj);
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one inward row per detail line, using received pieces as the quantity and copying
        /// the line's size.
        /// </summary>
        public void Save_JobInToStockMasterP3_DALLALIA(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);
                Jobwork I = (Jobwork)ObjInvoice;
                for (int i = 0; i <= I.InvoiceItemDetail.Count - 1; i++)
                {
                    objStockMaster.Id__S_Id = I.Id__IM_Id;
                    objStockMaster.MacId__S_MacId = I.MacId__IM_MacId;
                    objStockMaster.RecId__S_RecId = I.RecordId__IM_RecId;
                    objStockMaster.Date__S_Date = I.Date__IM_Date;
                    objStockMaster.Year__S_Year = I.Year__IM_Year;
                    objStockMaster.EntryNo__S_EntryNo = "";
                    objStockMaster.AccId__S_AccId = (long)I.CustomerId__IM_CustId;

                    // '+' adds these quantities to stock, the reverse of the outward methods
                    // above.
                    objStockMaster.QtySign__S_QtySign = '+';
                    objStockMaster.BillNo__S_BillNo = I.InvoiceNumber__IM_InvoiceNo.ToString();
                    objStockMaster.VoucherType__S_VoucherType = I.Prefix__IM_Prefix.ToString();
                    objStockMaster.SrNo__S_SrNo = int.Parse(I.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStockMaster.ItemId__S_ItemId = long.Parse(I.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    objStockMaster.Qty__S_Qty = double.Parse(I.InvoiceItemDetail[i].RcvdPcs__IT_RcvdPcs.ToString());
                    // A line with no size gets an empty size, so the reused StockMaster object
                    // does not keep the size of the previous line.
                    if (I.InvoiceItemDetail[i].Size__IT_Size != null)
                    {
                        objStockMaster.Size__S_Size = I.InvoiceItemDetail[i].Size__IT_Size.ToString();
                    }
                    else
                    {
                        objStockMaster.Size__S_Size = "";
                    }
                    objStockMaster.SaveFlag = "New";
                    objStockMaster.WhereCondition = "";

                    AmiData obj = new AmiData();

                    obj = objStockMaster;
                    ObjAmiDL.Save(obj);
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Writes inward rows only for detail lines whose StockQty is above zero, using StockQty as
        /// the quantity. With StockQty values 5, 0 and -2, only the first line is saved and
        /// recalculated.
        /// </summary>
        public void Save_JonInToStockMasterP1(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);
                Jobwork I = (Jobwork)ObjInvoice;
                for (int i = 0; i <= I.InvoiceItemDetail.Count - 1; i++)
                {
                    
                    if (I.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        objStockMaster.Id__S_Id = I.Id__IM_Id;
                        objStockMaster.MacId__S_MacId = I.MacId__IM_MacId;
                        objStockMaster.RecId__S_RecId = I.RecordId__IM_RecId;
                        objStockMaster.Date__S_Date = I.Date__IM_Date;
                        objStockMaster.Year__S_Year = I.Year__IM_Year;
                        objStockMaster.EntryNo__S_EntryNo = "";
                        // Unlike the plain outward and inward P3 methods, this variant carries the
                        // header's Remarks1 onto each row.
                        objStockMaster.Remarks__S_Remarks = I.Remarks1__IM_Remarks1;
                        objStockMaster.AccId__S_AccId = (long)I.CustomerId__IM_CustId;

                        objStockMaster.QtySign__S_QtySign = '+';
                        objStockMaster.BillNo__S_BillNo = I.InvoiceNumber__IM_InvoiceNo.ToString();
                        objStockMaster.VoucherType__S_VoucherType = I.Prefix__IM_Prefix.ToString();
                        objStockMaster.SrNo__S_SrNo = int.Parse(I.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                        objStockMaster.ItemId__S_ItemId = long.Parse(I.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                        objStockMaster.Qty__S_Qty = double.Parse(I.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());

                        objStockMaster.SaveFlag = "New";
                        objStockMaster.WhereCondition = "";

                        AmiData obj = new AmiData();

                        obj = objStockMaster;
                        ObjAmiDL.Save(obj);
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes inward return rows for lines with received pieces above zero. The item is the
        /// line's RMItemId, not ItemId, and the sales account is recorded as well.
        /// </summary>
        public void Save_JonInToStockMaster_Return(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);
                Jobwork I = (Jobwork)ObjInvoice;
                for (int i = 0; i <= I.InvoiceItemDetail.Count - 1; i++)
                {

                    if (I.InvoiceItemDetail[i].RcvdPcs__IT_RcvdPcs > 0)
                    {
                        objStockMaster.Id__S_Id = I.Id__IM_Id;
                        objStockMaster.MacId__S_MacId = I.MacId__IM_MacId;
                        objStockMaster.RecId__S_RecId = I.RecordId__IM_RecId;
                        objStockMaster.Date__S_Date = I.Date__IM_Date;
                        objStockMaster.Year__S_Year = I.Year__IM_Year;
                        objStockMaster.EntryNo__S_EntryNo = "";
                        objStockMaster.Remarks__S_Remarks = I.Remarks1__IM_Remarks1;
                        objStockMaster.AccId__S_AccId = (long)I.CustomerId__IM_CustId;
                        objStockMaster.SalesAccId__S_SalesAccId = (long)I.SalesAccId__IM_SalesAccId;

                        objStockMaster.QtySign__S_QtySign = '+';
                        objStockMaster.BillNo__S_BillNo = I.InvoiceNumber__IM_InvoiceNo.ToString();
                        // The voucher type is fixed to "JI-R" instead of coming from the invoice
                        // prefix. Calling Delete_Fromstock_master with this Id and "JI-R"
                        // therefore removes exactly these rows.
                        objStockMaster.VoucherType__S_VoucherType = "JI-R";
                        objStockMaster.SrNo__S_SrNo = int.Parse(I.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                        objStockMaster.ItemId__S_ItemId = long.Parse(I.InvoiceItemDetail[i].RMItemId__IT_RMItemId.ToString());
                        objStockMaster.Qty__S_Qty = double.Parse(I.InvoiceItemDetail[i].RcvdPcs__IT_RcvdPcs.ToString());

                        objStockMaster.SaveFlag = "New";
                        objStockMaster.WhereCondition = "";

                        AmiData obj = new AmiData();

                        obj = objStockMaster;
                        ObjAmiDL.Save(obj);
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes a stock_reference row for each line with received pieces above zero, matching the
        /// lines the return method posts to stock. No stock totals are recalculated here.
        /// </summary>
        public void Save_JonInToStockRefernce_Return(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                
                Jobwork I = (Jobwork)ObjInvoice;
                for (int i = 0; i <= I.InvoiceItemDetail.Count - 1; i++)
                {
                    
                    if (I.InvoiceItemDetail[i].RcvdPcs__IT_RcvdPcs > 0)
                    {
                        // A fresh Stockreference is built per line, so when Desc1 is null RefNo
                        // stays at its default and does not carry over from the previous line.
                        Stockreference objStockRef = new Stockreference();
                        objStockRef.Id__SR_Id = I.Id__IM_Id;
                        objStockRef.MacId__SR_MacId = I.MacId__IM_MacId;
                        objStockRef.RecId__SR_RecId = I.RecordId__IM_RecId;
                        objStockRef.UserId__SR_UserId = I.UserId__IM_UserId;
                        // References use the challan date and challan number, while the stock rows
                        // use the invoice date and invoice number.
                        objStockRef.Date__SR_Date = I.ChallanDate__IM_ChallanDate;
                        objStockRef.Year__SR_Year = I.Year__IM_Year;
                        objStockRef.Type__SR_Type = "JI-R";
                        objStockRef.Remarks__SR_Remarks = "Return";
                        objStockRef.AccId__SR_AccId = (long)I.CustomerId__IM_CustId;
                        objStockRef.InvNo__SR_InvNo = I.ChallanNo__IM_ChallanNo.ToString();
                        if (I.InvoiceItemDetail[i].Desc1__IT_Desc1 != null)
                        {
                            objStockRef.RefNo__SR_RefNo = I.InvoiceItemDetail[i].Desc1__IT_Desc1.ToString();
                        }
                        objStockRef.SrNo__SR_SRNo = int.Parse(I.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                        objStockRef.ItemId__SR_ItemId = long.Parse(I.InvoiceItemDetail[i].RMItemId__IT_RMItemId.ToString());
                        objStockRef.Mtrs__SR_Mtrs = double.Parse(I.InvoiceItemDetail[i].RcvdPcs__IT_RcvdPcs.ToString());
                        objStockRef.Rate__SR_Rate = double.Parse(I.InvoiceItemDetail[i].Rate__IT_Rate.ToString());

                        // RefId comes from the detail line and the reference type is fixed to
                        // "JO", tying each return line to the id it names.
                        objStockRef.RefId__SR_RefId = long.Parse(I.InvoiceItemDetail[i].RefId__IT_refId.ToString());
                        objStockRef.RefType__SR_RefType="JO";
                        // Both clear flags start as "F" for every new reference row.
                        objStockRef.Clear__SR_Clear = "F";
                        objStockRef.ManualClear__SR_ManualClear = "F";
                        objStockRef.SaveFlag = "New";
                        objStockRef.WhereCondition = "";
                        AmiData obj = new AmiData();
                        obj = objStockRef;
                        ObjAmiDL.Save(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        #region DELETE

        /// <summary>
        /// Removes every stock_master row for one header id and voucher type, then recalculates
        /// stock for the affected items. The order matters. Item ids are read before the delete
        /// because the rows are gone afterwards. The recalculation runs after the delete so the
        /// totals no longer include the removed quantities. This path calls
        /// UpdateopeningClosing_Stock, not the _Transaction variant used by the saves.
        /// </summary>
        public void Delete_Fromstock_master(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Grouping by S_ItemId yields one row per distinct item. For example, three rows
                // for items 7, 7 and 9 give two recalculations. The Id is written into the text as
                // a number, and the type is bound as @Flag.
                string Str1 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag" + "  group by S_ItemId  ";

                MySqlDataAdapter Adp1 = new MySqlDataAdapter(Str1, cn);
                Adp1.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable DT1 = new DataTable();
                Adp1.Fill(DT1);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();

                // If no rows matched, the table is empty and no recalculation runs.
                for (int i = 0; i < DT1.Rows.Count; i++)
                {
                    long Itemid = long.Parse(DT1.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(Itemid, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes stock_reference rows for a header id and type. No stock recalculation follows,
        /// because reference rows carry no stock totals here.
        /// </summary>
        public void Delete_Fromstock_Reference_Lumb(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               

                MySqlCommand cmd = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Flag", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        #endregion

        /// <summary>
        /// Returns the number of jobwork_master rows in the company's current year with prefix
        /// "JO". It returns 0 if the query fails.
        /// </summary>
        public int Validate_Demo()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Str1 = "";

                Str1 = "Select count(*) from jobwork_master where   IM_Year = @Year and IM_Prefix = 'JO'";

                MySqlCommand cmd = new MySqlCommand(Str1, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // ExecuteScalar returns the count as an object, and it is turned into text and
                // parsed to int.
                int Count = int.Parse(cmd.ExecuteScalar().ToString());
                return Count;
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Builds a count query over jobwork_master for the current year. Each non-empty argument
        /// adds one equality filter, and the record with the given Id is excluded. It returns true
        /// when any other row matches.
        /// </summary>
        public bool Check_Invoice_Duplication(string InvoiceNo, string Prefix, string Suffix, string InvSuffix, string ChallanNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Str1 = "";
                MySqlCommand cmd = new MySqlCommand();

                Str1 = "Select count(*) from jobwork_master where   IM_Year = @Year";
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // An empty string skips that filter. If all five strings are empty, every other
                // row of the year counts, and any such row returns true.
                if (InvoiceNo != "")
                {
                    Str1 = Str1 + " and IM_InvNo=@InvoiceNo ";
                    cmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo);
                }
                if (Prefix != "")
                {
                    Str1 = Str1 + " and IM_Prefix = @Prefix";
                    cmd.Parameters.AddWithValue("@Prefix", Prefix);
                }
                if (Suffix != "")
                {
                    Str1 = Str1 + " and IM_Suffix = @Suffix";
                    cmd.Parameters.AddWithValue("@Suffix", Suffix);
                }
                if (InvSuffix != "")
                {
                    Str1 = Str1 + " and IM_To = @InvSuffix";
                    cmd.Parameters.AddWithValue("@InvSuffix", InvSuffix);
                }
                if (ChallanNo != "")
                {
                    Str1 = Str1 + " and IM_ChallanNo = @ChallanNo";
                    cmd.Parameters.AddWithValue("@ChallanNo", ChallanNo);
                }
                // For example, InvoiceNo "12", Prefix "JO", other strings empty and Id 5 give "...
                // IM_Year = @Year and IM_InvNo=@InvoiceNo  and IM_Prefix = @Prefix and IM_Id !=
                // 5". This lets an edited invoice skip matching itself.
                Str1 = Str1 + " and IM_Id != "+Id;
                cmd.CommandText = Str1;
                cmd.Connection = cn;
                int Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failed check returns true, so the caller sees a duplicate rather than a free
                // number.
                return true;
            }
        }
    }
}
