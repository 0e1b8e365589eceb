/*
 * Copies purchase invoices and open reference entries into rpt_invoice report records, saving each
 * record through ObjAmiDL.Save as soon as its row is read. Insert_Data_In_RptInvoiceNew takes a
 * comma-separated list of invoice ids and runs one parameterized query. The query joins
 * purchase_master to account names, city and PAN, and left joins a payment summary built from
 * reference. Insert_DueData_In_RptInvoiceNew reads uncleared 'I'/'IO' reference rows, optionally
 * for one account or agent, and adds received and pending amounts from
 * Read_TotalReceived_AmountBy_ReferemceId. Both methods open the shared cn field through
 * objCmp.ConnectForReader(0), read global values from oGlobal, and on any exception close the
 * reader, show the message and log it.
 */
using System;
using System.Linq;
using System.Windows.Forms;

// My Classes
using LorraTor;
using ABM6_Challan;
using ABM6_Item;
using MySql.Data.MySqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Challan.Defination;
using ABM6_Voucher;
using ABM6_reference;
using ABM6_Account;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Builds one report row per listed purchase invoice, in invoice date order. WithAdd is
        /// stored in Visible and AccName in Note3. Returns 0 once every row is saved and -1 on any
        /// exception; rows saved before the failure remain saved.
        /// </summary>
        public int Insert_Data_In_RptInvoiceNew(string strInvList, char WithAdd, string AccName)
        {
            // Declared outside the try so the catch block can close a reader that is still open.
            MySqlDataReader dr = null;
            try
            {
                rpt_invoice ObjM = new rpt_invoice();

                // cn is a class field, so the connection opened here is the one the query command
                // below runs on.
                cn = objCmp.ConnectForReader(0);

                // A null list becomes an empty array, and RemoveEmptyEntries drops the blanks
                // between doubled commas; for example "12, '15',,20" splits into "12", " '15'" and
                // "20".
                string[] InvIds = (strInvList ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string InvParams = "";
                // Builds one placeholder per id, so three ids give "@InvId0,@InvId1,@InvId2". With
                // no ids the IN list is empty, MySQL rejects the statement, and the catch returns
                // -1.
                for (int k = 0; k < InvIds.Length; k++)
                {
                    InvParams += (k > 0 ? "," : "") + "@InvId" + k;
                }

                string Str;
                Str = "select * from  ";
                // Inner query A joins account_master three times, under aliases for the customer,
                // the sales account and the agent, and joins account_detail for the customer's
                // city and PAN.
                Str += " (select  IM.*, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName, AD.AD_City City ,  AD.AD_PANNO PanNo,AM2.AM_AccName AgentName";
                Str += " from  purchase_master IM ,account_master AM , account_master AM1 ,account_detail AD ,account_master AM2";
                // These are inner joins, so an invoice whose customer, agent or sales account has
                // no account_master row, or whose customer has no account_detail row, is left out
                // of the report.
                Str += " where   IM.IM_CustId = AM.AM_AccId  and  IM.IM_AgentID = AM2.AM_AccId ";
                Str += " and  IM.IM_SalesAccId = AM1.AM_AccId  and  IM.IM_CustId = AD.AD_AccId ";
                Str = Str + " and IM.IM_Id in (" + InvParams + ") ) A Left join";
                // B sums all 'P' and 'PO' reference amounts for each R_RefId and takes their
                // latest date. The left join keeps invoices that have no such rows, with PymtDate
                // and PymtAmt null.
                Str += " (select max(R_Date) PymtDate,sum(R_Amt) PymtAmt ,R_REfId from reference where   R_RefType in ('P','PO')   group by R_RefId) B on B.R_RefId = A.IM_Id ";
                Str += " Order by A.IM_Date ";

                MySqlCommand ocmd = new MySqlCommand(Str, cn);
                for (int k = 0; k < InvIds.Length; k++)
                {
                    // Each id is trimmed of spaces and then of single quotes, so " '15'" binds as
                    // 15. The index k pairs each value with the placeholder of the same number
                    // built above.
                    ocmd.Parameters.AddWithValue("@InvId" + k, InvIds[k].Trim().Trim('\''));
                }
                dr = ocmd.ExecuteReader();

                while (dr.Read())
                {
                    // A fresh object for each row means a date skipped below keeps its default
                    // rather than the previous invoice's value.
                    ObjM = new rpt_invoice();
                    // Numeric columns go through ToString, so a NULL value becomes "" and the
                    // Convert call throws a FormatException, which ends the whole batch with -1.
                    ObjM.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    // The machine id comes from oGlobal, not from the row, so every saved record
                    // carries the current machine's id.
                    ObjM.MacId__IM_MacId = oGlobal.MacId;
                    ObjM.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjM.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjM.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjM.InvNo__IM_InvNo = System.Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Empty or null dates are skipped and leave the field at its default, so
                    // conversion does not fail.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjM.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjM.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjM.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    ObjM.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        ObjM.OrderDate__IM_OrderDate = System.Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    ObjM.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjM.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    ObjM.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        ObjM.LRDate__IM_LRDate = System.Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ObjM.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObjM.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObjM.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    ObjM.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ObjM.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObjM.CustomerId__IM_CustId = System.Convert.ToInt32(dr["IM_CustId"].ToString());
                    ObjM.CustomerName__IM_CustName = dr["CustName"].ToString();
                    ObjM.City__IM_City = dr["City"].ToString();
                    // Calling ToString on AccName throws if AccName is null, which sends the
                    // method to the catch and returns -1.
                    ObjM.Note3__IM_Note3 = AccName.ToString();
                    ObjM.PanNo__IM_PanNo = dr["PanNo"].ToString();
                    ObjM.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ObjM.SuppId__IM_SuppId = System.Convert.ToInt32(dr["IM_SuppId"].ToString());
                    ObjM.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ObjM.SalesAccName__IM_SalesAccName = dr["SalesAccName"].ToString();
                    ObjM.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ObjM.AgentId__IM_AgentId = System.Convert.ToInt32(dr["IM_AgentId"].ToString());
                    ObjM.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    ObjM.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjM.HasteId__IM_HasteId = System.Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ObjM.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ObjM.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ObjM.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObjM.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObjM.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ObjM.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ObjM.Note3__IM_Note3 = dr["IM_Note3"].ToString();


                    // Amount columns are parsed as doubles. The percentage columns beside them are
                    // copied as text, unchanged.
                    ObjM.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    ObjM.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    ObjM.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    ObjM.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ObjM.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    ObjM.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    ObjM.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ObjM.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    ObjM.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    ObjM.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ObjM.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    ObjM.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    ObjM.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ObjM.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    ObjM.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();

                    // Charges05Perc is copied raw on the line above and may be replaced here with
                    // a shortened form.
                    string ColValue;
                    int intLen = 0;
                    int IntIndx = 0;
                    ColValue = dr["IM_Charges05Perc"].ToString();

                    // Values shorter than 6 characters keep the raw text. Longer values lose their
                    // last 4 characters, lose everything up to the first comma found from index 2
                    // on, and get " %" appended.
                    intLen = ColValue.Length;
                    if (intLen >= 6)
                    {
                        ColValue = ColValue.Substring(0, intLen - 4);
                        // The search starts at index 2, so commas at index 0 or 1 are skipped. For
                        // "x,y,18.00abcd": trimming gives "x,y,18.00", the comma is found at index
                        // 3, and the result is "18.00 %".
                        IntIndx = ColValue.IndexOf(",", 2);
                        // If no comma is found, IntIndx is -1 and the substring below starts at 0,
                        // so the whole trimmed text is kept before " %".
                        intLen = ColValue.Length - IntIndx;
                        ColValue = ColValue.Substring(IntIndx + 1, intLen - 1);
                        ObjM.Charges05Perc__IM_Charges05Perc = ColValue + " %";
                    }

                    ObjM.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    ObjM.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    ObjM.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    ObjM.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    ObjM.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ObjM.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    ObjM.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    ObjM.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    ObjM.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    ObjM.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    ObjM.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ObjM.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    ObjM.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    ObjM.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ObjM.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    ObjM.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    ObjM.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ObjM.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    ObjM.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    ObjM.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    ObjM.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ObjM.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    ObjM.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    ObjM.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ObjM.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    ObjM.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    ObjM.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ObjM.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    ObjM.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    ObjM.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ObjM.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    ObjM.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    ObjM.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ObjM.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    ObjM.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    ObjM.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    ObjM.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ObjM.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    ObjM.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    ObjM.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ObjM.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    ObjM.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    ObjM.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ObjM.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    ObjM.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    ObjM.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ObjM.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    ObjM.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    ObjM.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ObjM.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    ObjM.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    ObjM.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    ObjM.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ObjM.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    ObjM.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    ObjM.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ObjM.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    ObjM.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    ObjM.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ObjM.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    ObjM.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    ObjM.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ObjM.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    ObjM.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    ObjM.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ObjM.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    ObjM.RoundOff__IM_RndOff = System.Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ObjM.BillAmt__IM_BillAmt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // PymtDate is null for invoices with no payment rows, and then DeliverDate
                    // keeps its default. Otherwise it holds the latest payment date.
                    if (dr["PymtDate"] != null && dr["PymtDate"].ToString() != "")
                    {
                        ObjM.DeliverDate__IM_DeliverDate = System.Convert.ToDateTime(dr["PymtDate"].ToString());
                    }
                    // The payment total from B is stored in the MRP field and stays at its default
                    // when the invoice has no payments.
                    if (dr["PymtAmt"] != null && dr["PymtAmt"].ToString() != "")
                    {
                        ObjM.MRP__IT_MRP = System.Convert.ToDouble(dr["PymtAmt"].ToString());
                    }
                    ObjM.PymtDays__IM_PymtDays = System.Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    // This reassigns AccName after IM_Note3 was copied from the row above, so the
                    // saved Note3 is always AccName.
                    ObjM.Note3__IM_Note3 = AccName;

                    // Every row written by this method is labelled "Original".
                    ObjM.OriinalDuplicate__IM_OriginalDup = "Original";
                    ObjM.Visible__IM_Visible = WithAdd;

                    ObjM.SaveFlag = "New";
                    long Invid = 0;
                    LorraTor.AmiData ObjIM = new LorraTor.AmiData();
                    ObjIM = ObjM;
                    // Each invoice is saved inside the read loop. An exception on a later row
                    // therefore leaves the earlier rows saved while the method returns -1.
                    Invid = System.Convert.ToInt64(ObjAmiDL.Save(ObjIM));

                }
                // The reader is closed only on the success path here; the catch closes it if an
                // exception ends the loop.
                dr.Close();

                return 0;
            }
            catch (Exception err)
            {
                // dr is still null if the failure came before ExecuteReader, and it may already be
                // closed, so both are checked before Close.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // GetType().Name gives the runtime class name and GetCurrentMethod gives this
                // method's name, producing text of the form "Err ~ Class ~  Method()  :   message
                // Source : source".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // The message box blocks until it is dismissed, and only then is the message
                // written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Writes one report row per uncleared 'I'/'IO' reference entry, holding its bill, received
        /// and pending amounts. Returns 1 on success and 0 on any exception, the opposite of the
        /// convention used by the method above.
        /// </summary>
        public int Insert_DueData_In_RptInvoiceNew(long ID,string Flag)
        {
            MySqlDataReader dr = null;
            try
            {
                // One object is reused for every row. A field set only under a condition, such as
                // the date, keeps the previous row's value when the current row's column is empty.
                rpt_invoice ObjM = new rpt_invoice();

                cn = objCmp.ConnectForReader(0);

                string Str = "";

                // R_Clear = 'F' keeps only entries not yet cleared. The inner joins drop entries
                // whose account has no account_master or account_detail row.
                Str = "select RM. *, AM.AM_AccName CustName, AD.AD_City City from  reference RM ,account_master AM ,  account_detail AD where R_Type in ('I','IO') and  RM.R_AccId = AM.AM_AccId and RM.R_AccId = AD.AD_AccId and RM.R_AccId = AM.AM_AccId and RM.R_Clear = 'F' ";

                // An ID of zero or less, or a Flag other than "C" or "A", adds no filter, so
                // entries for every account are read.
                if (ID > 0)
                {
                    // "C" filters by account and "A" by agent. Flag can equal only one of them, so
                    // at most one condition is appended.
                    if (Flag == "C")
                    {
                        Str = Str + " and  RM.R_AccId = " + ID + " ";
                    }

                    if (Flag == "A")
                    {
                        Str = Str + " and RM.R_AgentId = " + ID;
                    }
                }
               
                MySqlCommand ocmd = new MySqlCommand(Str, cn);
                dr = ocmd.ExecuteReader();

                while (dr.Read())
                {
                    // The reference entry's own id becomes the record id, and that id is also used
                    // for the received-amount lookup below.
                    ObjM.Id__IM_Id = System.Convert.ToInt64(dr["R_Id"].ToString());
                    ObjM.MacId__IM_MacId = oGlobal.MacId;
                    ObjM.RecordId__IM_RecId = System.Convert.ToInt32(dr["R_RecId"].ToString());
                    ObjM.UserId__IM_UserId = System.Convert.ToInt32(dr["R_UserId"].ToString());
                    ObjM.Type__IM_Type = dr["R_Type"].ToString();
                    ObjM.InvoiceNumber__IM_InvoiceNo = dr["R_No"].ToString();
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        ObjM.Date__IM_Date = System.Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    ObjM.CustomerId__IM_CustId = System.Convert.ToInt32(dr["R_AccId"].ToString());
                    // An empty agent id becomes 0, and that 0 is what GetAgentName receives below.
                    if (dr["R_AgentId"] != null && dr["R_AgentId"].ToString() != "")
                    {
                        ObjM.AgentId__IM_AgentId = System.Convert.ToInt32(dr["R_AgentId"].ToString());
                    }
                    else
                    {
                        ObjM.AgentId__IM_AgentId = 0;
                    }
                    ObjM.CustomerName__IM_CustName = dr["CustName"].ToString();
                    ObjM.City__IM_City = dr["City"].ToString();
                    ObjM.AgentName__IM_AgentName = GetAgentName(ObjM.AgentId__IM_AgentId);


                    ObjM.BillAmt__IM_BillAmt = System.Convert.ToDouble(dr["R_Amt"].ToString());

                    long IMID = 0;
                    IMID = ObjM.Id__IM_Id;

                    int IssuedId = 0;
                    IssuedId = ObjM.CustomerId__IM_CustId;
                    
                    string Type = "";
                    Type = dr["R_Type"].ToString();

                    ABM6_reference.referenceM referenceMangerObj = new ABM6_reference.referenceM(objCmp,oGlobal);
                    // The lookup takes the entry id, the entry type and the account id. Its
                    // TotalAmountRcvd and Date__R_Date fill the received amount and the entry date
                    // below.
                    referenceMangerObj = Read_TotalReceived_AmountBy_ReferemceId(IMID,Type,IssuedId);

                    ObjM.ReceivedAmount = referenceMangerObj.TotalAmountRcvd;
                    // The received total is also stored in the Rate field.
                    ObjM.Rate__IT_Rate = referenceMangerObj.TotalAmountRcvd;
                    ObjM.EntryDate__IM_EntryDate = referenceMangerObj.Date__R_Date;

                    // The pending amount is the bill amount minus the amount received; a bill of
                    // 5000 with 1200 received leaves 3800, which is also stored in SubTotal.
                    ObjM.PendingAmount = ObjM.BillAmt__IM_BillAmt - ObjM.ReceivedAmount;

                    ObjM.SubTotal__IT_SubTotal = ObjM.PendingAmount;
                    // Visible is always 'Y' here, whereas the invoice method takes it from
                    // WithAdd.
                    ObjM.Visible__IM_Visible = 'Y';

                    long Invid = 0;

                    ObjM.SaveFlag = "New";
                    LorraTor.AmiData ObjIM = new LorraTor.AmiData();
                    ObjIM = ObjM;
                    // Each entry is saved as it is read, so a failure on a later row leaves
                    // earlier rows saved and returns 0.
                    Invid = System.Convert.ToInt64(ObjAmiDL.Save(ObjIM));

                }
                dr.Close();

                return 1;
            }
            catch (Exception err)
            {
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Here 0 signals failure, while the invoice method returns 0 for success, so
                // callers test the two results differently.
                return 0;
            }
        }
    }
}
