/*
 * Saves an invoice header and its item lines through ObjAmiDL.Save, then, when the company INI key
 * AgentCommNewP/VoucherreferenceSaveFlag reads "T", posts a matching reference row and voucher
 * rows for it. A "New" save first gives the invoice its machine id, record id and id; an "Edit"
 * save resaves the header, deletes the stored purchase_transaction lines and inserts the current
 * lines again, then deletes and rebuilds the reference and "PComm" voucher rows. The methods share
 * the partial class's connection field cn, the LogMessage text and the InvoiceId field, which the
 * new-invoice path sets and its line loop reads. Delete_FromVoucher_Comm reads the affected
 * account ids before deleting so their opening and closing figures can be recalculated afterwards.
 * IsDuplicate_InvoiceNo reports whether another invoice of the current year already uses a prefix,
 * suffix and number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_reference;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Invoice.Defination;



namespace ABM6_Invoice.DataLayer
{
    /// <summary> 
    /// Provide Method for Save Invoice
    /// </summary>

    public partial class PurchaseDL
    {
        #region For Save Purchase Invoice
        /// <summary>
        /// Returns the saved invoice id, a value of zero or below from a failed save, or 0 when
        /// SaveFlag is neither "New" nor "Edit" or when an exception is caught. ObjAmiDL.Save
        /// returning 1 is turned into the id, so with InvoiceId 57 a result of 1 becomes 57. Any
        /// other positive result is passed on as it is.
        /// </summary>
        public long Save_AgentComm(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData ObjData = new AmiData();
                List<Item> itemList = new List<Item>();
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                long flag = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    // New invoices take the record id and id from the invoice type in this order,
                    // because GetId needs the record id that GetRecId has just assigned.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                   ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    // InvoiceId stays in the shared field, and the line loop below stamps it on
                    // every item line.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is rebuilt from BillAmt before each save, so it follows
                    // the current bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjData = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    flag = ObjAmiDL.Save(ObjData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    if (flag == 1)
                    {
                        flag = Convert.ToInt64(InvoiceId);
                    }
                    // A failed header save returns at once, so no lines, reference or vouchers are
                    // written for it.
                    if (flag <= 0)
                    {
                        return flag;
                    }

                    if (flag > 0)
                    {
                        // The cast throws if the invoice is not a Purchase; the catch below then
                        // shows the error and returns 0.
                        Purchase ObjConvertMast = (Purchase)ObjInvoice;
                        for (int i = 0; i < ObjConvertMast.InvoiceItemDetail.Count; i++)
                        {
                            ObjConvertMast.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            // Each line is marked "New" so it is saved in the same way whatever
                            // flag it arrived with.
                            ObjConvertMast.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjData = ObjConvertMast.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            flag = ObjAmiDL.Save(ObjData);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // Each item line save sets flag again, and a line that does not save
                            // stops the loop with that result. With no item lines the master
                            // result stays as it was.
                            if (flag == 1)
                            {
                                flag = Convert.ToInt64(InvoiceId);
                            }
                            if (flag <= 0)
                            {
                                break;
                            }
                        }
                    }

                    //------- Save Voucher ------------//
                    string VR = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNewP", "VoucherreferenceSaveFlag", "F").ToString();

                    // Only the exact text "T" turns on reference and voucher posting; the default
                    // here is "F".
                    if (VR.ToString() == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The reference row is written before the vouchers; both take their id,
                        // record id and amount from the invoice as it stands after the header
                        // save.
                        Save_InvoiceToreference_ForAgentComm(ref ObjInvoice, "New");
                        LogMessage = "      Success Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_ForAgentComm(ref ObjInvoice, "New");
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // An edited invoice keeps its id, record id and machine id, so only the amount
                    // in words is refreshed before the header is saved again.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjData = ObjInvoice;
                    flag = ObjAmiDL.Save(ObjData);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    if (flag == 1)
                    {
                        flag = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // The delete below runs on this connection, taken from the shared cn field.
                    cn = objCmp.ConnectForReader(0);
                    if (flag > 0)
                    {
                        // Every stored line of this invoice is removed first, so the lines now in
                        // InvoiceItemDetail replace them completely instead of being merged with
                        // them.
                        string SqlText = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "";
                        MySqlCommand Cmd = new MySqlCommand(SqlText, cn);
                        Cmd.ExecuteNonQuery();

                        Purchase ObjConvertMast = (Purchase)ObjInvoice;
                        for (int i = 0; i < ObjConvertMast.InvoiceItemDetail.Count; i++)
                        {
                            ObjConvertMast.InvoiceItemDetail[i].SaveFlag = "New";
                            // Lines take the id of the invoice being edited, not the InvoiceId
                            // field, which only the new-invoice path sets.
                            ObjConvertMast.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjData = ObjConvertMast.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            flag = ObjAmiDL.Save(ObjData);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (flag == 1)
                            {
                                flag = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                            if (flag <= 0)
                            {
                                break;
                            }
                        }
                    }



                    // Here the INI default is empty text, and again only "T" turns posting on.
                    string VR = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNewP", "VoucherreferenceSaveFlag", "").ToString();

                    if (VR.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The old reference is found by the invoice prefix, which
                        // Save_InvoiceToreference_ForAgentComm stores as the reference type, and
                        // the old vouchers by the "PComm" type that
                        // Save_InvoiceToVoucher_ForAgentComm writes; both are removed before new
                        // ones are posted, so an edit does not leave two sets.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher_Comm(ObjInvoice.Id__IM_Id, "PComm");
                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The rebuild is passed "New" because the previous rows were deleted just
                        // above.
                        Save_InvoiceToreference_ForAgentComm(ref ObjInvoice, "New");
                        LogMessage = "      Suceess.... Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_ForAgentComm(ref ObjInvoice, "New");
                        LogMessage = "Success .... Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + flag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                // flag holds the result of the last save made: the header result when there are no
                // lines, otherwise the result of the last line saved.
                return flag;
            }
            catch (Exception Ex)
            {
                // Errors are shown to the user and written to the exception log rather than raised
                // to the caller.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region For Reference Entry For Invoices
        // Here Insert the Invoice Reference ....
        public void Save_InvoiceToreference_ForAgentComm(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Builds one reference row per invoice with RefId 0, RefType "Z" and sign 'C', for
                // the invoice's customer account and full bill amount.
                referenceM ObjRefMaster = new referenceM(objCmp, oGlobal);
                ObjRefMaster.Id__R_Id = ObjInvoice.Id__IM_Id;
                ObjRefMaster.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                ObjRefMaster.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjRefMaster.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                ObjRefMaster.Year__R_Year = ObjInvoice.Year__IM_Year;
                ObjRefMaster.Type__R_Type = ObjInvoice.Prefix__IM_Prefix;
                ObjRefMaster.RefId__R_RefId = 0;
                ObjRefMaster.RefType__R_RefType = "Z";
                ObjRefMaster.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjRefMaster.Date__R_Date = ObjInvoice.Date__IM_Date;
                ObjRefMaster.AccId__R_AccId = ObjInvoice.CustomerId__IM_CustId;
                ObjRefMaster.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjRefMaster.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjRefMaster.Amount__R_Amt, "");
                ObjRefMaster.Sign__R_Sign = 'C';

                // The reference is left open ("F") while the bill exceeds the received amount and
                // cleared ("T") otherwise; with a bill of 500 and 200 received it stays "F", and
                // with 500 received it becomes "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjRefMaster.Clear__R_Clear = "F";
                }
                else
                {
                    ObjRefMaster.Clear__R_Clear = "T";
                }
                ObjRefMaster.ManualClear__R_ManualClear = "F";
                ObjRefMaster.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;
                ObjRefMaster.SaveFlag = "New";

               
                ObjRefMaster.WhereCondition = "";
                AmiData ObjData = new AmiData();
                ObjData = ObjRefMaster;
                // The save result is not checked, and exceptions are shown and logged here without
                // reaching Save_AgentComm.
                ObjAmiDL.Save(ObjData);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region For Voucher Entry For Voucher
        /// <summary>
        /// Writes one credit voucher of type "PComm" and entry type "P" for the bill amount, then
        /// recalculates the account's opening and closing figures and passes the voucher on for the
        /// sales and, when there are charges, TDS entries. With BillAmt 1000 and Charges05Amt 50
        /// the voucher row is saved at 1000, the sales data gets 1050 and the TDS data gets 50.
        /// </summary>
        public void Save_InvoiceToVoucher_ForAgentComm(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                Voucher ObjVoucherMaster = new Voucher();
                ObjVoucherMaster.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjVoucherMaster.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjVoucherMaster.RecordId__V_RecId = (long)ObjInvoice.RecordId__IM_RecId;
                ObjVoucherMaster.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjVoucherMaster.Year__V_Year = ObjInvoice.Year__IM_Year;
                ObjVoucherMaster.EntryType__V_EntryType = "P";
                ObjVoucherMaster.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                ObjVoucherMaster.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;
                ObjVoucherMaster.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjVoucherMaster.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucherMaster.Amount__V_Amt, "");
                ObjVoucherMaster.AmountSign__V_Sign = "C";
                ObjVoucherMaster.SerialNumber__V_SrNo = 1;
                ObjVoucherMaster.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVoucherMaster.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjVoucherMaster.VoucherType__V_Type = "PComm";
                ObjVoucherMaster.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjVoucherMaster.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                ObjVoucherMaster.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjVoucherMaster.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVoucherMaster.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                ObjVoucherMaster.SaveFlag = "New";
                ObjVoucherMaster.WhereCondition = "";

                AmiData ObjData = new AmiData();
                ObjData = ObjVoucherMaster;
                ObjAmiDL.Save(ObjData);

                // The amount is changed only after the voucher row is saved, so the stored voucher
                // keeps the bill amount while Insert_salesData receives the bill plus the charges.
                ObjVoucherMaster.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                ObjVoucherMaster.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucherMaster.Amount__V_Amt, "");

                // Balances are recalculated after the voucher insert so that the new row is
                // included in them.
                ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(ObjVoucherMaster.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);

                Insert_salesData(ObjVoucherMaster, ObjInvoice.SalesAccId__IM_SalesAccId);

                // A TDS entry is made only for a positive charge amount; zero or a negative amount
                // makes none.
                if (ObjInvoice.Charges05Amt__IM_Charges05Amt > 0)
                {
                    ObjVoucherMaster.Amount__V_Amt = ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    ObjVoucherMaster.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucherMaster.Amount__V_Amt, "");
                    Insert_TDSData(ObjVoucherMaster, ObjInvoice.TDSAccId);
                }
            }
            catch (Exception Ex)
            {
                oGlobal.objLog.WriteExceptionLog("Err ~ " + "InvoiceDL_Save_InvoiceToVoucher:" + Ex.Message);
                // Unlike the other methods here, the error is rethrown after logging, so
                // Save_AgentComm's catch shows it and returns 0.
                throw;
            }
        }
        #endregion

        #region For Delete Data from Voucher 
        /// <summary>
        /// Deletes every voucher row with this id and voucher type, then recalculates opening and
        /// closing figures for each account those rows used. The account ids must be read before
        /// the delete because the rows holding them are gone afterwards.
        /// </summary>
        public void Delete_FromVoucher_Comm(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                String SqlText;
                SqlText = "select *  from vouchers where V_Id=" + Id + " and V_Type=@Flag ";
                MySqlCommand Cmd1 = new MySqlCommand(SqlText, cn);
                Cmd1.Parameters.AddWithValue("@Flag", Flag);
                // Starts with room for 10 account ids and grows when more voucher rows are read.
                string[] vals = new string[10];
                // One account id is kept per row read, so an account on two rows is recalculated
                // twice.
                MySqlDataReader Reader = Cmd1.ExecuteReader();
                int i = 0;
                while (Reader.Read())
                {
                    long AccId = Convert.ToInt64(Reader["V_AccId"].ToString());
                    // The buffer doubles when full, so the eleventh row grows it from 10 to 20
                    // slots.
                    if (i == vals.Length) Array.Resize(ref vals, vals.Length * 2);
                    vals[i] = AccId.ToString();
                    i = i + 1;
                }
                Reader.Close();


                // A fresh connection is taken for the delete after the reader is closed.
                cn = objCmp.ConnectForReader(0);

                SqlText = "delete from vouchers where V_Id=" + Id + " and V_Type=@Flag ";
                MySqlCommand Cmd = new MySqlCommand(SqlText, cn);
                Cmd.Parameters.AddWithValue("@Flag", Flag);
                Cmd.ExecuteNonQuery();
                // Ids are stored in order from slot 0, so the first empty slot marks the end of
                // what was read; with no rows nothing is recalculated.
                for (i = 0; i < vals.Length; i++)
                {
                    if (vals[i] != null)
                    {
                        long AccId = long.Parse(vals[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(AccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region for Duplicate InvNO
         /// <summary>
         /// Returns true when at least one purchase_master row in the current company year has the
         /// same prefix, suffix and number but a different IM_ID; excluding Id lets an invoice
         /// being edited keep its own number. An error is shown, logged and reported as false, not
         /// as a duplicate.
         /// </summary>
         public bool IsDuplicate_InvoiceNo(string Prefix, string Suffix, int InvNo,long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlText = "";
                SqlText = "select count(*) from purchase_master " +
                       " where IM_Prefix= @Prefix and IM_Suffix = @Suffix and IM_InvNo = " + InvNo + " and IM_Year = @Year " +
                       " and IM_ID != " + Id + "";

                MySqlCommand cmd = new MySqlCommand(SqlText, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // count(*) always returns one row, so ExecuteScalar gives a number here.
                int DuplicateCatchCount = int.Parse(cmd.ExecuteScalar().ToString());
                if (DuplicateCatchCount == 0)
                {
                    return false;
                }
                return true;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        } 
        #endregion
    }
}
