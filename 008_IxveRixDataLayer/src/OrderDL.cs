/*
 * Reads order data from MySQL to produce the next order number for the current year, and to build
 * report rows that compare ordered pieces with invoiced pieces for one order. The two numbering
 * methods return one more than the highest IM_InvNo in their scope. InsertData_IntoRPTInvoice
 * collects rpt_invoice rows in two passes, first the order's own lines and then invoice lines for
 * items the order lacks, and hands the list to SaveRtpInvoiceForOrderInvoice. Every method
 * reassigns the shared cn field before querying, and each catch block shows the error, logs it and
 * returns 0.
 */
namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        private LorraTor.DatabaseField objDatabaseField;
        private LorraTor.Company objCmp;
        private ABM6_Voucher.DataLayer.VoucherDL oVDL;
        /// <summary>
        /// Overwritten by every method before use, so it holds whichever connection was opened
        /// last.
        /// </summary>
        private MySql.Data.MySqlClient.MySqlConnection cn;
        public long OrderId;
        public string Flag;
        private LorraTor.AmiDataDL ObjAmiDL;
        private LorraTor.ABM6_Global oGlobal;
        private ABM6_Item.RateListDL ObjRateListDL;
        private ABM6_Voucher.DataLayer.PYMTAgencyDL ObjPYMTAgencyDL;
        /// <summary>
        /// Rebuilt in each catch block, so it holds the text of the latest caught exception.
        /// </summary>
        private string LogMessage = "";

        /// <summary>
        /// Each helper data layer is built from the same company and global objects passed in here.
        /// </summary>
        public OrderDL(LorraTor.Company ObjC, LorraTor.ABM6_Global OG)
        {
            objCmp = ObjC;
            objDatabaseField = new LorraTor.DatabaseField(ObjC);
            oGlobal = OG;
            oVDL = new ABM6_Voucher.DataLayer.VoucherDL(objCmp, oGlobal);
            ObjPYMTAgencyDL = new ABM6_Voucher.DataLayer.PYMTAgencyDL(objCmp, oGlobal);
            ObjAmiDL = new LorraTor.AmiDataDL(ObjC, OG);
            ObjRateListDL = new ABM6_Item.RateListDL(objCmp, oGlobal);
        }
        /// <summary>
        /// Next number among type 'O' orders of the current year: a highest IM_InvNo of 41 gives
        /// 42. Returns 0 when an exception is caught.
        /// </summary>
        public int GetInvNo()
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                int invNo = 0;
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("select max(IM_InvNo) from order_master where IM_Type='O' and IM_Year = @Year", cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySql.Data.MySqlClient.MySqlDataReader rs = cmd.ExecuteReader();
                // An aggregate with no GROUP BY returns exactly one row, so the result of Read is
                // not checked.
                rs.Read();
                // MAX over no matching rows yields NULL, which starts the year's numbering at 1.
                if ((rs.GetValue(0) is System.DBNull))
                {
                    invNo = 1;
                }
                else
                {
                    // A stored maximum outside the int range makes int.Parse throw, and the method
                    // then returns 0.
                    invNo = int.Parse(rs.GetValue(0).ToString());
                    invNo = invNo + 1;
                }
                rs.Close();
                return invNo;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Same numbering as GetInvNo, but scoped by IM_Prefix instead of IM_Type, so each prefix
        /// counts on its own within a year: prefix "PO" with a maximum of 7 gives 8.
        /// </summary>
        public int GetInvNo_PurchaseOrder(string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                int invNo = 0;
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("select max(IM_InvNo) from order_master where IM_Prefix = @Prefix and IM_Year = @Year", cn);
                cmd.Parameters.AddWithValue("@Prefix", Type);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySql.Data.MySqlClient.MySqlDataReader rs = cmd.ExecuteReader();
                rs.Read();
                if ((rs.GetValue(0) is System.DBNull))
                {
                    invNo = 1;
                }
                else
                {
                    invNo = int.Parse(rs.GetValue(0).ToString());
                    invNo = invNo + 1;
                }
                rs.Close();
                return invNo;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Builds report rows for order SelectedId and saves them through
        /// SaveRtpInvoiceForOrderInvoice, returning its result, or 0 if anything throws. The Flag
        /// parameter hides the public Flag field and is written into Note1 of the first-pass rows.
        /// </summary>
        public int InsertData_IntoRPTInvoice(long SelectedId, string Flag, char AddFalg)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SelectStmt;
                System.Collections.Generic.List<ABM6_Quote.Defination.rpt_invoice> objQry = new System.Collections.Generic.List<ABM6_Quote.Defination.rpt_invoice>();
                SelectStmt = "";
                // Subquery A gives one row per order line, with customer and supplier names from
                // two joins on account_master and the item name from items.
                SelectStmt += " select * from ( select   OM.*,OT.*,AMC.AM_AccName CustName,AMS.AM_AccName SuppName,I.IM_ItemName ItemName";
                SelectStmt += " from order_master OM , order_transaction OT ,account_master AMC, account_master AMS,items I";
                SelectStmt += " where  AMC.AM_AccID =   OM.IM_CustId and AMS.AM_AccID =   OM.IM_SuppId and I.IM_ItemId = OT.IT_ItemId";
                SelectStmt += " and   OM.IM_Id = OT.IT_Id and     OM.IM_Id = " + (SelectedId);
                // A LEFT JOIN keeps order lines that no invoice covers. For those, InvQty comes
                // back NULL.
                SelectStmt += ") A LEFT JOIN ";
                // B sums invoiced pieces per order and item across every invoice whose header
                // points at this order.
                SelectStmt += " (select sum(IT_Pcs) InvQty,IM_ORDERID,IT_ITEMID  ";
                SelectStmt += "from invoice_transaction ,invoice_master  where IM_ID = IT_ID   ";
                // B is grouped by IM_OrderId and IT_Itemid and joined on IM_ORDERID, so A and B
                // match through the invoice header's order id.
                SelectStmt += "and  IM_OrderId IN(" + (SelectedId) + ") GROUP BY IM_OrderId,IT_Itemid) B ";
                SelectStmt += "ON B.IM_ORDERID = A.IM_ID AND B.IT_ITEMID = A.IT_ITEMID ";

                MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(SelectStmt, cn);
                MySql.Data.MySqlClient.MySqlDataReader rs;
                rs = cmd1.ExecuteReader();
                while (rs.Read())
                {
                    ABM6_Quote.Defination.rpt_invoice objRpt = new ABM6_Quote.Defination.rpt_invoice();
                    objRpt.CustomerName__IM_CustName = rs["CustName"].ToString();
                    objRpt.SuppName__IM_SuppName = rs["SuppName"].ToString();
                    objRpt.ItemName__IT_ItemName = rs["ItemName"].ToString();
                    objRpt.CustomerAddress1__IM_CustAdd1 = rs["IM_CustAdd"].ToString();
                    objRpt.CustomerAddress2__IM_CustAdd2 = rs["IM_SuppAdd"].ToString();
                    objRpt.InvoiceNumber__IM_InvoiceNo = rs["IM_InvoiceNo"].ToString();
                    objRpt.Pcs__IT_Pcs = System.Convert.ToDouble(rs["IT_Pcs"].ToString());
                    objRpt.ItemId__IT_ItemId = System.Convert.ToInt32(rs["It_ItemId"].ToString());
                    // First-pass rows take visibility from AddFalg and the machine id from
                    // oGlobal, while second-pass rows use 'Y' and the header's IM_MacId.
                    objRpt.Visible__IM_Visible = AddFalg;
                    objRpt.MacId__IM_MacId = oGlobal.MacId;
                    objRpt.Id__IM_Id = System.Convert.ToInt64(rs["IM_Id"].ToString());
                    if (rs["IM_Date"] != null && rs["IM_Date"].ToString() != "")
                    {
                        objRpt.Date__IM_Date = System.Convert.ToDateTime(rs["IM_Date"].ToString());
                    }
                    objRpt.RecordId__IM_RecId = System.Convert.ToInt32(rs["IM_RecId"].ToString());
                    objRpt.Note1__IM_Note1 = Flag;
                    // InvQty is assigned only when some invoice covers the item, so uninvoiced
                    // lines leave it unassigned.
                    if (rs["InvQty"] != null && rs["InvQty"].ToString() != "")
                    {
                        objRpt.InvQty__IT_InvQty = System.Convert.ToDouble(rs["InvQty"].ToString());
                    }
                    // Cut is the quantity still to invoice and Packing is the quantity invoiced
                    // beyond the order. Pcs 10 and InvQty 6 give Cut 4 and Packing -4, which is
                    // clamped to 0, with type "P".
                    objRpt.Cut__IT_Cut = objRpt.Pcs__IT_Pcs - objRpt.InvQty__IT_InvQty;
                    objRpt.Packing__IT_Packing = objRpt.InvQty__IT_InvQty - objRpt.Pcs__IT_Pcs;
                    // Only an exact match gives type "C". Pcs 10 and InvQty 12 give type "P", with
                    // Cut clamped from -2 to 0 and Packing 2.
                    if (objRpt.Cut__IT_Cut == 0)
                    {
                        objRpt.Type__IM_Type = "C";
                    }
                    else
                    {
                        objRpt.Type__IM_Type = "P";
                        objRpt.Packing__IT_Packing = objRpt.InvQty__IT_InvQty - objRpt.Pcs__IT_Pcs;
                        if (objRpt.Packing__IT_Packing < 0)
                        {
                            objRpt.Packing__IT_Packing = 0;
                        }
                        if (objRpt.Cut__IT_Cut < 0)
                        {
                            objRpt.Cut__IT_Cut = 0;
                        }
                    }
                    objQry.Add(objRpt);
                }
                rs.Close();
                // A fresh connection is taken for the second pass after the first reader is
                // closed.
                cn = objCmp.ConnectForReader(0);
                // Second pass lists every invoice line of invoices for this order. The
                // order_master header is joined under the alias IM, so IM.* fields such as
                // IM_InvoiceNo and IM_Date come from the order, not from the invoice.
                SelectStmt = "select  IM.*, IT.IT_Pcs,IT.IT_ItemId,I.IM_ItemName ItemName, AMC.AM_AccName CustName , AMS.AM_AccName  SuppName from invoice_transaction IT , order_master IM "
                + "  , items I, account_master AMC, account_master AMS"
                + " where  IM.IM_Id = " + (SelectedId) + " and  IM.IM_CustId = AMC.AM_AccId and  IM.IM_SuppId = AMS.AM_AccId and  I.IM_ItemId = IT.IT_ItemId and  IT_Id in (select IM_Id from invoice_master  where IM_OrderId = " + (SelectedId) + ")";

                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(SelectStmt, cn);
                MySql.Data.MySqlClient.MySqlDataReader rs1;
                rs1 = cmd.ExecuteReader();
                long ItemId = 0;
                while (rs1.Read())
                {
                    ItemId = System.Convert.ToInt64(rs1["IT_ItemId"].ToString());
                    // cn is replaced for each row while rs1 stays open on the connection opened
                    // before the loop.
                    cn = objCmp.ConnectForReader(1);
                    // Counts this item's lines on the order, so that items already handled in the
                    // first pass are skipped here.
                    SelectStmt = "select count(*) Ctr from order_transaction where IT_ItemId = " + (ItemId) + " and IT_Id = " + SelectedId + "";
                    MySql.Data.MySqlClient.MySqlCommand cmdCount = new MySql.Data.MySqlClient.MySqlCommand(SelectStmt, cn);
                    int Ctr = int.Parse(cmdCount.ExecuteScalar().ToString());
                    // Only invoiced items that do not appear on the order are added. Several
                    // invoice lines for such an item give several separate rows, because nothing
                    // merges them here.
                    if (Ctr == 0)
                    {
                        ABM6_Quote.Defination.rpt_invoice objRpt = new ABM6_Quote.Defination.rpt_invoice();
                        objRpt.CustomerName__IM_CustName = rs1["CustName"].ToString();
                        objRpt.SuppName__IM_SuppName = rs1["SuppName"].ToString();
                        objRpt.ItemName__IT_ItemName = rs1["ItemName"].ToString();
                        objRpt.CustomerAddress1__IM_CustAdd1 = rs1["IM_CustAdd"].ToString();
                        objRpt.CustomerAddress2__IM_CustAdd2 = rs1["IM_SuppAdd"].ToString();
                        objRpt.InvoiceNumber__IM_InvoiceNo = rs1["IM_InvoiceNo"].ToString();
                        // All invoiced pieces count as excess here, since nothing of this item was
                        // ordered, so InvQty and Packing both equal IT_Pcs.
                        objRpt.InvQty__IT_InvQty = System.Convert.ToDouble(rs1["IT_Pcs"].ToString());
                        objRpt.Packing__IT_Packing = System.Convert.ToDouble(rs1["IT_Pcs"].ToString());
                        objRpt.Cut__IT_Cut = 0;
                        objRpt.Visible__IM_Visible = 'Y';
                        objRpt.MacId__IM_MacId = System.Convert.ToInt32(rs1["IM_MacId"].ToString());
                        objRpt.Id__IM_Id = System.Convert.ToInt64(rs1["IM_Id"].ToString());
                        if (rs1["IM_Date"] != null && rs1["IM_Date"].ToString() != "")
                        {
                            objRpt.Date__IM_Date = System.Convert.ToDateTime(rs1["IM_Date"].ToString());
                        }
                        objRpt.RecordId__IM_RecId = System.Convert.ToInt32(rs1["IM_RecId"].ToString());
                        objRpt.ItemId__IT_ItemId = System.Convert.ToInt32(rs1["IT_ItemId"].ToString());
                        // Cut is fixed at 0 just above, so these rows receive type "C".
                        if (objRpt.Cut__IT_Cut == 0)
                        {
                            objRpt.Type__IM_Type = "C";
                        }
                        else
                        {
                            objRpt.Type__IM_Type = "P";
                        }
                        objQry.Add(objRpt);
                    }
                }
                rs1.Close();
                int Flag1 = 0;
                // The combined rows from both passes, with the caller's Flag, go to the save
                // routine, whose return value becomes this method's result.
                Flag1 = SaveRtpInvoiceForOrderInvoice(objQry, Flag);
                return Flag1;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
