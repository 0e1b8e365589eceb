/*
 * Reads invoice transaction rows and builds two summary report tables from invoice totals.
 * Read_TransactionNew_VALRALIN runs a joined select on invoice_transaction and maps each row to an
 * InvoiceTransaction, with the sort order taken from the company INI file. The two InsertInTo_
 * methods build the same filtered, grouped query over invoice_master. One takes address details
 * from the supplier's account and the other from the customer's. For each supplier/customer pair
 * they call Get_Amount_New and Get_Amount_SR, apply the BillType rule and save the row through
 * ObjAmiDL. All three share the cn field, oGlobal settings and one catch pattern: show, log, then
 * return null or 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using System.Data.Common;
using ABM6_Challan.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Reference.Defination;
using System.Reflection;
using System.Data.SqlClient;
using Weldano;
using ClassLibrary1;
using ABM6_Quote.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns every invoice_transaction row whose IT_Id equals Id, joined to two item names
        /// (IT_ItemId and IT_ItemId1), the HSN code and the unit. The comma joins are inner joins,
        /// so a row with no match in any of those four tables is left out. The result is an empty
        /// list when nothing matches, and null after any failure.
        /// </summary>
        public List<InvoiceTransaction> Read_TransactionNew_VALRALIN(Int64 Id, int ItemId)
        {
            try
            {
                // cn is a shared field of the class, so this call replaces whatever connection it
                // held; the reader below runs on it.
                cn = objCmp.ConnectForReader();
                List<InvoiceTransaction> ListTran = new List<InvoiceTransaction>();
                string str = "select IT.*,I.IM_ItemName ItemName,B.IM_ItemName ItemName1 ,HM.HM_HSNCode HSNCode,UM.UM_Unit Unit  ";
                str = str + " from   ";
                str = str + " invoice_transaction IT, items I, items B,g_hsn_master HM, unit_master UM  where   ";
                str = str + " IT.IT_ItemId = I.IM_ItemId and  IT.IT_ItemId1 = B.IM_ItemId and IT.IT_HSNId = HM.HM_Id and UM.UM_Id = IT.IT_UnitId and  IT.IT_Id=" + Id + "  ";
                // OrderFlag in the SalesInvoiceNew section of the company INI picks the sort. "T"
                // sorts by the first item's name, "RollWise" by item name then IT_Desc3 then
                // IT_SRNo, and any other value by IT_SRNo alone. When the first compare fails, the
                // setting is read a second time.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "T")
                {
                    str += "    order by I.IM_ItemName";
                }
                else if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise")
                {
                    str += "    order by I.IM_ItemName,IT.IT_Desc3,IT.IT_SRNo";
                }
                else
                {
                    str += "    order by IT.IT_SRNo";
                }

                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                try
                {
                // Each row becomes one InvoiceTransaction, appended in the order the query
                // returned it.
                while (dr.Read())
                {
                    InvoiceTransaction ObjTran = new InvoiceTransaction();

                    // Columns converted without a guard must hold a value. A NULL comes back as
                    // DBNull, whose ToString is empty, so Convert throws FormatException, reading
                    // stops and the catch returns null instead of a partial list.
                    ObjTran.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    ObjTran.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    // For guarded columns, NULL or empty text skips the assignment, so the
                    // property keeps whatever a new InvoiceTransaction holds.
                    if (dr["IT_Flag"] != null && dr["IT_Flag"].ToString() != "")
                    {
                        ObjTran.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());
                    }
                    ObjTran.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    ObjTran.ItemId1__IT_ItemId1 = Convert.ToInt32(dr["IT_ItemId1"].ToString());
                    ObjTran.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ObjTran.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    ObjTran.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    ObjTran.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ObjTran.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    ObjTran.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    ObjTran.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    ObjTran.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    ObjTran.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());

                    ObjTran.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ObjTran.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ObjTran.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ObjTran.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    ObjTran.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ObjTran.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    ObjTran.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    ObjTran.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    ObjTran.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ObjTran.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ObjTran.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ObjTran.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    ObjTran.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();

                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        ObjTran.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    }
                    if (dr["IT_ChallanId"] != null && dr["IT_ChallanId"].ToString() != "")
                    {
                        ObjTran.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    }
                    if (dr["It_OrderId"] != null && dr["IT_OrderId"].ToString() != "")
                    {
                        ObjTran.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    }
                    ObjTran.RefType__IT_RefType = dr["IT_RefType"].ToString();

                    ObjTran.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ObjTran.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    ObjTran.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    ObjTran.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    ObjTran.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    ObjTran.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    ObjTran.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    ObjTran.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    ObjTran.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    ObjTran.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    ObjTran.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    ObjTran.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    ObjTran.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    ObjTran.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    ObjTran.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());

                    // Convert.ToDateTime parses the text with the current culture, so the stored
                    // format must match it or the whole read fails.
                    if (dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null)
                    {
                        ObjTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }

                    // ItemName, ItemName1, Unit and HSNCode are the aliases given to the joined
                    // columns in the select.
                    if (dr["ItemName"] != null && dr["ItemName"].ToString() != "")
                    {
                        ObjTran.ItemName = dr["ItemName"].ToString();
                    }
                    if (dr["ItemName1"] != null && dr["ItemName1"].ToString() != "")
                    {
                        ObjTran.ItemName1 = dr["ItemName1"].ToString();
                    }
                    if (dr["Unit"] != null && dr["Unit"].ToString() != "")
                    {
                        ObjTran.Unit = dr["Unit"].ToString();
                    }
                    if (dr["IT_UnitId"] != null && dr["IT_UnitId"].ToString() != "")
                    {
                        ObjTran.UnitId__IT_UnitId = Convert.ToInt32(dr["IT_UnitId"].ToString());
                    }
                    ObjTran.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());

                    ObjTran.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    ObjTran.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    ObjTran.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    ObjTran.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    ObjTran.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    ObjTran.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    ObjTran.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    ObjTran.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    ObjTran.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    ObjTran.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());
                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                    {
                        ObjTran.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    }
                    if (dr["IT_CessPer"] != null && dr["IT_CessPer"].ToString() != "")
                    {
                        ObjTran.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());
                    }
                    if (dr["IT_CessAmt"] != null && dr["IT_CessAmt"].ToString() != "")
                    {
                        ObjTran.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());
                    }
                    // Unlike the other guarded fields, HSNId and HSNCode are always assigned,
                    // falling back to 0 and an empty string.
                    if (dr["IT_HSNId"] != null && dr["IT_HSNId"].ToString() != "")
                    {
                        ObjTran.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        ObjTran.HSNId__IT_HSNId = 0;
                    }
                    if (dr["HSNCode"] != null && dr["HSNCode"].ToString() != "")
                    {
                        ObjTran.HSNCode = dr["HSNCode"].ToString();
                    }
                    else
                    {
                        ObjTran.HSNCode = "";
                    }
                    ListTran.Add(ObjTran);
                }
                }
                finally
                {
                    // The finally closes the reader whether mapping finishes or throws, before
                    // control reaches the outer catch.
                    dr.Close();
                }
                return ListTran;

            }
            catch (Exception ex)
            {
                // On any error the message is shown in a dialog, written to the exception log and
                // null is returned, so callers must test for null before using the list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Saves one report row per supplier/customer pair with invoices in the filter's date
        /// range, taking city and address from the supplier's account. Returns how many rows were
        /// handed to Save, or 0 after any error.
        /// </summary>
        public int InsertInTo_RptInvoice_RptSalesSuppSummary_New(Weldano.InvoiceFilter ObjRPTInvFilter, String DateType, String RFlag)
        {
            try
            {
                int SaveCtr = 0;
                cn = objCmp.ConnectForReader();
                // The range is formatted as yyyy-MM-dd for the SQL text; BETWEEN includes both end
                // dates.
                String DbTemp = ObjRPTInvFilter.FromDate.ToString("yyyy-MM-dd");
                String DbTemp1 = ObjRPTInvFilter.ToDate.ToString("yyyy-MM-dd");

                // InvAmt is the sum of IM_BillAmt over the pair's invoices. IM_Id, IM_Transport,
                // Address and City are neither grouped nor summed, so each holds a value from one
                // row of the pair, not a total.
                string StrSql = " select Sum(IM_BillAmt) InvAmt ,AM.AM_AccName PartyName,C.AM_AccName CustomerName,AD.AD_PrintingAddress Address,AD.AD_City City,V.IM_Id , V.IM_Transport,V.IM_SuppId,V.IM_CustId ";
                StrSql += " from invoice_master V,account_master AM,account_detail AD,account_master C ";
                // account_detail is joined to AM, the supplier account, so City, Address and the
                // City/Area/State/Brand filters all refer to the supplier. A supplier with no
                // account_detail row drops out of the report.
                StrSql += "  where  AM.AM_AccId = AD.AD_AccId and AM.AM_AccId = V.IM_SuppId and C.AM_AccId = V.IM_CustId";
                StrSql += " and V.IM_Date BETWEEN ('" + DbTemp + "') and ('" + DbTemp1 + "')";
                // Invoices whose prefix is SR or AC are left out of the sum.
                StrSql += " and V.IM_Prefix not in ('SR','AC')";

                // SuppIds, CustIds and AgentIds are placed straight into IN lists, so each must be
                // comma-separated ids. An empty string adds no condition, and AgentIds of "0" also
                // adds none. A null SuppIds or CustIds throws on Length, which ends in the catch
                // and a return of 0.
                if (ObjRPTInvFilter.SuppIds.Length != 0)
                {
                    StrSql += " and V.IM_SuppId in (" + ObjRPTInvFilter.SuppIds + ")";
                }
                if (ObjRPTInvFilter.CustIds.Length != 0)
                {
                    StrSql += " and V.IM_CustId in (" + ObjRPTInvFilter.CustIds + ")";
                }
                if (ObjRPTInvFilter.AgentIds.Length > 0 && ObjRPTInvFilter.AgentIds != "0")
                {
                    StrSql += " and V.IM_AgentId in (" + ObjRPTInvFilter.AgentIds + ")";
                }
                // City, Area, State and Brand share one rule. Null or empty adds no condition, and
                // the literal text "null" matches a single space. Any other value goes into IN as
                // is, so it must already be quoted, e.g. 'A','B'.
                if (ObjRPTInvFilter.City != null && ObjRPTInvFilter.City != "")
                {
                    if (ObjRPTInvFilter.City.ToString() == "null")
                    {
                        StrSql += " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        StrSql += " and AD.AD_City  in (" + ObjRPTInvFilter.City + ")";
                    }
                }
                if (ObjRPTInvFilter.Area != null && ObjRPTInvFilter.Area != "")
                {
                    if (ObjRPTInvFilter.Area.ToString() == "null")
                    {
                        StrSql += " and AD.AD_Area  = ' ' ";
                    }
                    else
                    {
                        StrSql += " and AD.AD_Area  in (" + ObjRPTInvFilter.Area + ")";
                    }
                }
                if (ObjRPTInvFilter.State != null && ObjRPTInvFilter.State != "")
                {
                    if (ObjRPTInvFilter.State.ToString() == "null")
                    {
                        StrSql += " and AD.AD_State  = ' ' ";
                    }
                    else
                    {
                        StrSql += " and AD.AD_State  in (" + ObjRPTInvFilter.State + ")";
                    }
                }
                if (ObjRPTInvFilter.Brand != null && ObjRPTInvFilter.Brand != "")
                {
                    if (ObjRPTInvFilter.Brand.ToString() == "null")
                    {
                        StrSql += " and AD.AD_Brand  = ' ' ";
                    }
                    else
                    {
                        StrSql += " and AD.AD_Brand  in (" + ObjRPTInvFilter.Brand + ")";
                    }
                }

                // Grouping yields exactly one result row for each supplier/customer pair.
                StrSql += " Group by V.IM_SuppId ,V.IM_CustId";

                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                try
                {
                while (dr.Read())
                {
                    rpt_invoice ObjRptInv = new rpt_invoice();
                    // IM_Id is the id of one invoice in the group, not a key unique to the pair.
                    ObjRptInv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjRptInv.MacId__IM_MacId = oGlobal.MacId;
                    // The filter range is kept as dd/MM/yyyy text in the Remarks3 and Note3 fields
                    // of each saved row.
                    ObjRptInv.Remarks3__IM_Remarks3 = ObjRPTInvFilter.FromDate.ToString("dd/MM/yyyy");
                    ObjRptInv.Note3__IM_Note3 = ObjRPTInvFilter.ToDate.ToString("dd/MM/yyyy");
                    ObjRptInv.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    ObjRptInv.SuppName__IM_SuppName = dr["PartyName"].ToString();
                    ObjRptInv.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    ObjRptInv.CustomerName__IM_CustName = dr["CustomerName"].ToString();
                    ObjRptInv.City__IM_City = dr["City"].ToString();
                    ObjRptInv.CustomerAddress3__IM_CustAdd3 = dr["Address"].ToString();
                    ObjRptInv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ObjRptInv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["InvAmt"].ToString());

                    // When the summed bill amount is zero or negative, both calls are skipped.
                    // Rate__IT_Rate and MRP__IT_MRP then keep whatever a new rpt_invoice holds,
                    // and they are only read after this point.
                    if (ObjRptInv.BillAmt__IM_BillAmt > 0)
                    {
                        Get_Amount_New(ObjRptInv.SuppId__IM_SuppId, ObjRptInv.CustomerId__IM_CustId, ref ObjRptInv);
                        Get_Amount_SR(ObjRptInv.SuppId__IM_SuppId, ObjRptInv.CustomerId__IM_CustId, ref ObjRptInv);
                    }

                    // Remaining amount for the pair, e.g. BillAmt 10000 with Rate 10000 gives 0,
                    // while Rate 6000 gives 4000.
                    ObjRptInv.SubTotal__IT_SubTotal = ObjRptInv.BillAmt__IM_BillAmt - ObjRptInv.Rate__IT_Rate;

                    ObjRptInv.Visible__IM_Visible = 'Y';
                    String Sw = "F";
                    // BillType picks which pairs are saved. "Paid Bills" keeps an exact SubTotal
                    // of 0, "G.R.Bills" keeps MRP above 0, and "UnPaid Bills" keeps SubTotal above
                    // 0. Any other text keeps every pair, and a negative SubTotal is saved only
                    // under that catch-all.
                    if (ObjRPTInvFilter.BillType == "Paid Bills")
                    {
                        if (ObjRptInv.SubTotal__IT_SubTotal == 0)
                        {
                            Sw = "T";
                        }
                    }
                    else if (ObjRPTInvFilter.BillType == "G.R.Bills")
                    {
                        if (ObjRptInv.MRP__IT_MRP > 0)
                        {
                            Sw = "T";
                        }
                    }
                    else if (ObjRPTInvFilter.BillType == "UnPaid Bills")
                    {

                        if (ObjRptInv.SubTotal__IT_SubTotal > 0)
                        {
                            Sw = "T";
                        }
                    }
                    else
                    {
                        Sw = "T";
                    }

                    // The row is saved as a new record by assigning the rpt_invoice to an AmiData
                    // variable and passing it to ObjAmiDL.Save.
                    if (Sw == "T")
                    {
                        Int64 ReturnCode = 0;
                        ObjRptInv.SaveFlag = "New";
                        AmiData ObjAmiData = new AmiData();
                        ObjAmiData = ObjRptInv;
                        ReturnCode = Convert.ToInt64(ObjAmiDL.Save(ObjAmiData));
                        // SaveCtr counts every row passed to Save, whatever Save returns.
                        SaveCtr = SaveCtr + 1;
                    }

                }
                }
                finally
                {
                    dr.Close();
                }
                // If an exception occurs midway, rows already passed to Save are not undone here.
                return SaveCtr;

            }
            catch (Exception ex)
            {
                // Same error path as the read method, except the return is 0, so a caller cannot
                // tell a failure from an empty result.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Same report as the supplier version, but address details and the address filters come
        /// from the customer's account, and grouping puts customer before supplier. Returns the
        /// count of rows handed to Save, or 0 after any error.
        /// </summary>
        public int InsertInTo_RptInvoice_RptSalesCustSummary_New(Weldano.InvoiceFilter ObjRPTInvFilter, String DateType, String RFlag)
        {
            try
            {
                int SaveCtr = 0;
                cn = objCmp.ConnectForReader();
                String DbTemp = ObjRPTInvFilter.FromDate.ToString("yyyy-MM-dd");
                String DbTemp1 = ObjRPTInvFilter.ToDate.ToString("yyyy-MM-dd");

                string StrSql = " select Sum(IM_BillAmt) InvAmt ,AM.AM_AccName PartyName,C.AM_AccName CustomerName,AD.AD_PrintingAddress Address,AD.AD_City City,V.IM_Id , V.IM_Transport,V.IM_SuppId,V.IM_CustId ";
                StrSql += " from invoice_master V,account_master AM,account_detail AD,account_master C ";
                // account_detail is joined to C, the customer account, so City, Address and the
                // City/Area/State/Brand filters refer to the customer.
                StrSql += "  where  C.AM_AccId = AD.AD_AccId and AM.AM_AccId = V.IM_SuppId and C.AM_AccId = V.IM_CustId";
                StrSql += " and V.IM_Date BETWEEN ('" + DbTemp + "') and ('" + DbTemp1 + "')";
                StrSql += " and V.IM_Prefix not in ('SR','AC')";

                if (ObjRPTInvFilter.SuppIds.Length != 0)
                {
                    StrSql += " and V.IM_SuppId in (" + ObjRPTInvFilter.SuppIds + ")";
                }
                if (ObjRPTInvFilter.CustIds.Length != 0)
                {
                    StrSql += " and V.IM_CustId in (" + ObjRPTInvFilter.CustIds + ")";
                }
                if (ObjRPTInvFilter.AgentIds.Length > 0 && ObjRPTInvFilter.AgentIds != "0")
                {
                    StrSql += " and V.IM_AgentId in (" + ObjRPTInvFilter.AgentIds + ")";
                }
                if (ObjRPTInvFilter.City != null && ObjRPTInvFilter.City != "")
                {
                    if (ObjRPTInvFilter.City.ToString() == "null")
                    {
                        StrSql += " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        StrSql += " and AD.AD_City  in (" + ObjRPTInvFilter.City + ")";
                    }
                }
                if (ObjRPTInvFilter.Area != null && ObjRPTInvFilter.Area != "")
                {
                    if (ObjRPTInvFilter.Area.ToString() == "null")
                    {
                        StrSql += " and AD.AD_Area  = ' ' ";
                    }
                    else
                    {
                        StrSql += " and AD.AD_Area  in (" + ObjRPTInvFilter.Area + ")";
                    }
                }
                if (ObjRPTInvFilter.State != null && ObjRPTInvFilter.State != "")
                {
                    if (ObjRPTInvFilter.State.ToString() == "null")
                    {
                        StrSql += " and AD.AD_State  = ' ' ";
                    }
                    else
                    {
                        StrSql += " and AD.AD_State  in (" + ObjRPTInvFilter.State + ")";
                    }
                }
                if (ObjRPTInvFilter.Brand != null && ObjRPTInvFilter.Brand != "")
                {
                    if (ObjRPTInvFilter.Brand.ToString() == "null")
                    {
                        StrSql += " and AD.AD_Brand  = ' ' ";
                    }
                    else
                    {
                        StrSql += " and AD.AD_Brand  in (" + ObjRPTInvFilter.Brand + ")";
                    }
                }

                // The grouping columns are the same pair as in the supplier version, so each pair
                // still gives one row; only the column order differs.
                StrSql += " Group by  V.IM_CustId,V.IM_SuppId";

                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                try
                {
                while (dr.Read())
                {
                    rpt_invoice ObjRptInv = new rpt_invoice();
                    ObjRptInv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjRptInv.MacId__IM_MacId = oGlobal.MacId;
                    ObjRptInv.Remarks3__IM_Remarks3 = ObjRPTInvFilter.FromDate.ToString("dd/MM/yyyy");
                    ObjRptInv.Note3__IM_Note3 = ObjRPTInvFilter.ToDate.ToString("dd/MM/yyyy");
                    // Here the customer id and name fields receive the supplier values, and the
                    // supplier id and name fields receive the customer values, so the saved row's
                    // supplier slot holds the customer.
                    ObjRptInv.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    ObjRptInv.CustomerName__IM_CustName = dr["PartyName"].ToString();
                    ObjRptInv.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    ObjRptInv.SuppName__IM_SuppName = dr["CustomerName"].ToString();
                    ObjRptInv.City__IM_City = dr["City"].ToString();
                    ObjRptInv.CustomerAddress3__IM_CustAdd3 = dr["Address"].ToString();
                    ObjRptInv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ObjRptInv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["InvAmt"].ToString());
                    if (ObjRptInv.BillAmt__IM_BillAmt > 0)
                    {
                        // Because of that exchange, Get_Amount_New and Get_Amount_SR still receive
                        // the invoice's supplier id first and the customer id second, the same
                        // order as in the supplier method.
                        Get_Amount_New(ObjRptInv.CustomerId__IM_CustId, ObjRptInv.SuppId__IM_SuppId, ref ObjRptInv);
                        Get_Amount_SR(ObjRptInv.CustomerId__IM_CustId, ObjRptInv.SuppId__IM_SuppId, ref ObjRptInv);
                    }
                    // SubTotal is derived as in the supplier method: the summed bill amount less
                    // whatever Rate__IT_Rate now holds.
                    ObjRptInv.SubTotal__IT_SubTotal = ObjRptInv.BillAmt__IM_BillAmt - ObjRptInv.Rate__IT_Rate;

                    ObjRptInv.Visible__IM_Visible = 'Y';
                    String Sw = "F";
                    if (ObjRPTInvFilter.BillType == "Paid Bills")
                    {
                        if (ObjRptInv.SubTotal__IT_SubTotal == 0)
                        {
                            Sw = "T";
                        }
                    }
                    else if (ObjRPTInvFilter.BillType == "G.R.Bills")
                    {
                        if (ObjRptInv.MRP__IT_MRP > 0)
                        {
                            Sw = "T";
                        }
                    }
                    else if (ObjRPTInvFilter.BillType == "UnPaid Bills")
                    {

                        if (ObjRptInv.SubTotal__IT_SubTotal > 0)
                        {
                            Sw = "T";
                        }
                    }
                    else
                    {
                        Sw = "T";
                    }

                    // The BillType rules above match the supplier method exactly. A row that
                    // passes is saved as new and counted, whatever Save returns.
                    if (Sw == "T")
                    {
                        Int64 ReturnCode = 0;
                        ObjRptInv.SaveFlag = "New";
                        AmiData ObjAmiData = new AmiData();
                        ObjAmiData = ObjRptInv;
                        ReturnCode = Convert.ToInt64(ObjAmiDL.Save(ObjAmiData));
                        SaveCtr = SaveCtr + 1;
                    }

                }
                }
                finally
                {
                    dr.Close();
                }
                // Rows saved before an exception stay saved, even though the catch then returns 0.
                return SaveCtr;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


    }
}
