/*
 * Loads one purchase invoice by id into a Purchase object, and separately reads an account's
 * contact person into an AccountDetail. Read_PurchaseVatType runs one joined query over
 * purchase_master and its lookup tables and copies each column into the matching property. It then
 * adds received and pending amounts from Read_TotalReceived_AmountBy_InvoiceId and fills the
 * invoice lines through Read_Transaction_Data_Purchase. Both methods open a reader connection
 * through objCmp into the shared cn field. On any exception they show the error in a message box,
 * write it to oGlobal's exception log and return null.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using ABM6_Account;
using ABM6_Item;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Challan;
using ABM6_Voucher;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        public Purchase Read_PurchaseVatType(Int64 Id)
        {
            // The try covers connecting, running the query and every conversion, so one bad column
            // value anywhere makes the whole call return null instead of a partly filled object.
            try
            {
                // cn is a field of the class, so each call replaces whatever connection it held
                // before.
                cn = objCmp.ConnectForReader();
                Purchase obj = new Purchase();
                string query = "";

                // IM.* brings every purchase_master column. The joined names are given aliases
                // (TaxType, InvType, CustName, SalesAccName, Tax1AccName, Tax2AccName and others)
                // because account_master is joined five times and its AM_AccName column would
                // otherwise clash.
                query += "select  IM.*,TT.z_taxtype TaxType,IT.Z_InvType InvType, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName, " +
                    " AM2.AM_AccName AgentName, AM3.AM_AccName Tax1AccName, AM4.AM_AccName Tax2AccName, AD.AD_City City  ";
                // The tables are listed with commas, so together with the WHERE conditions they
                // act as inner joins.
                query += " from  purchase_master IM ,z_taxtype TT,z_invoicetype IT,account_master AM , account_master AM1 , " +
                    " account_detail AD , account_master AM2, account_master AM3, account_master AM4 ";
                // Every foreign key here must match a row: customer, sales account, agent, both
                // tax accounts, the customer's account_detail, tax type and invoice type. If any
                // one has no match, the query returns no row and the caller gets an object with
                // default values.
                query += " where  IM.IM_TaxTypeId=TT.Z_Id and  IM.IM_InvoiceTypeId=IT.Z_Id and  IM.IM_CustId = AM.AM_AccId " +
                    " and  IM.IM_SalesAccId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId  and  IM.IM_CustId = AD.AD_AccId " +
                    " and  IM.IM_Tax1AccId = AM3.AM_AccId and  IM.IM_Tax2AccId = AM4.AM_AccId  ";
                // Id is an Int64, so only digits and an optional minus sign are appended to the
                // SQL text.
                query = query + " and IM.IM_Id =" + Id;

                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader rs = cmd.ExecuteReader();
                // The loop copies every returned row into the same obj, so the last row wins. That
                // can matter if account_detail holds several rows for one customer. With no rows,
                // obj keeps its default values and is still passed on to the line reader below.
                while (rs.Read())
                {
                    // Each value is turned into a string and then converted. A database NULL
                    // prints as an empty string, and Convert.ToInt32 or Convert.ToInt64 throws on
                    // an empty string, so a NULL in any unguarded numeric column ends in the catch
                    // block.
                    obj.Id__IM_Id = Convert.ToInt64(rs["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(rs["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(rs["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(rs["IM_UserId"].ToString());
                    obj.Type__IM_Type = rs["IM_Type"].ToString();

                    // The empty-string test is what catches a database NULL, because
                    // DBNull.ToString() returns "". The name is copied only when the id is
                    // present, so TaxTypeName keeps its default otherwise.
                    if ((rs["IM_TaxTypeId"] != null) && rs["IM_TaxTypeId"].ToString() != "")
                    {
                        obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(rs["IM_TaxTypeId"].ToString());
                        obj.TaxTypeName = rs["TaxType"].ToString();
                    }
                    // Same guard as the tax type: the invoice type name is set only when the id
                    // column holds a value.
                    if ((rs["IM_InvoiceTypeId"] != null) && rs["IM_InvoiceTypeId"].ToString() != "")
                    {
                        obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(rs["IM_InvoiceTypeId"].ToString());
                        obj.InvoiceTypeName = rs["InvType"].ToString();
                    }

                    obj.Prefix__IM_Prefix = rs["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = rs["IM_Suffix"].ToString();
                    // InvNo is the numeric invoice counter, while IM_InvoiceNo below is read as
                    // text and kept separately.
                    obj.InvNo__IM_InvNo = Convert.ToInt32(rs["IM_InvNo"].ToString());
                    // Date columns are guarded like the type ids. Convert.ToDateTime(string)
                    // parses with the current culture, so the printed date format must be one that
                    // culture can read back.
                    if ((rs["IM_Date"] != null) && rs["IM_Date"].ToString() != "")
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(rs["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = rs["IM_InvoiceNo"].ToString();
                    if ((rs["IM_EntryDate"] != null) && rs["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(rs["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = rs["IM_OrderNo"].ToString();
                    if ((rs["IM_OrderDate"] != null) && rs["IM_OrderDate"].ToString() != "")
                    {
                        obj.OrderDate__IM_OrderDate = Convert.ToDateTime(rs["IM_OrderDate"].ToString());
                    }
                    obj.ChallanNo__IM_ChallanNo = rs["IM_ChallanNo"].ToString();
                    if ((rs["IM_ChallanDate"] != null) && rs["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rs["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = rs["IM_LRNo"].ToString();
                    if ((rs["IM_LRDate"] != null) && rs["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(rs["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = rs["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = rs["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = rs["IM_BaleNo"].ToString();
                    // NoOfBale has no NULL guard, so an empty value throws and the method returns
                    // null.
                    obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(rs["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = rs["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(rs["IM_CPartyId"].ToString());
                    // The party's name is fetched by id through GetAgentName in a separate call
                    // for each row, rather than from the joined query.
                    obj.PartyNameCustomer = GetAgentName(obj.PartyId__IM_CPartyId);
                    obj.CustomerId__IM_CustId = Convert.ToInt32(rs["IM_CustId"].ToString());
                    // CustName comes from the AM join on IM_CustId, so it always matches
                    // CustomerId as read in the line above.
                    obj.CustName = rs["CustName"].ToString();
                    obj.CustomerAdd__IM_CustAdd = rs["IM_CustAdd"].ToString();

                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(rs["IM_SPartyId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(rs["IM_SuppId"].ToString());
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(rs["IM_SalesAccId"].ToString());
                    obj.SalesAccName = rs["SalesAccName"].ToString();
                    // The tax account ids are guarded for empty values, but the inner join on
                    // IM_Tax1AccId and IM_Tax2AccId means a returned row already has matching ids.
                    if ((rs["IM_Tax1AccId"] != null) && rs["IM_Tax1AccId"].ToString() != "")
                    {
                        obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(rs["IM_Tax1AccId"].ToString());
                        obj.Tax1AccName = rs["Tax1AccName"].ToString();
                    }
                    if ((rs["IM_Tax2AccId"] != null) && rs["IM_Tax2AccId"].ToString() != "")
                    {
                        obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(rs["IM_Tax2AccId"].ToString());
                        obj.Tax2AccName = rs["Tax2AccName"].ToString();
                    }
                    // SalesDrAccId is read with no join and no name lookup; only its id is kept.
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rs["IM_SalesDrAccId"].ToString());

                    obj.AgentId__IM_AgentId = Convert.ToInt32(rs["IM_AgentId"].ToString());
                    // The agent's name is fetched again through GetAgentName, even though
                    // AgentName is also selected in the query.
                    obj.AgentName = GetAgentName(obj.AgentId__IM_AgentId);
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(rs["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(rs["IM_HasteId"].ToString());
                    obj.TransportName__IM_Transport = rs["IM_Transport"].ToString();
                    obj.From__IM_From = rs["IM_From"].ToString();
                    obj.To__IM_To = rs["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = rs["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = rs["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = rs["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = rs["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = rs["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = rs["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = rs["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = rs["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = rs["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = rs["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = rs["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = rs["IM_Note3"].ToString();

                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rs["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = rs["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = rs["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rs["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = rs["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = rs["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rs["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = rs["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = rs["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rs["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = rs["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = rs["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rs["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = rs["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = rs["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rs["IM_Charges05Amt"].ToString());
                    // The figures come in blocks: TotalAmt01, five charges, TotalAmt02, five
                    // taxes, TotalAmt03, five more charges and so on up to TotalAmt06. Each block
                    // holds a description, a percentage text and an amount.
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rs["IM_TotalAmt02"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = rs["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = rs["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rs["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = rs["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = rs["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rs["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = rs["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = rs["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rs["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = rs["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = rs["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rs["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = rs["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = rs["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rs["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rs["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = rs["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = rs["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rs["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = rs["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = rs["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rs["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = rs["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = rs["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rs["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = rs["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = rs["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rs["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = rs["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = rs["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rs["IM_Charges10Amt"].ToString());
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rs["IM_TotalAmt04"].ToString());
                    // The tax06 to tax10 description properties start with a lowercase "t", unlike
                    // the others, and must be written with that spelling.
                    obj.tax06Desc__IM_Tax06Desc = rs["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = rs["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rs["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = rs["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = rs["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rs["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = rs["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = rs["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rs["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = rs["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = rs["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rs["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = rs["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = rs["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rs["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rs["IM_TotalAmt05"].ToString());
                    obj.Charges11Desc__IM_Charges11Desc = rs["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = rs["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rs["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = rs["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = rs["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rs["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = rs["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = rs["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rs["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = rs["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = rs["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rs["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = rs["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = rs["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rs["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rs["IM_TotalAmt06"].ToString());
                    // RoundOff and BillAmt are read exactly as stored; nothing here recomputes
                    // them from the totals or charges.
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(rs["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(rs["IM_BillAmt"].ToString());

                    ABM6_reference.referenceM objBalData = new ABM6_reference.referenceM(objCmp, oGlobal);
                    // The received totals are looked up by both the invoice id and its IM_Type, so
                    // the same numeric id under another type gives a different result.
                    objBalData = Read_TotalReceived_AmountBy_InvoiceId(obj.Id__IM_Id, obj.Type__IM_Type);
                    obj.ReceivedAmount = objBalData.Amount__R_Amt;
                    obj.ReceivedDate = objBalData.Date__R_Date;
                    obj.ReceivedClear = objBalData.Clear__R_Clear;
                    // PendingAmount is the stored bill amount minus the received total. For
                    // example, a bill of 1180.00 with 500.00 received gives 680.00. It goes
                    // negative if more has been received than billed.
                    obj.PendingAmount = obj.BillAmt__IM_BillAmt - obj.ReceivedAmount;

                    obj.AddInStock__IM_AddInStock = rs["IM_AddInStock"].ToString();
                    // VoucherId is read as Int64 to match the width of the invoice id, while the
                    // other ids use Int32.
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(rs["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(rs["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = rs["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as raw text; any list of challan ids inside it is not
                    // split here.
                    obj.ChallanId__IM_ChallanIds = rs["IM_ChallanIds"].ToString();
                    obj.Paid__IM_Paid = rs["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = rs["IM_Cleared"].ToString();

                }//'---------- for do rs end for invoice mast
                // The reader is closed before the line items are read. A MySqlConnection allows
                // only one open data reader at a time, so a later query on the same connection
                // would fail while this one was open.
                rs.Close();

                // The method is given the Id argument, not obj.Id__IM_Id, and gets obj by ref, so
                // it adds the invoice lines even when no header row was found.
                Read_Transaction_Data_Purchase(ref obj, Id);

                return obj;
            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ <runtime class name> ~  <method name>()  :
                // <error text> Source : <source>". It is stored in the LogMessage field before
                // being shown and logged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                        + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers must check for null, because every failure, whether in connecting, in
                // SQL or in a conversion, ends here.
                return null;
            }
        }

        /// <summary>
        /// Reads the account_detail row for the given account id, but copies only AD_CtPerson1 into
        /// the returned AccountDetail. If the account has no detail row, an object with default
        /// values is returned, not null. If it has several rows, the last row's contact person is
        /// kept. On any error the message is shown, logged through oGlobal, and null is returned.
        /// </summary>
        public AccountDetail Read(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                AccountDetail obj = new AccountDetail();

                // The numeric id is appended straight into the query text, as in the purchase
                // query.
                string query = "select * from  account_detail where AD_AccId=" + Id;

                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    obj.ContactPerson1__AD_CtPerson1 = rs["AD_CtPerson1"].ToString();
                }
                // Closing the reader here frees the shared connection for the next reader opened
                // on it.
                rs.Close();

                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                        + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
