/*
 * Copies imported invoice, purchase and transaction records into the database, and reads selected
 * invoices back with their customer accounts. Each save method marks every record "New" and passes
 * it to ObjAmiDL.Save one at a time. The GST invoice path also saves each item line and then posts
 * the invoice to voucher, reference and stock entries through the Save_Invoice* helpers. The read
 * method builds a parameterised MySQL query from a comma-separated id list and fills two parallel
 * lists row by row. Every method catches its own exceptions, builds LogMessage, shows it in a
 * message box and writes it to oGlobal.objLog instead of throwing; the read method then returns
 * null.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using ABM6_Account.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Save Procedemethod

        #region Save Proceedure

        /// <summary>
        /// Saves each invoice in a fixed order: the master record, then its item lines, then the
        /// voucher posting, the party reference (non-cash only) and the stock entry. Every element
        /// must actually be an Invoice, because it is cast to that type. An exception ends the
        /// whole loop, so records saved before it stay saved and the remaining ones are not
        /// attempted.
        /// </summary>
        public void SaveFromAccessToSql_InvoiceMaster_GST(List<BaseInvoice> LstInvoice)
        {
            try
            {
                for (int i = 0; i < LstInvoice.Count; i++)
                {
                    ABM6_Invoice.Defination.Invoice o = new ABM6_Invoice.Defination.Invoice();
                    // The cast throws InvalidCastException for an element that is only a
                    // BaseInvoice, and that lands in the catch block.
                    o = ((ABM6_Invoice.Defination.Invoice)LstInvoice[i]);

                    AmiData r = new AmiData();
                    // SaveFlag and MacId are set on the list item itself, so the caller's objects
                    // change along with the saved rows.
                    LstInvoice[i].SaveFlag = "New";
                    LstInvoice[i].MacId__IM_MacId = oGlobal.MacId;
                    // The amount in words is recomputed from BillAmt here, so any imported value
                    // is replaced.
                    LstInvoice[i].AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(LstInvoice[i].BillAmt__IM_BillAmt, "");
                    r = LstInvoice[i];
                    int Result = ObjAmiDL.Save(r);

                    // Item lines are saved after their master record, and each is flagged "New"
                    // the same way.
                    ABM6_Invoice.Defination.Invoice objInvoice = ((ABM6_Invoice.Defination.Invoice)LstInvoice[i]);
                    for (int j = 0; j < objInvoice.InvoiceItemDetail.Count; j++)
                    {
                        objInvoice.InvoiceItemDetail[j].SaveFlag = "New";
                        r = objInvoice.InvoiceItemDetail[j];
                        Result = ObjAmiDL.Save(r);
                    }

                    BaseInvoice objBase = new BaseInvoice();
                    objBase = LstInvoice[i];
                    // objBase is passed by ref, so the reference call below works with whatever
                    // object the voucher helper leaves in it.
                    Save_InvoiceToVoucher_2019(ref objBase, "New", false, "Sales");

                    // The comparison is exact and case-sensitive, so "cash", "CASH" or null all
                    // take the reference path.
                    if (o.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_InvoiceToreference(ref objBase, "New");
                    }

                    // Stock uses o, the Invoice-typed variable, because a ref argument must match
                    // the parameter type exactly and Save_InvoiceToStockMaster takes an Invoice.
                    Save_InvoiceToStockMaster(ref o, "New", false);

                }
            }
            catch (Exception Ex)
            {
                // For an InvoiceDL instance the message reads like "Err ~ InvoiceDL ~
                // SaveFromAccessToSql_InvoiceMaster_GST()  :   <message> Source : <source>",
                // naming the method that caught the exception.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                // The message box blocks until the user closes it, and the log line is written
                // only after that.
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Saves only the purchase master rows; no item lines, vouchers or stock entries are
        /// written here. As in the invoice path, each row gets SaveFlag "New" and the current
        /// MacId, and the first exception ends the loop.
        /// </summary>
        public void SaveFromAccessToSql_PurchaseMaster(List<Purchase> LstInvoice)
        {
            try
            {
                for (int i = 0; i < LstInvoice.Count; i++)
                {

                    AmiData r = new AmiData();
                    LstInvoice[i].SaveFlag = "New";

                    LstInvoice[i].MacId__IM_MacId = oGlobal.MacId;
                    r = LstInvoice[i];
                    int Result = ObjAmiDL.Save(r);

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Saves invoice transaction rows flagged "New". Unlike the master save methods, it sets no
        /// MacId.
        /// </summary>
        public void SaveFromAccessToSql_InvoiceTansaction(List<InvoiceTransaction> LstInvoice)
        {
            try
            {
                for (int i = 0; i < LstInvoice.Count; i++)
                {

                    AmiData r = new AmiData();
                    LstInvoice[i].SaveFlag = "New";
                    r = LstInvoice[i];
                    int Result = ObjAmiDL.Save(r);

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Works the same way as the invoice transaction save, but for purchase transaction rows,
        /// and it also sets no MacId.
        /// </summary>
        public void SaveFromAccessToSql_PurchaseTansaction(List<PurchaseTransaction> LstInvoice)
        {
            try
            {
                for (int i = 0; i < LstInvoice.Count; i++)
                {

                    AmiData r = new AmiData();
                    LstInvoice[i].SaveFlag = "New";
                    r = LstInvoice[i];
                    int Result = ObjAmiDL.Save(r);

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        

        #endregion

        #endregion

        #region Read

        #region Read Records
        /// <summary>
        /// Returns the invoices whose IM_Id appears in SelectedId and appends each row's customer
        /// account to LstAcc, so the nth returned invoice and the nth account added come from the
        /// same row. LstAcc is not cleared first, so any existing entries stay in front. On any
        /// error the method returns null, and LstAcc keeps the accounts added before the failure.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadAll_SelectedCustomerNum(ref List<ABM6_Account.Account> LstAcc, string SelectedId)
        {
            MySqlDataReader rdr = null;
            try
            {
                // The connection is stored in the shared cn field, not in a local variable.
                cn = objCmp.ConnectForReader(0);

                List<ABM6_Invoice.Defination.Invoice> LstRuc = new List<ABM6_Invoice.Defination.Invoice>();

                // Ids are split on commas with empty parts dropped, so "12,,'15'" gives "12" and
                // "'15'". Each id gets its own placeholder (@SelId0, @SelId1), so the values never
                // enter the SQL text. A null or empty SelectedId gives no placeholders, the query
                // then contains "in ()", MySQL rejects it, and the catch block returns null.
                string[] SelectedIds = (SelectedId ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> IdParams = new List<string>();
                for (int k = 0; k < SelectedIds.Length; k++)
                {
                    IdParams.Add("@SelId" + k);
                }

                string sSQL = "";
                // The inner joins need both an account_master and an account_detail row for the
                // customer, so an invoice without either is not returned.
                sSQL = "select * from ( select AM.*,  AD.*, IM.* from account_master AM ,  account_detail AD , invoice_master IM ";
                sSQL = sSQL + " where  IM.IM_CustId = AM.AM_AccId and  IM.IM_CustId = AD.AD_AccID and  IM.IM_Id in (" + string.Join(",", IdParams) + ") ) A ";

                // Supplier, agent and transport names come from three left joins on
                // account_master, aliased SuppName, AgentName and TransportName. A missing account
                // yields NULL instead of dropping the row.
                sSQL = sSQL + " left join";
                sSQL = sSQL + " (select AM_AccId,AM_AccName SuppName from account_master ) B";
                sSQL = sSQL + " on A.IM_SuppId = B.AM_AccId";

                sSQL = sSQL + " Left Join (select AM_AccId,AM_AccName AgentName from account_master ) C";
                sSQL = sSQL + " on A.IM_AgentId = C.AM_AccId";

                sSQL = sSQL + " Left Join (select AM_AccId,AM_AccName TransportName from account_master ) D";
                sSQL = sSQL + " on A.IM_TransportId = D.AM_AccId";


                MySqlCommand cmd = new MySqlCommand(sSQL, cn);
                for (int k = 0; k < SelectedIds.Length; k++)
                {
                    // Each value is trimmed of spaces and single quotes, so " '15'" is bound as
                    // "15".
                    cmd.Parameters.AddWithValue(IdParams[k], SelectedIds[k].Trim(' ', '\''));
                }
                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    ABM6_Invoice.Defination.Invoice objruc = new ABM6_Invoice.Defination.Invoice();
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();

                    // Numeric columns go through ToString and then Convert. A NULL in IM_Id,
                    // IM_InvNo, IM_TransportId, IM_BillAmt or any numeric account column becomes
                    // an empty string, which throws FormatException and aborts the whole read.
                    objruc.Id__IM_Id = Convert.ToInt64(rdr["IM_Id"].ToString());

                    objruc.Prefix__IM_Prefix = rdr["IM_Prefix"].ToString();
                    objruc.Suffix__IM_Suffix = rdr["IM_Suffix"].ToString();
                    objruc.InvNo__IM_InvNo = Convert.ToInt32(rdr["IM_InvNo"].ToString());

                    // A NULL column reads as DBNull, never null, so it is the empty-string test
                    // that leaves the date at its default.
                    if (rdr["IM_Date"] != null && rdr["IM_Date"].ToString() != "")
                        objruc.Date__IM_Date = Convert.ToDateTime(rdr["IM_Date"].ToString());

                    objruc.CustRefNo__IM_CustRefNo = rdr["IM_CustRefNo"].ToString();

                    objruc.InvoiceNumber__IM_InvoiceNo = rdr["IM_InvoiceNo"].ToString();

                    if (rdr["IM_EntryDate"] != null && rdr["IM_EntryDate"].ToString() != "")
                        objruc.EntryDate__IM_EntryDate = Convert.ToDateTime(rdr["IM_EntryDate"].ToString());

                    objruc.TransportName__IM_Transport = "";


                    objruc.TransportId__IM_TransportId = Convert.ToInt64(rdr["IM_TransportId"].ToString());

                    // A transport account name is used only when IM_TransportId is positive.
                    // Otherwise the free-text IM_Transport column is used. A positive id with no
                    // matching account reads as DBNull and also falls back to IM_Transport.
                    if (objruc.TransportId__IM_TransportId > 0 && !(rdr["TransportName"] is DBNull))
                    {
                        objruc.TransportName__IM_Transport = rdr["TransportName"].ToString();
                    }
                    else
                    {
                        objruc.TransportName__IM_Transport = rdr["IM_Transport"].ToString();
                    }

                    if (rdr["IM_LRDate"] != null && rdr["IM_LRDate"].ToString() != "")
                        objruc.LRDate__IM_LRDate = Convert.ToDateTime(rdr["IM_LRDate"].ToString());

                    objruc.LRNo__IM_LRNo = rdr["IM_LRNo"].ToString();

                    // A supplier or agent with no matching account reads as DBNull, whose string
                    // is empty, so SuppName and AgentName keep their defaults.
                    if (rdr["SuppName"] != null && rdr["SuppName"].ToString() != "")
                        objruc.SuppName = rdr["SuppName"].ToString();

                    objruc.CustName = rdr["AM_AccName"].ToString();

                    if (rdr["AgentName"] != null && rdr["AgentName"].ToString() != "")
                        objruc.AgentName = rdr["AgentName"].ToString();

                    // The WhatsApp number comes from the customer's account_master row.
                    objAcc.WhatsappNo__AM_WhatsappNo = rdr["AM_WhatsappNo"].ToString();

                    objruc.BillAmt__IM_BillAmt = Convert.ToDouble(rdr["IM_BillAmt"].ToString());

                    //***********************************************
                    //Readingvalues For AccountMaster
                    //***********************************************

                    objAcc.Id__AM_AccId = Convert.ToInt32(rdr["AM_AccId"].ToString());
                    objAcc.MacId__AM_MacId = Convert.ToInt32(rdr["AM_MacId"].ToString());
                    objAcc.recordId__AM_RecId = Convert.ToInt32(rdr["AM_RecId"].ToString());
                    objAcc.UserId__AM_UserId = Convert.ToInt32(rdr["AM_UserId"].ToString());
                    objAcc.Code__AM_AccCode = rdr["AM_AccCode"].ToString();
                    objAcc.Name__AM_AccName = rdr["AM_AccName"].ToString();
                    objAcc.DisplayName__AM_AccAlias = rdr["AM_AccAlias"].ToString();
                    objAcc.AccType__AM_AccType = rdr["AM_AccType"].ToString();
                    objAcc.GroupNo__AM_GrpNo = Convert.ToInt32(rdr["AM_GrpNo"].ToString());

                    objAcc.GroupNo__AM_GrpNo = Convert.ToInt32(rdr["AM_GrpNo"].ToString());

                    //***********************************************
                    //Reading Values for Account_Detail
                    //***********************************************

                    objAcc.AccDetails.ContactPerson1__AD_CtPerson1 = rdr["AD_CtPerson1"].ToString();
                    objAcc.AccDetails.ContactPerson2__AD_CtPerson2 = rdr["AD_CtPerson2"].ToString();
                    objAcc.AccDetails.ContactPerson3__AD_CtPerson3 = rdr["AD_CtPerson3"].ToString();
                    // An empty (NULL) check flag is left unset. A longer flag value throws and
                    // aborts the read.
                    if (rdr["AD_CtChk1"].ToString() != "") { objAcc.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(rdr["AD_CtChk1"].ToString()); }
                    if (rdr["AD_CtChk2"].ToString() != "") { objAcc.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(rdr["AD_CtChk2"].ToString()); }
                    if (rdr["AD_CtChk3"].ToString() != "") { objAcc.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(rdr["AD_CtChk3"].ToString()); }
                    if (rdr["AD_CtChk4"].ToString() != "") { objAcc.AccDetails.CtChk4__AD_CtChk4 = Convert.ToChar(rdr["AD_CtChk4"].ToString()); }
                    if (rdr["AD_CtChk5"].ToString() != "") { objAcc.AccDetails.CtChk5__AD_CtChk5 = Convert.ToChar(rdr["AD_CtChk5"].ToString()); }

                    // Mobile numbers start empty and are copied only when the matching check flag
                    // is exactly 'T'. An unset flag or any other character leaves the number
                    // blank.
                    objAcc.AccDetails.CtMob1__AD_CtMob1 = "";
                    objAcc.AccDetails.CtMob2__AD_CtMob2 = "";
                    objAcc.AccDetails.CtMob3__AD_CtMob3 = "";
                    objAcc.AccDetails.CtMob4__AD_CtMob4 = "";
                    objAcc.AccDetails.CtMob5__AD_CtMob5 = "";

                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T')
                    {
                        objAcc.AccDetails.CtMob1__AD_CtMob1 = rdr["AD_CtMob1"].ToString();
                    }

                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T')
                    {
                        objAcc.AccDetails.CtMob2__AD_CtMob2 = rdr["AD_CtMob2"].ToString();
                    }

                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T')
                    {
                        objAcc.AccDetails.CtMob3__AD_CtMob3 = rdr["AD_CtMob3"].ToString();
                    }

                    if (objAcc.AccDetails.CtChk4__AD_CtChk4 == 'T')
                    {
                        objAcc.AccDetails.CtMob4__AD_CtMob4 = rdr["AD_CtMob4"].ToString();
                    }

                    if (objAcc.AccDetails.CtChk5__AD_CtChk5 == 'T')
                    {
                        objAcc.AccDetails.CtMob5__AD_CtMob5 = rdr["AD_CtMob5"].ToString();
                    }

                    // Text columns go through ToString, so a NULL becomes an empty string rather
                    // than null.
                    objAcc.AccDetails.Address1__AD_Address1 = rdr["AD_Address1"].ToString();
                    objAcc.AccDetails.Address2__AD_Address2 = rdr["AD_Address2"].ToString();
                    objAcc.AccDetails.Address3__AD_Address3 = rdr["AD_Address3"].ToString();
                    objAcc.AccDetails.Area__AD_Area = rdr["AD_Area"].ToString();
                    objAcc.AccDetails.City__AD_City = rdr["AD_City"].ToString();
                    objAcc.AccDetails.PinCode__AD_Pin = rdr["AD_Pin"].ToString();
                    objAcc.AccDetails.State__AD_State = rdr["AD_State"].ToString();
                    objAcc.AccDetails.Phone01__AD_Phone_O1 = rdr["AD_Phone_O1"].ToString();
                    objAcc.AccDetails.Phone02__AD_Phone_O2 = rdr["AD_Phone_O2"].ToString();
                    objAcc.AccDetails.Mobile1__AD_Mobile1 = rdr["AD_Mobile1"].ToString();
                    objAcc.AccDetails.Mobile2__AD_Mobile2 = rdr["AD_Mobile2"].ToString();
                    objAcc.AccDetails.PhoneR__AD_Phone_R = rdr["AD_Phone_R"].ToString();
                    objAcc.AccDetails.Fax__AD_Fax = rdr["AD_Fax"].ToString();
                    objAcc.AccDetails.Email__AD_Email = rdr["AD_Email"].ToString();
                    objAcc.AccDetails.Website__AD_Website = rdr["AD_Website"].ToString();


                    // Both lists grow together, one entry per row, which keeps their positions
                    // aligned.
                    LstRuc.Add(objruc);
                    LstAcc.Add(objAcc);
                }
                // The reader is also closed in the finally block if a row fails. The connection
                // from ConnectForReader is never closed here.
                rdr.Close();


                return LstRuc;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Returning null rather than a partial list lets callers tell a failure apart from
                // a selection that matched no rows, which returns an empty list.
                return null;
            }
            finally
            {
                if (rdr != null && !rdr.IsClosed)
                    rdr.Close();
            }

        }

        #endregion

        #endregion
    }
}
