/*
 * Saves agent commission invoices and keeps the invoice rows they settle linked to them.
 * Save_AgentComm_ZENVATEC and Save_AgentComm_Agency each write the invoice master through
 * ObjAmiDL.Save and then save every item row. When the company INI switch is "T", they also post
 * references and vouchers. On edit, the old item rows, references and vouchers are deleted and
 * saved again rather than updated. The ZENVATEC save also calls Previous_CommUpdate and
 * UpdateId_Invoice, which mark or clear the commission flags, the challan number and IM_CommId on
 * the rows named by the invoice's IM_ChallanIds and item IT_RefId values.
 * UpdateId_orderdispatch_transaction copies an invoice id and number onto the matching order
 * dispatch rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.Defination;
using Weldano;
using System.Data.OleDb;
using System.Windows.Forms;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Item;
using LorraTor;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Account;
using ClassLibrary1;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns the saved invoice id, or 0 when SaveFlag is neither "New" nor "Edit" or when any
        /// step throws. ObjAmiDL.Save results of 1 are turned into the invoice id. After the item
        /// loop, the value comes from the last item save. For example, if the master save returns 1
        /// and InvoiceId is 57, and each item save also returns 1, the method returns 57.
        /// </summary>
        public long Save_AgentComm_ZENVATEC(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objAmiData = new AmiData();
                List<Item> List_objItemList = new List<Item>();

                // The flag is read with ToString, so a null SaveFlag throws here and is reported
                // by the catch block, which returns 0.
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                long retInvId = 0;

                // "New" inserts a fresh invoice with a new record and invoice id. "Edit" rewrites
                // an existing one under its current Id__IM_Id. Any other flag skips both branches,
                // but UpdateId_Invoice still runs below.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The record number is chosen per invoice type and year. GetId then builds the
                    // invoice id from the type and that record number, so this call must come
                    // first.
                    ObjInvoice.RecordId__IM_RecId =
                        GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // InvoiceId is a field, not a local. It is used again below to stamp each item
                    // row and to replace a Save result of 1.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);

                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    // The amount in words is computed from BillAmt before saving, so the stored
                    // text matches the saved bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = 
                        AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;


                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The master must be saved before the items, because each item row is stamped
                    // with this invoice id through Id__IT_Id.
                    retInvId = ObjAmiDL.Save(objAmiData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // A result of 1 is read as success without an id. Substituting InvoiceId makes
                    // the return value and the retInvId > 0 test below refer to the new invoice.
                    if (retInvId == 1)
                    {
                        retInvId = Convert.ToInt64( InvoiceId);
                    }

                    if (retInvId > 0)
                    {
                        // The explicit cast throws InvalidCastException if the object is not an
                        // Invoice. The catch block turns that into a return of 0.
                        Invoice ObjNewInvoice = (Invoice)ObjInvoice;
                        for (int SrNo = 0; SrNo < ObjNewInvoice.InvoiceItemDetail.Count; SrNo++)
                        {
                            // Each item is forced to "New" and tied to the master id, so
                            // ObjAmiDL.Save inserts it as a row of this invoice. An empty
                            // InvoiceItemDetail list leaves retInvId at the master id.
                            ObjNewInvoice.InvoiceItemDetail[SrNo].Id__IT_Id = InvoiceId;
                            ObjNewInvoice.InvoiceItemDetail[SrNo].SaveFlag = "New";

                            objAmiData = ObjNewInvoice.InvoiceItemDetail[SrNo];

                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            retInvId = ObjAmiDL.Save(objAmiData);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (retInvId == 1)
                            {
                                retInvId = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    // The default is "F" here. Reference and voucher posting therefore stay off
                    // unless the company INI sets the AgentCommNew key VoucherreferenceSaveFlag to
                    // exactly "T".
                    string StrAgentNoCommInf = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNew",
                            "VoucherreferenceSaveFlag", "F");

                    if (StrAgentNoCommInf.ToString() == "T")
                    {

                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // ObjInvoice is passed by ref, so the reference and voucher routines can
                        // change it. The later calls read Id__IM_Id and
                        // InvoiceNumber__IM_InvoiceNo from whatever it holds afterwards.
                        Save_InvoiceToreference_ForAgentComm(ref ObjInvoice, "New");
                        LogMessage = "      Success Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_ForAgentComm_WithCharges(ref ObjInvoice, "New",true);

                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                    // This marks every invoice listed in this invoice's IM_ChallanIds as
                    // commission received and stores this invoice number as their challan number.
                    Previous_CommUpdate(ObjInvoice.Id__IM_Id, "New", ObjInvoice.InvoiceNumber__IM_InvoiceNo);
                    
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The edit path keeps the existing Id__IM_Id and record id and only refreshes
                    // the amount in words before the master is saved again.
                    ObjInvoice.AmtInWords__IM_AmtInWords =
                       AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmiData = ObjInvoice;
   
                    // This runs before the master save so that the challan ids still stored in the
                    // database, not the edited ones, are read and cleared. The "New" call near the
                    // end of this branch then marks the current list.
                    Previous_CommUpdate(ObjInvoice.Id__IM_Id, "Delete","0");
                    
                    retInvId = ObjAmiDL.Save(objAmiData);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // For an edit, a Save result of 1 is replaced by the existing invoice id, not
                    // the InvoiceId field.
                    if (retInvId == 1)
                    {
                        retInvId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    // This connection is used by the delete command below. UpdateId_Invoice
                    // reconnects on its own.
                    this.cn = this.objCmp.ConnectForReader(0L);

                    if (retInvId > 0)
                    {
                        // This must run before the item rows are deleted, because it reads their
                        // IT_RefId values to reset IM_CommId on the invoices they point to.
                        UpdateId_Invoice(ObjInvoice.Id__IM_Id, "Delete");

                        // All old item rows of this invoice are removed, and each current item is
                        // inserted again as "New". Rows dropped during the edit therefore
                        // disappear, and no stale rows remain.
                        string spqry = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmd = new MySqlCommand(spqry, this.cn);
                        cmd.ExecuteNonQuery();
                       
                        Invoice ObjNewInvoice = (Invoice)ObjInvoice;
                        for (int SrNo = 0; SrNo < ObjNewInvoice.InvoiceItemDetail.Count; SrNo++)
                        {
                            ObjNewInvoice.InvoiceItemDetail[SrNo].SaveFlag = "New";
                            ObjNewInvoice.InvoiceItemDetail[SrNo].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            objAmiData = ObjNewInvoice.InvoiceItemDetail[SrNo];

                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            retInvId = ObjAmiDL.Save(objAmiData);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (retInvId == 1)
                            {
                                retInvId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    // In this edit path the default is an empty string, not "F". A missing key
                    // still compares unequal to "T" and skips the reposting.
                    string StrAgentNoCommInf = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNew",
                                               "VoucherreferenceSaveFlag", "");

                    if (StrAgentNoCommInf.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The old reference and voucher entries are deleted before new ones are
                        // posted with the "New" flag, so edited amounts are not posted twice.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher_Comm(ObjInvoice.Id__IM_Id, "Comm");
                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // After the deletes, the posting is rebuilt from scratch exactly as in the
                        // new-invoice path, including the charges voucher.
                        Save_InvoiceToreference_ForAgentComm(ref ObjInvoice, "New");
                        LogMessage = "      Suceess.... Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_ForAgentComm_WithCharges(ref ObjInvoice, "New",true);

                        LogMessage = "Success .... Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }


                    // This marks the challan invoices listed in the saved master, which may differ
                    // from the list cleared before the save.
                    Previous_CommUpdate(ObjInvoice.Id__IM_Id, "New", ObjInvoice.InvoiceNumber__IM_InvoiceNo);

                }

                // This runs for both branches, after the item rows are saved, so every invoice
                // named by an item's IT_RefId gets IM_CommId set to this invoice id.
                UpdateId_Invoice(ObjInvoice.Id__IM_Id, "New");

                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                LogMessage = "Return InvoiceId : " + retInvId.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                return retInvId;

            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and written to the exception log, and the
                // method returns 0. Callers treat 0 as failure because a real id comes back
                // positive.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }

       
       
        /// <summary>
        /// Reads IM_ChallanIds of invoice Id. With "New" it marks those invoices as commissioned
        /// with IM_CommFlag 'T', IM_CommRcvd '1' and IM_ChallanNo InvoiceNo. Any other flag resets
        /// them to 'F', '0' and empty. If the list is empty or the row is missing, nothing is
        /// updated. Errors are only shown and logged.
        /// </summary>
        public void Previous_CommUpdate(long Id, string SaveFlag, string InvoiceNo)
        {
            try
            {
                string StrQry = "select * from  invoice_master where IM_Id = " + Id ;

                this.cn = this.objCmp.ConnectForReader(0L);

                MySqlCommand cmd = new MySqlCommand(StrQry, this.cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                string challanids = "";

                // If several rows were returned, the last non-empty IM_ChallanIds value would win.
                // An empty or null column leaves challanids as the empty string.
                while (dr.Read())
                {
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        challanids = dr["IM_ChallanIds"].ToString();
                    }
                }
                if (SaveFlag == "New")
                {
                    if (challanids != null && challanids.Length > 0)
                    {
                        // The data reader from the select is never closed. A connection is
                        // requested again before the update, because a MySqlConnection cannot run
                        // another command while a reader is open on it.
                        this.cn = this.objCmp.ConnectForReader(0L);

                        // challanids is placed inside IN (...), so it must be a comma-separated
                        // list of IM_Id values. For example, "12,15" updates invoices 12 and 15.
                        // Only the invoice number is passed as a parameter, and a null number is
                        // stored as an empty string.
                        StrQry = "update invoice_master set IM_CommFlag = 'T',IM_CommRcvd = '1',IM_ChallanNo = @InvoiceNo  where IM_Id in (" + challanids + ")";

                        cmd = new MySqlCommand(StrQry, this.cn);
                        cmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo ?? "");

                        cmd.ExecuteNonQuery();
                    }
                }
                else
                {

                    if (challanids != null && challanids.Length > 0)
                    {
                        this.cn = this.objCmp.ConnectForReader(0L);

                        // This undoes the "New" update on the same listed invoices. The InvoiceNo
                        // argument is not used on this path.
                        StrQry = "update invoice_master set IM_CommFlag = 'F',IM_CommRcvd = '0',IM_ChallanNo = ''  where IM_Id in (" + challanids + ")";

                        cmd = new MySqlCommand(StrQry, this.cn);

                        cmd.ExecuteNonQuery();
                    }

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
        /// For every item row of invoice Id, this updates the invoice named by the row's IT_RefId.
        /// With "New", its IM_CommId is set to Id. With any other flag, it is reset to 0. For
        /// example, invoice 57 with items referring to 12 and 15 sets IM_CommId = 57 on both.
        /// </summary>
        public void UpdateId_Invoice(long Id, string StrFlag)
        {
            try
            {
                string StrQry = " select * from invoice_transaction where IT_Id = "+ Id+" ";
                this.cn = this.objCmp.ConnectForReader(0L);
                MySqlDataAdapter da = new MySqlDataAdapter(StrQry, this.cn);
                DataTable dt = new DataTable();
                // The item rows are loaded fully into a DataTable before any update runs, so the
                // loop needs no open reader while it issues commands.
                da.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string IM_Id = dt.Rows[i]["IT_RefId"].ToString();

                    string StrSql = " update invoice_master set IM_CommId = " + Id + " where IM_Id = @RefId";

                    // Only the exact string "New" links the rows. Everything else, such as
                    // "Delete", clears the link.
                    if(StrFlag != "New")
                    {
                        StrSql = " update invoice_master set IM_CommId = 0 where IM_Id = @RefId";
                    }


                    // A connection is requested for every row. Each update runs as its own
                    // command, with no transaction shown.
                    this.cn = this.objCmp.ConnectForReader(0L);

                    MySqlCommand cmd = new MySqlCommand(StrSql, this.cn);
                    cmd.Parameters.AddWithValue("@RefId", IM_Id);

                    cmd.ExecuteNonQuery();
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
        /// For invoice InvoiceId raised against order OrderId, this writes the invoice id and
        /// invoice number onto each order dispatch row that has the same order id, customer, haste
        /// id and serial number as one of the invoice's item rows.
        /// </summary>
        public void UpdateId_orderdispatch_transaction(long InvoiceId, long OrderId)
        {
            try
            {
                // The join keeps only item rows of this invoice whose master carries this order
                // id. Grouping by IT_SerialNo yields one row per serial number, so each dispatch
                // row set is updated once. With no match, the loop does nothing.
                string StrSql = " select * from invoice_master IM, invoice_transaction IT where IT.IT_Id = IM.IM_Id " +
                                " and IM_Id = "+InvoiceId + " and IM_ORderId = "+ OrderId + " group by IT_SerialNo";

                this.cn = this.objCmp.ConnectForReader(0L);

                MySqlDataAdapter da = new MySqlDataAdapter(StrSql, this.cn);

                DataTable dt = new DataTable();
                da.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string CustId = dt.Rows[i]["IM_CustId"].ToString();
                    string HasteId = dt.Rows[i]["IM_HasteId"].ToString();
                    string InvNo = dt.Rows[i]["IM_InvNo"].ToString();
                    string SerialNo = dt.Rows[i]["IT_SerialNo"].ToString();
                    // The invoice id and order id are numbers written into the text. The invoice
                    // number, customer, haste id and serial come from the query result and are
                    // passed as parameters.
                    string StrQry = " update orderdispatch_transaction  set IT_InvoiceId = " + InvoiceId+ " ,IT_InvNo = @InvNo ";
                    StrQry = StrQry + "  where IT_Id = " + OrderId + " and IT_CustId = @CustId and IT_HasteId = @HasteId and IT_SerialNo = @SerialNo";

                    this.cn = this.objCmp.ConnectForReader(0L);

                    MySqlCommand cmd = new MySqlCommand(StrQry, this.cn);
                    cmd.Parameters.AddWithValue("@InvNo", InvNo);
                    cmd.Parameters.AddWithValue("@CustId", CustId);
                    cmd.Parameters.AddWithValue("@HasteId", HasteId);
                    cmd.Parameters.AddWithValue("@SerialNo", SerialNo);

                    cmd.ExecuteNonQuery();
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
        /// Agency form of the commission save. It writes the master and items like
        /// Save_AgentComm_ZENVATEC, but it does not touch challan flags or IM_CommId. StrType is passed
        /// on to the reference and voucher routines.
        /// </summary>
        public long Save_AgentComm_Agency(BaseInvoice ObjInvoice, string StrType)
        {
            try
            {
                AmiData objAmiData = new AmiData();
                List<Item> List_objItemList = new List<Item>();

                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                long retInvId = 0;

                // The master and items are saved exactly as in the ZENVATEC new path: the record
                // id comes from GetRecId_21, InvoiceId from GetId, each item is stamped with that
                // id, and a Save result of 1 is replaced by the id.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.RecordId__IM_RecId =
                        GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);

                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    ObjInvoice.AmtInWords__IM_AmtInWords =
                        AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;


                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    retInvId = ObjAmiDL.Save(objAmiData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    if (retInvId == 1)
                    {
                        retInvId = Convert.ToInt64(InvoiceId);
                    }

                    // retInvId is overwritten by each item save. If any later Save returned 0, the
                    // value returned at the end would be 0 even though the master was saved.
                    if (retInvId > 0)
                    {
                        Invoice ObjNewInvoice = (Invoice)ObjInvoice;
                        for (int SrNo = 0; SrNo < ObjNewInvoice.InvoiceItemDetail.Count; SrNo++)
                        {
                            ObjNewInvoice.InvoiceItemDetail[SrNo].Id__IT_Id = InvoiceId;
                            ObjNewInvoice.InvoiceItemDetail[SrNo].SaveFlag = "New";

                            objAmiData = ObjNewInvoice.InvoiceItemDetail[SrNo];

                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            retInvId = ObjAmiDL.Save(objAmiData);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (retInvId == 1)
                            {
                                retInvId = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    // The INI section here is AgentCommNewAgency, and the default is "T".
                    // References and vouchers are posted unless the key is set to something other
                    // than "T".
                    string StrAgentNoCommInf = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNewAgency",
                            "VoucherreferenceSaveFlag", "T");

                    if (StrAgentNoCommInf.ToString() == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // Reference entries are skipped for cash invoices, but the voucher is
                        // posted below either way.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                        Save_InvoiceToreference_ForAgentComm_Agency(ref ObjInvoice, "New" , StrType);
                        }
                        LogMessage = "      Success Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_ForAgentComm_Agency(ref ObjInvoice, "New", StrType);
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // The master is saved with SaveFlag still "Edit", under its existing
                    // Id__IM_Id.
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    ObjInvoice.AmtInWords__IM_AmtInWords =
                       AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmiData = ObjInvoice;

                    // Unlike the ZENVATEC edit, this does not clear old challan or IM_CommId links
                    // first. Only the items, references and vouchers are rebuilt.
                    retInvId = ObjAmiDL.Save(objAmiData);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    if (retInvId == 1)
                    {
                        retInvId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    // This connection carries the delete of the old item rows below.
                    this.cn = this.objCmp.ConnectForReader(0L);

                    if (retInvId > 0)
                    {

                        // As in the ZENVATEC edit, the item rows are deleted and saved again rather
                        // than updated.
                        string spqry = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmd = new MySqlCommand(spqry, this.cn);
                        cmd.ExecuteNonQuery();
                        Invoice ObjNewInvoice = (Invoice)ObjInvoice;
                        for (int SrNo = 0; SrNo < ObjNewInvoice.InvoiceItemDetail.Count; SrNo++)
                        {
                            // With the old rows gone, each item is inserted as "New" under the
                            // existing invoice id.
                            ObjNewInvoice.InvoiceItemDetail[SrNo].SaveFlag = "New";
                            ObjNewInvoice.InvoiceItemDetail[SrNo].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            objAmiData = ObjNewInvoice.InvoiceItemDetail[SrNo];

                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            retInvId = ObjAmiDL.Save(objAmiData);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (retInvId == 1)
                            {
                                retInvId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    // The edit path reads the same AgentCommNewAgency key with default "T", so
                    // posting is rebuilt unless the key is changed.
                    string StrAgentNoCommInf = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNewAgency",
                                               "VoucherreferenceSaveFlag", "T");

                    if (StrAgentNoCommInf.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // StrType is passed here in the place the ZENVATEC edit passes the invoice
                        // prefix.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, StrType);
                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher_Comm_Agency(ObjInvoice.Id__IM_Id, "Comm",StrType);
                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // As in the new path, cash invoices get no reference entry, while the
                        // voucher is always posted again.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            Save_InvoiceToreference_ForAgentComm_Agency(ref ObjInvoice, "New", StrType);
                        }
                        LogMessage = "      Suceess.... Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_ForAgentComm_Agency(ref ObjInvoice, "New", StrType);
                        LogMessage = "Success .... Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }
                }



                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                LogMessage = "Return InvoiceId : " + retInvId.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                // Unlike Save_AgentComm_ZENVATEC, no IM_CommId update runs before returning, for
                // any SaveFlag.
                return retInvId;

            }
            catch (Exception ex)
            {
                // On any exception the error is shown and logged, and 0 is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }

        }
    }
}
