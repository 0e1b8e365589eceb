/*
 * Reads and updates order, challan and invoice rows in MySQL for this partial OrderDL class.
 * BuildIdParameters turns a comma-separated id string into bound parameters, and the two read
 * methods splice those into an IN list. The methods share the class field cn: most of them first
 * set it through objCmp.ConnectForReader(0), but Read_ItemId uses whatever cn already holds.
 * Except in ManualClear_Bill, exceptions are caught, shown in a message box, written through
 * oGlobal.objLog and turned into a null, false or plain return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using Weldano;
namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region " Private Functions "
        private static string BuildIdParameters(MySqlCommand cm, string Ids)
        {
            List<string> names = new List<string>();
            // A null Ids is treated as empty, so it adds no parameters and the method returns an
            // empty string.
            foreach (string part in (Ids ?? "").Split(','))
            {
                string id = part.Trim();
                if (id == "")
                {
                    continue;
                }
                // The next number comes from names.Count rather than the loop position, so skipped
                // blanks leave no gaps in the numbering.
                string name = "@Id" + names.Count;
                cm.Parameters.AddWithValue(name, id);
                names.Add(name);
            }
            return string.Join(",", names);
        }
        #endregion " Private Functions "

        #region "Public Functions "
        /// <summary>
        /// Returns the order_transaction rows whose IT_Id is in Ids, sorted by IT_SRNo and mapped
        /// field by field into OrderTransaction objects. If nothing matches, the result is an empty
        /// list; if anything fails, the result is null.
        /// </summary>
        public List<IxveRix.Defination.OrderTransaction> Read_TransactionNew_LR(string Ids)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<IxveRix.Defination.OrderTransaction> lst = new List<IxveRix.Defination.OrderTransaction>();
                String str;
                MySqlCommand cm = new MySqlCommand();
                cm.Connection = cn;
                str = "select IT.*    ";
                str += " from  order_transaction IT   ";
                // Only the placeholder names go into the SQL text, while the id values go in
                // through cm.Parameters. That is why BuildIdParameters must run on this same
                // command before it executes.
                str = str + " where  IT.IT_Id in (" + BuildIdParameters(cm, Ids) + ")";
                str += "    order by IT.IT_SRNo";
                cm.CommandText = str;
                MySqlDataReader dt = cm.ExecuteReader();

                while (dt.Read())
                {

                    IxveRix.Defination.OrderTransaction ord = new IxveRix.Defination.OrderTransaction();
                    ord.Id__IT_Id = System.Convert.ToInt64(dt["IT_Id"].ToString());
                    ord.SrNo__IT_SrNo = System.Convert.ToInt32(dt["IT_SrNo"].ToString());
                    // A database NULL comes back as DBNull.Value, whose ToString() is "". The
                    // empty-string test is therefore what skips NULL columns, leaving the property
                    // at its default. Columns converted without this test throw on NULL, and the
                    // catch below then makes the whole call return null.
                    if (dt["IT_Flag"] != null && dt["IT_Flag"].ToString() != "")
                    {
                        ord.Flag__IT_Flag = System.Convert.ToInt32(dt["IT_Flag"].ToString());
                    }
                    ord.ItemId__IT_ItemId = System.Convert.ToInt32(dt["IT_ItemId"].ToString());
                    ord.ItemId1__IT_ItemId1 = System.Convert.ToInt32(dt["IT_ItemId1"].ToString());
                    ord.Pcs__IT_Pcs = System.Convert.ToDouble(dt["IT_Pcs"].ToString());
                    ord.Packing__IT_Packing = System.Convert.ToDouble(dt["IT_Packing"].ToString());
                    ord.Cut__IT_Cut = System.Convert.ToDouble(dt["IT_Cut"].ToString());
                    ord.Mtrs__IT_Mtrs = System.Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    ord.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    ord.StockQty__IT_StockQty = System.Convert.ToDouble(dt["IT_StockQty"].ToString());
                    ord.InvQty__IT_InvQty = System.Convert.ToDouble(dt["IT_InvQty"].ToString());
                    ord.Rate__IT_Rate = System.Convert.ToDouble(dt["IT_Rate"].ToString());
                    ord.SubTotal__IT_SubTotal = System.Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    ord.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    ord.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    ord.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    ord.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    ord.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    ord.Remark2__IT_Remark2 = dt["IT_Remark2"].ToString();
                    ord.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();
                    ord.Remark4__IT_Remark4 = dt["IT_Remark4"].ToString();
                    ord.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    ord.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    ord.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    ord.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();
                    ord.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();
                    if (dt["IT_RefId"] != null && dt["IT_RefId"].ToString() != "")
                    {
                        ord.RefId__IT_refId = System.Convert.ToInt64(dt["IT_RefId"].ToString());
                    }
                    if (dt["IT_ChallanId"] != null && dt["IT_ChallanId"].ToString() != "")
                    {
                        ord.ChallanId__IT_ChallanId = System.Convert.ToInt64(dt["IT_ChallanId"].ToString());
                    }
                    if (dt["It_OrderId"] != null && dt["IT_OrderId"].ToString() != "")
                    {
                        ord.OrderId__IT_OrderId = System.Convert.ToInt64(dt["IT_OrderId"].ToString());
                    }
                    if (dt["IT_UnitId"] != null && dt["IT_UnitId"].ToString() != "")
                    {
                        ord.UnitId__IT_UnitId = System.Convert.ToInt32(dt["IT_UnitId"].ToString());
                    }
                    // A NULL or empty godown is stored as "" rather than left at the property
                    // default.
                    if (dt["IT_Godown"] != null && dt["IT_Godown"].ToString() != "")
                    {
                        ord.Godown__IT_Godown = dt["IT_Godown"].ToString();
                    }
                    else
                    {
                        ord.Godown__IT_Godown = "";
                    }
                    ord.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    ord.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    ord.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();
                    if (dt["IT_ExpDate"] != null && dt["IT_ExpDate"].ToString() != "")
                    {
                        ord.ExpDate__IT_ExpDate = System.Convert.ToDateTime(dt["IT_ExpDate"].ToString());
                    }
                    if (dt["IT_CustRefDate"] != null && dt["IT_CustRefDate"].ToString() != "")
                    {
                        ord.CustRefDate__IT_CustRefDate = System.Convert.ToDateTime(dt["IT_CustRefDate"].ToString());
                    }
                    ord.CustRefNo__IT_CustRefNo = dt["IT_CustRefNo"].ToString();
                    if (dt["IT_MfgDate"] != null && dt["IT_MfgDate"].ToString() != "")
                    {
                        ord.MfgDate__IT_MfgDate = System.Convert.ToDateTime(dt["IT_MfgDate"].ToString());
                    }
                    ord.VatPer__IT_VatPer = System.Convert.ToDouble(dt["IT_VatPer"].ToString());
                    ord.AddTaxPer__IT_AddTaxPer = System.Convert.ToDouble(dt["IT_AddTaxPer"].ToString());
                    ord.VatAmt__IT_VatAmt = System.Convert.ToDouble(dt["IT_VatAmt"].ToString());
                    ord.AddtaxAmt__IT_AddtaxAmt = System.Convert.ToDouble(dt["IT_AddtaxAmt"].ToString());
                    ord.ToatalRare1__IT_ToatalRare1 = System.Convert.ToDouble(dt["IT_ToatalRare1"].ToString());
                    ord.ToatalRare2__IT_ToatalRare2 = System.Convert.ToDouble(dt["IT_ToatalRare2"].ToString());
                    ord.ToatalRare3__IT_ToatalRare3 = System.Convert.ToDouble(dt["IT_ToatalRare3"].ToString());
                    ord.MRP__IT_MRP = System.Convert.ToDouble(dt["IT_MRP"].ToString());
                    ord.PTS__IT_PTS = System.Convert.ToDouble(dt["IT_PTS"].ToString());
                    ord.PTR__IT_PTR = System.Convert.ToDouble(dt["IT_PTR"].ToString());
                    ord.FreeQty__IT_FreeQty = System.Convert.ToDouble(dt["IT_FreeQty"].ToString());
                    ord.Total1__IT_Total1 = System.Convert.ToDouble(dt["IT_Total1"].ToString());
                    ord.DisPer__IT_DisPer = System.Convert.ToDouble(dt["IT_DisPer"].ToString());
                    ord.DisAmt__IT_DisAmt = System.Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    ord.DisPer1__IT_DisPer1 = System.Convert.ToDouble(dt["IT_DisPer1"].ToString());
                    ord.DisAmt1__IT_DisAmt1 = System.Convert.ToDouble(dt["IT_DisAmt1"].ToString());
                    ord.TaxablAmt__IT_TaxablAmt = System.Convert.ToDouble(dt["IT_TaxablAmt"].ToString());
                    ord.CGSTPer__IT_CGSTPer = System.Convert.ToDouble(dt["IT_CGSTPer"].ToString());
                    ord.CGSTAmt__IT_CGSTAmt = System.Convert.ToDouble(dt["IT_CGSTAmt"].ToString());
                    ord.SGSTPer__IT_SGSTPer = System.Convert.ToDouble(dt["IT_SGSTPer"].ToString());
                    ord.SGSTAmt__IT_SGSTAmt = System.Convert.ToDouble(dt["IT_SGSTAmt"].ToString());
                    ord.IGSTPer__IT_IGSTPer = System.Convert.ToDouble(dt["IT_IGSTPer"].ToString());
                    ord.IGSTAmt__IT_IGSTAmt = System.Convert.ToDouble(dt["IT_IGSTAmt"].ToString());
                    ord.TotalGST__IT_TotalGST = System.Convert.ToDouble(dt["IT_TotalGST"].ToString());
                    if (dt["IT_GSTPer"] != null && dt["IT_GSTPer"].ToString() != "")
                    {
                        ord.GSTPer__IT_GSTPer = System.Convert.ToDouble(dt["IT_GSTPer"].ToString());
                    }
                    if (dt["IT_CessPer"] != null && dt["IT_CessPer"].ToString() != "")
                    {
                        ord.CessPer__IT_CessPer = System.Convert.ToDouble(dt["IT_CessPer"].ToString());
                    }
                    if (dt["IT_CessAmt"] != null && dt["IT_CessAmt"].ToString() != "")
                    {
                        ord.CessAmt__IT_CessAmt = System.Convert.ToDouble(dt["IT_CessAmt"].ToString());
                    }
                    if (dt["IT_GSTPer"] != null && dt["IT_GSTPer"].ToString() != "")
                    {
                        ord.GSTPer__IT_GSTPer = System.Convert.ToDouble(dt["IT_GSTPer"].ToString());
                    }
                    // A missing HSN id is stored as 0.
                    if (dt["IT_HSNId"] != null && dt["IT_HSNId"].ToString() != "")
                    {
                        ord.HSNId__IT_HSNId = long.Parse(dt["IT_HSNId"].ToString());
                    }
                    else
                    {
                        ord.HSNId__IT_HSNId = 0;
                    }
                    ord.Color__IT_Color = dt["IT_Color"].ToString();
                    ord.ColorIds__IT_ColorIds = dt["IT_ColorIds"].ToString();
                    ord.Size__IT_Size = dt["IT_Size"].ToString();
                    ord.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    // Convert.ToBoolean(string) accepts only "True" or "False" text, ignoring case
                    // and surrounding spaces. Any other text throws, and the catch then makes the
                    // whole call return null.
                    ord.IsExportIGST__IT_IsExportIGST = System.Convert.ToBoolean(dt["IT_IsExportIGST"].ToString());

                    lst.Add(ord);
                }
                dt.Close();
                return lst;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <class> ~ <method>() : <message> Source :
                // <source>". It is shown to the user before it is logged, and null is returned so
                // that callers can tell a failure from an empty result.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Sets IM_Cleared and IM_ManualCLeared on one order_master row to the same Flag. A null
        /// Flag becomes "". There is no try/catch here, so database errors reach the caller.
        /// </summary>
        public void ManualClear_Bill(Int64 Id, string Flag)
        {
            cn = objCmp.ConnectForReader(0);
            DataTable dt = new DataTable();
            string str = "";
            // Id is an Int64, so concatenating it adds only digits. The single @Flag parameter
            // fills both placeholders.
            str = "update order_master SET IM_Cleared = @Flag,IM_ManualCLeared = @Flag   where IM_Id=" + Id + " ;";
            MySqlDataAdapter da = new MySqlDataAdapter(str, cn);
            da.SelectCommand.Parameters.AddWithValue("@Flag", Flag ?? "");
            // The update runs through the adapter's select command, so Fill executes it and dt
            // receives no rows.
            da.Fill(dt);
        }

        /// <summary>
        /// Returns true when the order is referenced by any invoice_transaction or
        /// challan_transaction row, checking invoices first and stopping at the first hit. An error
        /// also returns false, which is the same value as an order with no references.
        /// </summary>
        public bool Validate_OrderDelete_LR(Int64 Id)
        {
            try
            {
                bool blnReturn = false;
                cn = objCmp.ConnectForReader(0);

                String str;
                int cnt;
                str = "select count(*) from invoice_transaction where   IT_OrderId = " + Id;
                MySqlCommand cm = new MySqlCommand(str, cn);
                cnt = int.Parse(cm.ExecuteScalar().ToString());
                // !(cnt <= 0) means cnt > 0, meaning at least one row points at this order.
                if (!(cnt <= 0))
                {
                    blnReturn = true;
                    return blnReturn;
                }

                str = "select count(*) from challan_transaction where   IT_OrderId = " + Id;
                cm = new MySqlCommand(str, cn);
                cnt = int.Parse(cm.ExecuteScalar().ToString());
                if (!(cnt <= 0))
                {
                    blnReturn = true;
                    return blnReturn;
                }

                return blnReturn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Uses Charges01Amt as the rate and works out an amount from it. It writes the rate and
        /// amount into the order's challan, purchase-challan and invoice lines, then recomputes the
        /// invoice_master totals and the amount in words. The id it finds is returned through
        /// InvoiceId, which is 0 when no invoice line matches.
        /// </summary>
        public void Update_RateIn_LR_Invoice(IxveRix.Defination.Order ObjOrder, ref Int64 InvoiceId)
        {
            try
            {
                double dblAmt, dblAmount;
                string str;
                MySqlCommand cm;
                MySqlDataReader dt;
                dblAmt = ObjOrder.Charges01Amt__IM_Charges01Amt;
                dblAmount = dblAmt;
                // The Note2 text must match exactly, including its spelling. For "Rate * Weight"
                // with Mtrs 12.5 and rate 3.333, the amount is 41.6625, which rounds to 41.66. Any
                // other Note2 keeps the amount equal to the rate, without rounding.
                if (ObjOrder.Note2__IM_Note2 == "Rate * Weight")
                {
                    dblAmount = ObjOrder.Mtrs__IM_Mtrs * dblAmt;
                    dblAmount = Math.Round(dblAmount, 2, MidpointRounding.AwayFromZero);

                }
                else if (ObjOrder.Note2__IM_Note2 == "Rate * Packgaes")
                {
                    dblAmount = ObjOrder.Pcs__IM_Pcs * dblAmt;
                    dblAmount = Math.Round(dblAmount, 2, MidpointRounding.AwayFromZero);
                }

                cn = objCmp.ConnectForReader(0);

                // Two statements go in one command: challan_master's bill amount becomes the new
                // amount plus charges 2, 3, 4, 5, 7 and 8, and every challan line of the order
                // gets the new subtotal, Total1 and rate.
                str = "update  challan_master  set IM_CustId = " + ObjOrder.CustomerId__IM_CustId + ", IM_BillAMt = (" + dblAmount + " + IM_Chrg2Amt + IM_Chrg3Amt + IM_Chrg4Amt + IM_Chrg5Amt +IM_Chrg7Amt + IM_Chrg8Amt) where   IM_OrderId = " + ObjOrder.Id__IM_Id + ";" + Environment.NewLine;
                str += "update challan_transaction  set IT_SubTotal = " + dblAmount + ",IT_Total1 = " + dblAmount + ",IT_Rate = " + dblAmt + " where   IT_ORderId = " + ObjOrder.Id__IM_Id;
                cm = new MySqlCommand(str, cn);
                cm.ExecuteNonQuery();

                // Purchase-challan lines also get IT_TaxablAmt set to the same amount.
                str = "update purchasechallan_transaction  set IT_SubTotal = " + dblAmount + ",IT_TaxablAmt = " + dblAmount + ",IT_Total1 = " + dblAmount + ",IT_Rate = " + dblAmt + " where   IT_ORderId = " + ObjOrder.Id__IM_Id;
                cm = new MySqlCommand(str, cn);
                cm.ExecuteNonQuery();

                // Only invoice lines with IT_ChallanId = 0 are changed, and only their subtotal
                // and rate.
                str = "update invoice_transaction  set IT_SubTotal = " + dblAmount + ",IT_Rate = " + dblAmt + " where   IT_OrderId = " + ObjOrder.Id__IM_Id + " and IT_ChallanId = 0";
                cm = new MySqlCommand(str, cn);
                cm.ExecuteNonQuery();

                // InvoiceId is reset to 0 before reading. If several rows match, the IT_Id of the
                // last one read is kept; if none match, it stays 0 and the invoice_master step is
                // skipped.
                str = " select IT_Id from invoice_transaction where   IT_OrderId = " + ObjOrder.Id__IM_Id + " and IT_ChallanId = 0 ";
                cm = new MySqlCommand(str, cn);
                dt = cm.ExecuteReader();
                InvoiceId = 0;
                while (dt.Read())
                {
                    InvoiceId = long.Parse(dt["IT_Id"].ToString());
                }
                dt.Close();
                if (!(InvoiceId <= 0))
                {
                    // Sums IT_SubTotal over the rows whose IT_Id equals the value found above. If
                    // no row is read, dblBillAmt stays 0.
                    str = " select sum(IT_SubTotal) Total from invoice_transaction where   IT_Id = " + InvoiceId + " and IT_ChallanId = 0 ";
                    cm = new MySqlCommand(str, cn);
                    dt = cm.ExecuteReader();
                    double dblBillAmt = 0.0;
                    while (dt.Read())
                    {
                        dblBillAmt = double.Parse(dt["Total"].ToString());
                    }
                    dt.Close();
                    // The totals build on one another inside the database. For example, with a
                    // total of 41.66, Charges01 5, Charges09 0, Charges10 1 and RndOff 0.34:
                    // TotalAmt02 = 46.66, TotalAmt06 = 47.66 and BillAmt = 48.00.
                    str = "update  invoice_master   set IM_CustId = " + ObjOrder.CustomerId__IM_CustId + ", IM_TotalAmt01 = " + dblBillAmt + ", IM_TotalAmt02 =  (" + dblBillAmt + "+ IM_Charges01Amt),";
                    str += "IM_TotalAmt06  =  (" + dblBillAmt + "+ IM_Charges01Amt + IM_Charges09Amt + IM_Charges10Amt ),  IM_BillAMt =  (" + dblBillAmt + "+ IM_Charges01Amt + IM_Charges09Amt + IM_Charges10Amt + IM_RndOff) ";
                    str += "  where   IM_id  = " + InvoiceId;
                    cn = objCmp.ConnectForReader(0);
                    cm = new MySqlCommand(str, cn);
                    cm.ExecuteNonQuery();

                    // IM_BillAmt is read back from the row, so the words are built from the amount
                    // the database actually stored. BillAmt stays 0 if no row is read.
                    str = " select IM_AmtInWords,IM_BillAmt from invoice_master where   IM_Id = " + InvoiceId + "  ";
                    cm = new MySqlCommand(str, cn);
                    MySqlDataReader dt1 = cm.ExecuteReader();
                    double BillAmt = 0;
                    while (dt1.Read())
                    {
                        BillAmt = double.Parse(dt1["IM_BillAmt"].ToString());
                    }

                    string strWords = AmiGridView.CurrencyToWord(BillAmt, "");

                    // The words text is passed as a parameter, with null replaced by "".
                    str = "update  invoice_master   set IM_AmtInWords = @Words   where   IM_id  = " + InvoiceId;
                    cn = objCmp.ConnectForReader(0);
                    cm = new MySqlCommand(str, cn);
                    cm.Parameters.AddWithValue("@Words", strWords ?? "");
                    cm.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Updates that ran before a failure are not undone here. If the failure happens
                // before InvoiceId is reset, the caller's value is left unchanged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Fills the caller's DataTable with each distinct IT_ItemId found on the given
        /// order_transaction rows. DataAdapter.Fill adds these rows to whatever the table already
        /// holds.
        /// </summary>
        public void Read_ItemId(ref DataTable dt, string Ids)
        {
            try
            {
                MySqlCommand cm = new MySqlCommand();
                // No connection is opened here; cn must already have been set by an earlier call.
                cm.Connection = cn;
                string str = "   select IT_ItemId  ";
                str += " from  order_transaction ";
                str = str + " where IT_Id in (" + BuildIdParameters(cm, Ids) + ") ";
                // Grouping by IT_ItemId gives one row per item, even when several transaction rows
                // share it.
                str += " group by IT_ItemId";
                cm.CommandText = str;
                MySqlDataAdapter da = new MySqlDataAdapter(cm);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                // On failure, dt keeps whatever rows it had, plus any rows Fill added before the
                // error.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        #endregion "Public Functions "
    }
}
