/*
 * Builds and runs two MySQL report queries over invoice headers and loads the rows into DataTables
 * for list screens. Each method starts from a fixed inner select that joins invoice_master to
 * account and account-detail rows and to a per-invoice total from invoice_transaction. It adds an
 * optional filter clause only when the matching InvoiceFilter field holds a non-default value.
 * Text values go into a parameter list that is attached to the adapter's command just before Fill.
 * Both methods open the shared cn connection through objCmp.ConnectForReader and close it after
 * filling. On an exception they show and log a formatted message.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;
using Weldano;
using System.Data.Common;
using MySql.Data.Common;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region ReadAll_InvoiceList_datatable Invoice
        /// <summary>
        /// Returns invoice rows with party, customer, supplier, agent and second-customer names,
        /// two city columns, quantity and bale totals, and received and SR amounts from reference.
        /// DateType picks which invoice date column the FromDate–ToDate range applies to.
        /// </summary>
        public DataTable ReadAllInvoice_AgencyList_datatable(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag)
        {
            try
            {
                List<Invoice> ReadAllInvoiceList = new List<Invoice>();

                string strFirstDay = ObjInvoiceFilter.FromDate.Day.ToString();
                string strFirstMonth = ObjInvoiceFilter.FromDate.Month.ToString();
                string strFirstYear = ObjInvoiceFilter.FromDate.Year.ToString();

                string strSecondDay = ObjInvoiceFilter.ToDate.Day.ToString();
                string strSecondMonth = ObjInvoiceFilter.ToDate.Month.ToString();
                string strSecondYear = ObjInvoiceFilter.ToDate.Year.ToString();

                // Zero-padded year-month-day text, the form MySQL reads as a date literal in the
                // BETWEEN clauses below.
                string FrmDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                List<MySqlParameter> lstParams = new List<MySqlParameter>();

                // cn is the class-level connection shared with the other InvoiceDL methods; it is
                // closed right after Fill.
                cn = objCmp.ConnectForReader(0L);

                string strListQuery = " select * from ";
                strListQuery += "(select M.*, tb.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name,AD1.AD_City SuppCity ";
                strListQuery += " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD,account_detail AD1 ,account_master E,account_master F,";
                // For each invoice id, tb sums pieces and IT_Desc1 (as Bales) and joins the
                // IT_Desc4 values with a comma at each end. For example, bale numbers 12 and 15
                // become ",12,15,". The bale filter below depends on that wrapping.
                strListQuery += " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty,sum(T.IT_Desc1) Bales,concat(',',group_concat(T.IT_Desc4),',') BalseNo  from invoice_transaction T group by T.IT_Id) tb ";
                // These are inner joins, so an invoice drops out if its party, customer, supplier,
                // supplier party, agent or second-customer id has no account_master row.
                strListQuery += " where  M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId";

                // AD supplies the City column. "C" ties it to the customer's detail row, and any
                // other value or null ties it to the supplier's. One branch always runs, because
                // AD has no other join condition and would otherwise multiply the rows.
                if (ObjInvoiceFilter.CityFlag != null)
                {
                    if (ObjInvoiceFilter.CityFlag == "C")
                    {
                        strListQuery += "  and M.IM_CustId = AD.AD_AccId ";
                    }
                    else
                    {
                        strListQuery += "  and M.IM_SuppId = AD.AD_AccId ";
                    }
                }
                else
                {
                    strListQuery += "  and M.IM_SuppId = AD.AD_AccId ";
                }

                // AD1 supplies SuppCity, with the flag read the other way round: "C" or null ties
                // it to the customer, and any other value ties it to the supplier. As with AD,
                // exactly one condition is always added.
                if (ObjInvoiceFilter.SuppCityFlag != null)
                {
                    if (ObjInvoiceFilter.SuppCityFlag != "C")
                    {
                        strListQuery += "  and M.IM_SuppId = AD1.AD_AccId ";
                    }
                    else
                    {
                        strListQuery += "  and M.IM_CustId = AD1.AD_AccId ";
                    }
                }
                else
                {
                    strListQuery += "  and M.IM_CustId = AD1.AD_AccId ";
                }
                if (ObjInvoiceFilter.BaleNoTran != null)
                {
                    if (ObjInvoiceFilter.BaleNoTran.Length > 0)
                    {
                        // Matches one whole bale number between commas. For example, "12" matches
                        // ",12,15," but not ",112,". Without the wrapping commas in tb, a partial
                        // number would also match.
                        strListQuery = strListQuery + "  and BalseNo like  concat('%,', @BaleNoTran, ',%')";
                        lstParams.Add(new MySqlParameter("@BaleNoTran", ObjInvoiceFilter.BaleNoTran));
                    }
                }

                // With "T", a parenthesis is opened so that the date range below and the month
                // test added later are joined by OR. Any other value only puts "and" before the
                // date condition.
                if (ObjInvoiceFilter.LastYearFlag == "T")
                {
                    strListQuery += " and ( ";

                }
                else
                {
                    strListQuery += " and";
                }

                // DateType must be exactly "InvoiceDate", "EntryDate" or "DeliverDate"
                // (case-sensitive). The "and" or "(" just appended needs one of these conditions
                // after it.
                if (DateType.ToString() == "InvoiceDate")
                {
                    strListQuery = strListQuery + "  M.IM_Date BETWEEN ('" + FrmDt + "') and ('" + ToDt + "')";
                }

                if (DateType.ToString() == "EntryDate")
                {
                    strListQuery = strListQuery + " M.IM_EntryDate BETWEEN ('" + FrmDt + "') and ('" + ToDt + "')";
                }

                if (DateType.ToString() == "DeliverDate")
                {
                    strListQuery = strListQuery + " M.IM_DeliverDate BETWEEN ('" + FrmDt + "') and ('" + ToDt + "')";
                }

                // Closes the parenthesis opened above. If AmiMonthId is 0, months 1 to 12 match
                // any non-null entry date, so rows pass regardless of the date range. Otherwise
                // the entry-date month must lie between the filter's from and to months in any
                // year. For example, months 4 to 6 take April–June entries of every year.
                if (ObjInvoiceFilter.LastYearFlag == "T")
                {
                    if (ObjInvoiceFilter.AmiMonthId == 0)
                    {
                        strListQuery += "  or month(M.IM_EntryDate)  between ('1') and ('12')  ) ";
                    }
                    else
                    {
                        strListQuery += "  or month(M.IM_EntryDate)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                    }
                }


                // For each account id filter, 0 means no filter, and a nonzero id is written into
                // the SQL as a number.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    strListQuery += " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + "";
                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    strListQuery += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }

                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    strListQuery += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + "";
                }

                if (ObjInvoiceFilter.SuppId != 0)
                {
                    strListQuery += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + "";
                }

                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    strListQuery += " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + "";
                }

                // "--All--" means no station filter. Any other value must equal IM_Remarks2.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {

                    strListQuery = strListQuery + " and M.IM_Remarks2=@StationType";
                    lstParams.Add(new MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    strListQuery += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                }

                // An empty InvoiceNo skips this filter. Anything else needs an exact
                // invoice-number match.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    strListQuery = strListQuery + " and M.IM_InvoiceNo=@InvoiceNo";
                    lstParams.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo ?? ""));
                }

                // The whole Suffix text is bound as one parameter, so NOT IN excludes only that
                // single prefix value. A comma-separated list is not split.
                if ((ObjInvoiceFilter.Suffix != null) && (ObjInvoiceFilter.Suffix.ToString() != ""))
                {
                    strListQuery = strListQuery + " and M.IM_Prefix NOT IN (@Suffix)";
                    lstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }

                // LRNo must be non-null, and empty means no filter. The literal text "null"
                // selects rows whose LR number is a single space. Other text is a prefix match, so
                // "45" matches "450" and "4512".
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                    {
                        strListQuery += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        strListQuery = strListQuery + " and M.IM_LRNo Like concat(@LRNo, '%')";
                        lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }

                }
                // Follows the same rules as LRNo, except that ordinary text needs an exact
                // transport match.
                if (ObjInvoiceFilter.TransportName != "")
                {
                    if (ObjInvoiceFilter.TransportName.ToString() == "null")
                    {
                        strListQuery += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        strListQuery = strListQuery + " and M.IM_Transport = @TransportName";
                        lstParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                    }

                }

                // Filters on AD, which is the customer's or the supplier's city depending on
                // CityFlag above. The text "null" selects a single-space city.
                if ((ObjInvoiceFilter.City != null) && (ObjInvoiceFilter.City != ""))
                {
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        strListQuery += " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        strListQuery = strListQuery + " and AD.AD_City  = @City";
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }

                }
                // Filters on AD1, whose owner depends on SuppCityFlag. The text "null" selects a
                // single-space city.
                if ((ObjInvoiceFilter.SuppCity != null) && (ObjInvoiceFilter.SuppCity != ""))
                {
                    if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                    {
                        strListQuery += " and AD1.AD_City  = ' ' ";
                    }
                    else
                    {
                        strListQuery = strListQuery + " and AD1.AD_City  = @SuppCity";
                        lstParams.Add(new MySqlParameter("@SuppCity", ObjInvoiceFilter.SuppCity));
                    }
                }

                // -1 marks an open bound. Both bounds are inclusive, so From 500 and To 1000 keep
                // bills of 500 through 1000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strListQuery += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strListQuery += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }

                if ((ObjInvoiceFilter.CustRefNo != null) && (ObjInvoiceFilter.CustRefNo.ToString() != ""))
                {
                    strListQuery = strListQuery + " and M.IM_CustRefNo=@CustRefNo";
                    lstParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString()));
                }

                // Only "Due Bills" adds a condition. It keeps invoices whose date plus IM_PymtDays
                // falls on or before DueDate. For example, an invoice dated the 1st with 30
                // payment days is due on the 31st and is listed once DueDate reaches that day.
                if ((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType != ""))
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strListQuery = strListQuery + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";

                    }
                }

                // Only positive user ids filter. 0 or a negative value lists every user's
                // invoices.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strListQuery += " and M.IM_UserId=" + ObjInvoiceFilter.UserId + "";
                }

                // Closes the filtered invoice select as A. The left joins keep invoices that have
                // no matching reference rows, and those invoices get null RcvdAmount and SRAmt.
                strListQuery += "  ) A left join";
                // B totals the received amounts per invoice from IS references not flagged SR. The
                // explicit null test is needed because, in SQL, a null flag fails NOT IN, and
                // those receipts would otherwise be lost.
                strListQuery += " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No  from reference where  R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id ";
                // C totals SR-flagged IS references per invoice and fetches, through R_Id, the
                // invoice number of the record that made each entry as InvNo.
                strListQuery += " left join (Select sum(R_Amt) SRAmt,R_Clear,R_Date,R_REfId,R_No SrNo,IM_InvNo InvNo ";
                strListQuery += "  from reference  R ,invoice_master IM where  R_RefType = 'IS'  and R_Flag = 'SR'  and IM.IM_Id = R.R_Id  group by R_RefId)  C on A.IM_Id = C.R_RefId ";

                // "InvNo" sorts by invoice date, then customer reference number. Any other value,
                // or null, sorts by entry date, then invoice number.
                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                    if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                    {
                        strListQuery += " Order By A.IM_Date, A.IM_CustRefNo ";
                    }
                    else
                    {
                        strListQuery += " Order By A.IM_EntryDate, A.IM_InvNo ";
                    }

                }
                else
                {
                    strListQuery += " Order By A.IM_EntryDate, A.IM_InvNo ";
                }

                // Binds the collected parameters to the built text. Each placeholder was added
                // together with exactly one matching parameter, and none twice.
                MySqlDataAdapter da = new MySqlDataAdapter(strListQuery, cn);
                da.SelectCommand.Parameters.AddRange(lstParams.ToArray());
                DataTable dt = new DataTable();
                da.Fill(dt);
                cn.Close();


                return dt;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ class ~ method() : message Source : source". It
                // is shown in a message box and written to the exception log, and the method
                // returns null, so callers must check for it.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion
        #region ReadAll_InvoiceList_Datatable
        /// <summary>
        /// Adds invoice rows to the caller's dt: customer, agent, sales-account and HasteName
        /// names, customer city, pieces and metres totals, and PendingAmt. The result comes back
        /// only through dt.
        /// </summary>
        public void ReadAll_InvoiceList_Datatable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                string FrmDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                List<MySqlParameter> lstParams = new List<MySqlParameter>();

                cn = objCmp.ConnectForReader(0L);
                string strListQuery = Environment.NewLine;

                #region Old
                strListQuery = "select * from " + Environment.NewLine;

                // PendingAmt is bill minus net minus GR, so 1000 − 700 − 100 gives 200. An invoice
                // without transaction rows, or without any of the joined account rows, drops out.
                // City always comes from the customer's detail row.
                strListQuery += "(select * from  " +
                 "(select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName  " + Environment.NewLine +
                 " ,(M.IM_BillAmt - M.IM_NetAmt - M.IM_GrAmt) PendingAmt from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E  , " + Environment.NewLine +
 " (select sum(IT_Pcs) Pcs ,sum(IT_Mtrs) Mtrs,It_Id from invoice_transaction group by IT_Id ) Tb "  +Environment.NewLine +
                 " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId and Tb.IT_Id = M.IM_Id  " + Environment.NewLine;

                // With "T", AmiMonthId 0 keeps everything dated up to ToDt, with no lower bound.
                // Otherwise the month must lie between the from and to months, in any year up to
                // ToDt. Any other value, including null, uses a plain date range.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strListQuery += " And (M.IM_Date <= ('" + ToDt + "')) " + Environment.NewLine;
                        }
                        else
                        {
                            strListQuery += "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + ToDt + "')  ) " + Environment.NewLine;
                        }

                    }
                    else
                    {
                        // IM_Year is restricted to the current year only when the whole filter
                        // range lies inside the company period. A range crossing that period
                        // relies on dates alone. date() drops the time, so all of ToDt's day is
                        // included.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strListQuery += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strListQuery += " and date(M.IM_Date) BETWEEN ('" + FrmDt + "') and ('" + ToDt + "')" + Environment.NewLine;
                    }

                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strListQuery += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strListQuery += " and date(M.IM_Date) BETWEEN ('" + FrmDt + "') and ('" + ToDt + "')" + Environment.NewLine;
                }

                // Only positive customer, haste and agent ids filter.
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strListQuery += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.HasteId > 0)
                {
                    strListQuery += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strListQuery += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "" + Environment.NewLine;
                }              
               
                // InvType matches the invoice prefix exactly.
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType != ""))
                {
                    strListQuery += " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                if ((ObjInvoiceFilter.CommFlag != null) && (ObjInvoiceFilter.CommFlag.ToString() != ""))
                {
                    strListQuery += " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@CommFlag", ObjInvoiceFilter.CommFlag));
                }

                // InvoiceNo must be non-null, and it only switches this filter on. The bounds come
                // from strStartNum and strEndNum, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strListQuery = strListQuery + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // As in the method above, "null" selects a single-space LR number, and other text
                // is a prefix match.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strListQuery += " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strListQuery = strListQuery + " and M.IM_LRNo like concat(@LRNo, '%')" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo ?? ""));
                    }
                }
             
                // TransportName must be non-null. The text "null" selects a single-space
                // transport, and other text needs an exact match.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strListQuery += " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strListQuery = strListQuery + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                    }

                }

                // The text "null" selects a single-space delivery place. Other non-empty text
                // needs an exact match.
                if ((ObjInvoiceFilter.DeliveryAt != null) && (ObjInvoiceFilter.DeliveryAt.ToString() != ""))
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strListQuery += " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strListQuery = strListQuery + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                    }
                }

                // -1 marks an open bound, and both bounds are inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strListQuery += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strListQuery += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "" + Environment.NewLine;
                }

               

                // Matches IM_CashCredit exactly, for example "Cash", which the pending filter
                // below also tests.
                if ((ObjInvoiceFilter.CashCredit != null) && (ObjInvoiceFilter.CashCredit != ""))
                {
                    strListQuery += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }


                // A null City passes this test and fails the "null" test, so it is bound as an
                // empty string and selects customers with an empty city.
                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strListQuery += " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strListQuery = strListQuery + " and C.AD_City = @City" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City ?? ""));
                    }

                }

                // The ids are written as quoted text, and MySQL compares them with the stored
                // values.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strListQuery += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strListQuery += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                }

                // "Y" keeps invoices whose challan was received. Any other non-empty value keeps
                // those not marked 'Y', though rows with a null IM_RcvdChallan fail both tests.
                if ((ObjInvoiceFilter.ChallanRcvd != null) && (ObjInvoiceFilter.ChallanRcvd.ToString() != ""))
                {
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        strListQuery += " and M.IM_RcvdChallan = 'Y'" + Environment.NewLine;
                    }
                    else
                    {
                        strListQuery += " and M.IM_RcvdChallan != 'Y'" + Environment.NewLine;
                    }
                }


                if ((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType != ""))
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // Uses the same due-date rule as the method above, here applied to invoice
                        // date plus payment days.
                        strListQuery = strListQuery + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;

                    }
                }


                // Cleared 'T' keeps fully settled invoices, with pending amount 0. 'P' keeps
                // invoices with an amount still pending, excluding Cash invoices. Any other
                // character adds no filter.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strListQuery += " and   (M.IM_BillAmt - M.IM_NetAmt - M.IM_GrAmt) = 0  " + Environment.NewLine;

                }
                else if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strListQuery += " and (M.IM_BillAmt - M.IM_NetAmt - M.IM_GrAmt)  > 0  and IM_CashCredit != 'Cash'" + Environment.NewLine;
                }

                // "Y" uses an inner join, so only invoices referenced by an AC-type transaction
                // remain. Any other value keeps every invoice.
                if (ObjInvoiceFilter.GenerateComm == "Y")
                {
                    strListQuery += "   ) IM join " + Environment.NewLine;
                }
                else
                {
                    strListQuery += "   ) IM left join " + Environment.NewLine;
                }
                // Grouping by IT_RefId means each invoice matches at most one IT row, so the join
                // cannot duplicate invoices.
                strListQuery += "   (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  IM.IM_Id = IT.IT_RefId)A " + Environment.NewLine;
                // "N" keeps only invoices with no AC reference. Values other than "Y" and "N"
                // return both kinds.
                if (ObjInvoiceFilter.GenerateComm == "N")
                {
                    strListQuery += "  where  isnull(A.IT_RefId) " + Environment.NewLine;
                }

                strListQuery += "   Order by A.IM_date, A.IM_InvoiceNo  " + Environment.NewLine;

                #endregion
                
                 
                MySqlDataAdapter da = new MySqlDataAdapter(strListQuery, cn);
                da.SelectCommand.Parameters.AddRange(lstParams.ToArray());
                da.Fill(dt);
                cn.Close();

                
            }
            catch (Exception ex)
            {
                // Uses the same message format, box and log as the method above, but nothing is
                // returned, so dt holds whatever was filled before the failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
