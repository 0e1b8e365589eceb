/*
 * Fills the rpt_invoice report table and reads purchase and job-work opening references for
 * listing. SaveTo_rpt_invoice and inset_data_into_rpt_invoice pass ready rpt_invoice objects to
 * ObjAmiDL.Save flagged "New". The first also numbers the rows, assigns each page a number and
 * pads the last page with blank rows. The two ReadAll_Openingreference methods build the same
 * filtered MySQL query over the reference table, differ only in the account group, and append
 * mapped Purchase objects to the caller's list. Insert_DataFromReference_In_RptInvoice reads
 * chosen reference rows by id, after SafeIdList reduces the id text to numbers, and saves each as
 * an rpt_invoice row. Each public method assigns the shared cn field from
 * objCmp.ConnectForReader(0), and on an exception it shows a message box and writes the exception
 * log rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Saves the given rows as numbered report lines and pads the last page with blank rows, so
        /// the report fills whole pages. The page size comes from Read_MaxCounter_ForReport for
        /// "Invoice" and "AgentComm". Otherwise it comes from the MaxCounter key of the company INI
        /// section named by SectionType, with "20" passed as the default.
        /// </summary>
        public void SaveTo_rpt_invoice(List<rpt_invoice> lstRptInv, string SectionType)
        {
            try
            {
            AmiData objAmiData = new AmiData();
            int lintRes = 0;
            // iLakh starts as the page size and is later reused as the count of padding rows.
            // lintRecord keeps the page size, lintDBFactor is the current page number, and
            // iCounter outlives the loop as the count of rows written.
            int iLakh = 0; int lintRecord = 0; int lintDBFactor = 0; int iCounter = 0;
            rpt_invoice objrpt_invoice = new rpt_invoice();
            #region ======= Read Max Counter ==============
            if (SectionType.ToString() == "Invoice")
            {
               iLakh = Read_MaxCounter_ForReport("PurchasejobworkListProcess");
            }
            else if (SectionType.ToString() == "AgentComm")
            {
                iLakh = Read_MaxCounter_ForReport("AgentCommList");
            }
            else
            {
                string strCount = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "20");
                // A MaxCounter value that is not a whole number makes Convert.ToInt32 throw, which
                // lands in the catch before any row is saved.
                iLakh = Convert.ToInt32(strCount.ToString());
            }
            #endregion

            lintRecord = iLakh; lintDBFactor = 1; iCounter = 0;
            for (iCounter = 0; iCounter < lstRptInv.Count; iCounter++)
            {
                // Challan and packing slip rows always get a fixed document title. Other sections
                // keep any type the caller set and fill only an empty one with the section name,
                // e.g. "AgentComm".
                if (SectionType == "Challan")
                {
                    lstRptInv[iCounter].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";

                }
                else if (SectionType == "Packing Slip")
                {
                    lstRptInv[iCounter].InvoiceType__IM_InvoiceType = "PACKING SLIP";
                }
                else
                {
                    if (lstRptInv[iCounter].InvoiceType__IM_InvoiceType.ToString() == "")
                    {
                        lstRptInv[iCounter].InvoiceType__IM_InvoiceType = SectionType.ToString();
                    }
                }

                // Serial numbers run from 1 in list order, and the padding loops continue counting
                // from the last of them.
                lstRptInv[iCounter].SrNo__IT_SrNo = (iCounter+1);
                lstRptInv[iCounter].DBFactor__IM_DFactor = lintDBFactor;
                lstRptInv[iCounter].SaveFlag = "New";
                // objrpt_invoice tracks the last list row. After the loop the padding passes it to
                // Clear_Print_Transaction, and the final update takes its IM_Id.
                objrpt_invoice = lstRptInv[iCounter];
                objAmiData = lstRptInv[iCounter];
                lintRes = ObjAmiDL.Save(objAmiData);
                // Advances the page number once a page is full. With a page size of 20, row 20
                // gives 20/1 = 20 and moves to page 2, and row 40 gives 40/2 = 20 and moves to
                // page 3. So rows 1-20 carry DBFactor 1 and rows 21-40 carry 2.
                if ((iCounter + 1) / lintDBFactor == lintRecord)
                {
                    lintDBFactor++;
                }
            }

            int iDeff = 0;
            // When the row count is a whole number of pages, iLakh goes negative and iDeff stays
            // 0. The else-if below also fails, so no padding is written.
            if (iCounter == iLakh || (iCounter > 0 && iCounter % lintRecord == 0))
            {
                iLakh = iLakh - (iCounter + 1);
            }
            else
            {
                // The padding fills the rest of the last page. With a page size of 20 and 5 rows,
                // iDeff = 5 and iLakh = 15, so 15 blank rows follow with serials 6 to 20. With 19
                // rows, iDeff = 19 and one blank row follows.
                iDeff = iCounter % lintRecord;
                if (iDeff > 0) iLakh = iLakh - iDeff;
            }

            // With an empty list, iDeff = 0 and the else branch writes 20 blank rows for a page
            // size of 20. They come from the new rpt_invoice created at the top.
            if (iDeff > 0)
            {
                // Each padding row gets the next serial and Visible 'Y' and is saved as new. With
                // 45 rows and a page size of 20, iDeff = 5 and iLakh = 15, so serials 46 to 60 are
                // written.
                for (iDeff = 1; iDeff <= iLakh; iDeff++)
                {
                    iCounter++;
                    // The object is passed by reference to Clear_Print_Transaction before each
                    // save. Each padding row is built from whatever that call leaves in it, and
                    // then its serial and visibility are set.
                    Clear_Print_Transaction(ref objrpt_invoice);
                    objrpt_invoice.SrNo__IT_SrNo = iCounter;
                    objrpt_invoice.Visible__IM_Visible = 'Y';
                    objrpt_invoice.SaveFlag = "New";
                    objAmiData = objrpt_invoice;
                    lintRes = ObjAmiDL.Save(objAmiData);
                }
            }
            else if (iDeff == 0 && iCounter + 1 < lintRecord)
            {

                // Under the conditions above, only an empty list reaches this branch. iCounter
                // starts at 0, so the blank rows take serials 1 to iLakh.
                for (iDeff = 1; iDeff <= iLakh; iDeff++)
                {
                    iCounter++;
                    Clear_Print_Transaction(ref objrpt_invoice);
                    objrpt_invoice.SrNo__IT_SrNo = iCounter;
                    objrpt_invoice.Visible__IM_Visible = 'Y';
                    objrpt_invoice.SaveFlag = "New";
                    objAmiData = objrpt_invoice;
                    lintRes = ObjAmiDL.Save(objAmiData);
                }
            }

            long iMaxSrNo = 0;
            // The highest serial written, padding included: 5 rows on a page of 20 store 20, and
            // 45 rows store 60.
            iMaxSrNo = iCounter;
            cn = objCmp.ConnectForReader(0);
            // Stamps that total as IM_MaxSrNo on the rpt_invoice rows whose IM_Id equals the last
            // object's id. The connection is taken only after every save has run.
            MySqlCommand cmd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo="+iMaxSrNo+" where IM_Id="+objrpt_invoice.Id__IM_Id+"", cn);
            cmd.ExecuteNonQuery();
            }
            catch (Exception InvEx)
            {
                // Any exception, including one from Save, ends here and is not rethrown, so the
                // caller gets no error signal. Rows saved before the failure remain as Save left
                // them.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + InvEx.Message
                + " Source : " + InvEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Appends to LstInvoice one Purchase for each 'PO' reference row whose account is in the
        /// supplier group and which passes the filter. The sum of reference rows posted against it
        /// becomes the received amount.
        /// </summary>
        public void ReadAll_Openingreference_Purchase(ref List<ABM6_Invoice.Defination.Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                String strSql;
                string fromDate; string toDate;
                MySqlCommand cmd;

                strSql = "";
                fromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                toDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strSql = "";
                // The inner query joins each reference row to its account name, agent name and
                // account city. These are inner joins, so a row missing any of the three matches
                // is dropped.
                strSql += " select * from   (select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City ";
                strSql += "  from reference M , account_master A, account_master B,account_detail C  ";
                strSql += " where  M.R_AccId=A.AM_AccId  and M.R_AgentId= B.Am_AccId  and M.R_AccId = C.AD_AccId   ";

                // AmiMonthId 0 keeps every month. Otherwise only month numbers are compared, so
                // FromDate in April and ToDate in June keep rows dated in months 4 to 6 of any
                // year.
                if (ObjInvoiceFilter.AmiMonthId == 0)
                {
                    strSql += "  and month(M.R_Date)  between ('1') and ('12')   ";
                }
                else
                {
                    strSql = strSql + "  and month(M.R_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" +
                        ObjInvoiceFilter.ToDate.Month + "')   ";
                }

                // A CustId of 0 leaves the account unfiltered. FilterAccType decides whether a
                // nonzero CustId must match the account or the agent, and any other type applies
                // no account filter.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSql = strSql + " and M.R_AccId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSql = strSql + " and M.R_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }

                // A non-empty InvoiceNo turns on an inclusive R_No range, whose ends come from
                // strStartNum and strEndNum and are bound as parameters below.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.R_No between  (@StartNum) and (@EndNum)";
                }
                // -1 marks an unused amount bound. Bounds are inclusive, so AmountFrom 500 and
                // AmountTo 1000 keep amounts from 500 to 1000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.R_Amt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.R_Amt <= " + ObjInvoiceFilter.AmountTo;
                }

                // Closes the inner query: only 'PO' rows whose account belongs to
                // oGlobal.GrpSupplier are listed.
                strSql += "  and M.R_Type = 'PO' and A.AM_GrpNo  = " + oGlobal.GrpSupplier + " ) A   ";

                // Derived table b sums R_Amt of reference rows with R_RefType 'PO' for each
                // R_RefId. The left join attaches that sum to the matching R_Id, so a PO with
                // nothing posted against it gets NULL in b's columns.
                strSql += "  left join (Select sum(R_Amt) RcvdAmount,R_Clear RcvdClear,R_Date RcvdDate,R_REfId  from reference where  R_RefType = 'PO' group by R_RefId) b on A.R_Id = b.R_REfId  ";
                strSql += "   Order by A.R_date, A.R_No   ";

                cmd = new MySqlCommand(strSql, cn);
                // This must test the same condition as the placeholder block above, so the command
                // carries @StartNum and @EndNum only when its text uses them.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Invoice.Defination.Purchase objSydara = new ABM6_Invoice.Defination.Purchase();
                    objSydara.Id__IM_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objSydara.MacId__IM_MacId = Convert.ToInt32(dr["R_MacId"].ToString());
                    objSydara.RecordId__IM_RecId = Convert.ToInt32(dr["R_RecId"].ToString());
                    objSydara.UserId__IM_UserId = Convert.ToInt32(dr["R_UserId"].ToString());
                    objSydara.Type__IM_Type = dr["R_Type"].ToString();
                    objSydara.Year__IM_Year = (dr["R_Year"].ToString());
                    // R_No is read as an int, and InvoiceNumber is its decimal text. A non-numeric
                    // R_No throws and ends the read in the catch.
                    objSydara.InvNo__IM_InvNo = Convert.ToInt32(dr["R_No"].ToString());
                    objSydara.InvoiceNumber__IM_InvoiceNo = objSydara.InvNo__IM_InvNo.ToString();
                    // A NULL column reads as DBNull, whose ToString is empty, so this test skips
                    // NULL dates and leaves Date__IM_Date unset.
                    if ((dr["R_Date"] != null) && (dr["R_Date"].ToString() != ""))
                    {
                        objSydara.Date__IM_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }

                    objSydara.CustomerId__IM_CustId = int.Parse(dr["R_AccId"].ToString());
                    objSydara.CustName = dr["CustName"].ToString();
                    objSydara.City = dr["City"].ToString();
                    objSydara.AgentId__IM_AgentId = Convert.ToInt32(dr["R_AgentId"].ToString());
                    objSydara.AgentName = dr["AgentName"].ToString();
                    objSydara.BillAmt__IM_BillAmt = Convert.ToDouble(dr["R_Amt"].ToString());
                    // RcvdAmount is NULL when the left join found no posted rows, which gives 0
                    // received.
                    if ((dr["RcvdAmount"] != null) && (dr["RcvdAmount"].ToString() != ""))
                    {
                        objSydara.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        objSydara.ReceivedAmount = 0;
                    }
                    if ((dr["RcvdDate"] != null) && (dr["RcvdDate"].ToString() != ""))
                    {
                        objSydara.ReceivedDate = Convert.ToDateTime(dr["RcvdDate"].ToString());
                    }
                    // PendingAmount is set only when something was received. A bill of 1000 with
                    // 400 received gives 600, while with nothing received the field keeps its
                    // value from the new Purchase.
                    if (objSydara.ReceivedAmount != 0)
                    {
                        objSydara.PendingAmount = objSydara.BillAmt__IM_BillAmt - objSydara.ReceivedAmount;
                    }
                    // ReceivedClear becomes "T" when the received sum equals the bill, e.g. 1000
                    // and 1000. This also holds for a zero bill with nothing received.
                    if (objSydara.BillAmt__IM_BillAmt == objSydara.ReceivedAmount)
                    {
                        objSydara.ReceivedClear = "T";
                    }
                    objSydara.Cleared__IM_Cleared = dr["R_Clear"].ToString();
                    objSydara.Prefix__IM_Prefix = "";
                    objSydara.Suffix__IM_Suffix = "reference";
                    LstInvoice.Add(objSydara);
                }
                dr.Close();

            }
            catch (Exception InvEx)
            {
                // The reader is closed on failure so the shared connection is not left holding an
                // open reader. Rows appended before the error stay in LstInvoice.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + InvEx.Message
                + " Source : " + InvEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same query, filters and row mapping as ReadAll_Openingreference_Purchase, except that
        /// only accounts in oGlobal.GrpWorker are listed.
        /// </summary>
        public void ReadAll_Openingreference_Jobwork(ref List<ABM6_Invoice.Defination.Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                String strSql;
                int icol;
                string Dt1; string Mt1; string Yr1;
                string Dt2; string Mt2; string Yr2;
                string fromDate; string toDate;
                MySqlCommand cmd;

                strSql = "";
                icol = 0;
                icol = strSql.Length;
                icol--;
                Dt1 = ObjInvoiceFilter.FromDate.Day.ToString(); Mt1 = ObjInvoiceFilter.FromDate.Month.ToString(); Yr1 = ObjInvoiceFilter.FromDate.Year.ToString();
                Dt2 = ObjInvoiceFilter.ToDate.Day.ToString(); Mt2 = ObjInvoiceFilter.ToDate.Month.ToString(); Yr2 = ObjInvoiceFilter.ToDate.Year.ToString();
                fromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                toDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strSql = "";
                strSql += " select * from   (select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City ";
                strSql += "  from reference M , account_master A, account_master B,account_detail C  ";
                strSql += " where  M.R_AccId=A.AM_AccId  and M.R_AgentId= B.Am_AccId  and M.R_AccId = C.AD_AccId   ";

                if (ObjInvoiceFilter.AmiMonthId == 0)
                {
                    strSql += "  and month(M.R_Date)  between ('1') and ('12')   ";
                }
                else
                {
                    strSql = strSql + "  and month(M.R_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" +
                        ObjInvoiceFilter.ToDate.Month + "')   ";
                }

                if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSql = strSql + " and M.R_AccId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSql = strSql + " and M.R_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }

                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.R_No between  (@StartNum) and (@EndNum)";
                }
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.R_Amt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.R_Amt <= " + ObjInvoiceFilter.AmountTo;
                }

                strSql += "  and M.R_Type = 'PO' and A.AM_GrpNo  = " + oGlobal.GrpWorker + " ) A   ";

                strSql += "  left join (Select sum(R_Amt) RcvdAmount,R_Clear RcvdClear,R_Date RcvdDate,R_REfId  from reference where  R_RefType = 'PO' group by R_RefId) b on A.R_Id = b.R_REfId  ";
                strSql += "   Order by A.R_date, A.R_No   ";

                cmd = new MySqlCommand(strSql, cn);
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }
                // The reader walks rows ordered by date and then number, so LstInvoice receives
                // them in that order after any entries the caller already had.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Invoice.Defination.Purchase objSydara = new ABM6_Invoice.Defination.Purchase();
                    objSydara.Id__IM_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objSydara.MacId__IM_MacId = Convert.ToInt32(dr["R_MacId"].ToString());
                    objSydara.RecordId__IM_RecId = Convert.ToInt32(dr["R_RecId"].ToString());
                    objSydara.UserId__IM_UserId = Convert.ToInt32(dr["R_UserId"].ToString());
                    objSydara.Type__IM_Type = dr["R_Type"].ToString();
                    objSydara.Year__IM_Year = (dr["R_Year"].ToString());
                    objSydara.InvNo__IM_InvNo = Convert.ToInt32(dr["R_No"].ToString());
                    objSydara.InvoiceNumber__IM_InvoiceNo = objSydara.InvNo__IM_InvNo.ToString();
                    if ((dr["R_Date"] != null) && (dr["R_Date"].ToString() != ""))
                    {
                        objSydara.Date__IM_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }

                    objSydara.CustomerId__IM_CustId = int.Parse(dr["R_AccId"].ToString());
                    objSydara.CustName = dr["CustName"].ToString();
                    objSydara.City = dr["City"].ToString();
                    objSydara.AgentId__IM_AgentId = Convert.ToInt32(dr["R_AgentId"].ToString());
                    objSydara.AgentName = dr["AgentName"].ToString();
                    objSydara.BillAmt__IM_BillAmt = Convert.ToDouble(dr["R_Amt"].ToString());
                    if ((dr["RcvdAmount"] != null) && (dr["RcvdAmount"].ToString() != ""))
                    {
                        objSydara.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        objSydara.ReceivedAmount = 0;
                    }
                    if ((dr["RcvdDate"] != null) && (dr["RcvdDate"].ToString() != ""))
                    {
                        objSydara.ReceivedDate = Convert.ToDateTime(dr["RcvdDate"].ToString());
                    }
                    if (objSydara.ReceivedAmount != 0)
                    {
                        objSydara.PendingAmount = objSydara.BillAmt__IM_BillAmt - objSydara.ReceivedAmount;
                    }
                    if (objSydara.BillAmt__IM_BillAmt == objSydara.ReceivedAmount)
                    {
                        objSydara.ReceivedClear = "T";
                    }
                    objSydara.Cleared__IM_Cleared = dr["R_Clear"].ToString();
                    objSydara.Prefix__IM_Prefix = "";
                    objSydara.Suffix__IM_Suffix = "reference";
                    LstInvoice.Add(objSydara);
                }
                dr.Close();

            }
            catch (Exception InvEx)
            {
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + InvEx.Message
                + " Source : " + InvEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the 'PO' reference rows whose R_Id appears in strInvList into rpt_invoice, saving
        /// one row per reference. Returns 1 once the reader is exhausted, even when no row matched,
        /// and -1 after any exception.
        /// </summary>
        public int Insert_DataFromReference_In_RptInvoice(string strInvList)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                String strSql = "  select * from  ";
                strSql += " (select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City";
                strSql += " from reference  OM , account_master C, account_master A,account_detail P ";
                strSql += " where    OM.R_AgentId = A.AM_Accid and P.AD_AccId =   OM.R_AccId ";
                strSql += " and   OM.R_AccId = C.AM_AccId     and OM.R_Type = 'PO'     ";
                // SafeIdList keeps only whole numbers, so the IN list holds nothing but numbers
                // and commas. If no part parses, the text reads "in ()", which MySQL rejects, and
                // the method returns -1.
                strSql = strSql + " and   OM.R_Id in (" + SafeIdList(strInvList) + ") ) A";
                // Unlike the ReadAll methods, the posted-row columns are aliased RefClear and
                // RefDate, and RefDate is what fills EntryDate below.
                strSql += " left join (Select sum(R_Amt) RcvdAmount,R_Clear  RefClear,R_Date RefDate,R_REfId  from reference where  R_RefType = 'PO' group by R_RefId) b on A.R_Id = b.R_REfId; ";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    rpt_invoice objrpt_invoice = new rpt_invoice();
                    objrpt_invoice.Id__IM_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    // MacId is taken from the current oGlobal.MacId, not from the R_MacId of the
                    // reference row.
                    objrpt_invoice.MacId__IM_MacId = oGlobal.MacId;
                    objrpt_invoice.RecordId__IM_RecId = Convert.ToInt32(dr["R_RecId"].ToString());
                    objrpt_invoice.UserId__IM_UserId = Convert.ToInt32(dr["R_UserId"].ToString());
                    objrpt_invoice.Type__IM_Type = dr["R_Type"].ToString();

                    if ((dr["R_Date"] != null) && (dr["R_Date"].ToString() != ""))
                    {
                        objrpt_invoice.Date__IM_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objrpt_invoice.InvoiceNumber__IM_InvoiceNo = dr["R_No"].ToString();
                    objrpt_invoice.CustomerId__IM_CustId = Convert.ToInt32(dr["R_AccId"].ToString());
                    objrpt_invoice.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objrpt_invoice.City__IM_City = dr["City"].ToString();
                    objrpt_invoice.AgentId__IM_AgentId = Convert.ToInt32(dr["R_AgentId"].ToString());
                    objrpt_invoice.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    objrpt_invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["R_Amt"].ToString());

                    if ((dr["RcvdAmount"] != null) && (dr["RcvdAmount"].ToString() != ""))
                    {
                        objrpt_invoice.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                        // Rate carries the received sum, or 0 when nothing was posted, so the
                        // report also holds it in an item column.
                        objrpt_invoice.Rate__IT_Rate = objrpt_invoice.ReceivedAmount;
                    }
                    else
                    {
                        objrpt_invoice.ReceivedAmount = 0;
                        objrpt_invoice.Rate__IT_Rate = objrpt_invoice.ReceivedAmount;
                    }
                    if (objrpt_invoice.ReceivedAmount != 0)
                    {
                        objrpt_invoice.PendingAmount = objrpt_invoice.BillAmt__IM_BillAmt - objrpt_invoice.ReceivedAmount;
                    }
                    // SubTotal copies PendingAmount, which is computed only when something was
                    // received. For example, a bill of 1000 with 250 received gives 750.
                    objrpt_invoice.SubTotal__IT_SubTotal = objrpt_invoice.PendingAmount;

                    if ((dr["RefDate"] != null) && (dr["RefDate"].ToString() != ""))
                    {
                        objrpt_invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["RefDate"].ToString());
                    }
                    objrpt_invoice.OriinalDuplicate__IM_OriginalDup = "Original";
                    objrpt_invoice.Visible__IM_Visible = 'Y';
                    objrpt_invoice.SaveFlag = "New";

                    long iMaxCounter = 0;
                    AmiData objAmiData = new AmiData();
                    objAmiData = objrpt_invoice;
                    // Each row is saved as soon as it is read. The Save result is kept only until
                    // the next row replaces it.
                    iMaxCounter = Convert.ToInt64(ObjAmiDL.Save(objAmiData));
                }
                dr.Close();               
                return 1;
            }
            catch (Exception InvEx)
            {
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + InvEx.Message
                + " Source : " + InvEx.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Reduces a comma-separated id string to whole numbers for an SQL IN list. Each part is
        /// trimmed of spaces and single quotes and kept only if it parses as a long, so "12,
        /// '15',abc" becomes "12,15". Null input or no valid part gives an empty string, and
        /// duplicates and order are kept.
        /// </summary>
        private static string SafeIdList(string strIdList)
        {
            List<string> lstIds = new List<string>();
            if (strIdList != null)
            {
                foreach (string strPart in strIdList.Split(','))
                {
                    long lId;
                    if (long.TryParse(strPart.Trim().Trim('\''), out lId))
                    {
                        // Writing back the parsed value instead of the raw part drops extra text
                        // that long.TryParse accepts, such as a leading plus sign or leading
                        // zeros, so "+007" becomes "7".
                        lstIds.Add(lId.ToString());
                    }
                }
            }
            return string.Join(",", lstIds);
        }

        /// <summary>
        /// Saves each given rpt_invoice through ObjAmiDL.Save in list order. A failure stops the
        /// loop at that row, and rows passed to Save earlier are not undone here; the error is only
        /// shown and logged.
        /// </summary>
        public void inset_data_into_rpt_invoice(List<rpt_invoice> lstrptinvoice)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                for (int i = 0; i < lstrptinvoice.Count; i++)
                {
                    rpt_invoice objrpt_invoice = new rpt_invoice();
                    objrpt_invoice.SaveFlag = "New";
                    objrpt_invoice = lstrptinvoice[i];
                    AmiData objAmiData = new AmiData();
                    objAmiData = objrpt_invoice;
                    // SaveFlag is set to "New" on the object handed to Save, whatever flag the
                    // caller had set on the list item.
                    objAmiData.SaveFlag = "New";
                    int ires = ObjAmiDL.Save(objAmiData);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
               + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
