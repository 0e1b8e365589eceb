/*
 * Loads every line of one invoice transaction from MySQL and turns each row into a
 * ChallanTransaction. Read_TransactionNew builds one SELECT that joins invoice_transaction to the
 * items table three times (line item, second item and item group), to the HSN master and to the
 * unit master. It then appends an ordering chosen from the company INI file and reads the rows one
 * at a time, converting each column's text into a typed property. On success it returns the list,
 * which is empty when no row matches; on any exception it closes the reader, shows and logs the
 * error, and returns null.
 */
#region "Imports"

using LorraTor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

#endregion


namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region "Get Data"

        /// <summary>
        /// Id is matched against IT_Id, so every returned line belongs to that one transaction and
        /// the lines differ by IT_SrNo. A null result means the read failed. An empty list means no
        /// line matched, so callers must tell these two apart.
        /// </summary>
        public List<ChallanTransaction> Read_TransactionNew(Int64 Id)
        {
            // Declared outside the try so that the catch block can still reach the reader and
            // close it.
            MySqlDataReader drd = null;
            try
            {

                // The connection is kept in the class field cn rather than a local, so it is
                // shared state of the partial class, and the command below runs on it.
                cn = objCmp.ConnectForReader(0);
                List<ChallanTransaction> Values = new List<ChallanTransaction>();
                // Besides IT.*, the joined columns are given the aliases ItemName, ItemName1,
                // GroupNo, GroupName, HSNCode and Unit, and the loop reads them by exactly those
                // names. Renaming an alias means changing the matching reader lookup too.
                string SQL = "select IT.*,I.IM_ItemName ItemName,I.IM_Extra3 CompanyName,I.IM_Extra5 BarCode, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName,B.IM_ItemName ItemName1,H.HM_HSNCode HSNCode,UM.UM_Unit Unit    ";
                SQL = SQL + " from   ";
                SQL = SQL + " invoice_transaction IT, items I, items G ,items B, g_hsn_master H ,unit_master UM   ";
                // Joins written as WHERE conditions act as inner joins, so a line is returned only
                // when its item, second item, HSN, item group and unit all have matching rows. For
                // example, a line whose IT_UnitId has no unit_master row is left out. Id is an
                // Int64, so the text spliced into the statement is only digits and an optional
                // minus sign.
                SQL = SQL + " where IT.IT_ItemId = I.IM_ItemId and  IT.IT_ItemId1 = B.IM_ItemId and IT.IT_HSNId = H.HM_Id and I.IM_GrpNo = G.IM_ItemId and IT.IT_UnitId = UM.UM_Id and  IT.IT_Id=" + Id + "  ";

                // Two INI reads with different defaults pick the ordering. A value of "T" sorts by
                // item name and then serial number. If the key is absent, the first read returns
                // "F", which fails this test, and the second returns "T", which is not "RollWise",
                // so the plain serial-number order is used.
                if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "F") == "T")
                {
                    SQL = SQL + "    order by I.IM_ItemName,IT.IT_SRNo";
                }
                else if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise")
                {
                    // In RollWise mode, rows that share IT_Desc3, item and serial number collapse
                    // into a single result row, and the rows are then sorted by item name, then
                    // IT_Desc3, then serial number.
                    SQL = SQL + " group by IT.IT_Desc3,IT.IT_ItemId,IT.IT_SRNo ";
                    SQL = SQL + "    order by I.IM_ItemName,IT.IT_Desc3,IT.IT_SRNo";
                }
                else
                    SQL = SQL + "    order by IT.IT_SRNo";
                // The command runs on the shared connection opened above; its lifetime is not
                // managed here.
                MySqlCommand msCmd = new MySqlCommand(SQL, cn);
                // The reader is closed on the success path; when a conversion throws inside
                // the loop, the catch closes drd if it is still open.
                drd = msCmd.ExecuteReader();

                // Each Read advances one row, and the loop ends when no rows remain, which leaves
                // Values empty when nothing matched.
                while (drd.Read())
                {

                    ChallanTransaction oTransaction = new ChallanTransaction();
                    // A database NULL turns into "" through ToString, and Convert.ToInt64("")
                    // throws FormatException. So every numeric column converted without a guard
                    // must be non-null, or the whole read ends in the catch and returns null.
                    oTransaction.Id__IT_Id = Convert.ToInt64(drd["IT_Id"].ToString());
                    oTransaction.SrNo__IT_SrNo = Convert.ToInt32(((MySqlDataReader)drd)["IT_SrNo"].ToString());
                    // Guarded pattern used from here on: the column is converted only when its
                    // text is non-empty. Otherwise the property keeps whatever value a new
                    // ChallanTransaction starts with.
                    if (((MySqlDataReader)drd)["IT_Flag"] != null && ((MySqlDataReader)drd)["IT_Flag"].ToString() != "")
                        oTransaction.Flag__IT_Flag = Convert.ToInt32(((MySqlDataReader)drd)["IT_Flag"].ToString());
                    oTransaction.ItemId__IT_ItemId = Convert.ToInt32(((MySqlDataReader)drd)["IT_ItemId"].ToString());
                    oTransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(((MySqlDataReader)drd)["IT_ItemId1"].ToString());
                    oTransaction.Pcs__IT_Pcs = Convert.ToDouble(((MySqlDataReader)drd)["IT_Pcs"].ToString());
                    oTransaction.Packing__IT_Packing = Convert.ToDouble(((MySqlDataReader)drd)["IT_Packing"].ToString());
                    oTransaction.Cut__IT_Cut = Convert.ToDouble(((MySqlDataReader)drd)["IT_Cut"].ToString());
                    oTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(((MySqlDataReader)drd)["IT_Mtrs"].ToString());
                    // Text columns are copied directly through ToString, so a NULL arrives as an
                    // empty string instead of throwing.
                    oTransaction.RateType__IT_RateType = ((MySqlDataReader)drd)["IT_RateType"].ToString();
                    oTransaction.StockQty__IT_StockQty = Convert.ToDouble(((MySqlDataReader)drd)["IT_StockQty"].ToString());
                    oTransaction.InvQty__IT_InvQty = Convert.ToDouble(((MySqlDataReader)drd)["IT_InvQty"].ToString());
                    oTransaction.Rate__IT_Rate = Convert.ToDouble(((MySqlDataReader)drd)["IT_Rate"].ToString());
                    oTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(((MySqlDataReader)drd)["IT_SubTotal"].ToString());
                    oTransaction.Desc1__IT_Desc1 = ((MySqlDataReader)drd)["IT_Desc1"].ToString();
                    oTransaction.Desc2__IT_Desc2 = ((MySqlDataReader)drd)["IT_Desc2"].ToString();
                    oTransaction.Desc3__IT_Desc3 = ((MySqlDataReader)drd)["IT_Desc3"].ToString();
                    oTransaction.Desc4__IT_Desc4 = ((MySqlDataReader)drd)["IT_Desc4"].ToString();
                    oTransaction.Remark1__IT_Remark1 = ((MySqlDataReader)drd)["IT_Remark1"].ToString();
                    oTransaction.Remark2__IT_Remark2 = ((MySqlDataReader)drd)["IT_Remark2"].ToString();
                    oTransaction.Remark3__IT_Remark3 = ((MySqlDataReader)drd)["IT_Remark3"].ToString();
                    oTransaction.Remark4__IT_Remark4 = ((MySqlDataReader)drd)["IT_Remark4"].ToString();
                    oTransaction.Extra1__IT_Extra1 = ((MySqlDataReader)drd)["IT_Extra1"].ToString();
                    oTransaction.Extra2__IT_Extra2 = ((MySqlDataReader)drd)["IT_Extra2"].ToString();
                    oTransaction.Extra3__IT_Extra3 = ((MySqlDataReader)drd)["IT_Extra3"].ToString();
                    oTransaction.Extra4__IT_Extra4 = ((MySqlDataReader)drd)["IT_Extra4"].ToString();
                    oTransaction.StockRemarks__IT_StockRemarks = ((MySqlDataReader)drd)["IT_StockRemarks"].ToString();
                    // Reference, challan and order ids are optional links, so an empty value
                    // leaves them unset instead of raising an error.
                    if (((MySqlDataReader)drd)["IT_RefId"] != null && ((MySqlDataReader)drd)["IT_RefId"].ToString() != "")
                        oTransaction.RefId__IT_refId = Convert.ToInt64(((MySqlDataReader)drd)["IT_RefId"].ToString());
                    if (((MySqlDataReader)drd)["IT_ChallanId"] != null && ((MySqlDataReader)drd)["IT_ChallanId"].ToString() != "")
                        oTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(((MySqlDataReader)drd)["IT_ChallanId"].ToString());
                    if (((MySqlDataReader)drd)["It_OrderId"] != null && ((MySqlDataReader)drd)["IT_OrderId"].ToString() != "")
                        oTransaction.OrderId__IT_OrderId = Convert.ToInt64(((MySqlDataReader)drd)["IT_OrderId"].ToString());
                    if (((MySqlDataReader)drd)["IT_UnitId"] != null && ((MySqlDataReader)drd)["IT_UnitId"].ToString() != "")
                        oTransaction.UnitId__IT_UnitId = Convert.ToInt32(((MySqlDataReader)drd)["IT_UnitId"].ToString());
                    if (((MySqlDataReader)drd)["Unit"] != null && ((MySqlDataReader)drd)["Unit"].ToString() != "")
                        oTransaction.Unit = ((MySqlDataReader)drd)["Unit"].ToString();
                    // Godown is set to an empty string explicitly when the column is empty, so it
                    // always holds a string after this step.
                    if (((MySqlDataReader)drd)["IT_Godown"] != null && ((MySqlDataReader)drd)["IT_Godown"].ToString() != "")
                        oTransaction.Godown__IT_Godown = ((MySqlDataReader)drd)["IT_Godown"].ToString();
                    else
                        oTransaction.Godown__IT_Godown = "";
                    oTransaction.RefType__IT_RefType = ((MySqlDataReader)drd)["IT_RefType"].ToString();
                    oTransaction.Cleared__IT_Cleared = ((MySqlDataReader)drd)["IT_CLeared"].ToString();
                    oTransaction.ManualClear__IT_ManualCLeared = ((MySqlDataReader)drd)["IT_ManualCLeared"].ToString();
                    // Dates are converted from their text form with Convert.ToDateTime under the
                    // current culture. An empty value skips the assignment.
                    if (((MySqlDataReader)drd)["IT_ExpDate"] != null && ((MySqlDataReader)drd)["IT_ExpDate"].ToString() != "")
                        oTransaction.ExpDate__IT_ExpDate = Convert.ToDateTime(((MySqlDataReader)drd)["IT_ExpDate"].ToString());
                    if (((MySqlDataReader)drd)["IT_CustRefDate"] != null && ((MySqlDataReader)drd)["IT_CustRefDate"].ToString() != "")
                        oTransaction.CustRefDate__IT_CustRefDate = Convert.ToDateTime(((MySqlDataReader)drd)["IT_CustRefDate"].ToString());
                    oTransaction.CustRefNo__IT_CustRefNo = ((MySqlDataReader)drd)["IT_CustRefNo"].ToString();
                    if (((MySqlDataReader)drd)["IT_MfgDate"] != null && ((MySqlDataReader)drd)["IT_MfgDate"].ToString() != "")
                        oTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(((MySqlDataReader)drd)["IT_MfgDate"].ToString());
                    // The VAT, additional-tax, rate-total, MRP, PTS, PTR and free-quantity columns
                    // have no guard, so each must hold a number in every joined row.
                    oTransaction.VatPer__IT_VatPer = Convert.ToDouble(((MySqlDataReader)drd)["IT_VatPer"].ToString());
                    oTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(((MySqlDataReader)drd)["IT_AddTaxPer"].ToString());
                    oTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(((MySqlDataReader)drd)["IT_VatAmt"].ToString());
                    oTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(((MySqlDataReader)drd)["IT_AddtaxAmt"].ToString());
                    oTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(((MySqlDataReader)drd)["IT_ToatalRare1"].ToString());
                    oTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(((MySqlDataReader)drd)["IT_ToatalRare2"].ToString());
                    oTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(((MySqlDataReader)drd)["IT_ToatalRare3"].ToString());
                    oTransaction.MRP__IT_MRP = Convert.ToDouble(((MySqlDataReader)drd)["IT_MRP"].ToString());
                    oTransaction.PTS__IT_PTS = Convert.ToDouble(((MySqlDataReader)drd)["IT_PTS"].ToString());
                    oTransaction.PTR__IT_PTR = Convert.ToDouble(((MySqlDataReader)drd)["IT_PTR"].ToString());
                    oTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(((MySqlDataReader)drd)["IT_FreeQty"].ToString());
                    if (((MySqlDataReader)drd)["IT_MfgDate"].ToString() != "" && ((MySqlDataReader)drd)["IT_MfgDate"] != null)
                        oTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(((MySqlDataReader)drd)["IT_MfgDate"].ToString());
                    // The joined item and group names are guarded, so an empty name leaves the
                    // property unset.
                    if (((MySqlDataReader)drd)["ItemName"] != null && ((MySqlDataReader)drd)["ItemName"].ToString() != "")
                        oTransaction.ItemName = ((MySqlDataReader)drd)["ItemName"].ToString();
                    if (((MySqlDataReader)drd)["ItemName1"] != null && ((MySqlDataReader)drd)["ItemName1"].ToString() != "")
                        oTransaction.ItemName1 = ((MySqlDataReader)drd)["ItemName1"].ToString();
                    if (((MySqlDataReader)drd)["GroupNo"] != null && ((MySqlDataReader)drd)["GroupNo"].ToString() != "")
                        oTransaction.GroupNo = Convert.ToInt64(((MySqlDataReader)drd)["GroupNo"].ToString());
                    if (((MySqlDataReader)drd)["GroupName"] != null && ((MySqlDataReader)drd)["GroupName"].ToString() != "")
                        oTransaction.GrpName = ((MySqlDataReader)drd)["GroupName"].ToString();
                    // Discount, taxable amount and the CGST, SGST and IGST percentages and amounts
                    // are also unguarded, so NULL in any of them aborts the read.
                    oTransaction.Total1__IT_Total1 = Convert.ToDouble(((MySqlDataReader)drd)["IT_Total1"].ToString());
                    oTransaction.DiscPer__IT_DisPer = Convert.ToDouble(((MySqlDataReader)drd)["IT_DisPer"].ToString());
                    oTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(((MySqlDataReader)drd)["IT_DisAmt"].ToString());
                    oTransaction.DisPer1__IT_DisPer1 = Convert.ToDouble(((MySqlDataReader)drd)["IT_DisPer1"].ToString());
                    oTransaction.DisAmt1__IT_DisAmt1 = Convert.ToDouble(((MySqlDataReader)drd)["IT_DisAmt1"].ToString());
                    oTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(((MySqlDataReader)drd)["IT_TaxablAmt"].ToString());
                    oTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(((MySqlDataReader)drd)["IT_CGSTPer"].ToString());
                    oTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(((MySqlDataReader)drd)["IT_CGSTAmt"].ToString());
                    oTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(((MySqlDataReader)drd)["IT_SGSTPer"].ToString());
                    oTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(((MySqlDataReader)drd)["IT_SGSTAmt"].ToString());
                    oTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(((MySqlDataReader)drd)["IT_IGSTPer"].ToString());
                    oTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(((MySqlDataReader)drd)["IT_IGSTAmt"].ToString());
                    oTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(((MySqlDataReader)drd)["IT_TotalGST"].ToString());
                    if (((MySqlDataReader)drd)["IT_GSTPer"] != null && ((MySqlDataReader)drd)["IT_GSTPer"].ToString() != "")
                        oTransaction.GSTPer__IT_GSTPer = Convert.ToDouble(((MySqlDataReader)drd)["IT_GSTPer"].ToString());
                    // Cess values are optional, and an empty value leaves the property at its
                    // starting value.
                    if (((MySqlDataReader)drd)["IT_CessPer"] != null && ((MySqlDataReader)drd)["IT_CessPer"].ToString() != "")
                        oTransaction.CessPer__IT_CessPer = Convert.ToDouble(((MySqlDataReader)drd)["IT_CessPer"].ToString());
                    if (((MySqlDataReader)drd)["IT_CessAmt"] != null && ((MySqlDataReader)drd)["IT_CessAmt"].ToString() != "")
                        oTransaction.CessAmt__IT_CessAmt = Convert.ToDouble(((MySqlDataReader)drd)["IT_CessAmt"].ToString());
                    if (((MySqlDataReader)drd)["IT_GSTPer"] != null && ((MySqlDataReader)drd)["IT_GSTPer"].ToString() != "")
                        oTransaction.GSTPer__IT_GSTPer = Convert.ToDouble(((MySqlDataReader)drd)["IT_GSTPer"].ToString());
                    // When the HSN id is empty, it falls back to 0 instead of staying unset.
                    if (((MySqlDataReader)drd)["IT_HSNId"] != null && ((MySqlDataReader)drd)["IT_HSNId"].ToString() != "")
                        oTransaction.HSNId__IT_HSNId = long.Parse(((MySqlDataReader)drd)["IT_HSNId"].ToString());
                    else
                        oTransaction.HSNId__IT_HSNId = 0;
                    // HSNCode falls back to an empty string, so it always holds a string after
                    // this step.
                    if (((MySqlDataReader)drd)["HSNCode"] != null && ((MySqlDataReader)drd)["HSNCode"].ToString() != "")
                        oTransaction.HSNCode = ((MySqlDataReader)drd)["HSNCode"].ToString();
                    else
                        oTransaction.HSNCode = "";
                    oTransaction.Color__IT_Color = ((MySqlDataReader)drd)["IT_Color"].ToString();
                    oTransaction.ColorIds__IT_ColorIds = ((MySqlDataReader)drd)["IT_ColorIds"].ToString();
                    oTransaction.Size__IT_Size = ((MySqlDataReader)drd)["IT_Size"].ToString();
                    oTransaction.Desc4__IT_Desc4 = ((MySqlDataReader)drd)["IT_Desc4"].ToString();
                    // Convert.ToBoolean on text accepts only "True" or "False", ignoring case and
                    // surrounding spaces. Any other text, such as "1", or an empty string from
                    // NULL, throws FormatException and sends the whole call to the catch.
                    oTransaction.IsExportIGST__IT_IsExportIGST = Convert.ToBoolean(((MySqlDataReader)drd)["IT_IsExportIGST"].ToString());


                    // Lines are added in reader order, so the list keeps whichever ORDER BY was
                    // chosen above.
                    Values.Add(oTransaction);
                }
                // A MySQL connection allows only one open reader at a time, so the reader has to
                // be closed before the shared connection can run another command.
                drd.Close();
                return Values;
            }
            catch (Exception ex)
            {
                // The IsClosed check keeps a reader that is already closed from being closed
                // again.
                if (drd != null && !drd.IsClosed)
                    drd.Close();
                // For example, the message reads "Err ~ ChallanDL ~  Read_TransactionNew()  :   "
                // followed by the exception text and its source. GetType() gives the runtime type
                // name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log entry is written
                // only after the dialog closes.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null instead of throwing means callers see failure only as a null list
                // and must check for it before iterating.
                return null;
            }
        }
        #endregion

    }
}
