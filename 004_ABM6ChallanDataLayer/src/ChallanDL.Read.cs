/*
 * Reads challan data from MySQL and shapes it for printing and display. One method loads a challan
 * header joined with its customer, agent and account detail rows and saves it as one report record
 * through ObjAmiDL.Save. Another reads an account's first contact person. The third lists a
 * challan's open transaction lines, reducing each line's pieces and cut figure by what invoices
 * linked to that challan already carry. All three take the shared cn connection from
 * objCmp.ConnectForReader and build their SQL by concatenation; on any exception they show and log
 * a message and return -1 or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Account;
using System.Reflection;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using ABM6_Challan.Defination;
using ABM6_Reference.Defination;
using ABM6_Voucher.Defination;
using LorraTor;
using ABM6_Quote.Defination;



namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Builds one rpt_invoice from the challan_master row with IM_Id = InvId and saves it. A
        /// row appears only if the agent, customer and customer's account_detail joins all match;
        /// otherwise nothing is saved and 0 is still returned. A non-empty challanNo replaces the
        /// stored invoice number, and SelRec &gt; 0 replaces the bale count. The method returns 0
        /// after the loop whatever Save returned, and -1 after reporting an exception.
        /// </summary>
        public int Insert_SingleData_In_RptInvoice(long InvId, string challanNo, int SelRec, char Visible)
        {
            MySqlDataReader dataReader = null;
            try
            {
                // ch is created once, outside the loop, so if the join yields several rows (for
                // example several account_detail rows for one customer), the same object is
                // refilled and saved once per row.
                rpt_invoice ch = new rpt_invoice();
                // Connection index 0 serves this single reader; ReadTransaction uses index 1 for
                // queries run while an index-0 reader is still open.
                cn = objCmp.ConnectForReader(0);
                var sql = " select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City ,P.AD_TinNo TinNo,P.AD_CGStNo GSTNo,P.AD_PrintingAddress Address  ";
                sql = sql + " from challan_master OM, account_master C, account_master A,account_detail P  ";
                sql = sql + " where    OM.IM_AgentId = A.AM_AccId and P.AD_AccId =   OM.IM_CustId  ";
                sql = sql + " and   OM.IM_CustId = C.AM_AccId      ";
                sql = sql + " and   OM.IM_Id  = " + InvId;

                var command = new MySqlCommand(sql, cn);
                dataReader = command.ExecuteReader();
                while (dataReader.Read())
                {
                    ch.Id__IM_Id = Convert.ToInt64(dataReader["IM_Id"].ToString());
                    // MacId comes from oGlobal rather than from the challan row.
                    ch.MacId__IM_MacId = oGlobal.MacId;
                    ch.RecordId__IM_RecId = Convert.ToInt32(dataReader["IM_RecId"].ToString());
                    ch.UserId__IM_UserId = Convert.ToInt32(dataReader["IM_UserId"].ToString());
                    ch.Type__IM_Type = dataReader["IM_Type"].ToString();
                    ch.InvNo__IM_InvNo = Convert.ToInt32(dataReader["IM_InvNo"].ToString());
                    // A NULL date column reads as DBNull, whose text is empty, so the date field
                    // is left at its default instead of failing in Convert.ToDateTime.
                    if ((dataReader["IM_Date"] != null) && (dataReader["IM_Date"].ToString() != ""))
                    {
                        ch.Date__IM_Date = Convert.ToDateTime(dataReader["IM_Date"].ToString());
                    }
                    // A null challanNo is not equal to "" and would be assigned as is; only the
                    // empty string falls back to IM_InvoiceNo.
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
                    // The printing address is taken from the customer's account_detail row (alias
                    // Address), not from the challan's own columns.
                    ch.PrintingAddress__IM_PrintingAddress = dataReader["Address"].ToString();
                    ch.CashCredit__IM_CashCredit = dataReader["IM_CashCredit"].ToString();
                    // The numeric columns are converted from their text, so a NULL here becomes ""
                    // and Convert.ToInt32 throws FormatException, which ends in the catch block
                    // with -1.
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
                    // The customer's GST number from account_detail is stored in the
                    // CustomerAddress3 field.
                    ch.CustomerAddress3__IM_CustAdd3 = dataReader["GSTNo"].ToString();
                    ch.BillAmt__IM_BillAmt = Convert.ToDouble(dataReader["IM_BillAmt"].ToString());
                    ch.SrNo__IT_SrNo = 1;
                    // For example, SelRec = 3 stores "3" as the bale count; 0 or a negative value
                    // keeps IM_NoOfBale from the row.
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
                    // rpt_invoice converts to AmiData, so ch itself replaces the freshly made
                    // object and is what Save receives.
                    obj = ch;
                    x = Convert.ToInt64(ObjAmiDL.Save(obj));
                }
                dataReader.Close();
                return 0;
            }
            catch (Exception ex)
            {
                // Only the reader is closed on failure; cn stays as objCmp handed it out.
                if (dataReader != null && !dataReader.IsClosed) dataReader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
        /// <summary>
        /// Returns an AccountDetail with only ContactPerson1 filled, from account_detail rows whose
        /// AD_AccId equals Id. With no rows the object comes back empty; with several rows the last
        /// non-empty contact wins. On an exception it returns null without closing the reader.
        /// </summary>
        public AccountDetail Read(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                AccountDetail objAccDetail = new AccountDetail();
                string strqry = "select * from  account_detail " + " where AD_AccId=" + Id;
                var command = new MySqlCommand(strqry, cn);
                var dataReader = command.ExecuteReader();

                while (dataReader.Read())
                {
                    // An empty or NULL contact leaves any value set by an earlier row in place.
                    if ((dataReader["AD_CtPerson1"] != null) && (dataReader["AD_CtPerson1"].ToString() != ""))
                    {
                        objAccDetail.ContactPerson1__AD_CtPerson1 = dataReader["AD_CtPerson1"].ToString();
                    }
                }
                dataReader.Close();
                return objAccDetail;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the lines of challan SelectedId, each named from items, with Pcs and Desc1
        /// reduced by what invoice_transaction rows already hold. Those rows must belong to
        /// invoices whose IM_ChallanId is SelectedId and match the line's item and flag. Example:
        /// IT_Pcs 10 with invoiced pieces summing to 4 gives Pcs 6; IT_Cut 120 with invoiced
        /// IT_Desc1 values 30 and 20 gives Desc1 "70". Returns null on any exception.
        /// </summary>
        public List<ChallanTransaction> ReadTransaction(Int64 SelectedId)
        {
            MySqlDataReader dataReader = null, dataReader11 = null, dataReader1 = null;
            try
            {
                List<ChallanTransaction> objInvTranList = new List<ChallanTransaction>();
                cn = objCmp.ConnectForReader(0);
                string strqry = "";
                strqry = "select OT.*,I.IM_ItemName ItemName from  challan_transaction OT ,items I  ";
                // In MySQL a NULL compared with != gives NULL, so lines whose IT_Cleared or
                // IT_Manualcleared is NULL are left out along with those marked 'T'.
                strqry = strqry + " where OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = " + SelectedId + " and OT.IT_Cleared != 'T' and OT.IT_Manualcleared != 'T'"; ;

                var command = new MySqlCommand(strqry, cn);
                dataReader = command.ExecuteReader();
                // Per line, sPcs holds the challan pieces, oPcs the invoiced pieces and SumSpcs
                // the line's IT_Cut value.
                var sPcs = 0.00;
                var oPcs = 0.00;
                var SumSpcs = 0.00;
                while (dataReader.Read())
                {
                    ChallanTransaction objInvTrans = new ChallanTransaction();
                    objInvTrans.Id__IT_Id = Convert.ToInt64(dataReader["It_Id"].ToString());
                    objInvTrans.ItemId__IT_ItemId = Convert.ToInt32(dataReader["IT_ItemId"].ToString());
                    objInvTrans.ItemName = dataReader["Itemname"].ToString();
                    sPcs = Convert.ToDouble(dataReader["IT_Pcs"].ToString());
                    objInvTrans.Rate__IT_Rate = Convert.ToDouble(dataReader["IT_Rate"].ToString());
                    objInvTrans.SubTotal__IT_SubTotal = Convert.ToDouble(dataReader["IT_SubTotal"].ToString());
                    objInvTrans.Cut__IT_Cut = Convert.ToDouble(dataReader["IT_Cut"].ToString());
                    SumSpcs = Convert.ToDouble(dataReader["IT_Cut"].ToString());
                    objInvTrans.Desc2__IT_Desc2 = dataReader["IT_Desc2"].ToString();
                    objInvTrans.Desc3__IT_Desc3 = dataReader["IT_Desc3"].ToString();

                    // When IT_Flag is empty the flag keeps the new object's default, and that
                    // value is what the two invoice queries below filter on.
                    if (dataReader["IT_Flag"].ToString() != "" && dataReader["IT_Flag"] != null)
                    {
                        objInvTrans.Flag__IT_Flag = int.Parse(dataReader["IT_Flag"].ToString());
                    }
                    // Resetting per line keeps a line with no matching invoices from subtracting
                    // the previous line's total.
                    oPcs = 0.00;
                    // A MySqlConnection allows one open reader at a time, so the nested queries
                    // run on connection index 1 while the outer reader stays open; cn is
                    // overwritten with it.
                    cn = objCmp.ConnectForReader(1);
                    strqry = "select sum(IT_Pcs) InvQty from invoice_transaction " +
                             " where IT_ItemId = " + (objInvTrans.ItemId__IT_ItemId) + " and It_Flag = " + (objInvTrans.Flag__IT_Flag)
                            + "   and " + " IT_Id in (select IM_Id from invoice_master " +
                           " where IM_ChallanId = " + SelectedId + " )";

                    var command1 = new MySqlCommand(strqry, cn);
                    dataReader11 = command1.ExecuteReader();
                    // SUM over no matching rows still returns one row holding NULL, so HasRows is
                    // true and the empty-text check is what keeps oPcs at 0.
                    if (dataReader11.HasRows)
                    {
                        dataReader11.Read();
                        if ((dataReader11["InvQty"] != null) && (dataReader11["InvQty"].ToString() != ""))
                        {
                            oPcs = Convert.ToDouble(dataReader11["InvQty"].ToString());
                        }
                    }
                    dataReader11.Close();

                    cn = objCmp.ConnectForReader(1);
                    strqry = "select *  from invoice_transaction " +
                             " where IT_ItemId = " + (objInvTrans.ItemId__IT_ItemId) + " and It_Flag = " + (objInvTrans.Flag__IT_Flag)
                             + "   and " + " IT_Id in (select IM_Id from invoice_master " +
                             " where IM_ChallanId = " + SelectedId + " )";

                    var command11 = new MySqlCommand(strqry, cn);
                    dataReader1 = command11.ExecuteReader();
                    // Cuts restarts at zero for each line; empty IT_Desc1 values are skipped,
                    // while non-numeric text throws and sends the method to the catch block.
                    var Cuts = 0.00;
                    while (dataReader1.Read())
                    {
                        if ((dataReader1["IT_Desc1"] != null) && (dataReader1["IT_Desc1"].ToString() != ""))
                        {
                            Cuts = Cuts + Convert.ToDouble(dataReader1["IT_Desc1"].ToString());
                        }
                    }
                    dataReader1.Close();
                    objInvTrans.Pcs__IT_Pcs = sPcs - oPcs;
                    // Desc1 is stored as text, for example 120 - 50 becomes "70".
                    objInvTrans.Desc1__IT_Desc1 = (SumSpcs - Cuts).ToString();
                    objInvTranList.Add(objInvTrans);
                }

                dataReader.Close();
                return objInvTranList;
            }
            catch (Exception ex)
            {
                // Inner readers are closed before the outer one, and only those still open, since
                // a failure can occur at any of the three queries.
                if (dataReader11 != null && !dataReader11.IsClosed) dataReader11.Close();
                if (dataReader1 != null && !dataReader1.IsClosed) dataReader1.Close();
                if (dataReader != null && !dataReader.IsClosed) dataReader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


    }
}
