/*
 * Loads note lines from challan_transaction into ChallanTransaction objects for invoice entry, in
 * two ways. Read_Transaction_Data_ForInvoice_TALMERA takes a comma-separated id list and binds
 * each id as its own parameter. It adds the invoiced total for each line and a resolved tax code,
 * and returns a new list. Read_Transaction_Data_Invoice takes a single id and appends the lines,
 * with flag, manufacture date and godown fields, to the ItemDetail list of the Challan passed in,
 * in an order set by a company setting. Both open their reader on the shared cn field from
 * objCmp.ConnectForReader(); on any exception they close the reader, show and log a message
 * through the shared LogMessage field, and return without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.Sql;
using ClassLibrary1;
using System.Data.SqlClient;
using System.Reflection;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region "For Invoice"
        /// <summary>
        /// Returns one entry per note line whose IT_Id is in Id and whose item has a tax code row,
        /// ordered by IT_SrNo. It returns null, not an empty list, when anything fails, so callers
        /// must tell the two results apart.
        /// </summary>
        public List<ChallanTransaction> Read_Transaction_Data_ForInvoice_TALMERA(string Id)
        {
            // Declared outside the try so the catch can close it.
            MySqlDataReader dtbSP = null;
            try
            {
                // Assigns the shared cn field, so the command below runs on whatever connection
                // ConnectForReader hands back at this moment.
                cn = objCmp.ConnectForReader();
                string SQLQuery;
                List<ChallanTransaction> objSP = new List<ChallanTransaction>();

                // Split keeps empty pieces, so an empty Id gives one empty id; that id binds as an
                // empty string and matches no line rather than failing. A null Id throws here and
                // ends in the catch, which returns null.
                string[] ids = Id.Split(',');
                string idParams = "";
                // Builds one placeholder per piece so the ids are bound as parameters and not
                // pasted into the SQL; for Id "12, '15'" this gives "@Id0,@Id1".
                for (int i = 0; i < ids.Length; i++)
                {
                    if (i > 0) idParams += ",";
                    idParams += "@Id" + i;
                }

                // Query A joins each note line to its item and to that item's tax code row in
                // g_hsn_master. Because this is an inner join, a line whose item has no matching
                // tax code row is dropped. Query B totals IT_Mtrs of invoice lines per IT_OrderId,
                // item and line number. The left join matches that total to the note line whose
                // IT_Id equals IT_OrderId. For example, invoice lines of 4 and 6 for the same
                // note, item and SrNo give RcvdPcs 10. A note line never invoiced gets 0 through
                // IFNULL.
                // LineHSNCode is the code of the line's own tax code id, which can differ from the
                // item's.
                SQLQuery = "select A.*,IFNULL(B.RcvdPcs,0) RcvdPcs from ( Select IT.*,I.IM_ItemName ItemName,HM.*, (select LH.HM_HSNCode from g_hsn_master LH where LH.HM_Id = IT.IT_HSNId limit 1) LineHSNCode ";
                SQLQuery += "  from challan_transaction IT, items I,g_hsn_master HM  ";
                SQLQuery += "  WHERE I.IM_ItemId = IT.IT_ItemId and I.IM_HSNId = HM.HM_Id";
                // Lines whose IT_Extra1 is 'T' are left out, and so are lines whose IT_Extra1 is
                // NULL, since a comparison with NULL is never true in SQL.
                SQLQuery += "  and IT.IT_Id in (" + idParams + ") AND IT.IT_Extra1 != 'T'   ";
                SQLQuery += "  order by  IT_SrNo ";
                SQLQuery += "  )A Left Join (select sum(IT_Mtrs)RcvdPcs,IT_OrderId,IT_ItemId,IT_SrNo from invoice_transaction  ";
                SQLQuery += "  group by IT_ItemId,IT_SrNo, IT_OrderId ) B  ";
                SQLQuery += "  ON A.It_ID = B.IT_OrderId and A.IT_ItemId = B.IT_ItemId and A.IT_SrNo = B.IT_SrNo ";
                // This outer sort decides the order of the returned list; the sort inside the
                // derived table does not carry through the join.
                SQLQuery += "  order by A.IT_SrNo ";

                MySqlCommand cmd = new MySqlCommand(SQLQuery, cn);
                for (int i = 0; i < ids.Length; i++)
                {
                    // Each piece is stripped of spaces and then of single quotes, so in the
                    // example above @Id0 is "12" and @Id1 is "15". Names and values both use index
                    // i, which keeps each placeholder paired with its own id.
                    cmd.Parameters.AddWithValue("@Id" + i, ids[i].Trim().Trim('\''));
                }
                dtbSP = cmd.ExecuteReader();

                // Each reader row becomes a new ChallanTransaction; no object is shared between
                // rows.
                while (dtbSP.Read())
                {
                    ChallanTransaction objSPTransaction = new ChallanTransaction();
                    // Unguarded columns go through ToString, and a NULL column reads as DBNull
                    // whose text is empty. Converting an empty string throws FormatException,
                    // which sends the whole read to the catch and returns null; the bad row is not
                    // simply skipped.
                    objSPTransaction.Id__IT_Id = Convert.ToInt64(dtbSP["IT_Id"].ToString());
                    objSPTransaction.SrNo__IT_SrNo = Convert.ToInt32(dtbSP["IT_SrNo"].ToString());
                    objSPTransaction.ItemId__IT_ItemId = Convert.ToInt32(dtbSP["IT_ItemId"].ToString());
                    objSPTransaction.ItemName = dtbSP["ItemName"].ToString();
                    objSPTransaction.Pcs__IT_Pcs = Convert.ToDouble(dtbSP["IT_Pcs"].ToString());
                    objSPTransaction.Packing__IT_Packing = Convert.ToDouble(dtbSP["IT_Packing"].ToString());
                    objSPTransaction.Cut__IT_Cut = Convert.ToDouble(dtbSP["IT_Cut"].ToString());
                    objSPTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dtbSP["IT_Mtrs"].ToString());
                    objSPTransaction.RateType__IT_RateType = dtbSP["IT_RateType"].ToString();
                    objSPTransaction.StockQty__IT_StockQty = Convert.ToDouble(dtbSP["IT_StockQty"].ToString());
                    objSPTransaction.InvQty__IT_InvQty = Convert.ToDouble(dtbSP["IT_InvQty"].ToString());
                    objSPTransaction.Rate__IT_Rate = Convert.ToDouble(dtbSP["IT_Rate"].ToString());
                    objSPTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dtbSP["IT_SubTotal"].ToString());
                    objSPTransaction.Desc1__IT_Desc1 = dtbSP["IT_Desc1"].ToString();
                    objSPTransaction.Desc2__IT_Desc2 = dtbSP["IT_Desc2"].ToString();
                    objSPTransaction.Desc3__IT_Desc3 = dtbSP["IT_Desc3"].ToString();
                    objSPTransaction.Desc4__IT_Desc4 = dtbSP["IT_Desc4"].ToString();
                    objSPTransaction.Remark1__IT_Remark1 = dtbSP["IT_Remark1"].ToString();
                    objSPTransaction.Remark2__IT_Remark2 = dtbSP["IT_Remark2"].ToString();
                    objSPTransaction.Remark3__IT_Remark3 = dtbSP["IT_Remark3"].ToString();
                    objSPTransaction.Remark4__IT_Remark4 = dtbSP["IT_Remark4"].ToString();
                    objSPTransaction.Extra1__IT_Extra1 = dtbSP["IT_Extra1"].ToString();
                    objSPTransaction.Extra2__IT_Extra2 = dtbSP["IT_Extra2"].ToString();
                    objSPTransaction.Extra3__IT_Extra3 = dtbSP["IT_Extra3"].ToString();
                    objSPTransaction.Extra4__IT_Extra4 = dtbSP["IT_Extra4"].ToString();
                    objSPTransaction.StockRemarks__IT_StockRemarks = dtbSP["IT_StockRemarks"].ToString();
                    // For the guarded columns, the empty-text check is what catches NULL, since
                    // DBNull is not a C# null. When it matches, the property keeps whatever the
                    // new object already holds.
                    if (dtbSP["IT_RefId"] != null && dtbSP["IT_RefId"].ToString() != "")
                    {
                        objSPTransaction.RefId__IT_refId = Convert.ToInt64(dtbSP["IT_RefId"].ToString());
                    }
                    if (dtbSP["IT_ChallanId"] != null && dtbSP["IT_ChallanId"].ToString() != "")
                    {
                        objSPTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dtbSP["IT_ChallanId"].ToString());
                    }
                    if (dtbSP["It_OrderId"] != null && dtbSP["IT_OrderId"].ToString() != "")
                    {
                        objSPTransaction.OrderId__IT_OrderId = Convert.ToInt64(dtbSP["IT_OrderId"].ToString());
                    }
                    objSPTransaction.RefType__IT_RefType = dtbSP["IT_RefType"].ToString();
                    objSPTransaction.Cleared__IT_Cleared = dtbSP["IT_CLeared"].ToString();
                    objSPTransaction.ManualClear__IT_ManualCLeared = dtbSP["IT_ManualCLeared"].ToString();

                    objSPTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dtbSP["IT_DisPer"].ToString());
                    objSPTransaction.VatPer__IT_VatPer = Convert.ToDouble(dtbSP["IT_VatPer"].ToString());
                    objSPTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dtbSP["IT_AddTaxPer"].ToString());
                    objSPTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dtbSP["IT_DisAmt"].ToString());
                    objSPTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(dtbSP["IT_VatAmt"].ToString());
                    objSPTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dtbSP["IT_AddtaxAmt"].ToString());
                    objSPTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dtbSP["IT_ToatalRare1"].ToString());
                    objSPTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dtbSP["IT_ToatalRare2"].ToString());
                    objSPTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dtbSP["IT_ToatalRare3"].ToString());
                    objSPTransaction.MRP__IT_MRP = Convert.ToDouble(dtbSP["IT_MRP"].ToString());
                    objSPTransaction.PTS__IT_PTS = Convert.ToDouble(dtbSP["IT_PTS"].ToString());
                    objSPTransaction.PTR__IT_PTR = Convert.ToDouble(dtbSP["IT_PTR"].ToString());
                    objSPTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dtbSP["IT_FreeQty"].ToString());

                    // RcvdPcs comes through IFNULL in the query, so it is never NULL and RcvdQty
                    // is always set, to 0 for a line never invoiced.
                    if (dtbSP["RcvdPcs"].ToString() != "" && dtbSP["RcvdPcs"] != null)
                    {
                        objSPTransaction.RcvdQty = Convert.ToDouble(dtbSP["RcvdPcs"].ToString());
                    }



                    // The totals and GST split below have no guard, so a NULL in any of them
                    // aborts the read as described above; of this group, only GSTPer, CessPer,
                    // CessAmt and HSNId tolerate NULL.
                    objSPTransaction.Total1__IT_Total1 = Convert.ToDouble(dtbSP["IT_Total1"].ToString());
                    objSPTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dtbSP["IT_DisPer"].ToString());
                    objSPTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dtbSP["IT_DisAmt"].ToString());
                    objSPTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dtbSP["IT_TaxablAmt"].ToString());
                    objSPTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dtbSP["IT_CGSTPer"].ToString());
                    objSPTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dtbSP["IT_CGSTAmt"].ToString());
                    objSPTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dtbSP["IT_SGSTPer"].ToString());
                    objSPTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dtbSP["IT_SGSTAmt"].ToString());
                    objSPTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dtbSP["IT_IGSTPer"].ToString());
                    objSPTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dtbSP["IT_IGSTAmt"].ToString());
                    objSPTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dtbSP["IT_TotalGST"].ToString());
                    if (dtbSP["IT_GSTPer"] != null && dtbSP["IT_GSTPer"].ToString() != "")
                    {
                        objSPTransaction.GSTPer__IT_GSTPer = Convert.ToDouble(dtbSP["IT_GSTPer"].ToString());
                    }
                    if (dtbSP["IT_CessPer"] != null && dtbSP["IT_CessPer"].ToString() != "")
                    {
                        objSPTransaction.CessPer__IT_CessPer = Convert.ToDouble(dtbSP["IT_CessPer"].ToString());
                    }
                    if (dtbSP["IT_CessAmt"] != null && dtbSP["IT_CessAmt"].ToString() != "")
                    {
                        objSPTransaction.CessAmt__IT_CessAmt = Convert.ToDouble(dtbSP["IT_CessAmt"].ToString());
                    }
                    // A NULL IT_HSNId leaves the property untouched, so the check below sees the
                    // object's starting value.
                    if (dtbSP["IT_HSNId"] != null && dtbSP["IT_HSNId"].ToString() != "")
                    {
                        objSPTransaction.HSNId__IT_HSNId = long.Parse(dtbSP["IT_HSNId"].ToString());
                    }

                    // A line with no tax code id of its own takes the id and code from the item's
                    // tax code row joined in query A; a line with its own id keeps it and takes
                    // that id's code.
                    if (objSPTransaction.HSNId__IT_HSNId == 0)
                    {
                        // Because query A is an inner join on the item's tax code, every row that
                        // reaches here carries that row's HM_Id.
                        if (dtbSP["HM_Id"] != null && dtbSP["HM_Id"].ToString() != "")
                        {
                            objSPTransaction.HSNId__IT_HSNId = long.Parse(dtbSP["HM_Id"].ToString());
                        }
                        objSPTransaction.HSNCode = dtbSP["HM_HSNCode"].ToString();
                    }
                    else
                    {
                        // LineHSNCode comes from a subquery that yields NULL when no g_hsn_master
                        // row has the line's id, so the code is then empty while the id stays set.
                        objSPTransaction.HSNCode = dtbSP["LineHSNCode"].ToString();
                    }

                    objSP.Add(objSPTransaction);

                }
                // Closed here on success; on failure the catch closes it instead.
                dtbSP.Close();
                return objSP;
            }
            catch (Exception Ex)
            {
                // The reader is still null if the failure came before ExecuteReader, for example
                // in ConnectForReader or Split, so it is checked before closing.
                if (dtbSP != null && !dtbSP.IsClosed) dtbSP.Close();
                // The message has the form "Err ~ ChallanDL ~
                // Read_Transaction_Data_ForInvoice_TALMERA()  :   <message> Source : <source>". The
                // exception does not propagate; the caller only sees the null.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log entry is written
                // only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Appends to ObjInvoice.ItemDetail rather than replacing it, so existing entries stay and
        /// ItemDetail must already hold a list; a null ItemDetail throws on the first row and is
        /// caught below. Nothing tells the caller that a failure happened.
        /// </summary>
        public void Read_Transaction_Data_Invoice(ref Challan ObjInvoice, long Id)
        {
            MySqlDataReader dtbInvoice = null;
            try
            {
                cn = objCmp.ConnectForReader();
                string SQLQuery;

                SQLQuery = "Select IT.*,I.Im_ItemName ItemName from challan_transaction IT, items I  ";
                
                // Filters on one numeric id written into the query text. There is no tax code join
                // here, so lines whose item lacks a tax code row are still returned, and every
                // entry gets Id__IT_Id equal to Id.
                SQLQuery += " WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id=" + Id + " ";
                // When the company setting reads "T", lines are ordered by item name; any other
                // value orders them by line number.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "T")
                {
                    SQLQuery += "order by I.IM_ItemName";
                }
                else
                {
                    SQLQuery += "order by IT.IT_SrNo";
                }
                MySqlCommand cmd = new MySqlCommand(SQLQuery, cn);
                dtbInvoice = cmd.ExecuteReader();

                while (dtbInvoice.Read())
                {
                    ChallanTransaction objInvoiceTransaction = new ChallanTransaction();
                    // As in the list method, unguarded columns abort the whole read on NULL
                    // through a FormatException.
                    objInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dtbInvoice["IT_Id"].ToString());
                    objInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dtbInvoice["IT_SrNo"].ToString());
                    objInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dtbInvoice["IT_ItemId"].ToString());
                    objInvoiceTransaction.ItemName = dtbInvoice["ItemName"].ToString();
                    objInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dtbInvoice["IT_Pcs"].ToString());
                    objInvoiceTransaction.Packing__IT_Packing = Convert.ToDouble(dtbInvoice["IT_Packing"].ToString());
                    objInvoiceTransaction.Cut__IT_Cut = Convert.ToDouble(dtbInvoice["IT_Cut"].ToString());
                    objInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dtbInvoice["IT_Mtrs"].ToString());
                    objInvoiceTransaction.RateType__IT_RateType = dtbInvoice["IT_RateType"].ToString();
                    objInvoiceTransaction.StockQty__IT_StockQty = Convert.ToDouble(dtbInvoice["IT_StockQty"].ToString());
                    objInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dtbInvoice["IT_InvQty"].ToString());
                    objInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dtbInvoice["IT_Rate"].ToString());
                    objInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dtbInvoice["IT_SubTotal"].ToString());
                    objInvoiceTransaction.Desc1__IT_Desc1 = dtbInvoice["IT_Desc1"].ToString();
                    objInvoiceTransaction.Desc2__IT_Desc2 = dtbInvoice["IT_Desc2"].ToString();
                    objInvoiceTransaction.Desc3__IT_Desc3 = dtbInvoice["IT_Desc3"].ToString();
                    objInvoiceTransaction.Desc4__IT_Desc4 = dtbInvoice["IT_Desc4"].ToString();
                    objInvoiceTransaction.Remark1__IT_Remark1 = dtbInvoice["IT_Remark1"].ToString();
                    objInvoiceTransaction.Remark2__IT_Remark2 = dtbInvoice["IT_Remark2"].ToString();
                    objInvoiceTransaction.Remark3__IT_Remark3 = dtbInvoice["IT_Remark3"].ToString();
                    objInvoiceTransaction.Remark4__IT_Remark4 = dtbInvoice["IT_Remark4"].ToString();
                    objInvoiceTransaction.Extra1__IT_Extra1 = dtbInvoice["IT_Extra1"].ToString();
                    objInvoiceTransaction.Extra2__IT_Extra2 = dtbInvoice["IT_Extra2"].ToString();
                    objInvoiceTransaction.Extra3__IT_Extra3 = dtbInvoice["IT_Extra3"].ToString();
                    objInvoiceTransaction.Extra4__IT_Extra4 = dtbInvoice["IT_Extra4"].ToString();
                    objInvoiceTransaction.StockRemarks__IT_StockRemarks = dtbInvoice["IT_StockRemarks"].ToString();

                    if (dtbInvoice["IT_RefId"] != null && dtbInvoice["IT_RefId"].ToString() != "")
                    {
                        objInvoiceTransaction.RefId__IT_refId = Convert.ToInt64(dtbInvoice["IT_RefId"].ToString());
                    }
                    if (dtbInvoice["IT_ChallanId"] != null && dtbInvoice["IT_ChallanId"].ToString() != "")
                    {
                        objInvoiceTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dtbInvoice["IT_ChallanId"].ToString());
                    }
                    if (dtbInvoice["It_OrderId"] != null && dtbInvoice["IT_OrderId"].ToString() != "")
                    {
                        objInvoiceTransaction.OrderId__IT_OrderId = Convert.ToInt64(dtbInvoice["IT_OrderId"].ToString());
                    }
                    objInvoiceTransaction.RefType__IT_RefType = dtbInvoice["IT_RefType"].ToString();
                    objInvoiceTransaction.Cleared__IT_Cleared = dtbInvoice["IT_CLeared"].ToString();
                    objInvoiceTransaction.ManualClear__IT_ManualCLeared = dtbInvoice["IT_ManualCLeared"].ToString();

                    objInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dtbInvoice["IT_DisPer"].ToString());
                    objInvoiceTransaction.VatPer__IT_VatPer = Convert.ToDouble(dtbInvoice["IT_VatPer"].ToString());
                    objInvoiceTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dtbInvoice["IT_AddTaxPer"].ToString());
                    objInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dtbInvoice["IT_DisAmt"].ToString());
                    objInvoiceTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(dtbInvoice["IT_VatAmt"].ToString());
                    objInvoiceTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dtbInvoice["IT_AddtaxAmt"].ToString());
                    objInvoiceTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dtbInvoice["IT_ToatalRare1"].ToString());
                    objInvoiceTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dtbInvoice["IT_ToatalRare2"].ToString());
                    objInvoiceTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dtbInvoice["IT_ToatalRare3"].ToString());
                    objInvoiceTransaction.MRP__IT_MRP = Convert.ToDouble(dtbInvoice["IT_MRP"].ToString());
                    objInvoiceTransaction.PTS__IT_PTS = Convert.ToDouble(dtbInvoice["IT_PTS"].ToString());
                    objInvoiceTransaction.PTR__IT_PTR = Convert.ToDouble(dtbInvoice["IT_PTR"].ToString());
                    objInvoiceTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dtbInvoice["IT_FreeQty"].ToString());
                    // Only this method reads IT_Flag, IT_MfgDate and IT_Godown, and only the list
                    // method reads the GST, cess and tax code fields. IT_Flag has no NULL guard,
                    // so a NULL here aborts the read.
                    objInvoiceTransaction.Flag__IT_Flag = Convert.ToInt32(dtbInvoice["IT_Flag"].ToString());

                    // The date passes through its text form, which Convert.ToDateTime parses under
                    // the current culture; a NULL date leaves the property as the object holds it.
                    if (dtbInvoice["IT_MfgDate"].ToString() != "" && dtbInvoice["IT_MfgDate"] != null)
                    {
                        objInvoiceTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dtbInvoice["IT_MfgDate"].ToString());

                    }
                    // Godown is always a string afterwards, because NULL and empty both become "".
                    if (dtbInvoice["IT_Godown"] != null && dtbInvoice["IT_Godown"].ToString() != "")
                    {
                        objInvoiceTransaction.Godown__IT_Godown = dtbInvoice["IT_Godown"].ToString();
                    }
                    else
                    {
                        objInvoiceTransaction.Godown__IT_Godown = "";
                    }
                    // Rows are added in the order chosen above, one per reader row.
                    ObjInvoice.ItemDetail.Add(objInvoiceTransaction);
                }
                dtbInvoice.Close();
            }
            catch (Exception Ex)
            {
                // Rows added before the failure remain in ObjInvoice.ItemDetail, so the caller can
                // be left with a partial list and no sign of the error beyond the message box and
                // log.
                if (dtbInvoice != null && !dtbInvoice.IsClosed) dtbInvoice.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
