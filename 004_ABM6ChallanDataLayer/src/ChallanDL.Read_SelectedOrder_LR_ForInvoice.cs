/*
 * Loads the order_master rows that the given challan_master ids point to, joins each to its
 * customer name from account_master, and maps every row into a Defination.Challan for invoicing.
 * The comma-separated id string is split into one bound parameter per id, the query runs through a
 * reader, and each row is copied field by field into the list. Any failure closes the reader,
 * shows and logs the message, and returns null, so a null result means an error while an empty
 * list means no matching orders.
 */
using ABM6_Challan.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {

        /// <summary>
        /// ChallanIds is a comma-separated list of challan_master Im_Id values; the result holds
        /// one entry per order they reference, sorted by order date and then IM_InvNo.
        /// </summary>
        public List<Defination.Challan> Read_SelectedOrder_LR_ForInvoice(String ChallanIds)
        {
            // Declared outside the try so the catch can close a reader that a failed row left
            // open.
            MySqlDataReader dbEvent = null;
            try
            {

                cn = objCmp.ConnectForReader(0);

                List<Defination.Challan> osardefs = new List<Defination.Challan>();

                // Null becomes an empty string and empty pieces are dropped, so "5, 7,,9" gives
                // three parts: "5", " 7" and "9".
                string[] idParts = (ChallanIds ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> idParams = new List<string>();
                for (int i = 0; i < idParts.Length; i++)
                {
                    // Each id gets its own placeholder (@cid0, @cid1, ...), so the values are
                    // bound rather than pasted into the SQL text.
                    idParams.Add("@cid" + i);
                }

                String vSql = " select  IM.*,AM.AM_AccName CustName  from order_master IM ,account_master AM  ";
                // With no ids the placeholder list is empty and the text reads "in ()", which
                // MySQL rejects, so that input ends in the catch and returns null.
                vSql = vSql + " where IM.IM_CustId = AM.AM_AccId and IM.IM_Id in (select im_orderId from challan_master where Im_Id in  (" + string.Join(",", idParams) + "))";
                // Grouping on IM_Id keeps one row per order even if the join yields it more than
                // once.
                vSql = vSql + " group by IM_Id " ;  
                vSql = vSql + "  order by date(IM.IM_Date),IM.IM_InvNo  ";

                MySqlCommand cmd = new MySqlCommand(vSql, cn);
                for (int i = 0; i < idParts.Length; i++)
                {
                    // Placeholder i is paired with part i after trimming, so " 7" is bound to
                    // @cid1 as "7".
                    cmd.Parameters.AddWithValue(idParams[i], idParts[i].Trim());
                }
                dbEvent = cmd.ExecuteReader();


                while (dbEvent.Read())
                {

                    Defination.Challan ach = new Defination.Challan();
                    // Required columns are converted directly; a database NULL reads as an empty
                    // string, which Convert cannot parse, so it throws.
                    ach.Id__IM_Id = Convert.ToInt64(dbEvent["IM_Id"].ToString());
                    ach.OrderId__IM_OrderId = Convert.ToInt64(dbEvent["IM_OrderId"].ToString());
                    ach.Note1__IM_Note1 = (dbEvent["IM_Note1"]).ToString();
                    ach.Note2__IM_Note2 = (dbEvent["IM_Note2"]).ToString();
                    ach.Note3__IM_Note3 = (dbEvent["IM_Note3"]).ToString();
                    ach.BillAmt__IM_BillAmt = Convert.ToDouble(dbEvent["IM_BillAmt"].ToString());
                    ach.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dbEvent["IM_Charges01Amt"].ToString());
                    ach.Pcs__IM_Pcs = Convert.ToDouble(dbEvent["IM_Pcs"].ToString());
                    ach.Mtrs__IM_Mtrs = Convert.ToDouble(dbEvent["IM_Mtrs"].ToString());

                    ach.From__IM_From = (dbEvent["IM_From"]).ToString();
                    ach.To__IM_To = (dbEvent["IM_To"]).ToString();

                    ach.CustomerId__IM_CustId = Convert.ToInt32(dbEvent["IM_CustId"].ToString());
                    ach.CustName = (dbEvent["CustName"]).ToString();
                    ach.vehicleType__IM_vehicleType = (dbEvent["IM_vehicleType"]).ToString();

                  
                    // Optional charge columns: a database NULL reads as an empty string, so the
                    // field keeps its default value instead of failing conversion.
                    if (dbEvent["IM_Chrg1Amt"].ToString() != "" && dbEvent["IM_Chrg1Amt"] != null) { ach.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dbEvent["IM_Chrg1Amt"].ToString()); }
                    if (dbEvent["IM_Chrg2Amt"].ToString() != "" && dbEvent["IM_Chrg2Amt"] != null) { ach.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dbEvent["IM_Chrg2Amt"].ToString()); }
                    if (dbEvent["IM_Chrg3Amt"].ToString() != "" && dbEvent["IM_Chrg3Amt"] != null) { ach.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dbEvent["IM_Chrg3Amt"].ToString()); }
                    if (dbEvent["IM_Chrg4Amt"].ToString() != "" && dbEvent["IM_Chrg4Amt"] != null) { ach.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dbEvent["IM_Chrg4Amt"].ToString()); }
                    if (dbEvent["IM_Chrg5Amt"].ToString() != "" && dbEvent["IM_Chrg5Amt"] != null) { ach.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dbEvent["IM_Chrg5Amt"].ToString()); }
                    if (dbEvent["IM_Chrg6Amt"].ToString() != "" && dbEvent["IM_Chrg6Amt"] != null) { ach.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dbEvent["IM_Chrg6Amt"].ToString()); }
                    if (dbEvent["IM_Chrg7Amt"].ToString() != "" && dbEvent["IM_Chrg7Amt"] != null) { ach.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dbEvent["IM_Chrg7Amt"].ToString()); }
                    if (dbEvent["IM_Chrg8Amt"].ToString() != "" && dbEvent["IM_Chrg8Amt"] != null) { ach.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dbEvent["IM_Chrg8Amt"].ToString()); }
                    if (dbEvent["IM_Chrg9Amt"].ToString() != "" && dbEvent["IM_Chrg9Amt"] != null) { ach.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dbEvent["IM_Chrg9Amt"].ToString()); }
                    if (dbEvent["IM_Chrg10Amt"].ToString() != "" && dbEvent["IM_Chrg10Amt"] != null) { ach.Chrg10Amt__IM_Chrg10Amt = Convert.ToDouble(dbEvent["IM_Chrg10Amt"].ToString()); }
                    if (dbEvent["IM_Chrg11Amt"].ToString() != "" && dbEvent["IM_Chrg11Amt"] != null) { ach.Chrg11Amt__IM_Chrg11Amt = Convert.ToDouble(dbEvent["IM_Chrg11Amt"].ToString()); }
                    if (dbEvent["IM_Chrg12Amt"].ToString() != "" && dbEvent["IM_Chrg12Amt"] != null) { ach.Chrg12Amt__IM_Chrg12Amt = Convert.ToDouble(dbEvent["IM_Chrg12Amt"].ToString()); }

                    ach.InvoiceNumber__IM_InvoiceNo = (dbEvent["IM_InvoiceNo"]).ToString();
                    // IM_Date is converted unconditionally, unlike the delivery and AO dates
                    // below, which are set only when a value is present.
                    ach.Date__IM_Date = Convert.ToDateTime(dbEvent["IM_Date"].ToString());
                    if (dbEvent["IM_DeliverDate"].ToString() != "" && dbEvent["IM_DeliverDate"] != null) { ach.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dbEvent["IM_DeliverDate"].ToString()); }
                    if (dbEvent["IM_AODate"].ToString() != "" && dbEvent["IM_AODate"] != null) { ach.AODate__IM_AODate = Convert.ToDateTime(dbEvent["IM_AODate"].ToString()); }

                    osardefs.Add(ach);
                }
                // The reader is closed here on success. If a row fails to convert, control jumps
                // to the catch, which closes it.
                dbEvent.Close();

                // An empty list here means the query ran but no order matched the ids.
                return osardefs;


            }
            catch (Exception ex)
            {
                // Closing only a reader that exists and is still open covers failures that happen
                // before ExecuteReader as well as after the close above.
                if (dbEvent != null && !dbEvent.IsClosed) { dbEvent.Close(); }
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // The same message is shown to the user and also written to the exception log
                // before null is returned.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



    }
}
