/*
 * Reads invoice and order lines from MySQL for the invoice screens and reports, and works out the
 * next flag number for new lines. Each method builds its SQL by joining the numeric ids into the
 * text, opens a reader connection into the shared field cn through objCmp.ConnectForReader, and
 * maps the rows into InvoiceTransaction objects or fills a caller's DataTable. The two MILEVIA
 * list readers carry quantities in reused fields: MRP holds the ordered pieces, Mtrs the invoiced
 * pieces and Pcs what is left or on the invoice. On any exception a method shows the message in a
 * message box, writes it to the exception log and returns null or 0, or leaves the table as far as
 * it was filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data;

using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region For List of Defination.....
        /// <summary>
        /// Lists the open lines of order SelectedId with how much of each is already invoiced,
        /// keeping only lines that still have pieces left to invoice.
        /// </summary>
        public List<InvoiceTransaction> Read_InvoiceTransactionForMILEVIA(Int64 SelectedId)
        {
            try
            {
                List<InvoiceTransaction> objData = new List<InvoiceTransaction>();

                // The connection goes into the shared field cn, so the last method called decides
                // which connection that field holds.
                cn = objCmp.ConnectForReader(0);

                String CommandText = "";

                CommandText = "select * from ";

                // The inner query drops order lines that are cleared or manually cleared, and
                // needs a matching item row to get the item name.
                CommandText += " (select OT.*,I.IM_ItemName ItemName ";
                CommandText += " from  order_transaction OT  ,items I";
                CommandText += " where OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = " + SelectedId + " and OT.IT_Cleared != 'T' and IT_Manualcleared != 'T') OT LEFT JOIN";
                // Sums the pieces already invoiced per order and serial number, counting only flag
                // 0 lines that are not cleared; the LEFT JOIN keeps order lines that have no
                // invoice yet.
                CommandText += " (select sum(IT_Pcs) InvQty , IT_OrderId ,IT_ItemId, It_SRNo from invoice_transaction where IT_Flag = 0  and IT_Cleared !='T'";
                CommandText += "  Group by IT_SrNO,IT_OrderId) CT";
                CommandText += " on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  and OT.IT_SrNo = CT.IT_SrNo";



                MySqlCommand cmd = new MySqlCommand(CommandText, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // ClearedMtrs is never changed, so Remainmtrs always ends up equal to the
                    // invoiced quantity.
                    Double Qty = 0;
                    Double InvQty = 0;
                    Double ClearedMtrs = 0;
                    Double Remainmtrs = 0;
                    

                    InvoiceTransaction objDataX = new InvoiceTransaction();

                    objDataX.Id__IT_Id = Convert.ToInt64(dr["It_Id"].ToString());
                    objDataX.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objDataX.ItemName = dr["Itemname"].ToString();
                    Qty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objDataX.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objDataX.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objDataX.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objDataX.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objDataX.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objDataX.SrNo__IT_SrNo = int.Parse(dr["IT_SRNo"].ToString());
                    objDataX.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objDataX.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();

                    // An order line with no invoice rows gets a NULL sum, which reads as an empty
                    // string, so InvQty stays 0.
                    if (!(dr["InvQty"] == null || dr["InvQty"].ToString() == ""))
                    {
                        InvQty = Convert.ToDouble(dr["InvQty"].ToString());
                    }

                    Remainmtrs = InvQty + ClearedMtrs;

                    // Example: 10 pieces ordered and 4 invoiced gives MRP 10, Mtrs 4 and Pcs 6.
                    objDataX.MRP__IT_MRP = Qty;
                    objDataX.Mtrs__IT_Mtrs = Remainmtrs;
                    objDataX.Pcs__IT_Pcs = Qty - Remainmtrs;

                    // PTS takes the order line's IT_Mtrs column, not an IT_PTS column.
                    objDataX.PTS__IT_PTS = Convert.ToDouble(dr["IT_Mtrs"].ToString());

                    // A line whose invoiced total has reached or passed the ordered quantity is
                    // left out, so 10 ordered and 10 invoiced is dropped.
                    if (objDataX.MRP__IT_MRP > objDataX.Mtrs__IT_Mtrs)
                    {
                        objData.Add(objDataX);
                    }

                }

                dr.Close();

                return objData;
            }
            catch (Exception ex)
            {

                // On failure the caller gets null, not an empty list, so it must check for null
                // before using the result.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
   
        /// <summary>
        /// Reads the saved lines of invoice Id for editing, each with the total pieces ordered for
        /// the same serial number and item on order SelectedId; unlike the method above it keeps
        /// every line.
        /// </summary>
        public List<InvoiceTransaction> Read_InvoiceTransactionForMILEVIA_ForEdit(Int64 SelectedId , Int64 Id)
        {
            try
            {
                List<InvoiceTransaction> objData = new List<InvoiceTransaction>();

                cn = objCmp.ConnectForReader(0);

                String CommandText = "";

                CommandText = "  select * from   (select CT.*,I.IM_ItemName ItemName from  invoice_transaction CT ,items I ";

                // The invoice line also needs a matching item row, so a line whose item is missing
                // is not returned.
                CommandText += "  where CT.IT_ItemId = I.IM_ItemId and CT.IT_Id = " + Id + " ) CT LEFT JOIN  ";

                CommandText += " (select sum(IT_Mtrs) InvQty ,sum(IT_Pcs) PcsQty,IT_ItemId OTItemId, It_SRNo OTSRNo ,IT_ManualCLeared OTMANUAL from order_transaction  "; 

                // Order quantities are summed per serial number within order SelectedId, giving
                // one row for each serial number to match against.
                CommandText += " where IT_Id = " + SelectedId + "   Group by IT_SrNO,IT_OrderId) OT  ";
                
                // The IT_FLAG = 0 test sits in the ON clause, so invoice lines with any other flag
                // are still returned but get no order totals.
                CommandText += " ON CT.IT_SrNo = OT.OTSRNo  and  CT.IT_ItemId = OT.OTItemId AND CT.IT_FLAG = 0 ";

                MySqlCommand cmd = new MySqlCommand(CommandText, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    InvoiceTransaction objDataX = new InvoiceTransaction();
                    Double Qty = 0;
                    Double InvQty = 0;
                    Double ClearedMtrs = 0;
                    Double Remainmtrs = 0;

                    objDataX.Id__IT_Id = Convert.ToInt64(dr["It_Id"].ToString());
                    objDataX.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objDataX.ItemName = dr["Itemname"].ToString();
                    Qty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objDataX.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objDataX.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objDataX.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objDataX.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objDataX.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objDataX.SrNo__IT_SrNo = int.Parse(dr["IT_SRNo"].ToString());
                    objDataX.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objDataX.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();


                    if (!(dr["PcsQty"] == null || dr["PcsQty"].ToString() == ""))
                    {
                        InvQty = Convert.ToDouble(dr["PcsQty"].ToString());
                    }
                    else
                    {
                        InvQty = 0;
                    }
                    // When there is no matching order total, or it is 0, MRP is not set and keeps
                    // the value InvoiceTransaction starts with.
                    if (InvQty != 0)
                    {
                        objDataX.MRP__IT_MRP = InvQty;
                    }
                    // Pcs here is the quantity saved on the invoice line, not what remains; for
                    // example 10 ordered and 6 on the invoice gives MRP 10 and Pcs 6.
                    if (!(dr["IT_Pcs"] == null || dr["IT_Pcs"].ToString() == ""))
                    {
                        objDataX.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    }
                    

                    // Mtrs is always 0 in edit mode because ClearedMtrs is never changed.
                    Remainmtrs = 0 + ClearedMtrs;

                    objDataX.Mtrs__IT_Mtrs = Remainmtrs;

                    objDataX.Flag__IT_Flag = Convert.ToInt16(dr["IT_Flag"].ToString());
                    objDataX.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();

                    objDataX.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    objData.Add(objDataX);
                }

                dr.Close();

                return objData;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Fills dt with the lines of invoice Id together with item, group, colour and HSN details
        /// and the quantity ordered on the linked order line.
        /// </summary>
        public void ReadTransactionForZENVATEC(Int64 Id, ref System.Data.DataTable dt)
        {
            try
            {
                String CommandText = "";
                // IFNULL turns a missing order match into an OrderQty of 0 instead of NULL.
                CommandText += "    SELECT A.*,IFNULL(B.OrderQty,0) OrderQty FROM (select IT.*,I.IM_ItemName ItemName,I.IM_GrpNo GrpId ,G.IM_ItemName GrpName,CM.CM_ColorCode ColorCode,HM.HM_HSNCode HSNCode " + Environment.NewLine;
                // These are inner joins, so a line missing its item, group item, colour or HSN
                // record is dropped.
                CommandText += "  from invoice_transaction IT,items I,Items G,color_master CM,g_hsn_master HM " + Environment.NewLine;
                CommandText += "  where  IT_ID =" + Id + " AND IT.IT_ItemId = I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId  and HM.HM_Id =IT.IT_HSNId  and IT.IT_ColorIds = CM.CM_Id" + Environment.NewLine;
                CommandText += "   )  A Left Join  "; 
                CommandText += "  (select sum(IT_Pcs) OrderQty  ,IT_Id Id, IT_ItemId ItemId, IT_SrNo SrNo  ,IT_ItemId1 ItemId1 ";
                CommandText += "  from order_transaction group by IT_Id,IT_ItemId, IT_SrNo,IT_ItemId1 )B ON ";
                // The invoice line's IT_Flag is matched against the order line's serial number,
                // along with the order id, item id and IT_ItemId1.
                CommandText += "  A.IT_OrderId = B.ID AND A.IT_ItemId = B.ItemId  and A.IT_Flag = B.SrNo   and A.IT_ItemId1 = B.ItemId1 ";
                CommandText += "  order by A.IT_SrNo,A.IT_ItemId1 ";
               
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(CommandText, cn);
                // The caller's table is filled in place; rows already in dt stay, since Fill adds
                // to the table.
                da.Fill(dt);


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same report fill as ReadTransactionForZENVATEC but without the ordered quantity. Lines
        /// missing any joined master record are dropped.
        /// </summary>
        public void ReadTransactionForRES(Int64 Id, ref System.Data.DataTable dt)
        {
            // A failure is only shown and logged, so the caller cannot tell an empty result from
            // an error except by the table it passed in.
            try
            {
                string CommandText = "";

                CommandText += "   select IT.*,I.IM_ItemName ItemName,I.IM_GrpNo GrpId ,G.IM_ItemName GrpName,CM.CM_ColorCode ColorCode,HM.HM_HSNCode HSNCode " + Environment.NewLine;
                CommandText += "  from invoice_transaction IT,items I,Items G,color_master CM,g_hsn_master HM " + Environment.NewLine;
                CommandText += "  where  IT_ID =" + Id + " AND IT.IT_ItemId = I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId  and HM.HM_Id =IT.IT_HSNId  and IT.IT_ColorIds = CM.CM_Id" + Environment.NewLine;
                CommandText += "  order by IT.IT_SrNo,IT.IT_ItemId1 ";

                // This connection also goes into the shared field cn.
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(CommandText, cn);
                da.Fill(dt);


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns one more than the highest IT_flag among purchase_transaction lines for order Id,
        /// so the next group of lines gets a new flag.
        /// </summary>
        public int GetTotalSRFlagForMILEVIA(Int64 Id)
        {
            try
            {
                // Uses ConnectForReader(1), while the list readers above use 0.
                cn = objCmp.ConnectForReader(1);

                // Grouping by order id gives at most one row; with no lines there are no rows at
                // all.
                string CommandText = "select  max(IT_flag) TotalFlag from purchase_transaction  WHERE IT_ORDERId = " + Id + " GROUP BY IT_ORDERId ";

                MySqlCommand cmd = new MySqlCommand(CommandText, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                int MaxFlag = 0;

                // With no rows MaxFlag stays 0 and the method returns 1; flags 1, 2 and 3 give 4.
                if (dr.HasRows)
                {
                    dr.Read();

                    // A NULL maximum reads as an empty string, which fails to convert and ends in
                    // the catch block.
                    MaxFlag = Convert.ToInt16(dr["TotalFlag"].ToString());
                }
                MaxFlag++;


                dr.Close();
                return MaxFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // 0 marks a failure, since a normal result is always at least 1.
                return 0;
            }
        }
        /// <summary>
        /// Works like the MILEVIA version but reads invoice_transaction lines of invoice Id that
        /// have IT_OrderId 0, meaning lines not linked to an order.
        /// </summary>
        public int GetTotalSRFlagForTALMERA(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);

                string CommandText = "select  max(IT_flag) TotalFlag from invoice_transaction  Where IT_Id = " + Id + " and IT_OrderId = 0 Group By IT_Id ";
        
                MySqlCommand cmd = new MySqlCommand(CommandText, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                int MaxFlag = 0;

                if (dr.HasRows)
                {
                    dr.Read();

                    MaxFlag = Convert.ToInt16(dr["TotalFlag"].ToString());

                }
                // With no such lines the result is 1; otherwise it is the highest flag plus one.
                MaxFlag++;

                dr.Close();
                return MaxFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As above, 0 is returned only on failure.
                return 0;
            }
        }
    }
}
