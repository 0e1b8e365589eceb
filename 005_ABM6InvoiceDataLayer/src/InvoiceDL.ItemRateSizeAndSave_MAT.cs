/*
 * Saves a sales invoice header and its item lines through one shared ObjAmiDL.Save call, then
 * posts dependent records: item and customer-wise rates, account references, vouchers and stock,
 * with most steps switched by keys in the company INI file. Save_MAT branches on SaveFlag. "New"
 * assigns record and invoice ids before saving. "Edit" resaves the header, reopens the order lines
 * that the old transaction rows pointed to, deletes and re-inserts every transaction row, then
 * deletes and reposts references, vouchers and stock. Both paths share the class fields cn,
 * LogMessage and InvoiceId, and they collect one item entry per line for the rate updates. A
 * positive Result at the end triggers UpdateOrderClear_MAT. Update_CustomerWise_Item_Rate_Size
 * keeps rate_list rows per customer, item and size in line with invoice rates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// For each invoice line with a positive rate, and for each of the seven sizes (S, M, L,
        /// XL, 2XL, 3XL, 4XL) whose quantity is above zero, this counts rate_list rows for that
        /// customer, item and size. If any exist, all of them get the line rate; otherwise a new
        /// RateList is handed to ObjRateListDL.Save. For example, a line with rate 250 and
        /// quantities S=2, M=0, XL=1 touches only the S and XL rows, both at 250. An exception
        /// stops the loop at that point, and the method does nothing to undo sizes already written.
        /// </summary>
        public void Update_CustomerWise_Item_Rate_Size(ABM6_Invoice.BaseInvoice ObjInvoice)
        {
            try
            {
                Int64 Customer = ObjInvoice.CustomerId__IM_CustId;
                // The cast throws InvalidCastException when the BaseInvoice is not a
                // Defination.Invoice, and the catch below then reports it; InvoiceItemDetail
                // exists only on the derived type.
                ABM6_Invoice.Defination.Invoice ObjInvoice1 = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                {
                    // A line with a zero or negative rate is skipped for every size, even when it
                    // has quantities.
                    if (ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate > 0)
                    {
                        // A size counts only when its quantity on the line is above zero. Every
                        // size on a line gets the same single line rate, because the invoice line
                        // carries one rate.
                        if (ObjInvoice1.InvoiceItemDetail[i].S__IT_S > 0)
                        {
                            // The shared field cn is reassigned before every size block, so the
                            // count and update for a size always run on whatever
                            // ConnectForReader(0) returns at that moment.
                            cn = objCmp.ConnectForReader(0);
                            String query = "select count(*) from rate_list where R_CustId = @CustId and R_ItemId = @ItemId and R_Size = 'S'";
                            MySqlCommand cmd = new MySqlCommand(query, cn);
                            cmd.Parameters.AddWithValue("@CustId", Customer);
                            cmd.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            // count(*) comes back from ExecuteScalar as a numeric object and is
                            // parsed through its string form. Any value above zero sends the row
                            // down the update path.
                            int Rec = int.Parse(cmd.ExecuteScalar().ToString());
                            if (Rec > 0)
                            {
                                // The update has no LIMIT, so duplicate rows for the same
                                // customer, item and size all receive the new rate.
                                String query1 = "UPdate rate_list Set R_Rate=@Rate where R_ItemId=@ItemId and R_CustId = @CustId and R_Size = 'S'";
                                MySqlCommand cmd1 = new MySqlCommand(query1, cn);
                                cmd1.Parameters.AddWithValue("@Rate", ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate);
                                cmd1.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                cmd1.Parameters.AddWithValue("@CustId", Customer);
                                cmd1.ExecuteNonQuery();
                            }
                            else
                            {
                                // A new rate row carries the customer, the size label and the
                                // item, together with the line rate. SaveFlag "New" is the flag
                                // the RateList save is given for a row that did not exist.
                                ABM6_Item.RateList ObjRateList = new ABM6_Item.RateList();
                                ObjRateList.CustId__R_CustId = Customer;
                                ObjRateList.Size__R_Size = "S";
                                ObjRateList.ItemId__R_ItemId = ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                ObjRateList.Rate__R_Rate = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                                ObjRateList.SaveFlag = "New";
                                int Result = ObjRateListDL.Save(ObjRateList);
                            }

                        }
                        // The M block repeats the S logic, with 'M' used both in the SQL and as
                        // the stored label.
                        if (ObjInvoice1.InvoiceItemDetail[i].M__IT_M > 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            String query = "select count(*) from rate_list where R_CustId = @CustId and R_ItemId = @ItemId and R_Size = 'M'";
                            MySqlCommand cmd = new MySqlCommand(query, cn);
                            cmd.Parameters.AddWithValue("@CustId", Customer);
                            cmd.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            int Rec = int.Parse(cmd.ExecuteScalar().ToString());
                            if (Rec > 0)
                            {
                                String query1 = "UPdate rate_list Set R_Rate=@Rate where R_ItemId=@ItemId and R_CustId = @CustId and R_Size = 'M'";
                                MySqlCommand cmd1 = new MySqlCommand(query1, cn);
                                cmd1.Parameters.AddWithValue("@Rate", ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate);
                                cmd1.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                cmd1.Parameters.AddWithValue("@CustId", Customer);
                                cmd1.ExecuteNonQuery();
                            }
                            else
                            {
                                ABM6_Item.RateList ObjRateList = new ABM6_Item.RateList();
                                ObjRateList.CustId__R_CustId = Customer;
                                ObjRateList.Size__R_Size = "M";
                                ObjRateList.ItemId__R_ItemId = ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                ObjRateList.Rate__R_Rate = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                                ObjRateList.SaveFlag = "New";
                                int Result = ObjRateListDL.Save(ObjRateList);
                            }

                        }
                        // The L block follows the same count-then-update-or-insert pattern with
                        // the label 'L'.
                        if (ObjInvoice1.InvoiceItemDetail[i].L__IT_L > 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            String query = "select count(*) from rate_list where R_CustId = @CustId and R_ItemId = @ItemId and R_Size = 'L'";
                            MySqlCommand cmd = new MySqlCommand(query, cn);
                            cmd.Parameters.AddWithValue("@CustId", Customer);
                            cmd.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            int Rec = int.Parse(cmd.ExecuteScalar().ToString());
                            if (Rec > 0)
                            {
                                String query1 = "UPdate rate_list Set R_Rate=@Rate where R_ItemId=@ItemId and R_CustId = @CustId and R_Size = 'L'";
                                MySqlCommand cmd1 = new MySqlCommand(query1, cn);
                                cmd1.Parameters.AddWithValue("@Rate", ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate);
                                cmd1.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                cmd1.Parameters.AddWithValue("@CustId", Customer);
                                cmd1.ExecuteNonQuery();
                            }
                            else
                            {
                                ABM6_Item.RateList ObjRateList = new ABM6_Item.RateList();
                                ObjRateList.CustId__R_CustId = Customer;
                                ObjRateList.Size__R_Size = "L";
                                ObjRateList.ItemId__R_ItemId = ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                ObjRateList.Rate__R_Rate = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                                ObjRateList.SaveFlag = "New";
                                int Result = ObjRateListDL.Save(ObjRateList);
                            }

                        }
                        // The XL block: here the SQL literal and the saved label are both 'XL'.
                        if (ObjInvoice1.InvoiceItemDetail[i].XL__IT_XL > 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            String query = "select count(*) from rate_list where R_CustId = @CustId and R_ItemId = @ItemId and R_Size = 'XL'";
                            MySqlCommand cmd = new MySqlCommand(query, cn);
                            cmd.Parameters.AddWithValue("@CustId", Customer);
                            cmd.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            int Rec = int.Parse(cmd.ExecuteScalar().ToString());
                            if (Rec > 0)
                            {
                                String query1 = "UPdate rate_list Set R_Rate=@Rate where R_ItemId=@ItemId and R_CustId = @CustId and R_Size = 'XL'";
                                MySqlCommand cmd1 = new MySqlCommand(query1, cn);
                                cmd1.Parameters.AddWithValue("@Rate", ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate);
                                cmd1.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                cmd1.Parameters.AddWithValue("@CustId", Customer);
                                cmd1.ExecuteNonQuery();
                            }
                            else
                            {
                                ABM6_Item.RateList ObjRateList = new ABM6_Item.RateList();
                                ObjRateList.CustId__R_CustId = Customer;
                                ObjRateList.Size__R_Size = "XL";
                                ObjRateList.ItemId__R_ItemId = ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                ObjRateList.Rate__R_Rate = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                                ObjRateList.SaveFlag = "New";
                                int Result = ObjRateListDL.Save(ObjRateList);
                            }
                        }
                        // The 2XL block is keyed by TwoXL__IT_2XL, while the string written to
                        // R_Size is '2XL'. The quantity property and the label must stay paired if
                        // either is renamed.
                        if (ObjInvoice1.InvoiceItemDetail[i].TwoXL__IT_2XL > 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            String query = "select count(*) from rate_list where R_CustId = @CustId and R_ItemId = @ItemId and R_Size = '2XL'";
                            MySqlCommand cmd = new MySqlCommand(query, cn);
                            cmd.Parameters.AddWithValue("@CustId", Customer);
                            cmd.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            int Rec = int.Parse(cmd.ExecuteScalar().ToString());
                            if (Rec > 0)
                            {
                                String query1 = "UPdate rate_list Set R_Rate=@Rate where R_ItemId=@ItemId and R_CustId = @CustId and R_Size = '2XL'";
                                MySqlCommand cmd1 = new MySqlCommand(query1, cn);
                                cmd1.Parameters.AddWithValue("@Rate", ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate);
                                cmd1.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                cmd1.Parameters.AddWithValue("@CustId", Customer);
                                cmd1.ExecuteNonQuery();
                            }
                            else
                            {
                                ABM6_Item.RateList ObjRateList = new ABM6_Item.RateList();
                                ObjRateList.CustId__R_CustId = Customer;
                                ObjRateList.Size__R_Size = "2XL";
                                ObjRateList.ItemId__R_ItemId = ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                ObjRateList.Rate__R_Rate = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                                ObjRateList.SaveFlag = "New";
                                int Result = ObjRateListDL.Save(ObjRateList);
                            }
                        }
                        // The 3XL block pairs ThreeXL__IT_3XL with the label '3XL'.
                        if (ObjInvoice1.InvoiceItemDetail[i].ThreeXL__IT_3XL > 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            String query = "select count(*) from rate_list where R_CustId = @CustId and R_ItemId = @ItemId and R_Size = '3XL'";
                            MySqlCommand cmd = new MySqlCommand(query, cn);
                            cmd.Parameters.AddWithValue("@CustId", Customer);
                            cmd.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            int Rec = int.Parse(cmd.ExecuteScalar().ToString());
                            if (Rec > 0)
                            {
                                String query1 = "UPdate rate_list Set R_Rate=@Rate where R_ItemId=@ItemId and R_CustId = @CustId and R_Size = '3XL'";
                                MySqlCommand cmd1 = new MySqlCommand(query1, cn);
                                cmd1.Parameters.AddWithValue("@Rate", ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate);
                                cmd1.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                cmd1.Parameters.AddWithValue("@CustId", Customer);
                                cmd1.ExecuteNonQuery();
                            }
                            else
                            {
                                ABM6_Item.RateList ObjRateList = new ABM6_Item.RateList();
                                ObjRateList.CustId__R_CustId = Customer;
                                ObjRateList.Size__R_Size = "3XL";
                                ObjRateList.ItemId__R_ItemId = ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                ObjRateList.Rate__R_Rate = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                                ObjRateList.SaveFlag = "New";
                                int Result = ObjRateListDL.Save(ObjRateList);
                            }
                        }
                        // The 4XL block is the last size checked for the line. After it the loop
                        // moves to the next line.
                        if (ObjInvoice1.InvoiceItemDetail[i].FourXL__IT_4XL > 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            String query = "select count(*) from rate_list where R_CustId = @CustId and R_ItemId = @ItemId and R_Size = '4XL'";
                            MySqlCommand cmd = new MySqlCommand(query, cn);
                            cmd.Parameters.AddWithValue("@CustId", Customer);
                            cmd.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            int Rec = int.Parse(cmd.ExecuteScalar().ToString());
                            if (Rec > 0)
                            {
                                String query1 = "UPdate rate_list Set R_Rate=@Rate where R_ItemId=@ItemId and R_CustId = @CustId and R_Size = '4XL'";
                                MySqlCommand cmd1 = new MySqlCommand(query1, cn);
                                cmd1.Parameters.AddWithValue("@Rate", ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate);
                                cmd1.Parameters.AddWithValue("@ItemId", ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                cmd1.Parameters.AddWithValue("@CustId", Customer);
                                cmd1.ExecuteNonQuery();
                            }
                            else
                            {                               
                                ABM6_Item.RateList ObjRateList = new ABM6_Item.RateList();
                                ObjRateList.CustId__R_CustId = Customer;
                                ObjRateList.Size__R_Size = "4XL";
                                ObjRateList.ItemId__R_ItemId = ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId;
                                ObjRateList.Rate__R_Rate = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                                ObjRateList.SaveFlag = "New";
                                int Result = ObjRateListDL.Save(ObjRateList);
                            }
                        }
                    }
                }
            }

            catch (Exception err)
            {
                // The message reads like "Err ~ <runtime class name> ~
                // Update_CustomerWise_Item_Rate_Size()  :   <message> Source : <source>".
                // GetType() gives the runtime type, so a derived class shows its own name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // MessageBox.Show is modal, so the exception log is written only after the user
                // dismisses the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        /// <summary>
        /// Returns the invoice id when the header save returns 1. It returns the header save's own
        /// value when that is not 1, and the value of a line save that did not return 1. It returns
        /// 0 when an exception is thrown, and 0 for a SaveFlag other than "New" or "Edit", because
        /// Result is never set in that case. The caller cannot tell these zero cases apart from the
        /// value alone.
        /// </summary>
        public Int64 Save_MAT(ABM6_Invoice.BaseInvoice ObjInvoice)
        {
            try
            {
                // This fresh instance is replaced by the header object before the first Save call,
                // and by each line object before the line saves.
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                // Collects one entry per invoice line (item id, rate, HSN id) for the rate-update
                // calls. An item that appears on two lines yields two entries.
                List<ABM6_Item.Item> ObjItem = new List<ABM6_Item.Item>();

                // SaveFlag.ToString() throws when SaveFlag is null, which ends in the catch and a
                // return of 0.
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                //татк Save FLag New татк//
                Int64 Result = 0;
                // The comparison is exact and case-sensitive, so "new" matches neither branch.
                if (ObjInvoice.SaveFlag == "New")
                {
                    // The machine id from oGlobal is stamped on the header before any id is
                    // generated, so it is saved with the record.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // RecordId must be set before GetId, because GetId builds the invoice id from
                    // the type and this record id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);

                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // InvoiceId is a class field, not a local. It becomes the header Id here, is
                    // copied onto every line, and is returned as Result on success.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // The amount in words is computed from BillAmt just before the header save, so
                    // it reflects the final bill amount passed in.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    // The invoice object itself is assigned to the AmiData variable, so Save
                    // receives the header with all the fields set above.
                    ObjAmiData = ObjInvoice;

                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    Result = ObjAmiDL.Save(ObjAmiData);

                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // Only a return value of exactly 1 counts as success. Result is then switched
                    // from that status to the invoice id, and transport details are updated by
                    // reference on the invoice.
                    if (Result == 1)
                    {
                        Result = Convert.ToInt64(InvoiceId);
                        //татк Update_Transport_CustomerWise  татк//
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        // Any other header result, for example 0, is returned at once. No lines
                        // are saved and no postings or order clearing happen.
                        return Result;
                    }
                    // Result now holds the invoice id, so the lines are saved only when that id is
                    // positive.
                    if (Result > 0)
                    {
                        ABM6_Invoice.Defination.Invoice ObjInvoice1 = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                        {
                            // Every line takes the new invoice id as its Id and the flag "New",
                            // because the header and its lines are saved together for the first
                            // time.
                            ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjInvoice1.InvoiceItemDetail[i].SaveFlag = "New";

                            ABM6_Item.Item ObjItemDetails = new ABM6_Item.Item();
                            // The item id is converted to Int64 for the Item entry. The rate and
                            // HSN id are copied as they stand for the later rate and HSN updates.
                            ObjItemDetails.Id__IM_ItemId = Convert.ToInt64(ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItemDetails.SaleRate1__IM_SRate1 = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItemDetails.HSNId__IM_HSNId = ObjInvoice1.InvoiceItemDetail[i].HSNId__IT_HSNId;

                            ObjItem.Add(ObjItemDetails);

                            // Each line object goes through the same ObjAmiDL.Save used for the
                            // header, so the data layer dispatches on the object passed in.
                            ObjAmiData = ObjInvoice1.InvoiceItemDetail[i];

                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            long LineResult = ObjAmiDL.Save(ObjAmiData);

                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            // Result keeps the invoice id while the lines save with 1. A line that
                            // fails puts its raw return value in Result, and later lines that save
                            // do not overwrite it.
                            if (LineResult != 1)
                            {
                                Result = LineResult;
                            }
                        }
                    }
                    //Item Rate Update//
                    string UpdateItemRate, UpdateHSNId;
                    // UpdateItemRate defaults to "T" when the key is missing. UpdateHSNId stays
                    // "F" unless the tax type id is 10; in that case the key is read with a
                    // default of "F". For example, tax type 5 with UpdateHSNCode=T in the INI
                    // still leaves UpdateHSNId as "F".
                    UpdateItemRate = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateItemRate", "T");
                    UpdateHSNId = "F";
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        UpdateHSNId = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }
                    
                    // Update_Item_Rate_HSNCode gets both flags, so it can decide separately
                    // whether to write rates, HSN codes or both.
                    if (UpdateItemRate == "T" || UpdateHSNId == "T")
                    {
                        Update_Item_Rate_HSNCode(ref ObjItem, UpdateHSNId, UpdateItemRate);
                    }
                    // The customer-wise rate update runs on every New save, whatever the INI says,
                    // and even when a line save failed.
                    Update_CustomerWise_Item_Rate(ref ObjItem, ObjInvoice);

                    //татк Save_InvoiceToreference and Save_InvoiceToVoucher татк//
                    String VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    // VoucherreferenceSaveFlag defaults to "T", and only the exact string "T"
                    // enables posting; "t" or "Y" disable it.
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        //татк Save_InvoiceToreference татк//
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            // A reference entry is posted for every payment type except the exact
                            // value "Cash", so credit and any other value get one.
                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);

                            Save_InvoiceToreference(ref ObjInvoice, "New");

                            LogMessage = "      Success Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);

                        }
                        // The voucher is posted whenever the INI flag is "T", whether the invoice
                        // is cash or credit.
                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // The voucher is saved as a new "Sales" posting for the invoice, with the
                        // true flag passed alongside.
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");

                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }

                    //татк InvoiceToStockMaster татк//
                    String StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    // StockSaveFlag defaults to "T", so stock is posted unless the INI sets the
                    // key to something else.
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // A ref argument must be a variable of exactly the parameter's type, so
                        // the invoice is cast into a local of the derived type before the call.
                        ABM6_Invoice.Defination.Invoice ObjInvoiceToStock = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        Save_InvoiceToStockMaster(ref ObjInvoiceToStock, "New", true);

                        LogMessage = "      Success Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }
                }
                //татк Save FLag Edit татк//
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit keeps the existing Id and RecordId; only the header fields and the
                    // amount in words are saved again.
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    Result = ObjAmiDL.Save(ObjAmiData);

                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    if (Result == 1)
                    {
                        // On a successful header save, Result becomes the existing invoice id,
                        // which is also what the method returns if every line saves.
                        Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        //татк Update_Transport_CustomerWise татк//
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        // A failed header save in Edit returns that value at once, so the old
                        // transaction rows, references, vouchers and stock are left as they were.
                        return Result;
                    }

                    String query1 = "";
                    // cn serves both the reader over the old lines and the delete that follows it.
                    cn = objCmp.ConnectForReader(0);
                    if (Result > 0)
                    {
                        // The old transaction rows are read before they are deleted, because after
                        // the delete their order links are gone and the linked orders could no
                        // longer be reopened.
                        query1 = @" SELECT  *  from invoice_transaction where IT_OrderId > 0 AND IT_Id=@Id ";
                        MySqlCommand cmd1 = new MySqlCommand(query1, cn);
                        cmd1.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        MySqlDataReader rs = cmd1.ExecuteReader();
                        while (rs.Read())
                        {
                            string vSrNo = rs["IT_SrNo"].ToString();
                            string vItemId = rs["IT_ItemId"].ToString();
                            string vOrdId = rs["IT_OrderId"].ToString();
                            // DBNull.ToString() returns an empty string, so a row without an order
                            // id is skipped.
                            if (vOrdId.Length > 0)
                            {
                                // Order updates use a second connection (index 1), because cn is
                                // busy with the open reader until rs.Close().
                                MySqlConnection cnOrder = objCmp.ConnectForReader(1);
                                // The two statements run as one batch. Example: order 45, item 7,
                                // serial 2 marks that order line and the whole order 45 as not
                                // cleared. UpdateOrderClear_MAT can then re-clear them from the
                                // new lines at the end.
                                string query = "update order_transaction set it_cleared = 'F'  where IT_Id = @OrdId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                                query = query + " update order_master set im_cleared = 'F' where IM_Id = @OrdId  ";
                                MySqlCommand cmd11 = new MySqlCommand(query, cnOrder);
                                cmd11.Parameters.AddWithValue("@OrdId", vOrdId);
                                cmd11.Parameters.AddWithValue("@ItemId", vItemId);
                                cmd11.Parameters.AddWithValue("@SrNo", vSrNo);
                                cmd11.ExecuteNonQuery();
                            }
                        }
                        // The reader is closed only after every old row has been processed, so
                        // each linked order is reopened before anything is deleted.
                        rs.Close();

                        // All old lines are removed and the current lines are inserted fresh. For
                        // example, an invoice edited from 5 lines to 3 loses all 5 rows and gains
                        // 3 new ones.
                        String query2 = "Delete from invoice_transaction where IT_Id=@Id";
                        // cn at this point is the index 0 connection, whose reader is closed above.
                        MySqlCommand cmd = new MySqlCommand(query2, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();

                        ABM6_Invoice.Defination.Invoice ObjInvoice1 = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                        {
                            // Lines are flagged "New" in Edit too, because the delete above has
                            // removed their previous rows.
                            ObjInvoice1.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            ABM6_Item.Item ObjItemDetails = new ABM6_Item.Item();
                            // The same item entries are built as in the New path, for the
                            // customer-wise rate update below.
                            ObjItemDetails.Id__IM_ItemId = Convert.ToInt64(ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItemDetails.SaleRate1__IM_SRate1 = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItemDetails.HSNId__IM_HSNId = ObjInvoice1.InvoiceItemDetail[i].HSNId__IT_HSNId;

                            ObjItem.Add(ObjItemDetails);

                            // Each line is saved with the current invoice id, so the re-inserted
                            // rows stay tied to the same header.
                            ObjAmiData = ObjInvoice1.InvoiceItemDetail[i];

                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            long LineResult = ObjAmiDL.Save(ObjAmiData);

                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            // Result keeps the invoice id while the lines save with 1. If a line
                            // returns something else, Result takes that value and keeps it, so a
                            // failed line decides whether UpdateOrderClear_MAT runs and what is
                            // returned.
                            if (LineResult != 1)
                            {
                                Result = LineResult;
                            }
                        }
                    }

                    // Edit does not read UpdateItemRate or UpdateHSNCode and does not call
                    // Update_Item_Rate_HSNCode; only the customer-wise rates are refreshed.
                    Update_CustomerWise_Item_Rate(ref ObjItem, ObjInvoice);

                    // In Edit the default is "T", as in New, so an absent key reposts references
                    // and vouchers.
                    String VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        //татк Delete_FromReference татк//
                        LogMessage = "Call Function Delete_FromReference";
                        // Existing reference and voucher entries of kind "I" for this invoice are
                        // removed first, so the reposting below starts from none.
                        oGlobal.objLog.WriteLog(LogMessage);

                        // The reference entries for this invoice id are removed with the "I" code.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "I");

                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        //татк Delete_FromVoucher татк//
                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // The voucher entries are removed by the same invoice id and "I" code.
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");

                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        //татк Save_InvoiceToreference татк//
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);

                            // The reference is reposted with the flag "New" from the edited
                            // invoice, and again only when the payment type is not "Cash".
                            Save_InvoiceToreference(ref ObjInvoice, "New");

                            LogMessage = "      Suceess.... Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);

                        }
                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // The voucher is reposted as "New", with the same arguments as in the New
                        // path.
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");

                        LogMessage = "Success .... Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }

                    //татк InvoiceToStockMaster татк//
                    String StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    // Stock follows the same delete-then-repost order, so changed quantities
                    // replace the old stock rows rather than adding to them.
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // The old stock rows for this invoice are removed with the "I" code before
                        // the repost.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "I");

                        LogMessage = "      Success.... Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call FunctionSave_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                        ABM6_Invoice.Defination.Invoice ObjInvoiceToStock = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        // The edited invoice is reposted to stock as "New", through a local of the
                        // derived type as the ref parameter requires.
                        Save_InvoiceToStockMaster(ref ObjInvoiceToStock, "New", true);

                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }

                }
                // This runs for both flags. When a line save returned 0 or a negative value,
                // Result takes that value and order clearing is skipped.
                if (Result > 0)
                {
                    LogMessage = "Call Function UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // Order clearing is keyed by the header Id, which is set in both paths before
                    // this point.
                    UpdateOrderClear_MAT(ObjInvoice.Id__IM_Id);

                    LogMessage = "      Success  UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);

                }

                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);


                // The logged value is exactly what the method returns: the invoice id or a line or
                // header result.
                LogMessage = "Return InvoiceId : " + Result.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                return Result;
            }
            catch (Exception err)
            {
                // The same message format as the rate method is used, with this method's name
                // taken from reflection.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // 0 is returned for any exception. Steps that finished before the throw are not
                // rolled back here.
                return 0;
            }
        }
    }
}
