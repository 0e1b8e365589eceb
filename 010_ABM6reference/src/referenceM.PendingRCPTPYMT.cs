using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ClassLibrary1;
namespace ABM6_reference
{
    public partial class referenceM : AmiData
    {
        public List<referenceM> Read_Pending_references_PYMT_New_Feb_23(Int64 AccId, string strFlag, string BillNo, string Sign)
        {
            try
            {
                string Irecpin = "";
                string Irecpout = "";
                string strRcptType = "";
                string srsr = "";
                // Irecpin lists the bill types to read and Irecpout the return or note types
                // summed apart. strRcptType is the settlement type summed into RcptAmt, and srsr
                // is the header table joined for the discount and GST fields.
                if (strFlag == "I")
                {
                    Irecpin = "'I','IO','PYMT'";
                    Irecpout = "'SR','CN'";
                    strRcptType = "RCPT";
                    srsr = "invoice_master";
                }
                else if (strFlag == "P")
                    {

                    Irecpin = "'P','PO','T','TO','AC','SC','RCPT','CN','SR','TDS','TCS'";
                    Irecpout = "'PR'";
                    strRcptType = "PYMT";
                    srsr = "purchase_master";    
                }

                cn = objCmp.ConnectForReader(0);
                List<referenceM> pList = new List<referenceM>();
                // RcvdAmt adds the three linked totals. ifnull turns a missing join into 0, so a
                // bill with no linked rows comes back with its full amount pending.
                string readerString = "Select A.*,C.AgentName,ifnull(B.RcptAmt,0) RcptAmt,ifnull(F.Others,0) Others,ifnull(D.SrAmt,0) SrAmt,(ifnull(B.RcptAmt,0)+ifnull(D.SrAmt,0)+ifnull(F.Others,0)) RcvdAmt,ifnull(IM.DiscAmt,0) DiscAmt,ifnull(IM.GSTApproved,0) GSTApproved,IM.RateTypeFlag  from  " + Environment.NewLine;
                // AccId and the type lists are written straight into the SQL text; only the bill
                // number and the sign are passed as parameters.
                readerString = readerString + " ( select * from reference where R_AccId=" + AccId + " and R_Type IN (" + Irecpin + ")  and R_Clear='F' and R_ManualClear !='T'  " + Environment.NewLine;
                
                // An empty BillNo or Sign skips its filter; both parameters are still bound below
                // either way.
                if (BillNo.Length > 0)
                {
                    readerString +=  " and R_No like @BillNo  " + Environment.NewLine;
                }
                if (Sign.Length > 0)
                {
                    readerString += " and R_Sign  = @Sign  " + Environment.NewLine;
                }
                // Only rows with R_RefId = 0 are read as bills. Rows that settle a bill point at
                // it through R_RefId and R_RefType, which the joins below group on.
                readerString +=" and R_RefId = 0  ) A  " + Environment.NewLine;
                readerString += "  Left Join";
                // B is the total of settlement rows per referenced bill, matched on both id and
                // type.
                readerString += "  (select Sum(R_Amt) RcptAmt,R_RefId,R_RefType from reference  where R_Type  in ('" + strRcptType + "') ";
                readerString += " group by R_RefId ,R_RefType) B "; 
                readerString += " ON A.R_Id = B.R_RefId and A.R_Type = B.R_RefType ";
                readerString += "  Left Join";
                // D is the total of return and note rows per bill: SR and CN for I, PR for P.
                readerString += "  (select Sum(R_Amt) SrAmt,R_RefId,R_RefType from reference  where R_Type in (" + Irecpout + ") ";
                readerString += " group by R_RefId ,R_RefType)  D ";
                readerString += " ON A.R_Id = D.R_RefId and A.R_Type = D.R_RefType   ";
                readerString += "  Left Join";
                // This sum excludes PYMT, PR and the row types that B and D already count.
                // Any change here alters RcvdAmt and the pending amount.
                readerString += "  (select Sum(R_Amt) Others,R_RefId,R_RefType from reference  where R_Type not in ('PYMT','PR','" + strRcptType + "'," + Irecpout + ") ";
                readerString += " group by R_RefId ,R_RefType)  F ";
                readerString += " ON A.R_Id = F.R_RefId and A.R_Type = F.R_RefType   ";
                // C supplies the agent name. IM joins the header row whose IM_Id equals the bill's
                // R_Id, limited to the same customer.
                readerString +=" Left Join (select AM_AccName AgentName ,AM_AccId from account_master ) C on A.R_AgentId = C.AM_AccId   " + Environment.NewLine;
                readerString += " Left Join (select IM_GDiscAmt DiscAmt,IM_GSTApproved GSTApproved,IM_RateTypeFlag RateTypeFlag,IM_Id ,IM_CustId from ";
                readerString += srsr +  " where IM_CustId  ="+ AccId + "  ) IM on A.R_AccId = IM.IM_CustId and  A.R_Id = IM.IM_Id   ";
                readerString += Environment.NewLine;
                readerString +="order by A.R_Date,A.R_No ";
               

                MySqlCommand selectCommand = new MySqlCommand(readerString, cn);
                // The bill number is wrapped in % so LIKE matches it anywhere in R_No; for
                // example, 12 matches 12, 112 and 120.
                selectCommand.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
                selectCommand.Parameters.AddWithValue("@Sign", Sign);
               
                MySqlDataReader myReader = selectCommand.ExecuteReader();

                while (myReader.Read())
                {
                    // Each row builds a new referenceM that shares this object's company and
                    // global context.
                    referenceM pmaster = new referenceM(objCmp,oGlobal);

                    pmaster.Id__R_Id = Convert.ToInt64(myReader["R_Id"].ToString());
                    pmaster.MacId__R_MacId = int.Parse(myReader["R_MacId"].ToString());
                    pmaster.RecId__R_RecId = int.Parse(myReader["R_RecId"].ToString());
                    pmaster.UserId__R_UserId = int.Parse(myReader["R_UserId"].ToString());
                    pmaster.Type__R_Type = myReader["R_Type"].ToString();
                    pmaster.RefId__R_RefId = Convert.ToInt64(myReader["R_RefId"].ToString());
                    pmaster.RefType__R_RefType = myReader["R_RefType"].ToString();
                    pmaster.No__R_No = myReader["R_No"].ToString();
                    if ((myReader["R_Date"] != null) && (myReader["R_Date"].ToString() != ""))
                    {
                        pmaster.Date__R_Date = Convert.ToDateTime(myReader["R_Date"].ToString());
                    }
                    pmaster.AccId__R_AccId = Convert.ToInt32(myReader["R_AccId"].ToString());

                    if ((myReader["R_AgentId"] != null) && (myReader["R_AgentId"].ToString() != ""))
                    {
                        pmaster.AgentId__R_AgentId = Convert.ToInt64(myReader["R_AgentId"].ToString());
                    }
                    // AgentName, GSTApproved and DiscAmt come from left joins, so they fall back
                    // to an empty string or 0 when no matching row exists.
                    if ((myReader["AgentName"] != null) && (myReader["AgentName"].ToString() != ""))
                    {
                        pmaster.AgentName = myReader["AgentName"].ToString();
                    }
                    else
                    {
                        pmaster.AgentName = "";
                    }

                    if ((myReader["GSTApproved"] != null) && (myReader["GSTApproved"].ToString() != ""))
                    {
                        pmaster.GSTStatus = myReader["GSTApproved"].ToString();
                    }
                    else
                    {
                        pmaster.GSTStatus = "";
                    }
                    if ((myReader["DiscAmt"] != null) && (myReader["DiscAmt"].ToString() != ""))
                    {
                        pmaster.InvDisc = Convert.ToDouble(myReader["DiscAmt"].ToString());
                    }
                    else
                    {
                        pmaster.InvDisc = 0;
                    }

                    // RateTypeFlag is read without a check; a missing header row turns into an
                    // empty string through DBNull.ToString.
                    pmaster.RateTypeFlag = myReader["RateTypeFlag"].ToString();
                    pmaster.Amount__R_Amt = Convert.ToDouble(myReader["R_Amt"].ToString());
                    // R_Sign must hold exactly one character, otherwise Convert.ToChar throws and
                    // the whole read falls into the catch block.
                    pmaster.Sign__R_Sign = Convert.ToChar(myReader["R_Sign"].ToString());
                    pmaster.Clear__R_Clear = myReader["R_Clear"].ToString();
                    pmaster.ManualClear__R_ManualClear = myReader["R_ManualClear"].ToString();
                 
                    
                    if ((myReader["RcvdAmt"] != null) && (myReader["RcvdAmt"].ToString() != ""))
                    {
                        pmaster.TotalAmountRcvd = Convert.ToDouble(myReader["RcvdAmt"].ToString());
                    }
                    if ((myReader["RcptAmt"] != null) && (myReader["RcptAmt"].ToString() != ""))
                    {
                        pmaster.RcptAmt = Convert.ToDouble(myReader["RcptAmt"].ToString());
                    }
                    if ((myReader["SrAmt"] != null) && (myReader["SrAmt"].ToString() != ""))
                    {
                        pmaster.SrAmt = Convert.ToDouble(myReader["SrAmt"].ToString());
                    }
                    if ((myReader["Others"] != null) && (myReader["Others"].ToString() != ""))
                    {
                        pmaster.Others = Convert.ToDouble(myReader["Others"].ToString());
                    }
                   
                    pmaster.prefix = "";
                    // When the company INI has ReceiptNew/ShowPrefix set to T (default F), each
                    // I-type bill gets its invoice prefix looked up and shown as prefix-number;
                    // for example, prefix A and number 12 become A-12. The INI is read once per
                    // row.
                    if (INIAccess.INIRead(oGlobal.CompanyIni, "ReceiptNew", "ShowPrefix", "F") == "T")
                    {
                        if (pmaster.Type__R_Type == "I")
                        {
                            pmaster.prefix = Get_Prefix_Receipt(pmaster.Id__R_Id);
                            pmaster.No__R_No = pmaster.prefix + "-" + pmaster.No__R_No;
                        }
                    }
                    // Pending is the bill amount minus all linked sums, rounded to 2 places with
                    // halves away from zero; for example, 1000 - (400 receipts + 100 returns + 0
                    // others) = 500.
                    pmaster.AmountPending = pmaster.Amount__R_Amt - pmaster.TotalAmountRcvd;
                    pmaster.AmountPending = Math.Round(pmaster.AmountPending, 2, MidpointRounding.AwayFromZero);
                    pList.Add(pmaster);
                }
                myReader.Close();
                return pList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  ";
                LogMessage += System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns im_prefix of the invoice_master row with the given id. It returns an empty
        /// string when no row matches or when the query fails; failures are only logged, with no
        /// message box. It reassigns the shared cn field using slot 2, while the callers' commands
        /// keep the connection they were created with.
        /// </summary>
        public string Get_Prefix_Receipt(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);
                string strPrefix = "";
                string readerString = " select im_prefix from invoice_master where im_id = " + Id;
                MySqlCommand selectCommand = new MySqlCommand(readerString, cn);
                MySqlDataReader myReader = selectCommand.ExecuteReader();

                // If several rows match, the last one read wins.
                while (myReader.Read())
                {
                    strPrefix = myReader["im_prefix"].ToString();
                }
                return strPrefix;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  ";
                LogMessage += System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Returns the bills to show when editing an existing entry Vid of type strEntryType. These
        /// are the account's open top-level bills plus any bills that entry already settles, even
        /// if those are now cleared. The entry's own rows are left out of the matching sum, so
        /// pending amounts stand as they were before the entry and can be allocated again. Errors
        /// are shown, logged and return null.
        /// </summary>
        public List<referenceM> Read_Pending_references_RCPTPYMT_Edit_July_18(Int64 AccId, string strFlag, Int64 Vid, string Sign,string strEntryType)
        {
            try
            {
                string Irecpin = "";
                string Irecpout = "";
                string srsr = "";
                if (strFlag == "I")
                {
                    Irecpin = "'I','IO','PYMT','PYMTA'";
                    Irecpout = "'SR','CN'";
                    srsr = "invoice_master";
                }
                else if (strFlag == "P")
                {
                    Irecpin = "'P','PO','T','TO','AC','SC','RCPT','SR','TDS','TCS'";
                    Irecpout = "'PR','DN'";
                    srsr = "purchase_master";
                }

                cn = objCmp.ConnectForReader(0);
                List<referenceM> pList = new List<referenceM>();

                // There is no Others total here: RcvdAmt is B plus D only, and B already covers
                // every type that is not a return or note.
                string readerString = "Select A.*,C.AgentName,ifnull(B.RcptAmt,0) RcptAmt,ifnull(D.SrAmt,0) SrAmt,(ifnull(B.RcptAmt,0)+ifnull(D.SrAmt,0)) RcvdAmt,ifnull(IM.DiscAmt,0)  DiscAmt,IM.RateTypeFlag,IM.IM_Transport,IM.IM_CashCredit  from ";
                readerString = readerString + "  ( select * from reference where " + Environment.NewLine;
                readerString = readerString + " (R_AccId=" + AccId + " and R_Type IN (" + Irecpin + ") ";
                if (Sign.Length > 0)
                {
                    readerString = readerString + " and R_Sign  = @Sign  ";
                }
                // Open bills here must have R_ManualClear exactly F, whereas the new-entry reader
                // accepts any value except T.
                readerString = readerString + "  and R_Clear='F' and R_ManualClear='F' and R_RefId = 0) " + Environment.NewLine;

                // By AND/OR precedence, the R_RefId = 0 test appended below binds only to this
                // second branch. The open-bills branch is closed by its own parenthesis and
                // carries its own R_RefId = 0 test.
                readerString = readerString + " or ( R_Id in (Select R_RefId from reference where  " + Environment.NewLine;
                // The second branch picks bills whose id and type appear as R_RefId and R_RefType
                // on the entry's own rows (R_Id = Vid, R_Type = EntryType) for the same account.
                // Id and type are tested by two separate IN lists, not as a pair.
                readerString = readerString + " R_Id=" + Vid + " and R_Type=@EntryType) " + Environment.NewLine;
                readerString = readerString + " and R_Type in (Select R_RefType from reference where R_Id=" + Vid + " and R_Type=@EntryType) and R_AccId = " + AccId ;
                readerString += " ) " + Environment.NewLine;
                readerString = readerString + "  and R_RefId = 0  " + Environment.NewLine;
                readerString = readerString + "  ) A " + Environment.NewLine;

                // B sums every linked row whose type is not a return or note type, so it takes in
                // receipts, payments and journal rows alike.
                readerString = readerString + " Left Join (select Sum(R_Amt) RcptAmt,R_RefId,R_RefType from reference  where R_Type not in  (" + Irecpout  + ") ";

                // For settlement-type entries, the edited entry's rows are left out of B. For
                // example, with a bill of 1000, earlier receipts of 300 and 200 from this entry, B
                // is 300 and pending is 700 rather than 500.
                if (strEntryType == "PYMT" || strEntryType == "PYMTA" || strEntryType == "RCPT" || strEntryType == "JN")
                {
                    readerString = readerString + "  and R_Id !=" + Vid + "  ";
                }
                readerString += " group by R_RefId ,R_RefType) B ";
                readerString += " ON A.R_Id = B.R_RefId and A.R_Type = B.R_RefType ";
                readerString += "  Left Join";
                readerString = readerString + "  (select Sum(R_Amt) SrAmt,R_RefId,R_RefType from reference  where R_Type in (" + Irecpout  + ")    ";
                // For return or note entries the exclusion applies to D instead, so only the sum
                // that holds the entry's rows drops them.
                if (strEntryType == "PR" || strEntryType == "SR" || strEntryType == "JR" || strEntryType == "CN" || strEntryType == "DN")
                {
                    readerString = readerString + "  and R_Id !=" + Vid + "  ";
                }
                readerString += " group by R_RefId ,R_RefType) D ";
                readerString += " ON A.R_Id = D.R_RefId and A.R_Type = D.R_RefType ";
                readerString = readerString + "  Left Join (select AM_AccName AgentName ,AM_AccId from account_master ) C  on A.R_AgentId = C.AM_AccId   " + Environment.NewLine;
                readerString += " Left Join (select IM_GDiscAmt DiscAmt,IM_RateTypeFlag RateTypeFlag ,IM_Id ,IM_CustId,IM_Transport,IM_CashCredit from ";
                readerString += srsr + " where IM_CustId  =" + AccId + "  ) IM on A.R_AccId = IM.IM_CustId  and  A.R_Id = IM.IM_Id  ";
                readerString += Environment.NewLine;
                readerString = readerString + "  Order by A.R_Date,A.R_No " + Environment.NewLine;

                MySqlCommand selectCommand = new MySqlCommand(readerString, cn);
                selectCommand.Parameters.AddWithValue("@Sign", Sign);
                selectCommand.Parameters.AddWithValue("@EntryType", strEntryType);
                MySqlDataReader myReader = selectCommand.ExecuteReader();
                // One referenceT serves every row for the line-detail calls below.
                referenceT tm = new referenceT(objCmp, oGlobal);
                
                while (myReader.Read())
                {
                    referenceM pmaster = new referenceM(objCmp, oGlobal);

                    pmaster.Id__R_Id = Convert.ToInt64(myReader["R_Id"].ToString());
                    pmaster.MacId__R_MacId = int.Parse(myReader["R_MacId"].ToString());
                    pmaster.RecId__R_RecId = int.Parse(myReader["R_RecId"].ToString());
                    pmaster.UserId__R_UserId = int.Parse(myReader["R_UserId"].ToString());
                    pmaster.Type__R_Type = myReader["R_Type"].ToString();
                    pmaster.RefId__R_RefId = Convert.ToInt64(myReader["R_RefId"].ToString());
                    pmaster.RefType__R_RefType = myReader["R_RefType"].ToString();
                    pmaster.No__R_No = myReader["R_No"].ToString();
                    if ((myReader["R_Date"] != null) && (myReader["R_Date"].ToString() != ""))
                    {
                        pmaster.Date__R_Date = Convert.ToDateTime(myReader["R_Date"].ToString());
                    }
                    // IM_Transport and RateTypeFlag come from the left-joined header and become
                    // empty strings when no header row matches.
                    pmaster.Transport = myReader["IM_Transport"].ToString();
                    pmaster.RateTypeFlag = myReader["RateTypeFlag"].ToString();
                    pmaster.AccId__R_AccId = Convert.ToInt32(myReader["R_AccId"].ToString());
                    if ((myReader["R_AgentId"] != null) && (myReader["R_AgentId"].ToString() != ""))
                    {
                        pmaster.AgentId__R_AgentId = Convert.ToInt64(myReader["R_AgentId"].ToString());
                    }
                    if ((myReader["AgentName"] != null) && (myReader["AgentName"].ToString() != ""))
                    {
                        pmaster.AgentName = myReader["AgentName"].ToString();
                    }
                    else
                    {
                        // Without an agent, the name is a space followed by a line break, not the
                        // empty string that the new-entry reader uses.
                        pmaster.AgentName = " " + Environment.NewLine;
                    }
                    if ((myReader["DiscAmt"] != null) && (myReader["DiscAmt"].ToString() != ""))
                    {
                        pmaster.InvDisc = Convert.ToDouble(myReader["DiscAmt"].ToString());
                    }
                    else
                    {
                        pmaster.InvDisc = 0;
                    }

                    pmaster.Amount__R_Amt = Convert.ToDouble(myReader["R_Amt"].ToString());
                    pmaster.Sign__R_Sign = Convert.ToChar(myReader["R_Sign"].ToString());
                    // The clear flags are set only when present and are otherwise left at their
                    // defaults.
                    if ((myReader["R_Clear"] != null) && (myReader["R_Clear"].ToString() != ""))
                    {
                        pmaster.Clear__R_Clear = myReader["R_Clear"].ToString();
                    }
                    if ((myReader["R_ManualClear"] != null) && (myReader["R_ManualClear"].ToString() != ""))
                    {
                        pmaster.ManualClear__R_ManualClear = myReader["R_ManualClear"].ToString();
                    }

                    if ((myReader["RcvdAmt"] != null) && (myReader["RcvdAmt"].ToString() != ""))
                    {
                        pmaster.TotalAmountRcvd = Convert.ToDouble(myReader["RcvdAmt"].ToString());
                    }
                    if ((myReader["RcptAmt"] != null) && (myReader["RcptAmt"].ToString() != ""))
                    {
                        pmaster.RcptAmt = Convert.ToDouble(myReader["RcptAmt"].ToString());
                    }
                    if ((myReader["SrAmt"] != null) && (myReader["SrAmt"].ToString() != ""))
                    {
                        pmaster.SrAmt = Convert.ToDouble(myReader["SrAmt"].ToString());
                    }
                    // ItemDetail comes from referenceT.ReadAllNew, passed the edited entry id,
                    // this bill's id, amount and type, and the entry type; this is one extra call
                    // per bill row.
                    pmaster.ItemDetail = tm.ReadAllNew(Vid, pmaster.Id__R_Id, pmaster.Amount__R_Amt,pmaster.Type__R_Type,strEntryType);
                    // Pending is not rounded here, unlike in the new-entry reader.
                    pmaster.AmountPending = pmaster.Amount__R_Amt - pmaster.TotalAmountRcvd;

                    pmaster.prefix = "";
                    // Prefixes follow the same INI switch and I-type rule as the new-entry reader.
                    if (INIAccess.INIRead(oGlobal.CompanyIni, "ReceiptNew", "ShowPrefix", "F") == "T")
                    {
                        if (pmaster.Type__R_Type == "I")
                        {
                            pmaster.prefix = Get_Prefix_Receipt(pmaster.Id__R_Id);
                            pmaster.No__R_No = pmaster.prefix + "-" + pmaster.No__R_No;
                        }
                    }
                    pList.Add(pmaster);
                }
                myReader.Close();
                return pList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  ";
                LogMessage += System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
