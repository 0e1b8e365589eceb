/*
 * Reads invoice lines for editing together with their challan and order quantities, and copies
 * selected invoice headers into report rows. The edit reader joins the edited invoice's lines to
 * one order's challan lines, ordered quantities, item names and invoice totals, then works out the
 * per-line quantities in memory. The report writer loads the listed invoice headers with customer
 * name, city and total pieces. It stamps each header with the caller's filter text, year and
 * visibility flag, then saves it as a new record through ObjAmiDL. Both methods put a new reader
 * connection in the shared cn field. On any exception they show and log the message instead of
 * throwing.
 */
namespace ABM6_Invoice.DataLayer
{
    using ABM6_Challan.Defination;
    using ABM6_Invoice.Defination;
    using LorraTor;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using ABM6_Quote.Defination;

    public partial class InvoiceDL
    {

        /// <summary>
        /// Id is used as the order id and EditId as the invoice id. The method returns one entity
        /// per line of invoice EditId, with the matching challan line, order quantity, item name
        /// and order-wide invoiced total attached. If anything throws, it returns null, so callers
        /// must tell null apart from an empty list.
        /// </summary>
        public List<InvoiceTransaction> Read_GatePassTransactionForDirectInvoiceBallageeEdit(long Id, long EditId)
        {
            try
            {

                List<InvoiceTransaction> Trans = new List<InvoiceTransaction>();
                // The connection goes into the class-level cn field, which the report method below
                // also overwrites.
                cn = objCmp.ConnectForReader(0L);

                string Qry = "";
               
                                Qry += "\t   select * from (select * from invoice_transaction where it_id = " + EditId + "  )IT ";
                                // The IT.IT_FLAG = 0 test sits in the ON clause, not in a WHERE.
                                // Flagged invoice lines are still returned, but their challan
                                // columns are null, so every join that hangs off CT also comes
                                // back empty for them.
                                Qry += "   LEFT JOIN (select  it_srno,IT_ItemId,it_orderid,it_id ,IT_FLAG CTFLAG,IT_PCS ITPCS from challan_transaction  where it_Orderid = " + Id + "  )CT on ";
                                Qry += "		CT.IT_ID = IT.IT_ChallanID  ";
                                Qry += "	and CT.IT_SRNO = IT.IT_SRNO AND CT.IT_ItemId = IT.IT_ItemId  AND IT.IT_FLAG = 0 ";
                                // Order pieces are summed per serial number of order Id. They join
                                // only to challan lines whose own flag is 0; otherwise OrderQty is
                                // null and the entity's Pcs is left unset.
                                Qry += " left join   (SELECT SUM(IT_PCS) OrderQty,IT_Id OTID ,IT_SRNO ITSRNO   FROM order_transaction where It_id = " + Id + "  GROUP BY IT_SRNO )OT   ON CT.IT_OrderId = OT.OTID AND CT.IT_SRNO = OT.ITSRNO  AND CT.CTFLAG = 0   ";
                                // A missing item gives a null ITNAME. DBNull turns into an empty
                                // string through ToString, so ItemName becomes empty rather than
                                // throwing.
                                Qry += " left join    (select IM_ITEMNAME ITNAME ,IM_ITEMID from items )I on IT.IT_ItemId = I.IM_ITEMID ";
                                // Every unflagged invoice line of the order that points at a challan is
                                // summed here, including the lines of the invoice being edited, so
                                // Totalchallanpcs counts this invoice's own pieces too.
                                Qry += " left join    (select sum(it_pcs) Totalchallanpcs,IT_ChallanID ,IT_SRNO ,IT_OrderID ,IT_ItemId ,IT_FLAG from invoice_transaction  ";
                                Qry += "	 where it_Orderid =  " + Id + "  and it_challanid != 0 and IT_FLAG = 0 group by it_srno,IT_ItemId ,it_challanid)IT1 ";
                                // IT1 joins through CT, not through IT. When no challan line
                                // matched, Totalchallanpcs is null and the code below falls back
                                // to the line's own pieces.
                                Qry += "	 on CT.it_id = IT1.it_challanid and CT.IT_OrderID = IT1.It_OrderId     ";
                                Qry += "	 and CT.IT_SRNO = IT1.IT_SRNO  AND  IT1.IT_ItemId = CT.IT_ItemId  ";
                                Qry += "	 AND IT1.IT_FLAG = 0 ";


                MySqlCommand Cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader Dr = Cmd.ExecuteReader();
                while (Dr.Read())
                {
                    double Qty = 0;
                    double DueQty = 0;

                    double Pcs = 0;
                    double InvQty = 0;
                    double TotalUsed = 0;

                    InvoiceTransaction Entity = new InvoiceTransaction();
                    // Null columns from the left joins come back as DBNull, whose ToString is
                    // empty. The empty-string test is therefore what skips them, and the entity
                    // keeps its default for that field.
                    if ((Dr["It_Id"] != null) && (Dr["It_Id"].ToString() != ""))
                    {
                        Entity.Id__IT_Id = Convert.ToInt64(Dr["It_Id"].ToString());
                    }
                    if ((Dr["IT_ItemId"] != null) && (Dr["IT_ItemId"].ToString() != ""))
                    {
                        Entity.ItemId__IT_ItemId = Convert.ToInt32(Dr["IT_ItemId"].ToString());
                    }
                    if ((Dr["it_challanid"] != null) && (Dr["it_challanid"].ToString() != ""))
                    {
                        Entity.ChallanId__IT_ChallanId = Convert.ToInt64(Dr["it_challanid"].ToString());
                    }
                    Entity.ItemName = Dr["ITNAME"].ToString();
                    if ((Dr["IT_Rate"] != null) && (Dr["IT_Rate"].ToString() != ""))
                    {
                        Entity.Rate__IT_Rate = Convert.ToDouble(Dr["IT_Rate"].ToString());
                    }
                    if ((Dr["IT_SubTotal"] != null) && (Dr["IT_SubTotal"].ToString() != ""))
                    {
                        Entity.SubTotal__IT_SubTotal = Convert.ToDouble(Dr["IT_SubTotal"].ToString());
                    }
                    if ((Dr["IT_Desc2"] != null) && (Dr["IT_Desc2"].ToString() != ""))
                    {
                        Entity.Desc2__IT_Desc2 = Dr["IT_Desc2"].ToString();
                    }
                    if ((Dr["IT_Desc3"] != null) && (Dr["IT_Desc3"].ToString() != ""))
                    {
                        Entity.Desc3__IT_Desc3 = Dr["IT_Desc3"].ToString();
                    }

                    if ((Dr["IT_SRNo"] != null) && (Dr["IT_SRNo"].ToString() != ""))
                    {
                        Entity.SrNo__IT_SrNo = int.Parse(Dr["IT_SRNo"].ToString());
                    }
                    if ((Dr["IT_Remark1"] != null) && (Dr["IT_Remark1"].ToString() != ""))
                    {
                        Entity.Remark1__IT_Remark1 = Dr["IT_Remark1"].ToString();
                    }
                    if ((Dr["IT_Remark3"] != null) && (Dr["IT_Remark3"].ToString() != ""))
                    {
                        Entity.Remark3__IT_Remark3 = Dr["IT_Remark3"].ToString();
                    }

                   

                    if ((Dr["OrderQty"] != null) && (Dr["OrderQty"].ToString() != ""))
                    {
                        Qty = Convert.ToDouble(Dr["OrderQty"].ToString());
                    }
                    else
                    {
                        Qty = 0;
                    }

                    // A zero or missing order quantity leaves Pcs__IT_Pcs at the entity's default
                    // instead of writing 0.
                    if (Qty != 0)
                    {
                        Entity.Pcs__IT_Pcs = Qty;
                    }
                    if ((Dr["ITPCS"] != null) && (Dr["ITPCS"].ToString() != ""))
                    {
                        // The challan line's pieces are carried in the MRP field of the entity.
                        Entity.MRP__IT_MRP = Convert.ToDouble(Dr["ITPCS"].ToString());
                        TotalUsed = Entity.MRP__IT_MRP;
                    }

                    if ((Dr["IT_Pcs"] != null) && (Dr["IT_Pcs"].ToString() != ""))
                    {
                       // Pcs is this invoice line's own quantity. It stays 0 when the column is
                       // null, which then feeds both InvQty and PTR.
                       Pcs = Convert.ToDouble(Dr["IT_Pcs"].ToString());
                    }
                   

                    // With no IT1 match, DueQty is set equal to Pcs, so InvQty comes out as 0.
                    if ((Dr["Totalchallanpcs"] != null) && (Dr["Totalchallanpcs"].ToString() != ""))
                    {
                       DueQty = Convert.ToDouble(Dr["Totalchallanpcs"].ToString());
                    }
                    else
                    {
                       DueQty = Pcs;
                    }

                    // Both branches give the absolute difference, so InvQty is never negative. For
                    // example, if the challan line's unflagged invoices of the order total 30
                    // pieces, including this line's 10, then InvQty is 30 - 10 = 20, the pieces on
                    // the order's other invoices.
                    if (DueQty > Pcs)
                    {
                         InvQty = DueQty - Pcs;
                    }
                    else
                    {
                         InvQty = Pcs - DueQty;
                    }
                    Entity.InvQty__IT_InvQty = InvQty;

                   
                   




                    // PTR carries this invoice line's own pieces, kept apart from Pcs__IT_Pcs,
                    // which holds the order quantity.
                    Entity.PTR__IT_PTR = Pcs;
                   
                   if ((Dr["IT_Flag"] != null) && (Dr["IT_Flag"].ToString() != ""))
                    {
                        Entity.Flag__IT_Flag = Convert.ToInt16(Dr["IT_Flag"].ToString());
                    }
                   

                    if ((Dr["CTFLAG"] != null) && (Dr["CTFLAG"].ToString() != ""))
                    {
                        // The challan line's flag is kept as text in Extra2. It is left unset when
                        // no challan line matched.
                        Entity.Extra2__IT_Extra2 = Dr["CTFLAG"].ToString();
                    }
                    if ((Dr["IT_Extra1"] != null) && (Dr["IT_Extra1"].ToString() != ""))
                    {
                        Entity.Extra1__IT_Extra1 = Dr["IT_Extra1"].ToString();
                    }
                    Trans.Add(Entity);
                }

                Dr.Close();

                return Trans;
            }
            catch (Exception Ex)
            {
                // The error is shown in a message box and written to the exception log before null
                // is returned.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// strInvList is a comma-separated list of invoice ids, which may be quoted. Each matching
        /// invoice becomes one saved rpt_invoice row that carries StrFilter, Year and withadd. The
        /// method returns 0 on success and -1 if anything throws.
        /// </summary>
        public int Insert_Data_In_RptInvoiceForLornelioList(string strInvList, string Year, string StrFilter, char withadd)
        {
            MySqlDataReader Dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0L);
                // A null list is treated as empty, and empty entries are dropped. For example, "1,
                // '2',,3" gives three ids, which become 1, 2 and 3 after the trimming below.
                string[] InvIds = (strInvList ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> InvParams = new List<string>();
                // One placeholder is made per id (@InvId0, @InvId1, and so on). The values are
                // bound later, so the ids are never pasted into the SQL text.
                for (int Index = 0; Index < InvIds.Length; Index++)
                {
                    InvParams.Add("@InvId" + Index);
                }
                string Qry = " select   OM.*,C.AM_AccName CustName, P.AD_City City ,IT.*  ";
                // The comma joins are inner joins. An invoice with no customer, no account_detail
                // row or no transaction line is dropped. A customer with several account_detail
                // rows yields one row, and so one saved record, per detail row.
                Qry += " from invoice_master  OM , account_master C,account_detail P ,(select sum(it_pcs)Qty , IT_ID ITID from invoice_transaction GROUP BY IT_ID)IT  ";
                Qry += " where   P.AD_AccId =   OM.IM_CustId   AND   OM.IM_ID = IT.ITID ";
                Qry += " and   OM.IM_CustId = C.AM_AccId      ";
                // An empty id list produces "in ()", which MySQL rejects, so the catch block
                // returns -1.
                Qry += " and   OM.IM_Id in (" + string.Join(",", InvParams) + ")  ";
                // Rows are read, and therefore saved, in order of invoice date and then invoice
                // number.
                Qry += "   Order by  OM.IM_Date ,OM.IM_InvoiceNo ";
                 MySqlCommand Cmd = new MySqlCommand(Qry, cn);
                for (int Index = 0; Index < InvIds.Length; Index++)
                {
                    // Spaces are trimmed first and then single quotes, so "'12'" is bound as the
                    // string 12.
                    Cmd.Parameters.AddWithValue(InvParams[Index], InvIds[Index].Trim().Trim('\''));
                }
                Dr = Cmd.ExecuteReader();
                while (Dr.Read())
                {
                    rpt_invoice Entity = new rpt_invoice();
                    // These columns are converted without a null check. A null in any of them
                    // throws, which ends the loop at that invoice; rows saved before it stay
                    // saved.
                    Entity.Id__IM_Id = Convert.ToInt64(Dr["IM_Id"].ToString());
                    Entity.MacId__IM_MacId = oGlobal.MacId;
                    Entity.RecordId__IM_RecId = Convert.ToInt32(Dr["IM_RecId"].ToString());
                    Entity.UserId__IM_UserId = Convert.ToInt32(Dr["IM_UserId"].ToString());
                    Entity.Type__IM_Type = Dr["IM_Type"].ToString();
                    string Prefix = Dr["IM_Prefix"].ToString();
                    string Suffix = Dr["IM_Suffix"].ToString();
                    Entity.InvNo__IM_InvNo = Convert.ToInt32(Dr["IM_InvNo"].ToString());

                    if ((Dr["IM_Date"] != null) && (Dr["IM_Date"].ToString() != ""))
                    {
                        Entity.Date__IM_Date = Convert.ToDateTime(Dr["IM_Date"].ToString());

                    }
                    // For example, prefix "A", number "12" and suffix "X" give "A - 12- X". With
                    // no suffix the result is "A - 12".
                    if (Suffix != "")
                    {
                        Entity.InvoiceNumber__IM_InvoiceNo = Prefix + " - " + Dr["IM_InvoiceNo"].ToString() + "- " + Suffix;
                        
                    }
                    else
                    {
                        
                        Entity.InvoiceNumber__IM_InvoiceNo = Prefix + " - " + Dr["IM_InvoiceNo"].ToString();
                        
                    }
                   
                    if ((Dr["IM_EntryDate"] != null) && (Dr["IM_EntryDate"].ToString() != ""))
                    {
                        Entity.EntryDate__IM_EntryDate = Convert.ToDateTime(Dr["IM_EntryDate"].ToString());

                    }
                    Entity.OrderNo__IM_OrderNo = Dr["IM_OrderNo"].ToString();
                    Entity.ChallanNo__IM_ChallanNo = Dr["IM_ChallanNo"].ToString();

                    if ((Dr["IM_OrderDate"] != null) && (Dr["IM_OrderDate"].ToString() != ""))
                    {
                        // The invoice's order date fills the challan-date field of the report row.
                        Entity.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Dr["IM_OrderDate"].ToString());
                    }

                    Entity.LRNo__IM_LRNo = Dr["IM_LRNo"].ToString();

                    if ((Dr["IM_LRDate"] != null) && (Dr["IM_LRDate"].ToString() != ""))
                    {
                        Entity.LRDate__IM_LRDate = Convert.ToDateTime(Dr["IM_LRDate"].ToString());
                    }

                    Entity.CustRefNo__IM_CustRefNo = Dr["IM_CustRefNo"].ToString();
                    Entity.OtherRef__IM_OtherRef = Dr["IM_OtherRef"].ToString();
                    Entity.BaleNo__IM_BaleNo = Dr["IM_BaleNo"].ToString();
                    Entity.CashCredit__IM_CashCredit = Dr["IM_CashCredit"].ToString();
                    Entity.PartyId__IM_CPartyId = Convert.ToInt32(Dr["IM_CPartyId"].ToString());
                    Entity.CustomerId__IM_CustId = Convert.ToInt32(Dr["IM_CustId"].ToString());

                    if ((Dr["CustName"] != null) && (Dr["CustName"].ToString() != ""))
                    {
                        Entity.CustomerName__IM_CustName = Dr["CustName"].ToString();
                    }
                    if ((Dr["City"] != null) && (Dr["City"].ToString() != ""))
                    {
                        Entity.City__IM_City = Dr["City"].ToString();
                    }



                    Entity.SuppPartyId__IM_SPartyId = Convert.ToInt32(Dr["IM_SPartyId"].ToString());
                    Entity.SuppId__IM_SuppId = Convert.ToInt32(Dr["IM_SuppId"].ToString());
                    Entity.SalesAccId__IM_SalesAccId = Convert.ToInt32(Dr["IM_SalesAccId"].ToString());
                    Entity.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Dr["IM_SalesDrAccId"].ToString());
                    Entity.AgentId__IM_AgentId = Convert.ToInt32(Dr["IM_AgentId"].ToString());
                    Entity.SubAgentId__IM_SubAgentId = Convert.ToInt32(Dr["IM_SubAgentId"].ToString());
                    Entity.HasteId__IM_HasteId = Convert.ToInt32(Dr["IM_HasteId"].ToString());
                    Entity.TransportName__IM_Transport = Dr["IM_Transport"].ToString();
                    Entity.From__IM_From = Dr["IM_From"].ToString();
                    Entity.To__IM_To = Dr["IM_To"].ToString();
                    Entity.DeliveryAt__IM_DeliveryAt = Dr["IM_DeliveryAt"].ToString();
                    Entity.Freight__IM_Freight = Dr["IM_Freight"].ToString();
                    Entity.Weight__IM_Weight = Dr["IM_Weight"].ToString();
                    Entity.Courier__IM_Courier = Dr["IM_Courier"].ToString();
                    Entity.Insurance__IM_Insurance = Dr["IM_Insurance"].ToString();

                    Entity.Rno__IM_RNo = Dr["IM_Rno"].ToString();
                    Entity.Remarks1__IM_Remarks1 = Dr["IM_Remarks1"].ToString();
                    Entity.Remarks2__IM_Remarks2 = Dr["IM_Remarks2"].ToString();
                    Entity.Remarks3__IM_Remarks3 = Dr["IM_Remarks3"].ToString();
                    Entity.Note1__IM_Note1 = Dr["IM_Note1"].ToString();
                    Entity.Note2__IM_Note2 = Dr["IM_Note2"].ToString();
                    Entity.Note3__IM_Note3 = Dr["IM_Note3"].ToString();

                    if ((Dr["IM_RcvdDate"] != null) && (Dr["IM_RcvdDate"].ToString() != ""))
                    {
                        // The received date fills the delivery-date field.
                        Entity.DeliverDate__IM_DeliverDate = Convert.ToDateTime(Dr["IM_RcvdDate"].ToString());
                    }
                    




                    Entity.BillAmt__IM_BillAmt = Convert.ToDouble(Dr["IM_BillAmt"].ToString());
                    

                    if ((Dr["Qty"] != null) && (Dr["Qty"].ToString() != ""))
                    {
                        // Qty is the sum of pieces over every transaction line of the invoice,
                        // whatever each line's flag.
                        Entity.Pcs__IT_Pcs = Convert.ToDouble(Dr["Qty"].ToString());
                    }
                    
                   // SubTotal takes whatever PendingAmount holds once the fields above have been
                   // set.
                   Entity.SubTotal__IT_SubTotal = Entity.PendingAmount;
                   
                    // This replaces the remark values read from the invoice earlier, so the report
                    // rows carry the filter text and the year instead. A null StrFilter or Year
                    // throws here, and the method returns -1.
                    Entity.Remarks1__IM_Remarks1 = StrFilter.ToString();
                    
                    Entity.Remarks2__IM_Remarks2 = Year.ToString();
                   
                    // Every row is marked Original and flagged New before it is saved.
                    Entity.OriinalDuplicate__IM_OriginalDup = "Original";
                    Entity.Visible__IM_Visible = withadd;

                    Entity.SaveFlag = "New";

                    long ID = 0;
                    AmiData DataObject = new AmiData();
                    DataObject = Entity;
                    // Each row is saved as soon as it is read, while the reader is still open. A
                    // failure partway through leaves the earlier rows saved and makes the method
                    // return -1.
                    ID = Convert.ToInt64(ObjAmiDL.Save(DataObject));
                }

                Dr.Close();

                // The method returns 0 whatever the number of rows saved, including when no
                // invoice matched.
                return 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
            finally
            {
                // The finally block closes a reader left open by an exception. After a normal run
                // the reader is already closed, so this is skipped.
                if (Dr != null && !Dr.IsClosed)
                {
                    Dr.Close();
                }
            }
        }
    }
}
