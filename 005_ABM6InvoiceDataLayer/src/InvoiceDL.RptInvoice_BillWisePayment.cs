/*
 * Builds rows for a bill-wise payment report and reads invoice lines for editing, in each case by
 * running raw SQL against MySQL and mapping each reader row onto a definition object.
 * Read_InvoiceTransactionForBallageeEdit returns one invoice's lines as InvoiceTransaction
 * objects, with the item name and HSN code joined in. Insert_Draft_In_RptInvoiceNew and
 * InsertData_IntoRPTInvoiceForBillWisePaymentDetails turn payment or invoice rows into rpt_invoice
 * objects tagged with oGlobal.MacId and the From/To range, and pass them to ObjAmiDL.Save. The
 * second of these saves through SaveRtpInvoiceForOrderInvoice, which numbers the rows first.
 * Comma-separated id lists from callers pass through SanitizeIdList before being spliced into IN
 * clauses, and each public method catches exceptions, shows and logs them, then returns null or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using ABM6_Challan.Defination;
using ABM6_Reference.Defination;
using System.Reflection;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        #region " Read "
        /// <summary>
        /// Returns one InvoiceTransaction per serial-number and item pair of the invoice whose
        /// it_id is EditId. An EditId with no lines gives an empty list, and any exception gives
        /// null.
        /// </summary>
        public List<InvoiceTransaction> Read_InvoiceTransactionForBallageeEdit(long EditId)
        {
            try
            {
                List<InvoiceTransaction> Lst_InvoiceTransaction = new List<InvoiceTransaction>();
                // The connection is stored in the shared cn field, which the other methods in this
                // class also overwrite.
                cn = objCmp.ConnectForReader(0);
                String Sql = "";

                // The inner select groups invoice_transaction by it_srno and IT_ItemId, so
                // duplicate rows for the same serial and item collapse into one. The two left
                // joins keep a line even when its item or HSN id has no match, leaving ITNAME or
                // HSNCode null.
                Sql = "" +
                        " select * from" +
                        " (select * from invoice_transaction where it_id =  " + EditId + " group by it_srno,IT_ItemId )IT" +
                        " LEFT JOIN"+
                        "     (select IM_ITEMNAME ITNAME ,IM_ITEMID from items )I on IT.IT_ItemId = I.IM_ITEMID " +
                        "  left join" +
                        "    (select HM_HSNCode HSNCode ,HM_Id from g_hsn_master ) H on IT.IT_HSNId = H.HM_Id  "+
                        "" +

                     "";

                MySqlCommand Mc = new MySqlCommand(Sql, cn);
                MySqlDataReader dr_LstItemTran = Mc.ExecuteReader();

                while (dr_LstItemTran.Read())
                {
                    #region " Lst_InvoiceTransaction "
                    
                    InvoiceTransaction objItemTran = new InvoiceTransaction();

                    // The reader indexer yields DBNull rather than null for an empty column, so
                    // the check that actually applies is the empty ToString(). A column that fails
                    // it leaves the property at its default value.
                    if (!(dr_LstItemTran["It_Id"] == null) && dr_LstItemTran["It_Id"].ToString() != "")
                        objItemTran.Id__IT_Id = Convert.ToInt64(dr_LstItemTran["It_Id"].ToString());

                    if (!(dr_LstItemTran["IT_ItemId"] == null) && dr_LstItemTran["IT_ItemId"].ToString() != "")
                        objItemTran.ItemId__IT_ItemId = Convert.ToInt32(dr_LstItemTran["IT_ItemId"].ToString());

                    // ITNAME comes from the left join and becomes an empty string when the item
                    // row is missing.
                    objItemTran.ItemName = dr_LstItemTran["ITNAME"].ToString();
                    if (!(dr_LstItemTran["IT_Rate"] == null) && dr_LstItemTran["IT_Rate"].ToString() != "")
                        objItemTran.Rate__IT_Rate = Convert.ToDouble(dr_LstItemTran["IT_Rate"].ToString());
                    if (!(dr_LstItemTran["IT_SubTotal"] == null) && dr_LstItemTran["IT_SubTotal"].ToString() != "")
                        objItemTran.SubTotal__IT_SubTotal = Convert.ToDouble(dr_LstItemTran["IT_SubTotal"].ToString());
                 
                    if (!(dr_LstItemTran["IT_Desc2"] == null) && dr_LstItemTran["IT_Desc2"].ToString() != "")
                        objItemTran.Desc2__IT_Desc2 = dr_LstItemTran["IT_Desc2"].ToString();

                    if (!(dr_LstItemTran["IT_Desc3"] == null) && dr_LstItemTran["IT_Desc3"].ToString() != "")
                        objItemTran.Desc3__IT_Desc3 = dr_LstItemTran["IT_Desc3"].ToString();
                   
                    if (!(dr_LstItemTran["IT_SRNo"] == null) && dr_LstItemTran["IT_SRNo"].ToString() != "")
                        objItemTran.SrNo__IT_SrNo = int.Parse(dr_LstItemTran["IT_SRNo"].ToString());
                   
                    if (!(dr_LstItemTran["IT_Remark1"] == null) && dr_LstItemTran["IT_Remark1"].ToString() != "")
                        objItemTran.Remark1__IT_Remark1 = dr_LstItemTran["IT_Remark1"].ToString();
                    
                    if (!(dr_LstItemTran["IT_Remark3"] == null) && dr_LstItemTran["IT_Remark3"].ToString() != "")
                        objItemTran.Remark3__IT_Remark3 = dr_LstItemTran["IT_Remark3"].ToString();
                    
                    if (!(dr_LstItemTran["IT_Pcs"] == null) && dr_LstItemTran["IT_Pcs"].ToString() != "")
                        objItemTran.Pcs__IT_Pcs = Convert.ToDouble(dr_LstItemTran["IT_Pcs"].ToString());


                    if (!(dr_LstItemTran["IT_RateType"] == null) && dr_LstItemTran["IT_RateType"].ToString() != "")
                        objItemTran.RateType__IT_RateType = dr_LstItemTran["IT_RateType"].ToString();

                    if (!(dr_LstItemTran["IT_Flag"] == null) && dr_LstItemTran["IT_Flag"].ToString() != "")
                        objItemTran.Flag__IT_Flag = Convert.ToInt16(dr_LstItemTran["IT_Flag"].ToString());
                    

                    if (!(dr_LstItemTran["IT_Extra1"] == null) && dr_LstItemTran["IT_Extra1"].ToString() != "")
                        objItemTran.Extra1__IT_Extra1 = dr_LstItemTran["IT_Extra1"].ToString();
                   
                    if (!(dr_LstItemTran["IT_Extra4"] == null) && dr_LstItemTran["IT_Extra4"].ToString() != "")
                        objItemTran.Extra4__IT_Extra4 = dr_LstItemTran["IT_Extra4"].ToString();

                    if (!(dr_LstItemTran["IT_Remark4"] == null) && dr_LstItemTran["IT_Remark4"].ToString() != "")
                        objItemTran.Remark4__IT_Remark4 = dr_LstItemTran["IT_Remark4"].ToString();
                    objItemTran.Remark4__IT_Remark4 = dr_LstItemTran["IT_Remark4"].ToString();
                    
                    objItemTran.Total1__IT_Total1 = Convert.ToDouble(dr_LstItemTran["IT_Total1"].ToString());
                    
                    objItemTran.DiscPer__IT_DisPer = Convert.ToDouble(dr_LstItemTran["IT_DisPer"].ToString());
                    objItemTran.DisAmt__IT_DisAmt = Convert.ToDouble(dr_LstItemTran["IT_DisAmt"].ToString());
                   
                    objItemTran.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr_LstItemTran["IT_TaxablAmt"].ToString());
                    objItemTran.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr_LstItemTran["IT_CGSTPer"].ToString());
                    objItemTran.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr_LstItemTran["IT_CGSTAmt"].ToString());
                    objItemTran.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr_LstItemTran["IT_SGSTPer"].ToString());
                    objItemTran.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr_LstItemTran["IT_SGSTAmt"].ToString());
                    objItemTran.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr_LstItemTran["IT_IGSTPer"].ToString());
                    objItemTran.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr_LstItemTran["IT_IGSTAmt"].ToString());
                    objItemTran.TotalGST__IT_TotalGST = Convert.ToDouble(dr_LstItemTran["IT_TotalGST"].ToString());
                    
                    if (!(dr_LstItemTran["IT_GSTPer"] == null) && dr_LstItemTran["IT_GSTPer"].ToString() != "")
                        objItemTran.GSTPer__IT_GSTPer = Convert.ToDouble(dr_LstItemTran["IT_GSTPer"].ToString());
                    if (!(dr_LstItemTran["IT_CessPer"] == null) && dr_LstItemTran["IT_CessPer"].ToString() != "")
                        objItemTran.CessPer__IT_CessPer = Convert.ToDouble(dr_LstItemTran["IT_CessPer"].ToString());
                    if (!(dr_LstItemTran["IT_CessAmt"] == null) && dr_LstItemTran["IT_CessAmt"].ToString() != "")
                        objItemTran.CessAmt__IT_CessAmt = Convert.ToDouble(dr_LstItemTran["IT_CessAmt"].ToString());
                   
                    if (!(dr_LstItemTran["IT_HSNId"] == null) && dr_LstItemTran["IT_HSNId"].ToString() != "")
                        objItemTran.Id__IT_Id = long.Parse(dr_LstItemTran["IT_HSNId"].ToString());
                    
                    // HSNCode is null whenever IT_HSNId has no row in g_hsn_master, so the
                    // property then keeps its default.
                    if (!(dr_LstItemTran["HSNCode"] == null) && dr_LstItemTran["HSNCode"].ToString() != "")
                        objItemTran.HSNCode = dr_LstItemTran["HSNCode"].ToString();
                    
                   
                    Lst_InvoiceTransaction.Add(objItemTran);
                    #endregion

                }
                dr_LstItemTran.Close();

                return Lst_InvoiceTransaction;
            }
            catch (Exception ex)
            {

                // The message names the class and this method. It is shown in a dialog and written
                // to the exception log, and null tells the caller the read failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



        /// <summary>
        /// Writes one rpt_invoice row for each payment detail in AccID, joined with each allocation
        /// of that payment for account Acc2Id. It returns 1 after the loop finishes and 0 on an
        /// exception. A payment with no allocation gives one row with the B columns null, while a
        /// payment allocated to three bills gives three rows that share the same RD_Id.
        /// </summary>
        public Int32 Insert_Draft_In_RptInvoiceNew(string AccID, Int64 Acc2Id, char Flag, string Type, string From,string To)
        {
            try
            {
                // AccID is spliced into two IN lists, so it is first reduced to integer parts; for
                // example "12, 7,x" becomes "12,7".
                AccID = SanitizeIdList(AccID);
                cn = objCmp.ConnectForReader(0);
                String Sql = "";
                Sql = "  select * from  ";
                Sql += " ( select RD.*,V.V_Remarks,S.AM_AccName SuppName from reference_details RD,account_master S,vouchers V   ";
                // Part A keeps only detail rows whose voucher line has serial 1 and entry type
                // PYMT. It adds that voucher's remarks and, as SuppName, the account name for
                // RD_AccId.
                Sql += "  where RD.RD_Id in (" +AccID+ ")and V.V_id = RD.RD_Id  and V.V_SrNo= 1 and V_EntryType = 'PYMT' and S.AM_AccId = RD.RD_AccId) A left join ";
                // Part B reads PYMT allocations from reference_transaction, renaming R_Amt to
                // AduAmt and R_Id to RTId. It joins them to the referenced row of the matching
                // type and to the account name for that row's R_Acc2Id, exposed as CustName.
                Sql += "  ( select RT.R_Amt AduAmt,RT.R_Id RTId,R.*,C.AM_AccName CustName ";
                Sql += " from reference_transaction RT ,reference R,account_master C ";
                Sql += " where RT.R_Type = 'PYMT' and RT.R_RefId = R.R_Id and R.R_Type = RT.R_RefType and C.AM_AccId = R.R_Acc2Id  ";
               


                // Allocations are limited to the same payment ids and to account Acc2Id, then
                // matched back to part A through RTId.
                Sql += "  and RT.R_Id in (" + AccID + ") and RT.R_AccId = " + Acc2Id + " ) B on B.RTId = A.RD_Id; ";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                MySqlDataReader dr_RptInvoice = cmd.ExecuteReader();


                while (dr_RptInvoice.Read())
                {
                    ABM6_Quote.Defination.rpt_invoice objrpt_inv = new ABM6_Quote.Defination.rpt_invoice();
                    // RD_Id, RD_AccId and RD_Amt come from part A, which always has a row, so they
                    // are read without a guard. The B columns are guarded because the left join
                    // leaves them null for unallocated payments.
                    objrpt_inv.Id__IM_Id = Convert.ToInt64(dr_RptInvoice["RD_Id"].ToString());
                    objrpt_inv.MacId__IM_MacId = oGlobal.MacId;

                    objrpt_inv.Type__IM_Type = dr_RptInvoice["RD_Type"].ToString();

                    objrpt_inv.CustomerId__IM_CustId = Convert.ToInt32(dr_RptInvoice["RD_AccId"].ToString());
                    objrpt_inv.CustomerName__IM_CustName = dr_RptInvoice["SuppName"].ToString();
                    
                    // The payment's cheque number and date are stored in the LR number and LR date
                    // fields of rpt_invoice. Further down, the drawn-on bank goes into Remarks2
                    // and the voucher remarks into TaxTypeName.
                    objrpt_inv.LRNo__IM_LRNo = dr_RptInvoice["RD_ChqNo"].ToString();
                    if (!(dr_RptInvoice["RD_Date"] == null) && dr_RptInvoice["RD_Date"].ToString() != "")
                        objrpt_inv.LRDate__IM_LRDate= Convert.ToDateTime(dr_RptInvoice["RD_Date"].ToString());
                   
                    //Receiveble  Amount
                    objrpt_inv.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr_RptInvoice["RD_Amt"].ToString());

                    //Received   Amount
                    if (!(dr_RptInvoice["AduAmt"] == null) && dr_RptInvoice["AduAmt"].ToString() != "")
                        objrpt_inv.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr_RptInvoice["AduAmt"].ToString());

                    if (!(dr_RptInvoice["R_No"] == null) && dr_RptInvoice["R_No"].ToString() != "")
                        objrpt_inv.InvoiceNumber__IM_InvoiceNo = dr_RptInvoice["R_No"].ToString();

                    if (!(dr_RptInvoice["R_No"] == null) && dr_RptInvoice["R_No"].ToString() != "")
                        objrpt_inv.Date__IM_Date = Convert.ToDateTime(dr_RptInvoice["R_Date"].ToString());


                    if (!(dr_RptInvoice["R_Acc2Id"] == null) && dr_RptInvoice["R_Acc2Id"].ToString() != "")
                        objrpt_inv.SuppId__IM_SuppId = Convert.ToInt32(dr_RptInvoice["R_Acc2Id"].ToString());

                    if (!(dr_RptInvoice["CustName"] == null) && dr_RptInvoice["CustName"].ToString() != "")
                        objrpt_inv.SuppName__IM_SuppName = dr_RptInvoice["CustName"].ToString();

                    if (!(dr_RptInvoice["R_Amt"] == null) && dr_RptInvoice["R_Amt"].ToString() != "")
                        objrpt_inv.BillAmt__IM_BillAmt = Convert.ToDouble(dr_RptInvoice["R_Amt"].ToString());

                   
                    if (!(dr_RptInvoice["R_Id"] == null) && dr_RptInvoice["R_Id"].ToString() != "")
                        objrpt_inv.RefId__IM_RefId = Convert.ToInt64(dr_RptInvoice["R_Id"].ToString());

                    if (!(dr_RptInvoice["RD_DrawnOn"] == null) && dr_RptInvoice["RD_DrawnOn"].ToString() != "")
                        objrpt_inv.Remarks2__IM_Remarks2 = dr_RptInvoice["RD_DrawnOn"].ToString();

                    if (!(dr_RptInvoice["V_Remarks"] == null) && dr_RptInvoice["V_Remarks"].ToString() != "")
                        objrpt_inv.TaxTypeName__IM_TaxTypeName = dr_RptInvoice["V_Remarks"].ToString();
 
                    // Flag, From and To are copied unchanged onto every row written by this call.
                    objrpt_inv.Visible__IM_Visible = Flag;
                    
                    objrpt_inv.From__IM_From = From;
                    objrpt_inv.To__IM_To = To;


                    //Save================
                    Int64 ObjectId = 0;
                    ((AmiData)objrpt_inv).SaveFlag = "New";
                      
                    AmiData dt = new AmiData();
                    dt = objrpt_inv;
                    // Each row is saved as soon as it is mapped, while the reader is still open.
                    // The method's return value does not depend on what Save returns.
                    ObjectId = Convert.ToInt64(ObjAmiDL.Save(dt));
 
                }
                dr_RptInvoice.Close();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }



        /// <summary>
        /// Builds one rpt_invoice per invoice in SelectedId, carrying the customer, manufacturer
        /// and agent names, the total paid against the invoice and the cheque details of those
        /// payments. It then saves the list through SaveRtpInvoiceForOrderInvoice and returns that
        /// result, or 0 on an exception.
        /// </summary>
        public int InsertData_IntoRPTInvoiceForBillWisePaymentDetails(String SelectedId, String Flag, char AddFalg, String From, String To, Int64 SuppId, Int64 CustId, Int64 AgentId)
        {
            try
            {
                // SelectedId becomes part of the IN clause, so only its integer parts are kept.
                SelectedId = SanitizeIdList(SelectedId);
                cn = objCmp.ConnectForReader(0);
                String Sql = "";
                List<rpt_invoice> LstRptInv = new List<rpt_invoice>();

                // Part A inner-joins each selected invoice to its customer, supplier and agent
                // accounts and to its reference row of type IS, so an invoice lacking any of these
                // is dropped. Part B sums the PYMT references per R_RefId and concatenates their
                // ids and first-line voucher remarks, giving each invoice at most one payment row.
                // The left join leaves nulls for unpaid invoices.
                Sql = " select * from " +
                   " (select   IM.*,R1.R_Clear,AMC.AM_AccName CustName,AMS.AM_AccName SuppName,AMA.AM_AccName AgentName " +
                   " from invoice_master IM ,account_master AMC,account_master AMS,account_master AMA ,reference R1  " +
                   " where  AMC.AM_AccID =  IM.IM_CustId and AMS.AM_AccID =  IM.IM_SuppId and  IM.IM_AgentId = AMA.AM_AccId and R1.R_Id =  IM.IM_Id and  R1.R_Type = 'IS' and IM.IM_Id in (" + SelectedId + ") order by IM.IM_Date,IM.IM_CustRefNo) A left join " +
                 " (select sum(R.R_Amt) RcvdAmt,R_Date ,R_RefId,group_Concat(R_Id) RId,group_Concat(V.V_Remarks) VRemarks   from reference R  ,vouchers V  where R.R_Type = 'PYMT' and V_SrNo = 1 and V_EntryType = 'PYMT' and R.R_Id = V.V_Id group by R.R_RefId) B on B.R_RefId =  A.IM_Id ";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                MySqlDataReader dr_RptInvoice = cmd.ExecuteReader();


                while (dr_RptInvoice.Read())
                {
                    rpt_invoice objrpt_inv = new rpt_invoice();

                    // By default the heading field shows the customer, the name field shows the
                    // supplier, and Remarks2 labels it Manufacturer.
                    objrpt_inv.SuppName__IM_SuppName = "Customer :" + dr_RptInvoice["CustName"].ToString();
                    objrpt_inv.Remarks2__IM_Remarks2 = "Manufacturer";
                    objrpt_inv.CustomerName__IM_CustName = dr_RptInvoice["SuppName"].ToString();

                    // Only a supplier-only filter swaps them. With CustId 0 and SuppId 15, the
                    // heading shows the manufacturer, the name field shows the customer, and the
                    // label becomes Party.
                    if (CustId == 0 && SuppId > 0)
                    {
                        objrpt_inv.SuppName__IM_SuppName = " MANUFACTURER : " + dr_RptInvoice["SuppName"].ToString();
                        objrpt_inv.CustomerName__IM_CustName = dr_RptInvoice["CustName"].ToString();
                        objrpt_inv.Remarks2__IM_Remarks2 = "Party";
                    }
                    // The agent heading is set only when an agent filter is given, but the plain
                    // agent name is copied on every row.
                    if (AgentId > 0)
                    {
                        objrpt_inv.Remarks1__IM_Remarks1 = "AGENT :" + dr_RptInvoice["AgentName"].ToString();
                    }
                    objrpt_inv.AgentName__IM_AgentName = dr_RptInvoice["AgentName"].ToString();
                    objrpt_inv.InvoiceNumber__IM_InvoiceNo = dr_RptInvoice["IM_CustRefNo"].ToString();

                    // IM_BillAmt, IM_Id and IM_RecId are converted without a guard, so every
                    // selected invoice must have them.
                    objrpt_inv.BillAmt__IM_BillAmt = Convert.ToDouble(dr_RptInvoice["IM_BillAmt"].ToString());
                    objrpt_inv.Visible__IM_Visible = AddFalg;
                    objrpt_inv.MacId__IM_MacId = oGlobal.MacId;
                    objrpt_inv.Id__IM_Id = Convert.ToInt64(dr_RptInvoice["IM_Id"].ToString());


                    if (!(dr_RptInvoice["IM_Date"] == null) && dr_RptInvoice["IM_Date"].ToString() != "")
                        objrpt_inv.Date__IM_Date = Convert.ToDateTime(dr_RptInvoice["IM_Date"].ToString());
                    objrpt_inv.RecordId__IM_RecId = Convert.ToInt32(dr_RptInvoice["IM_RecId"].ToString());
                    // The caller's Flag string goes into Note1, and AddFalg into Visible, for
                    // every row of this call.
                    objrpt_inv.Note1__IM_Note1 = Flag;

                    objrpt_inv.From__IM_From = From;
                    objrpt_inv.To__IM_To = To;

                    //Allocated   Amount
                    if (!(dr_RptInvoice["RCvdAmt"] == null) && dr_RptInvoice["RCvdAmt"].ToString() != "")
                        objrpt_inv.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr_RptInvoice["RCvdAmt"].ToString());

                    if (!(dr_RptInvoice["R_Date"] == null) && dr_RptInvoice["R_Date"].ToString() != "")
                        objrpt_inv.MfgDate__IT_MfgDate = Convert.ToDateTime(dr_RptInvoice["R_Date"].ToString());


                    String LstPaymtId = "";
                    // Payment details are fetched only when the invoice has at least one payment.
                    // RId holds the grouped payment ids, such as "41,57", which become the IN list
                    // of the second query.
                    if (!(dr_RptInvoice["RId"] == null) && dr_RptInvoice["RId"].ToString() != "")
                    {
                        LstPaymtId = dr_RptInvoice["RId"].ToString();
                        // An aggregate select without GROUP BY returns a single row. Each of its
                        // columns joins the values of the matching PYMT details with commas.
                        String Sql2 = " select Group_Concat(RD_Amt) DDAMt,Group_Concat(RD_ChqNo) DDNo,Group_Concat(RD_DrawnOn) BankName,Group_Concat(DATE_FORMAT(RD_Date,'%d-%m-%y')) DDDate , RD_Id ";
                        Sql2 += " from  reference_details where RD_Type = 'PYMT' and  RD_Id in (" + LstPaymtId + ")";
                        // A second connection is requested while dr_RptInvoice is still open,
                        // since a MySQL connection serves one open reader at a time. The cn field
                        // is overwritten, but the outer reader keeps the command it was created
                        // with.
                        cn = objCmp.ConnectForReader(2);
                        MySqlCommand cmnd = new MySqlCommand(Sql2, cn);
                        MySqlDataReader dr_transactions = cmnd.ExecuteReader();


                        while (dr_transactions.Read())
                        {


                            #region
                            // DATE_FORMAT produces dd-mm-yy text. When there are several payments,
                            // the commas are turned into line breaks so each date gets its own
                            // line.
                            if (!(dr_transactions["DDDate"] == null) && dr_transactions["DDDate"].ToString() != "")
                            {
                                objrpt_inv.ChallanNo__IM_ChallanNo = dr_transactions["DDDate"].ToString();
                                String LstData = objrpt_inv.ChallanNo__IM_ChallanNo;
                                if (LstData.Contains(','))
                                {
                                    objrpt_inv.ChallanNo__IM_ChallanNo = LstData.Replace(",", Environment.NewLine);
                                }
                            }
                            // A cheque list such as "12345,67890" is stored as two lines, one
                            // number per line, in the LR number field.
                            if (!(dr_transactions["DDNo"] == null) && dr_transactions["DDNo"].ToString() != "")
                            {
                                objrpt_inv.LRNo__IM_LRNo = dr_transactions["DDNo"].ToString();
                                String LstData = objrpt_inv.LRNo__IM_LRNo;
                                if (LstData.Contains(','))
                                {
                                    objrpt_inv.LRNo__IM_LRNo = LstData.Replace(",", Environment.NewLine);
                                }
                            }
                            if (!(dr_transactions["BankName"] == null) && dr_transactions["BankName"].ToString() != "")
                            {
                                objrpt_inv.Remark1__IT_Remark1 = dr_transactions["BankName"].ToString();
                                String LstData = objrpt_inv.Remark1__IT_Remark1;
                                if (LstData.Contains(','))
                                {
                                    objrpt_inv.Remark1__IT_Remark1 = LstData.Replace(",", Environment.NewLine);
                                }
                            }
                            // The individual amounts land in Remark3 as text, one per line when
                            // there are several. This is separate from the summed total held in
                            // ToatalRare2.
                            if (!(dr_transactions["DDAMt"] == null) && dr_transactions["DDAMt"].ToString() != "")
                            {
                                objrpt_inv.Remark3__IT_Remark3 = dr_transactions["DDAMt"].ToString();
                                String LstData = objrpt_inv.Remark3__IT_Remark3;
                                if (LstData.Contains(','))
                                {
                                    objrpt_inv.Remark3__IT_Remark3 = LstData.Replace(",", Environment.NewLine);
                                }
                            }
                            #endregion
                        }
                        dr_transactions.Close();
                    }


                    // VRemarks is the comma-joined voucher remarks of all the invoice's payments
                    // and is stored without splitting into lines.
                    if (!(dr_RptInvoice["VRemarks"] == null) && dr_RptInvoice["VRemarks"].ToString() != "")
                        objrpt_inv.Remark4__IT_Remark4 = dr_RptInvoice["VRemarks"].ToString();


                    // The cleared status is derived as follows: R_Clear "T" becomes "F"; otherwise
                    // a received amount above zero gives "H" and none gives "P". For R_Clear "F"
                    // and RcvdAmt 500 the row gets "H". If R_Clear is empty, the field stays
                    // unset.
                    if (!(dr_RptInvoice["R_Clear"] == null) && dr_RptInvoice["R_Clear"].ToString() != "")
                    {
                        objrpt_inv.Cleared__IM_Cleared = dr_RptInvoice["R_Clear"].ToString();

                        if (objrpt_inv.Cleared__IM_Cleared == "T")
                        {
                            objrpt_inv.Cleared__IM_Cleared = "F";
                        }
                        else
                        {
                            
                            if (objrpt_inv.ToatalRare2__IT_ToatalRare2 > 0)
                            {
                                objrpt_inv.Cleared__IM_Cleared = "H";
                            }
                            else
                            {
                                objrpt_inv.Cleared__IM_Cleared = "P";//Pending
                            }
                        }
                    }
                    LstRptInv.Add(objrpt_inv);

                }
                dr_RptInvoice.Close();
                // Rows are saved only after the reader is closed, in the order they were read.
                Int32 Retu=SaveRtpInvoiceForOrderInvoice(LstRptInv, Flag);

                return Retu;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Numbers the rows 1, 2, 3 in list order, marks each one as new and saves it through
        /// ObjAmiDL. The result is the value Save returned for the last row; it is 0 for an empty
        /// list or on an exception.
        /// </summary>
        public int SaveRtpInvoiceForOrderInvoice(List<rpt_invoice> LstRptInv, String Flag)
        {
            try
            {
                Int32 TransState = 0;
                Int32 i = 0;
                for (i = 0; i < LstRptInv.Count; i++)
                {
                    // SrNo is overwritten here, so any value the caller set is replaced by the
                    // row's position plus one.
                    LstRptInv[i].SrNo__IT_SrNo = i + 1;
                    ((AmiData)LstRptInv[i]).SaveFlag = "New";

                    AmiData dt = new AmiData();
                    dt = LstRptInv[i];
                    TransState = ObjAmiDL.Save(dt);


                }
                return TransState;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as Int64 after trimming and joins them
        /// again with commas, so only integer text reaches the IN lists. For example "12, 7,abc,,9"
        /// gives "12,7,9" and null gives "". Duplicates are kept, and a list with no valid part
        /// also gives "".
        /// </summary>
        private String SanitizeIdList(String Ids)
        {
            if (Ids == null)
                return "";
            List<String> LstIds = new List<String>();
            foreach (String Part in Ids.Split(','))
            {
                Int64 Value;
                if (Int64.TryParse(Part.Trim(), out Value))
                    LstIds.Add(Value.ToString());
            }
            return String.Join(",", LstIds);
        }
        #endregion


    }

}
