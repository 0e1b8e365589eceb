/*
 * Loads challan transaction lines for a comma-separated list of line ids and maps each result row
 * onto a new ChallanTransaction for invoice use. Both readers build their IN list with
 * GetIdParameterNames and bind the values with AddIdParameters. Those two helpers split the id
 * string the same way, so the placeholder names and the values line up by index. The main reader
 * joins items, the item's HSN master row and the unit master, takes its sort order from a company
 * INI flag, and fills the tax, GST and HSN fields. The MILEVIA reader joins only items and fills a
 * smaller set of fields. Each reader opens a connection into the shared cn field; on any exception
 * it shows and logs the error and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data;
using MySql.Data.MySqlClient;
using MySql.Data.Common;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Voucher;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Returns one ChallanTransaction per matching challan_transaction row, in the order the
        /// query sorts them. It returns an empty list when no id matches and null when anything
        /// throws, so callers must tell those two results apart.
        /// </summary>
        public List<ChallanTransaction> Read_Transaction_Data_ForInvoice(string Id)
        {
            // Declared outside the try so the catch block can still close a reader that was left
            // open.
            MySqlDataReader dt = null;
            try
            {
                // The connection is stored in the class field cn, not in a local, so it is shared
                // state of this ChallanDL instance.
                cn = objCmp.ConnectForReader();
                string Qry;
                List<ChallanTransaction> ListData = new List<ChallanTransaction>();
                // These are inner joins, so a line is left out when its item has no matching HSN
                // master row or its unit id has no unit_master row. The MILEVIA reader joins only
                // items and keeps such lines.
                // LineHSNCode is the code of the line's own HSN id, which can differ from the
                // item's.
                Qry = "Select IT.*,HM.*,I.IM_ItemName ItemName, UM.UM_Unit Unit, (select LH.HM_HSNCode from g_hsn_master LH where LH.HM_Id = IT.IT_HSNId limit 1) LineHSNCode from challan_transaction IT, items I,g_hsn_master HM ,unit_master UM ";
                Qry += "  WHERE I.IM_ItemId = IT.IT_ItemId  and I.IM_HSNId =HM.HM_Id  and UM.UM_Id = IT.IT_UnitId and IT.IT_Id in (" + GetIdParameterNames(Id) + ") ";
                // The company INI key SalesInvoiceNew/OrderFlag picks the sort order. Only the
                // exact value "T" sorts by item name; a missing key defaults to "F", and every
                // other value sorts by the line's serial number.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "F") == "T")
                {
                    Qry += "order by I.IM_ItemName";
                }
                else
                {
                    Qry += "   order by IT.IT_SRNo";
                }
                
 
                MySqlCommand _Cmd = new MySqlCommand(Qry, cn);
                // Must run after the query text is built, because it binds one value for each
                // @TrnId placeholder that GetIdParameterNames wrote into the IN list.
                AddIdParameters(_Cmd, Id);


                dt = _Cmd.ExecuteReader();
                while (dt.Read())
                {
                    ChallanTransaction ReportData = new ChallanTransaction();
                    // Unguarded numeric columns are converted through their string form. A NULL
                    // column reads as DBNull, whose ToString is "", so Convert throws, and the
                    // whole call then returns null rather than a partial list.
                    ReportData.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    ReportData.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    ReportData.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    ReportData.ItemName = dt["ItemName"].ToString();
                    ReportData.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    ReportData.Packing__IT_Packing = Convert.ToDouble(dt["IT_Packing"].ToString());
                    ReportData.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    ReportData.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    ReportData.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    ReportData.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                    ReportData.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    ReportData.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    ReportData.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    ReportData.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    ReportData.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    ReportData.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    ReportData.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    ReportData.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    ReportData.Remark2__IT_Remark2 = dt["IT_Remark2"].ToString();
                    ReportData.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    ReportData.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    ReportData.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    ReportData.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();
                    ReportData.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();
                    // This guard shows how nullable columns are handled: a NULL reads as DBNull
                    // and becomes "" through ToString, so the empty-string test is what skips it,
                    // and the property keeps the value it was created with.
                    if ((dt["IT_RefId"] != null) && (dt["IT_RefId"].ToString() != ""))
                    {
                        ReportData.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                    }
                    if ((dt["IT_ChallanId"] != null) && (dt["IT_ChallanId"].ToString() != ""))
                    {
                        ReportData.ChallanId__IT_ChallanId = Convert.ToInt64(dt["IT_ChallanId"].ToString());
                    }
                    if ((dt["It_OrderId"] != null) && (dt["IT_OrderId"].ToString() != ""))
                    {
                        ReportData.OrderId__IT_OrderId = Convert.ToInt64(dt["IT_OrderId"].ToString());
                    }
                    // Unit is set only together with UnitId, so both are left unset when the line
                    // has no unit id.
                    if ((dt["IT_UnitId"] != null) && (dt["IT_UnitId"].ToString() != ""))
                    {
                        ReportData.UnitId__IT_UnitId = Convert.ToInt32(dt["IT_UnitId"].ToString());
                        ReportData.Unit = dt["Unit"].ToString();
                    }
                  
                    ReportData.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    ReportData.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    ReportData.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();
                    ReportData.DiscPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                    ReportData.VatPer__IT_VatPer = Convert.ToDouble(dt["IT_VatPer"].ToString());
                    ReportData.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dt["IT_AddTaxPer"].ToString());
                    ReportData.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    ReportData.VatAmt__IT_VatAmt = Convert.ToDouble(dt["IT_VatAmt"].ToString());
                    ReportData.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dt["IT_AddtaxAmt"].ToString());
                    ReportData.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dt["IT_ToatalRare1"].ToString());
                    ReportData.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dt["IT_ToatalRare2"].ToString());
                    ReportData.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dt["IT_ToatalRare3"].ToString());
                    ReportData.MRP__IT_MRP = Convert.ToDouble(dt["IT_MRP"].ToString());
                    ReportData.PTS__IT_PTS = Convert.ToDouble(dt["IT_PTS"].ToString());
                    ReportData.PTR__IT_PTR = Convert.ToDouble(dt["IT_PTR"].ToString());
                    ReportData.FreeQty__IT_FreeQty = Convert.ToDouble(dt["IT_FreeQty"].ToString());
                    if ((dt["IT_ExpDate"] != null) && (dt["IT_ExpDate"].ToString()!=""))
                    {
                        // The date is parsed from its string form, so the parse follows the
                        // current culture's date format.
                        ReportData.ExpDate__IT_ExpDate = Convert.ToDateTime(dt["IT_ExpDate"].ToString());
                    }
                    if ((dt["IT_CustRefDate"] != null) && (dt["IT_CustRefDate"].ToString() != ""))
                    {
                        ReportData.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dt["IT_CustRefDate"].ToString());
                    }
                    ReportData.CustRefNo__IT_CustRefNo = dt["IT_CustRefNo"].ToString();
                    if ((dt["IT_MfgDate"].ToString() != "") && (dt["IT_MfgDate"] != null))
                    {
                        ReportData.MfgDate__IT_MfgDate = Convert.ToDateTime(dt["IT_MfgDate"].ToString());
                    }
                    // Unlike the other optional text columns, a NULL godown is stored explicitly
                    // as an empty string.
                    if ((dt["IT_Godown"] != null) && (dt["IT_Godown"].ToString() != ""))
                    {
                        ReportData.Godown__IT_Godown = dt["IT_Godown"].ToString();
                    }
                    else
                    {
                        ReportData.Godown__IT_Godown = "";
                    }
                    ReportData.Total1__IT_Total1 = Convert.ToDouble(dt["IT_Total1"].ToString());
                    ReportData.DiscPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                    ReportData.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    ReportData.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dt["IT_TaxablAmt"].ToString());
                    ReportData.CGSTPer__IT_CGSTPer = Convert.ToDouble(dt["IT_CGSTPer"].ToString());
                    ReportData.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dt["IT_CGSTAmt"].ToString());
                    ReportData.SGSTPer__IT_SGSTPer = Convert.ToDouble(dt["IT_SGSTPer"].ToString());
                    ReportData.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dt["IT_SGSTAmt"].ToString());
                    ReportData.IGSTPer__IT_IGSTPer = Convert.ToDouble(dt["IT_IGSTPer"].ToString());
                    ReportData.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dt["IT_IGSTAmt"].ToString());
                    ReportData.TotalGST__IT_TotalGST = Convert.ToDouble(dt["IT_TotalGST"].ToString());
                    if ((dt["IT_GSTPer"] != null) && (dt["IT_GSTPer"].ToString() != ""))
                    {
                        ReportData.GSTPer__IT_GSTPer = Convert.ToDouble(dt["IT_GSTPer"].ToString());
                    }
                    if ((dt["IT_CessPer"] != null) && (dt["IT_CessPer"].ToString() != ""))
                    {
                        ReportData.CessPer__IT_CessPer = Convert.ToDouble(dt["IT_CessPer"].ToString());
                    }
                    if ((dt["IT_CessAmt"] != null) && (dt["IT_CessAmt"].ToString() != ""))
                    {
                        ReportData.CessAmt__IT_CessAmt = Convert.ToDouble(dt["IT_CessAmt"].ToString());
                    }
                    // Int64.Parse is used here instead of Convert; it gives the same result for
                    // the digit strings that get past the guard.
                    if ((dt["IT_HSNId"] != null) && (dt["IT_HSNId"].ToString()!=""))
                    {
                        ReportData.HSNId__IT_HSNId = Int64.Parse(dt["IT_HSNId"].ToString());
                    }
                    // HSNCode is cleared first, so it stays empty when no HSN master row supplies
                    // it below.
                    ReportData.HSNCode = "";
                    // A line with no HSN id of its own falls back to the id and code of its item's
                    // HSN master row from the join; a line with its own id keeps it and takes that
                    // id's code.
                    if (ReportData.HSNId__IT_HSNId == 0)
                    {
                        // A stored IT_HSNId of 0 also takes this fallback. For example, a line
                        // with IT_HSNId 0 whose item points to HSN master row 7 ends up with HSNId
                        // 7 and that row's HSM_HSNCode.
                        if ((dt["HM_Id"] != null) && (dt["HM_Id"].ToString() != ""))
                        {
                            ReportData.HSNId__IT_HSNId = Int64.Parse(dt["HM_Id"].ToString());
                        }
                        ReportData.HSNCode = dt["HM_HSNCode"].ToString();
                    }
                    else
                    {
                        // The subquery returns NULL when the line's own HSN id has no master row,
                        // so HSNCode then stays empty even though the item's joined code is
                        // available.
                        ReportData.HSNCode = dt["LineHSNCode"].ToString();
                    }
                    ListData.Add(ReportData);
                }
                // Closing the reader on the success path frees the connection for its next
                // command; the catch block closes it on the failure path.
                dt.Close();
                return ListData;
            }
            catch (Exception ex)
            {
                // Closes the reader only if it was opened and is still open; it is still null when
                // the failure happens before ExecuteReader.
                if (dt != null && !dt.IsClosed) dt.Close();
                // The message holds the runtime class name and this method's name, so the log
                // shows which reader failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Failure is reported as null after the user has seen a message box, so callers
                // get no exception to catch.
                return null;
            }
        }

        /// <summary>
        /// Reads the same lines as Read_Transaction_Data_ForInvoice but joins only items. A line is
        /// left out only when its item is missing, and the result always follows serial-number
        /// order, whatever the INI flag says.
        /// </summary>
        public List<ChallanTransaction> Read_Transaction_Data_ForInvoice_MILEVIA(string Id)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader();
                string Qry;
                List<ChallanTransaction> ListData = new List<ChallanTransaction>();
                // No unit or HSN tables are joined, so this reader sets no unit, HSN, GST, godown
                // or expiry fields. Those properties keep their initial values.
                Qry = "Select IT.*,I.IM_ItemName ItemName from challan_transaction IT, items I  ";
                // The INI order flag is not consulted here, so the sort is always by IT_SRNo.
                Qry += "  WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id in (" + GetIdParameterNames(Id) + ")   order by IT.IT_SRNo";
              
                MySqlCommand _Cmd = new MySqlCommand(Qry, cn);
                AddIdParameters(_Cmd, Id);


                dt = _Cmd.ExecuteReader();
                while (dt.Read())
                {
                    ChallanTransaction ReportData = new ChallanTransaction();
                    ReportData.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    ReportData.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    ReportData.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    ReportData.ItemName = dt["ItemName"].ToString();
                    ReportData.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    ReportData.Packing__IT_Packing = Convert.ToDouble(dt["IT_Packing"].ToString());
                    ReportData.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    ReportData.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    ReportData.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    ReportData.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                    ReportData.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    ReportData.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    ReportData.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    ReportData.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    ReportData.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    ReportData.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    ReportData.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    ReportData.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    ReportData.Remark2__IT_Remark2 = dt["IT_Remark2"].ToString();
                    // Remark3 and Remark4 are read only by this reader; the main reader leaves
                    // them unset.
                    ReportData.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();
                    ReportData.Remark4__IT_Remark4 = dt["IT_Remark4"].ToString();
                    ReportData.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    ReportData.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    ReportData.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    ReportData.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();
                    ReportData.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();
                    if ((dt["IT_RefId"] != null) && (dt["IT_RefId"].ToString() != ""))
                    {
                        ReportData.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                    }
                    if ((dt["IT_ChallanId"] != null) && (dt["IT_ChallanId"].ToString() != ""))
                    {
                        ReportData.ChallanId__IT_ChallanId = Convert.ToInt64(dt["IT_ChallanId"].ToString());
                    }
                    if ((dt["It_OrderId"] != null) && (dt["IT_OrderId"].ToString() != ""))
                    {
                        ReportData.OrderId__IT_OrderId = Convert.ToInt64(dt["IT_OrderId"].ToString());
                    }
                    

                    ReportData.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    ReportData.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    ReportData.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();
                    // As in the main reader, NULL in any of these unguarded numeric columns makes
                    // Convert throw, and the call returns null.
                    ReportData.DiscPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                    ReportData.VatPer__IT_VatPer = Convert.ToDouble(dt["IT_VatPer"].ToString());
                    ReportData.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dt["IT_AddTaxPer"].ToString());
                    ReportData.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    ReportData.VatAmt__IT_VatAmt = Convert.ToDouble(dt["IT_VatAmt"].ToString());
                    ReportData.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dt["IT_AddtaxAmt"].ToString());
                    ReportData.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dt["IT_ToatalRare1"].ToString());
                    ReportData.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dt["IT_ToatalRare2"].ToString());
                    ReportData.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dt["IT_ToatalRare3"].ToString());
                    ReportData.MRP__IT_MRP = Convert.ToDouble(dt["IT_MRP"].ToString());
                    ReportData.PTS__IT_PTS = Convert.ToDouble(dt["IT_PTS"].ToString());
                    ReportData.PTR__IT_PTR = Convert.ToDouble(dt["IT_PTR"].ToString());
                    ReportData.FreeQty__IT_FreeQty = Convert.ToDouble(dt["IT_FreeQty"].ToString());
                    
                    // The manufacture date is the only date this reader copies; ExpDate and
                    // CustRefDate stay unset.
                    if ((dt["IT_MfgDate"].ToString() != "") && (dt["IT_MfgDate"] != null))
                    {
                        ReportData.MfgDate__IT_MfgDate = Convert.ToDateTime(dt["IT_MfgDate"].ToString());
                    }
                   
                    ListData.Add(ReportData);
                }
                dt.Close();
                return ListData;
            }
            catch (Exception ex)
            {
                if (dt != null && !dt.IsClosed) dt.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private string GetIdParameterNames(string Id)
        {
            // A null Id is treated as empty, and splitting "" still yields one part, so the IN
            // list never ends up empty and the SQL stays valid.
            string[] parts = (Id ?? "").Split(',');
            List<string> names = new List<string>();
            for (int i = 0; i < parts.Length; i++)
            {
                // The index-based names must match the ones AddIdParameters generates from the
                // same split. Changing the prefix or the split in only one helper would leave
                // placeholders without bound values.
                names.Add("@TrnId" + i);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Binds one string value to each placeholder that GetIdParameterNames produced, pairing
        /// them by their position in the split.
        /// </summary>
        private void AddIdParameters(MySqlCommand _Cmd, string Id)
        {
            string[] parts = (Id ?? "").Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // Each part is trimmed of spaces and then of single quotes, so "'12', '15'" binds
                // 12 and 15. Empty parts, as in "12,,15" or a trailing comma, bind an empty
                // string.
                _Cmd.Parameters.AddWithValue("@TrnId" + i, parts[i].Trim().Trim('\''));
            }
        }

    }

}
