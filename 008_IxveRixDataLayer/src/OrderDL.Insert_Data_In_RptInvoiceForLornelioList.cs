/*
 * Copies chosen order_master rows into report invoice records, one saved record per selected
 * order. A comma-separated list of ids becomes a parameterised IN query that joins each order to
 * its customer name, its agent name and the customer's city. Each row is mapped into a
 * rpt_invoice, given a piece count and a period label, and handed to ObjAmiDL.Save. Errors are
 * shown in a message box, written to the exception log and reported as -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Reflection;
using ABM6_Reference;
using System.Windows.Forms;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns 0 when the list is null or empty and 0 after the loop finishes, however many
        /// rows matched; it returns -1 when anything inside the try throws. The withadd flag is
        /// copied unchanged into each record's Visible field.
        /// </summary>
        public int Insert_Data_In_RptInvoiceForLornelioList(string strInvList, DateTime dt1, DateTime dt2, string Month, string Period, char withadd)
        {
            ABM6_Quote.Defination.rpt_invoice ObjrptInvoice;
            string strSql;
            MySqlCommand cmd;
            // Starts as null so the catch block can tell whether a reader was ever opened before
            // it tries to close it.
            MySqlDataReader reader = null;
            string IM_PreFix, IM_Suffix;
            try
            {
                
                ObjrptInvoice = new ABM6_Quote.Defination.rpt_invoice();  

                    

                    cn = objCmp.ConnectForReader();
                    // The comma joins are inner joins, so an order with no matching agent,
                    // customer or account_detail row is left out. An order gets one result row for
                    // each account_detail row of its customer.
                    strSql = " select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City   ";
                    strSql = strSql +" from order_master OM  , account_master C, account_master A,account_detail P  ";
                    strSql = strSql +" where    OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId  ";
                    strSql =  strSql+ " and   OM.IM_CustId = C.AM_AccId      ";
                    // Empty pieces are dropped. For example, "12, '15' ,," gives the two ids "12"
                    // and " '15' ", so the query takes two parameters.
                    string[] invIds = (strInvList ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // No ids means no query is run and nothing is saved.
                    if (invIds.Length == 0)
                        return 0;
                    // Each id gets its own placeholder: @InvId0, @InvId1 and so on. The list text
                    // is never spliced into the SQL.
                    List<string> invParams = new List<string>();
                    for (int i = 0; i < invIds.Length; i++)
                        invParams.Add("@InvId" + i);
                    strSql = strSql + " and   OM.IM_Id in (" + string.Join(",", invParams) + ")";
                    
                    
                    cmd = new MySqlCommand(strSql, cn);
                    for (int i = 0; i < invIds.Length; i++)
                        cmd.Parameters.AddWithValue("@InvId" + i, invIds[i].Trim().Trim('\''));
                    reader = cmd.ExecuteReader();
                  
                    while (reader.Read() == true)
                    {   

                        ObjrptInvoice = new ABM6_Quote.Defination.rpt_invoice();
                        // A DBNull column turns into "" here, and Convert.ToInt64("") throws. A
                        // null numeric column in any row therefore sends the whole call to the
                        // catch and stops later rows from being saved.
                        ObjrptInvoice.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                        ObjrptInvoice.MacId__IM_MacId = oGlobal.MacId;
                        ObjrptInvoice.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                        ObjrptInvoice.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                        ObjrptInvoice.Type__IM_Type = reader["IM_Type"].ToString();
                        
                       
                        // The piece count comes from a separate GetTotalQty lookup for this order
                        // id, not from the joined row.
                        ObjrptInvoice.Pcs__IT_Pcs = GetTotalQty(ObjrptInvoice.Id__IM_Id);
                        

                        IM_PreFix = reader["IM_Prefix"].ToString();
                        IM_Suffix = reader["IM_Suffix"].ToString();
                        ObjrptInvoice.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                        // A DBNull date turns into "", so that date is left unset rather than
                        // failing the conversion.
                        if (reader["IM_Date"] != null)
                            if (reader["IM_Date"].ToString() != "")
                                ObjrptInvoice.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                        // The display number is built from prefix, number and optional suffix.
                        // With prefix "INV", number "42" and suffix "A" it becomes "INV - 42- A".
                        // With an empty suffix it becomes "INV - 42". An empty prefix still leaves
                        // the leading " - ".
                        if (IM_Suffix != "")
                            ObjrptInvoice.InvoiceNumber__IM_InvoiceNo = IM_PreFix + " - " + reader["IM_InvoiceNo"].ToString() + "- " + IM_Suffix;
                        else
                            ObjrptInvoice.InvoiceNumber__IM_InvoiceNo = IM_PreFix + " - " + reader["IM_InvoiceNo"].ToString();
                        if (reader["IM_EntryDate"] != null)
                            if (reader["IM_EntryDate"].ToString() != "")
                                ObjrptInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                        ObjrptInvoice.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                        ObjrptInvoice.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                        // The challan date on the report comes from the IM_OrderDate column, not a
                        // challan column.
                        if (reader["IM_OrderDate"] != null)
                            if (reader["IM_OrderDate"].ToString() != "")
                                ObjrptInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());
                        ObjrptInvoice.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                        if (reader["IM_LRDate"] != null)
                            if (reader["IM_LRDate"].ToString() != "")
                                ObjrptInvoice.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                        ObjrptInvoice.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                        ObjrptInvoice.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                        ObjrptInvoice.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                        ObjrptInvoice.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                        ObjrptInvoice.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                        ObjrptInvoice.CustomerId__IM_CustId = Convert.ToInt32(reader["IM_CustId"].ToString());
                        // CustName, City and AgentName are the aliases defined in the select list.
                        // Renaming them in the SQL breaks these lookups.
                        ObjrptInvoice.CustomerName__IM_CustName = reader["CustName"].ToString();
                        ObjrptInvoice.City__IM_City =  reader["City"].ToString();
                        ObjrptInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                        ObjrptInvoice.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                        ObjrptInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                        ObjrptInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                        ObjrptInvoice.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                        ObjrptInvoice.AgentName__IM_AgentName = reader["AgentName"].ToString();
                        ObjrptInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                        ObjrptInvoice.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                        ObjrptInvoice.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                        ObjrptInvoice.From__IM_From = reader["IM_From"].ToString();
                        ObjrptInvoice.To__IM_To = reader["IM_To"].ToString();
                        ObjrptInvoice.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                        ObjrptInvoice.Freight__IM_Freight = reader["IM_Freight"].ToString();
                        ObjrptInvoice.Weight__IM_Weight = reader["IM_Weight"].ToString();
                        ObjrptInvoice.Courier__IM_Courier = reader["IM_Courier"].ToString();
                        ObjrptInvoice.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                        ObjrptInvoice.Rno__IM_RNo = reader["IM_Rno"].ToString();
                        ObjrptInvoice.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                        ObjrptInvoice.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                        ObjrptInvoice.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                        ObjrptInvoice.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                        ObjrptInvoice.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                        ObjrptInvoice.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                        ObjrptInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                        ObjrptInvoice.SubTotal__IT_SubTotal = ObjrptInvoice.PendingAmount;
                        
                        // In DATEWISE mode, the From and To values read from the row above are
                        // replaced by the report range. They are written as short date strings in
                        // the current culture.
                        if (Period == "DATEWISE")
                        {
                            ObjrptInvoice.From__IM_From = dt1.ToShortDateString();
                            ObjrptInvoice.To__IM_To = dt2.ToShortDateString();

                        }
                        else
                        {
                            // The Month value must equal this exact text to select the whole-range
                            // label. That label is dt1's year and dt2's year joined by a hyphen.
                            // Any other Month text is stored as given.
                            if (Month == "-------All-------")
                            {
                                ObjrptInvoice.Extra3__IT_Extra3 = dt1.Year.ToString() + "-" + dt2.Year.ToString();
                            }
                            else
                            {
                                ObjrptInvoice.Extra3__IT_Extra3 = Month;
                            }
                        }

                        ObjrptInvoice.OriinalDuplicate__IM_OriginalDup = "Original";
                        ObjrptInvoice.Visible__IM_Visible = withadd;
                        // Every record is marked "New", so Save receives it as a fresh record.
                        ObjrptInvoice.SaveFlag = "New";
                        long NewId = 0;
                        AmiData ObjAd = new AmiData();
                        // The rpt_invoice is handed to Save through an AmiData variable. A Save
                        // call runs for each row read, while the reader is still open.
                        ObjAd = ObjrptInvoice;
                        NewId = Convert.ToInt64(ObjAmiDL.Save(ObjAd));
                        
                    }
                        // On the normal path the reader is closed only here, after every row has
                        // been saved. On the error path the catch block closes it.
                        reader.Close();

                return 0;                
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ OrderDL ~
                // Insert_Data_In_RptInvoiceForLornelioList() : message Source : source".
                if (reader != null && !reader.IsClosed)
                    reader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log entry is written only after the user
                // dismisses it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
    }
}
