/*
 * Checks purchase_master for other purchases that would clash with one being saved, renumbers
 * every purchase in date order, and loads the line items of one purchase. Each duplicate check
 * builds a count(*) query limited to the current year (objCmp.CurrentYear as text), leaves out the
 * row whose IM_ID equals the given Id, and returns true only when at least one other row matches.
 * Every method opens its connection through objCmp.ConnectForReader(0) into the shared cn field.
 * All of them handle errors the same way: the error text is shown in a message box, written to the
 * exception log, and false, null or nothing is returned.
 */
using System;

using System.Collections.Generic;


using System.Windows.Forms;

using LorraTor;

using MySql.Data.MySqlClient;

using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        /// <summary>
        /// Tells whether another purchase this year from the same supplier already has the same
        /// supplier bill number, prefix and tax type. BillNo and Prefix are bound as parameters
        /// with null replaced by "", so a null bill number matches rows whose IM_CustRefNo is
        /// empty.
        /// </summary>
        public bool IsDuplicate_Record(Int64 SuppId, string BillNo,string Prefix,Int64 Id,Int64 TaxTypeId)
        {
            try
            {
                oGlobal.objLog.WriteLog("SuppId : " + SuppId + "  Prefix : " + Prefix + "   Billno : " + BillNo + " ");
                cn = objCmp.ConnectForReader(0);
                string sel = "";
                // IM_ID != Id keeps the record being edited from counting against itself, so
                // saving an unchanged record does not report itself as a duplicate.
                sel= "select count(*) from purchase_master where IM_CustId =" + SuppId + " and IM_CustRefNo = @BillNo and IM_Prefix = @Prefix  and IM_Year = @Year  and IM_TaxTypeId = "+ TaxTypeId+" and IM_ID != " + Id + "";
                MySqlCommand cmd = new MySqlCommand(sel, cn);
                cmd.Parameters.AddWithValue("@BillNo", BillNo ?? "");
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                // count(*) comes back as a numeric object; ToString followed by int.Parse turns it
                // into an int, and any count above zero means a duplicate.
                int i = int.Parse(cmd.ExecuteScalar().ToString());
                if (i == 0) {
                    oGlobal.objLog.WriteLog("SuppId : " + SuppId + "  Prefix : " + Prefix + "   Billno : " + BillNo + " retrun false ");
                    return false;
                }
                    oGlobal.objLog.WriteLog("SuppId : " + SuppId + "  Prefix : " + Prefix + "   Billno : " + BillNo + " retrun true ");
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "" + "" + "Err ~ " + this.GetType().Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failed query also returns false, so the caller gets the same answer as when no
                // duplicate exists.
                return false;
            }
        }


        /// <summary>
        /// Checks whether another purchase this year has the same invoice number, prefix and
        /// suffix, leaving out every row whose IM_TaxTypeId is 10. Null prefix or suffix is bound
        /// as "".
        /// </summary>
        public bool IsDuplicateInvoiceNum_Record(string prefix,string Suffix,int InvNo,Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sel = "";
                // InvNo is written into the SQL as a quoted literal, so MySQL compares IM_InvNo
                // with text; for example, InvNo 42 gives IM_InvNo = '42'.
                sel = "select count(*) from purchase_master where IM_TaxTypeId != 10 and IM_InvNo = '" + InvNo + "' and IM_Suffix = @Suffix and IM_Prefix = @Prefix and IM_Year = @Year  and IM_ID != "+Id+"";
                MySqlCommand cmd = new MySqlCommand(sel, cn);
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");
                cmd.Parameters.AddWithValue("@Prefix", prefix ?? "");
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                int i = int.Parse(cmd.ExecuteScalar().ToString());
                if (i == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "" + "" + "Err ~ " + this.GetType().Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// In this overload the filters beyond invoice number, prefix and year are optional. The
        /// suffix filter is added only when the suffix is non-empty, and the tax type filter only
        /// when it is positive. The date filters are added only when Month or Day is positive.
        /// Passing "" and zeros reduces the check to invoice number, prefix and year.
        /// </summary>
        public bool IsDuplicateInvoiceNum_Record(string Prefix ,string Suffix, int InvNo, Int64 Id,Int64 TaxTypeId,int Month,int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sel = "";
                sel = "select count(*) from purchase_master where  IM_InvNo = '" + InvNo + "' and IM_Prefix = @Prefix and IM_Year = @Year";
                // Suffix is read without a null check; a null suffix throws here, lands in the
                // catch, and the method returns false.
                if (Suffix.Length > 0)
                {
                    sel = sel + " and IM_Suffix = @Suffix  "; 
                } 
                if ( TaxTypeId > 0)
                {
                    sel = sel + " and IM_TaxTypeId = " + TaxTypeId + "";
                }
                // The date filters are keyed as written: a positive Month adds a test of the day
                // of IM_Date against Day, and a positive Day adds a test of its month against
                // Month. With Month 3 and Day 15, both tests are added and only rows dated 15
                // March match.
                if (Month > 0)
                {
                    sel = sel + "  and day(IM_Date) = " + Day + "";
                }
                if (Day > 0)
                {
                    sel = sel + " and month(IM_Date) = " + Month + "";
                }
                sel = sel + "  and IM_ID != " + Id + "";
                MySqlCommand cmd = new MySqlCommand(sel, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                // @Suffix is bound whether or not the suffix filter was added to the query.
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                int i = int.Parse(cmd.ExecuteScalar().ToString());
                if (i == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "" + "" + "Err ~ " + this.GetType().Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }


        /// <summary>
        /// Works like the seven-argument overload, with two differences. The prefix is also
        /// optional and is matched only when non-empty. A positive salesAccId limits the match to
        /// rows with that IM_SalesAccId.
        /// </summary>
        public bool IsDuplicateInvoiceNum_bySalesAccId_Record(int salesAccId, string Prefix, string Suffix, int InvNo, Int64 Id, Int64 TaxTypeId, int Month, int Day)
        {
            try
            {
                oGlobal.objLog.WriteLog("salesAccId : " + salesAccId + "  Prefix : " + Prefix + "   Suffix : " + Suffix + "  InvNo : " + InvNo + "");
                cn = objCmp.ConnectForReader(0);
                string sel = "";
                sel = "select count(*) from purchase_master where  IM_InvNo = '" + InvNo + "'  and IM_Year = @Year";
                // Prefix and Suffix are both dereferenced here, so null for either throws and the
                // method returns false through the catch.
                if (Prefix.Length > 0)
                {
                    sel = sel + " and IM_Prefix = @Prefix  "; 
                } 
                if (Suffix.Length > 0)
                {
                    sel = sel + " and IM_Suffix = @Suffix  ";
                }
                if (TaxTypeId > 0)
                {
                    sel = sel + " and IM_TaxTypeId = " + TaxTypeId + "";
                }
                if (salesAccId > 0)
                {
                    sel = sel + " and IM_SalesAccId = " + salesAccId + "";
                }
                if (Month > 0)
                {
                    sel = sel + "  and day(IM_Date) = " + Day + "";
                }
                if (Day > 0)
                {
                    sel = sel + " and month(IM_Date) = " + Month + "";
                }
                sel = sel + "  and IM_ID != " + Id + "";
                MySqlCommand cmd = new MySqlCommand(sel, cn);
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                // Prefix and Suffix are bound as given, without the null-to-empty replacement the
                // other checks use.
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                int i = int.Parse(cmd.ExecuteScalar().ToString());
                if (i == 0)
                {
                    oGlobal.objLog.WriteLog("SalesAccId : " + salesAccId + "  Prefix : " + Prefix + "   Suffix : " + Suffix + "  InvNo : " + InvNo + "  return : false");
                    return false;
                }
                oGlobal.objLog.WriteLog("SalesAccId : " + salesAccId + "  Prefix : " + Prefix + "   Suffix : " + Suffix + "  InvNo : " + InvNo + "  return : true");

                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "" + "" + "Err ~ " + this.GetType().Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }


        /// <summary>
        /// Rewrites IM_InvNo and IM_InvoiceNo for every row in purchase_master, across all years.
        /// The rows become one running sequence ordered by IM_Date and then by their existing
        /// IM_InvNo.
        /// </summary>
        public void Voucher_Renumbering()
        {
            try
            {
                Int64 Id = 0; int InvNo = 0; string InvoiceNo = "";
                cn = objCmp.ConnectForReader(0);
                string strSelect = "";
                strSelect = "select * from purchase_master order by IM_Date, IM_InvNo";
                MySqlCommand cmd = new MySqlCommand(strSelect, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Id = 0; InvoiceNo = "";
                    Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // InvNo starts at 0 and is incremented before use, so the first row gets 1.
                    // The padded IM_InvoiceNo has at least five digits: 7 becomes "00007", while
                    // 123456 stays "123456".
                    InvNo = InvNo + 1;
                    InvoiceNo = InvNo.ToString("00000");
                    string str = "";
                    // Each row is updated by its own command with no enclosing transaction, so an
                    // error partway leaves the earlier rows renumbered and the later ones
                    // unchanged.
                    str = "Update purchase_master set IM_InvNo=" + InvNo.ToString() + ", IM_InvoiceNo='" + InvoiceNo + "' where IM_Id=" + Id.ToString() + "";
                    MySqlCommand cmd1 = new MySqlCommand(str, cn);
                    cmd1.ExecuteNonQuery();
                }
            }

            catch (Exception ex)
            {
                // Nothing is returned, so a caller learns of a failure only from the message box
                // and the log.
                LogMessage = "" + "" + "Err ~ " + this.GetType().Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Loads every line of the purchase whose IT_Id equals Id, ordered by IT_SrNo, and maps
        /// each column onto a PurchaseTransaction. It returns an empty list when the purchase has
        /// no lines.
        /// </summary>
        public List<PurchaseTransaction> ReadInvoiceItem(Int64 Id,int ItemId)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string strSELECT;
                List<PurchaseTransaction> _PurchaseTransaction = new List<PurchaseTransaction>();
                strSELECT = "select * from purchase_transaction where IT_Id=" + Id + " order by IT_SrNo";
                MySqlCommand cmd = new MySqlCommand(strSELECT, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    PurchaseTransaction _PurchaseTransactionRec = new PurchaseTransaction();
                    _PurchaseTransactionRec.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    String s = "";
                    // GrpName is always set to the empty string for lines read here.
                    _PurchaseTransactionRec.GrpName = s;
                    _PurchaseTransactionRec.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    _PurchaseTransactionRec.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    int i = _PurchaseTransactionRec.ItemId__IT_ItemId;
                    // The item name is the result of GetItemName for the line's item id, turned
                    // into text with ToString.
                    Object o = GetItemName(i);
                    _PurchaseTransactionRec.ItemName = o.ToString(); 
                    // Numeric columns pass through ToString and then Convert. A NULL value becomes
                    // "", which throws a FormatException. That ends in the catch, so one bad line
                    // makes the whole method return null.
                    _PurchaseTransactionRec.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
					_PurchaseTransactionRec.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
					_PurchaseTransactionRec.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
					_PurchaseTransactionRec.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    _PurchaseTransactionRec.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    _PurchaseTransactionRec.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    _PurchaseTransactionRec.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    _PurchaseTransactionRec.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    _PurchaseTransactionRec.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    _PurchaseTransactionRec.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    _PurchaseTransactionRec.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    _PurchaseTransactionRec.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
					_PurchaseTransactionRec.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
					_PurchaseTransactionRec.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
					_PurchaseTransactionRec.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
					_PurchaseTransactionRec.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
					_PurchaseTransactionRec.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
					_PurchaseTransactionRec.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
					_PurchaseTransactionRec.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
					_PurchaseTransactionRec.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
					_PurchaseTransactionRec.RefType__IT_RefType = dr["IT_RefType"].ToString();
					_PurchaseTransactionRec.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
					_PurchaseTransactionRec.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
					_PurchaseTransactionRec.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
					_PurchaseTransactionRec.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
					_PurchaseTransactionRec.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
					_PurchaseTransactionRec.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
					_PurchaseTransactionRec.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
					_PurchaseTransactionRec.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
					_PurchaseTransactionRec.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
					_PurchaseTransactionRec.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
					_PurchaseTransactionRec.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
					_PurchaseTransactionRec.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
					_PurchaseTransactionRec.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
					_PurchaseTransactionRec.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    _PurchaseTransactionRec.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
					// MfgDate and Flag are the only columns treated as optional. A NULL reads back
					// as DBNull, whose ToString is "", so the property keeps its default instead
					// of throwing.
					if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
					{
						_PurchaseTransactionRec.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
					}
					if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
					{
						_PurchaseTransactionRec.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
					}
                    _PurchaseTransaction.Add(_PurchaseTransactionRec);

                }
                dr.Close();
                return _PurchaseTransaction;
            }
            catch (Exception ex)
            {
                LogMessage = "" + "" + "Err ~ " + this.GetType().Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null on failure lets a caller tell an error apart from a purchase with
                // no lines, which yields an empty list.
                return null;
            }
        }
    }
}
