/*
 * Runs two steps of purchase challan printing against the invoice print table rpt_invoice, with
 * rows keyed by this machine's MacId. Delete_rpt_invoice empties this machine's rows, and
 * Insert_SingleData_In_RptInvoice copies one challan header into new rows through ObjAmiDL.Save.
 * Both methods assign the shared cn field from objCmp.ConnectForReader(0). On any exception, both
 * show the message, write it to oGlobal.objLog and return a failure code instead of throwing. The
 * insert stamps oGlobal.MacId on each row, so a later delete on the same machine removes it while
 * other machines' rows stay.
 */
using System;
using MySql.Data.MySqlClient;
using System.Reflection;
using LorraTor;
using MessageBox = System.Windows.Forms.MessageBox;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Clears this machine's rows of the invoice print table (rpt_invoice) before a purchase
        /// challan is printed. Id is not used: the rows are kept apart per machine. Returns 1, or 0
        /// on error.
        /// </summary>
        public int Delete_rpt_invoice(long Id)
        {
            try
            {
                // cn is the class-wide connection field and is reassigned on every call, so the
                // delete runs on whatever connection ConnectForReader returns now.
                cn = objCmp.ConnectForReader(0);
                // The machine id is bound as a parameter. Matching zero rows is not an error and
                // still returns 1.
                MySqlCommand cmd2 = new MySqlCommand("delete from rpt_invoice where IM_MacId = @MacId", cn);
                cmd2.Parameters.AddWithValue("@MacId", oGlobal.MacId);
                cmd2.ExecuteNonQuery();
                return 1;
            }
            catch (Exception e)
            {
                // The log text has the same shape as in the other PChallanDL methods: class name,
                // method name, message and source. A return of 0 means this machine's old rows may
                // still be in the table.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Copies one purchase challan header, with party and agent names and the party's address,
        /// into the invoice print table for this machine, as ChallanDL does for sales challans:
        /// challanNo (when not empty) replaces the stored number, SelRec (when positive) the bale
        /// count. Returns 0, or -1 on error after showing and logging it.
        /// </summary>
        public int Insert_SingleData_In_RptInvoice(long InvId, string challanNo, int SelRec, char Visible)
        {
            try
            {
                // One object is created before the loop and reused. With several joined rows, each
                // pass overwrites it and saves again, and a field skipped on a later row, such as
                // a NULL date, keeps the earlier row's value.
                ABM6_Quote.Defination.rpt_invoice ch = new ABM6_Quote.Defination.rpt_invoice();
                cn = objCmp.ConnectForReader(0);
                // All joins are inner joins. If the agent or customer id has no account_master
                // row, or the customer has no account_detail row, no row comes back, nothing is
                // saved and the method still returns 0. If the customer has several account_detail
                // rows, several print rows are saved.
                var sql = " select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City ,P.AD_TinNo TinNo,P.AD_CGStNo GSTNo,P.AD_PrintingAddress Address  ";
                sql = sql + " from purchasechallan_master OM, account_master C, account_master A,account_detail P  ";
                sql = sql + " where    OM.IM_AgentId = A.AM_AccId and P.AD_AccId =   OM.IM_CustId  ";
                sql = sql + " and   OM.IM_CustId = C.AM_AccId      ";
                sql = sql + " and   OM.IM_Id  = @InvId";

                var command = new MySqlCommand(sql, cn);
                command.Parameters.AddWithValue("@InvId", InvId);
                var dataReader = command.ExecuteReader();
                while (dataReader.Read())
                {
                    ch.Id__IM_Id = Convert.ToInt64(dataReader["IM_Id"].ToString());
                    // The row takes this machine's id rather than the stored IM_MacId, so
                    // Delete_rpt_invoice's filter finds it.
                    ch.MacId__IM_MacId = oGlobal.MacId;
                    ch.RecordId__IM_RecId = Convert.ToInt32(dataReader["IM_RecId"].ToString());
                    ch.UserId__IM_UserId = Convert.ToInt32(dataReader["IM_UserId"].ToString());
                    ch.Type__IM_Type = dataReader["IM_Type"].ToString();
                    ch.InvNo__IM_InvNo = Convert.ToInt32(dataReader["IM_InvNo"].ToString());
                    // A NULL date reads as empty text, so this test leaves the date at its default
                    // instead of failing the conversion.
                    if ((dataReader["IM_Date"] != null) && (dataReader["IM_Date"].ToString() != ""))
                    {
                        ch.Date__IM_Date = Convert.ToDateTime(dataReader["IM_Date"].ToString());
                    }
                    // Example: challanNo "" keeps the stored IM_InvoiceNo, and "A7" replaces it
                    // with "A7". A null challanNo also passes this test, so null is stored.
                    if (challanNo != "")
                    {
                        ch.InvoiceNumber__IM_InvoiceNo = challanNo;
                    }
                    else
                    {
                        ch.InvoiceNumber__IM_InvoiceNo = dataReader["IM_InvoiceNo"].ToString();
                    }
                    if ((dataReader["IM_EntryDate"] != null) && (dataReader["IM_EntryDate"].ToString() != ""))
                    {
                        ch.EntryDate__IM_EntryDate = Convert.ToDateTime(dataReader["IM_EntryDate"].ToString());
                    }
                    ch.OrderNo__IM_OrderNo = dataReader["IM_OrderNo"].ToString();
                    if ((dataReader["IM_OrderDate"] != null) && (dataReader["IM_OrderDate"].ToString() != ""))
                    {
                        ch.OrderDate__IM_OrderDate = Convert.ToDateTime(dataReader["IM_OrderDate"].ToString());
                    }
                    ch.ChallanNo__IM_ChallanNo = dataReader["IM_ChallanNo"].ToString();
                    if ((dataReader["IM_ChallanDate"] != null) && (dataReader["IM_ChallanDate"].ToString() != ""))
                    {
                        ch.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dataReader["IM_ChallanDate"].ToString());
                    }
                    ch.LRNo__IM_LRNo = dataReader["IM_LRNo"].ToString();
                    if ((dataReader["IM_LRDate"] != null) && (dataReader["IM_LRDate"].ToString() != ""))
                    {
                        ch.LRDate__IM_LRDate = Convert.ToDateTime(dataReader["IM_LRDate"].ToString());
                    }

                    ch.CustRefNo__IM_CustRefNo = dataReader["IM_CustRefNo"].ToString();
                    ch.OtherRef__IM_OtherRef = dataReader["IM_OtherRef"].ToString();
                    ch.BaleNo__IM_BaleNo = dataReader["IM_BaleNo"].ToString();
                    // The address, city, TIN and GST number all come from the customer's
                    // account_detail row, not from the challan master.
                    ch.PrintingAddress__IM_PrintingAddress = dataReader["Address"].ToString();
                    ch.CashCredit__IM_CashCredit = dataReader["IM_CashCredit"].ToString();
                    // Numeric ids are converted without a NULL check. A NULL or blank value throws
                    // FormatException, and the call returns -1 after the message.
                    ch.PartyId__IM_CPartyId = Convert.ToInt32(dataReader["IM_CPartyId"].ToString());
                    ch.CustomerId__IM_CustId = Convert.ToInt32(dataReader["IM_CustId"].ToString());
                    ch.CustomerName__IM_CustName = dataReader["CustName"].ToString();
                    ch.City__IM_City = dataReader["City"].ToString();
                    ch.TinNo__IM_TinNo = dataReader["TinNo"].ToString();
                    ch.SuppPartyId__IM_SPartyId = Convert.ToInt32(dataReader["IM_SPartyId"].ToString());
                    ch.SuppId__IM_SuppId = Convert.ToInt32(dataReader["IM_SuppId"].ToString());
                    ch.SalesAccId__IM_SalesAccId = Convert.ToInt32(dataReader["IM_SalesAccId"].ToString());
                    ch.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dataReader["IM_SalesDrAccId"].ToString());
                    ch.AgentId__IM_AgentId = Convert.ToInt32(dataReader["IM_AgentId"].ToString());
                    ch.AgentName__IM_AgentName = dataReader["AgentName"].ToString();
                    ch.SubAgentId__IM_SubAgentId = Convert.ToInt32(dataReader["IM_SubAgentId"].ToString());
                    ch.HasteId__IM_HasteId = Convert.ToInt32(dataReader["IM_HasteId"].ToString());
                    ch.TransportName__IM_Transport = dataReader["IM_Transport"].ToString();
                    ch.From__IM_From = dataReader["IM_From"].ToString();
                    ch.To__IM_To = dataReader["IM_To"].ToString();
                    ch.DeliveryAt__IM_DeliveryAt = dataReader["IM_DeliveryAt"].ToString();
                    ch.Freight__IM_Freight = dataReader["IM_Freight"].ToString();
                    ch.Weight__IM_Weight = dataReader["IM_Weight"].ToString();
                    ch.Courier__IM_Courier = dataReader["IM_Courier"].ToString();
                    ch.Insurance__IM_Insurance = dataReader["IM_Insurance"].ToString();
                    ch.Rno__IM_RNo = dataReader["IM_Rno"].ToString();
                    ch.Remarks1__IM_Remarks1 = dataReader["IM_Remarks1"].ToString();
                    ch.Remarks2__IM_Remarks2 = dataReader["IM_Remarks2"].ToString();
                    ch.Remarks3__IM_Remarks3 = dataReader["IM_Remarks3"].ToString();
                    ch.Note1__IM_Note1 = dataReader["IM_Note1"].ToString();
                    ch.Note2__IM_Note2 = dataReader["IM_Note2"].ToString();
                    ch.Note3__IM_Note3 = dataReader["IM_Note3"].ToString();
                    // The customer's GST number is written into the CustomerAddress3__IM_CustAdd3
                    // field.
                    ch.CustomerAddress3__IM_CustAdd3 = dataReader["GSTNo"].ToString();
                    ch.BillAmt__IM_BillAmt = Convert.ToDouble(dataReader["IM_BillAmt"].ToString());
                    // Every saved row gets serial number 1 and is marked "Original".
                    ch.SrNo__IT_SrNo = 1;
                    // Example: SelRec 3 stores "3" as the bale count. A SelRec of 0 or below falls
                    // back to the stored IM_NoOfBale text.
                    if (SelRec > 0)
                    {
                        ch.NoOfBale__IM_NoOfBale = SelRec.ToString();
                    }
                    else
                    {
                        ch.NoOfBale__IM_NoOfBale = dataReader["IM_NoOfBale"].ToString();
                    }
                    ch.OriinalDuplicate__IM_OriginalDup = "Original";
                    ch.Visible__IM_Visible = Visible;
                    ch.SaveFlag = "New";

                    var x = 0L;
                    AmiData obj = new AmiData();
                    obj = ch;
                    // The Save result is only passed through Convert.ToInt64. A result that cannot
                    // be converted throws and ends the call with -1.
                    x = Convert.ToInt64(ObjAmiDL.Save(obj));
                }
                dataReader.Close();
                // 0 is returned whether one, several or no rows were saved.
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // -1 separates a failure from the 0 returned on success. Any rows saved before the
                // exception stay in the table.
                return -1;
            }
        }
    }
}
