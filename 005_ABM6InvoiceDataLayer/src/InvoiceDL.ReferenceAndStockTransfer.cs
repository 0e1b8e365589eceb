/*
 * Rebuilds derived ledger and stock rows from invoice data and maps a BaseInvoice onto a
 * referenceM row in several variants. TransferInvoicereference reads invoices in a date range
 * along with their summed receipts, deletes reference rows of type 'I' in that range, and passes
 * each Credit invoice to Save_InvoiceToreference. TransferInvoiceToStockMaster and
 * TransferInvoice_ReturnToStockMaster delete their stock_master voucher type, then write one
 * StockMaster row per invoice line, with sign '-' for sales and '+' for returns. Each Save_*
 * method differs only in account, type, sign and clear-flag rule before calling ObjAmiDL.Save.
 * Every method reuses the shared cn, objCmp, oGlobal and ObjAmiDL fields, and catches its own
 * exceptions, showing and logging them without rethrowing.
 */
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using ABM6_reference;
using ABM6_Voucher.Defination;
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Deletes and re-creates invoice reference rows for a date range. The read happens first
        /// and is held in memory, so the later delete and saves on another connection do not
        /// disturb it. FromDate and ToDate are bound as strings and compared against date(...), so
        /// they must be in a form MySQL can compare with DATE values, such as year-month-day.
        /// </summary>
        public void TransferInvoicereference(string FromDate, string ToDate)
        {
            try
            {
                // The read uses ConnectForReader(1) and the delete and saves use
                // ConnectForReader(0). cn is reassigned, so after the delete it holds the second
                // connection.
                cn = objCmp.ConnectForReader(1);
                string StrSql = "";
                StrSql = "select * from (";
                // Invoices with prefix SR or AC are left out, and only those dated within the
                // range are kept.
                StrSql = StrSql + "select * from invoice_master where " + "   IM_Prefix not in ('SR','AC') ";
                StrSql = StrSql + " and date(IM_Date) between (@FromDate) and (@ToDate) ) A left join ";
                // B sums RCPT reference rows that point at an invoice through R_RefId with
                // R_RefType 'I'. For example, receipts of 300 and 200 against invoice 7 give
                // RcvdAmt 500 on that invoice's row. Because of the left join, an invoice with no
                // receipts still appears, with RcvdAmt null.
                StrSql = StrSql + " (select Sum(R_Amt) RcvdAmt,R_RefId from reference where R_Type = 'RCPT' and R_RefType = 'I' group by R_RefId) B on A.IM_Id = B.R_RefId ";

                MySqlDataAdapter smd = new MySqlDataAdapter(StrSql, cn);
                smd.SelectCommand.Parameters.AddWithValue("@FromDate", FromDate);
                smd.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate);
                DataTable dt1 = new DataTable();
                smd.Fill(dt1);

                cn = objCmp.ConnectForReader(0);
                // Only R_Type 'I' rows dated inside the range are removed. The RCPT rows summed
                // above are untouched. No transaction wraps the delete and the loop, so if the
                // loop stops on an exception, the deleted rows stay gone and only the invoices
                // saved before the failure are written back.
                StrSql = " delete  from reference where R_Type in ('I') "
                + " and date(R_Date) between (@FromDate) and (@ToDate); ";

                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                cmd.Parameters.AddWithValue("@FromDate", FromDate);
                cmd.Parameters.AddWithValue("@ToDate", ToDate);
                cmd.ExecuteNonQuery();

                // Counts the invoices handed to Save_InvoiceToreference, and is shown in the final
                // message.
                int iSrNo = 0;

                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    //Get Master Detail
                    BaseInvoice objInvoice = new BaseInvoice();
                    // Each numeric column goes through ToString and then Parse. A null column
                    // becomes "", which makes Parse throw. The outer catch then ends the whole
                    // loop at that invoice. IM_Id, IM_MacId, IM_RecId, IM_UserId, IM_CustId,
                    // IM_BillAmt, IM_AgentId, IM_GST, IM_GTaxable, IM_Charges05Amt, IM_Tax06Amt
                    // and IM_RndOff must therefore be non-null.
                    objInvoice.Id__IM_Id = Convert.ToInt64(dt1.Rows[i]["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = (int.Parse(dt1.Rows[i]["IM_MacId"].ToString()));
                    objInvoice.RecordId__IM_RecId = (int.Parse(dt1.Rows[i]["IM_RecId"].ToString()));
                    objInvoice.UserId__IM_UserId = (int.Parse(dt1.Rows[i]["IM_UserId"].ToString()));

                    objInvoice.Year__IM_Year = dt1.Rows[i]["IM_Year"].ToString();
                    objInvoice.Type__IM_Type = dt1.Rows[i]["IM_Type"].ToString();
                    objInvoice.InvoiceNumber__IM_InvoiceNo = dt1.Rows[i]["IM_InvoiceNo"].ToString();
                    // A blank date leaves Date__IM_Date at the value a new BaseInvoice starts
                    // with.
                    if (dt1.Rows[i]["IM_Date"] != null && dt1.Rows[i]["IM_Date"].ToString() != "")
                    {
                        objInvoice.Date__IM_Date = Convert.ToDateTime(dt1.Rows[i]["IM_Date"].ToString());
                    }
                    objInvoice.CustomerId__IM_CustId = int.Parse(dt1.Rows[i]["IM_CustId"].ToString());
                    objInvoice.BillAmt__IM_BillAmt = double.Parse(dt1.Rows[i]["IM_BillAmt"].ToString());
                    objInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(objInvoice.BillAmt__IM_BillAmt, "");
                    objInvoice.AgentId__IM_AgentId = int.Parse(dt1.Rows[i]["IM_AgentId"].ToString());
                    objInvoice.CashCredit__IM_CashCredit = dt1.Rows[i]["IM_CashCredit"].ToString();

                    objInvoice.Remarks3__IM_Remarks3 = dt1.Rows[i]["IM_Remarks3"].ToString();

                    objInvoice.GST__IM_GST = Convert.ToDouble(dt1.Rows[i]["IM_GST"].ToString());
                    // RcvdAmt is null for invoices without receipts. In that case ReceivedAmount
                    // keeps the value a new BaseInvoice starts with, and that value feeds the
                    // clear-flag test in Save_InvoiceToreference.
                    if (dt1.Rows[i]["RcvdAmt"] != null && dt1.Rows[i]["RcvdAmt"].ToString() != "")
                    {
                        objInvoice.ReceivedAmount = Convert.ToDouble(dt1.Rows[i]["RcvdAmt"].ToString());
                    }
                    objInvoice.AgentId__IM_AgentId = Convert.ToInt32(dt1.Rows[i]["IM_AgentId"].ToString());
                    objInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dt1.Rows[i]["IM_GTaxable"].ToString());

                    objInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges05Amt"].ToString());
                    objInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt1.Rows[i]["IM_Tax06Amt"].ToString());
                    objInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dt1.Rows[i]["IM_RndOff"].ToString());


                    // The match is exact and case-sensitive, so any other CashCredit value,
                    // including "credit", produces no reference row.
                    if (objInvoice.CashCredit__IM_CashCredit == "Credit")
                    {
                        // Save_InvoiceToreference also reads IsCancel, InvoiceType, ManualClear
                        // and StrInvNo. This loop does not assign those, so they carry whatever a
                        // new BaseInvoice starts with.
                        Save_InvoiceToreference(ref objInvoice, "New");
                        iSrNo = iSrNo + 1;
                    }


                }

                // The count is appended with no separator, so 12 saves show as
                // "...Succesfully.12".
                MessageBox.Show("Record is Transfered Succesfully." + iSrNo);
            }
            catch (Exception Ex)
            {
                // Produces, for example, "Err ~ InvoiceDL ~  TransferInvoicereference()  :
                // <message> Source : <source>", using the runtime type name and this method's
                // name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces this machine's sales stock rows. It deletes stock_master rows of voucher type
        /// 'I' for oGlobal.MacId, then writes one StockMaster per invoice line of that machine
        /// whose prefix is not SR. Unlike TransferInvoicereference, it has no date range and does
        /// not exclude AC.
        /// </summary>
        public void TransferInvoiceToStockMaster()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The delete runs before the inserts so that a rerun replaces this machine's 'I'
                // rows instead of adding a second copy next to them.
                MySqlCommand cmd11 = new MySqlCommand("Delete from stock_master where S_VoucherType = 'I' and S_MacId = " + oGlobal.MacId, cn);
                cmd11.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // The join on It_Id = Im_Id yields one row per invoice line, with the master
                // columns repeated on each line of the same invoice.
                MySqlCommand Cmd = new MySqlCommand("select * from invoice_master IM ,invoice_transaction IT "
                + " where IT.It_Id =  IM.Im_Id and "
                + " IM_Prefix != 'SR' and IM_MacId = " + oGlobal.MacId, cn);
                int iSrNo = 0;
                using (MySqlDataReader dr = Cmd.ExecuteReader())
                {
                // A new StockMaster object is made for every line. Any field not assigned in a
                // pass, such as Qty when both quantity columns are blank, keeps its starting
                // value.
                while (dr.Read())
                {
                    StockMaster obj = new StockMaster(objCmp, oGlobal);
                    // S_Id is the invoice id, so all lines of one invoice share it, and S_SrNo
                    // from It_SrNo tells them apart.
                    obj.Id__S_Id = long.Parse(dr["IM_Id"].ToString());
                    obj.MacId__S_MacId = int.Parse(dr["IM_MacId"].ToString());
                    obj.RecId__S_RecId = int.Parse(dr["IM_RecId"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        obj.Date__S_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    obj.Year__S_Year = dr["IM_Year"].ToString();
                    obj.EntryNo__S_EntryNo = "";
                    obj.Remarks__S_Remarks = dr["IM_Remarks1"].ToString();
                    obj.VoucherType__S_VoucherType = "I";
                    obj.QtySign__S_QtySign = '-';
                    obj.BillNo__S_BillNo = dr["IM_InvoiceNo"].ToString();
                    obj.AccId__S_AccId = long.Parse(dr["IM_CustId"].ToString());
                    // This overwrites the IM_Year value set above, so the stored year is
                    // objCmp.CurrentYear, not the invoice's own year.
                    obj.Year__S_Year = objCmp.CurrentYear.ToString();

                    obj.SrNo__S_SrNo = int.Parse(dr["It_SrNo"].ToString());
                    obj.ItemId__S_ItemId = long.Parse(dr["IT_ItemId"].ToString());
                    // Rate type 'P' takes the quantity from the pieces column, and any other rate
                    // type takes it from the meters column. For example, with Pcs 10 and Mtrs
                    // 25.5, a 'P' line stores 10 and any other line stores 25.5. A null column
                    // reads as "" through ToString, so the first test is the one that screens it
                    // out.
                    if (dr["IT_RateType"].ToString() == "P")
                    {
                        if (dr["It_Pcs"].ToString() != "" && dr["IT_Pcs"] != null)
                        {
                            obj.Qty__S_Qty = double.Parse(dr["IT_Pcs"].ToString());
                        }
                    }
                    else
                    {

                        if (dr["It_Mtrs"].ToString() != "" && dr["It_Mtrs"] != null)
                        {
                            obj.Qty__S_Qty = double.Parse(dr["It_Mtrs"].ToString());
                        }
                    }
                    // A blank rate throws here. The catch ends the loop, and rows already saved
                    // stay in stock_master.
                    obj.Rate__S_Rate = double.Parse(dr["IT_Rate"].ToString());

                    // Every Save path in this file passes the same SaveFlag and WhereCondition
                    // pair along with the fields.
                    obj.SaveFlag = "New";
                    obj.WhereCondition = "";
                    AmiData objData = new AmiData();
                    objData = obj;
                    // ObjAmiDL.Save receives the StockMaster through its AmiData type.
                    ObjAmiDL.Save(objData);
                    // Counts saved lines, not invoices, so an invoice with three lines adds 3.
                    iSrNo = iSrNo + 1;
                }
                }

                MessageBox.Show("Record is Transfered Succesfully." + iSrNo);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces return stock rows. It deletes every stock_master row of voucher type 'SR' on
        /// all machines, then writes one '+' row per line of every SR-prefix invoice. After each
        /// line it also recalculates that item's opening and closing stock.
        /// </summary>
        public void TransferInvoice_ReturnToStockMaster()
        {
            //Get Master Detail
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Unlike the sales transfer, neither the delete nor the select below is limited to
                // oGlobal.MacId.
                MySqlCommand cmd11 = new MySqlCommand("Delete from stock_master where S_VoucherType = 'SR'", cn);
                cmd11.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand Cmd = new MySqlCommand("select * from invoice_master IM ,invoice_transaction IT "
                + " where IT.It_Id =  IM.Im_Id and "
                + " IM_Prefix = 'SR'", cn);
                int iSrNo = 0;
                using (MySqlDataReader dr = Cmd.ExecuteReader())
                {
                while (dr.Read())
                {
                    StockMaster obj = new StockMaster(objCmp, oGlobal);
                    obj.Id__S_Id = long.Parse(dr["IM_Id"].ToString());
                    obj.MacId__S_MacId = int.Parse(dr["IM_MacId"].ToString());
                    obj.RecId__S_RecId = int.Parse(dr["IM_RecId"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        obj.Date__S_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    obj.Year__S_Year = dr["IM_Year"].ToString();
                    obj.EntryNo__S_EntryNo = "";
                    // Remarks is set again from IM_Remarks1 further down, so that is the value
                    // saved. The IM_Remarks column must still exist in the result for this read to
                    // succeed.
                    obj.Remarks__S_Remarks = dr["IM_Remarks"].ToString();
                    obj.VoucherType__S_VoucherType = "SR";
                    obj.QtySign__S_QtySign = '+';
                    obj.BillNo__S_BillNo = dr["IM_InvoiceNo"].ToString();
                    obj.AccId__S_AccId = long.Parse(dr["IM_CustId"].ToString());
                    obj.Year__S_Year = objCmp.CurrentYear.ToString();
                    obj.Remarks__S_Remarks = dr["IM_Remarks1"].ToString();

                    obj.SrNo__S_SrNo = int.Parse(dr["It_SrNo"].ToString());
                    obj.ItemId__S_ItemId = long.Parse(dr["IT_ItemId"].ToString());
                    // Returns always take quantity from the pieces column, whatever the rate type.
                    // A blank pieces value leaves Qty at the StockMaster starting value.
                    if (dr["It_Pcs"].ToString() != "" && dr["IT_Pcs"] != null)
                    {
                        obj.Qty__S_Qty = double.Parse(dr["IT_Pcs"].ToString());
                    }
                    obj.Rate__S_Rate = double.Parse(dr["IT_Rate"].ToString());

                    obj.SaveFlag = "New";
                    obj.WhereCondition = "";
                    AmiData objData = new AmiData();
                    objData = obj;
                    ObjAmiDL.Save(objData);
                    // This is called once per saved line, after the Save, so an item on several
                    // return lines is recalculated several times, each time with the newest row
                    // already written.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(obj.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    iSrNo = iSrNo + 1;
                }
                }

                MessageBox.Show("Record is Transfered Succesfully." + iSrNo);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Save Data into Reference Table From Invoice Master
        public void Save_InvoiceToreference(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            // Writes one debit reference row for a sales invoice. Nothing is written for cancelled
            // or Proforma invoices. Existing rows are not removed here; TransferInvoicereference
            // does that before calling.
            try
            {
                if (ObjInvoice.IsCancel__IM_IsCancel == true)
                {
                    return;
                }
                // The match is an exact string comparison, so any other spelling is saved like a
                // normal invoice.
                if (ObjInvoice.InvoiceType__IM_InvoiceType != null && ObjInvoice.InvoiceType__IM_InvoiceType.ToString() == "Proforma Invoice")
                {
                    return;
                }

                cn = objCmp.ConnectForReader(0);

                referenceM ObjReference = new referenceM(objCmp, oGlobal);
                // The row stands for the invoice itself: R_Id carries the invoice id, with RefId 0
                // and RefType 'Z'. Receipts link to it from their own rows through R_RefId with
                // R_RefType 'I', as the query in TransferInvoicereference sums them.
                ObjReference.Id__R_Id = ObjInvoice.Id__IM_Id; //***** Invoice Number
                ObjReference.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                ObjReference.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjReference.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                ObjReference.Year__R_Year = ObjInvoice.Year__IM_Year;
                ObjReference.Type__R_Type = ObjInvoice.Type__IM_Type;
                ObjReference.RefId__R_RefId = 0;
                ObjReference.RefType__R_RefType = "Z";
                ObjReference.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjReference.StrNo__R_StrNo = ObjInvoice.StrInvNo__IM_StrInvNo;
                ObjReference.Date__R_Date = ObjInvoice.Date__IM_Date;
                ObjReference.AccId__R_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                ObjReference.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjReference.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjReference.Amount__R_Amt, "");

                // Sales invoices post as debit to the customer account.
                ObjReference.Sign__R_Sign = 'D';//D for Debit And C for Credit

                //Amount Received
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    // The row stays open ("F") while the bill exceeds what was received. For
                    // example, a bill of 1000 with 400 received gives "F", while 1000 or more
                    // received gives "T".
                    ObjReference.Clear__R_Clear = "F";
                }
                else
                {
                    ObjReference.Clear__R_Clear = "T";
                }


                //*****Manual Clear
                ObjReference.ManualClear__R_ManualClear = "F";
                // Any trimmed non-empty ManualClear is copied as is. Only an exact "T" forces
                // Clear to "T": a bill of 1000 with 400 received and ManualClear "T" is stored as
                // cleared. " T" with a space is copied but does not match, so the amount rule
                // stands.
                if (ObjInvoice.ManualClear != null && ObjInvoice.ManualClear.ToString().Trim() != "")
                {
                    ObjReference.ManualClear__R_ManualClear = ObjInvoice.ManualClear;
                    if (ObjReference.ManualClear__R_ManualClear == "T")
                    {
                        ObjReference.Clear__R_Clear = "T";
                    }
                }
                ObjReference.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;//***Agent Reference No

                ObjReference.SaveFlag = "New";
                ObjReference.WhereCondition = "";
                AmiData obj = new AmiData();
                obj = ObjReference;
                // Exceptions are caught below and not rethrown. A caller such as
                // TransferInvoicereference therefore carries on with the next invoice.
                ObjAmiDL.Save(obj);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the same debit row as Save_InvoiceToreference and hands DBName to ObjAmiDL.Save
        /// with it. This variant has no cancelled or Proforma check and does not open cn first.
        /// </summary>
        public void Save_InvoiceToreference_DBName(ref BaseInvoice ObjInvoice, string SaveFlag, string DBName)
        {
            try
            {
                referenceM ObjReference = new referenceM(objCmp, oGlobal);
                ObjReference.Id__R_Id = ObjInvoice.Id__IM_Id; //***** Invoice Number
                ObjReference.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                ObjReference.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjReference.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                ObjReference.Year__R_Year = ObjInvoice.Year__IM_Year;
                ObjReference.Type__R_Type = ObjInvoice.Type__IM_Type;
                ObjReference.RefId__R_RefId = 0;
                ObjReference.RefType__R_RefType = "Z";
                ObjReference.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjReference.StrNo__R_StrNo = ObjInvoice.StrInvNo__IM_StrInvNo;
                ObjReference.Date__R_Date = ObjInvoice.Date__IM_Date;
                ObjReference.AccId__R_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                ObjReference.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjReference.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjReference.Amount__R_Amt, "");

                ObjReference.Sign__R_Sign = 'D';//D for Debit And C for Credit

                //***Amount Receoved
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjReference.Clear__R_Clear = "F";
                }
                else
                {
                    ObjReference.Clear__R_Clear = "T";
                }


                //*****Manual Clear
                ObjReference.ManualClear__R_ManualClear = "F";
                // Same ManualClear rule as Save_InvoiceToreference: only an exact "T" overrides
                // the amount-based flag.
                if (ObjInvoice.ManualClear != null && ObjInvoice.ManualClear.ToString().Trim() != "")
                {
                    ObjReference.ManualClear__R_ManualClear = ObjInvoice.ManualClear;
                    if (ObjReference.ManualClear__R_ManualClear == "T")
                    {
                        ObjReference.Clear__R_Clear = "T";
                    }
                }
                ObjReference.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;//***Agent Reference No
                ObjReference.SaveFlag = "New";
                ObjReference.WhereCondition = "";
                AmiData obj = new AmiData();
                obj = ObjReference;
                ObjAmiDL.Save(obj, DBName);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Save Data into Reference Table From Invoice Master
        public void Save_InvoiceToreference_ForAgentComm(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            // Writes a credit reference row against the customer. The type comes from the invoice
            // prefix instead of IM_Type, and no StrNo is set. There is no cancelled or Proforma
            // check.
            try
            {
                cn = objCmp.ConnectForReader(0);

                referenceM ObjReference = new referenceM(objCmp, oGlobal);
                ObjReference.Id__R_Id = ObjInvoice.Id__IM_Id; //***** Invoice Number
                ObjReference.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                ObjReference.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjReference.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                ObjReference.Year__R_Year = ObjInvoice.Year__IM_Year;
                ObjReference.Type__R_Type = ObjInvoice.Prefix__IM_Prefix;
                ObjReference.RefId__R_RefId = 0;
                ObjReference.RefType__R_RefType = "Z";
                ObjReference.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjReference.Date__R_Date = ObjInvoice.Date__IM_Date;
                ObjReference.AccId__R_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                ObjReference.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjReference.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjReference.Amount__R_Amt, "");

                // Credit, the opposite sign to Save_InvoiceToreference.
                ObjReference.Sign__R_Sign = 'C';//D for Debit And C for Credit

                //Amount Received
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjReference.Clear__R_Clear = "F";
                }
                else
                {
                    ObjReference.Clear__R_Clear = "T";
                }

                //*****Manual Clear
                ObjReference.ManualClear__R_ManualClear = "F";
                // ManualClear stays "F" whatever the invoice carries, so only the
                // bill-versus-received test decides Clear.
                ObjReference.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;//***Agent Reference No

                ObjReference.SaveFlag = "New";
                ObjReference.WhereCondition = "";
                AmiData obj = new AmiData();
                obj = ObjReference;
                ObjAmiDL.Save(obj);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Save Data into Reference Table From Invoice Master
        public void Save_InvoiceToreference_ForAgentComm_Agency(ref BaseInvoice ObjInvoice, string SaveFlag, string StrType)
        {
            // Writes a debit reference row against the supplier account. The type is taken from
            // the caller's StrType.
            try
            {
                cn = objCmp.ConnectForReader(0);

                referenceM ObjReference = new referenceM(objCmp, oGlobal);
                ObjReference.Id__R_Id = ObjInvoice.Id__IM_Id; //***** Invoice Number
                ObjReference.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                ObjReference.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjReference.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                ObjReference.Year__R_Year = ObjInvoice.Year__IM_Year;
                ObjReference.Type__R_Type = StrType;
                ObjReference.RefId__R_RefId = 0;
                ObjReference.RefType__R_RefType = "Z";
                ObjReference.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjReference.Date__R_Date = ObjInvoice.Date__IM_Date;
                // The account is SuppId, not CustomerId as in the other Save methods.
                ObjReference.AccId__R_AccId = (long)ObjInvoice.SuppId__IM_SuppId;
                ObjReference.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjReference.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjReference.Amount__R_Amt, "");

                ObjReference.Sign__R_Sign = 'D';//D for Debit And C for Credit

                //Amount Received
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjReference.Clear__R_Clear = "F";
                }
                else
                {
                    ObjReference.Clear__R_Clear = "T";
                }

                //*****Manual Clear
                ObjReference.ManualClear__R_ManualClear = "F";
                // As in the agent-commission variant, ManualClear is fixed at "F".
                ObjReference.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;//***Agent Reference No

                ObjReference.SaveFlag = "New";
                ObjReference.WhereCondition = "";
                AmiData obj = new AmiData();
                obj = ObjReference;
                ObjAmiDL.Save(obj);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Err ~ InvoiceDL_TransferInvoicereference:" + Ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_TransferInvoicereference:" + Ex.Message);
            }
        }

        //Save Sales Return into Reference Table From Invoice Master
        public void Save_SalesReturnToreference(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            // Writes a credit reference row of type "SR" for a sales return, against the customer
            // account.
            try
            {
                cn = objCmp.ConnectForReader(0);

                referenceM ObjReference = new referenceM(objCmp, oGlobal);
                ObjReference.Id__R_Id = ObjInvoice.Id__IM_Id; //***** Invoice Number
                ObjReference.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                ObjReference.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjReference.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                ObjReference.Year__R_Year = ObjInvoice.Year__IM_Year;
                ObjReference.Type__R_Type = "SR";
                ObjReference.RefId__R_RefId = 0;
                ObjReference.RefType__R_RefType = "Z";
                ObjReference.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjReference.Date__R_Date = ObjInvoice.Date__IM_Date;
                ObjReference.AccId__R_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                ObjReference.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjReference.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjReference.Amount__R_Amt, "");

                ObjReference.Sign__R_Sign = 'C';//D for Debit And C for Credit

                //Amount Receoved
                if (ObjInvoice.BillAmt__IM_BillAmt == ObjInvoice.Chrg1Amt__IM_Chrg1Amt)
                {
                    // Cleared only when the bill equals Chrg1Amt exactly. For example, a bill of
                    // 500 with Chrg1Amt 500 gives "T", and with Chrg1Amt 499.99 gives "F".
                    // ReceivedAmount is not consulted here.
                    ObjReference.Clear__R_Clear = "T";
                }
                else
                {
                    ObjReference.Clear__R_Clear = "F";
                }

                //*****Manual Clear
                ObjReference.ManualClear__R_ManualClear = "F";

                // ManualClear was fixed at "F" above, so no manual override applies to returns.
                ObjReference.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;//***Agent Reference No

                ObjReference.SaveFlag = "New";
                ObjReference.WhereCondition = "";
                AmiData obj = new AmiData();
                obj = ObjReference;
                ObjAmiDL.Save(obj);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Err ~ InvoiceDL_TransferInvoicereference:" + Ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_TransferInvoicereference:" + Ex.Message);
            }
        }
    }
}
