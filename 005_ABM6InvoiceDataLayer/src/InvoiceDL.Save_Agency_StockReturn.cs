/*
 * Writes stock and invoice records for sales returns and agency invoices, using the shared
 * ObjAmiDL.Save call and direct MySQL commands on connections from objCmp.
 * Save_SalesReturnToStockMaster turns each stock-bearing invoice line into a StockMaster row of
 * type SR. It then recomputes opening and closing stock for each item stored against the invoice.
 * Save_PurchaseToStockReference_ZENVATEC copies one StockMaster into an SR Stockreference row.
 * Save_Agency saves an invoice header and then its lines; on edit it also rewrites the lines,
 * reference and voucher entries and reconciles payment references against the new bill amount.
 * Every method catches its own exceptions, shows and logs them, and does not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Challan;
using Weldano;
using LorraTor;
using ABM6_Reference;
using ClassLibrary1;
using ABM6_Voucher.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Builds one Stockreference from the given stock record and saves it through
        /// ObjAmiDL.Save; the record passed by ref is only read, never reassigned.
        /// </summary>
        public void Save_PurchaseToStockReference_ZENVATEC(ref StockMaster ObjInvoice)
        {

            try
            {


                // Most fields are copied one to one from the stock record, while Type, ProcessType
                // and Clear are fixed constants, so every reference written here starts as an
                // uncleared SR entry with a '+' process type.
                Stockreference StockReference = new Stockreference();
                {
                    StockReference.Id__SR_Id = ObjInvoice.Id__S_Id;
                    StockReference.MacId__SR_MacId = ObjInvoice.MacId__S_MacId;
                    StockReference.RecId__SR_RecId = ObjInvoice.RecId__S_RecId;
                    StockReference.Date__SR_Date = ObjInvoice.Date__S_Date;
                    StockReference.Year__SR_Year = ObjInvoice.Year__S_Year;
                    StockReference.InvNo__SR_InvNo = ObjInvoice.EntryNo__S_EntryNo;
                    StockReference.AccId__SR_AccId = ObjInvoice.AccId__S_AccId;
                    StockReference.InvNo__SR_InvNo = ObjInvoice.EntryNo__S_EntryNo.ToString();
                    StockReference.RefNo__SR_RefNo = ObjInvoice.BillNo__S_BillNo.ToString();
                    StockReference.Type__SR_Type = "SR";
                    // SrNo and ItemId go through ToString and then Parse, so a value whose text is
                    // not a whole number throws FormatException; the catch below reports it and
                    // nothing is saved.
                    StockReference.SrNo__SR_SRNo = int.Parse(ObjInvoice.SrNo__S_SrNo.ToString());
                    StockReference.ItemId__SR_ItemId = long.Parse(ObjInvoice.ItemId__S_ItemId.ToString());
                    StockReference.Remarks__SR_Remarks = ObjInvoice.Remarks__S_Remarks;
                    // Each optional text field is copied only when it is non-null, so a null
                    // leaves the matching Stockreference field at whatever its constructor sets.
                    if (ObjInvoice.Godown__S_Godown != null)
                    {
                        StockReference.Godown__SR_Godown = ObjInvoice.Godown__S_Godown.ToString();
                    }
                    if (ObjInvoice.RackNo__S_RackNo != null) 
                    {
                        StockReference.RackNo__SR_RackNo = ObjInvoice.RackNo__S_RackNo.ToString();
                    }
                    if (ObjInvoice.Size__S_Size != null)
                    {
                        StockReference.Size__SR_Size = ObjInvoice.Size__S_Size.ToString();
                    }
                    if (ObjInvoice.Color__S_Color != null)
                    {
                        StockReference.Color__SR_Color = ObjInvoice.Color__S_Color.ToString();
                    }
                    if (ObjInvoice.ColorIds__S_ColorIds != null)
                    {
                        StockReference.ColorIds__SR_ColorIds = ObjInvoice.ColorIds__S_ColorIds.ToString();
                    }
                    StockReference.Rate__SR_Rate = ObjInvoice.Rate__S_Rate;
                    StockReference.Qty__SR_Qty = ObjInvoice.Qty__S_Qty;
                    StockReference.ProcessType__SR_ProcessType = "+";
                    StockReference.SerialNo__SR_SerialNo = ObjInvoice.SerialNo__S_SerialNo;
                    StockReference.Clear__SR_Clear = "F";
                    // SaveFlag "New" with an empty WhereCondition is the same pair this class sets
                    // on every record it passes to ObjAmiDL.Save as a new row.
                    StockReference.SaveFlag = "New";
                    StockReference.WhereCondition = "";


                    AmiData ObjAmiData = new AmiData();
                    // ObjAmiDL.Save takes an AmiData, so the Stockreference is handed over through
                    // that type.
                    ObjAmiData = StockReference;
                    ObjAmiDL.Save(ObjAmiData);

                }
            }

            catch (Exception ex)
            {
                // The error text holds the class name, method name, message and source; it is
                // shown in a message box and written to the exception log, and the method then
                // returns normally, so the caller gets no signal that the save failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Writes one stock row per invoice line that carries stock, then refreshes opening and
        /// closing stock for every item stored against this invoice id; the header fields must
        /// already hold the saved invoice's id and numbers.
        /// </summary>
        public void Save_SalesReturnToStockMaster(ref Invoice ObjInvoice,string SaveFlag)
        {
            try
            {
                // The connection opened here is overwritten before use, because each ObjAmiDL.Save
                // call within the loop relies on its own handling.
                cn = objCmp.ConnectForReader(0);
                // A fresh StockMaster is taken for every line below, so an optional field set by an
                // earlier line (category, roll number, extra) does not carry over to later lines
                // whose value is null.
                StockMaster StockMaster = new StockMaster(objCmp, oGlobal);
                for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count ; i++)
                {
                    // A null StockFlag counts as stock-bearing, so only an explicit "N" skips a
                    // line.
                    if (ObjInvoice.InvoiceItemDetail[i].StockFlag__IT_StockFlag != null && ObjInvoice.InvoiceItemDetail[i].StockFlag__IT_StockFlag == "N")
                    {

                    }
                    else
                    {
                        StockMaster = new StockMaster(objCmp, oGlobal);
                        // Header values such as id, machine id, record id, date, year, customer
                        // and bill number are repeated on every stock row for this invoice; each
                        // row adds its own line's SrNo, ItemId and quantity.
                        StockMaster.Id__S_Id = ObjInvoice.Id__IM_Id;
                        StockMaster.MacId__S_MacId = ObjInvoice.MacId__IM_MacId;
                        StockMaster.RecId__S_RecId = ObjInvoice.RecordId__IM_RecId;
                        StockMaster.Date__S_Date = ObjInvoice.Date__IM_Date;
                        StockMaster.Year__S_Year = ObjInvoice.Year__IM_Year;
                        StockMaster.EntryNo__S_EntryNo ="";
                        StockMaster.Remarks__S_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                        StockMaster.AccId__S_AccId = (Int64)ObjInvoice.CustomerId__IM_CustId;
                        // The '+' sign and voucher type SR are the same for every row this method
                        // writes, whatever the line contents.
                        StockMaster.QtySign__S_QtySign = '+';
                        StockMaster.BillNo__S_BillNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                        StockMaster.VoucherType__S_VoucherType = "SR";
                        StockMaster.SrNo__S_SrNo =int.Parse( ObjInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                        StockMaster.ItemId__S_ItemId = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                        // StockQty is taken first; it is parsed from its text, so a non-numeric
                        // value throws and the catch ends the whole loop.
                        StockMaster.Qty__S_Qty =double.Parse( ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());


                        // A zero stock quantity falls back to the measured amount: with StockQty
                        // 0, RateType "M" and Mtrs 12.5 the row gets 12.5, while any other rate
                        // type takes Pcs instead.
                        if (StockMaster.Qty__S_Qty==0)
                        {
                            if (ObjInvoice.InvoiceItemDetail[i].RateType__IT_RateType == "M")
                            {
                                StockMaster.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                            }
                            else
                            {
                                StockMaster.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                            }


                        }
                       
                        StockMaster.Rate__S_Rate = ObjInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                        StockMaster.ItemId2__S_ItemId2 =ObjInvoice.InvoiceItemDetail[i].ItemId1__IT_ItemId1;




                        // Desc1 and Desc3 map to category and roll number only when present.
                        if (ObjInvoice.InvoiceItemDetail[i].Desc1__IT_Desc1 != null)
                        {
                            StockMaster.Category__S_Category = ObjInvoice.InvoiceItemDetail[i].Desc1__IT_Desc1.ToString();
                        }
                        if (ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2 != null)
                        {
                            StockMaster.Godown__S_Godown = ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2.ToString();
                        }
                        if (ObjInvoice.InvoiceItemDetail[i].Desc3__IT_Desc3 != null)
                        {
                            StockMaster.RollNo__S_RollNo = ObjInvoice.InvoiceItemDetail[i].Desc3__IT_Desc3.ToString();
                        }
                        // Extra1 prefers Remark3 and uses Remark1 only when Remark3 is null; if
                        // both are null it is left unset.
                        if (ObjInvoice.InvoiceItemDetail[i].Remark3__IT_Remark3 != null)
                        {
                            StockMaster.Extra1__S_Extra1 = ObjInvoice.InvoiceItemDetail[i].Remark3__IT_Remark3.ToString();
                        }
                        else
                        {
                            if (ObjInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1 != null)
                            {
                                StockMaster.Extra1__S_Extra1 = ObjInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1.ToString();
                            }
                        }
                        // The size breakdown columns XS to 10XL and FREESIZE are copied across
                        // unchanged.
                        StockMaster.XS__S_XS = ObjInvoice.InvoiceItemDetail[i].XS__IT_XS;
                        StockMaster.S__S_S = ObjInvoice.InvoiceItemDetail[i].S__IT_S;
                        StockMaster.M__S_M = ObjInvoice.InvoiceItemDetail[i].M__IT_M;
                        StockMaster.L__S_L = ObjInvoice.InvoiceItemDetail[i].L__IT_L;
                        StockMaster.XL__S_XL = ObjInvoice.InvoiceItemDetail[i].XL__IT_XL;
                        StockMaster.TwoXL__S_2XL = ObjInvoice.InvoiceItemDetail[i].TwoXL__IT_2XL;
                        StockMaster.ThreeXL__S_3XL = ObjInvoice.InvoiceItemDetail[i].ThreeXL__IT_3XL;
                        StockMaster.FourXL__S_4XL = ObjInvoice.InvoiceItemDetail[i].FourXL__IT_4XL;
                        StockMaster.FiveXL__S_5XL = ObjInvoice.InvoiceItemDetail[i].FiveXL__IT_5XL;
                        StockMaster.SixXL__S_6XL = ObjInvoice.InvoiceItemDetail[i].SixXL__IT_6XL;
                        StockMaster.SevenXL__S_7XL = ObjInvoice.InvoiceItemDetail[i].SevenXL__IT_7XL;
                        StockMaster.EightXL__S_8XL = ObjInvoice.InvoiceItemDetail[i].EightXL__IT_8XL;
                        StockMaster.NineXL__S_9XL = ObjInvoice.InvoiceItemDetail[i].NineXL__IT_9XL;
                        StockMaster.TenXL__S_10XL = ObjInvoice.InvoiceItemDetail[i].TenXL__IT_10XL;

                        StockMaster.FREESIZE__S_FREESIZE = ObjInvoice.InvoiceItemDetail[i].FREESIZE__IT_FREESIZE;

                        // Color, color ids, size and godown are assigned without a null check, so
                        // nulls are passed through as they are.
                        StockMaster.Color__S_Color = ObjInvoice.InvoiceItemDetail[i].Color__IT_Color;
                        StockMaster.ColorIds__S_ColorIds = ObjInvoice.InvoiceItemDetail[i].ColorIds__IT_ColorIds;
                        StockMaster.Size__S_Size = ObjInvoice.InvoiceItemDetail[i].Size__IT_Size;
                        StockMaster.Godown__S_Godown = ObjInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4;

                        StockMaster.SaveFlag = "New";
                        StockMaster.WhereCondition = "";

                        // Lines in the GST charges group are built but not saved, so charge lines
                        // never create stock rows.
                        if (ObjInvoice.InvoiceItemDetail[i].GroupNo != oGlobal.GSTChargesGroup)
                        {
                            AmiData ObjAmiData = new AmiData();
                            ObjAmiData = StockMaster;
                            ObjAmiDL.Save(ObjAmiData);
                        }
                    }
                }


                // The connection is reopened here because the query below runs on cn directly
                // instead of through ObjAmiDL.
                cn = objCmp.ConnectForReader(0);
                // Item ids come from the stored invoice_transaction rows for this invoice id, not
                // from the in-memory lines, so the lines must already be saved; GROUP BY returns
                // each item once, even if it appears on several lines.
                string SqlLine = " select IT_ItemId from invoice_transaction where IT_Id = @IT_Id group by IT_ItemId";
                DataTable  dtbl = new DataTable();
                MySqlDataAdapter  da = new MySqlDataAdapter(SqlLine, cn);
                da.SelectCommand.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                da.Fill(dtbl);               

                   for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                    // Each distinct item id is parsed back to Int64 and passed to
                    // UpdateopeningClosing_Stock_Transaction.
                    Int64 ItemId = Int64.Parse(dtbl.Rows[i]["IT_ItemId"].ToString());
                    // Stock totals are recomputed per item after all stock rows are written, so
                    // the new SR rows are included in the result.
                    UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
            }
   
            catch (Exception ex)
            {
                // Failures anywhere in the loop or the stock refresh stop the method at that
                // point; rows saved before the error stay saved.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Saves an agency invoice header and its lines for SaveFlag "New" or "Edit"; any other
        /// flag does nothing and returns 0. It returns the invoice id when the final save reports
        /// 1, otherwise the last value returned by ObjAmiDL.Save, and 0 after a caught exception.
        /// </summary>
        public Int64 Save_Agency(BaseInvoice ObjInvoice)
        {
           
            try
            {
                AmiData ObjAmiData = new AmiData();
                List<Item> ObjItemList = new List<Item>();

                Int64 functionReturnValue = 0;
                // On the new path the machine id, record id and id are assigned here, before
                // anything is written, because the lines and the reference and voucher entries all
                // need the final id.
                if (ObjInvoice.SaveFlag == "New")
                {

                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id is drawn for the invoice type and year, and the id is then
                    // derived from the type and that record id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    // InvoiceId is a class field, so after this call it holds the new invoice's id
                    // for the line loop below.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is rebuilt from BillAmt on every save, so it always
                    // matches the saved bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");


                    ObjAmiData = ObjInvoice;
                    functionReturnValue = ObjAmiDL.Save(ObjAmiData);
                    // A Save result of 1 is treated as success and replaced by the invoice id,
                    // which the positive check below relies on.
                    if (functionReturnValue == 1)
                    {

                        functionReturnValue = Convert.ToInt64(InvoiceId);

                        Update_Transport_CustomerWise(ref ObjInvoice);

                    }
                    else
                    {
                        // If the header save does not return 1, nothing further is written and
                        // that raw result goes back to the caller.
                        return functionReturnValue;
                    }


                    if (functionReturnValue > 0)
                    {
                        // The header is cast to Invoice to reach its line collection; a header of
                        // another type throws InvalidCastException after the header is already
                        // saved, and the method returns 0.
                        Invoice ObjInvoice_Dt = (Invoice)(object)ObjInvoice;

                        for (int i = 0; i < ObjInvoice_Dt.InvoiceItemDetail.Count; i++)
                        {
                            // Each line takes the new invoice id as its IT_Id and is saved as a
                            // new row.
                            ObjInvoice_Dt.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;

                            ObjInvoice_Dt.InvoiceItemDetail[i].SaveFlag = "New";


                            // For each line an Item holding the item id, sale rate and HSN id is
                            // added to ObjItemList.
                            Item ObjItem = new Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(ObjInvoice_Dt.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = ObjInvoice_Dt.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItem.HSNId__IM_HSNId = ObjInvoice_Dt.InvoiceItemDetail[i].HSNId__IT_HSNId;

                            ObjItemList.Add(ObjItem);

                            ObjAmiData = ObjInvoice_Dt.InvoiceItemDetail[i];
                            functionReturnValue = ObjAmiDL.Save(ObjAmiData);

                            // Only a result of 1 is mapped back to the invoice id, so the method's
                            // return value reflects the last line saved.
                            if (functionReturnValue == 1)
                            {
                                functionReturnValue = Convert.ToInt64(InvoiceId);

                            }
                        }
                    }


                    // The INI flag defaults to "T", so reference and voucher entries are written
                    // unless the company file sets it otherwise.
                    string VoucherreferenceSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceAgencyNew", "VoucherreferenceSaveFlag", "T");

                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        // The reference entry is saved before the voucher entry.
                        SaveAgency_InvoiceToreference(ref ObjInvoice, "New");
                        SaveAgency_InvoiceToVoucher(ref ObjInvoice, "New", true);
                    }

                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {

                    // On the edit path the existing id is kept and only the amount in words is
                    // recomputed before the header is saved again.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjAmiData = ObjInvoice;
                    functionReturnValue = ObjAmiDL.Save(ObjAmiData);
                    if (functionReturnValue == 1)
                    {
                        functionReturnValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    // This connection is used for the delete below and stays in cn for the reads
                    // that follow.
                    cn = objCmp.ConnectForReader(1);

                    // Lines are replaced, not updated: every invoice_transaction row for this id
                    // is deleted and each current line is inserted again as new. For example, an
                    // invoice edited from three lines to two ends up with exactly two stored rows.
                    if (functionReturnValue > 0)
                    {
                        string SqlDelete = "Delete from invoice_transaction where IT_Id=@IT_Id";
                        MySqlCommand cmd = new MySqlCommand(SqlDelete, cn);
                        cmd.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();

                        Invoice ObjInvoice_Dt = (Invoice)(object)ObjInvoice;

                        for (int i = 0; i < ObjInvoice_Dt.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoice_Dt.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInvoice_Dt.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;


                            Item ObjItem = new Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(ObjInvoice_Dt.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = ObjInvoice_Dt.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItem.HSNId__IM_HSNId = ObjInvoice_Dt.InvoiceItemDetail[i].HSNId__IT_HSNId;

                            ObjItemList.Add(ObjItem);
                            ObjAmiData = ObjInvoice_Dt.InvoiceItemDetail[i];
                            functionReturnValue = ObjAmiDL.Save(ObjAmiData);
                            if (functionReturnValue == 1)
                            {
                                functionReturnValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }
                    }



                    //Clear Order if Invoice created from Order
                    UpdateOrderClear(ObjInvoice.OrderId__IM_OrderId, ObjInvoice.Id__IM_Id, ObjInvoice.SaveFlag);


                    // The item master update is controlled by an INI key that defaults to "T". The
                    // HSN update is read from the SalesInvoiceNew section, only for tax type 10;
                    // for any other tax type it stays "F".
                    string UpdateItemRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceAgencyNew", "UpdateItemRate", "T");
                    string UpdateHSNCode = "F";
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        UpdateHSNCode = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }

                    // The collected item list is passed together with both flags, so the called
                    // method decides which fields to update.
                    if (UpdateItemRate == "T" || UpdateHSNCode == "T")
                    {
                        Update_Item_Rate_HSNCode(ref ObjItemList, UpdateHSNCode, UpdateItemRate);
                    }



                    string VoucherreferenceSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceAgencyNew", "VoucherreferenceSaveFlag", "T");
                
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {


                        // Existing reference and voucher entries for this invoice are removed
                        // first and then rebuilt from the edited header, so no entries from the
                        // earlier amounts remain.
                        DeleteAgency_FromReference(ObjInvoice.Id__IM_Id);
                        DeleteAgency_FromVoucher(ObjInvoice.Id__IM_Id);

                        SaveAgency_InvoiceToreference(ref ObjInvoice, "New");
                        SaveAgency_InvoiceToVoucher(ref ObjInvoice, "New", true);



                        cn = objCmp.ConnectForReader(1);

                        // Find Total From Payments against this Invoice
                        string Sql = "Select Sum(R_Amt)Amt from reference where R_Type = 'PYMT' and R_RefId = @RefId";
                        MySqlCommand cmd = new MySqlCommand(Sql, cn);
                        cmd.Parameters.AddWithValue("@RefId", ObjInvoice.Id__IM_Id);
                        MySqlDataReader DrItem = cmd.ExecuteReader();
                        // SUM returns NULL when no payment rows exist; the empty-text check then
                        // leaves PymtAmt at 0.
                        Double PymtAmt = 0.0;
                        while (DrItem.Read())
                        {
                            if ((DrItem["Amt"].ToString() != "") & (DrItem["Amt"] != null))
                            {
                                PymtAmt = Convert.ToDouble(DrItem["Amt"].ToString());
                            }
                        }
                        DrItem.Close();


                        string Clear = "";
                        // The invoice counts as cleared when payments reach the bill amount. For
                        // example, a bill of 1000 with payments of 1200 gives "T", while payments
                        // of 600 give "F".
                        if (PymtAmt >= ObjInvoice.BillAmt__IM_BillAmt)
                        {
                            Clear = "T";
                        }
                        else
                        {
                            Clear = "F";
                        }


                        cn = objCmp.ConnectForReader(1);
                        // The clear flag is written to the IS and Ic reference rows whose R_Id is
                        // this invoice id.
                        Sql = "update  reference set R_Clear = @Clear where R_Type in  ('IS','Ic') and R_Id = @Id";
                        cmd = new MySqlCommand(Sql, cn);
                        cmd.Parameters.AddWithValue("@Clear", Clear);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();


                        // When payments cover the bill, the IS and Ic reference amounts are set to
                        // the new bill amount and the payment's voucher lines are adjusted below;
                        // when they do not, the amounts are left unchanged.
                        if (PymtAmt >= ObjInvoice.BillAmt__IM_BillAmt)
                        {
                            cn = objCmp.ConnectForReader(1);
                            Sql = "update  reference set R_Amt = @Amt where R_Type in  ('IS','Ic') and R_REfId = @RefId";
                            cmd = new MySqlCommand(Sql, cn);
                            cmd.Parameters.AddWithValue("@Amt", ObjInvoice.BillAmt__IM_BillAmt);
                            cmd.Parameters.AddWithValue("@RefId", ObjInvoice.Id__IM_Id);
                            cmd.ExecuteNonQuery();



                            cn = objCmp.ConnectForReader(1);
                            // Only the first payment reference row is read; with no rows RefId
                            // stays 0 and the voucher query below then looks up V_id 0.
                            Sql = "Select R_Id from reference where R_Type = 'PYMT' and R_RefId = @RefId";
                            MySqlCommand cmdForVoucher = new MySqlCommand(Sql, cn);
                            cmdForVoucher.Parameters.AddWithValue("@RefId", ObjInvoice.Id__IM_Id);
                            Int64 RefId = 0;
                            MySqlDataReader drForVoucher = cmdForVoucher.ExecuteReader(); ;
                            if (drForVoucher.HasRows)
                            {
                                drForVoucher.Read();
                                if ((drForVoucher["R_Id"].ToString() != "") & (drForVoucher["R_Id"] != null))
                                {
                                    RefId = Convert.ToInt64(drForVoucher["R_Id"].ToString());
                                }
                            }
                            drForVoucher.Close();


                            cn = objCmp.ConnectForReader(1);
                            // The vouchers query finds the PYMT voucher rows for that payment, and
                            // each row's V_SrNo selects whether its account is adjusted.
                            Sql = "Select * from vouchers where V_id = @VId and V_EntryType  in ('PYMT')";
                            MySqlCommand cmdForVoucherStatus = new MySqlCommand(Sql, cn);
                            cmdForVoucherStatus.Parameters.AddWithValue("@VId", RefId);
                            MySqlDataReader drForVoucherStatus = cmdForVoucherStatus.ExecuteReader();
                            while (drForVoucherStatus.Read())
                            {

                                int TransType = 0; int AccId = 0;

                                TransType = int.Parse(drForVoucherStatus["V_SrNo"].ToString());

                                // Rows with V_SrNo 8 or 1 have their account's IS and Ic
                                // reference_transaction amounts for this invoice set to the bill
                                // amount; other rows are left alone.
                                if (TransType == 8)
                                {
                                    AccId = int.Parse(drForVoucherStatus["V_AccId"].ToString());

                                    // The update runs on connection 2 while the voucher reader
                                    // holds connection 1 open, since a MySQL connection cannot run
                                    // another command while its reader is still open.
                                    cn = objCmp.ConnectForReader(2);
                                    Sql = "update  reference_transaction set R_Amt = @Amt where R_RefType in  ('IS','Ic') and R_REfId = @RefId and R_AccId = @AccId";
                                    cmd = new MySqlCommand(Sql, cn);
                                    cmd.Parameters.AddWithValue("@Amt", ObjInvoice.BillAmt__IM_BillAmt);
                                    cmd.Parameters.AddWithValue("@RefId", ObjInvoice.Id__IM_Id);
                                    cmd.Parameters.AddWithValue("@AccId", AccId);
                                    cmd.ExecuteNonQuery();
                                }
                                if (TransType == 1)
                                {
                                    AccId = int.Parse(drForVoucherStatus["V_AccId"].ToString());

                                    cn = objCmp.ConnectForReader(2);
                                    Sql = "update  reference_transaction set R_Amt = @Amt where R_RefType in  ('IS','Ic') and R_REfId = @RefId and R_AccId = @AccId";
                                    cmd = new MySqlCommand(Sql, cn);
                                    cmd.Parameters.AddWithValue("@Amt", ObjInvoice.BillAmt__IM_BillAmt);
                                    cmd.Parameters.AddWithValue("@RefId", ObjInvoice.Id__IM_Id);
                                    cmd.Parameters.AddWithValue("@AccId", AccId);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            drForVoucherStatus.Close();
                        }
                    }
                }

                // For "Edit" the value returned comes from the last line save, or from the header
                // save when there are no lines.
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                // Any exception is shown and logged and the method returns 0, so callers should
                // treat 0 as failure; records written before the error are not undone.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

    }
}
