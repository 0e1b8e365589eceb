/*
 * Builds views that match order lines against delivery notes (challan_transaction) and invoices
 * (invoice_transaction) in MySQL, returning one OrderTransaction per result row. Each method opens
 * a reader connection through objCmp into the shared cn field and splices the ids into a SQL
 * string. It then folds the summed quantities from LEFT JOINed subqueries into the MRP, Mtrs and
 * Pcs fields, and a missing sum counts as zero. ReadTransactionForZENVATEC starts from an order's
 * open lines and keeps only those with quantity left, while the two _ForEdit methods start from
 * one existing delivery note's lines and report what other documents already cover. On any
 * exception each method closes the reader, shows and logs the message, and returns null instead of
 * a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns the lines of order SelectedId that are neither cleared nor manually cleared and
        /// still have quantity outstanding. MRP holds the ordered pieces, Mtrs the pieces already
        /// on uncleared flag-0 delivery notes plus flag-0 invoices for the order, and Pcs the
        /// difference. Returns null on error, so callers must tell that apart from an empty list.
        /// </summary>
        public List<OrderTransaction> ReadTransactionForZENVATEC(long SelectedId)
        {
            MySqlDataReader dr = null;
            try
            {
                System.Collections.Generic.List<OrderTransaction> objresult = new System.Collections.Generic.List<OrderTransaction>();
                // Assigns the shared cn field, which the command below runs on.
                cn = this.objCmp.ConnectForReader(0);
                string strsql = "";
                strsql = "select * from ";
                strsql += " (select OT.*,I.IM_ItemName ItemName ";
                strsql += " from  order_transaction OT  ,items I";
                strsql += " where OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = " + SelectedId + " and OT.IT_Cleared != 'T' and IT_Manualcleared != 'T') OT LEFT JOIN";
                // Delivery-note sum per serial number and order, counting only flag-0 rows that
                // are not cleared. Order lines with no matching rows get NULL through the LEFT
                // JOIN.
                strsql += " (select sum(IT_Pcs) InvQty , IT_OrderId ,IT_ItemId, It_SRNo from challan_transaction where IT_Flag = 0  and IT_Cleared !='T'";
                strsql += "  Group by IT_SrNO,IT_OrderId) CT";
                strsql += " on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  and OT.IT_SrNo = CT.IT_SrNo";
                // Invoice sum for the same order, counting flag-0 rows whether cleared or not. The
                // join matches on order, item and serial number.
                strsql += " left join(select sum(It_Pcs) InvoiceQTY ,IT_OrderId ,IT_ItemId, It_SRNo from invoice_transaction where IT_OrderId = " + SelectedId + " and  IT_Flag = 0   group by IT_SrNO,IT_OrderId) IT1  ";
                strsql += "  ON  OT.IT_Id = IT1.IT_OrderId AND OT.IT_ItemId = IT1.IT_ItemId  and OT.IT_SrNo = IT1.IT_SrNo";
                MySqlCommand command = new MySqlCommand(strsql, this.cn);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    double MRP = 0;
                    double ChallanQTY = 0;
                    double InvoiceProQTY = 0;
                    double InvQty = 0;
                    OrderTransaction obj = new OrderTransaction();
                    obj.Id__IT_Id = Convert.ToInt64(dr["It_Id"].ToString());
                    obj.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    obj.ItemName = dr["Itemname"].ToString();
                    // IT_Pcs on the order line is the ordered quantity, and it ends up in MRP, not
                    // in Pcs.
                    MRP = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    obj.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    obj.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    obj.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    obj.SrNo__IT_SrNo = Int32.Parse(dr["IT_SRNo"].ToString());
                    obj.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    obj.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    // A LEFT JOIN miss comes back as DBNull, which is not null but converts to an
                    // empty string, so the empty-string test is what makes it count as zero.
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                    {
                        ChallanQTY = Convert.ToDouble(dr["InvQty"].ToString());
                    }
                    if (dr["InvoiceQTY"] != null && dr["InvoiceQTY"].ToString() != "")
                    {
                        InvoiceProQTY = Convert.ToDouble(dr["InvoiceQTY"].ToString());
                    }

                    // Example: ordered 10, delivery notes 4 and invoices 3 give Mtrs 7 and Pcs 3.
                    InvQty = ChallanQTY + InvoiceProQTY;
                    obj.MRP__IT_MRP = MRP;

                    obj.Mtrs__IT_Mtrs = InvQty;
                    obj.Pcs__IT_Pcs = MRP - InvQty;
                    // Lines that are fully or over-covered are dropped. Ordered 10 with 10 already
                    // delivered fails the test and is skipped.
                    if (obj.MRP__IT_MRP > obj.Mtrs__IT_Mtrs)
                    {
                        objresult.Add(obj);
                    }
                }
                dr.Close();
                return objresult; 
            }
            catch (Exception eX)
            {
                // The reader is still null if the failure came before ExecuteReader, hence the
                // check.
                if (dr != null && !dr.IsClosed) dr.Close();
                // The error text names the class and the method. It is shown to the user, written
                // to the exception log, and null is returned.
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eX.Message + " Source : " + eX.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }         

        /// <summary>
        /// Loads the lines of delivery note Id, which belongs to order SelectedId. MRP gets the
        /// order's total pieces for the line's serial number and item, and Pcs gets this note's own
        /// pieces. Mtrs gets what other flag-0, uncleared notes and flag-0 invoices not tied to
        /// this note already cover. Every line is returned, with no filter on the remaining
        /// quantity.
        /// </summary>
        public List<OrderTransaction> ReadTransactionForBelnodex_ForEdit(long SelectedId, long Id)
        {
            MySqlDataReader dr = null;
            try
            {
                System.Collections.Generic.List<OrderTransaction> objresult = new System.Collections.Generic.List<OrderTransaction>();

                cn = this.objCmp.ConnectForReader(0);
                string strsql = "";                
                strsql += "  select * from   (select CT.*,I.IM_ItemName ItemName from  challan_transaction CT ,items I ";
                strsql += "  where CT.IT_ItemId = I.IM_ItemId and CT.IT_Id = " + Id +" ) CT LEFT JOIN  ";
                // Order total per serial number. The CT.IT_FLAG = 0 term in the join means note
                // lines with another flag get no order match, so MRP stays unset for them.
                strsql += " (select sum(IT_Pcs) InvQty ,IT_ItemId OTItemId, It_SRNo OTSRNo ,IT_ManualCLeared OTMANUAL from order_transaction  ";
                strsql += " where IT_Id = "+ SelectedId +"   Group by IT_SrNO,IT_OrderId) OT  ";
                strsql += " ON CT.IT_SrNo = OT.OTSRNo  and  CT.IT_ItemId = OT.OTItemId AND CT.IT_FLAG = 0 LEFT JOIN   ";
                strsql += " (SELECT SUM(IT_pcs) RcvdPcs,IT_OrderId CTOrderId ,It_SrNo CTSrNo,it_ItemId CTItemId ,IT_FLAG  ";//For Rcvd Pcs.
                // Leaves out note Id itself so that its own pieces are not counted twice against
                // the order.
                strsql += "  FROM challan_transaction where it_orderid ="+ SelectedId + " and IT_Id != "+ Id +" and IT_Flag = 0 and IT_Cleared != 'T'  ";
                strsql += "  group by IT_SrNo,IT_OrderId) CT1  ON CT1.CTOrderId = CT.IT_OrderId and   ";
                strsql += "  CT1.CTsrno = CT.IT_SrnO AND CT.IT_FLAG = 0 AND CT1.CTItemId = CT.It_ItemId   ";
                // Besides summing pieces, this subquery joins the it_extra1 values of the matched
                // invoice rows into one comma-separated string, InvManualClear.
                strsql += " left join (SELECT SUM(IT_pcs) InvoiceRcvdPcs,IT_OrderId ITOrderId ,It_SrNo ITSrNo,it_ItemId ITItemId ,IT_FLAG , group_concat(it_extra1) InvManualClear  ";//For Rcvd Pcs.
                // it_challanid != Id leaves out invoices raised from this note, for the same
                // reason as the note exclusion above.
                strsql += " FROM invoice_transaction where it_orderid ="+ SelectedId + "  and IT_Flag = 0  and it_challanid !="+ Id +" ";
                strsql += " group by IT_SrNo,IT_OrderId) IT1  ON IT1.ITOrderId = CT.IT_OrderId and     ";
                strsql += " IT1.ITsrno = CT.IT_SrnO AND CT.IT_FLAG = 0 AND IT1.ITItemId = CT.It_ItemId ";

                MySqlCommand command = new MySqlCommand(strsql, this.cn);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    OrderTransaction obj = new OrderTransaction();
                    double MRP = 0;
                    double rcvdPcs = 0;
                    double invoiceRcvdPcs = 0;
                    double rempcs = 0;
                    double MTRS = 0;
                    obj.Id__IT_Id = Convert.ToInt64(dr["It_Id"].ToString());
                    obj.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    obj.ItemName = dr["Itemname"].ToString();
                    MTRS = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    obj.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    obj.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    obj.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    obj.SrNo__IT_SrNo = Int32.Parse(dr["IT_SRNo"].ToString());
                    obj.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    obj.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                    {
                        MRP = Convert.ToDouble(dr["InvQty"].ToString());
                    }
                    else {
                        MRP = 0;
                    }
                    // A missing or zero order total leaves MRP at the OrderTransaction default
                    // instead of writing 0.
                    if (MRP != 0) {
                        obj.MRP__IT_MRP =MRP;
                    }
                    // For this note's lines IT_Pcs is the note's own quantity, unlike the
                    // order-based reader above, where it is the ordered quantity.
                    if (dr["IT_Pcs"] != null && dr["IT_Pcs"].ToString() != "")
                    {
                        obj.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    }
                    if (dr["RcvdPcs"] != null && dr["RcvdPcs"].ToString() != "")
                    {
                        rcvdPcs = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    }
                    if (dr["InvoiceRcvdPcs"] != null && dr["InvoiceRcvdPcs"].ToString() != "")
                    {

                        invoiceRcvdPcs = Convert.ToDouble(dr["InvoiceRcvdPcs"].ToString());
                    }
                    // Example: order 10, this note 4, other notes 3 and other invoices 2 give MRP
                    // 10, Pcs 4 and Mtrs 5.
                    rempcs = rcvdPcs + invoiceRcvdPcs;
                    obj.Mtrs__IT_Mtrs = rempcs;
                    // Set to an empty string, not null, when no invoice rows matched.
                    if (dr["InvManualClear"] != null && dr["InvManualClear"].ToString() != "")
                    {
                        obj.InvManualClear = (dr["InvManualClear"].ToString());
                    }
                    else {
                        obj.InvManualClear = "";
                    }
                    obj.Flag__IT_Flag = Convert.ToInt16(dr["IT_Flag"].ToString());
                    obj.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objresult.Add(obj);
                }
                dr.Close();
                return objresult; 
            }
            catch (Exception eX)
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eX.Message + " Source : " + eX.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

    

        /// <summary>
        /// Same as ReadTransactionForBelnodex_ForEdit, but without the invoice subquery. Mtrs
        /// therefore counts only other delivery notes, and InvManualClear is never set. InvoiceId
        /// is matched against challan_transaction.IT_Id.
        /// </summary>
        public List<OrderTransaction> ReadTransactionForQuadalio_ForEdit(long OrderId, long InvoiceId)
        {
            MySqlDataReader dr = null;
            try
            {
                System.Collections.Generic.List<OrderTransaction> objresult = new System.Collections.Generic.List<OrderTransaction>();
                cn = this.objCmp.ConnectForReader(0);
                string strsql = "";
                strsql += "  select * from   (select CT.*,I.IM_ItemName ItemName from  challan_transaction CT ,items I ";
                strsql += "  where CT.IT_ItemId = I.IM_ItemId and CT.IT_Id = " + InvoiceId + " ) CT LEFT JOIN  ";
                strsql += " (select sum(IT_Pcs) InvQty ,IT_ItemId OTItemId, It_SRNo OTSRNo ,IT_ManualCLeared OTMANUAL from order_transaction  ";
                strsql += " where IT_Id = " + OrderId + "   Group by IT_SrNO,IT_OrderId) OT  ";
                strsql += " ON CT.IT_SrNo = OT.OTSRNo  and  CT.IT_ItemId = OT.OTItemId AND CT.IT_FLAG = 0 LEFT JOIN   ";
                strsql += " (SELECT SUM(IT_pcs) RcvdPcs,IT_OrderId CTOrderId ,It_SrNo CTSrNo,it_ItemId CTItemId ,IT_FLAG  ";//For Rcvd Pcs.
                // Leaves out note InvoiceId itself, so only the other flag-0, uncleared notes of
                // the order feed RcvdPcs.
                strsql += "  FROM challan_transaction where it_orderid =" + OrderId + " and IT_Id != " + InvoiceId + " and IT_Flag = 0 and IT_Cleared != 'T'  ";
                strsql += "  group by IT_SrNo,IT_OrderId) CT1  ON CT1.CTOrderId = CT.IT_OrderId and   ";
                strsql += "  CT1.CTsrno = CT.IT_SrnO AND CT.IT_FLAG = 0 AND CT1.CTItemId = CT.It_ItemId   ";
                
                MySqlCommand command = new MySqlCommand(strsql, this.cn);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    OrderTransaction obj = new OrderTransaction();
                    double MRP = 0;
                    double rcvdPcs = 0;
                    double invoiceRcvdPcs = 0;
                    double rempcs = 0;
                    double MTRS = 0;
                    obj.Id__IT_Id = Convert.ToInt64(dr["It_Id"].ToString());
                    obj.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    obj.ItemName = dr["Itemname"].ToString();
                    MTRS = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    obj.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    obj.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    obj.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
              
                    obj.SrNo__IT_SrNo = Int32.Parse(dr["IT_SRNo"].ToString());
                    obj.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    obj.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                    {
                        MRP = Convert.ToDouble(dr["InvQty"].ToString());
                    }
                    else
                    {
                        MRP = 0;
                    }
                    // As in the reader above, a zero or missing order total leaves MRP at its
                    // default.
                    if (MRP != 0)
                    {
                        obj.MRP__IT_MRP = MRP;
                    }
                    if (dr["IT_Pcs"] != null && dr["IT_Pcs"].ToString() != "")
                    {
                        obj.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    }
                    if (dr["RcvdPcs"] != null && dr["RcvdPcs"].ToString() != "")
                    {
                        rcvdPcs = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    }
                    // Example: other notes totalling 3 give Mtrs 3, whatever has been invoiced.
                    rempcs = rcvdPcs + invoiceRcvdPcs;
                    obj.Mtrs__IT_Mtrs = rempcs;
                    obj.Flag__IT_Flag = Convert.ToInt16(dr["IT_Flag"].ToString());
                    obj.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objresult.Add(obj);
                }
                dr.Close();
                return objresult; 
            }
            catch (Exception eX)
            {
                // This is the same error path as the other readers: null, not an empty list,
                // signals failure.
                if (dr != null && !dr.IsClosed) dr.Close();
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eX.Message + " Source : " + eX.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

      

    }
}
