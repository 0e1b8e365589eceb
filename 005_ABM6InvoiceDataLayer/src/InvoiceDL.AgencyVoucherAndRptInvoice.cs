/*
 * Posts agency invoices to the ledger and builds report rows for invoices. For each invoice, the
 * save methods write a pair of mirrored rows, a debit on the customer and a credit on the
 * supplier: one pair goes to the reference table as types IC and IS, and one pair goes to
 * vouchers, which can also refresh the opening and closing balances of each account. The delete
 * methods remove those rows by invoice id, and the voucher delete recomputes balances for every
 * account it removed. Insert_Data_In_RptInvoice reads the selected invoices together with their
 * names and summed receipts, and saves one rpt_invoice row for each. All methods share the class's
 * connection field, data layer and log, and report failures by message box and log rather than by
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using Weldano;
using ABM6_reference;
using ABM6_Voucher;
using System.Data.OleDb;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Writes two reference rows for one invoice from a single referenceM object. The first row
        /// is type IC, debiting the customer against the supplier. The object is then changed in
        /// place and saved again as type IS, crediting the supplier against the customer.
        /// </summary>
        public void SaveAgency_InvoiceToreference(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                // Every field not changed before the second Save, such as id, number, date,
                // amount, clear state and remarks, carries over into the IS row.
                referenceM ObjBill = new referenceM(this.objCmp, oGlobal);

                // The reference row shares the invoice's id, which is how
                // DeleteAgency_FromReference finds both rows again.
                ObjBill.Id__R_Id = ObjInvoice.Id__IM_Id;

                ObjBill.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                ObjBill.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjBill.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                ObjBill.Year__R_Year = ObjInvoice.Year__IM_Year;
                ObjBill.Type__R_Type = "IC";
                ObjBill.RefId__R_RefId = 0;
                ObjBill.RefType__R_RefType = "Z";
                ObjBill.No__R_No = ObjInvoice.CustRefNo__IM_CustRefNo;
                ObjBill.Date__R_Date = ObjInvoice.Date__IM_Date;
                ObjBill.AccId__R_AccId = ObjInvoice.CustomerId__IM_CustId;
                ObjBill.Acc2Id__R_Acc2Id = ObjInvoice.SuppId__IM_SuppId;
                ObjBill.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                // Stores the bill amount spelled out in words, using the grid helper with an empty
                // second argument.
                ObjBill.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjBill.Amount__R_Amt, "");
                ObjBill.Sign__R_Sign = 'D';
                ObjBill.Clear__R_Clear = "F";
                // A bill is marked cleared only once the receipts reach it: bill 1000 with 400
                // received gives "F", and with 1000 or more received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjBill.Clear__R_Clear = "F";
                }
                else
                {
                    ObjBill.Clear__R_Clear = "T";
                }
                ObjBill.ManualClear__R_ManualClear = "F";
                ObjBill.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;
                ObjBill.Remarks__R_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                // Goes through a string to reach a long, so an order id whose text is not a whole
                // number throws FormatException, which the catch below reports.
                ObjBill.OrderId__R_OrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());

                ObjBill.SaveFlag = "New";
                ObjBill.WhereCondition = "";

                AmiData objamitarn = new AmiData();
                // The record is passed to Save through its AmiData base type; the AmiData created
                // on the line above is replaced straight away.
                objamitarn = ObjBill;

                ObjAmiDL.Save(objamitarn);

                // Mirror row: the two account ids swap and the sign flips to credit, so the pair
                // balances on the same amount.
                ObjBill.Type__R_Type = "IS";
                ObjBill.AccId__R_AccId = ObjInvoice.SuppId__IM_SuppId;
                ObjBill.Acc2Id__R_Acc2Id = ObjInvoice.CustomerId__IM_CustId;
                ObjBill.Sign__R_Sign = 'C';

                objamitarn = ObjBill;
                ObjAmiDL.Save(objamitarn);
            }
            catch (Exception err)
            {
                // The exception is not rethrown, so the caller returns normally after the message
                // box and log entry, with whatever rows were already saved left in place.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the invoice as two voucher lines: serial 1 debits the customer, and serial 9
        /// credits the supplier. When blnUpdateClosing is true, it recomputes the stored balances
        /// of each account right after that account's line is saved.
        /// </summary>
        public void SaveAgency_InvoiceToVoucher(ref BaseInvoice ObjInvoice, string SaveFlag, Boolean blnUpdateClosing)
        {
            try
            {
                Voucher ObjBill = new Voucher();

                ObjBill.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjBill.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjBill.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjBill.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjBill.Year__V_Year = ObjInvoice.Year__IM_Year;
                // Entry type and ref type both come from the invoice type, and
                // DeleteAgency_FromVoucher only removes lines whose entry type is 'I'.
                ObjBill.EntryType__V_EntryType = ObjInvoice.Type__IM_Type;
                ObjBill.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                ObjBill.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;
                ObjBill.Account2Id__V_Acc2Id = ObjInvoice.SuppId__IM_SuppId;
                ObjBill.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjBill.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjBill.Amount__V_Amt, "");
                ObjBill.AmountSign__V_Sign = "D";
                // The serial numbers 1 and 9 tell the debit line from the credit line within one
                // voucher id.
                ObjBill.SerialNumber__V_SrNo = 1;
                ObjBill.RefNo__V_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                ObjBill.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjBill.AgentId__V_AgentId = ObjInvoice.AgentId__IM_AgentId;
                ObjBill.OrderId__V_OrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());

                ObjBill.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjBill.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                // Voucher numbering (prefix, number, suffix and full number) is copied from the
                // invoice, so both lines show the invoice number.
                ObjBill.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjBill.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjBill.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;

                ObjBill.SaveFlag = "New";
                ObjBill.WhereCondition = "";

                AmiData objamitarn = new AmiData();
                objamitarn = ObjBill;

                ObjAmiDL.Save(objamitarn);

                // Each balance update is run after its own Save, so it sees the line just written
                // for that account.
                if (blnUpdateClosing == true)
                    UpdateOP.UpdateopeningClosing_Transaction(ObjBill.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);

                // The same Voucher object is reused; only the account pair, sign and serial
                // change, and all other fields stay as set for the debit line.
                ObjBill.AccountId__V_AccId = ObjInvoice.SuppId__IM_SuppId;
                ObjBill.Account2Id__V_Acc2Id = ObjInvoice.CustomerId__IM_CustId;
                ObjBill.AmountSign__V_Sign = "C";
                ObjBill.SerialNumber__V_SrNo = 9;

                objamitarn = ObjBill;
                ObjAmiDL.Save(objamitarn);

                if (blnUpdateClosing == true)
                    UpdateOP.UpdateopeningClosing_Transaction(ObjBill.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Removes both agency reference rows, IC and IS, that SaveAgency_InvoiceToreference wrote
        /// under the invoice's id. No balance update follows, unlike the voucher delete.
        /// </summary>
        public void DeleteAgency_FromReference(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The id is a long, so only a number can be placed into this statement.
                string strSql = ("delete from reference where R_Id=" + Id + " and R_Type in('IC','IS')");
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes an invoice's 'I' voucher lines, then recomputes balances for each account those
        /// lines touched. The account ids are read before the delete because the rows hold them and
        /// are gone afterwards.
        /// </summary>
        public void DeleteAgency_FromVoucher(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQry = ("select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')");
                MySqlCommand cmdItems = new MySqlCommand(strQry, cn);
                // The buffer starts with 10 slots and doubles when full: the 11th row grows it to
                // 20, and the 21st to 40.
                string[] strAC = new string[10];
                MySqlDataReader drItems = cmdItems.ExecuteReader();
                for (int i = 0; drItems.Read(); i++)
                {
                    if (i == strAC.Length) Array.Resize(ref strAC, strAC.Length * 2);
                    // Parsing to Int64 and back keeps only values that convert to a number; any
                    // other value throws and ends the method in the catch.
                    strAC[i] = (Convert.ToInt64(drItems["V_AccId"].ToString()).ToString());
                }
                drItems.Close();

                // The reader is closed above, and a fresh connection is taken for the delete.
                cn = objCmp.ConnectForReader(0);
                // Uses the same 'I' filter as the read, so the accounts collected match the rows
                // removed.
                string strSql = ("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'");
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                // Slots are filled from index 0 with no gaps, so the first null marks the end of
                // the read rows and the loop stops there.
                for (int i = 0; i < strAC.Length; i++)
                {
                    if (strAC[i] != null)
                    {
                        long lngAccId = long.Parse(strAC[i].ToString());
                        // An account that appears on two lines, as with a customer who is also the
                        // supplier, is recomputed once for each line.
                        UpdateOP.UpdateopeningClosing_Transaction(lngAccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies each invoice named in a comma-separated id list into the rpt_invoice table,
        /// adding names, city, phone, summed receipts and a pending amount. It returns 0 on success
        /// and -1 after any error.
        /// </summary>
        public int Insert_Data_In_RptInvoice(string strInvList)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Splitting drops empty entries, so "12,,15" yields two ids. A null or empty list
                // yields none, which leaves IN () empty; MySQL rejects that, and the method
                // returns -1.
                string[] strInvIds = (strInvList ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> lstParams = new List<string>();
                for (int i = 0; i < strInvIds.Length; i++)
                {
                    // One placeholder is made per id, for example @InvId0 and @InvId1 for two ids,
                    // so each value is sent as a parameter and not as SQL text.
                    lstParams.Add("@InvId" + i);
                }
                string strSql = "  select * from  ";
                // Every join inside the subquery is an inner join, so an invoice without a
                // matching agent, customer, haste account or customer detail row returns no row.
                strSql += " (select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City,P.AD_Mobile1 PhoneNo, H.AM_AccName HasteName  ";
                strSql += " from invoice_master  OM , account_master C, account_master A,account_detail P ,account_master H ";
                strSql += " where    OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId and H.AM_AccId =   OM.IM_HasteId ";
                strSql += " and   OM.IM_CustId = C.AM_AccId      ";
                strSql += " and   OM.IM_Id in (" + string.Join(",", lstParams) + ") ) A";
                // Receipts are summed per R_RefId over rows of ref type 'I'. An invoice with no
                // receipt still appears, with null RcvdAmount, R_Clear and R_Date.
                strSql += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId  from reference where  R_RefType = 'I' group by R_RefId) b on A.IM_Id = b.R_REfId; ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                for (int i = 0; i < strInvIds.Length; i++)
                {
                    // Surrounding spaces and single quotes are stripped, so a list written as
                    // "'12', '15'" binds the values 12 and 15.
                    cmd.Parameters.AddWithValue("@InvId" + i, strInvIds[i].Trim().Trim('\''));
                }
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    rpt_invoice pObj = new rpt_invoice();

                    pObj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId comes from the running program's global settings, not from the stored
                    // invoice.
                    pObj.MacId__IM_MacId = this.oGlobal.MacId;
                    pObj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    pObj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    pObj.Type__IM_Type = dr["IM_Type"].ToString();
                    pObj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Empty or null date columns are skipped, so those properties keep whatever
                    // value a new rpt_invoice starts with.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        pObj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    pObj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        pObj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    pObj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        pObj.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    pObj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        pObj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    pObj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        pObj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    pObj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    pObj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    pObj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    pObj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    // Numeric id columns are converted from text, so a null in any of them throws
                    // and ends the whole run at -1.
                    pObj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    pObj.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    pObj.CustomerName__IM_CustName = dr["CustName"].ToString();
                    pObj.City__IM_City = dr["City"].ToString();
                    pObj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    pObj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    pObj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    pObj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    pObj.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    pObj.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    pObj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    pObj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    pObj.HasteName__IM_HasteName = dr["HasteName"].ToString();
                    pObj.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    pObj.From__IM_From = dr["IM_From"].ToString();
                    pObj.To__IM_To = dr["IM_To"].ToString();
                    pObj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    pObj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    pObj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    pObj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    pObj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    pObj.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    pObj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    pObj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    pObj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    pObj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    pObj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    // The customer's mobile number from account_detail is placed in Note3, and
                    // IM_Note3 itself is not read.
                    if (dr["PhoneNo"] != null && dr["PhoneNo"].ToString() != "")
                    {
                        pObj.Note3__IM_Note3 = dr["PhoneNo"].ToString();
                    }
                    pObj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // No matching receipts gives a null sum, which is treated as 0. Rate mirrors
                    // the received amount in either case.
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                    {
                        pObj.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                        pObj.Rate__IT_Rate = pObj.ReceivedAmount;
                    }
                    else
                    {
                        pObj.ReceivedAmount = 0;
                        pObj.Rate__IT_Rate = pObj.ReceivedAmount;
                    }
                    // Charge amounts and net amount are copied only for invoices with some receipt
                    // above zero; unpaid invoices keep their default values.
                    if (pObj.ReceivedAmount > 0)
                    {
                        pObj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        pObj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        pObj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        pObj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        pObj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        pObj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        pObj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        pObj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        pObj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());

                        pObj.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }
                    // Pending is bill minus received: 1000 billed with 400 received gives 600, and
                    // with nothing received it stays 1000. The else branch gives the same result
                    // as the subtraction would.
                    if (pObj.ReceivedAmount != 0)
                    {
                        pObj.PendingAmount = pObj.BillAmt__IM_BillAmt - pObj.ReceivedAmount;
                    }
                    else
                    {
                        pObj.PendingAmount = pObj.BillAmt__IM_BillAmt;
                    }

                    // SubTotal carries the pending amount for the report.
                    pObj.SubTotal__IT_SubTotal = pObj.PendingAmount;

                    // When a receipt exists, its R_Date replaces the invoice's own entry date read
                    // earlier.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        pObj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    pObj.OriinalDuplicate__IM_OriginalDup = "Original";
                    pObj.Visible__IM_Visible = 'Y';

                    pObj.SaveFlag = "New";

                    long intIMid = 0;
                    AmiData objamitarn = new AmiData();
                    objamitarn = pObj;
                    // Each row read is saved at once as a new rpt_invoice. Rows saved before a
                    // later failure stay in the table, while the method still returns -1.
                    intIMid = Convert.ToInt64(ObjAmiDL.Save(objamitarn));
                }

                dr.Close();
                return 0;
            }
            catch (Exception err)
            {
                // Closes the reader on failure so the shared connection is not left with an open
                // reader.
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
    }
}
