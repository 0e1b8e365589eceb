/*
 * Handles purchase invoices: deletes one with everything tied to it, lists invoices with their
 * received and pending amounts, sets manual-clear flags, and builds three GST report queries.
 * Every method stores a connection from objCmp.ConnectForReader in the shared cn field before it
 * runs a command, so the last connection opened stays on the instance. The read methods put
 * together SQL text clause by clause and fill a DataTable that replaces the caller's reference.
 * Every method except ManualClear_Bill catches its exceptions, shows them in a message box, writes
 * them to oGlobal.objLog and then carries on as if nothing failed. The two party-wise GST reports
 * differ only in the 'UnRegistered' test and in their prefix/suffix lists, and the HSN report
 * groups the same joined rows by HSN, rate, item and unit.
 */
using System;

using System.Linq;
using System.Data;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Removes purchase invoice Id from master, lines, 'P' vouchers, 'P' references and,
        /// depending on a company setting, stock rows, then recomputes the affected balances. It
        /// returns 0 both when it finishes and when an exception is caught, so a failure shows only
        /// through the message box and the log.
        /// </summary>
        public int DeleteInvoice_ZENRALOR(long Id)
        {
            try
            {
                // Both clear calls run with an empty first argument and the "Delete" mode before
                // any of this invoice's own rows are removed.
                UpdateOrderClear_CALRIVIO("", Id, "Delete");
                UpdateChallanClear("", Id, "Delete");

                // A new connection is fetched before each statement and kept in the shared cn
                // field rather than in a local variable.
                cn = objCmp.ConnectForReader(0);

                // The master row is keyed by IM_Id and its lines by IT_Id, and both hold the
                // invoice Id.
                MySqlCommand cmd = new MySqlCommand("delete from purchase_master  where IM_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);

                cmd = new MySqlCommand("delete from purchase_transaction where IT_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);

                // Only vouchers with entry type 'P' for this id are read here; their V_AccId
                // values are the accounts recomputed at the end.
                String str = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P')";
                MySqlCommand cmdsel = new MySqlCommand(str, cn);
                // The account ids must be read before the vouchers are deleted at 57, because the
                // balances refreshed at 91 are found only through these rows. The array starts with
                // room for ten ids and doubles whenever it fills; it is filled from index 0 with no
                // gaps.
                string[] arrACCId = new string[10];
                MySqlDataReader rrdrVC = cmdsel.ExecuteReader();
                int i = 0;
                while (rrdrVC.Read())
                {
                    // With 12 vouchers the array grows from 10 to 20 slots when i reaches 10, and
                    // ids go into indexes 10 and 11.
                    if (i == arrACCId.Length) Array.Resize(ref arrACCId, arrACCId.Length * 2);
                    // Going through Int64 and back turns "0042" into "42". Text that is not a
                    // number throws here, which jumps to the catch after the master and line rows
                    // have already been deleted.
                    arrACCId[i] = Convert.ToInt64(rrdrVC["V_AccId"].ToString()).ToString();
                    i += 1;
                }



                cn = objCmp.ConnectForReader(0);
                // This delete comes only after the account ids have been collected, because the
                // ids are read from these rows.
                cmd = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='P'", cn);
                cmd.ExecuteNonQuery();


                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='P'", cn);
                cmd.ExecuteNonQuery();

                // The stock rows are deleted and rebalanced only when this setting reads exactly
                // "T"; any other value leaves stock_master alone.
                string oStockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (oStockSaveFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    // Grouping by S_ItemId gives one row per distinct item, so an item that
                    // appears on several lines is rebalanced once. The list has to be read before
                    // the delete below removes these rows.
                    string LSql1 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'P'  group by S_ItemId  ";
                    MySqlDataAdapter aptcn1 = new MySqlDataAdapter(LSql1, cn);
                    DataTable dtt1 = new DataTable();
                    aptcn1.Fill(dtt1);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdd2 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='P'", cn);
                    cmdd2.ExecuteNonQuery();
                    

                    // Runs after the stock delete, once for each item id collected above.
                    for (int a = 0; a < dtt1.Rows.Count; a++)
                    {
                        long SItemId = long.Parse(dtt1.Rows[a]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock(SItemId, objCmp, oGlobal,ObjAmiDL);
                    }
                }

                // Walks the filled part of the array and stops at the first null. With 3 ids in a
                // 10-slot array it refreshes indexes 0–2 and breaks at 3. An account that appears
                // on two vouchers is refreshed twice.
                for (int c = 0; c < arrACCId.Length; c++)
                {
                    if (arrACCId[c] != null)
                    {
                        long AccId = long.Parse(arrACCId[c].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(AccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
                return 0;
            }
            catch (Exception xErr)
            {
                // Statements that already ran before the failure are not undone here, so a failure
                // partway through can leave only some of the rows deleted.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + xErr.Message + " Source : " + xErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Fills dt with purchase invoices and the party name, plus RcvdAmt and Pending for each. A
        /// non-zero EditId selects that single invoice and skips the year and date filters; the
        /// remaining filters still apply.
        /// </summary>
        public void ReadAll_InvoiceList_ZENRALOR(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, Int64 EditId)
        {
            try
            {
                // Assigning a new table through ref leaves the table the caller passed in
                // unchanged.
                dt = new DataTable();

                cn = objCmp.ConnectForReader(0);

                string LSQL = Environment.NewLine + "";
                string LFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string LToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string LRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string LRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                // RcvdAmt falls back to 0 when an invoice has no matching payment. Pending is the
                // bill amount minus that value: a bill of 1000 with 400 received gives 600, and
                // with nothing received gives 1000.
                LSQL += " select M.*,ifnull(D.RcvdAmt,0) RcvdAmt,(M.IM_BillAmt - ifnull(D.RcvdAmt,0)) Pending from ( ";
                LSQL += " select M.*,A.AM_AccName CustName from  " + System.Environment.NewLine;
                LSQL += "   purchase_master M , account_master A " + System.Environment.NewLine;
                LSQL += " where  M.IM_CustId=A.AM_AccId  " + System.Environment.NewLine;

                if (EditId != 0)
                {
                    LSQL += " and M.IM_Id = " + EditId + " " + System.Environment.NewLine;
                }
                else
                {
                    // The year filter is added only when the whole requested range lies inside the
                    // company's FromDate..ToDate. A range that reaches outside it drops the year
                    // filter, so invoices from other years within the dates can appear.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        LSQL += " And M.IM_Year = '" + objCmp. CurrentYear + "' ";
                    }
                    // date() removes the time of day, so BETWEEN takes in the whole ToDate day.
                    LSQL += " And date(M.IM_Date) BETWEEN ('" + LFromDate + "') and ('" + LToDate + "')" + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.CustId > 0)
                {
                    LSQL += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + System.Environment.NewLine;
                }
                // InvoiceNo only switches this clause on. The bounds come from strStartNum and
                // strEndNum, and null bounds are bound as "".
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    LSQL += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    LSQL += " and M.IM_CustRefNo   = @CustRefNo" + System.Environment.NewLine;
                }
                // The sales account id goes into the SQL as quoted text.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    LSQL += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + System.Environment.NewLine;
                }

                LSQL += "  ) M left join " + System.Environment.NewLine;

                // Adds up R_Amt of references with type 'PYMTO' and flag 'PAYMENT' whose R_RefId
                // equals a line's IT_OrderId, grouped per invoice id. The left join keeps invoices
                // that have no match.
                LSQL += "  (  select IT_Id,sum(R_Amt) RcvdAmt  from purchase_transaction IT,reference R  " + System.Environment.NewLine;
                LSQL += " where R.R_Type = 'PYMTO' and R.R_Flag = 'PAYMENT' and R.R_RefId = IT.IT_OrderId " + System.Environment.NewLine;
                LSQL += " Group by IT_Id) D on M.IM_Id = D.IT_Id " + System.Environment.NewLine;

                LSQL += "   Order by M.IM_date, M.IM_InvoiceNo  " + System.Environment.NewLine;



                MySqlDataAdapter aptca = new MySqlDataAdapter(LSQL, cn);
                // These conditions must stay the same as the ones that added the @StartNum,
                // @EndNum and @CustRefNo clauses above; otherwise the query would name a parameter
                // that is never bound.
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    aptca.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    aptca.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    aptca.SelectCommand.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                }
                aptca.Fill(dt);
            }
            catch (Exception xErr)
            {
                // Once caught, the caller still receives the table created at the start, either
                // empty or partly filled, and gets no error back.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + xErr.Message + " Source : " + xErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets R_Clear and R_ManualClear on the invoice's 'P' reference rows, and IM_RMClear and
        /// IM_RClear on its master row, to Flag. If no master row matches Id, nothing is updated.
        /// This method has no catch, so exceptions reach the caller.
        /// </summary>
        public void ManualClear_Bill(Int64 Id, string Flag)
        {
            cn = objCmp.ConnectForReader(0);
            DataTable objdt = new DataTable();
            string LSql = "";

            LSql = "select IM_Id,IM_Type,IM_InvoiceNo,IM_CustId from purchase_master where IM_ID = " + Id + " ";

            MySqlDataAdapter aptca = new MySqlDataAdapter(LSql, cn);
            aptca.Fill(objdt);

            for (int i = 0; i < objdt.Rows.Count; i++)
            {
                // Unlike the other calls in this file, this one passes 1 to ConnectForReader.
                cn = objCmp.ConnectForReader(1);

                // Both updates go in one command text separated by a semicolon and run in a single
                // ExecuteNonQuery.
                String RSql = " update reference Set R_Clear=@Flag, R_ManualClear = @Flag  where R_Id=@Id  and R_Type='P' and R_AccId=@CustId; ";

                RSql = RSql + "  update purchase_master SET IM_RMClear = @Flag,IM_RClear = @Flag   where IM_Id=@Id  and IM_Type='P' and IM_InvoiceNo=@InvoiceNo and IM_CustId=@CustId  ";


                MySqlCommand cmdr = new MySqlCommand(RSql, cn);
                // A null Flag is written as an empty string.
                cmdr.Parameters.AddWithValue("@Flag", Flag ?? "");
                // Id, customer and invoice number are taken from the row just read, so the master
                // update matches only rows that agree on all three.
                cmdr.Parameters.AddWithValue("@Id", objdt.Rows[i]["IM_Id"].ToString());
                cmdr.Parameters.AddWithValue("@CustId", objdt.Rows[i]["IM_CustId"].ToString());
                cmdr.Parameters.AddWithValue("@InvoiceNo", objdt.Rows[i]["IM_InvoiceNo"].ToString());
                cmdr.ExecuteNonQuery();
            }

        }
        //b2b 
        public void ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            // Lists registered-party purchase lines: master, lines, account, account detail, HSN
            // and item joined, limited to tax type id 10, the date range and IM_Remarks3 not equal
            // to 'UnRegistered', with tax and amount columns summed.
            try
            {
                dt = new DataTable();

                cn = objCmp.ConnectForReader(0);

                // LRFromDate and LRToDate are formatted but not added to this query.
                string LSQL = Environment.NewLine + "";
                string LFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string LToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string LRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string LRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");


                LSQL += " select * from ( " + System.Environment.NewLine;

                LSQL += "  select M.*,C.*, A.Am_AccName CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + System.Environment.NewLine;
                LSQL += " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt, " + System.Environment.NewLine;
                LSQL += " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty,sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer, " + System.Environment.NewLine;
                LSQL += " IT_IGSTPer,IT_CGSTPer,IT_SGSTPer,IT_CessPer  " + System.Environment.NewLine;
                LSQL += "   from purchase_master M,purchase_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + System.Environment.NewLine;
                LSQL += "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + System.Environment.NewLine;
                LSQL += "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + System.Environment.NewLine;
                LSQL += "  and M.IM_CustId = C.AD_AccId  " + System.Environment.NewLine;
                LSQL += "  and  date(M.IM_Date) BETWEEN  ('" + LFromDate + "') and ('" + LToDate + "')" + System.Environment.NewLine;

                LSQL += " and IM_Remarks3 != 'UnRegistered' " + System.Environment.NewLine;

                // "P" excludes the prefixes and suffixes PR and JR, and "PR" keeps only the
                // suffixes PR and JR; any other InvType adds no filter.
                if (ObjInvoiceFilter.InvType == "P")
                {
                    LSQL += "  and M.IM_Prefix not in ('PR','JR') and  M.IM_Suffix not in ('PR','JR') " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.InvType == "PR")
                {
                    LSQL += "  and M.IM_Suffix in ('PR','JR')   " + System.Environment.NewLine;
                }
                // Since 'UnRegistered' is already excluded above, passing 'UnRegistered' here
                // returns no rows.
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    LSQL += " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                }
                // "L" keeps invoices whose IM_GIGST is 0 and "O" keeps those above 0; any other
                // non-empty value adds nothing.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        LSQL += " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        LSQL += " and M.IM_GIGST > 0" + System.Environment.NewLine;
                    }
                }

                // Only when OtherRefNo is "P" is there one row per invoice and GST rate, with its
                // lines summed. Otherwise the sum() columns have no GROUP BY and fold the matched
                // lines together.
                if (ObjInvoiceFilter.OtherRefNo == "P")
                {
                    LSQL += "   Group by M.IM_Id,IT.IT_GSTPer " + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    LSQL += "   Order by M.IM_InvoiceNo,M.IM_date  " + System.Environment.NewLine;
                }
                else
                {
                    LSQL += "   Order by M.IM_date, M.IM_InvoiceNo  " + System.Environment.NewLine;
                }
                // The inner rows become derived table A. The outer Order by below sets the final
                // order, using the same OrderByFlag choice.
                LSQL += "  ) A  " + System.Environment.NewLine;

                // For "PR", each return gets AgainInvNo and AgainInvDate: comma-joined numbers and
                // dd-mm-yyyy dates of the references its 'PR' rows point to through R_RefId and
                // R_RefType. A return linked to numbers 12 and 15 gets "12,15". Returns with no
                // link keep null in both columns.
                if (ObjInvoiceFilter.InvType == "PR")
                {
                    LSQL += "  left join  " + System.Environment.NewLine;
                    LSQL += " ( select SR.R_Id,group_concat(I.R_No) AgainInvNo,group_concat(date_format(I.R_Date,'%d-%m-%Y')) AgainInvDate " + System.Environment.NewLine;
                    LSQL += " from reference SR,reference I where SR.R_Type = 'PR' and SR.R_RefId = I.R_Id  " + System.Environment.NewLine;
                    LSQL += " and SR.R_RefType = I.R_Type group by SR.R_Id ) " + System.Environment.NewLine;
                    LSQL += "   B on A.IM_Id = B.R_Id  " + System.Environment.NewLine;
                }
                LSQL += (ObjInvoiceFilter.OrderByFlag == "N" ? "   Order by A.IM_InvoiceNo,A.IM_date  " : "   Order by A.IM_date, A.IM_InvoiceNo  ") + System.Environment.NewLine;


                MySqlDataAdapter aptca = new MySqlDataAdapter(LSQL, cn);
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    aptca.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                aptca.Fill(dt);
            }
            catch (Exception xErr)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + xErr.Message + " Source : " + xErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same query as the registered report, except that it keeps only IM_Remarks3 =
        /// 'UnRegistered' and tests only PR.
        /// </summary>
        public void ReadAll_PurchaseList_GSTReport_B2bur_cdnur(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();

                cn = objCmp.ConnectForReader(0);

                string LSQL = Environment.NewLine + "";
                string LFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string LToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string LRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string LRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                LSQL += " select * from ( " + System.Environment.NewLine;

                LSQL += "  select M.*,C.*, A.Am_AccName CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + System.Environment.NewLine;
                LSQL += " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt, " + System.Environment.NewLine;
                LSQL += " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty,sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer, " + System.Environment.NewLine;
                LSQL += " IT_IGSTPer,IT_CGSTPer,IT_SGSTPer,IT_CessPer  " + System.Environment.NewLine;
                LSQL += "   from purchase_master M,purchase_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + System.Environment.NewLine;
                LSQL += "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + System.Environment.NewLine;
                LSQL += "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + System.Environment.NewLine;
                LSQL += "  and M.IM_CustId = C.AD_AccId  " + System.Environment.NewLine;
                LSQL += "  and  date(M.IM_Date) BETWEEN  ('" + LFromDate + "') and ('" + LToDate + "')" + System.Environment.NewLine;

                LSQL += " and IM_Remarks3 = 'UnRegistered' " + System.Environment.NewLine;

                if (ObjInvoiceFilter.InvType == "P")
                {
                    // Here "P" excludes only PR, so JR invoices stay in; "PR" keeps only the
                    // suffix PR.
                    LSQL += "  and M.IM_Prefix != 'PR' and  M.IM_Suffix != 'PR' " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.InvType == "PR")
                {
                    LSQL += "  and M.IM_Suffix = 'PR'   " + System.Environment.NewLine;
                }
                // With the 'UnRegistered' clause above, any GstInvoiceType other than
                // 'UnRegistered' returns no rows.
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    LSQL += " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        LSQL += " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        LSQL += " and M.IM_GIGST > 0" + System.Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.OtherRefNo == "P")
                {
                    LSQL += "   Group by M.IM_Id,IT.IT_GSTPer " + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    LSQL += "   Order by M.IM_InvoiceNo,M.IM_date  " + System.Environment.NewLine;
                }
                else
                {
                    LSQL += "   Order by M.IM_date, M.IM_InvoiceNo  " + System.Environment.NewLine;
                }
                LSQL += "  ) A  " + System.Environment.NewLine;

                if (ObjInvoiceFilter.InvType == "PR")
                {
                    LSQL += "  left join  " + System.Environment.NewLine;
                    LSQL += " ( select SR.R_Id,group_concat(I.R_No) AgainInvNo,group_concat(date_format(I.R_Date,'%d-%m-%Y')) AgainInvDate " + System.Environment.NewLine;
                    LSQL += " from reference SR,reference I where SR.R_Type = 'PR' and SR.R_RefId = I.R_Id  " + System.Environment.NewLine;
                    LSQL += " and SR.R_RefType = I.R_Type group by SR.R_Id ) " + System.Environment.NewLine;
                    LSQL += "   B on A.IM_Id = B.R_Id  " + System.Environment.NewLine;
                }
                LSQL += (ObjInvoiceFilter.OrderByFlag == "N" ? "   Order by A.IM_InvoiceNo,A.IM_date  " : "   Order by A.IM_date, A.IM_InvoiceNo  ") + System.Environment.NewLine;
           
                MySqlDataAdapter aptca = new MySqlDataAdapter(LSQL, cn);
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    aptca.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                aptca.Fill(dt);
            }
            catch (Exception xErr)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + xErr.Message + " Source : " + xErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //hsn
        public void ReadAll_PurchaseList_GSTReport_hsnsum(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            // Summarises the purchase lines in the range by HSN id, GST rate, item, unit and
            // suffix, with no 'UnRegistered' test, so registered and unregistered parties share
            // the same groups.
            try
            {
                dt = new DataTable();

                cn = objCmp.ConnectForReader(0);

                string LSQL = Environment.NewLine + "";
                string LFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string LToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string LRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string LRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                LSQL += "  " + System.Environment.NewLine;

                LSQL += "  select M.*,C.*, A.Am_AccName CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + System.Environment.NewLine;
                LSQL += " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IT_UnitId, " + System.Environment.NewLine;
                LSQL += " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty,sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer " + System.Environment.NewLine;
                LSQL += "   from purchase_master M,purchase_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + System.Environment.NewLine;
                LSQL += "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + System.Environment.NewLine;
                LSQL += "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + System.Environment.NewLine;
                LSQL += "  and M.IM_CustId = C.AD_AccId  " + System.Environment.NewLine;
                LSQL += "  and  date(M.IM_Date) BETWEEN  ('" + LFromDate + "') and ('" + LToDate + "')" + System.Environment.NewLine;

                // When blFlag is set, the InvType filter is skipped and purchases and returns both
                // appear. Grouping on IM_Suffix still keeps 'PR' rows apart from the others within
                // each HSN, rate, item and unit.
                if(ObjInvoiceFilter.blFlag)
                {
                }
                else
                {

                if (ObjInvoiceFilter.InvType == "P")
                {
                    LSQL += "  and M.IM_Prefix != 'PR' and  M.IM_Suffix != 'PR' " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.InvType == "PR")
                {
                    LSQL += "  and M.IM_Suffix = 'PR'   " + System.Environment.NewLine;
                }
                }

                
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    LSQL += " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        LSQL += " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        LSQL += " and M.IM_GIGST > 0" + System.Environment.NewLine;
                    }
                }

                // A line's IT_UnitId is in the grouping, so the same item and rate bought in two
                // units produces two rows.
                LSQL += "   Group by IT.IT_HSNId,IT.IT_GSTPer,IT.IT_ITemId,IT.IT_UnitId,IM_Suffix  " + System.Environment.NewLine;

                // There is no outer query here; this single Order by sets the order of the grouped
                // rows.
                LSQL += "   Order by M.IM_date, M.IM_InvoiceNo  " + System.Environment.NewLine;

                MySqlDataAdapter aptca = new MySqlDataAdapter(LSQL, cn);
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    aptca.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                // Like the other readers, a failure leaves the caller with the table created at
                // the start and only a message box and log entry.
                aptca.Fill(dt);
            }
            catch (Exception xErr)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + xErr.Message + " Source : " + xErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
