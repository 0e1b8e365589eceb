/*
 * Reads, deletes and saves jobwork vouchers held in jobwork_master, with their item rows in
 * jobwork_transaction, their stock rows in stock_master and their links in stock_reference. The
 * read method builds a filtered query over the vouchers and their account names, left-joins
 * per-voucher item totals, and maps each row into a Jobwork. The delete method removes the
 * voucher, its items and its stock rows, recalculates stock for each affected item, then hands
 * over to the reference delete, which resets SR_Clear on the linked rows before deleting this
 * voucher's links. The save method walks a list of vouchers, inserting or editing each one and its
 * items through ObjAmiDL.Save, rewriting stock and saving references, and the first voucher's
 * result becomes the OrderId of the later ones. Each method catches its own exceptions, shows and
 * logs the message, and returns a failure value where it has one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LorraTor;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Invoice;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.CompilerServices;
using MySql.Data.MySqlClient;
using DataGridView = System.Windows.Forms.DataGridView;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the vouchers that match every filter that is set, ordered by date and numbers;
        /// an empty list means nothing matched, while null means a step threw.
        /// </summary>
        public List<Jobwork> ReadAll_StockVoucherBELSAREX(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            MySqlDataReader dt = null;
            try
            {
                // A fresh connection is taken for each call, and the reader opened on it is closed
                // before the method returns, whether it succeeds or fails.
                cn = objCmp.ConnectForReader();
                var ret = new List<Jobwork>();
                var Params = new List<MySqlParameter>();

                string strSQL = "";
                // The dates are formatted as yyyy-MM-dd text so they can be compared with
                // date(M.IM_Date) as MySQL date literals; the time of day is dropped.
                var FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                var ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                strSQL = "";

                // The voucher filters run in an inner query; the item totals are joined
                // afterwards so that each voucher appears only once, and the rows are ordered last.
                strSQL = "select * from ";
                strSQL += "  (select M.*, A.Am_AccName WorkerName , C.AD_City City,D.AM_AccName SalesAcc ";
                strSQL += "  from jobwork_master M, account_master A, account_detail C,account_master D ";
                strSQL += " where  M.IM_CustId=A.AM_AccId ";
                strSQL += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                // A CustId of 0 means no customer filter; the id is written into the SQL as a
                // number rather than as a parameter.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSQL += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }

                // The range compares IM_InvoiceNo with strStartNum and strEndNum as parameters,
                // and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSQL += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    Params.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    Params.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // The literal text "null" selects vouchers whose LR number is a single space;
                    // any other value is a prefix match, so "AB" matches "AB12" and "ABC".
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strSQL += " and M.IM_LrNo  = ' ' ";
                    }
                    else
                    {
                        strSQL += " and M.IM_LrNo like CONCAT(@LRNo, '%')";
                        Params.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSQL += " and M.IM_Prefix = @InvType";
                    Params.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    strSQL += " and M.IM_Suffix = @Suffix";
                    Params.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                }
                // -1 means no bound, and each bound is applied on its own, so AmountFrom 100 with
                // AmountTo 500 keeps bills from 100 to 500 inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSQL += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSQL += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // SalesId and UserId restrict the result only when they are positive; 0 or a
                // negative value leaves that column unfiltered.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSQL += " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSQL += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                // When LastYearFlag is null, the else branch further down builds the same clauses
                // as a flag other than "T".
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // This opens a bracket holding the date range OR a month test, and
                        // whichever month clause follows closes it. With AmiMonthId 0 the month
                        // test is 1 to 12, which every dated row passes, so the date range has no
                        // effect.
                        strSQL += " And (date(M.IM_Date) BETWEEN('" + FromDate + "') and ('" + ToDate + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strSQL += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Only the month numbers of the filter dates are compared. A range that
                            // crosses a year end, such as 1 Nov to 28 Feb, matches months 11 to 12 and 1 to 2.
                            if (ObjInvoiceFilter.FromDate.Month > ObjInvoiceFilter.ToDate.Month)
                            {
                                strSQL += "  or month(M.IM_Date) >= ('" + ObjInvoiceFilter.FromDate.Month + "') or month(M.IM_Date) <= ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                            }
                            else
                            {
                                // When the months run forwards or are equal, a plain range is
                                // used, so April to June matches months 4 to 6 of any year.
                                strSQL += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                            }
                        }
                    }
                    else
                    {
                        // The current company year is required only when both filter dates fall
                        // inside the company's own period; otherwise vouchers of any year inside
                        // the date range are returned.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSQL += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSQL += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";
                    }
                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSQL += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSQL += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";
                }



                // The bracket closes the inner query, aliased A, whose columns the outer join and
                // the mapping below refer to.
                strSQL += "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo ) A ";

                // The left join keeps vouchers that have no item rows; their totals come back as
                // null.
                strSQL += " left join (select sum(IT_Mtrs) totalMtrs,sum(IT_Ptr) TotalDiff,sum(IT_Cut) TotalReQ, IT_Id from jobwork_transaction group by IT_ID) TB  on A.IM_Id = TB.IT_Id ";
                strSQL += " Order By A.IM_Date, A.IM_InvNo, A.IM_InvoiceNo ";

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                // Params holds only the parameters of the clauses that were added, so its count
                // varies between 0 and 5 with the filter.
                cmd.Parameters.AddRange(Params.ToArray());
                dt = cmd.ExecuteReader();

                while (dt.Read())
                {
                    Jobwork ObjClsMaster = new Jobwork();

                    // Each required number is converted from its text, so a null column gives an
                    // empty string, Convert throws, and the whole call returns null.
                    ObjClsMaster.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    ObjClsMaster.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    ObjClsMaster.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    ObjClsMaster.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    ObjClsMaster.Type__IM_Type = dt["IM_Type"].ToString();
                    ObjClsMaster.Year__IM_Year = dt["IM_Year"].ToString();
                    ObjClsMaster.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    ObjClsMaster.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    ObjClsMaster.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    ObjClsMaster.Year__IM_Year = dt["IM_Year"].ToString();
                    // A null date reads as an empty string and leaves the property at its default;
                    // any other value is parsed from text using the current culture.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        ObjClsMaster.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    ObjClsMaster.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        ObjClsMaster.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    ObjClsMaster.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    ObjClsMaster.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        ObjClsMaster.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    ObjClsMaster.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        ObjClsMaster.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    ObjClsMaster.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    ObjClsMaster.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    ObjClsMaster.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    ObjClsMaster.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    ObjClsMaster.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    ObjClsMaster.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    ObjClsMaster.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    ObjClsMaster.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    ObjClsMaster.CustName = dt["WorkerName"].ToString();
                    ObjClsMaster.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    ObjClsMaster.SalesAccName = dt["SalesAcc"].ToString();
                    ObjClsMaster.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    ObjClsMaster.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    ObjClsMaster.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    ObjClsMaster.OrderId__IM_OrderId = Convert.ToInt64(dt["IM_OrderId"].ToString());
                    ObjClsMaster.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    ObjClsMaster.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    ObjClsMaster.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    ObjClsMaster.From__IM_From = dt["IM_From"].ToString();
                    ObjClsMaster.To__IM_To = dt["IM_To"].ToString();
                    ObjClsMaster.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    ObjClsMaster.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    ObjClsMaster.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    ObjClsMaster.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    ObjClsMaster.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    ObjClsMaster.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    ObjClsMaster.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    ObjClsMaster.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    ObjClsMaster.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    ObjClsMaster.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    ObjClsMaster.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    ObjClsMaster.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    ObjClsMaster.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    // The round-off and bill amount are treated as required, unlike the four
                    // charge amounts below, which are skipped when null.
                    ObjClsMaster.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    ObjClsMaster.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    if (dt["IM_Chrg1Amt"] != null && dt["IM_Chrg1Amt"].ToString() != "")
                    {
                        ObjClsMaster.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                    }
                    if (dt["IM_Chrg2Amt"] != null && dt["IM_Chrg2Amt"].ToString() != "")
                    {
                        ObjClsMaster.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                    }
                    if (dt["IM_Chrg3Amt"] != null && dt["IM_Chrg3Amt"].ToString() != "")
                    {
                        ObjClsMaster.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                    }
                    if (dt["IM_Chrg4Amt"] != null && dt["IM_Chrg4Amt"].ToString() != "")
                    {
                        ObjClsMaster.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt["IM_Chrg4Amt"].ToString());
                    }
                    ObjClsMaster.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    ObjClsMaster.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    ObjClsMaster.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    ObjClsMaster.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    ObjClsMaster.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    ObjClsMaster.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    // IM_Year was already assigned above, so the second assignment only sets the
                    // same value again.
                    ObjClsMaster.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());

                    ret.Add(ObjClsMaster);
                }

                dt.Close();

                return ret;
            }
            catch (Exception ex)
            {
                // The message names the class and method, is shown in a dialog and written to the
                // exception log, and null is returned once any open reader is closed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                return null;
            }
        }

        /// <summary>
        /// Deletes the voucher, its item rows, its stock entries for the given prefix and its stock
        /// references. It returns 0 on success and -1 on failure.
        /// </summary>
        public int Delete_StockVoucher_BELSAREX(long Id, string Prefix, string Flag)
        {
            try
            {
                // The id is kept as text because it is passed later as the id list of the
                // reference delete.
                string RefId = "";
                RefId = Id.ToString();
                cn = objCmp.ConnectForReader();
                // The voucher and item rows are removed by id alone; the prefix only limits the
                // stock rows.
                MySqlCommand cmd7 = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id + " ", cn);
                cmd7.ExecuteNonQuery();

                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + " ", cn);
                cmd1.ExecuteNonQuery();

                if (RefId != "")
                {
                    // Item ids are captured before the stock rows are deleted, so each item's
                    // opening and closing stock can be recomputed afterwards. Distinct gives
                    // one row per item.
                    string strSQL = " select distinct S_ItemId from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  ";
                    MySqlDataAdapter adp = new MySqlDataAdapter(strSQL,cn);
                    adp.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
                    DataTable dt = new DataTable();
                    adp.Fill(dt);

                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd6 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                    cmd6.Parameters.AddWithValue("@Prefix", Prefix);
                    cmd6.ExecuteNonQuery();

                    // This runs after the stock delete, so each recalculation already leaves out
                    // this voucher; three distinct items give three calls.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                // The prefix is used as the reference type, and this step runs even when no stock
                // rows were found for the voucher.
                Delete_StockVoucher_From_reference_BELSAREX(RefId, Prefix);
                // 0 is returned even if the reference delete failed, because that method catches
                // its own errors and returns nothing.
                return 0;
            }
            catch (Exception ex)
            {
                // On any error the message is shown and logged and -1 is returned, with whatever
                // deletes already ran left in place.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Ids is placed inside an IN list, so one id or a comma-separated list of ids can be
        /// passed; strType must match SR_Type for a row to be touched.
        /// </summary>
        public void Delete_StockVoucher_From_reference_BELSAREX(string Ids, string strType)
        {
            MySqlDataReader dr6 = null;
            try
            {
                string strSQL;
                strSQL = "Select * from stock_reference where SR_Id  in (" + Ids.ToString() + ") and SR_Type=@Type";
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd6 = new MySqlCommand(strSQL, cn);
                cmd6.Parameters.AddWithValue("@Type", strType);
                dr6 = cmd6.ExecuteReader();
                List<AmisysItem> lstReference = new List<AmisysItem>();
                // Each link's target is kept as a referenced id, a reference type, an item id and
                // a serial number, which the update below reads back as Value, Text, Value2 and
                // Text2.
                if (dr6.HasRows)
                {
                    while (dr6.Read())
                    {
                        var IdValue = Convert.ToInt64(dr6["SR_RefId"].ToString());
                        var IdText = dr6["SR_RefType"].ToString();
                        var Id2 = Convert.ToInt64(dr6["SR_ItemId"].ToString());
                        var Id2Text = dr6["SR_SrNo"].ToString();
                        var ObjReference = new AmisysItem(IdText, IdValue, Id2Text, Id2);
                        lstReference.Add(ObjReference);
                    }
                }
                // The reader must be closed before the updates, because the updates run on the
                // same connection, which cannot run another command while a reader is open.
                dr6.Close();
                for (int i = 0; i < lstReference.Count; i++)
                {
                    // For each link, the row found by the referenced id, its type, the item and
                    // the serial number gets SR_Clear set to 'F'.
                    MySqlCommand cmd0 = new MySqlCommand("Update stock_reference Set SR_Clear='F' where SR_Id=" + lstReference[i].Value + " and SR_Type=@RefType and SR_ItemId =" + lstReference[i].Value2 + " and Sr_SrNo = @SrNo", cn);
                    cmd0.Parameters.AddWithValue("@RefType", lstReference[i].Text);
                    cmd0.Parameters.AddWithValue("@SrNo", lstReference[i].Text2);
                    cmd0.ExecuteNonQuery();

                }
                // The links are deleted only after all the resets, because their targets had to be
                // read first.
                MySqlCommand cmd8 = new MySqlCommand("Delete from stock_reference where SR_Id in (" + Ids + ") and SR_Type=@Type", cn);
                cmd8.Parameters.AddWithValue("@Type", strType);
                cmd8.ExecuteNonQuery();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // There is no return value, so a caller cannot tell a failed reference delete from
                // a successful one.
                if (dr6 != null && !dr6.IsClosed)
                {
                    dr6.Close();
                }
            }
        }

        /// <summary>
        /// Returns OrderId, taken from the first voucher's result, or 0 if an exception is thrown.
        /// </summary>
        public Int64 Save_JobOutUnstiched_BELSAREX(List<BaseInvoice> LstInvoice)
        {
            try
            {

                Int64 returnId = 0;
                Int64 OrderId = 0;
                for (int i = 0; i < LstInvoice.Count; i++)
                {
                    // The new object is replaced at once by the list element, so every property
                    // set below is written onto the caller's voucher.
                    BaseInvoice ObjClsMaster = new BaseInvoice();
                    ObjClsMaster = LstInvoice[i];
                    AmiData ObjData = new AmiData();
                    List<Item> StockReference = new List<Item>();
                    // Only "New" and "Edit" save anything; with any other SaveFlag neither branch
                    // runs, and returnId keeps the value left by the previous voucher.
                    if (ObjClsMaster.SaveFlag == "New")
                    {
                        ObjClsMaster.MacId__IM_MacId = oGlobal.MacId;
                        // The record id comes from the voucher type, and the voucher id from the
                        // type and record id, in that order, because GetId needs the record id.
                        ObjClsMaster.RecordId__IM_RecId = GetRecId(ObjClsMaster.Type__IM_Type);
                        InvoiceId = GetId(ObjClsMaster.Type__IM_Type, ObjClsMaster.RecordId__IM_RecId);
                        ObjClsMaster.Id__IM_Id = System.Convert.ToInt64(InvoiceId);
                        // The first voucher gets OrderId 0; each later one gets the first
                        // voucher's result, which links the vouchers of one call.
                        ObjClsMaster.OrderId__IM_OrderId = OrderId;
                        ObjClsMaster.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjClsMaster.BillAmt__IM_BillAmt, "");

                        ObjData = ObjClsMaster;
                        // A Save result of 1 is swapped for the new voucher id, so with InvoiceId
                        // 5012 a result of 1 becomes 5012; other positive results are kept as they
                        // are.
                        returnId = ObjAmiDL.Save(ObjData);
                        if (returnId == 1)
                        {
                            returnId = System.Convert.ToInt64(InvoiceId);
                        }
                        if (returnId > 0)
                        {

                            // The cast needs the element to be a Jobwork; any other BaseInvoice
                            // throws InvalidCastException, and the method returns 0.
                            Jobwork basefield = (Jobwork)ObjClsMaster;
                            for (int j = 0; j < basefield.InvoiceItemDetail.Count; j++)

                            {
                                // Each item row gets the new voucher id and the shared OrderId,
                                // and is inserted as new.
                                basefield.InvoiceItemDetail[j].Id__IT_Id = InvoiceId;
                                basefield.InvoiceItemDetail[j].SaveFlag = "New";
                                basefield.InvoiceItemDetail[j].OrderId__IT_OrderId = OrderId;
                                Item referenceitem = new Item();
                                referenceitem.Id__IM_ItemId = System.Convert.ToInt64(basefield.InvoiceItemDetail[j].ItemId__IT_ItemId);
                                referenceitem.SaleRate1__IM_SRate1 = basefield.InvoiceItemDetail[j].Rate__IT_Rate;
                                StockReference.Add(referenceitem);

                                ObjData = basefield.InvoiceItemDetail[j];
                                returnId = ObjAmiDL.Save(ObjData);
                                if (returnId == 1)
                                {
                                    returnId = System.Convert.ToInt64(InvoiceId);
                                }

                            }
                        }
                        // The setting defaults to "T", so stock rows are written unless the
                        // company file sets StockSaveFlag to another value.
                        var StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");

                        if (returnId > 0 && StockSaveFlag.ToString() == "T")
                        {
                            // The voucher is passed by reference, so whatever the stock save
                            // changes on it is seen by the reference save further down.
                            Save_JoboutUnstichedToStockMasterBELSAREX(ref ObjClsMaster, "New");
                        }
                    }
                    else if (ObjClsMaster.SaveFlag == "Edit")
                    {
                        ObjClsMaster.OrderId__IM_OrderId = OrderId;
                        // When the sales account equals oGlobal.Jobout, the voucher's OrderId is
                        // its own id rather than the OrderId shared by the batch.
                        if (ObjClsMaster.SalesAccId__IM_SalesAccId == oGlobal.Jobout)
                        {
                            ObjClsMaster.OrderId__IM_OrderId = ObjClsMaster.Id__IM_Id;
                        }

                        ObjClsMaster.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjClsMaster.BillAmt__IM_BillAmt, "");

                        ObjClsMaster.SaveFlag = "Edit";
                        // The edit targets the existing row by its id, for example IM_Id=42,
                        // instead of creating a new record id.
                        ObjClsMaster.WhereCondition = "IM_Id=" + ObjClsMaster.Id__IM_Id;

                        ObjData = ObjClsMaster;
                        returnId = ObjAmiDL.Save(ObjData);
                        if (returnId == 1)
                        {
                            returnId = System.Convert.ToInt64(ObjClsMaster.Id__IM_Id);
                        }

                        cn = objCmp.ConnectForReader();

                        if (returnId > 0)
                        {
                            // Item rows with IT_RMExtra2 equal to 'T' are kept; all others are
                            // deleted and every detail in the list is then inserted again as new.
                            string CommendString = "Delete from jobwork_transaction where IT_Id=" + ObjClsMaster.Id__IM_Id + " and IT_RMExtra2 != 'T' ";
                            MySqlCommand cmd = new MySqlCommand(CommendString, cn);
                            cmd.ExecuteNonQuery();

                            Jobwork basefield = (Jobwork)ObjClsMaster;
                            for (int j = 0; j < basefield.InvoiceItemDetail.Count; j++)

                            {

                                basefield.InvoiceItemDetail[j].SaveFlag = "New";
                                basefield.InvoiceItemDetail[j].Id__IT_Id = ObjClsMaster.Id__IM_Id;
                                basefield.InvoiceItemDetail[j].OrderId__IT_OrderId = OrderId;

                                ObjData = basefield.InvoiceItemDetail[j];
                                returnId = ObjAmiDL.Save(ObjData);
                                if (returnId == 1)
                                {
                                    returnId = System.Convert.ToInt64(ObjClsMaster.Id__IM_Id);
                                }
                            }

                        }

                        var StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");

                        if (returnId > 0 && StockSaveFlag.ToString() == "T")
                        {
                            // The old stock rows for this id and suffix are removed first, so the
                            // re-save does not add a second copy of the voucher's stock.
                            Delete_JoboutUnstiched_From_stock_masterBELSAREX(ObjClsMaster.Id__IM_Id, ObjClsMaster.Suffix__IM_Suffix);

                            Save_JoboutUnstichedToStockMasterBELSAREX(ref ObjClsMaster, "New");
                        }

                    }


                    // The first voucher's final returnId becomes OrderId, which the later vouchers
                    // receive and the method returns.
                    if (i == 0)
                    {
                        OrderId = returnId;
                    }
                    // References are saved for every voucher whose save gave a positive value,
                    // using the last value of returnId, which may be an item save result rather
                    // than the voucher id.
                    if (returnId > 0)
                    {
                        Save_JobOutUnstiched_to_stockreferenceBELSAREX(ref ObjClsMaster, returnId);
                    }
                }
                return OrderId;
            }
            catch (Exception Ex)
            {
                // Any exception stops the loop, so vouchers already saved stay saved, and 0 is
                // returned after the message is shown and logged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
