/*
 * Loads the line items of one invoice transaction, keeping only lines whose GST rate is 12, and
 * returns them ordered by serial number. A single SQL query joins each transaction row to its
 * item, the item's group, a second item, the HSN record and the unit. The loop then copies every
 * column into a new InvoiceTransaction. The connection is taken from objCmp.ConnectForReader(0)
 * and stored in the shared cn field. On any exception the error is shown in a message box, written
 * to the exception log, and the method returns null instead of a list.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using LorraTor;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Gives back an empty list when no row matches, a filled list on success, and null when
        /// any step throws; callers have to tell null apart from an empty list.
        /// </summary>
        public List<InvoiceTransaction> Read_TransactionNew_gst(long Id, int ItemId)
        {
            // Declared outside the try so the catch block can still see the reader and close it if
            // it was opened.
            MySqlDataReader dr = null;
            try
            {
                // Stores the reader connection in the class-level cn field, which the command
                // below is built on.
                cn = objCmp.ConnectForReader(0);

                List<InvoiceTransaction> Trans = new List<InvoiceTransaction>();

                string sql = "select IT.*,I.IM_ItemName ItemName,I.IM_Extra3 CompanyName,I.IM_Extra5 BarCode, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName,B.IM_ItemName ItemName1,H.HM_HSNCode HSNCode,UM.UM_Unit Unit    ";
                sql += " from   ";
                sql += " invoice_transaction IT, items I, items G ,items B, g_hsn_master H ,unit_master UM   ";
                // These equality conditions act as inner joins, so a transaction row is dropped
                // unless it has a matching item, second item, HSN, group and unit row. Only IT_Id
                // goes in as a parameter.
                sql += " where IT.IT_ItemId = I.IM_ItemId and  IT.IT_ItemId1 = B.IM_ItemId and IT.IT_HSNId = H.HM_Id and I.IM_GrpNo = G.IM_ItemId and IT.IT_UnitId = UM.UM_Id and  IT.IT_Id=@Id  ";

                // The 12 is a literal, so lines at any other GST percentage never appear in the
                // result. This filter has to be appended before the ORDER BY clause, because SQL
                // requires the WHERE conditions to come first.
                sql += " and IT.IT_GSTPer = 12";
                sql += "    order by IT.IT_SRNo";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // AddWithValue takes the parameter type from the long argument.
                cmd.Parameters.AddWithValue("@Id", Id);

                dr = cmd.ExecuteReader();

                // Each row read produces one new InvoiceTransaction, so the list keeps the IT_SRNo
                // order from the query.
                while (dr.Read())
                {
                    InvoiceTransaction Att = new InvoiceTransaction();

                    // Unguarded conversions like this one go through ToString first. A database
                    // NULL gives an empty string there, and Convert.ToInt64("") throws
                    // FormatException, which sends control to the catch and makes the whole call
                    // return null. So these columns must never be NULL.
                    Att.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    Att.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    // In the guarded pattern, a NULL or empty column skips the assignment, and the
                    // property keeps whatever value a new InvoiceTransaction starts with.
                    if ((dr["IT_Flag"] != null) && (dr["IT_Flag"].ToString() != ""))
                    { Att.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString()); }
                    Att.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    Att.ItemId1__IT_ItemId1 = Convert.ToInt32(dr["IT_ItemId1"].ToString());

                    // Quantities and rates are parsed from text, so they depend on the current
                    // culture's decimal separator.
                    Att.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    Att.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    Att.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    Att.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    Att.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    Att.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    Att.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    Att.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    Att.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    Att.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    Att.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    Att.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    Att.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    Att.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    Att.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    Att.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    Att.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    Att.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    Att.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    Att.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    Att.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    Att.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    if ((dr["IT_RefId"] != null) && (dr["IT_RefId"].ToString() != ""))
                    { Att.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString()); }
                    if ((dr["IT_ChallanId"] != null) && (dr["IT_ChallanId"].ToString() != ""))
                    { Att.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString()); }
                    if ((dr["It_OrderId"] != null) && (dr["IT_OrderId"].ToString() != ""))
                    { Att.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString()); }
                    if ((dr["IT_UnitId"] != null) && (dr["IT_UnitId"].ToString() != ""))
                    { Att.UnitId__IT_UnitId = Convert.ToInt32(dr["IT_UnitId"].ToString()); }
                    if ((dr["Unit"] != null) && (dr["Unit"].ToString() != ""))
                    { Att.Unit = dr["Unit"].ToString(); }
                    // An empty godown becomes an empty string, never null, so later string use
                    // needs no null check.
                    if ((dr["IT_Godown"] != null) && (dr["IT_Godown"].ToString() != ""))
                    { Att.Godown__IT_Godown = dr["IT_Godown"].ToString(); }
                    else
                    { Att.Godown__IT_Godown = ""; }
                    // An empty stock flag defaults to "Y".
                    if ((dr["IT_StockFlag"] != null) && (dr["IT_StockFlag"].ToString() != ""))
                    { Att.StockFlag__IT_StockFlag = dr["IT_StockFlag"].ToString(); }
                    else
                    { Att.StockFlag__IT_StockFlag = "Y"; }
                    Att.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    Att.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    Att.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // Dates are turned into text and parsed back with Convert.ToDateTime, which
                    // uses the current culture. The text must parse under that culture or the call
                    // fails as a whole.
                    if ((dr["IT_ExpDate"] != null) && (dr["IT_ExpDate"].ToString() != ""))
                    { Att.ExpDate__IT_ExpDate = Convert.ToDateTime(dr["IT_ExpDate"].ToString()); }
                    if ((dr["IT_CustRefDate"] != null) && (dr["IT_CustRefDate"].ToString() != ""))
                    { Att.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dr["IT_CustRefDate"].ToString()); }
                    Att.CustRefNo__IT_CustRefNo = dr["IT_CustRefNo"].ToString();
                    if ((dr["IT_MfgDate"] != null) && (dr["IT_MfgDate"].ToString() != ""))
                    { Att.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString()); }
                    // The VAT and additional-tax fields are unguarded, so a NULL in any of them
                    // sends the whole call to the catch.
                    Att.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    Att.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    Att.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    Att.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    Att.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    Att.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    Att.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    Att.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    Att.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    Att.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    Att.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    if ((dr["IT_MfgDate"].ToString() != "") && (dr["IT_MfgDate"] != null))
                    { Att.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString()); }

                    // The name fields from the joins are set only when the text is non-empty.
                    // Otherwise the properties keep their initial values.
                    if ((dr["ItemName"] != null) && (dr["ItemName"].ToString() != ""))
                    { Att.ItemName = dr["ItemName"].ToString(); }

                    if ((dr["BarCode"] != null) && (dr["BarCode"].ToString() != ""))
                    { Att.ItemBarcode = dr["BarCode"].ToString(); }

                    if ((dr["CompanyName"] != null) && (dr["CompanyName"].ToString() != ""))
                    { Att.CompanyName = dr["CompanyName"].ToString(); }

                    if ((dr["ItemName1"] != null) && (dr["ItemName1"].ToString() != ""))
                    { Att.ItemName1 = dr["ItemName1"].ToString(); }

                    // GroupNo comes from I.IM_GrpNo, the same value used to join G. So GrpName
                    // always belongs to this group number.
                    if ((dr["GroupNo"] != null) && (dr["GroupNo"].ToString() != ""))
                    { Att.GroupNo = Convert.ToInt64(dr["GroupNo"].ToString()); }

                    if ((dr["GroupName"] != null) && (dr["GroupName"].ToString() != ""))
                    { Att.GrpName = dr["GroupName"].ToString(); }

                    // The totals, discounts and the CGST, SGST and IGST figures are all unguarded,
                    // so each of them must be non-NULL.
                    Att.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());
                    Att.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    Att.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    Att.DisPer1__IT_DisPer1 = Convert.ToDouble(dr["IT_DisPer1"].ToString());
                    Att.DisAmt1__IT_DisAmt1 = Convert.ToDouble(dr["IT_DisAmt1"].ToString());
                    Att.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    Att.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    Att.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    Att.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    Att.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    Att.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    Att.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    Att.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());

                    if ((dr["IT_GSTPer"] != null) && (dr["IT_GSTPer"].ToString() != ""))
                    { Att.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString()); }
                    if ((dr["IT_CessPer"] != null) && (dr["IT_CessPer"].ToString() != ""))
                    { Att.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString()); }
                    if ((dr["IT_CessAmt"] != null) && (dr["IT_CessAmt"].ToString() != ""))
                    { Att.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString()); }

                    if ((dr["IT_GSTPer"] != null) && (dr["IT_GSTPer"].ToString() != ""))
                    { Att.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString()); }

                    // When the HSN id is empty it is set to 0 explicitly, and an empty HSN code is
                    // set to an empty string.
                    if ((dr["IT_HSNId"] != null) && (dr["IT_HSNId"].ToString() != ""))
                    { Att.HSNId__IT_HSNId = Int64.Parse(dr["IT_HSNId"].ToString()); }
                    else
                    { Att.HSNId__IT_HSNId = 0; }
                    if ((dr["HSNCode"] != null) && (dr["HSNCode"].ToString() != ""))
                    { Att.HSNCode = dr["HSNCode"].ToString(); }
                    else
                    { Att.HSNCode = ""; }
                    Att.Color__IT_Color = dr["IT_Color"].ToString();
                    Att.ColorIds__IT_ColorIds = dr["IT_ColorIds"].ToString();
                    Att.Size__IT_Size = dr["IT_Size"].ToString();
                    Att.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    // Convert.ToBoolean on a string accepts only True or False, ignoring case and
                    // surrounding whitespace. Text such as "1" throws FormatException and ends in
                    // the catch.
                    Att.IsExportIGST__IT_IsExportIGST = Convert.ToBoolean(dr["IT_IsExportIGST"].ToString());
                    // The object is added only after every field has been set, so a failure
                    // partway through a row never leaves a half-filled item in the list.
                    Trans.Add(Att);
                }

                // The reader is closed here on success and in the catch path on error.
                dr.Close();

                // The list is empty, not null, when the query matched nothing.
                return Trans;

            }
            catch (Exception ex)
            {
                // The message holds the class name, the method name, the exception text and its
                // source, in that order, separated by tildes.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks the calling UI thread until the user dismisses it, so the
                // log write below happens only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is null if the failure happened before ExecuteReader returned, and
                // may already be closed if the failure came after the explicit close. It is closed
                // only when it is still open.
                if (dr != null && !dr.IsClosed)
                { dr.Close(); }
                // Returning null, rather than an empty list, tells the caller that the read
                // failed, not that there were no 12 percent lines.
                return null;
            }
        }
    }
}
