/*
 * Cross-checks and maintenance queries that tie the reference ledger to invoices, purchases,
 * vouchers, accounts and orders through direct MySQL queries. Every method first sets the shared
 * cn field to a connection from objCmp, then runs its queries on that connection. Most methods
 * open a reader and run further commands inside the loop. Some methods report suspect IDs in
 * message boxes or in a delimited string, one copies agent IDs onto invoice references, two count
 * order references, and the last builds the list of open bills with their received amounts. Every
 * method catches any exception, shows and logs the message, and returns a fallback: nothing, null
 * or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;
using ClassLibrary1;

namespace ABM6_reference
{
    public partial class referenceM : AmiData
    {
        /// <summary>
        /// Diagnostic pass over purchase-type ('P') reference rows that pops up one message box per
        /// ID whose scalar check reads back zero, so a large table can produce many dialogs.
        /// </summary>
        public void GetIdreference()
        {

            try
            {

                // cn is the inherited shared connection field; reassigning it here replaces
                // whatever an earlier call left in it.
                cn = objCmp.ConnectForReader(0);
                string D = "";
                D = "select * from reference where R_Type = 'P' ";
                MySqlCommand cmd = new MySqlCommand(D, cn);
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    // The ID is parsed through its string form, so a NULL R_Id gives an empty
                    // string, which fails to convert and lands in the catch block.
                    long ID = Convert.ToInt64(rdr["R_Id"].ToString());
                    D = "select count(*)  from purchase_master where Im_Id =" + ID;
                    MySqlCommand cmd1 = new MySqlCommand(D, cn);
                    int rows = int.Parse(cmd.ExecuteScalar().ToString());
                    if (rows == 0)
                    {
                        MessageBox.Show("reference ID : " + ID);
                    }

                }
                // The reader is closed only on the success path; after an exception it stays open
                // until the connection is dealt with elsewhere.
                rdr.Close();
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ referenceM ~  GetIdreference()  :   <message>
                // Source : <source>". It is shown to the user and then written to the exception
                // log, and the method returns nothing.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Same diagnostic pattern as the reference check, but it walks voucher rows with entry
        /// type 'P' and reports their V_Id values.
        /// </summary>
        public void GetIdvouchers()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string D = "";
                D = "select * from vouchers where V_EntryType = 'P' ";
                MySqlCommand cmd = new MySqlCommand(D, cn);
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    // int.Parse is used here, unlike the Int64 parsing in the reference variant,
                    // so a V_Id above Int32.MaxValue throws and ends the whole pass in the catch.
                    int ID = int.Parse(rdr["V_Id"].ToString());
                    D = "select count(*)  from purchase_master where Im_Id =" + ID;
                    MySqlCommand cmd1 = new MySqlCommand(D, cn);
                    int rows = int.Parse(cmd.ExecuteScalar().ToString());
                    if (rows == 0)
                    {
                        MessageBox.Show("Voucher ID : " + ID);
                    }

                }
                rdr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Copies each invoice's agent onto its matching invoice reference. A reference matches
        /// only when R_Id equals the invoice's IM_Id, R_Type is 'I', and R_AccId equals the invoice
        /// customer, so references for another account are left alone.
        /// </summary>
        public void TransferInvoiceAgentId_reference()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int d = 0;
                string query = "select * from invoice_master ";
                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    
                    long AgentId = 0;
                    long ID = 0;
                    long CustId = 0;
                    ID = Convert.ToInt64(rdr["IM_Id"].ToString());
                    CustId = Convert.ToInt64(rdr["IM_CustId"].ToString());
                    AgentId = Convert.ToInt64(rdr["IM_AgentId"].ToString());
                    // Values are concatenated straight into the SQL. An invoice with a NULL agent
                    // fails Convert.ToInt64 on the empty string and stops the loop through the
                    // catch, so invoices already processed keep their update.
                    query = "update reference set R_AgentId= " + AgentId + "  where R_Id = " + ID + " and R_Type ='I' and R_AccId = " + CustId;

                    MySqlCommand cmd1 = new MySqlCommand(query, cn);
                    cmd1.ExecuteNonQuery();
                    // d counts invoices read, not rows the update changed, because the
                    // ExecuteNonQuery result is discarded. For example, 40 invoices with only 35
                    // matching references still report 40.
                    d++;
                }

                rdr.Close();
                MessageBox.Show("Update AgentId In reference: " + d);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists supplier and customer accounts whose positive opening balance differs from the sum
        /// of their opening references (types 'PO' and 'IO'). The result looks like "12  ~  Acme ,
        /// 15  ~  Beta ,  ", and an empty string means no mismatches.
        /// </summary>
        public string GetId_MissingOPeningFromReference(ABM6_Global oGlobal)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "";
                string strIdS = "";
                double RefOpening = 0.00;
                // Group numbers come from the oGlobal parameter, not from the field of the same
                // name, and rows flagged deleted ('T') are skipped.
                query = "Select * from account_master  where AM_GrpNO in (" + oGlobal.GrpSupplier + "," + oGlobal.GrpCustomer + ") and AM_DeleteFlag != 'T'";
                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    double AMOpening = Convert.ToDouble(rdr["AM_Opening"].ToString());
                    Int64 AccId = 0;
                    AccId = Convert.ToInt64(rdr["AM_AccId"].ToString());
                    string Am_AccName = (rdr["AM_AccName"].ToString());

                    // Accounts with a zero or negative opening are never checked, so a credit
                    // opening is not compared against the references.
                    if (AMOpening > 0.00)
                    {
                        cn = objCmp.ConnectForReader(1);
                        // SUM with no GROUP BY always returns exactly one row, so HasRows is true
                        // even when the account has no opening references. The value is NULL in
                        // that case, and the DBNull branch turns it into 0.
                        query = "select sum(R_Amt) from reference where R_Type in ('PO','IO') and R_AcciD = " + AccId + " ";
                        cmd = new MySqlCommand(query, cn);
                        MySqlDataReader rdr1 = cmd.ExecuteReader();
                        if (rdr1.HasRows)
                        {
                            rdr1.Read();
                            if (rdr1[0] is DBNull)
                                RefOpening = 0;
                            else
                                RefOpening = Convert.ToDouble(rdr1[0].ToString());
                        }
                        rdr1.Close();

                        // The comparison is exact on doubles. For example, an opening of 500
                        // against references totalling 300 appends "AccId  ~  Name ,  " to the
                        // result.
                        if (AMOpening != RefOpening)
                        {
                            strIdS = strIdS + AccId + "  ~  " + Am_AccName + " ,  ";                            
                        }


                    }
                }
                rdr.Close();
                return strIdS;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // oGlobal here is the method parameter, so the error is logged through the
                // caller-supplied object. The null return lets callers tell a failure apart from
                // an empty "no mismatches" string.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Walks every reference of the given type joined to its account name and builds a "Name
        /// And   No: X,  " list from rows whose scalar check reads back zero. Returns an empty
        /// string when nothing is found, or null on error.
        /// </summary>
        public string Get_MissingBillFromReference(string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "";
                string strids = "";
                // This is an inner join, so a reference whose R_AccId has no account_master row
                // never appears in the output. The alias AcccName, with three c's, must match the
                // column read below.
                query = "select RM.*, A.AM_AccName AcccName from reference RM,account_master A  where R_Type = @Type and RM.R_AccId = A.Am_AccId";
                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@Type", Type);
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    Int64 ID = 0;
                    // R_RefId is the ID this row points to; it is spliced into the count query,
                    // while the referenced type is bound as a parameter.
                    ID = Convert.ToInt64(rdr["R_RefId"].ToString());
                    string PartyNamename = rdr["AcccName"].ToString();
                    string No = rdr["R_No"].ToString();
                    string strRefType = rdr["R_RefType"].ToString();

                    query = "select count(*) from reference where R_Type = @RefType and R_ID = " + ID + " ";
                    MySqlCommand cmd1 = new MySqlCommand(query, cn);
                    cmd1.Parameters.AddWithValue("@RefType", strRefType);
                    int rows = int.Parse(cmd.ExecuteScalar().ToString());
                    if (rows == 0)
                    {
                        strids = strids + PartyNamename + "And   No: " + No + ",  ";
                    }
                }
                rdr.Close();
                return strids;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Counts uncleared order-advance ('OA') references for one order. R_Clear != 'T' also
        /// drops rows whose R_Clear is NULL, because a NULL comparison is not true in SQL.
        /// </summary>
        public int ReadRefBY_Order(Int64 OrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "";
                int referenceByCount = 0;
                query = "select count(*) from reference where R_Type = 'OA' and R_OrderId =" + OrderId + "  and R_Clear != 'T'";
                MySqlCommand cmd = new MySqlCommand(query, cn);
                referenceByCount = int.Parse(cmd.ExecuteScalar().ToString());
                return referenceByCount;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning 0 on failure looks the same to callers as an order with no pending
                // advances.
                return 0;
            }
        }

        /// <summary>
        /// Counts payment ('PYMT') references tied to the order whatever their clear state, unlike
        /// the advance count, which filters on R_Clear. Failure also returns 0.
        /// </summary>
        public int ReadRefBY_OrdeeAgainPayment(Int64 OrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "";
                int referenceByCount = 0;
                query = "select count(*) from reference where R_Type = 'PYMT' and R_OrderId =" + OrderId + " ";
                MySqlCommand cmd = new MySqlCommand(query, cn);
                referenceByCount = int.Parse(cmd.ExecuteScalar().ToString());
                return referenceByCount;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns open bills for one account, oldest first, each with its received amount and
        /// pending balance. strFlag "I" selects the invoice-side types and invoice_master, and "P"
        /// selects the purchase-side types and purchase_master. BillNo does a substring match and
        /// Sign an exact match, and either filter is skipped when its string is empty.
        /// </summary>
        public List<referenceM> Read_Pending_references_RCPTPYMT_New_July_18(long AccId, string strFlag, string BillNo, string Sign)
        {

            try
            {

                string Type = "";
                string TypeRef = "";
                string TmpTableName = "";
                // Any other flag leaves Type, TypeRef and the table name empty, so the generated
                // "IN ()" is invalid SQL and the catch returns null.
                if (strFlag == "I")
                {
                    Type = "'I','IO','PYMT'";
                    TypeRef = "'SR','CN'";
                    TmpTableName = "invoice_master";
                }
                else if (strFlag == "P")
                {
                    Type = "'P','PO','T','TO','AC','SC','RCPT','CN','SR','TDS','TCS'";
                    TypeRef = "'PR','DN'";
                    TmpTableName = "purchase_master";
                }

                cn = objCmp.ConnectForReader(0);
                List<referenceM> ReferenceList = new List<referenceM>();
                string Query;
                Query = "Select A.*,C.AgentName,ifnull(B.RcptAmt,0) RcptAmt,ifnull(D.SrAmt,0) SrAmt,(ifnull(B.RcptAmt,0)+ifnull(D.SrAmt,0)) RcvdAmt,ifnull(IM.DiscAmt,0) DiscAmt,IM.RateTypeFlag,IM.IM_CashCredit,IM.IM_Transport  from  " + Environment.NewLine;
                // Subquery A holds the candidate bills: automatically open (R_Clear='F'), not
                // manually cleared, and top-level (R_RefId = 0) rather than allocations against
                // another bill.
                Query = Query + " ( select * from reference where R_AccId=" + AccId + " and R_Type IN (" + Type + ")  and R_Clear='F' and R_ManualClear !='T'  " + Environment.NewLine;
                if (BillNo.Length > 0)
                {
                    Query = Query + " and R_No like @BillNo  " + Environment.NewLine;
                }
                if (Sign.Length > 0)
                {
                    Query = Query + " and R_Sign  = @Sign  " + Environment.NewLine;
                }
                Query = Query + " and R_RefId = 0  ) A  " + Environment.NewLine;
                Query = Query + "  Left Join";
                // Subquery B totals allocations against each bill, excluding the return and note
                // types in TypeRef. Subquery D totals just those types. Both join back on the
                // bill's R_Id and R_Type, so a payment recorded against an invoice with the same
                // number but a different type is not counted.
                Query = Query + "  (select Sum(R_Amt) RcptAmt,R_RefId,R_RefType from reference  where R_Type not in (" + TypeRef + ") ";
                Query = Query + " group by R_RefId ,R_RefType) B  ON A.R_Id = B.R_RefId and A.R_Type = B.R_RefType ";
                Query = Query + "  Left Join";
                Query = Query + "  (select Sum(R_Amt) SrAmt,R_RefId,R_RefType from reference  where R_Type in (" + TypeRef + ") ";
                Query = Query + " group by R_RefId ,R_RefType)  D  ON A.R_Id = D.R_RefId and A.R_Type = D.R_RefType   ";
                Query = Query + " Left Join (select AM_AccName AgentName ,AM_AccId from account_master ) C on A.R_AgentId = C.AM_AccId   " + Environment.NewLine;
                Query = Query + " Left Join (select IM_GDiscAmt DiscAmt,IM_RateTypeFlag RateTypeFlag,IM_Id ,IM_CustId,IM_CashCredit,IM_Transport ";
                // Header details come from the master table, filtered to this customer and matched
                // on bill ID. A bill with no master row still appears because of the left join,
                // with empty discount, rate flag, cash/credit and transport.
                Query = Query + " from " + TmpTableName + " where IM_CustId  =" + AccId + "  ) IM on A.R_AccId = IM.IM_CustId and  A.R_Id = IM.IM_Id   " + Environment.NewLine;
                Query = Query + "order by A.R_Date,A.R_No ";

                // Only the bill number and sign are bound as parameters; AccId and the type lists
                // are written into the SQL text.
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                if (BillNo.Length > 0)
                {
                    cmd.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
                }
                if (Sign.Length > 0)
                {
                    cmd.Parameters.AddWithValue("@Sign", Sign);
                }
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    referenceM MyclsBuyers = new referenceM(objCmp, oGlobal);
                    MyclsBuyers.Id__R_Id = Convert.ToInt64(rdr["R_Id"].ToString());
                    MyclsBuyers.MacId__R_MacId = int.Parse(rdr["R_MacId"].ToString());
                    MyclsBuyers.RecId__R_RecId = int.Parse(rdr["R_RecId"].ToString());
                    MyclsBuyers.UserId__R_UserId = int.Parse(rdr["R_UserId"].ToString());
                    MyclsBuyers.Type__R_Type = rdr["R_Type"].ToString();
                    MyclsBuyers.RefId__R_RefId = Convert.ToInt64(rdr["R_RefId"].ToString());
                    MyclsBuyers.RefType__R_RefType = rdr["R_RefType"].ToString();
                    MyclsBuyers.No__R_No = rdr["R_No"].ToString();
                    // A DBNull value never equals null, so the empty-string test is what actually
                    // catches NULL columns, since DBNull.ToString() is empty.
                    if (rdr["R_Date"] != null && rdr["R_Date"].ToString() != "")
                    {
                        MyclsBuyers.Date__R_Date = Convert.ToDateTime(rdr["R_Date"].ToString());
                    }
                    MyclsBuyers.AccId__R_AccId = Convert.ToInt32(rdr["R_AccId"].ToString());
                    if (rdr["R_AgentId"] != null && rdr["R_AgentId"].ToString() != "")
                    {
                        MyclsBuyers.AgentId__R_AgentId = Convert.ToInt64(rdr["R_AgentId"].ToString());
                    }
                    if (rdr["AgentName"] != null && rdr["AgentName"].ToString() != "")
                    {
                        MyclsBuyers.AgentName = rdr["AgentName"].ToString();
                    }
                    else
                    {
                        MyclsBuyers.AgentName = "";
                    }
                    if (rdr["DiscAmt"] != null && rdr["DiscAmt"].ToString() != "")
                    {
                        MyclsBuyers.InvDisc = Convert.ToDouble(rdr["DiscAmt"].ToString());
                    }
                    else
                    {
                        MyclsBuyers.InvDisc = 0;
                    }
                    // These two fields are not guarded, but a missing master row yields DBNull,
                    // whose ToString is empty, so they become "" rather than throwing.
                    MyclsBuyers.Transport = rdr["IM_Transport"].ToString();
                    MyclsBuyers.RateTypeFlag = rdr["RateTypeFlag"].ToString();
                    MyclsBuyers.Amount__R_Amt = Convert.ToDouble(rdr["R_Amt"].ToString());
                    // Convert.ToChar on a string needs exactly one character, so an empty or
                    // longer R_Sign throws and the whole list comes back as null.
                    MyclsBuyers.Sign__R_Sign = Convert.ToChar(rdr["R_Sign"].ToString());
                    MyclsBuyers.Clear__R_Clear = rdr["R_Clear"].ToString();
                    MyclsBuyers.ManualClear__R_ManualClear = rdr["R_ManualClear"].ToString();
                    if (rdr["RcvdAmt"] != null && rdr["RcvdAmt"].ToString() != "")
                    {
                        MyclsBuyers.TotalAmountRcvd = Convert.ToDouble(rdr["RcvdAmt"].ToString());
                    }
                    if (rdr["RcptAmt"] != null && rdr["RcptAmt"].ToString() != "")
                    {
                        MyclsBuyers.RcptAmt = Convert.ToDouble(rdr["RcptAmt"].ToString());
                    }
                    if (rdr["SrAmt"] != null && rdr["SrAmt"].ToString() != "")
                    {
                        MyclsBuyers.SrAmt = Convert.ToDouble(rdr["SrAmt"].ToString());
                    }
                    MyclsBuyers.prefix = "";
                    // The INI setting is read once per row and defaults to "F". When it is "T",
                    // invoice rows get their number prefixed, for example prefix "A" and number
                    // "1023" become "A-1023".
                    if (INIAccess.INIRead(oGlobal.CompanyIni, "ReceiptNew", "ShowPrefix", "F") == "T")
                    {
                        if (MyclsBuyers.Type__R_Type == "I")
                        {
                            MyclsBuyers.prefix = Get_Prefix_Receipt(MyclsBuyers.Id__R_Id);
                            MyclsBuyers.No__R_No = MyclsBuyers.prefix + "-" + MyclsBuyers.No__R_No;
                        }
                    }
                    // RcvdAmt is never NULL because of the ifnull wrappers. For example, an amount
                    // of 1000 with receipts of 600 and returns of 150 gives a pending amount of
                    // 250. Rounding away from zero turns 250.005 into 250.01.
                    MyclsBuyers.AmountPending = MyclsBuyers.Amount__R_Amt - MyclsBuyers.TotalAmountRcvd;
                    MyclsBuyers.AmountPending = System.Math.Round(MyclsBuyers.AmountPending, 2, MidpointRounding.AwayFromZero);
                    ReferenceList.Add(MyclsBuyers);
                }
                rdr.Close();
                return ReferenceList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

    }
}
