/*
 * Reads pieces from gate passes (challans), with their matching order and invoice quantities, so
 * they can be filled into an invoice, and writes two flags on invoice_master. Each method first
 * sets the shared connection field cn from objCmp.ConnectForReader(0L), then runs its SQL command
 * on it. The two list readers build one InvoiceTransaction per result row: the new-invoice reader
 * keeps only lines with pieces still to invoice, and the edit reader keeps every line of the
 * invoice being edited. On any exception each method builds LogMessage, shows it in a message box
 * and writes it to oGlobal.objLog; the readers then return null, so callers must handle null as
 * well as an empty result.
 */
namespace ABM6_Invoice.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;

    public partial class InvoiceDL
    {

        /// <summary>
        /// Returns the lines of gate pass GPID that are not manually cleared, each with the
        /// quantity ordered under order Id and the quantity already invoiced against the gate pass,
        /// keeping only lines that still have pieces left to invoice.
        /// </summary>
        public List<ABM6_Invoice.Defination.InvoiceTransaction> Read_GatePassTransactionForBelnodex(long Id, long GPID)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> Vouchers1 = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The connection goes into the shared cn field, which every method in this class
                // overwrites before running its own command.
                this.cn = this.objCmp.ConnectForReader(0L);
                string strSQL = "";



                strSQL = "select * from (select  * from challan_transaction  where it_id = "
               + GPID + "  AND IT_MANUALCLEARED != 'T')CT LEFT JOIN (SELECT SUM(IT_PCS) OrderQty,IT_Id OTID ,IT_SRNO ITSRNO FROM order_transaction" +
               " where It_id = " + Id + " GROUP BY IT_SRNO )OT" +
                  "  ON CT.IT_OrderId = OT.OTID AND CT.IT_SRNO = OT.ITSRNO  AND CT.IT_FLAG = 0" + 
                  " left join (select IM_ITEMNAME ITNAME ,IM_ITEMID from items )I on CT.IT_ItemId = I.IM_ITEMID " +
                  " left join  (select sum(it_pcs) challanpcs ,it_challanid ,IT_SRNO ITSRNO ,HM.HM_HSNCode HSNCode from invoice_transaction ,g_hsn_master HM " +
                  " where it_challanid =  " + GPID + " and IT_HSNId = HM.HM_Id AND IT_FLAG = 0 group by it_srno,IT_ItemId )IT " +
                  " on CT.IT_ID = IT.IT_ChallanID and CT.IT_SRNO = IT.ITSRNO  ";




                MySqlCommand cmdSrch = new MySqlCommand(strSQL, cn);
                // The reader is moved forward one row at a time, and each row becomes one
                // InvoiceTransaction.
                MySqlDataReader Rdr = cmdSrch.ExecuteReader();

                while (Rdr.Read())
                {
                    // Qty is reset for each row, so an order quantity never carries over from the
                    // line before.
                    double Qty = 0;
                    ABM6_Invoice.Defination.InvoiceTransaction ObjTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();

                    // These challan columns are converted without checking for empty values. An
                    // empty value makes the conversion throw, and control goes to the catch block,
                    // so the whole call returns null.
                    ObjTransaction.Id__IT_Id = Convert.ToInt64(Rdr["It_Id"].ToString());
                    ObjTransaction.ItemId__IT_ItemId = Convert.ToInt32(Rdr["IT_ItemId"].ToString());
                    // A missing item match gives DBNull, and its ToString() is the empty string,
                    // so ItemName becomes "" rather than null. The == "" tests below rely on the
                    // same fact, because the indexer returns DBNull, not null, for a NULL column.
                    ObjTransaction.ItemName = Rdr["ITNAME"].ToString();
                    ObjTransaction.Rate__IT_Rate = Convert.ToDouble(Rdr["IT_Rate"].ToString());
                    ObjTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(Rdr["IT_SubTotal"].ToString());                    
                    ObjTransaction.Desc2__IT_Desc2 = Rdr["IT_Desc2"].ToString();
                    ObjTransaction.Desc3__IT_Desc3 = Rdr["IT_Desc3"].ToString();
                    ObjTransaction.SrNo__IT_SrNo = int.Parse(Rdr["IT_SRNo"].ToString());
                    ObjTransaction.Remark1__IT_Remark1 = Rdr["IT_Remark1"].ToString();
                    ObjTransaction.Remark3__IT_Remark3 = Rdr["IT_Remark3"].ToString();
                    // OrderQty is empty when no order line matches, or when the challan line's
                    // IT_FLAG is not 0, because the join condition then fails.
                    if (Rdr["OrderQty"] != null && Rdr["OrderQty"].ToString() != "")
                    {
                        Qty = Convert.ToDouble(Rdr["OrderQty"].ToString());
                    }
                    else
                    {
                        Qty = 0;
                    }
                    // Pcs is assigned only for a nonzero order quantity; otherwise it keeps the
                    // value a new InvoiceTransaction starts with.
                    if (Qty != 0)
                    {
                        ObjTransaction.Pcs__IT_Pcs = Qty;
                    }
                    // The challan line's own piece count goes into the MRP field. The filter at
                    // the end compares against it.
                    if (Rdr["IT_Pcs"] != null && Rdr["IT_Pcs"].ToString() != "")
                    {
                        ObjTransaction.MRP__IT_MRP = Convert.ToDouble(Rdr["IT_Pcs"].ToString());
                    }
                    // challanpcs is the total already invoiced from this gate pass line. When no
                    // invoice has drawn on it yet, InvQty stays at its initial value.
                    if (Rdr["challanpcs"] != null && Rdr["challanpcs"].ToString() != "")
                    {
                        ObjTransaction.InvQty__IT_InvQty = Convert.ToDouble(Rdr["challanpcs"].ToString());
                    }
                   
                    ObjTransaction.Total1__IT_Total1 = Convert.ToDouble(Rdr["IT_Total1"].ToString());
                    ObjTransaction.DiscPer__IT_DisPer = Convert.ToDouble(Rdr["IT_DisPer"].ToString());
                    ObjTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(Rdr["IT_DisAmt"].ToString());
                    ObjTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(Rdr["IT_TaxablAmt"].ToString());
                    ObjTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(Rdr["IT_CGSTPer"].ToString());
                    ObjTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(Rdr["IT_CGSTAmt"].ToString());
                    ObjTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(Rdr["IT_SGSTPer"].ToString());
                    ObjTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(Rdr["IT_SGSTAmt"].ToString());
                    ObjTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(Rdr["IT_IGSTPer"].ToString());
                    ObjTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(Rdr["IT_IGSTAmt"].ToString());
                    ObjTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(Rdr["IT_TotalGST"].ToString());
                    // The GST percent, cess and HSN columns are checked for empty values before
                    // conversion, so NULLs leave the field unset or set it to 0 or "".
                    if (Rdr["IT_GSTPer"] != null && Rdr["IT_GSTPer"].ToString() != "")
                    {
                        ObjTransaction.GSTPer__IT_GSTPer = Convert.ToDouble(Rdr["IT_GSTPer"].ToString());
                    }
                    if (Rdr["IT_CessPer"] != null && Rdr["IT_CessPer"].ToString() != "")
                    {
                        ObjTransaction.CessPer__IT_CessPer = Convert.ToDouble(Rdr["IT_CessPer"].ToString());
                    }
                    if (Rdr["IT_CessAmt"] != null && Rdr["IT_CessAmt"].ToString() != "")
                    {
                        ObjTransaction.CessAmt__IT_CessAmt = Convert.ToDouble(Rdr["IT_CessAmt"].ToString());
                    }
                    if (Rdr["IT_HSNId"] != null && Rdr["IT_HSNId"].ToString() != "")
                    {
                        ObjTransaction.HSNId__IT_HSNId = long.Parse(Rdr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        ObjTransaction.HSNId__IT_HSNId = 0;
                    }
                    if (Rdr["HSNCode"] != null && Rdr["HSNCode"].ToString() != "")
                    {
                        ObjTransaction.HSNCode = Rdr["HSNCode"].ToString();
                    }
                    else
                    {
                        ObjTransaction.HSNCode = "";
                    }

                    // The challan line's flag is kept as a string in Extra2, so callers can tell
                    // flagged lines apart.
                    ObjTransaction.Extra2__IT_Extra2 = Rdr["IT_Flag"].ToString();
                   
                    // The line is added only while challan pieces exceed the pieces already
                    // invoiced. For example, 10 challan pieces with 4 invoiced keeps the line (6
                    // remain), and 10 with 10 invoiced drops it.
                    if (ObjTransaction.MRP__IT_MRP > ObjTransaction.InvQty__IT_InvQty)
                    {
                        Vouchers1.Add(ObjTransaction);
                    }
                }


                // The reader is closed before returning, so the next command can run on the shared
                // connection.
                Rdr.Close();
                return Vouchers1;

            }
            catch (Exception ex)
            {

                // The message names the class, the method, the exception text and its source. It
                // is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // null, not an empty list, tells the caller that the read failed.
                return null;
            }
        }


        /// <summary>
        /// Loads the amount, tax and HSN fields, plus Remark4, of the single invoice_transaction
        /// line identified by invoice id, serial number and item id.
        /// </summary>
        public ABM6_Invoice.Defination.InvoiceTransaction Read_HSNDetail_Lornelio(long InvoiceId, long ItemId,int SrNo)
        {

            try
            {
                ABM6_Invoice.Defination.InvoiceTransaction ObjTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();
                this.cn = this.objCmp.ConnectForReader(0L);
                string strSQL = "";
                // The join to g_hsn_master is written in the WHERE clause, so it behaves as an
                // inner join: a line whose HSN id has no master row returns nothing.
                strSQL = "select IT.*,HM.HM_HSNCode HSNCode from invoice_transaction IT, g_hsn_master HM " +
                         " where HM.HM_Id = IT.IT_HSNId and IT_ID = "+ InvoiceId +" and IT_SrNo = "+SrNo+ " and IT_ItemId = "+ ItemId + "";



                MySqlCommand cmdSrch = new MySqlCommand(strSQL, cn);
                MySqlDataReader Rdr = cmdSrch.ExecuteReader();
                // All matching rows are written into the same object, so if several rows match,
                // the values of the last one remain.
                while (Rdr.Read())
                {
                    
                    ObjTransaction.Total1__IT_Total1 = Convert.ToDouble(Rdr["IT_Total1"].ToString());
                    ObjTransaction.DiscPer__IT_DisPer = Convert.ToDouble(Rdr["IT_DisPer"].ToString());
                    ObjTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(Rdr["IT_DisAmt"].ToString());
                    ObjTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(Rdr["IT_TaxablAmt"].ToString());
                    ObjTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(Rdr["IT_CGSTPer"].ToString());
                    ObjTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(Rdr["IT_CGSTAmt"].ToString());
                    ObjTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(Rdr["IT_SGSTPer"].ToString());
                    ObjTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(Rdr["IT_SGSTAmt"].ToString());
                    ObjTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(Rdr["IT_IGSTPer"].ToString());
                    ObjTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(Rdr["IT_IGSTAmt"].ToString());
                    ObjTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(Rdr["IT_TotalGST"].ToString());
                    if (Rdr["IT_GSTPer"] != null && Rdr["IT_GSTPer"].ToString() != "")
                    {
                        ObjTransaction.GSTPer__IT_GSTPer = Convert.ToDouble(Rdr["IT_GSTPer"].ToString());
                    }
                    if (Rdr["IT_CessPer"] != null && Rdr["IT_CessPer"].ToString() != "")
                    {
                        ObjTransaction.CessPer__IT_CessPer = Convert.ToDouble(Rdr["IT_CessPer"].ToString());
                    }
                    if (Rdr["IT_CessAmt"] != null && Rdr["IT_CessAmt"].ToString() != "")
                    {
                        ObjTransaction.CessAmt__IT_CessAmt = Convert.ToDouble(Rdr["IT_CessAmt"].ToString());
                    }
                    if (Rdr["IT_HSNId"] != null && Rdr["IT_HSNId"].ToString() != "")
                    {
                        ObjTransaction.HSNId__IT_HSNId = long.Parse(Rdr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        ObjTransaction.HSNId__IT_HSNId = 0;
                    }
                    if (Rdr["HSNCode"] != null && Rdr["HSNCode"].ToString() != "")
                    {
                        ObjTransaction.HSNCode = Rdr["HSNCode"].ToString();
                    }
                    else
                    {
                        ObjTransaction.HSNCode = "";
                    }
                    // Remark4 is read only by this method.
                    ObjTransaction.Remark4__IT_Remark4 = Rdr["IT_Remark4"].ToString();
                }

                Rdr.Close();
                // When no row matches, the caller receives a new InvoiceTransaction with no fields
                // filled in, not null.
                return ObjTransaction;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }


        /// <summary>
        /// Rebuilds the lines of an existing invoice (EditId) for editing. Each line carries its
        /// gate pass piece count, the ordered quantity under order Id, and the pieces other
        /// invoices have taken from the same gate pass line.
        /// </summary>
        public List<ABM6_Invoice.Defination.InvoiceTransaction> Read_GatePassTransactionForBelnodexEdit(long Id, long GPID,long EditId)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> Vouchers1 = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                this.cn = this.objCmp.ConnectForReader(0L);
                string strSQL = "";


                strSQL = " select * from (select * from invoice_transaction where it_id =  "
         + EditId + " group by it_srno,IT_ItemId )IT " +
        " LEFT JOIN  (select  it_srno,IT_ItemId,it_orderid,it_id ,IT_FLAG CTFLAG,IT_PCS ITPCS from challan_transaction " +
        " where it_Orderid = " + Id + "  )CT on " +
        "\t\tCT.IT_ID = IT.IT_ChallanID  " +
        "\tand CT.IT_SRNO = IT.IT_SRNO AND CT.IT_ItemId = IT.IT_ItemId  AND IT.IT_FLAG = 0  " +
        "  left join  (SELECT SUM(IT_PCS) OrderQty,IT_Id OTID ,IT_SRNO ITSRNO  " +
             " FROM order_transaction where It_id = "  + Id + "  GROUP BY IT_SRNO )OT  " +
            " ON CT.IT_OrderId = OT.OTID AND CT.IT_SRNO = OT.ITSRNO  AND CT.CTFLAG = 0  " +
       " left join  " +
        "  (select IM_ITEMNAME ITNAME ,IM_ITEMID from items )I on IT.IT_ItemId = I.IM_ITEMID  " +
        "  left join  " +
        "  (select HM_HSNCode HSNCode ,HM_id from g_hsn_master ) G on IT.IT_HSNId = G.HM_id  " +
       " left join  " +
        "  (select sum(it_pcs) Totalchallanpcs,IT_ChallanID ,IT_SRNO ,IT_OrderID ,IT_ItemId ,IT_FLAG from invoice_transaction  " +
          " where it_Orderid =  " + Id + "  and it_challanid != 0 and IT_FLAG = 0 group by it_srno,IT_ItemId ,it_challanid)IT1 " +
        " on CT.it_id = IT1.it_challanid and CT.IT_OrderID = IT1.It_OrderId " +
          "     and CT.IT_SRNO = IT1.IT_SRNO  AND  IT1.IT_ItemId = CT.IT_ItemId " +
         "  AND IT1.IT_FLAG = 0 ";


                MySqlCommand cmdSrch = new MySqlCommand(strSQL, cn);
                MySqlDataReader Rdr = cmdSrch.ExecuteReader();

                while (Rdr.Read())
                {
                    // These working values are reset for each row, so each line's arithmetic
                    // starts from zero.
                    double Qty = 0; double ChallanPcs = 0; double TotalChallanPcs = 0; double InQty = 0; double InvPctPcs = 0;
                    ABM6_Invoice.Defination.InvoiceTransaction ObjTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();

                    // Because the joined subqueries may be missing, each column is checked for an
                    // empty value before conversion. An empty value leaves the property at its
                    // initial value.
                    if (Rdr["It_Id"] != null && Rdr["It_Id"].ToString() != "")
                    {
                        ObjTransaction.Id__IT_Id = Convert.ToInt64(Rdr["It_Id"].ToString());
                    }
                    if (Rdr["IT_ItemId"] != null && Rdr["IT_ItemId"].ToString() != "")
                    {

                        ObjTransaction.ItemId__IT_ItemId = Convert.ToInt32(Rdr["IT_ItemId"].ToString());
                    }

                    ObjTransaction.ItemName = Rdr["ITNAME"].ToString();


                    if (Rdr["IT_Rate"] != null && Rdr["IT_Rate"].ToString() != "")
                    {
                        ObjTransaction.Rate__IT_Rate = Convert.ToDouble(Rdr["IT_Rate"].ToString());
                    }
                    if (Rdr["IT_SubTotal"] != null && Rdr["IT_SubTotal"].ToString() != "")
                    {
                        ObjTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(Rdr["IT_SubTotal"].ToString());
                    }                    

                    if (Rdr["IT_Desc2"] != null && Rdr["IT_Desc2"].ToString() != "")
                    {
                        ObjTransaction.Desc2__IT_Desc2 = Rdr["IT_Desc2"].ToString();
                    }
                    if (Rdr["IT_Desc3"] != null && Rdr["IT_Desc3"].ToString() != "")
                    {
                        ObjTransaction.Desc3__IT_Desc3 = Rdr["IT_Desc3"].ToString();
                    }
                    if (Rdr["IT_SRNo"] != null && Rdr["IT_SRNo"].ToString() != "")
                    {
                        ObjTransaction.SrNo__IT_SrNo = int.Parse(Rdr["IT_SRNo"].ToString());
                    }
                    if (Rdr["IT_Remark1"] != null && Rdr["IT_Remark1"].ToString() != "")
                    {
                        ObjTransaction.Remark1__IT_Remark1 = Rdr["IT_Remark1"].ToString();
                    }
                    if (Rdr["IT_Remark3"] != null && Rdr["IT_Remark3"].ToString() != "")
                    {
                        ObjTransaction.Remark3__IT_Remark3 = Rdr["IT_Remark3"].ToString();
                    }
                    // OrderQty is empty when there is no matching challan line, or when that
                    // challan line's flag is not 0.
                    if (Rdr["OrderQty"] != null && Rdr["OrderQty"].ToString() != "")
                    {
                        Qty = Convert.ToDouble(Rdr["OrderQty"].ToString());
                    }
                    else
                    {
                        Qty = 0;
                    }
                    if (Qty != 0)
                    {
                        ObjTransaction.Pcs__IT_Pcs = Qty;
                    }
                    // The gate pass line's piece count is stored in MRP, the same field the
                    // new-invoice reader uses for challan pieces.
                    if (Rdr["ITPCS"] != null && Rdr["ITPCS"].ToString() != "")
                    {
                        ObjTransaction.MRP__IT_MRP = Convert.ToDouble(Rdr["ITPCS"].ToString());
                        ChallanPcs = ObjTransaction.MRP__IT_MRP;
                    }
                    // IT_Pcs here is the number of pieces on this invoice's own line.
                    if (Rdr["IT_Pcs"] != null && Rdr["IT_Pcs"].ToString() != "")
                    {
                        InvPctPcs = Convert.ToDouble(Rdr["IT_Pcs"].ToString());
                    }
                    // When no invoice total is found, the total is set to this invoice's own
                    // pieces, so the difference below comes out as 0.
                    if (Rdr["Totalchallanpcs"] != null && Rdr["Totalchallanpcs"].ToString() != "")
                    {
                        TotalChallanPcs = Convert.ToDouble(Rdr["Totalchallanpcs"].ToString());
                    }
                    else
                    {
                        TotalChallanPcs = InvPctPcs;
                    }

                    // InQty is the absolute difference between the total invoiced and this
                    // invoice's pieces, that is, the pieces taken by other invoices. For example,
                    // a total of 10 with 4 on this invoice gives 6. With no total, both values are
                    // 4 and the result is 0.
                    if (TotalChallanPcs > InvPctPcs)
                    {
                        InQty = TotalChallanPcs - InvPctPcs;
                    }
                    else
                    {
                        InQty = InvPctPcs - TotalChallanPcs;
                    }

                    ObjTransaction.InvQty__IT_InvQty = InQty;
                    // This invoice's own pieces are kept in the PTR field.
                    ObjTransaction.PTR__IT_PTR = InvPctPcs;

                    if (Rdr["IT_Flag"] != null && Rdr["IT_Flag"].ToString() != "")
                    {
                        ObjTransaction.Flag__IT_Flag = Convert.ToInt16(Rdr["IT_Flag"].ToString());
                    }

                    // The challan line's flag is stored in Extra2 as a string, as in the
                    // new-invoice reader.
                    if (Rdr["CTFLAG"] != null && Rdr["CTFLAG"].ToString() != "")
                    {
                        ObjTransaction.Extra2__IT_Extra2 = Rdr["CTFLAG"].ToString();
                    }

                    if (Rdr["IT_Extra1"] != null && Rdr["IT_Extra1"].ToString() != "")
                    {
                        ObjTransaction.Extra1__IT_Extra1 = Rdr["IT_Extra1"].ToString();
                    }





                    // These amount and tax columns come from the invoice line itself and are
                    // converted without empty checks. An empty value throws and makes the whole
                    // call return null.
                    ObjTransaction.Total1__IT_Total1 = Convert.ToDouble(Rdr["IT_Total1"].ToString());
                    ObjTransaction.DiscPer__IT_DisPer = Convert.ToDouble(Rdr["IT_DisPer"].ToString());
                    ObjTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(Rdr["IT_DisAmt"].ToString());
                    ObjTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(Rdr["IT_TaxablAmt"].ToString());
                    ObjTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(Rdr["IT_CGSTPer"].ToString());
                    ObjTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(Rdr["IT_CGSTAmt"].ToString());
                    ObjTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(Rdr["IT_SGSTPer"].ToString());
                    ObjTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(Rdr["IT_SGSTAmt"].ToString());
                    ObjTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(Rdr["IT_IGSTPer"].ToString());
                    ObjTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(Rdr["IT_IGSTAmt"].ToString());
                    ObjTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(Rdr["IT_TotalGST"].ToString());
                    if (Rdr["IT_GSTPer"] != null && Rdr["IT_GSTPer"].ToString() != "")
                    {
                        ObjTransaction.GSTPer__IT_GSTPer = Convert.ToDouble(Rdr["IT_GSTPer"].ToString());
                    }
                    if (Rdr["IT_CessPer"] != null && Rdr["IT_CessPer"].ToString() != "")
                    {
                        ObjTransaction.CessPer__IT_CessPer = Convert.ToDouble(Rdr["IT_CessPer"].ToString());
                    }
                    if (Rdr["IT_CessAmt"] != null && Rdr["IT_CessAmt"].ToString() != "")
                    {
                        ObjTransaction.CessAmt__IT_CessAmt = Convert.ToDouble(Rdr["IT_CessAmt"].ToString());
                    }
                    if (Rdr["IT_HSNId"] != null && Rdr["IT_HSNId"].ToString() != "")
                    {
                        ObjTransaction.HSNId__IT_HSNId = long.Parse(Rdr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        ObjTransaction.HSNId__IT_HSNId = 0;
                    }
                    if (Rdr["HSNCode"] != null && Rdr["HSNCode"].ToString() != "")
                    {
                        ObjTransaction.HSNCode = Rdr["HSNCode"].ToString();
                    }
                    else
                    {
                        ObjTransaction.HSNCode = "";
                    }

                    // Unlike the new-invoice reader, every line is added, including fully invoiced
                    // ones, because the invoice being edited already holds them.
                    Vouchers1.Add(ObjTransaction);
                }


                Rdr.Close();
                return Vouchers1;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // null signals failure, as in the other readers.
                return null;
            }
        }



        /// <summary>
        /// Writes the opposite of the given flag into IM_RcvdChallan of invoice Id, so callers pass
        /// the current value in order to toggle it.
        /// </summary>
        public void Update_challan_RcvdFlag(long Id,string Flag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                // Only an exact "Y" becomes "N". Any other input, including "N", lowercase "y", an
                // empty string or null, becomes "Y".
                if (Flag == "Y")
                {
                    Flag = "N";
                }
                else
                {
                    Flag = "Y";
                }
                
                // The flag and id are passed as command parameters, not joined into the SQL text.
                MySqlCommand com = new MySqlCommand("update invoice_master  set IM_RcvdChallan = @Flag where IM_Id=@Id", cn);
                com.Parameters.AddWithValue("@Flag", Flag);
                com.Parameters.AddWithValue("@Id", Id);
                // The number of affected rows is not checked, so a nonexistent Id passes without
                // notice.
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Failures are only shown and logged. The method returns nothing, so the caller
                // cannot tell whether the update happened.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Stores the given value unchanged in IM_GSTApproved of invoice Id. Unlike
        /// Update_challan_RcvdFlag, there is no inversion.
        /// </summary>
        public void Update_GSTApproved(long Id, string Flag)
        {
            try
            {
                // This method also reuses the shared cn field, replacing whatever connection an
                // earlier call left there.
                this.cn = this.objCmp.ConnectForReader(0L);

                MySqlCommand com = new MySqlCommand("update invoice_master  set IM_GSTApproved = @Flag where IM_Id=@Id", cn);
                com.Parameters.AddWithValue("@Flag", Flag);
                com.Parameters.AddWithValue("@Id", Id);
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }
}
