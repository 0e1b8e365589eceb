/*
 * Loads jobwork master records for a comma-separated list of ids, each joined to its customer, the
 * customer's account detail, a sales account, a haste item and that item's group item, and returns
 * one Jobwork object per result row. The id list is turned into numbered MySQL parameters by
 * BuildIdInList, which the query method calls while building its IN clause before it adds the
 * collected parameters to the command. Every column is read as text and converted to the object's
 * property type. On any exception the reader is closed, the error is shown in a message box and
 * logged, and the caller gets null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Jobwork

        /// <summary>
        /// Id takes priority: JID is used only when Id is exactly the empty string, so a null Id
        /// still goes to BuildIdInList. Callers must tell a null result (an error) apart from an
        /// empty list (no matching rows).
        /// </summary>
        public List<Jobwork> Read_JobworkNewForDirectNew_BELSAREX(string Id, string JID)
        {
            // Declared outside the try so the catch block can see whether a reader was opened and
            // still needs closing.
            MySqlDataReader dr = null;
            try
            {
                // The connection is stored in the shared field cn rather than a local, and this
                // method does not close it.
                cn = objCmp.ConnectForReader(0);

                string Query = "";
                List<Jobwork> oJobworkList = new List<Jobwork>();
                // account_master and items are each joined twice under different aliases: A is the
                // customer and D the sales account, B is the haste item and G is B's group item.
                // The aliased names WorkerName, SalesAcc, HasteName and GrpName are the keys the
                // row loop reads back.
                Query += " select M.*, A.Am_AccName WorkerName , C.AD_City City,D.AM_AccName SalesAcc,B.IM_ItemName HasteName  ,G.IM_ItemName GrpName";
                // These are comma joins filtered in the WHERE clause, so they act as inner joins.
                // A master row is returned only when all five related rows exist, and it is
                // repeated once for each account_detail row of the same customer.
                Query += "  from jobwork_master M, account_master A, Items B,account_detail C,account_master D,items G ";
                Query += " where  M.IM_CustId=A.AM_AccId  and M.IM_HasteId= B.IM_ItemId  and M.IM_CustId = C.AD_AccId   ";
                Query += " and M.IM_SalesAccId = D.AM_AccID  AND  B.IM_GrpNo = G.IM_ItemId ";

                MySqlCommand cmd;
                Jobwork oJobwork;
                // Collects the parameters that BuildIdInList creates; they are attached to the
                // command only after the full query text is built.
                List<MySqlParameter> idParams = new List<MySqlParameter>();


                if (Id != "")
                {
                    // For Id "12, '15'" this appends " and M.IM_Id  in (@jwId0,@jwId1)" and adds
                    // parameters with the values "12" and "15".
                    Query = Query + " and M.IM_Id  in (" + BuildIdInList(Id, idParams) + ")";



                }
                else
                    Query = Query + " and M.IM_Id  in (" + BuildIdInList(JID, idParams) + ")";





                cmd = new MySqlCommand(Query, cn);
                // The placeholders in the query text and the entries in idParams are built in the
                // same call, so their names and count always match.
                cmd.Parameters.AddRange(idParams.ToArray());
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // A new object is created for each row, so no values carry over from one
                    // record to the next.
                    oJobwork = new Jobwork();
                    oJobwork.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oJobwork.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oJobwork.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    oJobwork.Type__IM_Type = dr["IM_Type"].ToString();
                    oJobwork.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oJobwork.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    oJobwork.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Only the four date columns are guarded this way. A NULL date reads as
                    // DBNull, whose text is empty, so the property is simply left unset instead of
                    // throwing.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        oJobwork.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    oJobwork.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        oJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    oJobwork.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    oJobwork.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        oJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                    oJobwork.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        oJobwork.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    oJobwork.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oJobwork.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oJobwork.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse and Convert.ToInt32 behave the same here because the argument is
                    // never a null string.
                    oJobwork.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    oJobwork.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    oJobwork.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oJobwork.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    oJobwork.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // The customer's account name from alias A fills CustName.
                    oJobwork.CustName = dr["WorkerName"].ToString();
                    oJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    oJobwork.SalesAccName = dr["SalesAcc"].ToString();
                    oJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    oJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oJobwork.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    oJobwork.HasteName = dr["HasteName"].ToString();
                    // Customer2Name is filled with the name of the haste item's group item (alias
                    // G), not with a customer account.
                    oJobwork.Customer2Name = dr["GrpName"].ToString();

                    oJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oJobwork.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    oJobwork.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oJobwork.From__IM_From = dr["IM_From"].ToString();
                    oJobwork.To__IM_To = dr["IM_To"].ToString();
                    oJobwork.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    oJobwork.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oJobwork.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oJobwork.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oJobwork.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    oJobwork.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    oJobwork.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    oJobwork.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oJobwork.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oJobwork.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oJobwork.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oJobwork.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    oJobwork.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oJobwork.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    oJobwork.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    oJobwork.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    oJobwork.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    oJobwork.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    oJobwork.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    oJobwork.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    oJobwork.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    oJobwork.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    oJobwork.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    oJobwork.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    oJobwork.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    oJobwork.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    oJobwork.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    oJobwork.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    oJobwork.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    oJobwork.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oJobwork.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oJobwork.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    oJobwork.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oJobwork.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oJobwork.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    oJobwork.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oJobwork.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oJobwork.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    oJobwork.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oJobwork.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    oJobwork.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    oJobwork.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    oJobwork.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oJobwork.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    oJobwork.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    oJobwork.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    oJobwork.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    oJobwork.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    oJobwork.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    oJobwork.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    oJobwork.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    oJobwork.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    oJobwork.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    oJobwork.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    oJobwork.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    oJobwork.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    oJobwork.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    oJobwork.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    oJobwork.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    oJobwork.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    oJobwork.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    oJobwork.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oJobwork.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oJobwork.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    oJobwork.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oJobwork.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oJobwork.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    oJobwork.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oJobwork.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oJobwork.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    oJobwork.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oJobwork.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oJobwork.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    oJobwork.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oJobwork.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oJobwork.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    oJobwork.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    oJobwork.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    oJobwork.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    oJobwork.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    oJobwork.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    oJobwork.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    oJobwork.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    oJobwork.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    oJobwork.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    oJobwork.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    oJobwork.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    oJobwork.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    oJobwork.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    oJobwork.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    oJobwork.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    oJobwork.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    oJobwork.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off, bill amount and the five Chrg amounts are parsed in the same
                    // way as the slot amounts above, so a NULL in any of them also ends the read
                    // with an exception.
                    oJobwork.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    oJobwork.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    oJobwork.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    oJobwork.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    oJobwork.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    oJobwork.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    oJobwork.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    // RefId and VoucherId are read as 64-bit values like the master Id, while the
                    // other id columns use 32-bit conversion and would fail on values above
                    // Int32.MaxValue.
                    oJobwork.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    oJobwork.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    oJobwork.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oJobwork.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oJobwork.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    oJobwork.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    oJobwork.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oJobwork.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    oJobworkList.Add(oJobwork);
                }
                // The reader is closed here before the list is returned, and in the catch on failure.
                dr.Close();
                return oJobworkList;

            }
            catch (Exception Ex)
            {
                // dr is still null if the failure happened while connecting or executing, and
                // already closed if it happened after the loop, so both cases are checked before
                // Close.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                // This builds a message such as "Err ~ JobworkDL ~
                // Read_JobworkNewForDirectNew_BELSAREX()  :   <message> Source : <source>". The
                // same text is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log entry and the
                // null return come only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Splits ids on commas and creates one MySqlParameter per piece, returning the placeholder
        /// names joined with commas. A null ids adds nothing and returns an empty string. An empty
        /// ids still yields one piece, so it adds a single parameter whose value is an empty
        /// string. Duplicate ids get separate parameters. Values are passed as strings, not
        /// numbers.
        /// </summary>
        private static string BuildIdInList(string ids, List<MySqlParameter> idParams)
        {
            List<string> names = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    // The name is taken from the list's count before the Add, so the placeholders
                    // are numbered @jwId0, @jwId1 and so on. Numbering continues from any
                    // parameters already in the list, so the names stay unique.
                    string name = "@jwId" + idParams.Count;
                    // Spaces are trimmed before quotes, so " '7' " becomes "'7'" and then "7". A
                    // space inside the quotes survives, though: "' 7'" becomes " 7".
                    idParams.Add(new MySqlParameter(name, part.Trim().Trim('\'')));
                    names.Add(name);
                }
            }
            // The returned text contains only placeholder names, never the id values themselves,
            // and it goes straight inside the caller's parentheses.
            return string.Join(",", names);
        }
        #endregion Jobwork


    }
}
