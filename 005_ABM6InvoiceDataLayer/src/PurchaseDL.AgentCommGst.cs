/*
 * Reads and writes purchase-side records in MySQL for commission bills and purchase returns. It
 * lists a customer's purchase-return bills with their received and outstanding amounts, and
 * recomputes IM_RefAmt on a filtered set of purchase_master rows. It saves a commission bill's
 * master row and item rows for "New" or "Edit", optionally posts reference and voucher entries per
 * an INI flag, and links the records named in item rows (IT_RefId) or in IM_ChallanIds back to the
 * bill. All methods share the cn connection field and LogMessage, and the save methods also share
 * InvoiceId. Every failure is caught, shown in a message box and written to the exception log
 * rather than rethrown.
 */
using System;
using System.Collections.Generic;
using ClassLibrary1;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Fills the caller's table with the customer's PR bills, each with RcvdAMt (the sum of its
        /// PR reference amounts) and OnAccAmt (bill amount minus received). For example, a 1000
        /// bill with references of 300 and 200 gives RcvdAMt 500 and OnAccAmt 500. A bill with no
        /// references gets 0 received and its full amount outstanding. When AllBill is false, only
        /// bills with something outstanding are returned. Rows are sorted by date, then invoice
        /// number.
        /// </summary>
        public void ReadAll_PurchaseReturnList_Datatable_Payment(ref DataTable dt, Int64 CustId, bool AllBill)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQry = Environment.NewLine;
                // Derived table A holds the customer's PR masters; the outer select adds the
                // computed columns and joins the received totals.
                strQry = "   select A.*, ifnull(R.RcvdAmt,0) RcvdAMt, (A.IM_BillAmt - ifnull(R.RcvdAmt,0)) OnAccAmt from  (   " + Environment.NewLine;
                strQry = strQry + " select * from purchase_master M  where    IM_Prefix = 'PR' and  M.IM_CustId=" + CustId + "  " + Environment.NewLine;
                strQry = strQry + "  ) A  " + Environment.NewLine;

                // Summing per R_Id before the join gives each bill at most one matching row, so a
                // bill with several references is not repeated.
                strQry = strQry + "   left join ( select  sum(SR.R_Amt) RcvdAmt,SR.R_Id  from reference SR  where  SR.R_Type = 'PR'  group by SR.R_Id   ) R ";
                strQry = strQry + " on A.IM_Id = R.R_Id " + Environment.NewLine;
                if (AllBill == false)
                {
                    // HAVING is used because MySQL lets HAVING name a select-list alias such as
                    // OnAccAmt, which WHERE cannot; with no GROUP BY it filters row by row.
                    strQry = strQry + " having  OnAccAmt > 0  " + Environment.NewLine;
                }
                strQry = strQry + "   Order by A.IM_date, A.IM_InvoiceNo  " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(strQry, cn);
                // Fill appends to whatever rows dt already holds; on an exception the caller keeps
                // any rows added before the failure.
                da.Fill(dt);


                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes IM_RefAmt for every purchase_master row with tax type 10, IM_remarks3
        /// 'UnRegistered' and reverse charge 'T'. The new value is GTaxable minus Charges05Amt,
        /// rounded to a whole number. For example, 1050.60 - 20.10 = 1030.5 is stored as 1031. Each
        /// row is updated with its own statement as it is read.
        /// </summary>
        public void TransferGST_JobworkRefAmt_Invoice()
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                string strQ = " SELECT IM_RefAmt,IM_BillAmt,IM_remarks3,IM_ReverseCharge,IM_GTaxable,IM_Charges05Amt,IM_Prefix,IM_Id FROM purchase_master where IM_TaxTypeId = 10 and IM_remarks3 ='UnRegistered' and IM_ReverseCharge = 'T'  ; ";
                MySqlDataAdapter da = new MySqlDataAdapter(strQ, cn);
                DataTable dtt = new DataTable();
                da.Fill(dtt);

                for (int rw = 0; rw < dtt.Rows.Count; rw++)
                {
                    BaseInvoice mTrans = new BaseInvoice();
                    mTrans.Id__IM_Id = Convert.ToInt64(dtt.Rows[rw]["IM_Id"].ToString());
                    mTrans.Prefix__IM_Prefix = dtt.Rows[rw]["IM_Prefix"].ToString();
                    mTrans.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtt.Rows[rw]["IM_Charges05Amt"].ToString());
                    // DBNull.ToString() returns an empty string, so this test also skips null
                    // taxable values; those rows keep whatever GTaxable the new BaseInvoice starts
                    // with.
                    if (dtt.Rows[rw]["IM_GTaxable"] != null && dtt.Rows[rw]["IM_GTaxable"].ToString() != "")
                    {
                        mTrans.GTaxable__IM_GTaxable = Convert.ToDouble(dtt.Rows[rw]["IM_GTaxable"].ToString());
                    }

                    mTrans.RefAmt__IM_RefAmt = mTrans.GTaxable__IM_GTaxable - mTrans.Charges05Amt__IM_Charges05Amt;
                    // AwayFromZero sends exact halves up in size (2.5 to 3, -2.5 to -3) instead of
                    // to the even neighbour.
                    mTrans.RefAmt__IM_RefAmt = Math.Round(mTrans.RefAmt__IM_RefAmt, 0, MidpointRounding.AwayFromZero);      // For Round off Difference ;  
                    // The update repeats the select's filter, so only a row that still matches
                    // those three conditions is changed.
                    strQ = " update  purchase_master set IM_RefAmt = " + mTrans.RefAmt__IM_RefAmt + "  where IM_Id = " + mTrans.Id__IM_Id + " and  IM_TaxTypeId = 10 and IM_remarks3 ='UnRegistered' and IM_ReverseCharge = 'T'  ; ";
                    MySqlCommand cmd = new MySqlCommand(strQ, cn);
                    cmd.ExecuteNonQuery();
                 
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves a commission bill and returns its id, a Save result other than 1, or 0 after a
        /// caught exception. "New" assigns record and bill ids and saves the master and then each
        /// item row. "Edit" resaves the master, replaces all item rows, and redoes the reference
        /// and voucher entries. With any other SaveFlag neither branch runs, 0 is returned, and
        /// UpdateId_Invoice is still called for the bill's current Id.
        /// </summary>
        public Int64 Save_AgentComm_GST(BaseInvoice ObjInvoice, string strSalesPurchaseFlag)
        {

            try
            {
                AmiData ObjAmiData = new AmiData();
                List<Item> ItemDetail = new List<Item>();

                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                Int64 Ret = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);


                    // GetRecId must run first because GetId takes the new record id to build the
                    // bill id, which every item row then carries.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is set from BillAmt before the master is saved, so the
                    // stored row carries it.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    // Master and item objects go through the same ObjAmiDL.Save, so both are
                    // passed as AmiData.
                    ObjAmiData = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    Ret = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // A Save result of exactly 1 is turned into the bill id; any other value is
                    // kept as returned, and only a positive one lets the item rows be saved.
                    if (Ret == 1)
                    {
                        Ret = Convert.ToInt64(InvoiceId);
                    }
                    if (Ret > 0)
                    {
                        // The cast needs ObjInvoice to be a Purchase; otherwise it throws after
                        // the master is already saved, and the method returns 0.
                        Purchase ObjInvoiceTrans = (Purchase)ObjInvoice;
                        // Ret ends as the result of the last item save (1 mapped to the bill id),
                        // or stays the master result when there are no items.
                        for (int i = 0; i < ObjInvoiceTrans.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoiceTrans.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjInvoiceTrans.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjAmiData = ObjInvoiceTrans.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            Ret = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (Ret == 1)
                            {
                                Ret = Convert.ToInt64(InvoiceId);
                            }
                        }

                    }

                    // Reference and voucher entries are posted only when the INI key reads "T"; a
                    // missing key yields "F" and skips them.
                    string flag01 = INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNew", "VoucherreferenceSaveFlag", "F");
                    if (flag01.ToString() == "T")
                    {

                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // Both postings take the bill by ref, so they may replace ObjInvoice, and
                        // later steps use whatever it then refers to.
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                        LogMessage = "      Success Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        Save_JobworkToVoucher_WithCharges(ref ObjInvoice, "New", "Commission", true);

                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }

                    // The TDS reference depends only on a Charges05 account being set, not on the
                    // INI flag.
                    if (ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                    {
                        Save_PurchaseToreference_TDS(ref ObjInvoice, "New");
                    }
                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // Edit keeps the existing Id and record id; only the amount in words is
                    // refreshed before the master is resaved.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;

                    Ret = ObjAmiDL.Save(ObjAmiData);

                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    if (Ret == 1)
                    {
                        Ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    cn = objCmp.ConnectForReader(0);
                    if (Ret > 0)
                    {
                        // This must run before the item rows are deleted: it reads IT_RefId from
                        // those rows to reset IM_CommId to 0, and after the delete it would find
                        // none.
                        UpdateId_Invoice(ObjInvoice.Id__IM_Id, "Delete", strSalesPurchaseFlag);
                        // All stored item rows for the bill are removed and rebuilt from the
                        // in-memory list, so lines dropped in the edit disappear.
                        string strQ = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmd2 = new MySqlCommand(strQ, cn);
                        cmd2.ExecuteNonQuery();


                        Purchase ObjInvoiceTrans = (Purchase)ObjInvoice;

                        for (int i = 0; i < ObjInvoiceTrans.InvoiceItemDetail.Count; i++)
                        {
                            // Each kept line is marked "New" because its old row was just deleted.
                            ObjInvoiceTrans.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInvoiceTrans.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjAmiData = ObjInvoiceTrans.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            Ret = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (Ret == 1)
                            {
                                Ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    // The old "P" reference and voucher entries are removed before new ones are
                    // posted, so an edit does not add a second set.
                    string flag01 = INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNew", "VoucherreferenceSaveFlag", "");
                    if (flag01.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        Save_PurchaseToreference(ref ObjInvoice, "New");
                        LogMessage = "      Suceess.... Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        Save_JobworkToVoucher_WithCharges(ref ObjInvoice, "New", "Commission", true);
                        LogMessage = "Success .... Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);



                    }
                    if (ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                    {
                        Save_PurchaseToreference_TDS(ref ObjInvoice, "New");
                    }

                }

                // Runs after either branch once the item rows exist: it sets IM_CommId to this
                // bill's id on every record named by the bill's IT_RefId values.
                UpdateId_Invoice(ObjInvoice.Id__IM_Id, "New", strSalesPurchaseFlag);

                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                LogMessage = "Return InvoiceId : " + Ret.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                return Ret;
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
        /// Follows the same save sequence as Save_AgentComm_GST, with two differences: it never
        /// posts the TDS reference, and it also updates the challan records listed in the master's
        /// IM_ChallanIds through Previous_CommUpdate. It returns the bill id or Save result, or 0
        /// after a caught exception.
        /// </summary>
        public Int64 Save_AgentComm_GST_ZENVATEC(BaseInvoice ObjInvoice, string strSalesPurchaseFlag)
        {

            try
            {
                AmiData ObjAmiData = new AmiData();
                List<Item> ItemDetail = new List<Item>();

                Int64 Ret = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);


                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjAmiData = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    Ret = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    if (Ret == 1)
                    {
                        Ret = Convert.ToInt64(InvoiceId);
                    }
                    if (Ret > 0)
                    {
                        Purchase ObjInvoiceTrans = (Purchase)ObjInvoice;
                        for (int i = 0; i < ObjInvoiceTrans.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoiceTrans.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjInvoiceTrans.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjAmiData = ObjInvoiceTrans.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            Ret = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (Ret == 1)
                            {
                                Ret = Convert.ToInt64(InvoiceId);
                            }
                        }

                    }

                    string flag01 = INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNew", "VoucherreferenceSaveFlag", "F");
                    if (flag01.ToString() == "T")
                    {

                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        Save_PurchaseToreference(ref ObjInvoice, "New");
                        LogMessage = "      Success Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        Save_JobworkToVoucher_WithCharges(ref ObjInvoice, "New", "Commission", true);

                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }
                    // Called after the master is saved because Previous_CommUpdate reads
                    // IM_ChallanIds from the stored row, which must exist by then.
                    Previous_CommUpdate(ObjInvoice.Id__IM_Id, "New", ObjInvoice.InvoiceNumber__IM_InvoiceNo);
                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;

                    // Clearing runs before the master is overwritten, so it reads the old challan
                    // list and frees challans the edit may have removed; the "New" call at the end
                    // marks the edited list.
                    Previous_CommUpdate(ObjInvoice.Id__IM_Id, "Delete", "0");

                    Ret = ObjAmiDL.Save(ObjAmiData);

                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    if (Ret == 1)
                    {
                        Ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    cn = objCmp.ConnectForReader(0);
                    if (Ret > 0)
                    {
                        UpdateId_Invoice(ObjInvoice.Id__IM_Id, "Delete", strSalesPurchaseFlag);
                        string strQ = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmd2 = new MySqlCommand(strQ, cn);
                        cmd2.ExecuteNonQuery();


                        Purchase ObjInvoiceTrans = (Purchase)ObjInvoice;

                        for (int i = 0; i < ObjInvoiceTrans.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoiceTrans.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInvoiceTrans.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjAmiData = ObjInvoiceTrans.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            Ret = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (Ret == 1)
                            {
                                Ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    string flag01 = INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNew", "VoucherreferenceSaveFlag", "");
                    if (flag01.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        Save_PurchaseToreference(ref ObjInvoice, "New");
                        LogMessage = "      Success Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        Save_JobworkToVoucher_WithCharges(ref ObjInvoice, "New", "Commission", true);
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);





                    }
                    // Runs whether or not the INI flag is set, marking the challans now stored on
                    // the bill with its invoice number.
                    Previous_CommUpdate(ObjInvoice.Id__IM_Id, "New", ObjInvoice.InvoiceNumber__IM_InvoiceNo);

                }


                UpdateId_Invoice(ObjInvoice.Id__IM_Id, "New", strSalesPurchaseFlag);

                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                LogMessage = "Return InvoiceId : " + Ret.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                return Ret;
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
        /// Reads IM_ChallanIds from the bill row Id. "New" marks every listed record with
        /// IM_CommFlag 'T', IM_CommRcvd '1' and IM_ChallanNo set to InvoiceNo. Any other flag
        /// resets them to 'F', '0' and an empty challan number. When the bill has no challan ids,
        /// or no row matches Id, nothing is updated. For example, "12, 15" updates records 12 and
        /// 15.
        /// </summary>
        public void Previous_CommUpdate(Int64 Id, string SaveFlag, string InvoiceNo)
        {
            string strQry;
            MySqlCommand cmd;
            MySqlDataReader dr;
            string chal_ids = "";
            try
            {
                cn = objCmp.ConnectForReader(0);
                strQry = "select * from  purchase_master where IM_Id = " + Id;
                cmd = new MySqlCommand(strQry, cn);
                dr = cmd.ExecuteReader();
                // If several rows came back, the last non-empty IM_ChallanIds would win.
                while (dr.Read())
                {
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        chal_ids = dr["IM_ChallanIds"].ToString();
                    }

                }
                if (SaveFlag == "New")
                {
                    if (chal_ids != null && chal_ids.Length > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        cmd = new MySqlCommand();
                        // The ids are bound as parameters and only the generated placeholder names
                        // are put into the IN list.
                        string idList = AddIdParameters(cmd, chal_ids);
                        strQry = "update purchase_master set IM_CommFlag = 'T',IM_CommRcvd = '1',IM_ChallanNo = @InvoiceNo  where IM_Id in (" + idList + ")";
                        cmd.CommandText = strQry;
                        cmd.Connection = cn;
                        // Named parameters match by name, so adding @InvoiceNo after the id
                        // parameters does not matter.
                        cmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo);
                        cmd.ExecuteNonQuery();
                    }
                }
                else
                {
                    if (chal_ids != null && chal_ids.Length > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        cmd = new MySqlCommand();
                        string idList = AddIdParameters(cmd, chal_ids);
                        strQry = "update purchase_master set IM_CommFlag = 'F',IM_CommRcvd = '0',IM_ChallanNo = ''  where IM_Id in (" + idList + ")";
                        cmd.CommandText = strQry;
                        cmd.Connection = cn;
                        cmd.ExecuteNonQuery();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static string AddIdParameters(MySqlCommand cmd, string idCsv)
        {
            string[] ids = idCsv.Split(',');
            List<string> names = new List<string>();
            for (int k = 0; k < ids.Length; k++)
            {
                string name = "@ChalId" + k;
                names.Add(name);
                cmd.Parameters.AddWithValue(name, ids[k].Trim());
            }
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// For each IT_RefId in the bill's purchase_transaction rows, sets IM_CommId on that record
        /// to the bill's Id when StrFlag is "New", or to 0 for any other flag. The table is
        /// purchase_master for "P" and invoice_master otherwise, while the lookup always reads
        /// purchase_transaction. With no item rows nothing changes; a repeated IT_RefId updates the
        /// same record twice to the same value.
        /// </summary>
        public void UpdateId_Invoice(Int64 Id, string StrFlag, string StrSalesPurchaseFlag)
        {
            try
            {
                string tableName = "invoice_master";
                if (StrSalesPurchaseFlag == "P")
                {
                    tableName = "purchase_master";
                }
                string strQry = " select IT_RefId from purchase_transaction where IT_Id = " + Id + " ";
                cn = objCmp.ConnectForReader(0);

                MySqlDataAdapter da = new MySqlDataAdapter(strQry, cn);
                DataTable dtt = new DataTable();
                da.Fill(dtt);

                for (int i = 0; i < dtt.Rows.Count; i++)
                {
                    string IM_Id = dtt.Rows[i]["IT_RefId"].ToString();

                    // The bill id is a number concatenated into the text, while each reference id
                    // is bound as @RefId.
                    strQry = " update " + tableName + " set IM_CommId = " + Id + " where IM_Id = @RefId";
                    if (StrFlag != "New")
                    {

                        strQry = " update " + tableName + " set IM_CommId = 0 where IM_Id = @RefId";

                    }
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand oCmd = new MySqlCommand(strQry, cn);
                    oCmd.Parameters.AddWithValue("@RefId", IM_Id);
                    oCmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
