/*
 * Reads order data from MySQL into lists of model objects: item groups, order headers and order
 * lines. Each method opens a reader through objCmp.ConnectForReader(0), stores the connection in
 * the shared cn field, builds its SQL text and maps each row column by column into a new object,
 * converting numbers through their string form. Names that the tables hold only as ids are filled
 * in row by row by GetAgentName and GetItemName while the reader is still open. All three methods
 * share one failure path: the exception is shown in a message box, written to oGlobal.objLog and
 * turned into a null return, so callers must tell null (failure) apart from an empty list (no
 * rows).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Item;
using System.Windows.Forms.VisualStyles;
using IxveRix.Defination;
using ABM6_Reference;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns the id and name of every items row flagged 'G'; an empty list means no such rows
        /// exist, while null means the read failed.
        /// </summary>
        public List<ItemGroup> ComboItemGroup()
        {
            try
            {
                // The new connection is stored in the shared cn field, replacing whatever
                // connection another method of this class last left there.
                cn = objCmp.ConnectForReader(0);
                List<ItemGroup> lstgroup = new List<ItemGroup>();
                string str = "select * from items where IM_Flag='G'";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ItemGroup gItemGroup = new ItemGroup();
                    // IM_ItemId goes through ToString before conversion, so a NULL column becomes
                    // an empty string and Convert.ToInt32 throws FormatException; the whole call
                    // then ends in the catch block with null rather than skipping that row.
                    gItemGroup.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"].ToString());
                    gItemGroup.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    lstgroup.Add(gItemGroup);
                }
                dr.Close();
                return lstgroup;
            }
            catch (Exception ex)
            {
                // The message joins the runtime class name, the method name, the exception message
                // and its source, giving text shaped like "Err ~ OrderDL ~  ComboItemGroup()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log write on the next line waits until the user
                // dismisses the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #region read
        /// <summary>
        /// Loads order headers, choosing one of three queries from FieldName and TextFilter, then
        /// maps each row into an Order with customer and agent names looked up by id.
        /// </summary>
        public List<Order> ReadAllOrder(string FieldName, string TextFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Order> lstOrder = new List<Order>();
                string str = "";
                bool useFilter = false;

                // Trimming before the comparisons below makes a filter of only spaces count as
                // empty; a null filter stays null.
                if (TextFilter != null)
                {
                    TextFilter = TextFilter.Trim();
                }
                // Case one covers FieldName "All" with any text other than "", which searches
                // through the stored procedure. A null TextFilter also lands here, because null !=
                // "" is true, and the search pattern then becomes "%%".
                if (FieldName == "All" && TextFilter != "")
                {
                    // @Filter is bound further down, so the search text reaches the procedure as a
                    // parameter value, while 'dbo' and 'items' are fixed arguments.
                    str = "CALL sp_FindStringInTableUnit(" + "@Filter,'dbo','items')";
                    useFilter = true;
                }
                else if (!((FieldName == "All" && TextFilter == "") || (FieldName == null && TextFilter == null)))
                {
                    // Case two covers a named column. For example, FieldName "IM_OrderNo" with
                    // TextFilter " 42 " becomes `IM_OrderNo` like '%42%'. Backticks inside the
                    // name are doubled so the name stays within one quoted identifier, and a null
                    // FieldName gives an empty identifier.
                    string column = FieldName == null ? "" : FieldName.Replace("`", "``");
                    // This path and the unfiltered one both restrict rows to type 'O' with ids
                    // starting with 100 and order them by IM_CustId; the procedure call in case
                    // one applies neither restriction.
                    str = "select * from order_master where `" + column + "` like @Filter and IM_Type='O' and IM_Id like ('100%') order by IM_CustId";
                    useFilter = true;
                }
                else
                {
                    // Case three covers "All" with empty or all-space text, or both arguments
                    // null, and lists every matching order with no text filter.
                    str = "select * from order_master where IM_Type='O' and IM_Id like ('100%') order by IM_CustId";
                }
                MySqlCommand cmd = new MySqlCommand(str, cn);
                if (useFilter)
                {
                    // The text is wrapped in % on both sides for a contains match; a null
                    // TextFilter yields "%%", which matches every non-NULL value.
                    cmd.Parameters.AddWithValue("@Filter", "%" + TextFilter + "%");
                }
                MySqlDataReader dr = cmd.ExecuteReader();
                // Every column named below must exist in whichever result set was chosen, the
                // procedure's included; a missing column throws inside the loop and the whole call
                // returns null.
                while (dr.Read())
                {
                    Order ord = new Order();
                    // Numeric columns are parsed from their string form, so a NULL in any of them
                    // becomes an empty string that throws FormatException and aborts the whole
                    // list, not just this row.
                    ord.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ord.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ord.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ord.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());

                    ord.Type__IM_Type = dr["IM_Type"].ToString();
                    ord.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ord.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ord.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    ord.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    ord.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ord.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    // The two date columns are the only guarded ones: a NULL or empty value is
                    // skipped, and the property keeps its default instead of throwing.
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ord.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    ord.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        ord.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ord.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ord.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ord.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    ord.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ord.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    int CustomerId = ord.CustomerId__IM_CustId;
                    // The customer name is resolved through GetAgentName, the same lookup used for
                    // the agent below; calling ToString on a null result would throw
                    // NullReferenceException and end the read in the catch block.
                    string CustName = GetAgentName(CustomerId);
                    ord.CustName = CustName.ToString();
                    ord.CustName = GetAgentName(ord.CustomerId__IM_CustId);
                    ord.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ord.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ord.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ord.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    int AgentId = ord.AgentId__IM_AgentId;
                    // The agent name follows the same pattern, so each row makes at least one
                    // customer lookup and one agent lookup while the reader is still open.
                    string AgentName = GetAgentName(AgentId);
                    ord.AgentName = AgentName.ToString();
                    ord.AgentName = GetAgentName(ord.AgentId__IM_AgentId);
                    ord.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ord.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ord.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ord.From__IM_From = dr["IM_From"].ToString();
                    ord.To__IM_To = dr["IM_To"].ToString();
                    ord.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ord.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ord.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ord.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ord.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ord.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ord.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ord.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ord.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ord.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ord.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Charges and taxes come in blocks of five. Each entry has a description, a
                    // percentage kept as text and an amount parsed to double, and TotalAmt01 to
                    // TotalAmt06 are read between the blocks. All of these totals are taken as
                    // stored; none is recomputed here.
                    ord.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    ord.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    ord.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    ord.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ord.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    ord.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    ord.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ord.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    ord.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    ord.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ord.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    ord.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    ord.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ord.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    ord.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    ord.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    ord.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    ord.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    ord.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    ord.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ord.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    ord.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    ord.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    ord.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    ord.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    ord.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ord.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    ord.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    ord.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ord.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    ord.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    ord.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ord.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    ord.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    ord.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    ord.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ord.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    ord.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    ord.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ord.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    ord.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    ord.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ord.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    ord.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    ord.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ord.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    ord.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    ord.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ord.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    ord.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    ord.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    ord.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ord.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    ord.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    ord.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ord.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    ord.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    ord.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ord.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    ord.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    ord.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ord.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    ord.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    ord.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ord.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    ord.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    ord.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    ord.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ord.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    ord.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    ord.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ord.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    ord.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    ord.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ord.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    ord.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    ord.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ord.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    ord.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    ord.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ord.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount are likewise read as stored values and follow
                    // the same rule that a NULL throws.
                    ord.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ord.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    ord.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId is parsed as Int64 like IM_Id, while the other ids in this row are
                    // parsed as Int32.
                    ord.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ord.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ord.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // The challan ids stay a raw string exactly as stored; nothing here splits
                    // them or parses them further.
                    ord.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    ord.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ord.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    lstOrder.Add(ord);
                }
                dr.Close();

                return lstOrder;
            }
            catch (Exception ex)
            {
                // This is the same failure path as in ComboItemGroup: a modal message first, then
                // the log entry, then null.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns every order_transaction line whose IT_Id equals Id, with each line's item name
        /// looked up by its item id.
        /// </summary>
        public List<OrderTransaction> ReadOrderItem(Int64 Id, int ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str;
                List<OrderTransaction> lstOrderItem = new List<OrderTransaction>();
                // Id is concatenated straight into the SQL text; as an Int64 it can only render as
                // an optional minus sign followed by digits, so an Id of 1001 gives "where
                // IT_Id=1001 ".
                str = "select * from order_transaction where IT_Id=" + Id + " ";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // The query has no ORDER BY, so the list keeps whatever row order the server
                // returns; IT_SrNo is read into each line but is not used for sorting.
                while (dr.Read())
                {
                    OrderTransaction ordi = new OrderTransaction();
                    ordi.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    ordi.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    ordi.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    int ItId = ordi.ItemId__IT_ItemId;
                    // The item name is looked up once per line while the reader is still open, and
                    // calling ToString on a null name throws NullReferenceException and ends the
                    // read in the catch block.
                    string ItemName = GetItemName(ItId);
                    ordi.ItemName = ItemName.ToString();
                    // Quantities, rate and subtotal are parsed through their string form, so a
                    // NULL in any of them throws FormatException and discards every line read so
                    // far.
                    ordi.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ordi.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    ordi.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ordi.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    ordi.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    ordi.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    ordi.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    ordi.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    ordi.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ordi.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ordi.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ordi.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ordi.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ordi.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ordi.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ordi.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // IT_RefId is parsed as a double, unlike the integer ids earlier in the row.
                    ordi.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    ordi.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    ordi.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ordi.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    lstOrderItem.Add(ordi);
                }
                dr.Close();
                return lstOrderItem;
            }
            catch (Exception ex)
            {
                // This is the same failure path again: the user sees the message, the log is
                // written after the box is dismissed, and the caller receives null.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion
    }
}
