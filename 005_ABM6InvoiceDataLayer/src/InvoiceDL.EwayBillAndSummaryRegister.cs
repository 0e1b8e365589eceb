/*
 * Fills an Excel e-way bill workbook and writes report rows from invoice, voucher and stock data
 * in MySQL. Generate_EwayBill_New copies a template and writes one sheet row per invoice and HSN
 * group. The two InsertInTo_RptInvoice methods turn query rows into rpt_invoice objects and save
 * each through ObjAmiDL. The summary register calls Get_AmountNew_MonthWise for each month to add
 * payments, and uses InListParameters to bind its text filters. Every query method assigns the
 * shared cn field from objCmp before it runs, and on failure most methods show LogMessage in a
 * message box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LorraTor;
using ABM6_Item;
using Weldano;
using System.IO;
using System.Drawing.Imaging;
using System.Data;
using System.Data.SqlTypes;
using System.Reflection;
using ABM6_Challan.Defination;
using MySql.Data.MySqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Quote.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        private static string InListParameters(MySqlCommand cmd, string prefix, string list)
        {
            List<string> values = new List<string>();
            StringBuilder cur = new StringBuilder();
            bool inQuote = false;
            // inQuote tracks whether the scan is inside a quoted section, so commas and spaces
            // there stay part of the value.
            for (int i = 0; i < list.Length; i++)
            {
                char c = list[i];
                if (inQuote)
                {
                    if (c == '\'')
                    {
                        // Two quotes in a row inside a quoted value stand for one quote character,
                        // and the second one is skipped. A single quote ends the quoted section.
                        if (i + 1 < list.Length && list[i + 1] == '\'') { cur.Append('\''); i++; }
                        else inQuote = false;
                    }
                    else cur.Append(c);
                }
                else if (c == '\'') inQuote = true;
                else if (c == ',') { values.Add(cur.ToString()); cur.Clear(); }
                else if (!char.IsWhiteSpace(c)) cur.Append(c);
            }
            // The last value is added even when it is empty. An empty list gives one empty
            // parameter, and a trailing comma gives an empty last value.
            values.Add(cur.ToString());

            StringBuilder names = new StringBuilder();
            // Each value, duplicates included, gets its own parameter. Callers pass different
            // prefixes so that names from several lists on one command do not clash.
            for (int i = 0; i < values.Count; i++)
            {
                string name = "@" + prefix + i;
                if (i > 0) names.Append(",");
                names.Append(name);
                cmd.Parameters.AddWithValue(name, values[i]);
            }
            return names.ToString();
        }

        /// <summary>
        /// Writes the invoices whose ids are in StrIds into a new copy of the e-way bill template,
        /// saved under a timestamped name in the company's EWB folder. Errors are shown and logged,
        /// not thrown, and Excel is closed in every case.
        /// </summary>
        public void Generate_EwayBill_New(string StrIds)
        {
            Excel.Application XL = null;
            try
            {
                DataTable dt = new DataTable();

                cn = objCmp.ConnectForReader(0);

                string strsqlR = Environment.NewLine;
                // Joins each invoice to its lines, HSN codes, the customer's account and details,
                // and the transport account's details (TD). The line amounts are summed for each
                // group.
                strsqlR += "  select M.*,G.HM_HSNCode,  AM.Am_AccName CustName,AD.AD_CGSTNo ,AD.AD_Pin,AD.AD_GState ,TD.AD_CGSTNo TransportGSTNo, " + Environment.NewLine;
                strsqlR += " sum(IT.IT_Pcs) TotalPcs,sum(IT.IT_Mtrs) TotalMtrs, sum(IT.IT_CGSTAmt) TotalCGST,sum(IT.IT_SGSTAmt) TotalSGST, " + Environment.NewLine;
                strsqlR += "    sum(IT.IT_IGSTAmt) TotalIGST,sum(IT.IT_CessAmt) TotalCessAmt,sum(IT.IT_SubTotal) subTotal,sum(IT.IT_Total1) Total1, " + Environment.NewLine;
                strsqlR += "    sum(IT.IT_TaxablAmt) TaxableAmt,IT.IT_RateType " + Environment.NewLine;
                strsqlR += "  from invoice_master M,invoice_transaction IT,g_hsn_master G , account_master AM, account_detail AD,account_detail TD " + Environment.NewLine;
                strsqlR += "  where  M.IM_CustId=AM.AM_AccId  and M.IM_Id = IT.IT_Id and IT.IT_HSNId = G.HM_Id  " + Environment.NewLine;
                strsqlR += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId   " + Environment.NewLine;
                strsqlR += " and M.IM_id in (" + SafeIdList(StrIds) + ")";
                // Grouping by HSN id and line id gives one sheet row per invoice and HSN code, so
                // an invoice with two HSN codes fills two rows. Rows are ordered by invoice date
                // and then invoice number.
                strsqlR += "  group by IT.IT_HSNId,IT.IT_Id   Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;


                MySqlDataAdapter da = new MySqlDataAdapter(strsqlR,cn);
                da.Fill(dt);
                string PDFFolder = "";
                // Output goes to GST_Reports\<company code>\EWB\ under the application folder,
                // which is created if it is not there.
                PDFFolder = AppDomain.CurrentDomain.BaseDirectory + @"GST_Reports\" + objCmp.CmpCode + "\\EWB\\";

                bool exists = System.IO.Directory.Exists(PDFFolder);
                if (!exists)
                    System.IO.Directory.CreateDirectory(PDFFolder);


                string FileFrom;
                FileFrom = "";
                FileFrom = AppDomain.CurrentDomain.BaseDirectory + @"GST_Reports\00_Template\EWB_Preparation_Tool1611.xlsx";

                string filnm2;
                // The name carries the date and time to the second, so each run writes its own
                // file.
                filnm2 = "EWB_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".xlsx";

                string FileTo;
                FileTo = PDFFolder + "" + filnm2;
                // File.Copy without overwrite throws if the target exists, so a file with the same
                // name from a run in the same second is deleted first.
                if (System.IO.File.Exists(FileTo) == true)
                {

                    System.IO.File.Delete(FileTo);
                    System.IO.File.Copy(FileFrom, FileTo);

                }
                else
                {
                    System.IO.File.Copy(FileFrom, FileTo);

                }

                // Excel is started through COM. XL is declared outside the try block so that the
                // finally block can quit it even when a step fails.
                XL = new Excel.ApplicationClass(); ;
                Excel.Workbooks workbooks = XL.Workbooks;

                object objectMissing = System.Reflection.Missing.Value;

                string strfilenm = PDFFolder + "" + filnm2;

                Excel.Workbook wb = workbooks.Open(strfilenm, objectMissing, objectMissing, objectMissing, objectMissing, objectMissing, objectMissing, objectMissing, objectMissing, objectMissing, objectMissing, objectMissing, objectMissing, objectMissing, objectMissing); ;
                
                // The template must contain a worksheet named "eWayBill". Cells are written
                // through that sheet's UsedRange, which begins at A1 for this indexing.
                Excel.Worksheet sheet1 = (Excel.Worksheet)(wb.Worksheets["eWayBill"]);
                Excel.Range range = sheet1.UsedRange;

                // Label is the sheet row being written. Writing starts at row 4, so rows 1 to 3
                // keep the template's content.
                int Label = 4;
                DateTime dtInvDate;

                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // IM_Date goes through its string form and is written in dd/MM/yyyy format.
                    dtInvDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());

                    // Columns 1 to 3 and 6 get the same literal text for every invoice. Columns
                    // not written here keep whatever the template holds.
                    range.Cells[Label, 1] = "Outward";
                    range.Cells[Label, 2] = "Supply";
                    range.Cells[Label, 3] = "Tax Invoice";
                    range.Cells[Label, 4] = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    range.Cells[Label, 5] = dtInvDate.ToString("dd/MM/yyyy");
                    range.Cells[Label, 6] = "Regular";
                    range.Cells[Label, 7] = dt.Rows[i]["CustName"].ToString();
                    // The supplier GST number comes from the global settings, not from the query.
                    // Columns 12 to 14 below are also fixed literals.
                    range.Cells[Label, 8] = oGlobal.GSTNo.ToString();
                    range.Cells[Label, 12] = "380002";
                    range.Cells[Label, 13] = "GUJARAT";
                    range.Cells[Label, 14] = "GUJARAT";
                    range.Cells[Label, 16] = dt.Rows[i]["AD_CGSTNo"].ToString();
                    range.Cells[Label, 20] = dt.Rows[i]["AD_Pin"].ToString();
                    // The customer's AD_GState is written to both column 21 and column 22.
                    range.Cells[Label, 21] = dt.Rows[i]["AD_GState"].ToString();
                    range.Cells[Label, 22] = dt.Rows[i]["AD_GState"].ToString();
                    range.Cells[Label, 25] = dt.Rows[i]["HM_HSNCode"].ToString();

                    // Rate type "P" reports the summed pieces as the quantity. Any other rate type
                    // reports the summed metres.
                    if (dt.Rows[i]["IT_RateType"].ToString() == "P")
                        range.Cells[Label, 27] = Convert.ToDouble(dt.Rows[i]["TotalPcs"].ToString());
                    else
                        range.Cells[Label, 27] = Convert.ToDouble(dt.Rows[i]["TotalMtrs"].ToString());

                    range.Cells[Label, 28] = Convert.ToDouble(dt.Rows[i]["TaxableAmt"].ToString());
                    range.Cells[Label, 30] = Convert.ToDouble(dt.Rows[i]["TotalCGST"].ToString());
                    range.Cells[Label, 31] = Convert.ToDouble(dt.Rows[i]["TotalSGST"].ToString());
                    range.Cells[Label, 32] = Convert.ToDouble(dt.Rows[i]["TotalIGST"].ToString());
                    range.Cells[Label, 33] = Convert.ToDouble(dt.Rows[i]["TotalCessAmt"].ToString());
                    range.Cells[Label, 36] = Convert.ToDouble(dt.Rows[i]["subTotal"].ToString());
                    // A database NULL arrives as DBNull, whose ToString is empty, so the
                    // empty-string test is what skips these transport fields. Their cells are then
                    // left as in the template.
                    if (dt.Rows[i]["IM_TransMode"] != null && dt.Rows[i]["IM_TransMode"].ToString() != "")
                    {
                        range.Cells[Label, 37] = dt.Rows[i]["IM_TransMode"].ToString();
                    }

                    if (dt.Rows[i]["IM_Distance"] != null && dt.Rows[i]["IM_Distance"].ToString() != "")
                    {
                        range.Cells[Label, 38] = Convert.ToDouble(dt.Rows[i]["IM_Distance"].ToString());
                    }

                    if (dt.Rows[i]["IM_Transport"] != null && dt.Rows[i]["IM_Transport"].ToString() != "")
                    {
                        range.Cells[Label, 39] = dt.Rows[i]["IM_Transport"].ToString();
                    }
                    if (dt.Rows[i]["TransportGSTNo"] != null && dt.Rows[i]["TransportGSTNo"].ToString() != "")
                    {
                        range.Cells[Label, 40] = dt.Rows[i]["TransportGSTNo"].ToString();
                    }
                    if (dt.Rows[i]["IM_vehicleNo"] != null && dt.Rows[i]["IM_vehicleNo"].ToString() != "")
                    {
                        range.Cells[Label, 43] = dt.Rows[i]["IM_vehicleNo"].ToString();
                    }
                    if (dt.Rows[i]["IM_vehicleType"] != null && dt.Rows[i]["IM_vehicleType"].ToString() != "")
                    {
                        range.Cells[Label, 44] = dt.Rows[i]["IM_vehicleType"].ToString();
                    }

                    Label++;
                }

                // The workbook is saved in place, over the copied file, before the workbooks
                // collection is closed.
                wb.Save();
                workbooks.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // DisplayAlerts is turned off first so that Quit does not stop at a save prompt,
                // for example after a failure while the workbook is still open.
                if (XL != null)
                {
                    XL.DisplayAlerts = false;
                    XL.Quit();
                }
            }
        }

        /// <summary>
        /// Builds agent summary rows for invoices with prefix AC that have AC-type references dated
        /// within RFromDate..RToDate. The lines of each such invoice are saved as rpt_invoice rows.
        /// Returns the id from the last save, 0 when nothing was saved, or -1 after an error.
        /// </summary>
        public int InsertInTo_RptInvoice_AgentSummary(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                int id = 0;
                string srqlstring;
                cn = objCmp.ConnectForReader(0);

                srqlstring="";
                // Grouping by R_RefId gives one row per invoice, with the references in the date
                // range summed as RcvdAmount and the bill amount minus that sum as PendingAmt.
                srqlstring = " Select IM_BillAmt,sum(R_Amt) RcvdAmount , (IM_BillAmt - sum(R_Amt))  PendingAmt ,IM_Id ";
                srqlstring += "  from invoice_master M  ,reference R where  R.R_RefId = M.IM_Id";
                srqlstring += "  and IM_Prefix = 'AC' and   R_refType = 'AC' " ;
                // Only the date part of R_Date is compared, and both range ends are included.
                srqlstring +=" and date(R_Date) BETWEEN ('" + ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd") + "')";
                srqlstring += " group by R_RefId ";

                MySqlDataAdapter da = new MySqlDataAdapter(srqlstring, cn);
                DataTable dt = new DataTable();
                da.Fill(dt);


                for (int d = 0; d < dt.Rows.Count; d++)
                {
                    long InvoiceId = 0;
                    InvoiceId = long.Parse(dt.Rows[d]["IM_Id"].ToString());

                    double RcvdAmount = 0;
                    RcvdAmount = double.Parse(dt.Rows[d]["PendingAmt"].ToString());


                    cn = objCmp.ConnectForReader(0);
                    // Reads the lines stored under the AC invoice (IT_Id = its IM_Id). Each line
                    // points through IT_RefId to another invoice, whose number, date, customer,
                    // supplier and agent, plus the agent's contact numbers, are reported.
                    srqlstring = " select IT.IT_RefId,IM.IM_InvNo,IM.IM_Date,IM.IM_CustRefNo,A.AM_AccName AgentName,C.AM_AccName CustName,S.AM_AccName SuppName,IM.IM_BillAmt "+Environment.NewLine;
                    srqlstring +=" ,IT.IT_Rate NetAmount, IT.IT_SubTotal Comm,IT.IT_Pcs CommPer,D.AD_CtMob1 Mobile1,D.AD_Phone_O1 OfficeNo "+Environment.NewLine;
                    srqlstring +=" from invoice_transaction IT,invoice_master IM,account_detail D,account_master A,account_master C,account_master S "+Environment.NewLine;
                    srqlstring +=" where IT.IT_RefId = IM.IM_Id   "+Environment.NewLine;
                    // These are inner joins, so a line whose invoice lacks an agent detail row, or
                    // lacks an agent, customer or supplier account, yields no row.
                    srqlstring +=" and A.AM_AccId = IM.IM_AgentId and D.AD_AccId = IM.IM_AgentId and  C.AM_AccId = IM.IM_CustId and S.AM_AccId = IM.IM_SuppId "+Environment.NewLine;
                    srqlstring += " and IT.IT_Id = " + InvoiceId + " " + Environment.NewLine;

                    MySqlCommand cmd1 = new MySqlCommand(srqlstring, cn);
                    MySqlDataReader rd1 = cmd1.ExecuteReader();
                    while (rd1.Read())
                    {
                        rpt_invoice objInvoice = new rpt_invoice();
                        // The saved row's id is the referenced invoice's id, not the AC invoice's
                        // id, and the row is tagged with this machine's MacId.
                        objInvoice.Id__IM_Id = Convert.ToInt64(rd1["IT_RefId"].ToString());
                        objInvoice.MacId__IM_MacId = oGlobal.MacId;
                        objInvoice.InvNo__IM_InvNo = int.Parse(rd1["IM_InvNo"].ToString());
                        objInvoice.Date__IM_Date = Convert.ToDateTime(rd1["IM_Date"].ToString());
                        objInvoice.CustRefNo__IM_CustRefNo = rd1["IM_CustRefNo"].ToString();
                        objInvoice.AgentName__IM_AgentName = rd1["AgentName"].ToString();
                        objInvoice.CustomerName__IM_CustName = rd1["CustName"].ToString();
                        objInvoice.SuppName__IM_SuppName = rd1["SuppName"].ToString();
                        objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(rd1["IM_BillAmt"].ToString());
                        objInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(rd1["NetAmount"].ToString());
                        // The line's IT_SubTotal (Comm) fills both the first charge amount and the
                        // commission received.
                        objInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rd1["Comm"].ToString());
                        objInvoice.CommRcvd__IM_CommRcvd = Convert.ToDouble(rd1["Comm"].ToString());
                        objInvoice.MobileNo1__IM_Mobile1 = rd1["Mobile1"].ToString();
                        objInvoice.MobileNo2__IM_Mobile2 = rd1["OfficeNo"].ToString();
                        objInvoice.OriinalDuplicate__IM_OriginalDup = "Original";
                        objInvoice.Visible__IM_Visible = 'Y';
                        objInvoice.SaveFlag = "New";

                        AmiData objAmiData = new AmiData();
                        objAmiData = objInvoice;

                     
                        // id is overwritten on every save, so only the last saved row's id is
                        // returned.
                        id = ObjAmiDL.Save(objAmiData);

                    }
                }

                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Fills dt with the lots (SR_RefNo) of ItemId that still have quantity left to invoice.
        /// Rows are added to whatever dt already holds, and the method does not catch exceptions.
        /// </summary>
        public void Read_LotNo_Prirotor(ref DataTable dt,long ItemId,long EditId)
        {
            string strsql = "";
            // A sums stock_reference quantity per lot. B sums invoiced pieces per lot, where the
            // invoice line stores the lot number in IT_Desc2. The left join keeps lots with no
            // invoices, whose UsedQty becomes 0 through ifnull.
            strsql += " select A.*,ifnull(B.InvQty,0) UsedQty,(A.Qty - ifnull(B.InvQty,0)) PendingQty from ( "+Environment.NewLine;
            strsql += " select sum(SR_Qty) Qty,SR_ItemId,SR_RefNo from stock_reference  " + Environment.NewLine;
            // Only rows of type 'JI' at level 0 with an empty job type, for the account in
            // oGlobal.LastProcess, count as stock.
            strsql += " where SR_SalesAccId = " + oGlobal.LastProcess + " and SR_ItemId = " + ItemId + " and SR_Type = 'JI' and SR_Level = 0 " + Environment.NewLine;
            strsql += " and SR_JobType = '' group by SR_ItemId,SR_RefNo) "+Environment.NewLine;
            strsql += " A left join "+Environment.NewLine;
            strsql += " (select Sum(IT_Pcs) InvQty,IT_ItemId,IT_Desc2 from invoice_transaction "+Environment.NewLine;
            // Lines of invoice EditId are left out, so an invoice being edited does not use up its
            // own lots. An id that matches no invoice counts every line.
            strsql += " where IT_Desc2 != ''   and IT_ItemId = " + ItemId + "  and IT_Id != " + EditId + " " + Environment.NewLine;
            strsql += " group by IT_ItemId,IT_Desc2 ) B "+Environment.NewLine;
            strsql += " on A.SR_ItemId = B.IT_ItemId and A.SR_RefNo = B.IT_Desc2 " + Environment.NewLine;
            // Only lots with pending quantity left are returned. For example, 100 received and 60
            // invoiced gives UsedQty 60 and PendingQty 40, while a lot with all 100 invoiced is
            // dropped.
            strsql +=" having  PendingQty  > 0 ";

           
            cn = objCmp.ConnectForReader(0);
            MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);
            da.Fill(dt);

        }
        

        /// <summary>
        /// Builds a month-wise summary register from invoice vouchers in FromDate..ToDate and saves
        /// one rpt_invoice per group that passes the BillType filter. Returns how many rows were
        /// saved, and also 0 after an error.
        /// </summary>
        public int InsertInTo_RptInvoice_RptSummaryRegister_New(Weldano.InvoiceFilter ObjRPTInvFilter, string DateType, string RFlag)
        {
            try
            {
                int iRetOut = 0;



                string FromDate, ToDate;
                FromDate = ObjRPTInvFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = ObjRPTInvFilter.ToDate.ToString("yyyy-MM-dd");



                // The command is created before its SQL so that InListParameters can attach
                // parameters while the filter text is being built. CommandText and the connection
                // are set once the SQL is complete.
                MySqlCommand cmd = new MySqlCommand();
                string sqlstring;
                // Each voucher line of entry type 'I' with V_SrNo 9 is joined to its invoice (V_Id
                // = IM_Id). The voucher account supplies the party name, city and contact numbers,
                // and the invoice customer supplies CustName.
                sqlstring = " select Sum(V.V_Amt) InvAmt ,AM.AM_AccName PartyName,AM1.AM_AccName CustName,AD.AD_City City,AD.AD_CtMob1 Mobile1,AD.AD_Phone_O1 OfficeNo,AM.AM_AccId,V.V_Id,IM.IM_CustId,IM.IM_SuppId,MonthName(V.V_Date) MName ,Year(V.V_Date) MYear,Month(V.V_Date) MonthNo ";
                sqlstring += "  from vouchers V,account_master AM,account_master AM1,account_detail AD,invoice_master IM ";
                sqlstring += "  where V.V_EntryType = 'I' and V.V_SrNo =9 and AM.AM_AccId = AD.AD_AccId and AM.AM_AccId = V.V_AccId and AM1.AM_AccId = IM.IM_CustId and V.V_Id  = IM.IM_Id  ";
                sqlstring += " and date(V.V_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";

                // Supplier and customer id lists are passed through SafeIdList before they are put
                // into the IN clauses. An empty list adds no filter.
                if (ObjRPTInvFilter.SuppIds.Length != 0)
                {
                    sqlstring += " and V.V_AccId in (" + SafeIdList(ObjRPTInvFilter.SuppIds) + ")";
                }

                if (ObjRPTInvFilter.CustIds.Length != 0)
                {
                    sqlstring += " and IM.IM_CustId in (" + SafeIdList(ObjRPTInvFilter.CustIds) + ")";
                }
                // An agent list of "0" means no agent filter.
                if (ObjRPTInvFilter.AgentIds.Length > 0 && ObjRPTInvFilter.AgentIds != "0")
                {
                    sqlstring += " and V.V_AgentId  in (" + SafeIdList(ObjRPTInvFilter.AgentIds) + ")";
                }
                // City, Area, State and Brand follow one rule. Null, "" or "''" add no filter. The
                // text "null" matches a single-space value. Anything else is parsed by
                // InListParameters into bound parameters, for example @City0,@City1 followed by
                // @State0.
                if ((ObjRPTInvFilter.City != null && ObjRPTInvFilter.City != "") && ObjRPTInvFilter.City != "''")
                {
                    if (ObjRPTInvFilter.City.ToString() == "null")
                    {
                        sqlstring += " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        sqlstring += " and AD.AD_City  in (" + InListParameters(cmd, "City", ObjRPTInvFilter.City) + ")";
                    }
                }
                if ((ObjRPTInvFilter.Area != null && ObjRPTInvFilter.Area != "") && ObjRPTInvFilter.Area != "''")
                {
                    if (ObjRPTInvFilter.Area.ToString() == "null")
                    {
                        sqlstring += " and AD.AD_Area  = ' ' ";
                    }
                    else
                    {
                        sqlstring += " and AD.AD_Area  in (" + InListParameters(cmd, "Area", ObjRPTInvFilter.Area) + ")";
                    }
                }
                if ((ObjRPTInvFilter.State != null && ObjRPTInvFilter.State != "") && ObjRPTInvFilter.State != "''")
                {
                    if (ObjRPTInvFilter.State.ToString() == "null")
                    {
                        sqlstring += " and AD.AD_State  = ' ' ";
                    }
                    else
                    {
                        sqlstring += " and AD.AD_State  in (" + InListParameters(cmd, "State", ObjRPTInvFilter.State) + ")";
                    }
                }
                if ((ObjRPTInvFilter.Brand != null && ObjRPTInvFilter.Brand != "") && ObjRPTInvFilter.Brand != "''")
                {
                    if (ObjRPTInvFilter.Brand.ToString() == "null")
                    {
                        sqlstring += " and AD.AD_Brand  = ' ' ";
                    }
                    else
                    {
                        sqlstring += " and AD.AD_Brand  in (" + InListParameters(cmd, "Brand", ObjRPTInvFilter.Brand) + ")";
                    }
                }

                // Groups are always by year and month of the voucher date. A Flag of "Customer" or
                // "Supplier" also splits each month by invoice customer or supplier, and the order
                // by clause follows the same keys.
                sqlstring += " Group by Year(V.V_Date) ,Month(V.V_Date)";

                if (ObjRPTInvFilter.Flag == "Customer")
                {
                    sqlstring += " ,IM.IM_CustId";
                }
                else if (ObjRPTInvFilter.Flag == "Supplier")
                {
                    sqlstring += " ,IM.IM_SuppId";
                }

                sqlstring += " Order By Year(V.V_Date),Month(V.V_Date) ";
                if (ObjRPTInvFilter.Flag == "Customer")
                {
                    sqlstring += " ,IM.IM_CustId";
                }
                else if (ObjRPTInvFilter.Flag == "Supplier")
                {
                    sqlstring += " ,IM.IM_SuppId";
                }
                cn = objCmp.ConnectForReader(0);
                cmd.CommandText = sqlstring;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);


                for (int d = 0; d < dt.Rows.Count; d++)
                {


                    rpt_invoice objInvoice = new rpt_invoice();
                    objInvoice.Id__IM_Id = Convert.ToInt64(dt.Rows[d]["V_Id"].ToString());
                    objInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The requested period goes into the remarks fields as dd/MM/yyyy text, so
                    // every saved row carries the same range.
                    objInvoice.Remarks3__IM_Remarks3 = ObjRPTInvFilter.FromDate.ToString("dd/MM/yyyy");
                    objInvoice.Remarks2__IM_Remarks2 = ObjRPTInvFilter.ToDate.ToString("dd/MM/yyyy");
                    objInvoice.SuppId__IM_SuppId = Convert.ToInt32(dt.Rows[d]["IM_SuppId"].ToString());
                    objInvoice.CustomerId__IM_CustId = Convert.ToInt32(dt.Rows[d]["IM_CustId"].ToString());
                    objInvoice.SuppName__IM_SuppName = dt.Rows[d]["PartyName"].ToString();
                    objInvoice.SuppPartyName__IM_SPartyName = dt.Rows[d]["CustName"].ToString();
                    objInvoice.City__IM_City = dt.Rows[d]["City"].ToString();
                    objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[d]["InvAmt"].ToString());
                    // Note3 and Note2 record as "T" or "F" whether a supplier or customer filter
                    // was given.
                    objInvoice.Note3__IM_Note3 = "F";
                    objInvoice.Note2__IM_Note2 = "F";
                    if (ObjRPTInvFilter.SuppIds != "")
                    {
                        objInvoice.Note3__IM_Note3 = "T";
                    }

                    if (ObjRPTInvFilter.CustIds != "")
                    {
                        objInvoice.Note2__IM_Note2 = "T";
                    }


                    // A comma is added after the contact numbers and the month name (PartyName).
                    objInvoice.MobileNo1__IM_Mobile1 = dt.Rows[d]["Mobile1"].ToString()+",";
                    objInvoice.MobileNo2__IM_Mobile2 = dt.Rows[d]["OfficeNo"].ToString()+",";
                    // SuppId, first set from the invoice above, is replaced by the month number,
                    // and CustomerName holds the year. The two month-wise lookups below read them
                    // back as month and year.
                    objInvoice.SuppId__IM_SuppId = int.Parse(dt.Rows[d]["MonthNo"].ToString());
                    objInvoice.PartyName__IM_CPartyName = dt.Rows[d]["MName"].ToString() + ",";
                    objInvoice.CustomerName__IM_CustName = dt.Rows[d]["MYear"].ToString();
                    // Payments and SR amounts are looked up only for groups with a positive billed
                    // amount. Rate__IT_Rate receives the month's payment total.
                    if (objInvoice.BillAmt__IM_BillAmt > 0)
                    {
                        Get_AmountNew_MonthWise(objInvoice.SuppId__IM_SuppId, objInvoice.CustomerName__IM_CustName, ref objInvoice,ObjRPTInvFilter);
                        Get_Amount_SR_MonthWise(objInvoice.SuppId__IM_SuppId, objInvoice.CustomerName__IM_CustName, ref objInvoice); 

                    }
                    // SubTotal is the billed amount less the payments added to Rate__IT_Rate, i.e.
                    // what is still outstanding. For example, 10000 billed and 7000 paid gives
                    // 3000.
                    objInvoice.SubTotal__IT_SubTotal = objInvoice.BillAmt__IM_BillAmt - objInvoice.Rate__IT_Rate;
                    objInvoice.Visible__IM_Visible = 'Y';


                    // "Paid Bills" keeps groups with exactly zero outstanding, "G.R.Bills" keeps
                    // those with a positive MRP field, "UnPaid Bills" keeps those with a positive
                    // outstanding amount, and any other value keeps every group.
                    string record = "F";
                    if (ObjRPTInvFilter.BillType == "Paid Bills")
                    {
                        if (objInvoice.SubTotal__IT_SubTotal == 0)
                        { record = "T"; }
                    }
                    else if (ObjRPTInvFilter.BillType == "G.R.Bills")
                    {
                        if (objInvoice.MRP__IT_MRP > 0)
                        { record = "T"; }
                    }
                    else if (ObjRPTInvFilter.BillType == "UnPaid Bills")
                    {
                        if (objInvoice.SubTotal__IT_SubTotal > 0)
                        { record = "T"; }
                    }
                    else
                    {
                        record = "T";
                    }

                    if (record == "T")
                    {
                        long retId;
                        retId = 0;
                        objInvoice.SaveFlag = "New";

                        AmiData objAmiData = new AmiData();
                        objAmiData = objInvoice;

                        // The count grows by one for each row sent to Save. The id that Save
                        // returns is not used for the count.
                        retId = Convert.ToInt64(ObjAmiDL.Save(objAmiData));
                       
                        iRetOut += 1;

                    }
                }

                return iRetOut;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Adds the payments for one month and year to ObjInvoice. Each payment amount is added to
        /// Rate__IT_Rate, and for some V_SrNo values it is also stored in a charge field. Errors
        /// are shown and logged, and amounts added before the failure stay on ObjInvoice.
        /// </summary>
        public void Get_AmountNew_MonthWise(long Month, string Year, ref rpt_invoice ObjInvoice,Weldano.InvoiceFilter ObjRPTInvFilter)
        {
            try
            {
                // This method uses reader connection 1, whereas the other methods here use 0.
                cn = objCmp.ConnectForReader(1);

                string strsql;
                strsql="";
                // Vouchers are self-joined on V_Id. V1 is the payment's line with V_SrNo 9, which
                // carries the customer (V_Acc2ID), supplier (V_AccID) and agent filters. V is each
                // of the same payment's other lines, and these are summed by V_SrNo.
                strsql += "   select sum(V.V_Amt) PaymentAmt,V.V_SrNo from vouchers V,vouchers V1 ";
                strsql += " where V.V_EntryType = 'PYMT' and V1.V_EntryType = 'PYMT' and V.V_Id = V1.V_Id";
                strsql += " and V.V_SrNo not in (9) and V1.V_SrNo  in (9)";

                // Customer and supplier filters use the same id lists as the register query, so
                // payments match the invoice groups being totalled.
                if (ObjRPTInvFilter.CustIds.Length > 0)
                {
                    strsql += " and V1.V_Acc2ID  in  (" + SafeIdList(ObjRPTInvFilter.CustIds) + ")";
                }
                if (ObjRPTInvFilter.SuppIds.Length > 0 )
                {
                    strsql += " and V1.V_AccID  in  (" + SafeIdList(ObjRPTInvFilter.SuppIds) + ")";
                }
                if (ObjRPTInvFilter.AgentId > 0)
                {
                    strsql += " and V1.V_AgentId  in  (" + ObjRPTInvFilter.AgentId + ")";
                }

                // The month and year are taken from the other lines' V_date. The month number is
                // put into the SQL text, and the year, given as a string, is bound as @Year.
                strsql +=" and Month(V.V_date) = "+ Month +"  and Year(V.V_date) = @Year ";

                strsql +=" Group by V.V_SrNo ;";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@Year", Year);
                MySqlDataReader rd1 = cmd.ExecuteReader();
                while (rd1.Read())
                {
                    double PaymentAmt = 0;
                    long V_SrNo = 0;
                    PaymentAmt = Convert.ToDouble(rd1["PaymentAmt"].ToString());
                    V_SrNo = Convert.ToInt64(rd1["V_SrNo"].ToString());

                    // Rate__IT_Rate is increased, not replaced, so the caller's object must start
                    // without earlier payments. For example, sums of 500 for SrNo 2 and 200 for
                    // SrNo 3 add 700.
                    ObjInvoice.Rate__IT_Rate = ObjInvoice.Rate__IT_Rate + PaymentAmt;
                    // Serial numbers 1 to 5 and 8 go to the charge field with the same number, and
                    // 10 goes to Chrg9. Any other serial number counts only toward the total.
                    if (V_SrNo == 2)
                    { ObjInvoice.Chrg2Amt__IM_Chrg2Amt = PaymentAmt; }
                    else if (V_SrNo == 3)
                    { ObjInvoice.Chrg3Amt__IM_Chrg3Amt = PaymentAmt; }
                    else if (V_SrNo == 4)
                    { ObjInvoice.Chrg4Amt__IM_Chrg4Amt = PaymentAmt; }
                    else if (V_SrNo == 5)
                    { ObjInvoice.Chrg5Amt__IM_Chrg5Amt = PaymentAmt; }
                    else if (V_SrNo == 10)
                    { ObjInvoice.Chrg9Amt__IM_Chrg9Amt = PaymentAmt; }
                    else if (V_SrNo == 8)
                    { ObjInvoice.Chrg8Amt__IM_Chrg8Amt = PaymentAmt; }
                    else if (V_SrNo == 1)
                    { ObjInvoice.Chrg1Amt__IM_Chrg1Amt = PaymentAmt; }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




    }
}
