/*
 * Reads the lines of one invoice from MySQL into a list of InvoiceTransaction objects, and runs a
 * stored procedure with no parameters. The reader builds one SQL string. An inner query selects
 * the invoice's lines with their item, group and HSN details. Two grouped subqueries then add
 * quantity totals tied to each line's order. Both methods put their connection in the shared cn
 * field, use objCmp, LogMessage and oGlobal, and report any exception in a dialog and the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using LorraTor;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        
        /// <summary>
        /// Returns one InvoiceTransaction per result row, in the order the query yields them. The
        /// invoice id is written straight into the SQL text, both as the filter for derived table A
        /// and as the exclusion in subquery C. Any exception shows a dialog, is logged, and makes
        /// the method return null, so callers must check for null and cannot rely on getting an
        /// empty list.
        /// </summary>
        public List<InvoiceTransaction> Read_TransactionNew_WELNEFEN(long Id,int ItemId)
        {
            try
            {
                // The command below runs on this shared cn field, so the connection has to be
                // assigned first.
                cn = objCmp.ConnectForReader(0);
                List<InvoiceTransaction> Mylist = new List<InvoiceTransaction>();

                string Where = "select * from (select IT.*,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,HM.HM_HSNCode HSNCode ";
                Where += " from   ";
                // The item join is an inner join. The item group and HSN rows are left joins, so
                // a line missing either is still returned with those fields empty.
                Where += " invoice_transaction IT inner join items I on IT.IT_ItemId = I.IM_ItemId left join items G on I.IM_GrpNo = G.IM_ItemId ";
                Where += " left join g_hsn_master HM on HM.HM_Id  = IT.IT_HSNId where  IT.IT_Id=" + Id + "  ";

                // OrderFlag comes from the SalesInvoiceNew section of the company INI and defaults
                // to "T" when missing. "T" sorts by item name. "RollWise" groups and sorts by
                // roll. Any other value sorts by serial number.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "T")
                {                                     
                    Where += "    order by I.IM_ItemName";
                }
                else if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise")
                {                    
                    // Rows that share an item and an IT_Desc3 value collapse into one row, and
                    // MySQL supplies the remaining columns from one of the grouped rows. For
                    // example, three lines of item 5 with IT_Desc3 "R1" come back as a single
                    // line.
                    Where += " group by IT.IT_Desc3,IT.IT_ItemId ";
                    Where += "    order by I.IM_ItemName,IT.IT_Desc3,IT.IT_SRNo";
                }
                else
                { 
                    Where += "    order by IT.IT_SRNo";
                }
                Where += "     )A LEFT JOIN ";
                // Derived table B adds up IT_Mtrs from challan_transaction for each challan id,
                // serial and item. It joins where the challan id equals this line's IT_OrderId, so
                // Pcs is the metres recorded for the linked order line. It stays NULL when nothing
                // matches.
                Where += "    (select SUM(IT_Mtrs)Pcs ,IT_Id,IT_ItemId,IT_SrNo from challan_transaction  GROUP BY IT_ID,IT_SRNO,IT_ItemId )B ON ";
                Where += "    B.It_ID = A.IT_OrderId and A.IT_ItemId = B.IT_ItemId and A.IT_SrNo = B.IT_SrNo ";
                Where += "             LEFT JOIN( ";
                // Derived table C adds up IT_Mtrs on invoice lines that carry an order (IT_OrderID
                // > 0) but belong to other invoices. For example, if order 12, serial 1, item 5 is
                // billed 30 on invoice 7 and 20 on invoice 9, reading invoice 9 gives RcvdPcs 30,
                // because its own 20 is excluded.
                Where += "    select SUM(IT_Mtrs)RcvdPcs ,IT_OrderID,IT_ItemId,IT_SrNo from invoice_transaction where IT_Id != " + Id +"  and IT_OrderID >0 ";
                Where += "    GROUP BY IT_OrderID,IT_SRNO,IT_ItemId ";
                Where += "    )C ON C.IT_OrderID = A.IT_OrderId and A.IT_ItemId = C.IT_ItemId and A.IT_SrNo = C.IT_SrNo ";
               
                MySqlCommand cmd = new MySqlCommand(Where, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    InvoiceTransaction ds = new InvoiceTransaction();
                    ds.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    ds.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    // A NULL column reads as DBNull, whose text is empty, so this check leaves the
                    // property at its default. Columns converted without such a check, such as
                    // IT_Pcs or IT_Rate, throw on NULL. That sends the method to the catch block
                    // and a null result.
                    if (dr["IT_Flag"] != null && dr["IT_Flag"].ToString() != "")
                    { 
                        ds.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());
                    }
                    ds.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    if (dr["Pcs"] != null && dr["Pcs"].ToString() != "")
                    {
                        // The challan total Pcs from B is stored in InvQty, not in the Pcs
                        // property.
                        ds.InvQty__IT_InvQty = Convert.ToDouble(dr["Pcs"].ToString());
                    }
                    if (dr["RcvdPcs"] != null && dr["RcvdPcs"].ToString() != "")
                    {
                        // The total billed on other invoices, RcvdPcs from C, is stored in
                        // FreeQty.
                        ds.FreeQty__IT_FreeQty = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    }
                    // The line's own IT_Pcs column is what fills the Pcs property.
                    ds.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ds.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    ds.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    ds.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ds.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    ds.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    ds.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    ds.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    ds.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ds.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ds.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ds.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    ds.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ds.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    ds.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    ds.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ds.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ds.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ds.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    ds.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        ds.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    }
                    if (dr["IT_ChallanId"] != null&&dr["IT_ChallanId"].ToString()!="")
                    {
                        ds.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    }
                    if ((dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != ""))
                    {
                        ds.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    }
                    ds.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    ds.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ds.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    ds.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    ds.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    ds.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    ds.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    ds.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    ds.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    ds.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    ds.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    ds.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    ds.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    ds.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    ds.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    if (dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null)
                    {
                        // The date is parsed back from its text form with Convert.ToDateTime, so
                        // the current culture decides how it is read.
                        ds.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // The item name and group values come from the joins. GroupNo and GroupName
                    // are NULL when the item has no group row, and the properties then keep their
                    // defaults.
                    if (dr["ItemName"] != null && dr["ItemName"].ToString() != "")
                    {
                        ds.ItemName = dr["ItemName"].ToString();
                    }
                    if (dr["GroupNo"] != null && dr["GroupNo"].ToString() != "")
                    {
                        ds.GroupNo = Convert.ToInt64(dr["GroupNo"].ToString());
                    }
                    if (dr["GroupName"] != null && dr["GroupName"].ToString() != "")
                    {
                        ds.GrpName = dr["GroupName"].ToString();
                    }
                    ds.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());
                    ds.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    ds.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    ds.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    ds.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    ds.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    ds.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    ds.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    ds.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    ds.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    ds.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());
                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                    {
                        ds.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    }
                    if (dr["IT_CessPer"] != null && dr["IT_CessPer"].ToString() != "")
                    {
                        ds.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());
                    }
                    if (dr["IT_CessAmt"] != null && dr["IT_CessAmt"].ToString() != "")
                    {
                        ds.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());
                    }
                    // Unlike the other nullable columns, a missing HSN id is set explicitly to 0
                    // and a missing HSN code to an empty string.
                    if (dr["IT_HSNId"] != null && dr["IT_HSNId"].ToString() != "")
                    {
                        ds.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        ds.HSNId__IT_HSNId = 0;
                    }
                    if (dr["HSNCode"] != null && dr["HSNCode"].ToString() != "")
                    {
                        ds.HSNCode = dr["HSNCode"].ToString();
                    }
                    else
                    {
                        ds.HSNCode = "";
                    }
                    Mylist.Add(ds);
                }
                // Closing the reader ends the result set on cn. The list is complete only once the
                // loop has consumed every row.
                dr.Close();
                return Mylist;
            }
            catch (Exception Ex)
            {
                // The log text reads like "Err ~ InvoiceDL ~  Read_TransactionNew_WELNEFEN()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                      + "()  :   " + Ex.Message + " Source : " + Ex.Source;
               // The same text goes to the user in a dialog and to the exception log. The dialog
               // blocks until it is dismissed.
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return null;
            }
        }

        /// <summary>
        /// Runs a stored procedure named by the query string on the shared connection and returns
        /// nothing. Success and failure both return normally, so callers cannot tell them apart.
        /// </summary>
        public void InsertData_FromInvoice_ToRptInvoice_New(long Id, string Originaldup, string Flag, string PrintFlag, char withaddress)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string query = "nvoice";

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(query, cn);
                // With StoredProcedure, the command text is sent as a procedure name and not as an
                // SQL statement.
                cmd.CommandType = CommandType.StoredProcedure;
                // ExecuteNonQuery runs the procedure and ignores any rows it returns.
                cmd.ExecuteNonQuery();
                // Closes the shared connection only after the procedure completes without an
                // exception.
                cn.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                      + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // Failures are reported in a dialog and the exception log, just as in the reader
                // above, and no result is returned.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
