/*
 * Checks whether a jobwork invoice number is already used in the company's current year, and loads
 * one jobwork invoice together with the names of its linked accounts. Each method opens a reader
 * connection through objCmp and keeps it in the shared field cn. It then runs one MySQL query
 * against jobwork_master and converts the result. Errors are caught, shown in a message box,
 * written through oGlobal.objLog and turned into a fallback return value. The duplicate checks
 * count other rows with the same number, leaving out the row whose id is passed in, so an invoice
 * being edited does not clash with itself.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using ABM6_Item.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        #region Code added for duplicate validation

        /// <summary>
        /// Answers true when another jobwork_master row in the current year has the same prefix and
        /// number. Pass the id of the invoice being edited, or an id that no row has for a new
        /// invoice. For example, if row 15 holds prefix "A" and number "7", calling with ("A", "7",
        /// 15) counts 0 and answers false, while calling with ("A", "7", 0) counts 1 and answers
        /// true.
        /// </summary>
        public bool IsDuplicate_InvNo(string Prefix, string BillNo, Int64 Id)
        {
            try
            {
                // The connection is stored in the class field cn, which the other methods here
                // also overwrite, so these calls share one field rather than each keeping its own
                // connection.
                cn = objCmp.ConnectForReader(1);
                String strSQL = "";
                // Prefix, number and year go in as parameters. The id is appended as text, which
                // is safe to format because it is an Int64. The IM_ID filter is what leaves out
                // the record being saved.
                strSQL = "select count(*) from jobwork_master  where IM_Prefix= @Prefix and IM_InvNo = @BillNo and IM_Year = @Year and IM_ID != " + Id;
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                // A null prefix or number is sent as an empty string. In SQL an equals test never
                // matches NULL, so a null argument only finds rows stored with an empty value, not
                // rows whose column is NULL.
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@BillNo", BillNo ?? "");
                // The year comes from objCmp.CurrentYear, so the same number may be reused in a
                // different year without being reported as a duplicate.
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear) ?? "");
                // MySQL returns count(*) as a 64-bit value. It is turned to text and parsed as
                // int, which holds any realistic row count.
                int count = int.Parse(cmd.ExecuteScalar().ToString());

                if (count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                // The message names the class and method through reflection, so the same line can
                // be pasted into every catch block here and still report where the error happened.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failed check answers true, so the caller does not save a number it could not
                // check, after the error is shown and logged.
                return true;
            }
            finally
            {
            }      
        }        

        /// <summary>
        /// Same check as the overload above, but the suffix must also match. So "A"/"7"/"X" and
        /// "A"/"7"/"Y" are different numbers here, while the shorter overload would treat them as
        /// the same.
        /// </summary>
        public bool IsDuplicate_InvNo(string Prefix, string BillNo, string Suffix, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                String strSQL = "";
                // The suffix is one more AND condition. Every other part of the filter, including
                // the year and the IM_ID exclusion, matches the three-argument overload.
                strSQL = "select count(*) from jobwork_master  where IM_Prefix= @Prefix and IM_InvNo = @BillNo and IM_Suffix = @Suffix and IM_Year = @Year and IM_ID != " + Id;
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@BillNo", BillNo ?? "");
                // As with the prefix, a null suffix is sent as an empty string and only matches
                // rows whose suffix is stored as empty.
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear) ?? "");
                int count = int.Parse(cmd.ExecuteScalar().ToString());

                if (count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in the overload above, an error answers true after the message is shown and
                // logged.
                return true;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Checks a numeric invoice number against suffix and year only; the prefix is not part of
        /// the filter. So "A"/7/"X" and "B"/7/"X" count as the same number here. This check calls
        /// ConnectForReader with 0 instead of the 1 used by the two checks above.
        /// </summary>
        public bool IsDuplicate_InvoiceNoFOrAgency(string Suffix, int InvNo, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String strSQL = "";
                // InvNo is an int and Id an Int64, so both are formatted into the SQL text
                // directly. Only the suffix and year are parameters.
                strSQL = "select count(*) from jobwork_master  where IM_Suffix = @Suffix and IM_InvNo = " + InvNo + " and IM_Year = @Year  and IM_ID != " + Id;
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear) ?? "");
                int count = int.Parse(cmd.ExecuteScalar().ToString());

                if (count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an error this check answers false after showing and logging the message, so
                // the caller sees the number as free. The two checks above answer true in the same
                // case.
                return false;
            }
            finally
            {
            }
        }
        #endregion
        /// <summary>
        /// Loads one jobwork_master row with its account names and maps it onto a new Jobwork. It
        /// returns null if any step throws, for example when a numeric column holds NULL or text
        /// that cannot be parsed. The RFlag argument is not read by the shown code.
        /// </summary>
        public Jobwork Read_Invoice_AgencyNew(Int64 Id, string RFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The object is created before the query runs. If no row matches, the loop never
                // runs and the caller gets this Jobwork with its default values rather than null.
                Jobwork objInv = new Jobwork();
                // account_master is joined seven times under different aliases. Each alias
                // supplies the name for one role on the invoice: customer party, customer,
                // supplier party, supplier, agent and second customer. The city comes from
                // account_detail.
                string sql = "select M.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name ";
                sql += " from jobwork_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD ,account_master E,account_master F";
                // These are plain inner joins written with commas. If any of the seven account
                // ids, or the supplier's account_detail row, has no match, the query returns no
                // row and the method returns the empty object. The City column is the supplier's
                // city, because AD is joined on IM_SuppId.
                sql += " where M.IM_SuppId = AD.AD_AccId  and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId";
                // The id is appended as text; it is an Int64, so the formatted value is always a
                // plain number.
                sql = sql + " and M.IM_Id = " + Id; 
                MySqlCommand cmdTrans = new MySqlCommand(sql, cn);
                // The reader is closed only after the loop. If an exception is thrown first, the
                // catch block returns without closing it.
                MySqlDataReader drTrans = cmdTrans.ExecuteReader();

                // Each pass overwrites the same object. If account_detail holds several rows for
                // the supplier, the query returns several rows and the last one read is kept.
                while (drTrans.Read())
                {
                    // Every value is read as text and then converted. A NULL column comes back as
                    // DBNull, whose text is empty, so the unguarded Convert and int.Parse calls
                    // throw on NULL, and the catch makes the whole method return null.
                    objInv.Id__IM_Id = Convert.ToInt64(drTrans["IM_Id"].ToString());
                    objInv.MacId__IM_MacId = Convert.ToInt32(drTrans["IM_MacId"].ToString());
                    objInv.RecordId__IM_RecId = Convert.ToInt32(drTrans["IM_RecId"].ToString());
                    objInv.UserId__IM_UserId = Convert.ToInt32(drTrans["IM_UserId"].ToString());
                    objInv.Type__IM_Type = drTrans["IM_Type"].ToString();
                    objInv.Prefix__IM_Prefix = drTrans["IM_Prefix"].ToString();
                    objInv.Suffix__IM_Suffix = drTrans["IM_Suffix"].ToString();
                    objInv.InvNo__IM_InvNo = Convert.ToInt32(drTrans["IM_InvNo"].ToString());
                    // A data reader returns DBNull rather than null for a NULL column, so it is
                    // the empty-text test that skips the conversion. A NULL date leaves the
                    // property at its default value.
                    if (drTrans["IM_Date"] != null && drTrans["IM_Date"].ToString() != "")
                    {
                        objInv.Date__IM_Date = Convert.ToDateTime(drTrans["IM_Date"].ToString());
                    }
                    objInv.InvoiceNumber__IM_InvoiceNo = drTrans["IM_InvoiceNo"].ToString();
                    if (drTrans["IM_EntryDate"] != null && drTrans["IM_EntryDate"].ToString() != "")
                    {
                        objInv.EntryDate__IM_EntryDate = Convert.ToDateTime(drTrans["IM_EntryDate"].ToString());
                    }
                    objInv.OrderNo__IM_OrderNo = drTrans["IM_OrderNo"].ToString();
                    objInv.ChallanNo__IM_ChallanNo = drTrans["IM_ChallanNo"].ToString();
                    if (drTrans["IM_ChallanDate"] != null && drTrans["IM_ChallanDate"].ToString() != "")
                    {
                        objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(drTrans["IM_ChallanDate"].ToString());
                    }
                    objInv.LRNo__IM_LRNo = drTrans["IM_LRNo"].ToString();
                    if (drTrans["IM_LRDate"] != null && drTrans["IM_LRDate"].ToString() != "")
                    {
                        objInv.LRDate__IM_LRDate = Convert.ToDateTime(drTrans["IM_LRDate"].ToString());
                    }
                    objInv.CustRefNo__IM_CustRefNo = drTrans["IM_CustRefNo"].ToString();
                    objInv.OtherRef__IM_OtherRef = drTrans["IM_OtherRef"].ToString();
                    objInv.BaleNo__IM_BaleNo = drTrans["IM_BaleNo"].ToString();
                    // The bale count is parsed with no guard, so a NULL or empty value here makes
                    // the method return null.
                    objInv.NoOFBale__IM_NoOfBale = int.Parse(drTrans["IM_NoOfBale"].ToString());
                    objInv.CashCredit__IM_CashCredit = drTrans["IM_CashCredit"].ToString();
                    // The party, customer and supplier ids are read back from the master row. The
                    // name columns read further down come from the joins on these same ids.
                    objInv.PartyId__IM_CPartyId = Convert.ToInt32(drTrans["IM_CPartyId"].ToString());
                    objInv.CustomerId__IM_CustId = int.Parse(drTrans["IM_CustId"].ToString());
                    objInv.Customer2Id__IM_Cust2Id = int.Parse(drTrans["IM_Cust2Id"].ToString());
                    objInv.CustomerAdd__IM_CustAdd = drTrans["IM_CustAdd"].ToString();
                    if (drTrans["IM_DeliverDate"] != null && drTrans["IM_DeliverDate"].ToString() != "")
                    {
                        objInv.DeliverDate__IM_DeliverDate = Convert.ToDateTime(drTrans["IM_DeliverDate"].ToString());
                    }
                    objInv.SuppPartyId__IM_SPartyId = Convert.ToInt32(drTrans["IM_SPartyId"].ToString());
                    objInv.SuppId__IM_SuppId = Convert.ToInt32(drTrans["IM_SuppId"].ToString());
                    objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(drTrans["IM_SalesAccId"].ToString());
                    objInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(drTrans["IM_SalesDrAccId"].ToString());
                    objInv.AgentId__IM_AgentId = Convert.ToInt32(drTrans["IM_AgentId"].ToString());
                    // These names are the aliased columns from the joins, not columns of
                    // jobwork_master. Renaming an alias in the query means renaming the key used
                    // here.
                    objInv.PartyNameCustomer = drTrans["PartyNameCustomer"].ToString();
                    objInv.CustName = drTrans["CustomerName"].ToString();
                    objInv.PartyNameSupplier = drTrans["PartyNameSupplier"].ToString();
                    objInv.SuppName = drTrans["SupplierName"].ToString();
                    objInv.AgentName = drTrans["AgentName"].ToString();
                    objInv.Customer2Name = drTrans["Cust2Name"].ToString();
                    // The city column is the supplier's, because account_detail is joined on
                    // IM_SuppId.
                    objInv.City = drTrans["City"].ToString();
                    objInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(drTrans["IM_SubAgentId"].ToString());
                    objInv.HasteId__IM_HasteId = Convert.ToInt32(drTrans["IM_HasteId"].ToString());
                    objInv.TransportName__IM_Transport = drTrans["IM_Transport"].ToString();
                    objInv.From__IM_From = drTrans["IM_From"].ToString();
                    objInv.To__IM_To = drTrans["IM_To"].ToString();
                    objInv.DeliveryAt__IM_DeliveryAt = drTrans["IM_DeliveryAt"].ToString();
                    objInv.Freight__IM_Freight = drTrans["IM_Freight"].ToString();
                    objInv.Weight__IM_Weight = drTrans["IM_Weight"].ToString();
                    objInv.Courier__IM_Courier = drTrans["IM_Courier"].ToString();
                    objInv.Insurance__IM_Insurance = drTrans["IM_Insurance"].ToString();
                    objInv.Rno__IM_RNo = drTrans["IM_Rno"].ToString();
                    objInv.Remarks1__IM_Remarks1 = drTrans["IM_Remarks1"].ToString();
                    objInv.Remarks2__IM_Remarks2 = drTrans["IM_Remarks2"].ToString();
                    objInv.Remarks3__IM_Remarks3 = drTrans["IM_Remarks3"].ToString();
                    objInv.Note1__IM_Note1 = drTrans["IM_Note1"].ToString();
                    objInv.Note2__IM_Note2 = drTrans["IM_Note2"].ToString();
                    objInv.Note3__IM_Note3 = drTrans["IM_Note3"].ToString();
                    objInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(drTrans["IM_TotalAmt01"].ToString());
                    objInv.Charges01Desc__IM_Charges01Desc = drTrans["IM_Charges01Desc"].ToString();
                    objInv.Charges01Perc__IM_Charges01Perc = drTrans["IM_Charges01Perc"].ToString();
                    objInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(drTrans["IM_Charges01Amt"].ToString());
                    objInv.Charges02Desc__IM_Charges02Desc = drTrans["IM_Charges02Desc"].ToString();
                    objInv.Charges02Perc__IM_Charges02Perc = drTrans["IM_Charges02Perc"].ToString();
                    objInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(drTrans["IM_Charges02Amt"].ToString());
                    objInv.Charges03Desc__IM_Charges03Desc = drTrans["IM_Charges03Desc"].ToString();
                    objInv.Charges03Perc__IM_Charges03Perc = drTrans["IM_Charges03Perc"].ToString();
                    objInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(drTrans["IM_Charges03Amt"].ToString());
                    objInv.Charges04Desc__IM_Charges04Desc = drTrans["IM_Charges04Desc"].ToString();
                    objInv.Charges04Perc__IM_Charges04Perc = drTrans["IM_Charges04Perc"].ToString();
                    objInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(drTrans["IM_Charges04Amt"].ToString());
                    objInv.Charges05Desc__IM_Charges05Desc = drTrans["IM_Charges05Desc"].ToString();
                    objInv.Charges05Perc__IM_Charges05Perc = drTrans["IM_Charges05Perc"].ToString();
                    objInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(drTrans["IM_Charges05Amt"].ToString());
                    objInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(drTrans["IM_TotalAmt02"].ToString());
                    objInv.Tax01Desc__IM_Tax01Desc = drTrans["IM_Tax01Desc"].ToString();
                    objInv.Tax01Perc__IM_Tax01Perc = drTrans["IM_Tax01Perc"].ToString();
                    objInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(drTrans["IM_Tax01Amt"].ToString());
                    objInv.Tax02Desc__IM_Tax02Desc = drTrans["IM_Tax02Desc"].ToString();
                    objInv.Tax02Perc__IM_Tax02Perc = drTrans["IM_Tax02Perc"].ToString();
                    objInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(drTrans["IM_Tax02Amt"].ToString());
                    objInv.Tax03Des__IM_Tax03Desc = drTrans["IM_Tax03Desc"].ToString();
                    objInv.Tax03Perc__IM_Tax03Perc = drTrans["IM_Tax03Perc"].ToString();
                    objInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(drTrans["IM_Tax03Amt"].ToString());
                    objInv.Tax04Desc__IM_Tax04Desc = drTrans["IM_Tax04Desc"].ToString();
                    objInv.Tax04Perc__IM_Tax04Perc = drTrans["IM_Tax04Perc"].ToString();
                    objInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(drTrans["IM_Tax04Amt"].ToString());
                    objInv.Tax05Desc__IM_Tax05Desc = drTrans["IM_Tax05Desc"].ToString();
                    objInv.Tax05Perc__IM_Tax05Perc = drTrans["IM_Tax05Perc"].ToString();
                    objInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(drTrans["IM_Tax05Amt"].ToString());
                    objInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(drTrans["IM_TotalAmt03"].ToString());
                    objInv.Charges06Desc__IM_Charges06Desc = drTrans["IM_Charges06Desc"].ToString();
                    objInv.Charges06Perc__IM_Charges06Perc = drTrans["IM_Charges06Perc"].ToString();
                    objInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(drTrans["IM_Charges06Amt"].ToString());
                    objInv.Charges07Desc__IM_Charges07Desc = drTrans["IM_Charges07Desc"].ToString();
                    objInv.Charges07Perc__IM_Charges07Perc = drTrans["IM_Charges07Perc"].ToString();
                    objInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(drTrans["IM_Charges07Amt"].ToString());
                    objInv.Charges08Desc__IM_Charges08Desc = drTrans["IM_Charges08Desc"].ToString();
                    objInv.Charges08Perc__IM_Charges08Perc = drTrans["IM_Charges08Perc"].ToString();
                    objInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(drTrans["IM_Charges08Amt"].ToString());
                    objInv.Charges09Desc__IM_Charges09Desc = drTrans["IM_Charges09Desc"].ToString();
                    objInv.Charges09Perc__IM_Charges09Perc = drTrans["IM_Charges09Perc"].ToString();
                    objInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(drTrans["IM_Charges09Amt"].ToString());
                    objInv.Charges10Desc__IM_Charges10Desc = drTrans["IM_Charges10Desc"].ToString();
                    objInv.Charges10Perc__IM_Charges10Perc = drTrans["IM_Charges10Perc"].ToString();
                    objInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(drTrans["IM_Charges10Amt"].ToString());
                    objInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(drTrans["IM_TotalAmt04"].ToString());
                    objInv.tax06Desc__IM_Tax06Desc = drTrans["IM_Tax06Desc"].ToString();
                    objInv.Tax06Perc__IM_Tax06Perc = drTrans["IM_Tax06Perc"].ToString();
                    objInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(drTrans["IM_Tax06Amt"].ToString());
                    objInv.tax07Desc__IM_Tax07Desc = drTrans["IM_Tax07Desc"].ToString();
                    objInv.Tax07Perc__IM_Tax07Perc = drTrans["IM_Tax07Perc"].ToString();
                    objInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(drTrans["IM_Tax07Amt"].ToString());
                    objInv.tax08Desc__IM_Tax08Desc = drTrans["IM_Tax08Desc"].ToString();
                    objInv.Tax08Perc__IM_Tax08Perc = drTrans["IM_Tax08Perc"].ToString();
                    objInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(drTrans["IM_Tax08Amt"].ToString());
                    objInv.tax09Desc__IM_Tax09Desc = drTrans["IM_Tax09Desc"].ToString();
                    objInv.Tax09Perc__IM_Tax09Perc = drTrans["IM_Tax09Perc"].ToString();
                    objInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(drTrans["IM_Tax09Amt"].ToString());
                    objInv.tax10Desc__IM_Tax10Desc = drTrans["IM_Tax10Desc"].ToString();
                    objInv.Tax10Perc__IM_Tax10Perc = drTrans["IM_Tax10Perc"].ToString();
                    objInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(drTrans["IM_Tax10Amt"].ToString());
                    objInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(drTrans["IM_TotalAmt05"].ToString());
                    objInv.Charges11Desc__IM_Charges11Desc = drTrans["IM_Charges11Desc"].ToString();
                    objInv.Charges11Perc__IM_Charges11Perc = drTrans["IM_Charges11Perc"].ToString();
                    objInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(drTrans["IM_Charges11Amt"].ToString());
                    objInv.Charges12Desc__IM_Charges12Desc = drTrans["IM_Charges12Desc"].ToString();
                    objInv.Charges12Perc__IM_Charges12Perc = drTrans["IM_Charges12Perc"].ToString();
                    objInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(drTrans["IM_Charges12Amt"].ToString());
                    objInv.Charges13Desc__IM_Charges13Desc = drTrans["IM_Charges13Desc"].ToString();
                    objInv.Charges13Perc__IM_Charges13Perc = drTrans["IM_Charges13Perc"].ToString();
                    objInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(drTrans["IM_Charges13Amt"].ToString());
                    objInv.Charges14Desc__IM_Charges14Desc = drTrans["IM_Charges14Desc"].ToString();
                    objInv.Charges14Perc__IM_Charges14Perc = drTrans["IM_Charges14Perc"].ToString();
                    objInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(drTrans["IM_Charges14Amt"].ToString());
                    objInv.Charges15Desc__IM_Charges15Desc = drTrans["IM_Charges15Desc"].ToString();
                    objInv.Charges15Perc__IM_Charges15Perc = drTrans["IM_Charges15Perc"].ToString();
                    objInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(drTrans["IM_Charges15Amt"].ToString());
                    objInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(drTrans["IM_TotalAmt06"].ToString());
                    // The round-off and final bill amount are read as stored. Nothing here
                    // recomputes them from the charge and tax blocks above.
                    objInv.RoundOff__IM_RndOff = Convert.ToDouble(drTrans["IM_RndOff"].ToString());
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(drTrans["IM_BillAmt"].ToString());
                    objInv.AddInStock__IM_AddInStock = drTrans["IM_AddInStock"].ToString();
                    // The voucher id is parsed as Int64 with no guard, so the row must hold a
                    // number here, even if only 0, for the read to succeed.
                    objInv.VoucherId__IM_VoucherId = Convert.ToInt64(drTrans["IM_VoucherId"].ToString());
                    objInv.PymtDays__IM_PymtDays = Convert.ToInt32(drTrans["IM_PymtDays"].ToString());
                    objInv.PaymentRemarks__IM_PaymentRemarks = drTrans["IM_PaymentRemarks"].ToString();
                    // The challan id text is copied only when it is non-empty. Otherwise the
                    // property keeps the value given by the Jobwork constructor.
                    if (drTrans["IM_ChallanIds"] != null && drTrans["IM_ChallanIds"].ToString() != "")
                    {
                        objInv.ChallanId__IM_ChallanIds = drTrans["IM_ChallanIds"].ToString();
                    }
                   // Paid and Cleared are copied as text with no conversion, so a NULL column
                   // becomes an empty string instead of causing an error.
                   objInv.Paid__IM_Paid = drTrans["IM_Paid"].ToString();
                   objInv.Cleared__IM_Cleared = drTrans["IM_Cleared"].ToString();
                   // The four Chrg amounts are guarded like the dates. A NULL or empty value
                   // leaves the property at its default instead of throwing.
                   if (drTrans["IM_Chrg1Amt"] != null && drTrans["IM_Chrg1Amt"].ToString() != "")
                   {
                       objInv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(drTrans["IM_Chrg1Amt"].ToString());
                   }
                   if (drTrans["IM_Chrg2Amt"] != null && drTrans["IM_Chrg2Amt"].ToString() != "")
                   {
                       objInv.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(drTrans["IM_Chrg2Amt"].ToString());
                   }
                   if (drTrans["IM_Chrg3Amt"] != null && drTrans["IM_Chrg3Amt"].ToString() != "")
                   {
                       objInv.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(drTrans["IM_Chrg3Amt"].ToString());
                   }
                   if (drTrans["IM_Chrg4Amt"] != null && drTrans["IM_Chrg4Amt"].ToString() != "")
                   {
                       objInv.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(drTrans["IM_Chrg4Amt"].ToString());
                   }
                    // The commission percentages are converted with no guard, so a NULL in either
                    // column makes the method return null.
                    objInv.CommPer__IM_CommPer = Convert.ToDouble(drTrans["IM_CommPer"].ToString());
                    objInv.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(drTrans["IM_AgentCommPer"].ToString());                                 
                }
                // The reader must be closed before the shared connection can run another command.
                drTrans.Close();
                return objInv;
            }
            catch (Exception err)
            {
                // The error is reported the same way as in the duplicate checks. The class and
                // method names come from reflection.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null, which means an error occurred. If no row matched,
                // they get the empty object created above instead.
                return null;
            }
            finally
            {
            }
        }
    }
}
