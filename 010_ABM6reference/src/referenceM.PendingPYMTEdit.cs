/*
 * Builds and runs MySQL queries over the reference, vouchers and reference_transaction tables to
 * work out what is still open against bills when a payment-style entry is edited.
 * Read_Pending_references_PYMT_Edit_Feb_23 puts one large query together from string fragments
 * chosen by strFlag and strEntryType, then maps each row to a referenceM, adding item details, the
 * pending amount and an optional number prefix. ReadAllRefBY_Order follows an order through three
 * nested lookups to one amount, and Read_Current_references fills a caller's DataTable with the
 * bills one PYMT voucher settles. Every method shows and logs any exception and returns a fallback
 * instead of throwing.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Text;using System.Collections;
using System.Collections.Generic;
using System.Data;
using LorraTor;
using System.Linq;

namespace ABM6_reference
{
    public partial class referenceM : AmiData
    {
        /// <summary>
        /// Returns open bills for AccId, together with the bills the voucher Vid already settles,
        /// with the amounts received so far from other entries; strFlag picks the bill types and
        /// master table, and returns null on any error.
        /// </summary>
        public List<referenceM> Read_Pending_references_PYMT_Edit_Feb_23(long AccId, string strFlag, long Vid,string Sign,string strEntryType)
        {
            MySqlDataReader dr = null;
            try
            {
                // These start empty, so a strFlag other than "I" or "P" leaves both type lists and
                // the master table name blank in the query.
                string Ref = "",Ref2 = "", tblAmt="",tblAmt2="";
                if (strFlag == "I")
                {
                    Ref = "'I','IO','PYMT','PYMTA'";
                    // Ref2 has no outer quotes because the query wraps it in single quotes later,
                    // so "SR','CN" becomes ('SR','CN').
                    Ref2 = "SR','CN";
                    tblAmt = "invoice_master";
                }
                else if (strFlag == "P")
                {
                    Ref = "'P','PO','T','TO','AC','SC','RCPT','SR','TDS','TCS'";
                    Ref2 = "PR";
                    tblAmt2 = "PYMT";
                   // tblAmt is joined as the source of discount, GST approval and rate-type
                   // columns; tblAmt2 is the single type summed as RcptAmt.
                   tblAmt = "purchase_master";
                }
                cn = objCmp.ConnectForReader(0);
                List<referenceM> objList = new List<referenceM>();

                string strSQL = "" ;
                // RcvdAmt is the sum of the three joined totals, each forced to 0 when absent; for
                // example RcptAmt 300, SrAmt 100 and Others 50 give RcvdAmt 450.
                strSQL = "Select A.*,C.AgentName,ifnull(B.RcptAmt,0) RcptAmt,ifnull(D.SrAmt,0) SrAmt,ifnull(E.Others,0) Others,(ifnull(B.RcptAmt,0)+ifnull(D.SrAmt,0)+ifnull(E.Others,0)) RcvdAmt,ifnull(IM.DiscAmt,0)  DiscAmt,ifnull(IM.GSTApproved,0) GSTApproved,IM.RateTypeFlag  from ";
                strSQL += "  ( select * from reference where ( " + Environment.NewLine; 
                // First branch of A: the account's uncleared rows of the chosen types, neither
                // cleared nor manually cleared.
                strSQL += " (R_AccId=" + AccId + " and R_Type IN (" + Ref + ") ";
                if (Sign.Length > 0)
                {
                    // The sign filter is added only for a non-empty Sign, but @Sign is always
                    // bound below, so it is bound unused when Sign is empty.
                    strSQL += " and R_Sign  = @Sign  "; 
                }
                strSQL += "  and R_Clear='F' and R_ManualClear='F') " + Environment.NewLine;
                
                // Second branch of A: the bills that voucher Vid of type strEntryType points at
                // through R_RefId and R_RefType, kept even if already cleared, so the bills being
                // edited still appear.
                strSQL += " or ( R_Id in (Select R_RefId from reference where  " + Environment.NewLine;
                strSQL += " R_Id=" + Vid + " and R_Type=@EntryType) " + Environment.NewLine;
                strSQL += " and R_Type in (Select R_RefType from reference where R_Id=" + Vid + " and R_Type=@EntryType) and R_AccId = " + AccId  +" ) " + Environment.NewLine;
                // R_RefId = 0 keeps only original bill rows from both branches, not rows that
                // themselves settle another row.
                strSQL += " ) and R_RefId = 0  " + Environment.NewLine; 
                strSQL +="  ) A " + Environment.NewLine;

                strSQL +=" Left Join (select Sum(R_Amt) RcptAmt,R_RefId,R_RefType from reference  where R_Type   in  ('"+tblAmt2+ "') " ;
                // When the entry being edited is one of these types, its own rows are left out of
                // RcptAmt, so the amounts it already posted still count as pending and can be
                // edited.
                if (strEntryType == "PYMT" || strEntryType == "PYMTA" || strEntryType == "RCPT" || strEntryType == "JN")
                {
                    strSQL += "  and R_Id !=" + Vid +"  ";
                }
                strSQL += " group by R_RefId ,R_RefType) B  ON A.R_Id = B.R_RefId and A.R_Type = B.R_RefType ";
				
                strSQL += "  Left Join";
                strSQL += "  (select Sum(R_Amt) SrAmt,R_RefId,R_RefType from reference  where R_Type in ('" + Ref2 + "')    ";
                // The same exclusion for the SrAmt total applies when the entry is a return,
                // journal or note type.
                if (strEntryType == "PR" || strEntryType == "SR"  || strEntryType == "JR"  || strEntryType == "CN"  || strEntryType == "DN")
                {
                    strSQL += "  and R_Id !=" + Vid +"  ";
                }
                strSQL += " group by R_RefId ,R_RefType) D  ON A.R_Id = D.R_RefId and A.R_Type = D.R_RefType ";

                strSQL += "  Left Join";
                // Every type except PYMT, PR and the types already counted in D falls in E.
                strSQL += "  (select Sum(R_Amt) Others,R_RefId,R_RefType from reference  where R_Type not in ('PYMT','PR','" + Ref2 + "')    ";
                if (strEntryType == "PR" || strEntryType == "SR" || strEntryType == "JR" || strEntryType == "CN" || strEntryType == "DN")
                {
                    strSQL += "  and R_Id !=" + Vid +"  ";
                }
                strSQL += " group by R_RefId ,R_RefType) E  ON A.R_Id = E.R_RefId and A.R_Type = E.R_RefType ";

                strSQL +="  Left Join (select AM_AccName AgentName ,AM_AccId from account_master ) C  on A.R_AgentId = C.AM_AccId   " + Environment.NewLine;
                
                // Left join on both customer and id, so bills with no row in the master table keep
                // nulls, which the mapping below turns into defaults.
                strSQL += " Left Join (select IM_GDiscAmt DiscAmt,IM_GSTApproved GSTApproved,IM_RateTypeFlag RateTypeFlag ,IM_Id ,IM_CustId from " + tblAmt + " where IM_CustId  =" + AccId +"  ) IM on A.R_AccId = IM.IM_CustId  and  A.R_Id = IM.IM_Id  " + Environment.NewLine;
				
                strSQL += "  Order by A.R_Date,A.R_No " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@Sign", Sign);
                cmd.Parameters.AddWithValue("@EntryType", strEntryType);
                dr = cmd.ExecuteReader();
                // One item reader is created once and reused for every row.
                referenceT itemTemp= new referenceT(objCmp,oGlobal);
                while (dr.Read())
                {
                    referenceM objDetail = new referenceM(objCmp, oGlobal);
                    objDetail.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objDetail.MacId__R_MacId = int.Parse(dr["R_MacId"].ToString());
                    objDetail.RecId__R_RecId = int.Parse(dr["R_RecId"].ToString());
                    objDetail.UserId__R_UserId = int.Parse(dr["R_UserId"].ToString());  
                    objDetail.Type__R_Type = dr["R_Type"].ToString();                              
                    objDetail.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    objDetail.RefType__R_RefType = dr["R_RefType"].ToString();
                    objDetail.No__R_No = dr["R_No"].ToString();
                    // If R_Date is empty the date property keeps whatever value the new object
                    // already has.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objDetail.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objDetail.RateTypeFlag = dr["RateTypeFlag"].ToString();
                    objDetail.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    
                    if (dr["R_AgentId"] != null && dr["R_AgentId"].ToString() != "")
                    {
                        objDetail.AgentId__R_AgentId = Convert.ToInt64(dr["R_AgentId"].ToString());
                    }
                   if (dr["AgentName"] != null && dr["AgentName"].ToString() != "")
                    {
                    objDetail.AgentName = dr["AgentName"].ToString();
                    }
                    else
                    {
                    // A missing agent becomes a space followed by a line break rather than an
                    // empty string.
                    objDetail.AgentName = " " + Environment.NewLine;
                    }
                     if (dr["GSTApproved"] != null && dr["GSTApproved"].ToString() != "")
                    {
                        objDetail.GSTStatus = dr["GSTApproved"].ToString();
                    }
                    else
                    {
                        // GSTStatus and InvDisc get explicit defaults, unlike the amount fields
                        // below, which keep their initial values when empty.
                        objDetail.GSTStatus = "";
                    }
                       if (dr["DiscAmt"] != null && dr["DiscAmt"].ToString() != "")
                    {
                        objDetail.InvDisc = Convert.ToDouble(dr["DiscAmt"].ToString());
                    }
                    else
                    {
                        objDetail.InvDisc = 0;
                    }
                    objDetail.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    objDetail.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    if (dr["R_Clear"] != null && dr["R_Clear"].ToString() != "")
                    {
                        objDetail.Clear__R_Clear = dr["R_Clear"].ToString();
                    }
					
					 if (dr["R_ManualClear"] != null && dr["R_ManualClear"].ToString() != "")
                    {
                        objDetail.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();
                    }
					
					 if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        objDetail.TotalAmountRcvd = Convert.ToDouble(dr["RcvdAmt"].ToString());
                    }  
					
					if (dr["RcptAmt"] != null && dr["RcptAmt"].ToString() != "")
                    {
                        objDetail.RcptAmt = Convert.ToDouble(dr["RcptAmt"].ToString());
                    }  
					
					if (dr["SrAmt"] != null && dr["SrAmt"].ToString() != "")
                    {
                        objDetail.SrAmt = Convert.ToDouble(dr["SrAmt"].ToString());
                    } 
					
                    if (dr["Others"] != null && dr["Others"].ToString() != "")
                    {
                        objDetail.Others = Convert.ToDouble(dr["Others"].ToString());
                    }

                    // Item details are read row by row while the main reader is still open,
                    // passing the edited voucher, the bill id, amount and type, and the entry
                    // type.
                    objDetail.ItemDetail = itemTemp.ReadAllNew(Vid,objDetail.Id__R_Id, objDetail.Amount__R_Amt, objDetail.Type__R_Type,strEntryType);

                    // Pending is the bill amount minus RcvdAmt; a bill of 1000 with 450 received
                    // leaves 550.
                    objDetail.AmountPending = objDetail.Amount__R_Amt - objDetail.TotalAmountRcvd ;
                    objDetail.prefix = "";
                    // The INI setting is read again for every row; only when it is "T" do rows of
                    // type "I" get a prefix, so prefix "AB" and number "15" show as "AB-15".
                    if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ReceiptNew", "ShowPrefix", "F") == "T")
                    {
                        if (objDetail.Type__R_Type=="I")
                        {
                            objDetail.prefix = Get_Prefix_Receipt(objDetail.Id__R_Id);
                            objDetail.No__R_No = objDetail.prefix + "-" + objDetail.No__R_No;
                        }                            
                    }
                    objList.Add(objDetail);
                }
                // The reader is closed here on success and in the catch path on error.
                dr.Close();
                return objList;
            }
            catch (Exception ex)
            {
                // The reader is closed here only if it was opened and is still open, then the
                // error is shown, logged and null returned, so callers must check for null.
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns one R_Amt from reference_transaction for the order, or 0 when nothing matches or
        /// any error occurs.
        /// </summary>
        public double ReadAllRefBY_Order(long OrderId, int SrNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);

                
                string strSQL = "";
                
                double Amt = 0;
                // Outer rows are the PYMT vouchers for the order and serial number; each supplies
                // the account id for the inner lookup.
                string x= "select * from vouchers where V_EntryType = 'PYMT' and V_OrderId =" + OrderId + " and V_SrNo = " +  SrNo + " ";
                MySqlCommand cmd = new MySqlCommand(x, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                 
                while (dr.Read())
                {
                    // VId stays 0 when the order has no "I" voucher, and the next query then looks
                    // for rows with R_REfId 0.
                    long VId = 0;
                   int AccId1 = int.Parse(dr["V_AccId"].ToString());
                    strSQL = "select * from vouchers where V_EntryType = 'I' and V_OrderId =" + OrderId + " ";
                    // The inner queries use connection slot 3 because the outer reader on slot 2
                    // stays open, and an open MySqlDataReader keeps its connection busy.
                    cn = objCmp.ConnectForReader(3); cmd = new MySqlCommand(strSQL, cn);
                    MySqlDataReader dr1 = cmd.ExecuteReader();
					if(dr1.HasRows==true)
					{
					   // Only the first "I" voucher of the order is read, even if there are
					   // several.
					   dr1.Read();
					  VId =    Convert.ToInt64(dr1["V_Id"].ToString());
					}
					dr1.Close();
                        
                    
                    cn = objCmp.ConnectForReader(3);
                    strSQL = "select * from reference_transaction where R_RefType = 'IS' and R_REfId =" + VId + " and R_AccId = " + AccId1 + " ";
                     cmd = new MySqlCommand(strSQL, cn);
                    MySqlDataReader dr2 = cmd.ExecuteReader();
                    while (dr2.Read())
                    {
                        // Amt is assigned rather than added to, so the value returned is the R_Amt
                        // of the last row read across all outer PYMT vouchers.
                        Amt = Convert.ToDouble(dr2["R_Amt"].ToString());

                    }
                    dr2.Close();
                }
                dr.Close();
                return Amt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Adds to dt one row per bill settled by PYMT voucher VoucherId, giving the bill's number,
        /// date and amount, the amount this voucher applies and both account names.
        /// </summary>
        public void Read_Current_references(long VoucherId, ref DataTable dt)
        {
            try
            {
                string strSQL = "";
                strSQL += " select I.R_Id,I.R_No,I.R_Date,I.R_Amt BillAmount,R.R_Amt CurrentAmt,C.AM_AccName CustName,S.AM_AccName SuppName,I.R_Remarks" + Environment.NewLine;
                strSQL += " from reference  R ,account_master C, account_master S,reference I  " + Environment.NewLine;
                // S is the account in R_AccId and C the account in R_Acc2Id of the payment row,
                // returned as SuppName and CustName.
                strSQL += " where S.AM_AccId = R.R_AccId and C.AM_AccId = R.R_Acc2Id  " + Environment.NewLine;
                strSQL += " and R.R_RefId = I.R_Id and R.R_RefType = I.R_Type " + Environment.NewLine;
                strSQL += " and  R.R_Type = 'PYMT'  and R.R_Id = " + VoucherId + " " + Environment.NewLine;
                strSQL += "order by I.R_Date,I.R_No ";
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter strAC = new MySqlDataAdapter(strSQL, cn);
                // Fill adds rows to the caller's table without clearing it, so rows already in dt
                // are kept.
                strAC.Fill(dt);

            }
            catch (Exception ex)
            {
                // On error dt keeps any rows added before the failure, and the caller gets no
                // other sign of the failure beyond the message and log.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }

}
