/*
 * Reads invoice data from MySQL for the invoice data layer: the detail lines of one invoice as
 * typed objects, the distinct item ids used by a set of invoices, and per customer and supplier
 * billing totals as a DataTable. All three methods run their queries on the shared class
 * connection cn. The first and last methods set cn from objCmp.ConnectForReader before querying,
 * while Read_ItemId uses cn as it already stands, so it depends on an earlier call having set it.
 * The first two methods catch every exception, show it in a message box, write it to the exception
 * log and then return; the third method lets exceptions reach its caller.
 */
using ABM6_Invoice.Defination;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using LorraTor;
using MySql.Data.MySqlClient;
using Weldano;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region ***************** declarations *****************

        #endregion

        #region ***************************** Transaction fuctions ********************

        /// <summary>
        /// Returns the detail lines of the invoice whose IT_Id equals Id, ordered by IT_OrderId and
        /// then IT_SRNo, so lines grouped under one order keep their serial order. The comma joins
        /// act as inner joins, so a line appears only if its item, that item's group row in items,
        /// its HSN row and its unit row all exist. No matching rows gives an empty list, while any
        /// failure gives null, so callers can tell "no lines" apart from "read failed".
        /// </summary>
        public List<InvoiceTransaction> Read_TransactionNew_LR(long Id)
        {
            // Declared outside the try so the finally block can close the reader on both the
            // success path and the error path.
            MySqlDataReader dr = null;
            try
            {
                // Reassigns the shared cn field, so other methods that use cn afterwards see this
                // connection.
                cn = objCmp.ConnectForReader();

                List<InvoiceTransaction> ObjItemTransactionList = new List<InvoiceTransaction>();

                string strSql = "select IT.*,I.IM_ItemName ItemName,I.IM_Extra3 CompanyName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,H.HM_HSNCode HSNCode,UM.UM_Unit Unit ";
                strSql += " from  invoice_transaction IT, items I, items G , g_hsn_master H ,unit_master UM   ";
                strSql += " where IT.IT_ItemId = I.IM_ItemId  and IT.IT_HSNId = H.HM_Id and I.IM_GrpNo = G.IM_ItemId and IT.IT_UnitId = UM.UM_Id   ";
                strSql +=@" and  IT.IT_Id = " + Id + " ";
                strSql += "    order by IT.IT_OrderId,IT.IT_SRNo";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                dr = cmd.ExecuteReader();

                while (dr.Read() == true)
                {
                    InvoiceTransaction objItemTransaction = new InvoiceTransaction();

                    // Each unguarded numeric column must be non-NULL. A NULL becomes an empty
                    // string through ToString, the Convert call then throws a FormatException, and
                    // the whole read ends in the catch block and returns null.
                    objItemTransaction.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());

                    objItemTransaction.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());

                    // A reader returns DBNull.Value rather than null for SQL NULL, and
                    // DBNull.Value converts to an empty string. The empty-string test is therefore
                    // what skips NULL here, leaving Flag at its default value.
                    if (dr["IT_Flag"] != null && dr["IT_Flag"].ToString() != "")
                        objItemTransaction.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());

                    objItemTransaction.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());

                    objItemTransaction.ItemId1__IT_ItemId1 = Convert.ToInt64(dr["IT_ItemId1"].ToString());

                    objItemTransaction.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());

                    objItemTransaction.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());

                    objItemTransaction.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());

                    objItemTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());

                    objItemTransaction.RateType__IT_RateType = dr["IT_RateType"].ToString();

                    objItemTransaction.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());

                    objItemTransaction.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());

                    objItemTransaction.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());

                    objItemTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());

                    objItemTransaction.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();

                    objItemTransaction.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();

                    objItemTransaction.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();

                    objItemTransaction.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    objItemTransaction.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();

                    objItemTransaction.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();

                    objItemTransaction.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();

                    objItemTransaction.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();

                    objItemTransaction.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();

                    objItemTransaction.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();

                    objItemTransaction.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();

                    objItemTransaction.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();

                    objItemTransaction.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();

                    // RefId, ChallanId, OrderId and UnitId are optional links. When the column is
                    // NULL, the property keeps its default value instead of causing an error.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                        objItemTransaction.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());

                    if (dr["IT_ChallanId"] != null && dr["IT_ChallanId"].ToString() != "")
                        objItemTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());

                    if (dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != "")
                        objItemTransaction.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());

                    if (dr["IT_UnitId"] != null && dr["IT_UnitId"].ToString() != "")
                        objItemTransaction.UnitId__IT_UnitId = Convert.ToInt32(dr["IT_UnitId"].ToString());

                    if (dr["Unit"] != null && dr["Unit"].ToString() != "")
                        objItemTransaction.Unit = dr["Unit"].ToString();

                    // Godown is set explicitly to an empty string when NULL, so the property is
                    // never left holding a value from its own initialiser.
                    if (dr["IT_Godown"] != null && dr["IT_Godown"].ToString() != "")
                        objItemTransaction.Godown__IT_Godown = dr["IT_Godown"].ToString();
                    else
                        objItemTransaction.Godown__IT_Godown = "";

                    objItemTransaction.RefType__IT_RefType = dr["IT_RefType"].ToString();

                    objItemTransaction.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();

                    objItemTransaction.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();


                    // Dates are parsed from their string form with Convert.ToDateTime, which reads
                    // the text using the current culture. A NULL date is skipped and the property
                    // keeps its default value.
                    if (dr["IT_ExpDate"] != null && dr["IT_ExpDate"].ToString() != "")
                    {
                        objItemTransaction.ExpDate__IT_ExpDate = Convert.ToDateTime(dr["IT_ExpDate"].ToString());
                    }

                    if (dr["IT_CustRefDate"] != null && dr["IT_CustRefDate"].ToString() != "")
                    {
                        objItemTransaction.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dr["IT_CustRefDate"].ToString());
                    }

                    objItemTransaction.CustRefNo__IT_CustRefNo = dr["IT_CustRefNo"].ToString();

                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        objItemTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }

                    // Tax, rate and price columns below must be non-NULL for the same reason as
                    // the quantity columns above.
                    objItemTransaction.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());

                    objItemTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());

                    objItemTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());

                    objItemTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());

                    objItemTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());

                    objItemTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());

                    objItemTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());

                    objItemTransaction.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());

                    objItemTransaction.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());

                    objItemTransaction.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());

                    objItemTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());

                    if (dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null)
                    {
                        objItemTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }

                    if (dr["ItemName"] != null && dr["ItemName"].ToString() != "")
                        objItemTransaction.ItemName = dr["ItemName"].ToString();

                    if (dr["GroupNo"] != null && dr["GroupNo"].ToString() != "")
                        objItemTransaction.GroupNo = Convert.ToInt64(dr["GroupNo"].ToString());

                    if (dr["GroupName"] != null && dr["GroupName"].ToString() != "")
                        objItemTransaction.GrpName = dr["GroupName"].ToString();

                    objItemTransaction.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());

                    objItemTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());

                    objItemTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());

                    objItemTransaction.DisPer1__IT_DisPer1 = Convert.ToDouble(dr["IT_DisPer1"].ToString());

                    objItemTransaction.DisAmt1__IT_DisAmt1 = Convert.ToDouble(dr["IT_DisAmt1"].ToString());

                    objItemTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());

                    objItemTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());

                    objItemTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());

                    objItemTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());

                    objItemTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());

                    objItemTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());

                    objItemTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());

                    objItemTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());

                    // GST percent and the cess values may be NULL. In that case they stay at their
                    // defaults, so a line without cess reads as zero cess only if the property's
                    // default is zero.
                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                        objItemTransaction.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());

                    if (dr["IT_CessPer"] != null && dr["IT_CessPer"].ToString() != "")
                        objItemTransaction.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());

                    if (dr["IT_CessAmt"] != null && dr["IT_CessAmt"].ToString() != "")
                        objItemTransaction.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());

                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                        objItemTransaction.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());

                    // HSNId falls back to 0 and HSNCode falls back to an empty string, so both are
                    // always assigned for every row.
                    if (dr["IT_HSNId"] != null && dr["IT_HSNId"].ToString() != "")
                        objItemTransaction.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());                        
                    else
                        objItemTransaction.HSNId__IT_HSNId = 0;

                    if (dr["HSNCode"] != null && dr["HSNCode"].ToString() != "")
                        objItemTransaction.HSNCode = dr["HSNCode"].ToString();
                    else
                        objItemTransaction.HSNCode = "";

                    objItemTransaction.Color__IT_Color = dr["IT_Color"].ToString();

                    objItemTransaction.ColorIds__IT_ColorIds = dr["IT_ColorIds"].ToString();

                    objItemTransaction.Size__IT_Size = dr["IT_Size"].ToString();

                    objItemTransaction.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    // Convert.ToBoolean on text accepts only "True" or "False", ignoring case. Any
                    // other text, including the empty string from NULL, throws and fails the whole
                    // read.
                    objItemTransaction.IsExportIGST__IT_IsExportIGST = Convert.ToBoolean(dr["IT_IsExportIGST"].ToString());

                    // The size-wise quantities from XS up to 10XL are each read as a double, and
                    // each must be non-NULL.
                    objItemTransaction.XS__IT_XS = Convert.ToDouble(dr["IT_XS"].ToString());

                    objItemTransaction.S__IT_S = Convert.ToDouble(dr["IT_S"].ToString());

                    objItemTransaction.M__IT_M = Convert.ToDouble(dr["IT_M"].ToString());

                    objItemTransaction.L__IT_L = Convert.ToDouble(dr["IT_L"].ToString());

                    objItemTransaction.XL__IT_XL = Convert.ToDouble(dr["IT_XL"].ToString());

                    objItemTransaction.TwoXL__IT_2XL = Convert.ToDouble(dr["IT_2XL"].ToString());

                    objItemTransaction.ThreeXL__IT_3XL = Convert.ToDouble(dr["IT_3XL"].ToString());

                    objItemTransaction.FourXL__IT_4XL = Convert.ToDouble(dr["IT_4XL"].ToString());

                    objItemTransaction.FiveXL__IT_5XL = Convert.ToDouble(dr["IT_5XL"].ToString());

                    objItemTransaction.SixXL__IT_6XL = Convert.ToDouble(dr["IT_6XL"].ToString());

                    objItemTransaction.SevenXL__IT_7XL = Convert.ToDouble(dr["IT_7XL"].ToString());

                    objItemTransaction.EightXL__IT_8XL = Convert.ToDouble(dr["IT_8XL"].ToString());

                    objItemTransaction.NineXL__IT_9XL = Convert.ToDouble(dr["IT_9XL"].ToString());

                    objItemTransaction.TenXL__IT_10XL = Convert.ToDouble(dr["IT_10XL"].ToString());

                    ObjItemTransactionList.Add(objItemTransaction);
                }

                // Closing here frees the connection for the caller's next command before the list
                // is returned. The finally block closes the reader again, which has no further
                // effect.
                dr.Close();
                return ObjItemTransactionList;
            }
            catch (Exception ex)
            {
                // The message carries the class name, this method's name, the exception text and
                // its source, so a log entry shows where the failure happened.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers must check for null, since a failed read does not return an empty list.
                return null;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }
        /// <summary>
        /// Fills the caller's table with each distinct IT_ItemId found in the invoices listed in
        /// Ids, a comma-separated string. Fill adds rows to the DataTable that is passed in and
        /// does not replace it, so the caller must supply an existing table. On error the table
        /// keeps any rows already added, and the failure is shown and logged.
        /// </summary>
        public void Read_ItemId(ref DataTable dt, string Ids)
        {
            try
            {
                // Each comma-separated piece becomes its own parameter. For example, "5, 9" gives
                // @Id0 = "5" and @Id1 = "9", which produces IN (@Id0,@Id1). An empty Ids string
                // still yields one piece, bound to an empty string.
                string[] IdList = Ids.Split(',');
                List<string> ParamNames = new List<string>();
                for (int i = 0; i < IdList.Length; i++)
                    ParamNames.Add("@Id" + i);

                string SqlTxQry = "   select IT_ItemId  ";

                SqlTxQry += " from  invoice_transaction ";

                SqlTxQry += " where IT_Id in (" + string.Join(",", ParamNames) + ") ";

                // Grouping by IT_ItemId reduces the result to one row per item, even when an item
                // appears on many lines or in many invoices.
                SqlTxQry += " group by IT_ItemId";

                MySqlDataAdapter Adp = new MySqlDataAdapter(SqlTxQry, cn);

                // Pieces are trimmed before binding, so spaces after the commas do not become part
                // of the values.
                for (int i = 0; i < IdList.Length; i++)
                    Adp.SelectCommand.Parameters.AddWithValue(ParamNames[i], IdList[i].Trim());

                Adp.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds one row per customer and supplier pair, totalling bill amounts and received
        /// amounts from invoice_master for invoices whose prefix is neither SR nor AC. The
        /// customer's name and address details come from account_detail. Exceptions are not caught
        /// here and pass straight to the caller.
        /// </summary>
        public void Read_CustomerWise_SupplierWise(InvoiceFilter ObjInvoiceFilter,ref DataTable dtInvoice)
        {
            string Fromdate =ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
            string ToDate =ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

            // The ref argument is replaced with a new table, so any table the caller passed in is
            // discarded and is not filled.
            dtInvoice = new DataTable();
             

            cn = objCmp.ConnectForReader();

            string SqlTxQry = "   ";

            // PendingAmt is the summed bill amount minus the summed net amount. For example, bills
            // of 1000 and 500 with net amounts of 800 and 0 give BillAmt 1500, RcvdAmt 800 and
            // PendingAmt 700.
            SqlTxQry += " select sum(IM_BillAmt) BillAmt,sum(IM_NetAmt) RcvdAmt,(sum(IM_BillAmt) - sum(IM_NetAmt)) PendingAmt, AM.AM_AccName CustName , AM1.AM_AccName SuppName, " + Environment.NewLine;
            SqlTxQry +="  IM_CustId,IM_SuppId,IM_AgentId, " + Environment.NewLine;
            SqlTxQry += "  AD.AD_City City  , AD.AD_PrintingAddress  Address ,AD.AD_Pin Pin,AD_GState State,AD.AD_CtPerson1 CtPerson ,AD.AD_CtMob1 Mobile1,AD_CGSTNo GSTNo " + Environment.NewLine;
            // account_master is joined twice: alias AM supplies the customer name and alias AM1
            // supplies the supplier name. Only invoices that have a matching account_detail row
            // for the customer are counted.
            SqlTxQry += "  from   account_master AM1   ,account_master AM ,  account_detail AD ,invoice_master IM   " + Environment.NewLine;
            SqlTxQry += "  where IM.IM_CustId = AM.AM_AccId and  IM.IM_SuppId  = AM1.AM_AccId  " + Environment.NewLine;
            SqlTxQry += "   and IM.IM_CustId  = AD.AD_AccId  " + Environment.NewLine;
            SqlTxQry += "  AND  IM_Prefix not in ('SR','AC') " + Environment.NewLine;

            

            // Each id filter is added only when its value is non-zero, so 0 means "no filter" for
            // the party, customer, agent, supplier and supplier-party fields.
            if (ObjInvoiceFilter.PartyId != 0)
            {
                SqlTxQry += " and IM.IM_CPartyId=" + ObjInvoiceFilter.PartyId + "";
            }
            
            if (ObjInvoiceFilter.CustId != 0)
            {
                SqlTxQry += " and IM.IM_CustId =" + ObjInvoiceFilter.CustId + "";
            }
            if (ObjInvoiceFilter.AgentId != 0)
            {
                SqlTxQry += " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId;
            }
           
            if (ObjInvoiceFilter.SuppId != 0)
            {
                SqlTxQry += " and IM.IM_SuppId=" + ObjInvoiceFilter.SuppId;
            }

            if (ObjInvoiceFilter.SuppPartyId != 0)
            {
                SqlTxQry += " and IM.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
            }

            // A null City still passes this test. The filter is then added and bound to an empty
            // string through the ?? operator, which matches only rows with an empty AD_City.
            if (ObjInvoiceFilter.City != "")
            {
                SqlTxQry += " and   AD.AD_City =@City";
            }

            

            // Rows are grouped by customer and supplier, so a customer billed through two
            // suppliers produces two rows. The rows are sorted by customer name and then supplier
            // name.
            SqlTxQry += " group by IM.IM_CustId,IM.IM_SuppId " + Environment.NewLine;
            SqlTxQry += "  order by AM.AM_AccName,AM1.AM_AccName " + Environment.NewLine;

            MySqlDataAdapter Adp = new MySqlDataAdapter(SqlTxQry, cn);

            if (ObjInvoiceFilter.City != "")
                Adp.SelectCommand.Parameters.AddWithValue("@City", ObjInvoiceFilter.City ?? "");

            Adp.Fill(dtInvoice);

            // The connection is closed only when Fill completes without an exception, because this
            // method has no finally block.
            cn.Close();
        }
        #endregion
    }
}
