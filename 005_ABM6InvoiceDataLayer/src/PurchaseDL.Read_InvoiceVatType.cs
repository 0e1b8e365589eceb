/*
 * Loads one purchase invoice header by its id into a Purchase object, together with display names
 * for its tax type, invoice type and linked accounts. A single SQL query joins purchase_master to
 * the lookup and account tables, and each returned row is copied field by field into the object.
 * For each row the received amounts are then fetched, and after the reader closes the line data is
 * added by Read_Transaction_Data_Invoice. The method relies on the class fields objCmp, cn,
 * oGlobal and LogMessage shared across PurchaseDL. Any exception is shown to the user, logged and
 * turned into a null return.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

//C# Using
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using LorraTor;
using Microsoft.Office.Interop.Excel;

using Microsoft.Office.Interop;

using System.Runtime.CompilerServices;
using ABM6_Invoice.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Item.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_reference;
//Using Import Namespcae for This Page
using ABM6_Invoice.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns a Purchase for the given purchase_master IM_Id, or null if any step throws. If
        /// no row matches, the object is still returned, with no header fields set from the
        /// database, plus whatever Read_Transaction_Data_Invoice adds.
        /// </summary>
        public Purchase Read_InvoiceVatType(long Id)
        {
            try
            {
                // Opens a reader connection through objCmp and stores it in the shared cn field,
                // which the MySqlCommand below uses; the argument 0 is passed as is.
                cn = objCmp.ConnectForReader(0);
                Purchase objmaster = new Purchase();
                string strComSql = "";
                // Aliases such as TaxType, InvType, CustName, SalesAccName, AgentName, Tax1AccName
                // and Tax2AccName let the reader tell the lookup names apart from the IM.*
                // columns, since account_master is joined five times under different aliases.
                strComSql += "select  IM.*,TT.z_taxtype TaxType,IT.Z_InvType InvType, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName,  AM2.AM_AccName AgentName, AM3.AM_AccName Tax1AccName, AM4.AM_AccName Tax2AccName, AD.AD_City City  ";
                // The comma-separated table list plus the WHERE conditions act as inner joins. A
                // purchase row comes back only when its tax type, invoice type, customer, sales
                // account, agent and both tax accounts all exist, and the customer has an
                // account_detail row.
                strComSql += " from  purchase_master IM ,z_taxtype TT,z_invoicetype IT,account_master AM , account_master AM1 ,  account_detail AD , account_master AM2, account_master AM3, account_master AM4 ";
                strComSql += " where  IM.IM_TaxTypeId=TT.Z_Id and  IM.IM_InvoiceTypeId=IT.Z_Id and  IM.IM_CustId = AM.AM_AccId ";
                strComSql += " and  IM.IM_SalesAccId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId  and  IM.IM_CustId = AD.AD_AccId ";
                strComSql += " and  IM.IM_Tax1AccId = AM3.AM_AccId and  IM.IM_Tax2AccId = AM4.AM_AccId  ";
                // The numeric Id is appended as text, so only rows for that invoice id are
                // returned; more than one row can come back if the customer has several
                // account_detail rows.
                strComSql += " and IM.IM_Id =" + Id;
                MySqlCommand cmd = new MySqlCommand(strComSql, cn);
                MySqlDataReader dtr = cmd.ExecuteReader();
                // Every row overwrites the fields of the same objmaster, so when several rows come
                // back the last one wins. With no rows the body never runs, and the
                // received-amount lookup below is skipped as well.
                while (dtr.Read())
                {
                    objmaster.Id__IM_Id = Convert.ToInt64(dtr["IM_Id"].ToString());
                    objmaster.MacId__IM_MacId = Convert.ToInt32(dtr["IM_MacId"].ToString());
                    objmaster.RecordId__IM_RecId = Convert.ToInt32(dtr["IM_RecId"].ToString());
                    objmaster.UserId__IM_UserId = Convert.ToInt32(dtr["IM_UserId"].ToString());
                    objmaster.Type__IM_Type = dtr["IM_Type"].ToString();

                    // DBNull.ToString() yields an empty string, so the empty-string test is what
                    // skips a NULL id. When it is skipped, both the id and its TaxType name keep
                    // whatever value the object already had.
                    if (dtr["IM_TaxTypeId"] != null && dtr["IM_TaxTypeId"].ToString() != "")
                    {
                        objmaster.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dtr["IM_TaxTypeId"].ToString());
                        objmaster.TaxTypeName = dtr["TaxType"].ToString();
                    }
                    if (dtr["IM_InvoiceTypeId"] != null && dtr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        objmaster.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dtr["IM_InvoiceTypeId"].ToString());
                        objmaster.InvoiceTypeName = dtr["InvType"].ToString();
                    }
                    objmaster.Prefix__IM_Prefix = dtr["IM_Prefix"].ToString();
                    objmaster.Suffix__IM_Suffix = dtr["IM_Suffix"].ToString();
                    objmaster.InvNo__IM_InvNo = Convert.ToInt32(dtr["IM_InvNo"].ToString());
                    // Dates are parsed from their string form with Convert.ToDateTime, which
                    // follows the current culture like the ToString that produced the text. A NULL
                    // date leaves the property untouched instead of failing.
                    if (dtr["IM_Date"] != null && dtr["IM_Date"].ToString() != "")
                    {
                        objmaster.Date__IM_Date = Convert.ToDateTime(dtr["IM_Date"].ToString());
                    }
                    objmaster.InvoiceNumber__IM_InvoiceNo = dtr["IM_InvoiceNo"].ToString();
                    if (dtr["IM_EntryDate"] != null && dtr["IM_EntryDate"].ToString() != "")
                    {
                        objmaster.EntryDate__IM_EntryDate = Convert.ToDateTime(dtr["IM_EntryDate"].ToString());
                    }

                    objmaster.OrderNo__IM_OrderNo = dtr["IM_OrderNo"].ToString();
                    if (dtr["IM_OrderDate"] != null && dtr["IM_OrderDate"].ToString() != "")
                    {
                        objmaster.OrderDate__IM_OrderDate = Convert.ToDateTime(dtr["IM_OrderDate"].ToString());
                    }
                    objmaster.ChallanNo__IM_ChallanNo = dtr["IM_ChallanNo"].ToString();
                    if (dtr["IM_ChallanDate"] != null && dtr["IM_ChallanDate"].ToString() != "")
                    {
                        objmaster.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtr["IM_ChallanDate"].ToString());
                    }
                    objmaster.LRNo__IM_LRNo = dtr["IM_LRNo"].ToString();
                    if (dtr["IM_LRDate"] != null && dtr["IM_LRDate"].ToString() != "")
                    {
                        objmaster.LRDate__IM_LRDate = Convert.ToDateTime(dtr["IM_LRDate"].ToString());
                    }
                    objmaster.CustRefNo__IM_CustRefNo = dtr["IM_CustRefNo"].ToString();
                    objmaster.OtherRef__IM_OtherRef = dtr["IM_OtherRef"].ToString();


                    objmaster.BaleNo__IM_BaleNo = dtr["IM_BaleNo"].ToString();
                    objmaster.NoOFBale__IM_NoOfBale = Convert.ToInt32(dtr["IM_NoOfBale"].ToString());
                    objmaster.CashCredit__IM_CashCredit = dtr["IM_CashCredit"].ToString();
                    objmaster.PartyId__IM_CPartyId = Convert.ToInt32(dtr["IM_CPartyId"].ToString());
                    objmaster.CustomerId__IM_CustId = Convert.ToInt32(dtr["IM_CustId"].ToString());
                    objmaster.CustName = dtr["CustName"].ToString();
                    objmaster.CustomerAdd__IM_CustAdd = dtr["IM_CustAdd"].ToString();
                    objmaster.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtr["IM_SPartyId"].ToString());
                    objmaster.SuppId__IM_SuppId = Convert.ToInt32(dtr["IM_SuppId"].ToString());
                    objmaster.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtr["IM_SalesAccId"].ToString());
                    objmaster.SalesAccName = dtr["SalesAccName"].ToString();
                    // The tax account id and its joined name are set together, and only when
                    // IM_Tax1AccId has a value, in the same way as the tax type and invoice type
                    // checks above.
                    if (dtr["IM_Tax1AccId"] != null && dtr["IM_Tax1AccId"].ToString() != "")
                    {
                        objmaster.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dtr["IM_Tax1AccId"].ToString());
                        objmaster.Tax1AccName = dtr["Tax1AccName"].ToString();
                    }

                    if (dtr["IM_Tax2AccId"] != null && dtr["IM_Tax2AccId"].ToString() != "")
                    {
                        objmaster.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dtr["IM_Tax2AccId"].ToString());
                        objmaster.Tax2AccName = dtr["Tax2AccName"].ToString();
                    }

                    objmaster.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtr["IM_SalesDrAccId"].ToString());
                    objmaster.AgentId__IM_AgentId = Convert.ToInt32(dtr["IM_AgentId"].ToString());
                    objmaster.AgentName = dtr["AgentName"].ToString();
                    objmaster.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtr["IM_SubAgentId"].ToString());
                    objmaster.HasteId__IM_HasteId = Convert.ToInt32(dtr["IM_HasteId"].ToString());
                    objmaster.TransportName__IM_Transport = dtr["IM_Transport"].ToString();
                    objmaster.From__IM_From = dtr["IM_From"].ToString();
                    objmaster.To__IM_To = dtr["IM_To"].ToString();
                    objmaster.DeliveryAt__IM_DeliveryAt = dtr["IM_DeliveryAt"].ToString();
                    objmaster.Freight__IM_Freight = dtr["IM_Freight"].ToString();
                    objmaster.Weight__IM_Weight = dtr["IM_Weight"].ToString();
                    objmaster.Courier__IM_Courier = dtr["IM_Courier"].ToString();
                    objmaster.Insurance__IM_Insurance = dtr["IM_Insurance"].ToString();
                    objmaster.Rno__IM_RNo = dtr["IM_Rno"].ToString();
                    objmaster.Remarks1__IM_Remarks1 = dtr["IM_Remarks1"].ToString();
                    objmaster.Remarks2__IM_Remarks2 = dtr["IM_Remarks2"].ToString();
                    objmaster.Remarks3__IM_Remarks3 = dtr["IM_Remarks3"].ToString();
                    objmaster.Note1__IM_Note1 = dtr["IM_Note1"].ToString();
                    objmaster.Note2__IM_Note2 = dtr["IM_Note2"].ToString();
                    objmaster.Note3__IM_Note3 = dtr["IM_Note3"].ToString();
                    // Amounts are read in blocks: TotalAmt01, charges 01 to 05, TotalAmt02, taxes
                    // 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04, taxes 06 to 10,
                    // TotalAmt05, charges 11 to 15, TotalAmt06, then round-off and bill amount.
                    // This method only copies the stored values and recomputes none of them.
                    // Amounts become doubles, while percentage and description columns stay
                    // strings.
                    objmaster.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtr["IM_TotalAmt01"].ToString());
                    objmaster.Charges01Desc__IM_Charges01Desc = dtr["IM_Charges01Desc"].ToString();
                    objmaster.Charges01Perc__IM_Charges01Perc = dtr["IM_Charges01Perc"].ToString();
                    objmaster.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtr["IM_Charges01Amt"].ToString());
                    objmaster.Charges02Desc__IM_Charges02Desc = dtr["IM_Charges02Desc"].ToString();
                    objmaster.Charges02Perc__IM_Charges02Perc = dtr["IM_Charges02Perc"].ToString();
                    objmaster.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtr["IM_Charges02Amt"].ToString());
                    objmaster.Charges03Desc__IM_Charges03Desc = dtr["IM_Charges03Desc"].ToString();
                    objmaster.Charges03Perc__IM_Charges03Perc = dtr["IM_Charges03Perc"].ToString();
                    objmaster.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtr["IM_Charges03Amt"].ToString());
                    objmaster.Charges04Desc__IM_Charges04Desc = dtr["IM_Charges04Desc"].ToString();
                    objmaster.Charges04Perc__IM_Charges04Perc = dtr["IM_Charges04Perc"].ToString();
                    objmaster.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtr["IM_Charges04Amt"].ToString());
                    objmaster.Charges05Desc__IM_Charges05Desc = dtr["IM_Charges05Desc"].ToString();
                    objmaster.Charges05Perc__IM_Charges05Perc = dtr["IM_Charges05Perc"].ToString();
                    objmaster.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtr["IM_Charges05Amt"].ToString());
                    objmaster.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtr["IM_TotalAmt02"].ToString());
                    objmaster.Tax01Desc__IM_Tax01Desc = dtr["IM_Tax01Desc"].ToString();
                    objmaster.Tax01Perc__IM_Tax01Perc = dtr["IM_Tax01Perc"].ToString();
                    objmaster.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtr["IM_Tax01Amt"].ToString());
                    objmaster.Tax02Desc__IM_Tax02Desc = dtr["IM_Tax02Desc"].ToString();
                    objmaster.Tax02Perc__IM_Tax02Perc = dtr["IM_Tax02Perc"].ToString();
                    objmaster.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtr["IM_Tax02Amt"].ToString());
                    // Property names here and in the taxes 06 to 10 block (Tax03Des, tax06Desc and
                    // so on) are spelled differently from their columns and must be used exactly
                    // as written.
                    objmaster.Tax03Des__IM_Tax03Desc = dtr["IM_Tax03Desc"].ToString();
                    objmaster.Tax03Perc__IM_Tax03Perc = dtr["IM_Tax03Perc"].ToString();
                    objmaster.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtr["IM_Tax03Amt"].ToString());
                    objmaster.Tax04Desc__IM_Tax04Desc = dtr["IM_Tax04Desc"].ToString();
                    objmaster.Tax04Perc__IM_Tax04Perc = dtr["IM_Tax04Perc"].ToString();
                    objmaster.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtr["IM_Tax04Amt"].ToString());
                    objmaster.Tax05Desc__IM_Tax05Desc = dtr["IM_Tax05Desc"].ToString();
                    objmaster.Tax05Perc__IM_Tax05Perc = dtr["IM_Tax05Perc"].ToString();
                    objmaster.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtr["IM_Tax05Amt"].ToString());
                    objmaster.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtr["IM_TotalAmt03"].ToString());
                    objmaster.Charges06Desc__IM_Charges06Desc = dtr["IM_Charges06Desc"].ToString();
                    objmaster.Charges06Perc__IM_Charges06Perc = dtr["IM_Charges06Perc"].ToString();
                    objmaster.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtr["IM_Charges06Amt"].ToString());
                    objmaster.Charges07Desc__IM_Charges07Desc = dtr["IM_Charges07Desc"].ToString();
                    objmaster.Charges07Perc__IM_Charges07Perc = dtr["IM_Charges07Perc"].ToString();
                    objmaster.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtr["IM_Charges07Amt"].ToString());
                    objmaster.Charges08Desc__IM_Charges08Desc = dtr["IM_Charges08Desc"].ToString();
                    objmaster.Charges08Perc__IM_Charges08Perc = dtr["IM_Charges08Perc"].ToString();
                    objmaster.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtr["IM_Charges08Amt"].ToString());
                    objmaster.Charges09Desc__IM_Charges09Desc = dtr["IM_Charges09Desc"].ToString();
                    objmaster.Charges09Perc__IM_Charges09Perc = dtr["IM_Charges09Perc"].ToString();
                    objmaster.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtr["IM_Charges09Amt"].ToString());
                    objmaster.Charges10Desc__IM_Charges10Desc = dtr["IM_Charges10Desc"].ToString();
                    objmaster.Charges10Perc__IM_Charges10Perc = dtr["IM_Charges10Perc"].ToString();
                    objmaster.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtr["IM_Charges10Amt"].ToString());
                    objmaster.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtr["IM_TotalAmt04"].ToString());

                    objmaster.tax06Desc__IM_Tax06Desc = dtr["IM_Tax06Desc"].ToString();
                    objmaster.Tax06Perc__IM_Tax06Perc = dtr["IM_Tax06Perc"].ToString();
                    objmaster.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtr["IM_Tax06Amt"].ToString());
                    objmaster.tax07Desc__IM_Tax07Desc = dtr["IM_Tax07Desc"].ToString();
                    objmaster.Tax07Perc__IM_Tax07Perc = dtr["IM_Tax07Perc"].ToString();
                    objmaster.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtr["IM_Tax07Amt"].ToString());
                    objmaster.tax08Desc__IM_Tax08Desc = dtr["IM_Tax08Desc"].ToString();
                    objmaster.Tax08Perc__IM_Tax08Perc = dtr["IM_Tax08Perc"].ToString();
                    objmaster.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtr["IM_Tax08Amt"].ToString());
                    objmaster.tax09Desc__IM_Tax09Desc = dtr["IM_Tax09Desc"].ToString();
                    objmaster.Tax09Perc__IM_Tax09Perc = dtr["IM_Tax09Perc"].ToString();
                    objmaster.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtr["IM_Tax09Amt"].ToString());
                    objmaster.tax10Desc__IM_Tax10Desc = dtr["IM_Tax10Desc"].ToString();
                    objmaster.Tax10Perc__IM_Tax10Perc = dtr["IM_Tax10Perc"].ToString();
                    objmaster.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtr["IM_Tax10Amt"].ToString());


                    objmaster.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtr["IM_TotalAmt05"].ToString());
                    objmaster.Charges11Desc__IM_Charges11Desc = dtr["IM_Charges11Desc"].ToString();
                    objmaster.Charges11Perc__IM_Charges11Perc = dtr["IM_Charges11Perc"].ToString();
                    objmaster.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtr["IM_Charges11Amt"].ToString());
                    objmaster.Charges12Desc__IM_Charges12Desc = dtr["IM_Charges12Desc"].ToString();
                    objmaster.Charges12Perc__IM_Charges12Perc = dtr["IM_Charges12Perc"].ToString();
                    objmaster.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtr["IM_Charges12Amt"].ToString());
                    objmaster.Charges13Desc__IM_Charges13Desc = dtr["IM_Charges13Desc"].ToString();
                    objmaster.Charges13Perc__IM_Charges13Perc = dtr["IM_Charges13Perc"].ToString();
                    objmaster.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtr["IM_Charges13Amt"].ToString());
                    objmaster.Charges14Desc__IM_Charges14Desc = dtr["IM_Charges14Desc"].ToString();
                    objmaster.Charges14Perc__IM_Charges14Perc = dtr["IM_Charges14Perc"].ToString();
                    objmaster.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtr["IM_Charges14Amt"].ToString());
                    objmaster.Charges15Desc__IM_Charges15Desc = dtr["IM_Charges15Desc"].ToString();
                    objmaster.Charges15Perc__IM_Charges15Perc = dtr["IM_Charges15Perc"].ToString();
                    objmaster.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtr["IM_Charges15Amt"].ToString());
                    objmaster.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtr["IM_TotalAmt06"].ToString());
                    // IM_RndOff and IM_BillAmt are stored values, not sums of the blocks above.
                    // BillAmt has to be assigned before the pending amount is worked out further
                    // down.
                    objmaster.RoundOff__IM_RndOff = Convert.ToDouble(dtr["IM_RndOff"].ToString());
                    objmaster.BillAmt__IM_BillAmt = Convert.ToDouble(dtr["IM_BillAmt"].ToString());

                    referenceM o_refm = new ABM6_reference.referenceM(objCmp, oGlobal);
                    // Fetches the received total for this invoice from the id and type just read,
                    // so this call must come after Id__IM_Id and Type__IM_Type are set. It runs
                    // inside the loop, once per returned row, while dtr is still open.
                    o_refm = Read_TotalReceived_AmountBy_InvoiceId(objmaster.Id__IM_Id, objmaster.Type__IM_Type);
                    // Amount, date and clear flag are copied from the referenceM result; a null
                    // result would throw a NullReferenceException here and end in the catch block.
                    objmaster.ReceivedAmount = o_refm.Amount__R_Amt;
                    objmaster.ReceivedDate = o_refm.Date__R_Date;
                    objmaster.ReceivedClear = o_refm.Clear__R_Clear;

                    // Pending is bill minus received. For example, BillAmt 1180.00 and
                    // ReceivedAmount 500.00 give 680.00. A received total above the bill gives a
                    // negative value, which is kept as is.
                    objmaster.PendingAmount = objmaster.BillAmt__IM_BillAmt - objmaster.ReceivedAmount;

                    objmaster.AddInStock__IM_AddInStock = dtr["IM_AddInStock"].ToString();
                    // VoucherId is parsed as a 64-bit value like IM_Id, while the other ids are
                    // parsed as 32-bit; a value outside Int32 range in those columns would raise
                    // an OverflowException.
                    objmaster.VoucherId__IM_VoucherId = Convert.ToInt64(dtr["IM_VoucherId"].ToString());
                    objmaster.PymtDays__IM_PymtDays = Convert.ToInt32(dtr["IM_PymtDays"].ToString());
                    objmaster.PaymentRemarks__IM_PaymentRemarks = dtr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as the raw column text; no splitting or parsing
                    // happens here.
                    objmaster.ChallanId__IM_ChallanIds = dtr["IM_ChallanIds"].ToString();
                    objmaster.Paid__IM_Paid = dtr["IM_Paid"].ToString();
                    objmaster.Cleared__IM_Cleared = dtr["IM_Cleared"].ToString();                 

                }
                // The reader is closed before the next data call. If Read_Transaction_Data_Invoice
                // uses cn, this step is required, because a MySqlConnection allows only one open
                // data reader at a time.
                dtr.Close();

                // objmaster is passed by ref, together with the Id argument rather than
                // objmaster.Id__IM_Id. As a result, this call still runs with the requested id
                // when no header row was found.
                Read_Transaction_Data_Invoice(ref objmaster, Id);


                return objmaster;
            }
            catch (Exception ex)
            {
                // The log text joins the runtime class name, the current method name, the
                // exception message and its source, e.g. "Err ~ PurchaseDL ~
                // Read_InvoiceVatType()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log write and the null return happen only after
                // the user dismisses the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null on any failure, including a NULL in an unguarded numeric column
                // or a failing received-amount lookup, and must check for it before using the
                // result.
                return null;
            }
        }
    }
}
