/*
 * Reads and saves purchase orders and their lines in a MySQL database, and works out how much of
 * each order line has already been received on purchase challans or purchase invoices. The read
 * methods build SQL text with parameters, open a reader on the shared cn field from
 * objCmp.ConnectForReader, and copy each row into Order or OrderTransaction objects, treating NULL
 * left-join columns as zero or leaving the defaults. Saving a new order first takes the next
 * record number, then builds the order id from it, and only then stores the header and lines
 * through ObjAmiDL.Save. Every method catches any exception, shows it in a message box, writes it
 * to the exception log and returns null or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using Weldano;
using System.Windows.Forms;




namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {

        #region PUBLIC FINCTION.........



        /// <summary>
        /// Builds one Order per challan line group (item, serial number, order) for the given
        /// order, appending to the caller's LstOrder and returning that same list. Pcs comes from
        /// the matched order line, InvQty from delivered challan pieces, and StockQty carries a
        /// running total of InvQty down the rows.
        /// </summary>
        public  List<IxveRix.Defination.Order> ReadChallanForitemwiseorderReport(ref List<IxveRix.Defination.Order> LstOrder, int OrderId, long ItemId)
        {
            try
            {
                // Running total of delivered pieces across all rows read in this call; it starts
                // at zero each call and is not reset per item.
                double Sum = 0;
              



                cn = objCmp.ConnectForReader(1);

                string strsqlQuery = "";


                // The inner query B sums challan pieces with it_flag 0 per item, srno and order,
                // so one row comes back per order line that has deliveries; order lines with no
                // challan rows never appear.
                strsqlQuery += "    select * from ";
                strsqlQuery += "          (select CM.IM_CUSTID CCustId,CM.IM_OrderNo OrderNo,sum(CT.IT_Pcs) ChallnPcs,CT.IT_OrderId,CT.IT_ItemId ";
                strsqlQuery += "         CItemId,CT.IT_SRNo,CT.it_flag ,I.IM_ITEMNAME ItemName,  AM.AM_ACCNAME CCustomerName   ";
                strsqlQuery += "        from  challan_master CM , challan_transaction CT,items I,account_master AM WHERE  ";
                strsqlQuery += "       CM.IM_CUSTID = AM.AM_ACCID  AND CM.IM_ID = CT.IT_ID AND CT.IT_ItemId = I.Im_Itemid ";

                strsqlQuery += "       and CT.it_orderid = @OrderId ";
                // An ItemId of 0 or less means all items of the order. The same test guards the
                // parameter below, so @ItemId is only added when the SQL uses it.
                if (ItemId > 0)
                {
                    strsqlQuery += "   AND CT.IT_Itemid = @ItemId ";
                }
                strsqlQuery += "    and CT.it_flag =0 group by CT.IT_ItemId,CT.it_srno,CT.IT_OrderId) B  left join                ";
                strsqlQuery += "        (SELECT   OM.* ,ot.*,  AM.AM_ACCNAME CustomerName ,I.IM_ITEMNAME OItemName FROM   ";
                strsqlQuery += "       order_master OM ,order_transaction OT ,account_master AM ,items I WHERE   ";
                // The order line is matched on srno = the delivery note's srno. Lines with no
                // matching order line come back with NULL order columns, and their IM_Id and
                // IT_Pcs are then skipped by the empty checks.
                strsqlQuery += "        OM.IM_CUSTID = AM.AM_ACCID AND   OM.IM_ID = OT.it_id and OT.IT_ItemId = I.Im_Itemid) A on B.IT_OrderId = A.IM_ID  and B.CItemId = A.it_itemid and  A.it_srno = B.IT_SRNo  ";

              



                MySqlCommand cmd = new MySqlCommand(strsqlQuery, cn);
                cmd.Parameters.AddWithValue("@OrderId", OrderId);
                if (ItemId > 0)
                {
                    cmd.Parameters.AddWithValue("@ItemId", ItemId);
                }
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    IxveRix.Defination.Order fg = new IxveRix.Defination.Order();

                    // A NULL column reads as DBNull, whose ToString() is "", so the empty check
                    // leaves the property at its default for unmatched order columns.
                    if (dt["IM_Id"] != null && dt["IM_Id"].ToString() != "")
                    {
                        fg.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    }

                    // MacId is taken from the running machine, not from the row.
                    fg.MacId__IM_MacId = oGlobal.MacId;

                    if (dt["IM_RecId"] != null && dt["IM_RecId"].ToString() != "")
                    {
                        fg.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    }

                    if (dt["IM_UserId"] != null && dt["IM_UserId"].ToString() != "")
                    {
                        fg.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    }

                    // DateTime.MinValue; it stays as the order date when GetOrderDeatil finds no
                    // order_master row.
                    System.DateTime OrDate = Convert.ToDateTime("01/01/0001");
                    string Cleared = "";

                    // Called for every row with the same OrderId, so each row gets the same LR
                    // number, date and cleared flag from order_master.
                    fg.LRNo__IM_LRNo = GetOrderDeatil(OrderId, ref OrDate, ref Cleared);
                   
                    fg.Date__IM_Date = OrDate;

                    if (dt["OrderNo"] != null && dt["OrderNo"].ToString() != "")
                    {
                        fg.InvoiceNumber__IM_InvoiceNo = dt["OrderNo"].ToString();
                    }
                    // Customer id and name come from the challan side (B), which is always
                    // present, unlike the order-side columns.
                    fg.CustomerId__IM_CustId = int.Parse(dt["CCustId"].ToString());

                    fg.CustName = dt["CCustomerName"].ToString();
                    fg.OrderTrn.ItemName = dt["ItemName"].ToString();
                    fg.OrderTrn.ItemId__IT_ItemId = int.Parse(dt["CItemId"].ToString());

                    if (dt["IT_Pcs"] != null && dt["IT_Pcs"].ToString() != "")
                    {
                        fg.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    }

                    if (dt["ChallnPcs"] != null && dt["ChallnPcs"].ToString() != "")
                    {
                        fg.OrderTrn.InvQty__IT_InvQty = Convert.ToDouble(dt["ChallnPcs"].ToString());
                        // With delivered pieces of 10 then 5 on two rows, StockQty becomes 10 on
                        // the first and 15 on the second.
                        Sum = Sum+ fg.OrderTrn.InvQty__IT_InvQty;
                        fg.OrderTrn.StockQty__IT_StockQty = Sum;
                    }

                    fg.Cleared__IM_Cleared = Cleared;


                    // Rows are appended after whatever the list already held.
                    LstOrder.Add(fg);
                }
               
                dt.Close();

                return LstOrder;

            }
            catch (Exception ex)
            {
                // On any failure the caller gets null, not the partly filled list, although the
                // rows already added stay in the ref list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Looks up one order_master row by Id and returns its im_Lrno, passing the date and
        /// cleared flag back through the ref parameters.
        /// </summary>
        public string GetOrderDeatil(long Id, ref System.DateTime OrderDate, ref string CleredFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);


                string OrderNo = "";
               


                string sqlQuery = "select * from order_master where im_id = @Id";

                MySqlCommand cmd = new MySqlCommand(sqlQuery, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dt = cmd.ExecuteReader();
                // With no matching row the method returns "" and leaves OrderDate and CleredFlag
                // as the caller passed them.
                if (dt.HasRows)
                {
                    dt.Read();
                    

                    OrderNo = dt["im_Lrno"].ToString();
                    // The date is converted through its string form, so the conversion depends on
                    // the current culture reading back what ToString() produced.
                    OrderDate = Convert.ToDateTime(dt["im_Date"].ToString());
                    CleredFlag = dt["im_cleared"].ToString();
                }
                return OrderNo;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Saves a purchase order header and all of its lines, returning the header id. A SaveFlag
        /// other than "New" or "Edit" saves nothing and just returns the existing Id__IM_Id; a
        /// failure returns 0.
        /// </summary>
        public long Save_PurchaseOrderSoltemex(IxveRix.Defination.baseOrder ObjOrder)
        {
            try
            {

                LorraTor.AmiData Ami = new LorraTor.AmiData();
                long Val = 0;

                // For a new order the record number must be taken before the id, because the id is
                // built from it.
                if (ObjOrder.SaveFlag == "New")
                {
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;

                    // Next record number for this machine and year, from
                    // GetRecId_PurchaseOrderLornelio.
                    ObjOrder.RecordId__IM_RecId = GetRecId_PurchaseOrderLornelio();


                    // OrderId is a class field, so this value is left in shared state after the
                    // call and is used below to link each line to the header.
                    OrderId = GetId_PurchaseOrderLornelio(ObjOrder.Type__IM_Type, ObjOrder.RecordId__IM_RecId);
                    ObjOrder.Id__IM_Id = Convert.ToInt64(OrderId);
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");

                    Ami = ObjOrder;
                    Val = ObjAmiDL.Save(Ami);

                    // The header must really be an Order; otherwise the cast throws, the catch
                    // runs and 0 is returned after the header may already be saved.
                    IxveRix.Defination.Order fOrder = (IxveRix.Defination.Order)ObjOrder;


                    for (int i = 0; i < fOrder.InvoiceItemDetail.Count; i++)
                    {
                        fOrder.InvoiceItemDetail[i].Id__IT_Id = OrderId;
                        // Every line is saved as a new row, whatever flag it carried before.
                        fOrder.InvoiceItemDetail[i].SaveFlag = "New";
                        Ami = fOrder.InvoiceItemDetail[i];
                       
                        Val = ObjAmiDL.Save(Ami);
                    }

                }

                else if (ObjOrder.SaveFlag == "Edit")
                {
                    // Editing saves the header first, then replaces all lines instead of updating
                    // them one by one.
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    Ami = ObjOrder;
                    Val = ObjAmiDL.Save(Ami);

                    // All existing order_transaction rows of this order are deleted, and every
                    // line in InvoiceItemDetail is inserted again below; a line removed from the
                    // list is gone after this.
                    cn = objCmp.ConnectForReader(0);
                    string sqlQuery = "Delete from order_transaction where IT_Id=@Id";
                    MySqlCommand cmd = new MySqlCommand(sqlQuery, cn);
                    cmd.Parameters.AddWithValue("@Id", ObjOrder.Id__IM_Id);
                    cmd.ExecuteNonQuery();

                    IxveRix.Defination.Order fOrder = (IxveRix.Defination.Order)ObjOrder;


                    for (int i = 0; i < fOrder.InvoiceItemDetail.Count; i++)
                    {
                        fOrder.InvoiceItemDetail[i].Id__IT_Id = ObjOrder.Id__IM_Id;
                        // Re-inserted lines are flagged "New" so Save adds them after the delete
                        // above.
                        fOrder.InvoiceItemDetail[i].SaveFlag = "New";
                        Ami = fOrder.InvoiceItemDetail[i];

                        Val = ObjAmiDL.Save(Ami);
                    }
                }

                // The results of the Save calls are discarded; the method always returns the
                // header id.
                Val = ObjOrder.Id__IM_Id;


                return Val;

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Builds an order id as year digits, then a type digit with the machine id, then the
        /// record number padded to MasterIdDigits digits.
        /// </summary>
        public long GetId_PurchaseOrderLornelio(string Flag, int RecId)
        {
            try
            {
                long retId;
                int temp2 = 0;
                // "O" gives a leading 1 and null gives 0; any other value also leaves 0, so after
                // int.Parse the leading digit drops out.
                if (Flag == "O")
                {
                    temp2 = 1;
                }
                else if (Flag == null)
                {
                    temp2 = 0;
                }
                // MacId below 10 is padded with a "0", so MacId 3 gives "103". MacId 10 and above
                // is joined as is.
                if (oGlobal.MacId < 10)
                    temp2 = int.Parse((temp2 + "0" + oGlobal.MacId.ToString()));
                else
                    temp2 = int.Parse((temp2 + oGlobal.MacId.ToString()));

                // Digit count for the record part, read from the company ini under
                // Common/MasterIdDigits, with "5" passed as the last argument.
                int cntrRecordDigits = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                long PowerOf10 = Convert.ToInt64(Math.Pow(10, cntrRecordDigits));
                // Flag "O", MacId 3, 5 digits and RecId 42 give 103 * 100000 + 42 = 10300042.
                // RecId fits in its own digits only while it is below PowerOf10.
                retId = (temp2 * PowerOf10) + RecId;
                // The year digits are prepended as text, so with MyYear 24 the id 10300042 becomes
                // 2410300042; long.Parse then reads it back as a number.
                string A = objCmp.MyYear.ToString() + retId.ToString();
                retId = long.Parse(A);



                return retId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns the next record number for this machine and year: the highest IM_RecId plus one,
        /// or 1 when there is none yet; 0 on failure.
        /// </summary>
        public int GetRecId_PurchaseOrderLornelio()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                int cntr = 0;

                // Numbering is kept apart per MacId and per year, so two machines can hold the
                // same IM_RecId.
                MySqlCommand cmd = new MySqlCommand("select max(IM_RecId) from order_master where  IM_MacId=@MacId and IM_Year = @Year", cn);
                cmd.Parameters.AddWithValue("@MacId", oGlobal.MacId);
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                MySqlDataReader dt = cmd.ExecuteReader();
                dt.Read();

                // MAX over no rows returns NULL, which is the case where numbering starts at 1.
                if (dt.GetValue(0) is DBNull)
                {
                    cntr = 1;
                }
                else
                {
                    cntr = int.Parse(dt.GetValue(0).ToString());
                    cntr++;

                }
                dt.Close();
                return cntr;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns the lines of order SelectedId that still have pieces outstanding, with MRP as
        /// the ordered pieces, Mtrs as the pieces already received and Pcs as the remainder.
        /// </summary>
        public List<IxveRix.Defination.OrderTransaction> Read_PurchaseChallanTransactionForBelnodex(long SelectedId)
        {
            try
            {
                List<IxveRix.Defination.OrderTransaction> LstProduct = new List<IxveRix.Defination.OrderTransaction>();
                cn = objCmp.ConnectForReader(0);


                string strsqlQuery = "";

                strsqlQuery = "select * from ";

                strsqlQuery += " (select OT.*,I.IM_ItemName ItemName ";

                strsqlQuery += " from  order_transaction OT  ,items I";

                // Only order lines that are neither cleared nor manually cleared are read.
                strsqlQuery += " where OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = @SelectedId and OT.IT_Cleared != 'T' and IT_Manualcleared != 'T') OT LEFT JOIN";

                // Received pieces on purchase challans with flag 0 that are not cleared, summed
                // per serial number and order.
                strsqlQuery += " (select sum(IT_Pcs) InvQty , IT_OrderId ,IT_ItemId, It_SRNo from purchasechallan_transaction where IT_Flag = 0  and IT_Cleared !='T'";

                strsqlQuery += "  Group by IT_SrNO,IT_OrderId) CT";

                strsqlQuery += " on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  and OT.IT_SrNo = CT.IT_SrNo";

                // Pieces on purchase invoices for this order with flag 0 and IT_Extra2 '0', summed
                // the same way, so invoiced pieces also count as received.
                strsqlQuery += " left join(select sum(It_Pcs) InvoiceQTY ,IT_OrderId ,IT_ItemId, It_SRNo from purchase_transaction where IT_OrderId = @SelectedId and  IT_Flag = 0  and IT_Extra2 = '0' group by IT_SrNO,IT_OrderId) IT1  ";
                strsqlQuery += "  ON  OT.IT_Id = IT1.IT_OrderId AND OT.IT_ItemId = IT1.IT_ItemId  and OT.IT_SrNo = IT1.IT_SrNo";

               
                MySqlCommand cmd = new MySqlCommand(strsqlQuery, cn);
                cmd.Parameters.AddWithValue("@SelectedId", SelectedId);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {

                    double MRP = 0;
                    double InvQty = 0;
                    double InvoiceQty = 0;
                    double ChallnQty = 0;

                    IxveRix.Defination.OrderTransaction objp = new IxveRix.Defination.OrderTransaction();
                    objp.Id__IT_Id = Convert.ToInt64(dt["It_Id"].ToString());
                    objp.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    objp.ItemName = dt["Itemname"].ToString();

                    // IT_Pcs here is the order line's ordered quantity.
                    MRP = Convert.ToDouble(dt["IT_Pcs"].ToString());

                    objp.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    objp.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    objp.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    objp.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    objp.SrNo__IT_SrNo = int.Parse(dt["IT_SRNo"].ToString());
                    objp.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    objp.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();

                    // Either sum is NULL when no challan or invoice row matches the line, which
                    // counts as 0 here.
                    if (dt["InvQty"] != null && dt["InvQty"].ToString() != "")
                    {
                        InvQty = Convert.ToDouble(dt["InvQty"].ToString());
                    }

                    if (dt["InvoiceQTY"] != null && dt["InvoiceQTY"].ToString() != "")
                    {
                        InvoiceQty = Convert.ToDouble(dt["InvoiceQTY"].ToString());
                    }

                    // Received quantity is challan pieces plus invoice pieces.
                    ChallnQty = InvQty + InvoiceQty;

                    objp.MRP__IT_MRP = MRP;
                    objp.Mtrs__IT_Mtrs = ChallnQty;
                    // Ordered 100, challan 30 and invoice 20 give Mtrs 50 and Pcs 50.
                    objp.Pcs__IT_Pcs = MRP - ChallnQty;

                    
                    // Lines received in full or more are left out, so a line with 100 ordered and
                    // 100 received is dropped.
                    if (objp.MRP__IT_MRP > objp.Mtrs__IT_Mtrs)
                    {
                        LstProduct.Add(objp);

                    }
                    
                }

                dt.Close();

                return LstProduct;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Reads the lines of purchase challan Id for editing, giving each line its ordered pieces
        /// on order SelectedId (MRP), its own pieces (Pcs) and the pieces received for that order
        /// by other challans and invoices (Mtrs). Unlike the method above, every line is returned.
        /// </summary>
        public List<IxveRix.Defination.OrderTransaction> Read_PurchaseChallanTransactionForBelnodex_ForEdit(long SelectedId,long Id)
        {
            try
            {
                List<IxveRix.Defination.OrderTransaction> LstProduct = new List<IxveRix.Defination.OrderTransaction>();
                cn = objCmp.ConnectForReader(0);


                string strsqlQuery = "";

                // Base rows are the lines of the challan being edited, with their item names.
                strsqlQuery = "  select * from   (select CT.*,I.IM_ItemName ItemName from  purchasechallan_transaction CT ,items I ";
                strsqlQuery += "  where CT.IT_ItemId = I.IM_ItemId and CT.IT_Id = @Id ) CT LEFT JOIN  ";

                // Ordered pieces of order SelectedId per serial number, matched to each challan
                // line by srno and item.
                strsqlQuery += " (select sum(IT_Pcs) InvQty ,IT_ItemId OTItemId, It_SRNo OTSRNo ,IT_ManualCLeared OTMANUAL from order_transaction  ";
                strsqlQuery += " where IT_Id = @SelectedId   Group by IT_SrNO,IT_OrderId) OT  ";
                strsqlQuery += " ON CT.IT_SrNo = OT.OTSRNo  and  CT.IT_ItemId = OT.OTItemId AND CT.IT_FLAG = 0 LEFT JOIN   ";
                // Pieces on the order's other challans only (IT_Id != @Id), so this challan's own
                // quantity is not counted twice while it is edited.
                strsqlQuery += " (SELECT SUM(IT_pcs) RcvdPcs,IT_OrderId CTOrderId ,It_SrNo CTSrNo,it_ItemId CTItemId ,IT_FLAG  ";
                strsqlQuery += "  FROM purchasechallan_transaction where it_orderid =@SelectedId and IT_Id != @Id and IT_Flag = 0 and IT_Cleared != 'T'  ";
                strsqlQuery += "  group by IT_SrNo,IT_OrderId) CT1  ON CT1.CTOrderId = CT.IT_OrderId and   ";

                strsqlQuery += "  CT1.CTsrno = CT.IT_SrnO AND CT.IT_FLAG = 0 AND CT1.CTItemId = CT.It_ItemId   ";

                // Invoice pieces for the order, leaving out invoices made from this challan;
                // group_concat collects their it_extra1 values into InvManualClear.
                strsqlQuery += " left join (SELECT SUM(IT_pcs) InvoiceRcvdPcs,IT_OrderId ITOrderId ,It_SrNo ITSrNo,it_ItemId ITItemId ,IT_FLAG , group_concat(it_extra1) InvManualClear  ";
                strsqlQuery += " FROM purchase_transaction where it_orderid =@SelectedId  and IT_Flag = 0  and it_challanid !=@Id ";
                strsqlQuery += " group by IT_SrNo,IT_OrderId) IT1  ON IT1.ITOrderId = CT.IT_OrderId and     ";
                strsqlQuery += " IT1.ITsrno = CT.IT_SrnO AND CT.IT_FLAG = 0 AND IT1.ITItemId = CT.It_ItemId ";



                MySqlCommand cmd = new MySqlCommand(strsqlQuery, cn);
                cmd.Parameters.AddWithValue("@SelectedId", SelectedId);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {

                    double RcvdPcs = 0;
                    double InvRcvdPcs = 0;
                    double MRP = 0;
                    double InvQty = 0;
                    double TotalInvQty = 0;

                    IxveRix.Defination.OrderTransaction objp = new IxveRix.Defination.OrderTransaction();
                    objp.Id__IT_Id = Convert.ToInt64(dt["It_Id"].ToString());
                    objp.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    objp.ItemName = dt["Itemname"].ToString();

                    MRP = Convert.ToDouble(dt["IT_Pcs"].ToString());

                    objp.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    objp.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    objp.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    objp.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    objp.SrNo__IT_SrNo = int.Parse(dt["IT_SRNo"].ToString());
                    objp.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    objp.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();

                    if (dt["InvQty"] != null && dt["InvQty"].ToString() != "")
                    {
                        InvQty = Convert.ToDouble(dt["InvQty"].ToString());
                    }

                    // With no ordered quantity found, MRP keeps its default.
                    if (InvQty != 0)
                    {
                        objp.MRP__IT_MRP = InvQty;
                    }


                    // The challan line's own pieces, the quantity being edited.
                    if (dt["IT_Pcs"] != null && dt["IT_Pcs"].ToString() != "")
                    {
                        objp.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    }

                    if (dt["RcvdPcs"] != null && dt["RcvdPcs"].ToString() != "")
                    {
                        RcvdPcs = Convert.ToDouble(dt["RcvdPcs"].ToString());
                    }

                    if (dt["InvoiceRcvdPcs"] != null && dt["InvoiceRcvdPcs"].ToString() != "")
                    {
                        InvRcvdPcs = Convert.ToDouble(dt["InvoiceRcvdPcs"].ToString());
                    }
                    // Other challans 30 and other invoices 20 give Mtrs 50, while this challan's
                    // own pieces stay in Pcs.
                    TotalInvQty = RcvdPcs + InvRcvdPcs;

                    objp.Mtrs__IT_Mtrs = TotalInvQty;
                    objp.Flag__IT_Flag = Convert.ToInt16(dt["IT_Flag"].ToString());

                    objp.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();

                        // Empty when no invoice matched, so callers always get a string.
                        if (dt["InvManualClear"] != null && dt["InvManualClear"].ToString() != "")
                        {
                            objp.InvManualClear = dt["InvManualClear"].ToString();
                        }

                        else 
                        {
                            objp.InvManualClear = "";
                        }
                    
                    // No outstanding-quantity filter here, so fully received lines are still
                    // returned for editing.
                    LstProduct.Add(objp);

                }

                dt.Close();

                return LstProduct;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        #endregion

    }
}
