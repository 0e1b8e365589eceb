/*
 * Writes purchase return and job work documents to the MySQL tables and keeps their linked
 * voucher, stock and reference rows in step. Save_PurchaseReturn and Save_PurchaseReturn_VALRALIN
 * save the header first, then its lines, vouchers and stock rows. They finish by saving references
 * and recomputing net and on-account amounts. An edit replaces lines, vouchers and stock rows by
 * deleting them and inserting them again. Flags read from the company INI file decide which
 * postings happen, and the methods share the InvoiceId and cn members with the rest of PurchaseDL.
 * Every method here shows and logs its own errors rather than throwing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_reference;
using Weldano;
using System.Reflection;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        #region "For  Conversion From Job Work No To reference"

        /// <summary>
        /// Rebuilds the reference rows of job work purchases with prefix JP and tax type 10. It
        /// reads each such invoice together with the sum of its existing P references, deletes
        /// their P reference rows, and then posts one new reference for each Credit invoice through
        /// Save_PurchaseToreference. An exception stops the loop at the current row after the
        /// delete has already run; it is then shown and logged.
        /// </summary>
        public void Transfer_Jobwork_reference_GST()
        {
            try
            {
                cn = objCmp.ConnectForReader(3);

                // The select runs before the delete below, so RcvdAmt still carries the amounts
                // referenced so far. The left join keeps invoices that have no references, and
                // their RcvdAmt is null.
                string StrSQl = " SELECT * FROM    ";
                StrSQl += " ( select * from purchase_master where IM_Prefix = 'JP' and  IM_TaxTypeId =10   ) A left join";
                StrSQl += " (select Sum(R_Amt) RcvdAmt,R_RefId from reference where R_RefType = 'P' group by R_RefId) B on A.IM_Id = B.R_RefId ";

                MySqlDataAdapter cmd = new MySqlDataAdapter(StrSQl, cn);
                DataTable DtReference = new DataTable();
                cmd.Fill(DtReference);

                // The DataTable already holds every selected row in memory, so the invoices can
                // still be rebuilt after their reference rows are deleted on this second
                // connection.
                cn = objCmp.ConnectForReader(0);

                StrSQl = " delete  from reference where R_Type in ('P') ";
                StrSQl += "  and R_Id in (select IM_Id from purchase_master where IM_Prefix = 'JP' and  IM_TaxTypeId =10 ); ";
                MySqlCommand cmd1 = new MySqlCommand(StrSQl, cn);
                cmd1.ExecuteNonQuery();


                // Each row is mapped onto a fresh BaseInvoice. The numeric columns are parsed from
                // their string form, so a database null in any of them becomes an empty string and
                // throws FormatException, which ends the run in the catch.
                for (int i = 0; i < DtReference.Rows.Count; i++)
                {
                    ABM6_Invoice.BaseInvoice ObjInvoice = new BaseInvoice();

                    ObjInvoice.Id__IM_Id = Convert.ToInt64(DtReference.Rows[i]["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = int.Parse(DtReference.Rows[i]["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = int.Parse(DtReference.Rows[i]["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = int.Parse(DtReference.Rows[i]["IM_UserId"].ToString());
                    // The year comes from the current company year, not from the row's own IM_Year
                    // column.
                    ObjInvoice.Year__IM_Year = objCmp.CurrentYear.ToString();
                    ObjInvoice.Type__IM_Type = DtReference.Rows[i]["IM_Type"].ToString();

                    ObjInvoice.CustRefNo__IM_CustRefNo = DtReference.Rows[i]["IM_CustRefNo"].ToString();
                    // A database null arrives as DBNull, which passes the null test and is stopped
                    // by the blank-string test; Date__IM_Date then keeps the value the new
                    // BaseInvoice starts with.
                    if (DtReference.Rows[i]["IM_Date"] != null & DtReference.Rows[i]["IM_Date"].ToString() != "")
                    {
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(DtReference.Rows[i]["IM_Date"].ToString());
                    }
                    ObjInvoice.CustomerId__IM_CustId = Convert.ToInt32(DtReference.Rows[i]["IM_CustId"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(DtReference.Rows[i]["IM_BillAmt"].ToString());
                    // The amount in words is generated again from the parsed bill amount instead
                    // of being read from the row.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    // RcvdAmt is null when the join found no references for the invoice;
                    // ReceivedAmount is then left unset.
                    if (DtReference.Rows[i]["RcvdAmt"] != null & DtReference.Rows[i]["RcvdAmt"].ToString() != "")
                    {
                        ObjInvoice.ReceivedAmount = Convert.ToDouble(DtReference.Rows[i]["RcvdAmt"].ToString());
                    }

                    ObjInvoice.CashCredit__IM_CashCredit = DtReference.Rows[i]["IM_CashCredit"].ToString();
                    ObjInvoice.Remarks3__IM_Remarks3 = DtReference.Rows[i]["IM_Remarks3"].ToString();
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(DtReference.Rows[i]["IM_GST"].ToString());
                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(DtReference.Rows[i]["IM_AgentId"].ToString());
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(DtReference.Rows[i]["IM_GTaxable"].ToString());
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(DtReference.Rows[i]["IM_Charges05Amt"].ToString());
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(DtReference.Rows[i]["IM_Tax06Amt"].ToString());
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(DtReference.Rows[i]["IM_RndOff"].ToString());

                    // The TDSRow setting chooses what is deducted to give RefAmt. When it reads
                    // 28, which is also the default handed to INIRead, GTaxable 1000 and
                    // Charges05Amt 20 give 980. Any other value subtracts Tax06Amt instead.
                    if (INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkGNew", "TDSRow", "28") == "28")
                    {
                        ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable - ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    }
                    else
                    {
                        ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable - ObjInvoice.Tax06Amt__IM_Tax06Amt;
                    }
                    // Only Credit invoices get a reference posted. Other rows are read and mapped
                    // but produce nothing, and their earlier P references stay deleted.
                    if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                }


                // The message appears after the loop even when no row was Credit and nothing was
                // saved.
                MessageBox.Show("Record Transfered Successfully...");
            }
            catch (Exception msgErr)
            {
                // The method returns normally after showing and logging the error, so the caller
                // sees no failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name
                                                + "()  :   " + msgErr.Message + " Source : " + msgErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Duplication Check"

        /// <summary>
        /// Looks up a purchase by its invoice number and returns its IM_InvNo. If several rows
        /// match, the last one read wins. It returns 0 when nothing matches and also when the query
        /// fails, so a caller cannot tell these two cases apart.
        /// </summary>
        public long Check_Invoice_Duplication(string InvoiceNo, string Suffix)
        {
            try
            {
                long StrInvNo = 0;
                cn = objCmp.ConnectForReader(0);
                string StrSQl = "";
                StrSQl = "Select * from purchase_master where IM_InvoiceNo=@InvoiceNo";
                MySqlCommand cmd = new MySqlCommand(StrSQl, cn);
                // A null invoice number is searched as an empty string.
                cmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo ?? "");
                MySqlDataReader DR = cmd.ExecuteReader();


                while (DR.Read())
                {
                    StrInvNo = Convert.ToInt64(DR["IM_InvNo"].ToString());
                }

                DR.Close();
                return StrInvNo;
            }

            catch (Exception msgErr)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name
                                                    + "()  :   " + msgErr.Message + " Source : " + msgErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // 0 here is the same value that a search with no match returns.
                return 0;
            }
        }
        /// <summary>
        /// Copies the invoice's transport name onto the customer's account_detail row, and a null
        /// name is stored as an empty string. The customer id goes into the SQL text as a number,
        /// while the transport name is passed as a parameter.
        /// </summary>
        public void Update_Transport_CustomerWise(ref BaseInvoice ObjInvoice)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("update  account_detail Set AD_Transport=@Transport" +
                                                  " where AD_AccId=" + ObjInvoice.CustomerId__IM_CustId + "", cn);
                cmd.Parameters.AddWithValue("@Transport", (object)ObjInvoice.TransportName__IM_Transport ?? "");
                cmd.ExecuteNonQuery();
            }
            catch (Exception msgErr)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name
                                                    + "()  :   " + msgErr.Message + " Source : " + msgErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region "Check Max Invoice No "

        /// <summary>
        /// Returns the next invoice number for a prefix in the current company year: the highest
        /// IM_InvNo plus 1. It returns 0 when an exception is caught.
        /// </summary>
        public long Check_Max_InvoiceNO(string Type)
        {
            try
            {
                long StrMaxInvNo = 0;
                cn = objCmp.ConnectForReader(0);
                string StrSQl = "";

                // The Type argument is matched against IM_Prefix, not against IM_Type.
                StrSQl = "select MAX(IM_InvNo) from purchase_master where IM_Prefix = @Prefix  " +
                        " and IM_Year = @Year ";

                MySqlCommand cmd = new MySqlCommand(StrSQl, cn);
                cmd.Parameters.AddWithValue("@Prefix", Type ?? "");
                cmd.Parameters.AddWithValue("@Year", (object)objCmp.CurrentYear ?? "");
                MySqlDataReader DR = cmd.ExecuteReader();
                while (DR.Read())
                {
                    // MAX over no rows still returns one row, holding null; DBNull prints as an
                    // empty string, so StrMaxInvNo stays 0.
                    if (DR[0] != null && DR[0].ToString() != "")
                    {
                        StrMaxInvNo = Convert.ToInt64(DR[0].ToString());
                    }
                }

                // The increment runs whether or not a number was found. An empty year gives 0 + 1
                // = 1, and a highest number of 41 gives 42.
                StrMaxInvNo = StrMaxInvNo + 1;
                DR.Close();

                return StrMaxInvNo;
            }
            catch (Exception msgErr)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name
                                                    + "()  :   " + msgErr.Message + " Source : " + msgErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        #endregion

        #region "Save For Edit and New For Volume Rebate"

        /// <summary>
        /// Saves the payment references of a purchase return without saving the return itself. For
        /// anything but a New save, the id is first passed to
        /// Update_NetAmountIn_invoice_master_Edit. The references are then stored under Id and
        /// RecId, the net amount is recomputed from them, and the on-account balance is refreshed
        /// last, after the references exist. It returns 1 unless an exception reaches this method.
        /// </summary>
        public long Save_PurchaseReturn_Payment(long Id, int RecId, string SaveFlag, List<referenceM> ObjreferenceLst)
        {
            try
            {
                if (SaveFlag != "New")
                {
                    Update_NetAmountIn_invoice_master_Edit(Id, "");
                }
                Save_Reference_Master_Transaction(ref ObjreferenceLst, Id, RecId);
                Update_NetAmountIn_invoice_master(ref ObjreferenceLst, Id);
                // The type is fixed to PR here, so the on-account balance is always looked up
                // under PR, whatever prefix the return has.
                Update_OnAccount(Id, "PR");
                return 1;

            }
            catch (Exception msgErr)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name
                                                    + "()  :   " + msgErr.Message + " Source : " + msgErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A 0 result tells the caller that an exception was caught in this method.
                return 0;
            }
        }

        #endregion

        #region "Save For Edit and New For Purchase Return"

        /// <summary>
        /// Saves a new or edited purchase return together with its lines, vouchers, stock rows and
        /// references. ObjInvoice must be a Defination.Purchase at runtime, because it is cast to
        /// that type to reach its lines. A SaveFlag other than New or Edit skips both branches but
        /// still runs the reference and on-account steps, with StrFlag left at 0.
        /// </summary>
        public long   Save_PurchaseReturn(BaseInvoice ObjInvoice, List<referenceM> ObjreferenceLst)
        {
            try
            {
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();

                List<Item> TransactionLst = new List<Item>();
                ABM6_Invoice.Defination.Purchase objmain = new ABM6_Invoice.Defination.Purchase();
                long StrFlag = 0;

                #region "For Save Section"

                if (ObjInvoice.SaveFlag == "New")
                {

                    // A new return gets its machine id, then its record id from GetRecId, then its
                    // full id from GetId; GetId takes the record id, so that order is required.
                    // The id is also kept in the InvoiceId member, which the line loop reads.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    this.InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    
                    // ObjAmiDL.Save reports success as 1. On success StrFlag is replaced by the
                    // new id, so from here on a positive StrFlag holds the id; any other result is
                    // returned at once and nothing else is written.
                    ObjAmiData = ObjInvoice;
                    StrFlag = ObjAmiDL.Save(ObjAmiData);

                    if (StrFlag == 1)
                    {
                        StrFlag = Convert.ToInt64(InvoiceId);
                        // call function to update Transport in customer master

                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return StrFlag;
                    }

                    if (StrFlag > 0)
                    {

                        // The cast gives access to InvoiceItemDetail. Each line is tied to the new
                        // header id and saved as New.
                        objmain = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                        for (int i = 0; i < objmain.InvoiceItemDetail.Count; i++)
                        {
                            objmain.InvoiceItemDetail[i].Id__IT_Id = this.InvoiceId;
                            objmain.InvoiceItemDetail[i].SaveFlag = "New";

                            Item ObjMainItem = new Item();
                            ObjMainItem.Id__IM_ItemId = Convert.ToInt64(objmain.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjMainItem.PurchaseRate1__IM_PRate1 = objmain.InvoiceItemDetail[i].Rate__IT_Rate;
                            TransactionLst.Add(ObjMainItem);

                            ObjAmiData = objmain.InvoiceItemDetail[i];
                            StrFlag = ObjAmiDL.Save(ObjAmiData);
                            if (StrFlag == 1)
                            {
                                StrFlag = Convert.ToInt64(this.InvoiceId);
                            }

                        }
                    }

                    // Vouchers are posted only when VoucherreferenceSaveFlag in PurchaseInvoiceNew
                    // reads T, which is also the default handed to INIRead. A party marked
                    // UnRegistered with reverse charge T is posted by the separate unregistered
                    // voucher routine.
                    string SaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (SaveFlag.ToString() == "T")
                    {
                        if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" & ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                        {
                            Save_PurchaseReturnToVoucher_UnRegistered(ref ObjInvoice, "New",true);
                        }
                        else
                        {
                            Save_PurchaseReturnToVoucher(ref ObjInvoice, "New",true);
                        }
                    }

                    objmain = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                    // Stock master posting takes the cast Purchase by reference rather than the
                    // BaseInvoice.
                    Save_PurchaseReturnToStockMaster(ref objmain, "New");
                    
                    string StockRefernce = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "SrockReferenceFlag", "F");
                    if (StockRefernce.ToString() == "T")
                    {
                        Save_InvoiceToStockRefernce_Return(ref ObjInvoice, "New", "I");
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {

                    // An edit keeps its existing id and record id; only the amount in words is
                    // generated again before the header is saved.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjAmiData = ObjInvoice;
                    StrFlag = ObjAmiDL.Save(ObjAmiData);

                    if (StrFlag == 1)
                    {

                        StrFlag = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                        // call function to update Transport in customer master
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return StrFlag;
                    }

                    cn = objCmp.ConnectForReader(0);

                    if (StrFlag > 0)
                    {
                        // An edit replaces the lines as a whole. Every purchase_transaction row of
                        // the invoice is deleted and each current line is inserted again as New,
                        // so lines no longer in InvoiceItemDetail disappear.
                        string StrSql1 = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "";
                        MySqlCommand cmd = new MySqlCommand(StrSql1, cn);
                        cmd.ExecuteNonQuery();

                        objmain = (ABM6_Invoice.Defination.Purchase)ObjInvoice;

                        for (int i = 0; i < objmain.InvoiceItemDetail.Count; i++)
                        {
                            objmain.InvoiceItemDetail[i].SaveFlag = "New";
                            objmain.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            Item ObjMainItem = new Item();
                            ObjMainItem.Id__IM_ItemId = Convert.ToInt64(objmain.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjMainItem.PurchaseRate1__IM_PRate1 = objmain.InvoiceItemDetail[i].Rate__IT_Rate;
                            TransactionLst.Add(ObjMainItem);

                            ObjAmiData = objmain.InvoiceItemDetail[i];

                            StrFlag = ObjAmiDL.Save(ObjAmiData);
                            if (StrFlag == 1)
                            {
                                StrFlag = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }



                    string SaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (SaveFlag.ToString() == "T")
                    {
                        // Vouchers of this id are deleted under both PR and JR before they are
                        // posted again as New, whichever prefix the return has.
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id,"PR");
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id,"JR");
                        if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" & ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                        {
                            Save_PurchaseReturnToVoucher_UnRegistered(ref ObjInvoice, "New",true);
                        }
                        else
                        {
                            Save_PurchaseReturnToVoucher(ref ObjInvoice, "New",true);
                        }
                    }

                    // Stock rows are cleared under JR when the prefix is JR and under PR for every
                    // other prefix, and are then posted again from the current lines.
                    if (ObjInvoice.Prefix__IM_Prefix == "JR")
                    {
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "JR");
                    }
                    else
                    {
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "PR");
                    }

                    objmain = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                    Save_PurchaseReturnToStockMaster(ref objmain, "New");


                }

                string StockReference = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "SrockReferenceFlag", "F");
                if (StockReference.ToString() == "T")
                {
                    Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());
                    Save_InvoiceToStockRefernce_Return(ref ObjInvoice, "New", "I");
                }

              
                // Edits pass the id to Update_NetAmountIn_invoice_master_Edit before the
                // references are saved again; new returns skip this step.
                if (ObjInvoice.SaveFlag != "New")
                {
                    Update_NetAmountIn_invoice_master_Edit(ObjInvoice.Id__IM_Id, "");
                }

                // The references are saved under the invoice id; the flag keeps the last line's
                // result, so a failed last line is still reported.
                Save_Reference_Master_Transaction(ref ObjreferenceLst, ObjInvoice.Id__IM_Id, ObjInvoice.RecordId__IM_RecId);
                Update_NetAmountIn_invoice_master(ref ObjreferenceLst, StrFlag);

                // Update_OnAccount runs after the references are saved, because it subtracts their
                // total from the voucher amount.
                if (ObjInvoice.Prefix__IM_Prefix == "JR")
                {
                    Update_OnAccount(ObjInvoice.Id__IM_Id, "JR");
                }
                else
                {
                    Update_OnAccount(ObjInvoice.Id__IM_Id, "PR");
                }
                #endregion

                // The invoice id comes back on success, and the header save's own result comes
                // back when that result is not 1.
                return StrFlag;
            }
            catch (Exception msgErr)
            {
                // Rows written before the exception are not rolled back by this method; the caller
                // gets 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name
                                               + "()  :   " + msgErr.Message + " Source : " + msgErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Recomputes the on-account amount of one voucher. It takes the V_Amt of the voucher's
        /// first line, subtracts the total of reference rows with the same type and id, and writes
        /// the result to every vouchers row with that type and id. For example, a voucher of 5000
        /// with 3000 referenced gets 2000. When nothing is left over, the HAVING clause drops the
        /// row and 0 is written.
        /// </summary>
        public void Update_OnAccount(long VId, string strType)
        {
            string strSQl;
            DataTable DtOnAmt;
            MySqlDataAdapter cmd;
            string strOnAmt;
            string strSql;
            int i;
            try
            {
                strSQl = "";
                // ifnull turns a missing reference total into 0, so a voucher with no references
                // keeps its full amount as on-account.
                strSQl = strSQl + " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType from ( " + Environment.NewLine;
                strSQl = strSQl + " select * from vouchers where V_SrNo =1  and V_EntryType = @Type and V_Id = " + VId + " group by V_Id)  A " + Environment.NewLine;
                strSQl = strSQl + " left join " + Environment.NewLine;
                strSQl = strSQl + " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @Type  and R_Id = " + VId + " group by R_Id) B on A.V_Id = B.R_Id " + Environment.NewLine;
                // HAVING filters on the computed alias, so a fully referenced or over-referenced
                // voucher yields no row at all.
                strSQl = strSQl + " having (OnAccAmt > 0) " + Environment.NewLine;

                DtOnAmt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlDataAdapter(strSQl, cn);
                cmd.SelectCommand.Parameters.AddWithValue("@Type", strType ?? "");
                cmd.Fill(DtOnAmt);

                strOnAmt = "0";
                // Both sides are filtered to a single id, so at most one row is expected; the loop
                // keeps the last value, and the string is placed into the update as a number.
                for (i = 0; i < DtOnAmt.Rows.Count; i++)
                {
                    strOnAmt = DtOnAmt.Rows[i]["OnAccAmt"].ToString();
                }

                strSql = " update vouchers set V_onAccAmt = " + strOnAmt + " where V_EntryType = @Type ";
                strSql = strSql + " and V_Id= " + VId + " ";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand ObjCmd = new MySqlCommand(strSql, cn);
                ObjCmd.Parameters.AddWithValue("@Type", strType ?? "");
                ObjCmd.ExecuteNonQuery();

            }
            catch (Exception msgErr)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name
                                                + "()  :   " + msgErr.Message + " Source : " + msgErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region "Save For Edit and New For Purchase VALRALIN Return"

        /// <summary>
        /// Saves a return in the same way as Save_PurchaseReturn, with these differences: it reads
        /// the voucher flag from the SalesInvoiceNew section, records line rates as sale rates,
        /// updates item rates, and finishes with Update_Purchase_VALRALIN.
        /// </summary>
        public long Save_PurchaseReturn_VALRALIN(BaseInvoice ObjInvoice, List<referenceM> ObjreferenceLst)
        {
            try
            {
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();

                List<Item> TransactionLst = new List<Item>();
                ABM6_Invoice.Defination.Purchase objmain = new ABM6_Invoice.Defination.Purchase();
                long StrFlag = 0;

                #region "For Save Section"

                if (ObjInvoice.SaveFlag == "New")
                {

                    // The new id is stored in InvoiceId as well, and the line loop and the
                    // returned value read it from there.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    this.InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjAmiData = ObjInvoice;
                    StrFlag = ObjAmiDL.Save(ObjAmiData);

                    // When the header save does not return 1, the method returns that result
                    // and nothing else is written.
                    if (StrFlag == 1)
                    {
                        StrFlag = Convert.ToInt64(InvoiceId);
                        // call function to update Transport in customer master

                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return StrFlag;
                    }

                    if (StrFlag > 0)
                    {

                        // Each line is attached to the new id and saved as New. Its item id and
                        // rate are also collected into TransactionLst for the rate update that
                        // follows.
                        objmain = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                        for (int i = 0; i < objmain.InvoiceItemDetail.Count; i++)
                        {
                            objmain.InvoiceItemDetail[i].Id__IT_Id = this.InvoiceId;
                            objmain.InvoiceItemDetail[i].SaveFlag = "New";

                            Item ObjMainItem = new Item();
                            ObjMainItem.Id__IM_ItemId = Convert.ToInt64(objmain.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjMainItem.SaleRate1__IM_SRate1 = objmain.InvoiceItemDetail[i].Rate__IT_Rate;
                            TransactionLst.Add(ObjMainItem);

                            ObjAmiData = objmain.InvoiceItemDetail[i];
                            StrFlag = ObjAmiDL.Save(ObjAmiData);
                            if (StrFlag == 1)
                            {
                                StrFlag = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }

                    // Item rates are updated once, after every line has been saved, from the
                    // collected list.
                    Update_Item_Rate(ref TransactionLst);

                    string SaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (SaveFlag.ToString() == "T")
                    {
                        // Voucher posting uses the same unregistered reverse-charge split as
                        // Save_PurchaseReturn.
                        if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" & ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                        {
                            Save_PurchaseReturnToVoucher_UnRegistered(ref ObjInvoice, "New", true);
                        }
                        else
                        {
                            Save_PurchaseReturnToVoucher(ref ObjInvoice, "New", true);
                        }
                    }

                    objmain = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                    // A new VALRALIN return posts stock master rows but no stock reference rows.
                    Save_PurchaseReturnToStockMaster(ref objmain, "New");

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjAmiData = ObjInvoice;
                    StrFlag = ObjAmiDL.Save(ObjAmiData);

                    if (StrFlag == 1)
                    {

                        StrFlag = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                        // call function to update Transport in customer master
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return StrFlag;
                    }

                    cn = objCmp.ConnectForReader(0);

                    if (StrFlag > 0)
                    {
                        // As in Save_PurchaseReturn, all existing lines are deleted and the
                        // current ones are inserted again as New, so TransactionLst holds only the
                        // current lines.
                        string StrSql1 = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "";
                        MySqlCommand cmd = new MySqlCommand(StrSql1, cn);
                        cmd.ExecuteNonQuery();

                        objmain = (ABM6_Invoice.Defination.Purchase)ObjInvoice;

                        for (int i = 0; i < objmain.InvoiceItemDetail.Count; i++)
                        {
                            objmain.InvoiceItemDetail[i].SaveFlag = "New";
                            objmain.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            Item ObjMainItem = new Item();
                            ObjMainItem.Id__IM_ItemId = Convert.ToInt64(objmain.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjMainItem.SaleRate1__IM_SRate1 = objmain.InvoiceItemDetail[i].Rate__IT_Rate;
                            TransactionLst.Add(ObjMainItem);

                            ObjAmiData = objmain.InvoiceItemDetail[i];

                            StrFlag = ObjAmiDL.Save(ObjAmiData);
                            if (StrFlag == 1)
                            {
                                StrFlag = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    // Rates are updated after the lines are inserted again, from the current lines
                    // only.
                    Update_Item_Rate(ref TransactionLst);

                    string SaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (SaveFlag.ToString() == "T")
                    {
                        // Only PR vouchers are cleared here. VALRALIN returns always post stock under
                        // PR as well.
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id,"PR");
                        if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" & ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                        {
                            Save_PurchaseReturnToVoucher_UnRegistered(ref ObjInvoice, "New", true);
                        }
                        else 
                        {
                            Save_PurchaseReturnToVoucher(ref ObjInvoice, "New", true);
                        }
                    }

                    // Stock rows are cleared under PR whatever the invoice prefix is, and then
                    // posted again.
                    Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "PR");
                    objmain = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                    Save_PurchaseReturnToStockMaster(ref objmain, "New");

                }
                #endregion

                // This tail runs for New and Edit alike; unlike Save_PurchaseReturn, it never
                // calls Update_OnAccount.
                if (ObjInvoice.SaveFlag != "New")
                {
                    Update_NetAmountIn_invoice_master_Edit(ObjInvoice.Id__IM_Id, "");
                }
                Save_Reference_Master_Transaction(ref ObjreferenceLst, ObjInvoice.Id__IM_Id, ObjInvoice.RecordId__IM_RecId);
                Update_NetAmountIn_invoice_master(ref ObjreferenceLst, StrFlag);
                Update_Purchase_VALRALIN(ObjInvoice);

                // The returned value follows the same rules as Save_PurchaseReturn: the id on
                // success, the header save's result when that result is not 1, and 0 after an
                // exception.
                return StrFlag;
            }
            catch (Exception msgErr)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name
                                                + "()  :   " + msgErr.Message + " Source : " + msgErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

    }

}
