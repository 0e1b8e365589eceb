/*
 * Loads the line items of one sales invoice from MySQL into InvoiceTransaction objects, with one
 * reader for the DNX setup and one for BELVENO. Each method builds a SQL text that selects every
 * invoice_transaction row whose IT_Id matches the given id and joins the item, group and HSN
 * tables; DNX also joins a second item row and the colour table. It runs the query on the shared
 * connection field cn and copies each result row into a new InvoiceTransaction, in reader order.
 * Both methods use objCmp, oGlobal and the LogMessage field of the partial class. On any exception
 * the caller gets null instead of a partial list, so an empty list (no lines) differs from null
 * (failure).
 */
using LorraTor;
using ABM6_Invoice.Defination;
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Variables
        #endregion
        #region DNX
        #region Invoice_Transaction
        /// <summary>
        /// Reads all lines of invoice Id for the DNX setup, in serial-number order. It builds one
        /// comma-joined query, reads the result forward-only and maps columns to properties one at
        /// a time. Columns under an empty-string test are skipped when NULL. The rest are converted
        /// directly, so a NULL in one of them throws, and the whole call returns null.
        /// </summary>
        public List<InvoiceTransaction> Read_TransactionNew_DNX(long Id, int ItemId)
        {
            try
            {
                // cn is a field shared across the partial class, so each call replaces it with the
                // connection returned by objCmp.ConnectForReader(0); the command and reader below
                // run on that connection.
                cn = objCmp.ConnectForReader(0);
                // The list exists before the query runs, so an invoice with no matching lines
                // still returns an empty list rather than null.
                List<InvoiceTransaction> oDtlList = new List<InvoiceTransaction>();
                // IT.* brings every invoice_transaction column. The aliases ItemName, GroupNo,
                // GroupName, ItemName1, HSNCode and ColorName are the names the mapping loop looks
                // up, so renaming one here means changing its dr[...] lookup too.
                string mStr = "select IT.*,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName,B.IM_ItemName ItemName1,H.HM_HSNCode HSNCode,C.CM_ColorName ColorName    ";
                mStr = mStr + " from   ";
                mStr = mStr + " invoice_transaction IT, items I, items G ,items B, g_hsn_master H,color_master C    ";
                // Id is written into the text as a number. Every line of one invoice shares the
                // same IT_Id, so this filter returns all of them; for example, Id 45 ends the
                // clause with IT.IT_Id=45.
                mStr = mStr + " where IT.IT_ItemId = I.IM_ItemId and  IT.IT_ItemId1 = B.IM_ItemId and IT.IT_HSNId = H.HM_Id and IT.IT_ColorIds = C.CM_Id and I.IM_GrpNo = G.IM_ItemId and  IT.IT_Id=" + Id + "  ";
                // Rows come back by line serial number, and the list keeps that order because rows
                // are appended as they are read.
                mStr = mStr + "    order by IT.IT_SRNo";
                MySqlCommand cm = new MySqlCommand(mStr, cn);
                MySqlDataReader dr;
                dr = cm.ExecuteReader();
                // Read advances one row per pass; with zero matching rows the loop ends at once
                // and the empty list is returned.
                while (dr.Read())
                {
                    InvoiceTransaction oItems = new InvoiceTransaction();
                    // IT_Id always equals the Id passed in, because the query filters on it.
                    oItems.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    oItems.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    // The reader returns a NULL column as DBNull, whose ToString is empty, so the
                    // empty-string test is what skips NULL values; a skipped property keeps its
                    // default.
                    if (!(dr["IT_Flag"] == null || dr["IT_Flag"].ToString() == ""))
                    {
                        oItems.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());
                    }

                    // Item ids go through Convert.ToInt32, so a stored value outside the int range
                    // throws OverflowException and ends the call with null.
                    oItems.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    oItems.ItemId1__IT_ItemId1 = Convert.ToInt32(dr["IT_ItemId1"].ToString());
                    oItems.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    oItems.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    oItems.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());

                    oItems.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    // Text columns are copied through ToString, so a NULL arrives as an empty
                    // string, never as null.
                    oItems.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    oItems.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    oItems.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    oItems.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    oItems.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    oItems.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    oItems.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    oItems.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    oItems.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    oItems.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    oItems.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    oItems.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    oItems.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    oItems.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    oItems.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    oItems.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    oItems.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    oItems.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // Reference, challan and order ids are optional links, so each is read only
                    // when present; an absent one leaves its property at the default.
                    if (!(dr["IT_RefId"] == null || dr["IT_RefId"].ToString() == ""))
                    {
                        oItems.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    }
                    if (!(dr["IT_ChallanId"] == null || dr["IT_ChallanId"].ToString() == ""))
                    {
                        oItems.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    }
                    if (!(dr["It_OrderId"] == null || dr["IT_OrderId"].ToString() == ""))
                    {
                        oItems.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    }
                    oItems.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    oItems.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    oItems.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    oItems.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    oItems.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    oItems.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    oItems.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    oItems.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    oItems.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    oItems.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    oItems.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    oItems.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    oItems.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    oItems.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // The manufacture date is optional and parsed from its text by
                    // Convert.ToDateTime, so the stored value must be in a date form that the
                    // current culture accepts.
                    if ((dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null))
                    {
                        oItems.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // Joined names are copied only when non-empty. The inner joins require each
                    // joined row to exist, so these stay at their defaults only when the stored
                    // name itself is empty.
                    if (!(dr["ItemName"] == null || dr["ItemName"].ToString() == ""))
                    {
                        oItems.ItemName = dr["ItemName"].ToString();
                    }
                    if (!(dr["ItemName1"] == null || dr["ItemName1"].ToString() == ""))
                    {
                        oItems.ItemName1 = dr["ItemName1"].ToString();
                    }
                    if (!(dr["GroupNo"] == null || dr["GroupNo"].ToString() == ""))
                    {
                        oItems.GroupNo = Convert.ToInt64(dr["GroupNo"].ToString());
                    }
                    if (!(dr["GroupName"] == null || dr["GroupName"].ToString() == ""))
                    {
                        oItems.GrpName = dr["GroupName"].ToString();
                    }
                    // The discount, taxable amount and CGST, SGST and IGST figures are read as
                    // stored; nothing here recomputes them or checks that TotalGST matches their
                    // sum.
                    oItems.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());
                    oItems.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    oItems.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    oItems.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    oItems.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    oItems.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    oItems.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    oItems.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    oItems.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    oItems.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    oItems.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());
                    // GST percent and cess percent and amount are optional columns, read only when
                    // non-empty.
                    if (!(dr["IT_GSTPer"] == null || dr["IT_GSTPer"].ToString() == ""))
                    {
                        oItems.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    }
                    if (!(dr["IT_CessPer"] == null || dr["IT_CessPer"].ToString() == ""))
                    {
                        oItems.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());
                    }
                    if (!(dr["IT_CessAmt"] == null || dr["IT_CessAmt"].ToString() == ""))
                    {
                        oItems.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());
                    }
                    if (!(dr["IT_GSTPer"] == null || dr["IT_GSTPer"].ToString() == ""))
                    {
                        oItems.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    }
                    // The HSN id and code fall back explicitly to 0 and an empty string, instead
                    // of keeping whatever the constructor set.
                    if (!(dr["IT_HSNId"] == null || dr["IT_HSNId"].ToString() == ""))
                    {
                        oItems.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        oItems.HSNId__IT_HSNId = 0;
                    }
                    if (!(dr["HSNCode"] == null || dr["HSNCode"].ToString() == ""))
                    {
                        oItems.HSNCode = dr["HSNCode"].ToString();
                    }
                    else
                    {
                        oItems.HSNCode = "";
                    }
                    // The colour text joins the colour master name to the line's own IT_Color text
                    // with " - "; for example, ColorName "Red" and IT_Color "12" give "Red - 12".
                    // IT_ColorIds keeps the raw id text that the join matched on CM_Id.
                    oItems.Color__IT_Color = dr["ColorName"].ToString() + " - " + dr["IT_Color"].ToString();
                    oItems.ColorIds__IT_ColorIds = dr["IT_ColorIds"].ToString();
                    oItems.Size__IT_Size = dr["IT_Size"].ToString();
                    oItems.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case,
                    // so an empty (NULL) or other value here throws and the whole call returns
                    // null.
                    oItems.IsExportIGST__IT_IsExportIGST = Convert.ToBoolean(dr["IT_IsExportIGST"].ToString());
                    oDtlList.Add(oItems);
                }
                // Closing the reader matters because a MySQL connection allows only one open
                // reader at a time, and cn is shared by the class.
                dr.Close();
                return oDtlList;
            }
            catch (Exception _Err)
            {
                // The message has the form "Err ~ InvoiceDL ~  Read_Transaction_BELVENO()  :
                // <message> Source : <source>". It is shown to the user first and then written to
                // the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
        #endregion
        #region BELVENO
        #region Invoice_Transaction
        /// <summary>
        /// Reads the lines of one invoice for the BELVENO setup. This variant does not read ItemId1,
        /// colour, size or the export IGST flag, so those properties keep their defaults. Returns
        /// null on error, as the DNX variant does.
        /// </summary>
        public List<InvoiceTransaction> Read_Transaction_BELVENO(long Id)
        {
            // The same pattern as the DNX reader: any exception in the query or the mapping drops
            // to the catch, which shows and logs the message.
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<InvoiceTransaction> oDtlList = new List<InvoiceTransaction>();
                // No ItemName1 or ColorName alias is selected here, so looking up either name on
                // dr in this method would throw.
                string mStr = "select IT.*,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,HM.HM_HSNCode HSNCode  ";
                mStr = mStr + " from   ";
                mStr = mStr + " invoice_transaction IT inner join items I on IT.IT_ItemId = I.IM_ItemId left join items G on I.IM_GrpNo = G.IM_ItemId ";
                mStr = mStr + " left join g_hsn_master HM on IT.IT_HSNId = HM.HM_Id  where   ";
                // There is no colour join here, so lines without a colour row are still returned.
                // Lines without an item row are left out by the inner join. The group and HSN rows
                // are left joins, so a line missing either is still returned with those fields
                // empty.
                mStr = mStr + " IT.IT_Id=" + Id + "  ";
                // Row order comes from the OrderFlag key in the SalesInvoiceNew section of the
                // company INI file, read with "T" as the default value. An exact, case-sensitive
                // "T" sorts by item name, "RollWise" groups and sorts as below, and any other
                // value sorts by serial number. For example, lines Silk (SrNo 1) and Cotton (SrNo
                // 2) come back Cotton first under "T" and Silk first otherwise.
                if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "T")
                {
                    mStr = mStr + "    order by I.IM_ItemName";
                }
                else if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise")
                {
                    // GROUP BY collapses lines that share Desc3, serial number and item id into
                    // one returned row, so two such lines give a single InvoiceTransaction. The
                    // result is then sorted by item name, then Desc3, then serial number.
                    mStr = mStr + " group by IT.IT_Desc3,IT.IT_SRNo,IT.IT_ItemId ";
                    mStr = mStr + "    order by I.IM_ItemName,IT.IT_Desc3,IT.IT_SRNo";

                }
                else
                {
                    mStr = mStr + "    order by IT.IT_SRNo";

                }

                MySqlCommand cm = new MySqlCommand(mStr, cn);
                MySqlDataReader dr;
                // The reader runs on the connection just taken into cn, so the same
                // one-open-reader rule applies.
                dr = cm.ExecuteReader();
                while (dr.Read())
                {
                    InvoiceTransaction oItems = new InvoiceTransaction();
                    // As in the DNX reader, guarded columns are skipped when NULL, while directly
                    // converted numeric and id columns throw on NULL and end the call with null.
                    oItems.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    oItems.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    if (!(dr["IT_Flag"] == null || dr["IT_Flag"].ToString() == ""))
                    {
                        oItems.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());
                    }

                    oItems.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    oItems.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    oItems.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    oItems.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());

                    oItems.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    oItems.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    oItems.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    oItems.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    oItems.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    oItems.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    oItems.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    oItems.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    oItems.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    oItems.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    oItems.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    oItems.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    oItems.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    oItems.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    oItems.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    oItems.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    oItems.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    oItems.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    oItems.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    if (!(dr["IT_RefId"] == null || dr["IT_RefId"].ToString() == ""))
                    {
                        oItems.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    }
                    if (!(dr["IT_ChallanId"] == null || dr["IT_ChallanId"].ToString() == ""))
                    {
                        oItems.ChallanId__IT_ChallanId = Convert.ToInt64(dr["IT_ChallanId"].ToString());
                    }
                    if (!(dr["It_OrderId"] == null || dr["IT_OrderId"].ToString() == ""))
                    {
                        oItems.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    }
                    oItems.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    oItems.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    oItems.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    oItems.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    oItems.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());

                    oItems.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    oItems.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    oItems.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    oItems.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    oItems.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    oItems.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    oItems.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    oItems.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    oItems.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    oItems.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    oItems.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    if ((dr["IT_MfgDate"].ToString() != "" && dr["IT_MfgDate"] != null))
                    {
                        oItems.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // The inner join means the item row always exists. GroupNo comes from that
                    // item row, while GroupName comes from the left-joined group row and stays at
                    // its default when no item matches IM_GrpNo.
                    if (!(dr["ItemName"] == null || dr["ItemName"].ToString() == ""))
                    {
                        oItems.ItemName = dr["ItemName"].ToString();
                    }
                    if (!(dr["GroupNo"] == null || dr["GroupNo"].ToString() == ""))
                    {
                        oItems.GroupNo = Convert.ToInt64(dr["GroupNo"].ToString());
                    }
                    if (!(dr["GroupName"] == null || dr["GroupName"].ToString() == ""))
                    {
                        oItems.GrpName = dr["GroupName"].ToString();
                    }
                    oItems.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());
                    oItems.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    oItems.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    oItems.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    oItems.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    oItems.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    oItems.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    oItems.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    oItems.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    oItems.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    oItems.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());
                    if (!(dr["IT_GSTPer"] == null || dr["IT_GSTPer"].ToString() == ""))
                    {
                        oItems.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    }
                    if (!(dr["IT_CessPer"] == null || dr["IT_CessPer"].ToString() == ""))
                    {
                        oItems.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());
                    }
                    if (!(dr["IT_CessAmt"] == null || dr["IT_CessAmt"].ToString() == ""))
                    {
                        oItems.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());
                    }
                    // With the HSN left join, a line whose IT_HSNId has no master row still has
                    // its id read, but it gets an empty HSNCode.
                    if (!(dr["IT_HSNId"] == null || dr["IT_HSNId"].ToString() == ""))
                    {
                        oItems.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        oItems.HSNId__IT_HSNId = 0;
                    }
                    if (!(dr["HSNCode"] == null || dr["HSNCode"].ToString() == ""))
                    {
                        oItems.HSNCode = dr["HSNCode"].ToString();
                    }
                    else
                    {
                        oItems.HSNCode = "";
                    }
                    // Lines are appended in reader order, so the list keeps whichever ORDER BY the
                    // INI flag chose.
                    oDtlList.Add(oItems);
                }
                dr.Close();
                return oDtlList;
            }
            catch (Exception _Err)
            {
                // MethodBase.GetCurrentMethod().Name gives the running method's name, so this
                // message names Read_Transaction_BELVENO before it is shown, logged and followed
                // by a null return.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
        #endregion
    }
}
