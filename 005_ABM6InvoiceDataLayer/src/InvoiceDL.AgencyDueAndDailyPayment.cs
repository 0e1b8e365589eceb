/*
 * Fills the rpt_invoice report table with rows built from two MySQL queries. One query totals open
 * reference entries for each customer and supplier pair against the amounts received on them. The
 * other totals payment vouchers for each supplier and attaches matching reference details. Both
 * methods build SQL text with optional id filters and a date range, read it with a
 * MySqlDataReader, copy each row into one rpt_invoice object and pass it to ObjAmiDL.Save as a new
 * record. They use the class's shared cn, objCmp, oGlobal, ObjAmiDL and LogMessage members, and
 * each returns the number of rows saved, or 0 after an exception.
 */
using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;

using System.Reflection;
using System.Text.RegularExpressions;
using ABM6_Item.Defination;
using MySql.Data.MySqlClient;
using ABM6_Voucher.DataLayer;
using ABM6_Item.DataLayer;
using ABM6_Account;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_Reference.Defination;
using ABM6_Challan;
using ABM6_Account.DataLayer;
using ABM6_Quote.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Private Variables

        #endregion
        #region public Variables
        #endregion

        /// <summary>
        /// Returns how many report rows were saved. AccId and Acc2Id narrow the selection only when
        /// greater than zero, and Type sets both the reference type that is summed and the
        /// reference type that receipts are matched on.
        /// </summary>
        public int Insert_AgencyDueData_In_RptInvoice(Int64 AccId, Int64 Acc2Id ,string Flag ,string Type,DateTime FromDate, DateTime ToDate, Int64 AgentId)
        {
            try
            {
                Int32 i = 0;
                rpt_invoice objInv = new rpt_invoice();
                cn = objCmp.ConnectForReader(0);
                string FDate = FromDate.ToString("yyyy-MM-dd");
                string TDate = ToDate.ToString("yyyy-MM-dd");
                MySqlCommand cmd;
                MySqlDataReader dr;
                string query = "";

                string dt = "";
                // Picks the sign of the settling entries in subquery B: for Type "IS" only rows
                // with R_Sign 'D' count as received, and for any other type rows with 'C' do.
                if (Type == "IS")
                {
                    dt = "D";
                }
                else
                {
                    dt = "C";
                }

                // Subquery A sums the uncleared (R_Clear = 'F') reference amounts of the given
                // type for each customer and supplier pair in the range, and adds the customer,
                // supplier and agent names and the customer's city. Subquery B sums entries of
                // sign dt by the reference they point to. The left join pairs each bill total with
                // its received total, or with NULL when nothing was received.
                query = " select * from  ";
                query += " (select sum(RM.R_Amt) BillAmt,RM.R_AccId ,RM.R_Acc2Id,RM.R_Type,RM.R_AgentId,RM.R_Date,RM.R_Clear,RM.R_Id, ";
                query += "  AM.AM_AccName CustName , AM1.AM_AccName SuppName, AM2.AM_AccName AgentName, AD.AD_City City ";
                query += "  from  reference RM , account_master AM1 , account_master AM2  ,account_master AM ,  account_detail AD  ";
                query += " where RM.R_Type = @Type and  RM.R_AccId = AM.AM_AccId and  RM.R_Acc2Id= AM1.AM_AccId ";
                query += " and RM.R_AgentId = AM2.Am_AccId and RM.R_AccId = AD.AD_AccId and RM.R_AccId = AM.AM_AccId and RM.R_Clear = 'F' ";

                if (AccId > 0)
                {
                    query += " and  RM.R_AccId = " + AccId + " ";
                }
                if (Acc2Id > 0)
                {
                    query += " and  RM.R_Acc2Id = " + Acc2Id + " ";
                }

                // Dates are written in as yyyy-MM-dd literals, and BETWEEN includes both boundary
                // values.
                query += " And (RM.R_Date BETWEEN ('" + FDate + "') and ('" + TDate + "') )";
                query += "   group by R_AccId,R_Acc2Id ";
                query += ") A left join (Select R_Date RDate,R_RefId,R_AccId CustId,R_RefType,R_Id Id ,sum(R_AMt)  RcdAmt ";
                query += " from reference where  R_Sign = '" + dt + "' and R_RefType = @Type  group by R_RefId,R_RefType,R_AccId) B ";
                query += " on B.R_RefId =  A.R_Id and B.CustId = A.R_AccId and B.R_RefType = A.R_Type  ";

                cmd = new MySqlCommand(query, cn);
                // Only @Type is bound as a parameter; the ids, dates and sign letter are already
                // part of the query text.
                cmd.Parameters.AddWithValue("@Type", Type);
                dr = cmd.ExecuteReader();       
                while (dr.Read())
                {
                    objInv.Id__IM_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objInv.MacId__IM_MacId = oGlobal.MacId;
                    objInv.Type__IM_Type = dr["R_Type"].ToString();
                    // A SQL NULL comes back as DBNull, whose ToString() is empty, so here and
                    // below the empty-string test is what skips NULL columns.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objInv.Date__IM_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objInv.CustomerId__IM_CustId=Convert.ToInt32(dr["R_AccId"].ToString());
                    if (dr["R_AgentId"] != null && dr["R_AgentId"].ToString() != "")
                    {
                        objInv.AgentId__IM_AgentId = Convert.ToInt32(dr["R_AgentId"].ToString());
                    }
                    else
                    {
                        objInv.AgentId__IM_AgentId = 0;
                    }
                    objInv.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objInv.City__IM_City = dr["City"].ToString();
                    objInv.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    objInv.SuppId__IM_SuppId = Convert.ToInt32(dr["R_Acc2Id"].ToString());
                    objInv.SuppName__IM_SuppName = dr["SuppName"].ToString();
                    if (dr["BillAmt"] != null && dr["BillAmt"].ToString() != "")
                    {
                        objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["BillAmt"].ToString());
                    }
                    Int64 ReceivedAmtId = objInv.Id__IM_Id;
                    Int64 AccountId = objInv.CustomerId__IM_CustId;
                    string TransType = dr["R_Type"].ToString();
                    // RcdAmt is NULL when the left join found no receipts for the bill. The
                    // received amount is then 0, and the same value is also copied into
                    // Rate__IT_Rate.
                    if (dr["RcdAmt"] != null && dr["RcdAmt"].ToString() != "")
                    {
                      objInv.ReceivedAmount = Convert.ToDouble(dr["RcdAmt"].ToString()); 
                        objInv.Rate__IT_Rate = Convert.ToDouble(dr["RcdAmt"].ToString());
                    }
                    else
                    {
                        objInv.ReceivedAmount = 0;
                        objInv.Rate__IT_Rate = 0;
                    }
                    if (dr["RDate"] != null && dr["RDate"].ToString() != "")
                    {
                        objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["RDate"].ToString());
                    }
                    else
                    {
                        // Without a receipt date, the field takes the default that a newly
                        // constructed rpt_invoice carries.
                        objInv.ChallanDate__IM_ChallanDate = new rpt_invoice().ChallanDate__IM_ChallanDate;
                    }
                    // Gives the outstanding amount. For example, BillAmt 5000 with RcdAmt 2000
                    // gives a PendingAmount and SubTotal of 3000; with no receipts the whole 5000
                    // stays pending.
                    objInv.PendingAmount = objInv.BillAmt__IM_BillAmt - objInv.ReceivedAmount;

                    objInv.SubTotal__IT_SubTotal = objInv.PendingAmount;
                    objInv.Visible__IM_Visible = 'Y';
                    Int64 id = 0;
                    // Each row is marked "New" and passed to ObjAmiDL.Save as its AmiData base
                    // type; the method's result is the count i, not the returned id.
                    objInv.SaveFlag = "New";
                    AmiData objBase = new AmiData();
                    objBase = (AmiData)objInv;
                    id = Convert.ToInt64(ObjAmiDL.Save(objBase));
                    i++;
                }


                dr.Close();

                return i;
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box, written to the exception log, and give a
                // result of 0, which is the same value returned when no rows matched.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns how many supplier payment rows were saved. SuppId filters the vouchers and
        /// CustId filters the reference side, each only when greater than zero.
        /// </summary>
        public int Insert_DailyPayment_In_RptInvoice(Int64 CustId, Int64 SuppId, DateTime FromDate, DateTime ToDate)
        {
            try
            {
                Int32 i = 0;
                rpt_invoice objInv = new rpt_invoice();
                cn = objCmp.ConnectForReader(0);
                string FDate = FromDate.ToString("yyyy-MM-dd");
                string TDate = ToDate.ToString("yyyy-MM-dd");
                MySqlCommand cmd;
                MySqlDataReader dr;
                string query = "";

               

                query = " select * from  ";
                // Subquery A totals the PYMT vouchers with V_SrNo 9 for each supplier account in
                // the range, and keeps their ids as a comma-separated list in Ids.
                query += " (select sum(S.V_Amt) Amt,S.V_AccId ,AM.AM_AccName SuppName,Group_Concat(S.V_Id) Ids,S.V_EntryType ";
                query += "  from vouchers S ,account_master AM ";
                query += " where S.V_SrNo in (9)  and S.V_AccId = AM.AM_AccId and S.V_EntryType = 'PYMT'  ";

                if (SuppId > 0)
                {
                    query += " and  S.V_AccId = " + SuppId + " ";
                }
               
                query += " and  S.V_Date BETWEEN ('" + FDate + "') and ('" + TDate + "')   ";
                query += "  Group by S.V_AccId) A left join ";
                // Subquery B lists reference rows in the range, together with the name of the
                // account held in R_Acc2Id.
                query += " (select RM. *, AM.AM_AccName CustName from  reference RM , account_master AM  ";
                query += " where   RM.R_Acc2Id = AM.AM_AccId  ";
                if (CustId > 0)
                {
                    query += " and  RM.R_Acc2Id = " + CustId + " ";
                }
                query += "  and  RM.R_Date BETWEEN ('" + FDate + "') and ('" + TDate + "')   ) B on ";
                // Joins on Ids against R_Id, plus entry type and account. As a left join, it keeps
                // every supplier total even when no reference row matches.
                query += " A.Ids = B.R_Id and A.V_EntryType = B.R_Type and A.V_AccId = B.R_AccId;  ";
                cmd = new MySqlCommand(query, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    objInv.MacId__IM_MacId = oGlobal.MacId;
                    // Without a matching reference row, R_Acc2Id and R_AgentId are NULL; the agent
                    // then falls back to 0 and CustName reads as an empty string.
                    if (dr["R_Acc2Id"] != null && dr["R_Acc2Id"].ToString() != "")
                    {
                        objInv.CustomerId__IM_CustId = Convert.ToInt32(dr["R_Acc2Id"].ToString());
                    }
                    if (dr["R_AgentId"] != null && dr["R_AgentId"].ToString() != "")
                    {
                        objInv.AgentId__IM_AgentId = Convert.ToInt32(dr["R_AgentId"].ToString());
                    }
                    else
                    {
                        objInv.AgentId__IM_AgentId = 0;
                    }
                    objInv.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objInv.SuppId__IM_SuppId = Convert.ToInt32(dr["V_AccId"].ToString());
                    objInv.SuppName__IM_SuppName = dr["SuppName"].ToString();
                    // The summed voucher amount becomes the row's bill amount; this method sets no
                    // received or pending amounts.
                    if (dr["Amt"] != null && dr["Amt"].ToString() != "")
                    {
                        objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["Amt"].ToString());
                    }
                    
                    objInv.Visible__IM_Visible = 'Y';
                    Int64 id = 0;
                    objInv.SaveFlag = "New";
                    AmiData objBase = new AmiData();
                    objBase = (AmiData)objInv;
                    id = Convert.ToInt64(ObjAmiDL.Save(objBase));
                    i++;
                }


                dr.Close();

                return i;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
