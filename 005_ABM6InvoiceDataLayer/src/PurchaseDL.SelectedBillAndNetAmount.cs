/*
 * Maintains purchase invoice rows in purchase_master. It offers bulk edits of agent or payment
 * days over a list of selected bill ids, a bulk save of invoice objects with their item lines and
 * dependent postings, and a recalculation of one invoice's settlement columns from its reference
 * transactions. The bulk edits run one command per id on the connection from
 * objCmp.ConnectForReader and return 1 or 0. The recalculation builds two UPDATE statements into
 * one command text and executes them together, with @VchNo and @GrNo bound as parameters.
 */
using Weldano;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Item;
using ABM6_Challan;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Each element of myArryList is used as an invoice id through ToString. An empty list runs
        /// no command and still returns 1. On any exception the message is shown, logged, and 0 is
        /// returned. Ids processed before the failure keep their new agent, because each id is
        /// written by its own command.
        /// </summary>
        public int Update_AgentInAllSelectedBill(ArrayList myArryList, long AgentId)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                MySqlCommand command;
                for (int i = 0; i < myArryList.Count; i++)
                {
                    // Both statements share the single @Id parameter, so the purchase row and its
                    // 'P' type reference row always get the same agent. AgentId is a long and is
                    // placed directly into the text.
                    string strsql = "  update purchase_master set IM_AgentId = " + AgentId
                                    + " where IM_Id = @Id  ;";
                    strsql += "  update reference set R_AgentId = " + AgentId + " where R_Type = 'P' and  R_Id = @Id  ;";
                    command = new MySqlCommand(strsql, cn);
                    command.Parameters.AddWithValue("@Id", myArryList[i].ToString());
                    command.ExecuteNonQuery();
                }
                return 1;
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
        /// Follows the same per-id loop and 1/0 result as the agent update, but only IM_PymtDays in
        /// purchase_master is changed; reference rows are left as they are.
        /// </summary>
        public int Update_PaymentDaysInAllSelectedBill(ArrayList myArryList, long PymtDays)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                MySqlCommand command;
                for (int i = 0; i < myArryList.Count; i++)
                {
                    string strsql = "  update purchase_master set IM_PymtDays = " + PymtDays
                                    + " where IM_Id = @Id  ;";
                    
                    command = new MySqlCommand(strsql, cn);
                    command.Parameters.AddWithValue("@Id", myArryList[i].ToString());
                    command.ExecuteNonQuery();
                }
                return 1;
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
        /// For each invoice it first saves the header, then every item line, then the reference,
        /// voucher and stock postings, in that order. Every element must be a Purchase, or the cast
        /// throws. One try block covers the whole list, so an exception stops the remaining
        /// invoices, while earlier ones stay saved. The exception is shown and logged, and nothing
        /// is returned.
        /// </summary>
        public void SaveFromAccessToSql_InvoiceMaster_GST(List<BaseInvoice> LstInvoice)
        {
            try
            {
                for (int x = 0; x < LstInvoice.Count; x++)
                {
                    Purchase Obj = new Purchase();
                    Obj = (Purchase)LstInvoice[x];
                    AmiData ObjAmiData = new AmiData();
                    // SaveFlag "New" and the machine id are set before the save call reads the
                    // object.
                    LstInvoice[x].SaveFlag = "New";
                    LstInvoice[x].MacId__IM_MacId = oGlobal.MacId;

                    // The amount in words is derived from BillAmt here, so any value already in
                    // the object is overwritten.
                    LstInvoice[x].AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(LstInvoice[x].BillAmt__IM_BillAmt, "");

                    ObjAmiData = (AmiData)LstInvoice[x];
                    int InvId = ObjAmiDL.Save(ObjAmiData);

                    Purchase ObjInvoice = (Purchase)LstInvoice[x];

                    for (int y = 0; y < ObjInvoice.InvoiceItemDetail.Count; y++)
                    {
                        // Each item line is also flagged "New" before it is saved, the same as the
                        // header.
                        ObjInvoice.InvoiceItemDetail[y].SaveFlag = "New";
                        ObjAmiData = (AmiData)ObjInvoice.InvoiceItemDetail[y];
                        InvId = ObjAmiDL.Save(ObjAmiData);
                    }
                    BaseInvoice BaseInvoice = new BaseInvoice();
                    BaseInvoice = LstInvoice[x];
                    

                    // The comparison is exact and case-sensitive, so any value other than "Cash"
                    // gets a reference posting.
                    if (Obj.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref BaseInvoice, "New");
                    }


                    // The unregistered voucher variant is used only when both conditions hold; any
                    // other combination takes the general charges posting.
                    if (Obj.Remarks3__IM_Remarks3 == "UnRegistered" && Obj.ReverseCharge__IM_ReverseCharge =="T")
                    {
                        Save_JobworkToVoucher_WithCharges_UnRegistered(ref BaseInvoice, "New", "Jobwork", false);
                    }
                    else
                    {
                        Save_JobworkToVoucher_WithCharges(ref BaseInvoice, "New", "Jobwork", false);
                    }
                    // The stock posting receives the Purchase reference and runs for cash and
                    // credit invoices alike.
                    Save_PurchaseToStockMaster(ref ObjInvoice, "New", false);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// It reads reference_transaction rows joined to reference for this invoice with R_RefType
        /// 'P', in two passes. The first pass, over every type except 'PR' and 'DN', fills the
        /// charge, commission, voucher-number and net columns. The second pass, over 'PR' and 'DN'
        /// only, fills the GR columns. A failure is only shown in a message box and is not written
        /// to the exception log.
        /// </summary>
        public void Update_NetAmountIn_purchase_master(Int64 InvId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strsql = "";

                double Chrg1Amt = 0;
                double Chrg2Amt = 0;
                double Chrg3Amt = 0;
                double Chrg4Amt = 0;
                double Chrg5Amt = 0;
                double Chrg6Amt = 0;
                double Chrg7Amt = 0;
                double Chrg8Amt = 0;
                double Chrg9Amt = 0;
                double Chrg12Amt = 0;

                string VchNo = "";
                string GrNo = "";
                double CommAmt = 0;
                double GrAmt = 0;
                double Chrg11Amt = 0;

                // These default to the current time and keep it when no qualifying row carries a
                // date.
                DateTime RcvdDate = System.DateTime.Now;
                DateTime GrDate = System.DateTime.Now;
                DataTable dtbl = new DataTable();
                DataTable dtbl1 = new DataTable();
                string IMainquary;
                // Each result row holds the summed amount for one account and type pair, the
                // latest reference date, and the R_No values joined with commas by Group_concat.
                IMainquary = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                IMainquary += " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type";
                IMainquary += " and RT.R_RefId = " + InvId + "   and RT.R_Type not in ('PR','DN')  and RT.R_RefType = 'P' ";
                IMainquary += " Group By RT.R_AccId ,RT.R_Type";

                MySqlDataAdapter adap = new MySqlDataAdapter(IMainquary, cn);
                adap.Fill(dtbl);
                double Amt = 0;
                for (int k = 0; k < dtbl.Rows.Count; k++)
                {
                    // Rows without an account id are skipped, so they add to no bucket and not to
                    // Amt.
                    if (dtbl.Rows[k]["R_AccId"] != null && dtbl.Rows[k]["R_AccId"].ToString() != "")
                    {
                        double Amount = 0;
                        long R_AccId = 0;
                        string R_type = "";
                        Amount = Convert.ToDouble(dtbl.Rows[k]["Amount"].ToString());
                        R_AccId = Convert.ToInt64(dtbl.Rows[k]["R_AccId"].ToString());

                        // The commission check is separate from the chain below, so a commission
                        // row is counted in CommAmt and also in one of the charge buckets.
                        if (R_AccId == oGlobal.CommissionAcc) { CommAmt = CommAmt + Amount; }
                        R_type = dtbl.Rows[k]["R_type"].ToString();

                        // 'JN' rows go to Chrg12Amt whatever their account. Other rows are
                        // bucketed by account, with Chrg1Amt taking every account not listed.
                        // Chrg7Amt to Chrg9Amt are never increased and are written as 0.
                        if (R_type == "JN") { Chrg12Amt = Chrg12Amt + Amount; }
                        else
                        {
                            if (R_AccId == oGlobal.PurchaseReturnedAcc) { Chrg2Amt = Chrg2Amt + Amount; }
                            else if (R_AccId == oGlobal.PurchaseRDAcc) { Chrg3Amt = Chrg3Amt + Amount; }
                            else if (R_AccId == oGlobal.PaymentDiscAcc) { Chrg4Amt = Chrg4Amt + Amount; }
                            else if (R_AccId == oGlobal.PymtAcc5Id) { Chrg5Amt = Chrg5Amt + Amount; }
                            else if (R_AccId == oGlobal.PymtAcc6Id) { Chrg6Amt = Chrg6Amt + Amount; }
                            else
                            {
                                Chrg1Amt = Chrg1Amt + Amount;
                            }
                        }
                        // RcvdDate ends as the date of the last qualifying row in result order.
                        if (dtbl.Rows[k]["R_Date"] != null && dtbl.Rows[k]["R_Date"].ToString() != "") { RcvdDate = Convert.ToDateTime(dtbl.Rows[k]["R_Date"].ToString()); }
                        if (dtbl.Rows[k]["VchNo"] != null && dtbl.Rows[k]["VchNo"].ToString() != "") { VchNo = VchNo + dtbl.Rows[k]["VchNo"].ToString() + ","; }

                        // Amt totals every qualifying row. For example, rows of 1000 on an
                        // unlisted account, 20 on PaymentDiscAcc and 30 of type 'JN' give Chrg1Amt
                        // 1000, Chrg4Amt 20, Chrg12Amt 30 and Amt 1050.
                        Amt = Amt + Amount;
                    }
                }

                if (VchNo != "") { VchNo = DistcintString(VchNo); }
                // A total of zero or below takes the reset branch, which zeroes every column, sets
                // IM_RcvdDate to null and sets IM_VchNo to 0.
                if (Amt > 0)
                {
                    string date1 = RcvdDate.ToString("yyyy/MM/dd");
                    strsql = "update purchase_master  set IM_Chrg1Amt = " + Chrg1Amt + ", IM_Chrg2Amt = " + Chrg2Amt + ",IM_Chrg3Amt = " + Chrg3Amt + ",";
                    strsql = strsql + "IM_Chrg4Amt = " + Chrg4Amt + ",IM_Chrg5Amt = " + Chrg5Amt + ",IM_Chrg6Amt = " + Chrg6Amt + ",";
                    strsql = strsql + "IM_Chrg7Amt = " + Chrg7Amt + ",IM_Chrg8Amt = " + Chrg8Amt + ",IM_Chrg9Amt = " + Chrg9Amt + " ,IM_Chrg12Amt = " + Chrg12Amt + ",IM_RcvdDate = '" + date1 + "'," +
                              " IM_VchNo = @VchNo, IM_CommAmt = " + CommAmt + "," +
                              "IM_NetAmt = " + Amt + " where IM_Id = " + InvId + ";";
                    // The newline separates this statement from the GR statement that is appended
                    // after it into the same command text.
                    strsql = strsql + Environment.NewLine;
                }
                else
                {
                    strsql = "update purchase_master  set IM_Chrg1Amt = 0, IM_Chrg2Amt = 0,IM_Chrg3Amt = 0,IM_Chrg4Amt = 0,IM_Chrg5Amt = 0,IM_Chrg6Amt = 0,";
                    strsql = strsql + "IM_Chrg7Amt = 0,IM_Chrg8Amt =0,IM_Chrg9Amt =0 ,IM_Chrg12amt =0,IM_RcvdDate =null, IM_VchNo = 0, IM_CommAmt = 0,";
                    strsql = strsql + "IM_NetAmt = 0 where IM_Id = " + InvId + ";";
                    strsql = strsql + Environment.NewLine;
                }

                //*****************************GR***************************************

                IMainquary = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,R.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                IMainquary += " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type";
                IMainquary += " and RT.R_RefId = " + InvId + "  and RT.R_Type in ('PR','DN') and RT.R_RefType = 'P' ";
                // This query groups by account and reference type, so 'PR' and 'DN' rows on the
                // same account stay in separate rows, and only debit-note amounts go into
                // Chrg11Amt.
                IMainquary += " Group By RT.R_AccId ,RT.R_Type ";

                MySqlDataAdapter adap1 = new MySqlDataAdapter(IMainquary, cn);
                adap1.Fill(dtbl1);

                // GrAmt totals both return types, while Chrg11Amt takes only 'DN'. For example,
                // 'PR' 200 and 'DN' 50 give GrAmt 250 and Chrg11Amt 50.
                for (int k = 0; k < dtbl1.Rows.Count; k++)
                {
                    if (dtbl1.Rows[k]["R_AccId"] != null && dtbl1.Rows[k]["R_AccId"].ToString() != "")
                    {
                        double Amount = 0;
                        long R_AccId = 0;
                        string R_type = "";
                        Amount = Convert.ToDouble(dtbl1.Rows[k]["Amount"].ToString());
                        R_AccId = Convert.ToInt64(dtbl1.Rows[k]["R_AccId"].ToString());
                        R_type = dtbl1.Rows[k]["R_Type"].ToString();

                        if (dtbl1.Rows[k]["R_Date"] != null && dtbl1.Rows[k]["R_Date"].ToString() != "") { GrDate = Convert.ToDateTime(dtbl1.Rows[k]["R_Date"].ToString()); }
                        // As with VchNo above, every row's list is appended to GrNo with a
                        // trailing comma.
                        if (dtbl1.Rows[k]["VchNo"] != null && dtbl1.Rows[k]["VchNo"].ToString() != "") { GrNo = GrNo + dtbl1.Rows[k]["VchNo"].ToString() + ","; }
                        if (R_type == "DN") { Chrg11Amt = Chrg11Amt + Amount; }
                        GrAmt = GrAmt + Amount;
                    }
                }

                if (GrNo != "") { GrNo = DistcintString(GrNo); }
                // With no positive return total, the GR columns are reset, and IM_GRNo is set to
                // an empty string rather than null.
                if (GrAmt > 0)
                {
                    string date1 = GrDate.ToString("yyyy/MM/dd");
                    strsql = strsql + "update purchase_master  set IM_GRAmt = " + GrAmt + ",IM_Chrg11Amt = " + Chrg11Amt + ", IM_GRNo = @GrNo , IM_GRDate = '" + date1 + "'";
                    strsql = strsql + " where IM_Id = " + InvId + " ; ";
                }
                else
                {
                    strsql = strsql + "update purchase_master  set IM_GRAmt = 0,IM_Chrg11Amt = 0, IM_GRNo = '' , IM_GRDate = null";
                    strsql = strsql + " where IM_Id = " + InvId + " ; ";
                }
                if (strsql.Trim() != "")
                {
                    // A fresh connection is taken before execution. Both parameters are always
                    // added, even when the reset branches leave them unused in the text.
                    cn = objCmp.ConnectForReader();
                    MySqlCommand command1 = new MySqlCommand(strsql, cn);
                    command1.Parameters.AddWithValue("@VchNo", VchNo);
                    command1.Parameters.AddWithValue("@GrNo", GrNo);
                    command1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                string mystr1 = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(mystr1);
            }
        }
    }    
}
