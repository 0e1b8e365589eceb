/*
 * Loads the line items of one invoice from MySQL into an Invoice object and works out the next
 * bale number for the current year. Both item readers open the shared reader connection into the
 * cn field, run one parameterised query on invoice_transaction and map each row onto a new
 * InvoiceTransaction that is appended to ObjInvoice.InvoiceItemDetail. The first reader joins
 * stock reference tables to compute a stock quantity per line, while the factory reader takes the
 * stored quantity as is. Every method catches any exception, shows it in a message box and writes
 * it to the exception log rather than rethrowing.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Fills ObjInvoice.InvoiceItemDetail with the lines whose IT_Id equals
        /// ObjInvoice.Id__IM_Id, appending to whatever the list already holds, so calling it twice
        /// on the same object duplicates the lines.
        /// </summary>
        public void Read_Transaction_Data_Invoice_BELSAREX(ref Invoice ObjInvoice)
        {
            try
            {
                // The connection is stored in the class field cn rather than a local, so it is the
                // same field the other readers in this class overwrite.
                cn = objCmp.ConnectForReader();
                // The inner select uses inner joins, so a line is returned only if its item, its
                // IT_ItemId1 account and a stock_reference row of type P or JI-R with the same
                // order id, item and serial (IT_Flag = SR_SRNO) all exist.
                string Cmd = " Select * from " + 			
                    "(Select IT.*,I.Im_ItemName ItemName ,SR.SR_Mtrs Mtrs,AM.AM_AccName SupplierName from invoice_transaction IT ,account_master AM, items I ,stock_reference SR" +
                         " WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_OrderId = SR.SR_Id and IT.IT_ItemId = SR.SR_ItemId and IT.IT_Flag = SR.SR_SRNO" +
                                    " and IT.IT_ItemId1 = AM.AM_AccId" +
                                            " and IT.IT_Id=@Id"
                                    +" and  SR.SR_Type in ('P','JI-R')";
                // The OrderFlag key under SalesInvoiceNew in the company INI picks the line order:
                // "T" (also the default when the key is absent) sorts by item name, "RollWise" by
                // IT_Desc3, and any other value by IT_SrNo.
                if(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni , "SalesInvoiceNew","OrderFlag" ,"T") =="T")
                {
                    Cmd += "    order by I.IM_ItemName";
                }
                else if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise")
                {
                    Cmd += "    order by IT.IT_Desc3";
                }
                else
                {
                    Cmd += "    order by IT.IT_SRNo";
                }
                // The ORDER BY chosen above was appended inside the derived table, so it has to be
                // added before this closing parenthesis; this left join then attaches, per order,
                // item and serial, the summed metres of stock_reference rows of type JO, S or PR
                // as Rcvd.
                Cmd += "    )IT left join (select SUM(SR_Mtrs)Rcvd ,SR_ItemId,SR_Id,SR_SRNO,SR_RefId from stock_reference where SR_Type in ('JO','S','PR') group by SR_RefId,SR_ItemId,SR_SRNO)SR ";
                // Being a left join, lines with nothing issued against them are kept and come back
                // with a null Rcvd.
                Cmd += "    on  IT.IT_OrderId = SR.SR_RefId and IT.IT_ItemId = SR.SR_ItemId AND IT.IT_Flag = SR.SR_SRNO  ";

                MySqlCommand Mycmd = new MySqlCommand(Cmd, cn);
                // Only this value is bound; the ORDER BY text comes from the INI choice and not
                // from a parameter.
                Mycmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                MySqlDataReader dr = Mycmd.ExecuteReader();

                while (dr.Read())
                {
                    InvoiceTransaction ObjInvoiceTransaction = new InvoiceTransaction();
                    ObjInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    // Nullable integer columns come back as DBNull, whose ToString is empty, so
                    // the empty check is what keeps Convert from throwing and leaves the property
                    // at its default.
                    if (dr["IT_Flag"] != null && dr["IT_Flag"].ToString() != "")
                    {
                        ObjInvoiceTransaction.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());
                    }
                    ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    ObjInvoiceTransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(dr["IT_ItemId1"].ToString());
                    ObjInvoiceTransaction.ItemName = dr["ItemName"].ToString();
                    // Numeric columns here are converted without an empty check, so a null in any
                    // of them throws FormatException, stops the loop and leaves only the lines
                    // added so far.
                    ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ObjInvoiceTransaction.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    ObjInvoiceTransaction.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ObjInvoiceTransaction.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    ObjInvoiceTransaction.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ObjInvoiceTransaction.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ObjInvoiceTransaction.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ObjInvoiceTransaction.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    ObjInvoiceTransaction.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ObjInvoiceTransaction.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    ObjInvoiceTransaction.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ObjInvoiceTransaction.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ObjInvoiceTransaction.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ObjInvoiceTransaction.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();

                    ObjInvoiceTransaction.StockRemarks__IT_StockRemarks =dr["IT_StockRemarks"].ToString();
                    // Reference, challan and order ids are optional; when empty the properties
                    // keep their defaults.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        ObjInvoiceTransaction.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    }
                    if (dr["IT_ChallanId"] != null && dr["IT_ChallanId"].ToString() != "")
                    {
                        ObjInvoiceTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    }
                    if (dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != "")
                    {
                        ObjInvoiceTransaction.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    }
                    ObjInvoiceTransaction.RefType__IT_RefType = dr["IT_RefType"].ToString();

                    ObjInvoiceTransaction.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ObjInvoiceTransaction.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    ObjInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    ObjInvoiceTransaction.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    ObjInvoiceTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());

                    ObjInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    ObjInvoiceTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    ObjInvoiceTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    ObjInvoiceTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    ObjInvoiceTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    ObjInvoiceTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    ObjInvoiceTransaction.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    ObjInvoiceTransaction.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    ObjInvoiceTransaction.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    ObjInvoiceTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // A manufacturing date is set only when the column holds a value; otherwise
                    // the property keeps its default.
                    if (dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null)
                    {
                        ObjInvoiceTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // ecnt holds the stock_reference metres of the matched P or JI-R row and ecnt2
                    // the summed Rcvd metres; both stay 0 when their column is null.
                    double ecnt=0;
                    double ecnt2=0;
                    if(dr["Mtrs"] !=null && dr["Mtrs"].ToString() !="")
                    {
                        ecnt = Convert.ToDouble(dr["Mtrs"].ToString());
                    }
                    // Rcvd is null whenever the left join found no JO, S or PR rows, in which case
                    // ecnt2 stays 0 and the full stock metres count as available.
                    if (dr["Rcvd"] != null && dr["Rcvd"].ToString() != "")
                    {
                        ecnt2 = Convert.ToDouble(dr["Rcvd"].ToString());
                    }

                    // When the two totals match their difference is zero, so this branch and the
                    // formula below both give IT_Mtrs.
                    if(ecnt == ecnt2)
                    {
                        ObjInvoiceTransaction.StockQty__IT_StockQty = ObjInvoiceTransaction.Mtrs__IT_Mtrs;
                    }
                    else
                    {
                        ObjInvoiceTransaction.StockQty__IT_StockQty = (ecnt - ecnt2) + ObjInvoiceTransaction.Mtrs__IT_Mtrs;
                    }
              

                    // Lines are appended in the order the reader returns them.
                    ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);
                }
                // The reader is closed only on the success path; an exception skips this and goes
                // straight to the catch block.
                dr.Close();
            }
            catch (Exception ex)
            {
                // The message carries the class name, the method name, the exception text and its
                // source, and the same string is shown to the user and logged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        
        /// <summary>
        /// Unlike the reader above, this one takes the transaction id as a separate argument
        /// instead of reading it from ObjInvoice, and it also appends to the existing
        /// InvoiceItemDetail list.
        /// </summary>
        public void Read_Transaction_Data_Invoice_ForFactory(ref Invoice ObjInvoice, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // Both IT_ItemId and IT_ItemId1 are joined to items, so a line appears only if
                // both ids exist there; the second name fills ItemName1 and the order is fixed to
                // item name.
                string Cmd = "Select IT.*,I.Im_ItemName ItemName,I1.Im_ItemName ItemName1 from invoice_transaction IT , items I,items I1 WHERE I.IM_ItemId = IT.IT_ItemId" +
                                                " and I1.IM_ItemId = IT.IT_ItemId1 and IT.IT_Id=@Id"
                                                +"   order by I.IM_ItemName";

                MySqlCommand Mycmd = new MySqlCommand(Cmd, cn);
                Mycmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = Mycmd.ExecuteReader();

                while (dr.Read())
                {
                    InvoiceTransaction ObjInvoiceTransaction = new InvoiceTransaction();
                    ObjInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    ObjInvoiceTransaction.ItemName = dr["ItemName"].ToString();
                    ObjInvoiceTransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(dr["IT_ItemId1"].ToString());
                    ObjInvoiceTransaction.ItemName1 = dr["ItemName1"].ToString();
                    ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ObjInvoiceTransaction.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    ObjInvoiceTransaction.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ObjInvoiceTransaction.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    // Stock quantity is read from the stored IT_StockQty column here instead of
                    // being derived from stock_reference.
                    ObjInvoiceTransaction.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    ObjInvoiceTransaction.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ObjInvoiceTransaction.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ObjInvoiceTransaction.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ObjInvoiceTransaction.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    ObjInvoiceTransaction.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ObjInvoiceTransaction.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    ObjInvoiceTransaction.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ObjInvoiceTransaction.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ObjInvoiceTransaction.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ObjInvoiceTransaction.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    ObjInvoiceTransaction.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        ObjInvoiceTransaction.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    }
                    if (dr["IT_ChallanId"] != null && dr["IT_ChallanId"].ToString() != "")
                    {
                        ObjInvoiceTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    }
                    if (dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != "")
                    {
                        ObjInvoiceTransaction.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    }
                    ObjInvoiceTransaction.RefType__IT_RefType = dr["IT_RefType"].ToString();

                    ObjInvoiceTransaction.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ObjInvoiceTransaction.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    ObjInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    ObjInvoiceTransaction.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    ObjInvoiceTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());

                    ObjInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    ObjInvoiceTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    ObjInvoiceTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    ObjInvoiceTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    ObjInvoiceTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    ObjInvoiceTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    ObjInvoiceTransaction.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    ObjInvoiceTransaction.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    ObjInvoiceTransaction.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    ObjInvoiceTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    if (dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null)
                    {
                        ObjInvoiceTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // IT_Flag is converted without the empty check used for the other optional
                    // ids, so an empty flag throws and the row is not added.
                    ObjInvoiceTransaction.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());
                    ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        /// <summary>
        /// Returns the bale number after the one stored on the highest-numbered invoice of
        /// objCmp.CurrentYear.
        /// </summary>
        public int Read_BaleNO()
        {
            try
            {
                cn = objCmp.ConnectForReader();

                int lastBaleNo = 0;
                // The inner query takes the highest IM_InvNo for the year; the outer query is not
                // filtered by year, so every invoice_master row with that number is returned.
                string Cmd = "select IM_baleNo from invoice_master"
                            + "  where IM_InvNo in(select max(IM_InvNo) from invoice_master " 
                            + " where IM_Year = @Year)";

                MySqlCommand Mycmd = new MySqlCommand(Cmd, cn);
                // CurrentYear comes from objCmp, the same object that supplies the connection.
                Mycmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = Mycmd.ExecuteReader();

                while (dr.Read())
                {
                    // When several rows come back, each pass overwrites lastBaleNo and the last
                    // row read decides the result.
                    if (dr[0].ToString() != "")
                    {
                        lastBaleNo = int.Parse(dr["IM_baleNo"].ToString());
                    }
                    else
                    {
                        // An empty bale number is treated as 1, so after the increment below the
                        // method returns 2.
                        lastBaleNo = 1;
                    }
                    // The increment turns the stored value into the next one, e.g. a stored 14
                    // gives 15.
                    lastBaleNo++;
                }
                // With no matching row the loop never runs and 0 is returned, the same value the
                // catch block returns on error.
                return lastBaleNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Same steps as Read_BaleNO, but the bale number is read from purchase_master.
        /// </summary>
        public int Read_BaleNO_Purchase()
        {
            try
            {
                cn = objCmp.ConnectForReader();

                int lastBaleNo = 0;
                // The inner query takes the highest IM_InvNo of the year from invoice_master, and
                // the outer query looks that number up in purchase_master.
                string Cmd = "select IM_baleNo from purchase_master"
                            + " where IM_InvNo in(select max(IM_InvNo) from invoice_master "
                            + " where  IM_Year = @Year)";

                MySqlCommand Mycmd = new MySqlCommand(Cmd, cn);
                Mycmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = Mycmd.ExecuteReader();

                while (dr.Read())
                {
                    if (dr[0].ToString() != "")
                    {
                        lastBaleNo = int.Parse(dr["IM_baleNo"].ToString());
                    }
                    else
                    {
                        lastBaleNo = 1;
                    }
                    lastBaleNo++;
                }
                // No matching purchase row gives 0, and an empty stored bale number gives 2, as in
                // Read_BaleNO.
                return lastBaleNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The error path also yields 0, so a caller cannot tell a failure from having no
                // matching row by the value alone.
                return 0;
            }
        }
    }
}
