/*
 * Reads the line items of one sales invoice from MySQL into a list of InvoiceTransaction objects,
 * in two variants that differ in their joins, their sort order and which columns they copy. Each
 * method gets a connection into the shared field cn, builds the SQL by joining invoice_transaction
 * to items twice: once for the item row and once for the group row that the item's IM_GrpNo points
 * to. It then walks a MySqlDataReader, turning every row into one object, and closes the reader.
 * Any exception is shown in a message box, written to the exception log and turned into a null
 * return. The first variant picks its sort order from the company INI file; the second also joins
 * the HSN master and always uses a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Reflection;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region SaleInvoiceRead
        /// <summary>
        /// Returns the rows of invoice_transaction whose IT_Id equals Id, each carrying its item
        /// name, group number and group name. An invoice with no matching rows gives an empty list;
        /// any failure gives null, so callers must handle both.
        /// </summary>
        public List<InvoiceTransaction> Read_TransactionNew_MILEVIA(long Id, int ItemId)
        {
            try
            {
                // Stores the connection from objCmp in the class field cn, which the command below
                // runs on, so it is shared with other members of InvoiceDL.
                cn = objCmp.ConnectForReader(0L);
                List<InvoiceTransaction> myObjectList = new List<InvoiceTransaction>();

                string sql = "select IT.*,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName   ";
                sql = sql + " from   ";
                sql = sql + " invoice_transaction IT, items I, items G  where   ";
                // These are inner joins, so a line whose item is missing, or whose item's group
                // number matches no items row, is left out of the result. Id is a long and is
                // appended as digits; for example, Id 1024 gives IT.IT_Id=1024.
                sql = sql + " IT.IT_ItemId = I.IM_ItemId and  I.IM_GrpNo = G.IM_ItemId and  IT.IT_Id=" + Id + "  ";
                // Sort order comes from OrderFlag in section SalesInvoiceNew of the company INI.
                // When the key is absent the default "T" applies and lines are sorted by item
                // name.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "T")
                {
                    sql = sql + "    order by I.IM_ItemName";
                }
                else if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise")
                {
                    // With "RollWise", MySQL returns one row per distinct IT_Desc3 and IT_ItemId
                    // pair. For example, three lines of item 7 with IT_Desc3 "R1" come back as a
                    // single row, so the list can be shorter than the invoice.
                    sql = sql + " group by IT.IT_Desc3,IT.IT_ItemId ";
                    sql = sql + "    order by I.IM_ItemName,IT.IT_Desc3,IT.IT_SRNo";
                }
                else
                {
                    // Any other OrderFlag value keeps the lines in their stored serial order.
                    sql = sql + "    order by IT.IT_SRNo";
                }



                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // The reader is read forward only, once. Each Read call yields one invoice line,
                // which becomes one object.
                MySqlDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    InvoiceTransaction myObject = new InvoiceTransaction();
                    // Numeric columns go through their string form. A NULL arrives as DBNull,
                    // whose string is empty, and Convert of an empty string throws
                    // FormatException. A NULL in any of these columns therefore sends the whole
                    // read to the catch block and the caller gets null.
                    myObject.Id__IT_Id = Convert.ToInt64(rs["IT_Id"].ToString());
                    myObject.SrNo__IT_SrNo = Convert.ToInt32(rs["IT_SrNo"].ToString());
                    if (rs["IT_Flag"] != null || rs["IT_Flag"].ToString() != "")
                    {
                        myObject.Flag__IT_Flag = Convert.ToInt32(rs["IT_Flag"].ToString());
                    }

                    myObject.ItemId__IT_ItemId = Convert.ToInt32(rs["IT_ItemId"].ToString());
                    myObject.Pcs__IT_Pcs = Convert.ToDouble(rs["IT_Pcs"].ToString());
                    myObject.Packing__IT_Packing = Convert.ToDouble(rs["IT_Packing"].ToString());
                    myObject.Cut__IT_Cut = Convert.ToDouble(rs["IT_Cut"].ToString());
                    myObject.Mtrs__IT_Mtrs = Convert.ToDouble(rs["IT_Mtrs"].ToString());
                    // String columns are copied through ToString, so a NULL in the database
                    // becomes an empty string on the object, never null.
                    myObject.RateType__IT_RateType = rs["IT_RateType"].ToString();
                    myObject.StockQty__IT_StockQty = Convert.ToDouble(rs["IT_StockQty"].ToString());
                    myObject.InvQty__IT_InvQty = Convert.ToDouble(rs["IT_InvQty"].ToString());
                    myObject.Rate__IT_Rate = Convert.ToDouble(rs["IT_Rate"].ToString());
                    myObject.SubTotal__IT_SubTotal = Convert.ToDouble(rs["IT_SubTotal"].ToString());
                    myObject.Desc1__IT_Desc1 = rs["IT_Desc1"].ToString();
                    myObject.Desc2__IT_Desc2 = rs["IT_Desc2"].ToString();
                    myObject.Desc3__IT_Desc3 = rs["IT_Desc3"].ToString();
                    myObject.Desc4__IT_Desc4 = rs["IT_Desc4"].ToString();
                    myObject.Remark1__IT_Remark1 = rs["IT_Remark1"].ToString();
                    myObject.Remark2__IT_Remark2 = rs["IT_Remark2"].ToString();
                    myObject.Remark3__IT_Remark3 = rs["IT_Remark3"].ToString();
                    myObject.Extra1__IT_Extra1 = rs["IT_Extra1"].ToString();
                    myObject.Extra2__IT_Extra2 = rs["IT_Extra2"].ToString();
                    myObject.Extra3__IT_Extra3 = rs["IT_Extra3"].ToString();
                    myObject.Extra4__IT_Extra4 = rs["IT_Extra4"].ToString();
                    myObject.StockRemarks__IT_StockRemarks = rs["IT_StockRemarks"].ToString();

                    if (rs["IT_RefId"] != null || rs["IT_RefId"].ToString() != "")
                    {
                        myObject.RefId__IT_refId = Convert.ToInt64(rs["IT_RefId"].ToString());
                    }
                    if (rs["IT_ChallanId"] != null || rs["IT_ChallanId"].ToString() != "")
                    {
                        myObject.ChallanId__IT_ChallanId = Convert.ToInt64(rs["IT_ChallanId"].ToString());
                    }
                    if (rs["It_OrderId"] != null || rs["IT_OrderId"].ToString() != "")
                    {
                        myObject.OrderId__IT_OrderId = Convert.ToInt64(rs["IT_OrderId"].ToString());
                    }
                    // Reference, clearance and manual-clearance values are kept as text exactly as
                    // stored.
                    myObject.RefType__IT_RefType = rs["IT_RefType"].ToString();
                    myObject.Cleared__IT_Cleared = rs["IT_CLeared"].ToString();
                    myObject.ManualClear__IT_ManualCLeared = rs["IT_ManualCLeared"].ToString();
                    // Percentages and the amounts derived from them are read as stored. Nothing
                    // here recomputes an amount from its rate.
                    myObject.DiscPer__IT_DisPer = Convert.ToDouble(rs["IT_DisPer"].ToString());
                    myObject.VatPer__IT_VatPer = Convert.ToDouble(rs["IT_VatPer"].ToString());
                    myObject.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(rs["IT_AddTaxPer"].ToString());
                    myObject.DisAmt__IT_DisAmt = Convert.ToDouble(rs["IT_DisAmt"].ToString());
                    myObject.VatAmt__IT_VatAmt = Convert.ToDouble(rs["IT_VatAmt"].ToString());
                    myObject.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rs["IT_AddtaxAmt"].ToString());
                    myObject.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rs["IT_ToatalRare1"].ToString());
                    myObject.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(rs["IT_ToatalRare2"].ToString());
                    myObject.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(rs["IT_ToatalRare3"].ToString());
                    myObject.MRP__IT_MRP = Convert.ToDouble(rs["IT_MRP"].ToString());
                    myObject.PTS__IT_PTS = Convert.ToDouble(rs["IT_PTS"].ToString());
                    myObject.PTR__IT_PTR = Convert.ToDouble(rs["IT_PTR"].ToString());
                    myObject.FreeQty__IT_FreeQty = Convert.ToDouble(rs["IT_FreeQty"].ToString());
                    if ((rs["IT_MfgDate"].ToString() != "") || (rs["IT_MfgDate"] != null))
                    {
                        myObject.MfgDate__IT_MfgDate = Convert.ToDateTime(rs["IT_MfgDate"].ToString());
                    }

                    if (rs["ItemName"] != null || rs["ItemName"].ToString() != "")
                    {
                        myObject.ItemName = rs["ItemName"].ToString();
                    }
                    if (rs["GroupNo"] != null || rs["GroupNo"].ToString() != "")
                    {
                        // GroupNo comes from I.IM_GrpNo, which the join guarantees equals the
                        // IM_ItemId of the G row that supplies GroupName.
                        myObject.GroupNo = Convert.ToInt64(rs["GroupNo"].ToString());
                    }
                    if (rs["GroupName"] != null || rs["GroupName"].ToString() != "")
                    {
                        // GrpName is the IM_ItemName of the group's own items row, aliased
                        // GroupName in the SQL.
                        myObject.GrpName = rs["GroupName"].ToString();
                    }
                    // Objects are added in reader order, so the list keeps whichever ORDER BY was
                    // chosen above.
                    myObjectList.Add(myObject);
                }
                // Only the reader is closed here; cn stays assigned to the shared field.
                rs.Close();
                return myObjectList;
            }
            catch (Exception Ex)
            {
                // The message names the runtime class and this method, for example "Err ~
                // InvoiceDL ~  Read_TransactionNew_MILEVIA()  :   " followed by the exception text
                // and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                // The message box blocks until the user dismisses it, so the log write and the
                // null return happen only after that.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns the lines of invoice Id like the MILEVIA variant, and also the HSN code, the
        /// group's item number, and the GST and cess breakdown of each line. An empty list means no
        /// matching rows; null means a failure.
        /// </summary>
        public List<InvoiceTransaction> Read_TransactionNew_BELLEVIO(long Id, int ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0L);
                List<InvoiceTransaction> myObjectList = new List<InvoiceTransaction>();

                // G.IM_ItemNumber is aliased SrNo. This is the group's item number and is separate
                // from the line's own IT_SrNo, which IT.* still supplies.
                string sql = "select IT.*,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName,G.IM_ItemNumber SrNo,H.HM_HSNCode HSNCode   ";
                sql = sql + " from   ";
                // g_hsn_master is also an inner join on IT_HSNId, so a line whose HSN id matches
                // no HM_Id row is left out. This variant can return fewer lines than the MILEVIA
                // query for the same invoice.
                sql = sql + " invoice_transaction IT, items I, items G ,g_hsn_master H  where   ";
                sql = sql + " IT.IT_ItemId = I.IM_ItemId and  I.IM_GrpNo = G.IM_ItemId and IT.IT_HSNId = H.HM_Id and  IT.IT_Id=" + Id + "  ";


                // The order is fixed, with no INI lookup. Lines sort by IT_Remark2 descending,
                // then by the group's item number, then by item name. For example, Remark2 values
                // "Z", "A" and "" come out in that order, and lines sharing "Z" are ordered by
                // group number.
                sql = sql + "    order by IT.IT_Remark2 DESC,G.IM_ItemNumber,I.IM_ItemName";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    InvoiceTransaction myObject = new InvoiceTransaction();
                    myObject.Id__IT_Id = Convert.ToInt64(rs["IT_Id"].ToString());
                    myObject.SrNo__IT_SrNo = Convert.ToInt32(rs["IT_SrNo"].ToString());
                    if (rs["IT_Flag"] != null || rs["IT_Flag"].ToString() != "")
                    {
                        myObject.Flag__IT_Flag = Convert.ToInt32(rs["IT_Flag"].ToString());
                    }

                    myObject.ItemId__IT_ItemId = Convert.ToInt32(rs["IT_ItemId"].ToString());
                    myObject.Pcs__IT_Pcs = Convert.ToDouble(rs["IT_Pcs"].ToString());
                    myObject.Packing__IT_Packing = Convert.ToDouble(rs["IT_Packing"].ToString());
                    myObject.Cut__IT_Cut = Convert.ToDouble(rs["IT_Cut"].ToString());
                    myObject.Mtrs__IT_Mtrs = Convert.ToDouble(rs["IT_Mtrs"].ToString());
                    myObject.RateType__IT_RateType = rs["IT_RateType"].ToString();
                    myObject.StockQty__IT_StockQty = Convert.ToDouble(rs["IT_StockQty"].ToString());
                    myObject.InvQty__IT_InvQty = Convert.ToDouble(rs["IT_InvQty"].ToString());
                    myObject.Rate__IT_Rate = Convert.ToDouble(rs["IT_Rate"].ToString());
                    myObject.SubTotal__IT_SubTotal = Convert.ToDouble(rs["IT_SubTotal"].ToString());
                    myObject.Desc1__IT_Desc1 = rs["IT_Desc1"].ToString();
                    myObject.Desc2__IT_Desc2 = rs["IT_Desc2"].ToString();
                    myObject.Desc3__IT_Desc3 = rs["IT_Desc3"].ToString();
                    myObject.Desc4__IT_Desc4 = rs["IT_Desc4"].ToString();
                    myObject.Remark1__IT_Remark1 = rs["IT_Remark1"].ToString();
                    myObject.Remark2__IT_Remark2 = rs["IT_Remark2"].ToString();
                    myObject.Remark3__IT_Remark3 = rs["IT_Remark3"].ToString();
                    // Remark4, Color and FREESIZE are read only by this variant.
                    myObject.Remark4__IT_Remark4 = rs["IT_Remark4"].ToString();
                    myObject.Extra1__IT_Extra1 = rs["IT_Extra1"].ToString();
                    myObject.Extra2__IT_Extra2 = rs["IT_Extra2"].ToString();
                    myObject.Extra3__IT_Extra3 = rs["IT_Extra3"].ToString();
                    myObject.Extra4__IT_Extra4 = rs["IT_Extra4"].ToString();
                    myObject.Color__IT_Color = rs["IT_Color"].ToString();
                    myObject.StockRemarks__IT_StockRemarks = rs["IT_StockRemarks"].ToString();

                    if (rs["IT_RefId"] != null || rs["IT_RefId"].ToString() != "")
                    {
                        myObject.RefId__IT_refId = Convert.ToInt64(rs["IT_RefId"].ToString());
                    }
                    if (rs["IT_ChallanId"] != null || rs["IT_ChallanId"].ToString() != "")
                    {
                        myObject.ChallanId__IT_ChallanId = Convert.ToInt64(rs["IT_ChallanId"].ToString());
                    }
                    if (rs["It_OrderId"] != null || rs["IT_OrderId"].ToString() != "")
                    {
                        myObject.OrderId__IT_OrderId = Convert.ToInt64(rs["IT_OrderId"].ToString());
                    }
                    myObject.RefType__IT_RefType = rs["IT_RefType"].ToString();
                    myObject.Cleared__IT_Cleared = rs["IT_CLeared"].ToString();
                    myObject.ManualClear__IT_ManualCLeared = rs["IT_ManualCLeared"].ToString();
                    myObject.DiscPer__IT_DisPer = Convert.ToDouble(rs["IT_DisPer"].ToString());
                    myObject.VatPer__IT_VatPer = Convert.ToDouble(rs["IT_VatPer"].ToString());
                    myObject.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(rs["IT_AddTaxPer"].ToString());
                    myObject.DisAmt__IT_DisAmt = Convert.ToDouble(rs["IT_DisAmt"].ToString());
                    myObject.VatAmt__IT_VatAmt = Convert.ToDouble(rs["IT_VatAmt"].ToString());
                    myObject.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rs["IT_AddtaxAmt"].ToString());
                    myObject.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rs["IT_ToatalRare1"].ToString());
                    myObject.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(rs["IT_ToatalRare2"].ToString());
                    myObject.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(rs["IT_ToatalRare3"].ToString());
                    myObject.MRP__IT_MRP = Convert.ToDouble(rs["IT_MRP"].ToString());
                    myObject.PTS__IT_PTS = Convert.ToDouble(rs["IT_PTS"].ToString());
                    myObject.PTR__IT_PTR = Convert.ToDouble(rs["IT_PTR"].ToString());
                    myObject.Packing__IT_Packing = Convert.ToDouble(rs["IT_Packing"].ToString());
                    myObject.FreeQty__IT_FreeQty = Convert.ToDouble(rs["IT_FreeQty"].ToString());
                    // FREESIZE follows the same numeric rule as the other quantities: a NULL or
                    // non-numeric value aborts the read into the catch block.
                    myObject.FREESIZE__IT_FREESIZE = Convert.ToDouble(rs["IT_FREESIZE"].ToString());
                    if (rs["SrNo"] != null)
                    {
                        // SrNo holds the group's item number as text, taken from the alias in the
                        // SELECT.
                        myObject.SrNo = rs["SrNo"].ToString();
                    }
                    if ((rs["IT_MfgDate"].ToString() != "") && (rs["IT_MfgDate"] != null))
                    {
                        myObject.MfgDate__IT_MfgDate = Convert.ToDateTime(rs["IT_MfgDate"].ToString());
                    }
                    if (rs["ItemName"] != null || rs["ItemName"].ToString() != "")
                    {
                        myObject.ItemName = rs["ItemName"].ToString();
                    }
                    if (rs["GroupNo"] != null || rs["GroupNo"].ToString() != "")
                    {
                        myObject.GroupNo = Convert.ToInt64(rs["GroupNo"].ToString());
                    }
                    if (rs["GroupName"] != null || rs["GroupName"].ToString() != "")
                    {
                        myObject.GrpName = rs["GroupName"].ToString();
                    }
                    if (rs["IT_CessCalculateOn"] != null || rs["IT_CessCalculateOn"].ToString() != "")
                    {
                        myObject.CessCalculateOn__IT_CessCalculateOn = rs["IT_CessCalculateOn"].ToString();
                    }
                    else
                    {
                        myObject.CessCalculateOn__IT_CessCalculateOn = "";
                    }
                    // This variant copies the GST split: line total, discount, taxable amount,
                    // CGST, SGST and IGST rates and amounts, and total GST. Each value goes
                    // through the same string conversion, so a NULL in any of them makes the
                    // method return null.
                    myObject.Total1__IT_Total1 = Convert.ToDouble(rs["IT_Total1"].ToString());
                    myObject.DiscPer__IT_DisPer = Convert.ToDouble(rs["IT_DisPer"].ToString());
                    myObject.DisAmt__IT_DisAmt = Convert.ToDouble(rs["IT_DisAmt"].ToString());
                    myObject.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(rs["IT_TaxablAmt"].ToString());
                    myObject.CGSTPer__IT_CGSTPer = Convert.ToDouble(rs["IT_CGSTPer"].ToString());
                    myObject.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(rs["IT_CGSTAmt"].ToString());
                    myObject.SGSTPer__IT_SGSTPer = Convert.ToDouble(rs["IT_SGSTPer"].ToString());
                    myObject.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(rs["IT_SGSTAmt"].ToString());
                    myObject.IGSTPer__IT_IGSTPer = Convert.ToDouble(rs["IT_IGSTPer"].ToString());
                    myObject.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(rs["IT_IGSTAmt"].ToString());
                    myObject.TotalGST__IT_TotalGST = Convert.ToDouble(rs["IT_TotalGST"].ToString());
                    if (rs["IT_GSTPer"] != null || rs["IT_GSTPer"].ToString() != "")
                    {
                        // The combined GST rate and the cess rate and amount are read as stored;
                        // none is derived from the others here.
                        myObject.GSTPer__IT_GSTPer = Convert.ToDouble(rs["IT_GSTPer"].ToString());
                    }
                    if (rs["IT_CessPer"] != null || rs["IT_CessPer"].ToString() != "")
                    {
                        myObject.CessPer__IT_CessPer = Convert.ToDouble(rs["IT_CessPer"].ToString());
                    }
                    if (rs["IT_CessAmt"] != null || rs["IT_CessAmt"].ToString() != "")
                    {
                        myObject.CessAmt__IT_CessAmt = Convert.ToDouble(rs["IT_CessAmt"].ToString());
                    }
                    if (rs["IT_HSNId"] != null || rs["IT_HSNId"].ToString() != "")
                    {
                        // long.Parse fails on an empty string just like Convert.ToInt64, so a NULL
                        // HSN id throws here as well.
                        myObject.HSNId__IT_HSNId = long.Parse(rs["IT_HSNId"].ToString());
                    }
                    else
                    {
                        myObject.HSNId__IT_HSNId = 0;
                    }
                    if (rs["HSNCode"] != null || rs["HSNCode"].ToString() != "")
                    {
                        // HSNCode is the HM_HSNCode of the master row matched through IT_HSNId by
                        // the inner join.
                        myObject.HSNCode = rs["HSNCode"].ToString();
                    }
                    else
                    {
                        myObject.HSNCode = "";
                    }
                    // Objects are appended in the fixed sort order of the query.
                    myObjectList.Add(myObject);
                }
                // Closing the reader releases it before the list is returned; the connection in cn
                // is not touched here.
                rs.Close();
                return myObjectList;
            }
            catch (Exception Ex)
            {
                // The error handling matches the MILEVIA variant: the same message format, a
                // blocking message box, a log entry, and a null return.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
    }
}
