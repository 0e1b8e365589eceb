/*
 * Copies a chosen set of challans into report rows for a listing report, one row per challan, and
 * saves each row through ObjAmiDL. Each row carries the customer, agent and city names, the linked
 * order's number, and a piece count summed by GetTotalQty. The insert method reads challans on
 * connection index 0. For every row it calls GetTotalQty, which asks objCmp for index 1 while the
 * challan reader is still open. Both methods reassign the shared field cn. A third method flips
 * the received-challan flag on one challan. Each method shows and logs its own errors instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;
using ABM6_Account.Defination;
using ABM6_Reference.Defination;
using ABM6_Item.Defination;
using ABM6_Account;
using ABM6_Voucher.Defination;
using ABM6_Voucher;
using ABM6_Account.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {




        public int InsertData_InTo_RptInvoiceFORLornelioList(String strInvList, DateTime dt1, DateTime dt2, String Month, String PeroId, char WithAddress)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Splitting an empty string still gives one element, an empty string, so the IN
                // list always gets at least one parameter.
                String[] InvIds = strInvList.Split(',');
                List<String> InvParams = new List<String>();
                for (int i = 0; i < InvIds.Length; i++)
                {
                    InvParams.Add("@Inv" + i);
                }

                // The inner joins drop any challan whose customer, agent or customer
                // account_detail row is missing. A customer with several account_detail rows
                // yields one result row, and so one saved report row, per detail row. The LEFT
                // JOIN to order_master keeps challans with no matching order, leaving PREFIX,
                // SUFFIX and INVNO null.
                String StrSql = " SELECT * FROM  ";
                StrSql = StrSql + "( select   OM.*, A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City  " +
                " from challan_master OM , account_master C,  account_master A,account_detail P   where  " +
                " OM.IM_AgentId = A.Am_AccId and P.AD_AccId =   OM.IM_CustId    " +
                " and   OM.IM_CustId = C.AM_AccId       and   " +
                " OM.IM_Id in (" + String.Join(",", InvParams) + ") ) A LEFT JOIN  " +
                " (SELECT IM_Prefix PREFIX,IM_suffix SUFFIX,IM_InvoiceNo INVNO, IM_ID  " +
                " FROM order_master )B ON  " +
                " A.IM_OrderId = B.IM_Id ";

                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                for (int i = 0; i < InvIds.Length; i++)
                {
                    cmd.Parameters.AddWithValue(InvParams[i], InvIds[i].Trim().Trim('\''));
                }
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    rpt_invoice objData = new rpt_invoice();

                    objData.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // The machine id comes from the global settings rather than the query, so
                    // every saved row is tagged with the running machine.
                    objData.MacId__IM_MacId = oGlobal.MacId;
                    objData.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objData.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objData.Type__IM_Type = dr["IM_Type"].ToString();

                    objData.Prefix = dr["IM_Prefix"].ToString();
                    String SUffix = dr["IM_Suffix"].ToString();

                    objData.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objData.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    // The invoice number joins prefix, number and suffix. Prefix "CH", number 45
                    // and suffix "A" give "CH - 45- A". With an empty suffix the result is "CH -
                    // 45".
                    if (SUffix != "")
                    {
                        objData.InvoiceNumber__IM_InvoiceNo = objData.Prefix + " - " + dr["IM_InvoiceNo"].ToString() + "- " + SUffix;
                    }
                    else
                    {
                        objData.InvoiceNumber__IM_InvoiceNo = objData.Prefix + " - " + dr["IM_InvoiceNo"].ToString();
                    }

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objData.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objData.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        objData.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    // These values come from the joined order, not the challan. Prefix "SO",
                    // number 12 and suffix "/X" give "SO-12/X", with no separator before the
                    // suffix. If the order number is empty or null, the challan number is left
                    // unset.
                    String PREfix = "";
                    String SSufix = "";
                    if (dr["PREFIX"] != null && dr["PREFIX"].ToString() != "")
                    {
                        PREfix = dr["PREFIX"].ToString();
                    }
                    if (dr["SUFFIX"] != null && dr["SUFFIX"].ToString() != "")
                    {
                        SSufix = dr["SUFFIX"].ToString();
                    }
                    if (dr["INVNO"] != null && dr["INVNO"].ToString() != "")
                    {
                        objData.ChallanNo__IM_ChallanNo = PREfix + "-" + dr["INVNO"].ToString() + SSufix;
                    }
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objData.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objData.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objData.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objData.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objData.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objData.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objData.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objData.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objData.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    objData.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objData.City__IM_City = dr["City"].ToString();

                    objData.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objData.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objData.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objData.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objData.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objData.AgentName__IM_AgentName = dr["AgentName"].ToString();

                    objData.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objData.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                    objData.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objData.From__IM_From = dr["IM_From"].ToString();
                    objData.To__IM_To = dr["IM_To"].ToString();
                    objData.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objData.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objData.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objData.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objData.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();

                    objData.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objData.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objData.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objData.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objData.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objData.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objData.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // This issues one extra query per challan row, on the second connection index,
                    // while this reader is still open.
                    objData.Pcs__IT_Pcs = GetTotalQty(objData.Id__IM_Id);

                    objData.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    // The subtotal is taken from the new object's own PendingAmount, not from any
                    // column of the query.
                    objData.SubTotal__IT_SubTotal = objData.PendingAmount;

                    // Only the exact text "MONTHWISE" selects the month branch. Within it, the
                    // "-------All-------" choice labels the row with the years of dt1 and dt2
                    // joined by " - ". Any other Month text is stored as is.
                    if (PeroId == "MONTHWISE")
                    {
                        if (Month == "-------All-------")
                        {
                            objData.Extra3__IT_Extra3 = dt1.Year.ToString() + " - " + dt2.Year.ToString();
                        }
                        else
                        {
                            objData.Extra3__IT_Extra3 = Month;
                        }
                    }
                    else
                    {
                        // For every other period the From and To fields are overwritten with the
                        // short dates of dt1 and dt2. This replaces the challan's own IM_From and
                        // IM_To values read above.
                        objData.From__IM_From = dt1.ToShortDateString();
                        objData.To__IM_To = dt2.ToShortDateString();
                    }

                    objData.OriinalDuplicate__IM_OriginalDup = "Original";
                    objData.Visible__IM_Visible = WithAddress;
                    // The "New" flag together with the AmiData assignment lets ObjAmiDL.Save store
                    // each report row as a fresh record.
                    objData.SaveFlag = "New";

                    long InvLongNo = 0;
                    AmiData Objdata = new AmiData();
                    Objdata = objData;
                    InvLongNo = Convert.ToInt64(ObjAmiDL.Save(Objdata));
                }
                dr.Close();


                return 0;
            }
            catch (Exception ex)
            {
                // Builds "Err ~ class ~ method()  :   message Source : source". The same message
                // is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Returns the summed IT_PCs of the challan_transaction lines for one challan id. The id is
        /// a number concatenated straight into the SQL. The result is 0 when no lines exist and
        /// also when an exception is caught, so a caller cannot tell these cases apart.
        /// </summary>
        public double GetTotalQty(Int64 Id)
        {
            try
            {

                // Uses connection index 1, unlike the other methods here, so the outer reader on
                // index 0 can stay open.
                cn = objCmp.ConnectForReader(1);

                string StrSql = "select  sum(IT_PCs) TotalQty from challan_transaction  where IT_Id = " + Id;

                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double Qty = 0;
                // SUM without GROUP BY returns one row even when nothing matches; its value is
                // then NULL, which the DBNull check turns into 0.
                if (dr.HasRows)
                {
                    dr.Read();

                    if (dr["TotalQty"] != DBNull.Value && dr["TotalQty"].ToString() != "")
                    {
                        Qty = Convert.ToDouble(dr["TotalQty"].ToString());
                    }
                }
                dr.Close();
                return Qty;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Flag is the current value and gets inverted before writing. "Y" writes "N", while any
        /// other value, including "N", an empty string or null, writes "Y". Errors are shown and
        /// logged, with nothing returned to the caller.
        /// </summary>
        public void Update_challan_RcvdFlag(Int64 Id, String Flag)
        {
            try
            {


                cn = objCmp.ConnectForReader(0);

                if (Flag == "Y")
                {
                    Flag = "N";
                }
                else
                {
                    Flag = "Y";
                }

                MySqlCommand cmd;

                // To Update Data

                cmd = new MySqlCommand("update challan_master set IM_RcvdChallan = '" + Flag +
                                   "' where IM_Id=" + Id + "", cn);
                // The affected-row count is ignored, so an Id matching no challan changes nothing
                // and reports no error.
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}
