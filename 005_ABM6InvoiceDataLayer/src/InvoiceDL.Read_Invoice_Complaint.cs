/*
 * Reads one invoice_master row for a given Id and copies it onto a single Invoice object. It also
 * brings in values from other tables: the customer name, agent name and customer city, the
 * transporter name, clearing flags from the type 'I' reference row, and the sum of receipts whose
 * R_RefType equals RefType. It opens a reader connection into the class-level cn field, builds one
 * SQL statement, binds RefType as its only parameter and copies every column of each returned row
 * into the same object. It then derives ReceivedClear and PendingAmount from the bill amount and
 * the receipt sum. It depends on objCmp, cn, oGlobal and LogMessage from the rest of the partial
 * class, and reports failures through a message box and the exception log before returning null.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Loads one invoice by Id, with its customer, agent, city, transporter, clearing flags and
        /// the amount received against it. RefType picks which reference rows count as receipts. On
        /// any exception it shows a message box, writes the exception log and returns null. When no
        /// row matches, it returns an Invoice with default field values, not null.
        /// </summary>
        public ABM6_Invoice.Defination.Invoice Read_Invoice_Complaint(long Id ,string RefType)
        {
            // The reader is declared outside the try block so the catch can reach it and close it.
            // It starts as null so that the catch's null test tells whether the failure came
            // before ExecuteReader ran, for example while connecting or building the command.
            MySql.Data.MySqlClient.MySqlDataReader DataReader = null;
            try
            {


                MySql.Data.MySqlClient.MySqlCommand oMySqlCommand;
                // The object is created before any database work. Each row the reader returns
                // writes into this same instance, and a result with no rows returns it untouched.
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();

                // The connection is stored in the shared cn field, not a local variable, and the
                // command built below is bound to that field. This method closes only the reader,
                // never cn itself. The meaning of the argument 0 belongs to ConnectForReader.
                cn = objCmp.ConnectForReader(0);

                string strQry = "";
                // The inner join is wrapped in a derived table named A. The left joins added later
                // can then refer to the invoice's own columns as A.IM_Id and A.IM_TransportId
                // without repeating the inner join's conditions.
                strQry = " select * from ( ";
                // IM.* returns every invoice_master column, and the read loop asks for them by
                // name. The aliases CustName, AgentName and City are also the exact names the loop
                // reads, so renaming any of them here means changing the matching DataReader
                // lookup below, or the indexer throws and the method returns null.
                strQry += "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName  , AD.AD_City City ";
                // account_master appears three times under different aliases: C is matched to the
                // customer id, A to the agent id, and H is not matched to anything. AD is
                // account_detail, matched to the customer id to supply the City column.
                strQry += "  from invoice_master IM , account_master C, account_master A, account_master H ,  account_detail AD ";
                // These are inner joins, so an invoice whose customer has no account_detail row,
                // or whose agent is missing from account_master, returns no row at all. A customer
                // with several account_detail rows returns several rows, and the read loop keeps
                // only the last one. H is listed in the FROM clause but never joined, so every
                // account_master row multiplies the result, and the loop again keeps only the
                // last.
                strQry += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId  " ;
                        // Id is a long, so it is appended as plain digits. For example, Id 42
                        // produces "and IM.IM_Id=42". The filter sits inside derived table A, so A
                        // holds only rows for that one invoice before the outer left joins are
                        // applied.
                        strQry +="     and  IM.IM_Id="+Id;
                // The derived table reuses the letter A, which is also the agent alias inside it.
                // From here on, A.IM_Id and A.IM_TransportId refer to the derived table's columns,
                // not to the agent's account_master row.
                strQry+=" ) A ";
             
                // The R_Id = IM_Id join keeps the invoice row even when no type 'I' reference
                // exists. Several such references would repeat the row, and the loop below would
                // keep the values of the last one.
                strQry+="  left join (select R_ManualClear,R_Clear,R_Id from reference where   R_Type = 'I'  ) R on R.R_Id = A.IM_Id ";
                // RcvdAmt is summed per R_RefId. When no reference row matches, the left join finds
                // nothing, RcvdAmt and R_date are NULL and ReceivedAmount keeps its default. R_date is
                // the latest matching row's date.
                strQry += "  left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId=" + Id + " group by R_RefId ) B on B.R_RefId = A.IM_Id ";

                // This is a left join, so the invoice still loads when IM_TransportId is null or
                // has no matching account. In that case TransportName comes back as DBNull.
                strQry += "  left join (select AM_AccName TransportName,AM_AccId TransportId from account_master ) T on T.TransportId = A.IM_TransportId; ";

                // The command runs the whole statement built above, including its trailing
                // semicolon, on the connection held in cn. Its text has one placeholder, @RefType.
                // The invoice Id is already embedded in the text twice, once inside A and once
                // inside the receipt subquery B.
                oMySqlCommand = new MySql.Data.MySqlClient.MySqlCommand(strQry, cn);
                // The parameter must be named @RefType to match the query text. A null RefType is
                // sent as an empty string, which only matches rows whose R_RefType is an empty
                // string.
                oMySqlCommand.Parameters.AddWithValue("@RefType", RefType ?? "");
                // The reader starts before the first row, so no column can be read until Read
                // returns true. If the query text or a column reference is wrong, the exception is
                // raised here and handled by the catch.
                DataReader = oMySqlCommand.ExecuteReader();

                // Every row overwrites the same object, so only the last row's values survive when
                // the joins return duplicates.
                while (DataReader.Read())
                {
                    // Every value is first turned into text with ToString and then parsed by a
                    // Convert method. Integer columns without the empty-string guard, such as
                    // IM_Id, IM_MacId, IM_RecId and IM_UserId here, must hold a value. A NULL one
                    // turns into "", which the Convert call rejects.
                    oInvoice.Id__IM_Id = System.Convert.ToInt64(DataReader["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = System.Convert.ToInt32(DataReader["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = System.Convert.ToInt32(DataReader["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = System.Convert.ToInt32(DataReader["IM_UserId"].ToString());
                    // Text columns are copied without any guard. A NULL arrives as an empty
                    // string, never as null, so later code can call string methods on these
                    // properties without checking for null.
                    oInvoice.Type__IM_Type = DataReader["IM_Type"].ToString();

                    // The null check alone never catches a database NULL, because the reader
                    // returns DBNull. The empty-string test is what actually skips NULL columns,
                    // since DBNull.ToString() returns "". Columns converted without this guard
                    // throw when they are NULL, and the catch then turns that into a null result.
                    if (DataReader["IM_TaxTypeId"] != null && (DataReader["IM_TaxTypeId"].ToString()) != "")
                    {
                        // When IM_TaxTypeId is NULL, the assignment is skipped and the property
                        // keeps the value the Invoice constructor gave it, or the value from an
                        // earlier row if the query returned more than one.
                        oInvoice.TaxTypeId__IM_TaxTypeId = System.Convert.ToInt32(DataReader["IM_TaxTypeId"].ToString());
                    }
                    if (DataReader["IM_InvoiceTypeId"] != null && (DataReader["IM_InvoiceTypeId"].ToString()) != "")
                    {
                        oInvoice.InvoiceTypeId__IM_InvoiceTypeId = System.Convert.ToInt32(DataReader["IM_InvoiceTypeId"].ToString());
                    }
                    oInvoice.Prefix__IM_Prefix = DataReader["IM_Prefix"].ToString();
                    oInvoice.Suffix__IM_Suffix = DataReader["IM_Suffix"].ToString();
                    oInvoice.StrInvNo__IM_StrInvNo = DataReader["IM_StrInvNo"].ToString();
                    // IM_InvNo is converted without a guard, while the text invoice number on the
                    // previous line needs none. A NULL numeric invoice number therefore ends the
                    // read through the catch, even though the string form would load.
                    oInvoice.InvNo__IM_InvNo = System.Convert.ToInt32(DataReader["IM_InvNo"].ToString());
                    if (DataReader["IM_Date"] != null && (DataReader["IM_Date"].ToString()) != "")
                    {
                        // The date travels as text: the reader's DateTime is printed with the
                        // current culture's default format and parsed back with the same culture.
                        // In that format the date round-trips, but fractional seconds are not
                        // printed and do not survive.
                        oInvoice.Date__IM_Date = System.Convert.ToDateTime(DataReader["IM_Date"].ToString());
                    }
                    if (DataReader["IM_CommFlag"] != null && (DataReader["IM_CommFlag"].ToString()) != "")
                    {
                        // char.Parse accepts a string of exactly one character. For example, "Y"
                        // becomes 'Y', while a stored value of two or more characters throws a
                        // FormatException and the method returns null. The guard only skips NULL,
                        // not longer strings.
                        oInvoice.CommFlag__IM_CommFlag = char.Parse(DataReader["IM_CommFlag"].ToString());
                    }
                    oInvoice.InvoiceNumber__IM_InvoiceNo = DataReader["IM_InvoiceNo"].ToString();
                    if (DataReader["IM_EntryDate"] != null && (DataReader["IM_EntryDate"].ToString()) != "")
                    {
                        oInvoice.EntryDate__IM_EntryDate = System.Convert.ToDateTime(DataReader["IM_EntryDate"].ToString());
                    }
                    oInvoice.OrderNo__IM_OrderNo = DataReader["IM_OrderNo"].ToString();
                    if (DataReader["IM_OrderDate"] != null && (DataReader["IM_OrderDate"].ToString()) != "")
                    {
                        oInvoice.OrderDate__IM_OrderDate = System.Convert.ToDateTime(DataReader["IM_OrderDate"].ToString());
                    }
                    oInvoice.ChallanNo__IM_ChallanNo = DataReader["IM_ChallanNo"].ToString();
                    if (DataReader["IM_ChallanDate"] != null && (DataReader["IM_ChallanDate"].ToString()) != "")
                    {
                        oInvoice.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(DataReader["IM_ChallanDate"].ToString());
                    }
                    oInvoice.LRNo__IM_LRNo = DataReader["IM_LRNo"].ToString();
                    if (DataReader["IM_LRDate"] != null && (DataReader["IM_LRDate"].ToString()) != "")
                    {
                        oInvoice.LRDate__IM_LRDate = System.Convert.ToDateTime(DataReader["IM_LRDate"].ToString());
                    }
                    oInvoice.CustRefNo__IM_CustRefNo = DataReader["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = DataReader["IM_OtherRef"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = DataReader["IM_BaleNo"].ToString();
                    // IM_NoOfBale is parsed as Int32 with no guard. A NULL bale count, or one
                    // holding a fraction such as 2.5, throws and the whole read returns null.
                    oInvoice.NoOFBale__IM_NoOfBale = System.Convert.ToInt32(DataReader["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = DataReader["IM_CashCredit"].ToString();
                    oInvoice.PartyId__IM_CPartyId = System.Convert.ToInt32(DataReader["IM_CPartyId"].ToString());
                    oInvoice.CustomerId__IM_CustId = System.Convert.ToInt32(DataReader["IM_CustId"].ToString());
                    // The string form of Convert.ToBoolean accepts only "True" or "False", in any
                    // letter case and with surrounding spaces. A value that prints as "1" or "0"
                    // throws a FormatException, so this column must come back from the reader as a
                    // boolean or as one of those two words.
                    oInvoice.IsExportIGST__IM_IsExportIGST = System.Convert.ToBoolean(DataReader["IM_IsExportIGST"].ToString());
                    
                    // CustName and City come from the inner joins on C and AD, so they always
                    // carry a value whenever a row is returned at all.
                    oInvoice.CustName = DataReader["CustName"].ToString();
                    oInvoice.City = DataReader["City"].ToString();
                    // IM_CustAdd is the address stored on the invoice row itself. It is separate
                    // from the City read from account_detail on the line above, and the two can
                    // differ.
                    oInvoice.CustomerAdd__IM_CustAdd = DataReader["IM_CustAdd"].ToString();
                    oInvoice.SuppId__IM_SuppId = System.Convert.ToInt32(DataReader["IM_SuppId"].ToString());

                    // TransportId is assigned again further down under the same guard, so a NULL
                    // IM_TransportId leaves it at its default.
                    if (DataReader["IM_TransportId"] != null && (DataReader["IM_TransportId"].ToString()) != "")
                    {
                        oInvoice.TransportId__IM_TransportId = System.Convert.ToInt32(DataReader["IM_TransportId"].ToString());
                    }
                    
                    // IM_SalesAccId is converted without a guard, unlike the two tax account ids
                    // that follow, which keep their defaults when NULL.
                    oInvoice.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(DataReader["IM_SalesAccId"].ToString());
                    if (DataReader["IM_Tax1AccId"] != null && (DataReader["IM_Tax1AccId"].ToString()) != "")
                    {
                        oInvoice.Tax1AccId__IM_Tax1AccId = System.Convert.ToInt32(DataReader["IM_Tax1AccId"].ToString());
                    }
                    if (DataReader["IM_Tax2AccId"] != null && (DataReader["IM_Tax2AccId"].ToString()) != "")
                    {
                        oInvoice.Tax2AccId__IM_Tax2AccId = System.Convert.ToInt32(DataReader["IM_Tax2AccId"].ToString());
                    }
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(DataReader["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = System.Convert.ToInt32(DataReader["IM_AgentId"].ToString());
                    
                    if (DataReader["IM_RateListId"] != null && (DataReader["IM_RateListId"].ToString()) != "")
                    {
                        // RateListId is parsed as Int64, while most other id columns in this block
                        // use Int32. A stored value above Int32.MaxValue loads here but would
                        // overflow in the Int32 conversions.
                        oInvoice.RateListId__IM_RateListId = System.Convert.ToInt64(DataReader["IM_RateListId"].ToString());
                    }
                    
                    // AgentName is the account name matched through IM_AgentId in the inner query.
                    // Because that join is inner, the field is never missing when a row is
                    // returned.
                    oInvoice.AgentName = DataReader["AgentName"].ToString();
                    oInvoice.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(DataReader["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = System.Convert.ToInt32(DataReader["IM_HasteId"].ToString());
                    if (DataReader["IM_TransportId"] != null && (DataReader["IM_TransportId"].ToString()) != "")
                        oInvoice.TransportId__IM_TransportId = System.Convert.ToInt32(DataReader["IM_TransportId"].ToString());
                    // IM_Transport is a free-text column on the invoice row. It goes into
                    // TransportName__IM_Transport, while the account name found through the T join
                    // goes into the separate TransportName property a few lines below.
                    oInvoice.TransportName__IM_Transport = DataReader["IM_Transport"].ToString();
                    // TransportName is reset to an empty string on every row before the
                    // conditional copy below. If more than one row is read, the value from an
                    // earlier row therefore does not carry over.
                    oInvoice.TransportName = "";
                    // The reader never returns C# null for a column, so this test always passes. A
                    // missing transporter still ends up as an empty string, because
                    // DBNull.ToString() returns "".
                    if(DataReader["TransportName"] != null)
                       oInvoice.TransportName = DataReader["TransportName"].ToString();
                    oInvoice.From__IM_From = DataReader["IM_From"].ToString();
                    oInvoice.To__IM_To = DataReader["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = DataReader["IM_DeliveryAt"].ToString();
                    oInvoice.Freight__IM_Freight = DataReader["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = DataReader["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = DataReader["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = DataReader["IM_Insurance"].ToString();
                    oInvoice.Rno__IM_RNo = DataReader["IM_Rno"].ToString();
                    oInvoice.Remarks1__IM_Remarks1 = DataReader["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = DataReader["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = DataReader["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = DataReader["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = DataReader["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = DataReader["IM_Note3"].ToString();
                    // The monetary columns are read in the order the invoice lays them out:
                    // charges 01 to 05, total 02, taxes 01 to 05, total 03, charges 06 to 10,
                    // total 04, taxes 06 to 10, total 05, charges 11 to 15, and total 06. None of
                    // these Amt and TotalAmt reads has a guard, so a NULL in any of them fails the
                    // whole read.
                    oInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(DataReader["IM_TotalAmt01"].ToString());
                    oInvoice.Charges01Desc__IM_Charges01Desc = DataReader["IM_Charges01Desc"].ToString();
                    // Percentage columns are kept as strings and never parsed. Text such as "5%"
                    // or an empty value passes through without error, unlike the Amt column next
                    // to it, which must parse as a number.
                    oInvoice.Charges01Perc__IM_Charges01Perc = DataReader["IM_Charges01Perc"].ToString();
                    oInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(DataReader["IM_Charges01Amt"].ToString());
                    oInvoice.Charges02Desc__IM_Charges02Desc = DataReader["IM_Charges02Desc"].ToString();
                    oInvoice.Charges02Perc__IM_Charges02Perc = DataReader["IM_Charges02Perc"].ToString();
                    oInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(DataReader["IM_Charges02Amt"].ToString());
                    oInvoice.Charges03Desc__IM_Charges03Desc = DataReader["IM_Charges03Desc"].ToString();
                    oInvoice.Charges03Perc__IM_Charges03Perc = DataReader["IM_Charges03Perc"].ToString();
                    oInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(DataReader["IM_Charges03Amt"].ToString());
                    oInvoice.Charges04Desc__IM_Charges04Desc = DataReader["IM_Charges04Desc"].ToString();
                    oInvoice.Charges04Perc__IM_Charges04Perc = DataReader["IM_Charges04Perc"].ToString();
                    oInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(DataReader["IM_Charges04Amt"].ToString());
                    oInvoice.Charges05Desc__IM_Charges05Desc = DataReader["IM_Charges05Desc"].ToString();
                    oInvoice.Charges05Perc__IM_Charges05Perc = DataReader["IM_Charges05Perc"].ToString();
                    oInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(DataReader["IM_Charges05Amt"].ToString());
                    oInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(DataReader["IM_TotalAmt02"].ToString());
                    oInvoice.Tax01Desc__IM_Tax01Desc = DataReader["IM_Tax01Desc"].ToString();
                    oInvoice.Tax01Perc__IM_Tax01Perc = DataReader["IM_Tax01Perc"].ToString();
                    oInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(DataReader["IM_Tax01Amt"].ToString());
                    oInvoice.Tax02Desc__IM_Tax02Desc = DataReader["IM_Tax02Desc"].ToString();
                    oInvoice.Tax02Perc__IM_Tax02Perc = DataReader["IM_Tax02Perc"].ToString();
                    oInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(DataReader["IM_Tax02Amt"].ToString());
                    oInvoice.Tax03Des__IM_Tax03Desc = DataReader["IM_Tax03Desc"].ToString();
                    oInvoice.Tax03Perc__IM_Tax03Perc = DataReader["IM_Tax03Perc"].ToString();
                    oInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(DataReader["IM_Tax03Amt"].ToString());
                    oInvoice.Tax04Desc__IM_Tax04Desc = DataReader["IM_Tax04Desc"].ToString();
                    oInvoice.Tax04Perc__IM_Tax04Perc = DataReader["IM_Tax04Perc"].ToString();
                    oInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(DataReader["IM_Tax04Amt"].ToString());
                    oInvoice.Tax05Desc__IM_Tax05Desc = DataReader["IM_Tax05Desc"].ToString();
                    oInvoice.Tax05Perc__IM_Tax05Perc = DataReader["IM_Tax05Perc"].ToString();
                    oInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(DataReader["IM_Tax05Amt"].ToString());
                    oInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(DataReader["IM_TotalAmt03"].ToString());
                    oInvoice.Charges06Desc__IM_Charges06Desc = DataReader["IM_Charges06Desc"].ToString();
                    oInvoice.Charges06Perc__IM_Charges06Perc = DataReader["IM_Charges06Perc"].ToString();
                    oInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(DataReader["IM_Charges06Amt"].ToString());
                    oInvoice.Charges07Desc__IM_Charges07Desc = DataReader["IM_Charges07Desc"].ToString();
                    oInvoice.Charges07Perc__IM_Charges07Perc = DataReader["IM_Charges07Perc"].ToString();
                    oInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(DataReader["IM_Charges07Amt"].ToString());
                    oInvoice.Charges08Desc__IM_Charges08Desc = DataReader["IM_Charges08Desc"].ToString();
                    oInvoice.Charges08Perc__IM_Charges08Perc = DataReader["IM_Charges08Perc"].ToString();
                    oInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(DataReader["IM_Charges08Amt"].ToString());
                    oInvoice.Charges09Desc__IM_Charges09Desc = DataReader["IM_Charges09Desc"].ToString();
                    oInvoice.Charges09Perc__IM_Charges09Perc = DataReader["IM_Charges09Perc"].ToString();
                    oInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(DataReader["IM_Charges09Amt"].ToString());
                    oInvoice.Charges10Desc__IM_Charges10Desc = DataReader["IM_Charges10Desc"].ToString();
                    oInvoice.Charges10Perc__IM_Charges10Perc = DataReader["IM_Charges10Perc"].ToString();
                    oInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(DataReader["IM_Charges10Amt"].ToString());
                    oInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(DataReader["IM_TotalAmt04"].ToString());
                    oInvoice.tax06Desc__IM_Tax06Desc = DataReader["IM_Tax06Desc"].ToString();
                    oInvoice.Tax06Perc__IM_Tax06Perc = DataReader["IM_Tax06Perc"].ToString();
                    oInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(DataReader["IM_Tax06Amt"].ToString());
                    oInvoice.tax07Desc__IM_Tax07Desc = DataReader["IM_Tax07Desc"].ToString();
                    oInvoice.Tax07Perc__IM_Tax07Perc = DataReader["IM_Tax07Perc"].ToString();
                    oInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(DataReader["IM_Tax07Amt"].ToString());
                    oInvoice.tax08Desc__IM_Tax08Desc = DataReader["IM_Tax08Desc"].ToString();
                    oInvoice.Tax08Perc__IM_Tax08Perc = DataReader["IM_Tax08Perc"].ToString();
                    oInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(DataReader["IM_Tax08Amt"].ToString());
                    oInvoice.tax09Desc__IM_Tax09Desc = DataReader["IM_Tax09Desc"].ToString();
                    oInvoice.Tax09Perc__IM_Tax09Perc = DataReader["IM_Tax09Perc"].ToString();
                    oInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(DataReader["IM_Tax09Amt"].ToString());
                    oInvoice.tax10Desc__IM_Tax10Desc = DataReader["IM_Tax10Desc"].ToString();
                    oInvoice.Tax10Perc__IM_Tax10Perc = DataReader["IM_Tax10Perc"].ToString();
                    oInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(DataReader["IM_Tax10Amt"].ToString());
                    oInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(DataReader["IM_TotalAmt05"].ToString());
                    oInvoice.Charges11Desc__IM_Charges11Desc = DataReader["IM_Charges11Desc"].ToString();
                    oInvoice.Charges11Perc__IM_Charges11Perc = DataReader["IM_Charges11Perc"].ToString();
                    oInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(DataReader["IM_Charges11Amt"].ToString());
                    oInvoice.Charges12Desc__IM_Charges12Desc = DataReader["IM_Charges12Desc"].ToString();
                    oInvoice.Charges12Perc__IM_Charges12Perc = DataReader["IM_Charges12Perc"].ToString();
                    oInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(DataReader["IM_Charges12Amt"].ToString());
                    oInvoice.Charges13Desc__IM_Charges13Desc = DataReader["IM_Charges13Desc"].ToString();
                    oInvoice.Charges13Perc__IM_Charges13Perc = DataReader["IM_Charges13Perc"].ToString();
                    oInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(DataReader["IM_Charges13Amt"].ToString());
                    oInvoice.Charges14Desc__IM_Charges14Desc = DataReader["IM_Charges14Desc"].ToString();
                    oInvoice.Charges14Perc__IM_Charges14Perc = DataReader["IM_Charges14Perc"].ToString();
                    oInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(DataReader["IM_Charges14Amt"].ToString());
                    oInvoice.Charges15Desc__IM_Charges15Desc = DataReader["IM_Charges15Desc"].ToString();
                    oInvoice.Charges15Perc__IM_Charges15Perc = DataReader["IM_Charges15Perc"].ToString();
                    oInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(DataReader["IM_Charges15Amt"].ToString());
                    oInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(DataReader["IM_TotalAmt06"].ToString());
                    // RoundOff is read here unguarded, so a NULL throws, and it is read again with
                    // a guard further down. Both reads give the same value.
                    oInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(DataReader["IM_RndOff"].ToString());
                    // BillAmt is read here because the ReceivedClear and PendingAmount
                    // calculations further down use it. Those calculations must stay after this
                    // assignment and after the receipt sum is read.
                    oInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(DataReader["IM_BillAmt"].ToString());
                    oInvoice.RefAmt__IM_RefAmt = System.Convert.ToDouble(DataReader["IM_RefAmt"].ToString());
                    // The account id for every charge and tax slot is parsed as Int64 without a
                    // guard: fifteen charge accounts, ten tax accounts and then the round-off
                    // account. An unused slot must therefore hold a number such as 0 rather than
                    // NULL, or the read fails.
                    oInvoice.Charges01AccId__IM_Charges01AccId = System.Convert.ToInt64(DataReader["IM_Charges01AccId"].ToString());
                    oInvoice.Charges02AccId__IM_Charges02AccId = System.Convert.ToInt64(DataReader["IM_Charges02AccId"].ToString());
                    oInvoice.Charges03AccId__IM_Charges03AccId = System.Convert.ToInt64(DataReader["IM_Charges03AccId"].ToString());
                    oInvoice.Charges04AccId__IM_Charges04AccId = System.Convert.ToInt64(DataReader["IM_Charges04AccId"].ToString());
                    oInvoice.Charges05AccId__IM_Charges05AccId = System.Convert.ToInt64(DataReader["IM_Charges05AccId"].ToString());
                    oInvoice.Charges06AccId__IM_Charges06AccId = System.Convert.ToInt64(DataReader["IM_Charges06AccId"].ToString());
                    oInvoice.Charges07AccId__IM_Charges07AccId = System.Convert.ToInt64(DataReader["IM_Charges07AccId"].ToString());
                    oInvoice.Charges08AccId__IM_Charges08AccId = System.Convert.ToInt64(DataReader["IM_Charges08AccId"].ToString());
                    oInvoice.Charges09AccId__IM_Charges09AccId = System.Convert.ToInt64(DataReader["IM_Charges09AccId"].ToString());
                    oInvoice.Charges10AccId__IM_Charges10AccId = System.Convert.ToInt64(DataReader["IM_Charges10AccId"].ToString());
                    oInvoice.Charges11AccId__IM_Charges11AccId = System.Convert.ToInt64(DataReader["IM_Charges11AccId"].ToString());
                    oInvoice.Charges12AccId__IM_Charges12AccId = System.Convert.ToInt64(DataReader["IM_Charges12AccId"].ToString());
                    oInvoice.Charges13AccId__IM_Charges13AccId = System.Convert.ToInt64(DataReader["IM_Charges13AccId"].ToString());
                    oInvoice.Charges14AccId__IM_Charges14AccId = System.Convert.ToInt64(DataReader["IM_Charges14AccId"].ToString());
                    oInvoice.Charges15AccId__IM_Charges15AccId = System.Convert.ToInt64(DataReader["IM_Charges15AccId"].ToString());
                    oInvoice.Tax01AccId__IM_Tax01AccId = System.Convert.ToInt64(DataReader["IM_Tax01AccId"].ToString());
                    oInvoice.Tax02AccId__IM_Tax02AccId = System.Convert.ToInt64(DataReader["IM_Tax02AccId"].ToString());
                    oInvoice.Tax03AccId__IM_Tax03AccId = System.Convert.ToInt64(DataReader["IM_Tax03AccId"].ToString());
                    oInvoice.Tax04AccId__IM_Tax04AccId = System.Convert.ToInt64(DataReader["IM_Tax04AccId"].ToString());
                    oInvoice.Tax05AccId__IM_Tax05AccId = System.Convert.ToInt64(DataReader["IM_Tax05AccId"].ToString());
                    oInvoice.Tax06AccId__IM_Tax06AccId = System.Convert.ToInt64(DataReader["IM_Tax06AccId"].ToString());
                    oInvoice.Tax07AccId__IM_Tax07AccId = System.Convert.ToInt64(DataReader["IM_Tax07AccId"].ToString());
                    oInvoice.Tax08AccId__IM_Tax08AccId = System.Convert.ToInt64(DataReader["IM_Tax08AccId"].ToString());
                    oInvoice.Tax09AccId__IM_Tax09AccId = System.Convert.ToInt64(DataReader["IM_Tax09AccId"].ToString());
                    oInvoice.Tax10AccId__IM_Tax10AccId = System.Convert.ToInt64(DataReader["IM_Tax10AccId"].ToString());
                    oInvoice.RndOffAccId__IM_RndOffAccId = System.Convert.ToInt64(DataReader["IM_RndOffAccId"].ToString());
                    // From here the totals use the guarded form. For example, an invoice with NULL
                    // IM_Pcs and IM_Mtrs loads with both properties at their defaults instead of
                    // failing, which the unguarded amount columns above do not allow.
                    if (DataReader["IM_Pcs"] != null && (DataReader["IM_Pcs"].ToString()) != "")
                    {
                        oInvoice.Pcs__IM_Pcs = System.Convert.ToDouble(DataReader["IM_Pcs"].ToString());
                    }
                    if (DataReader["IM_Mtrs"] != null && (DataReader["IM_Mtrs"].ToString()) != "")
                    {
                        oInvoice.Mtrs__IM_Mtrs = System.Convert.ToDouble(DataReader["IM_Mtrs"].ToString());
                    }
                    if (DataReader["IM_GTotalAmt01"] != null && (DataReader["IM_GTotalAmt01"].ToString()) != "")
                    {
                        oInvoice.GTotalAmt01__IM_GTotalAmt01 = System.Convert.ToDouble(DataReader["IM_GTotalAmt01"].ToString());
                    }
                    if (DataReader["IM_GDiscAmt"] != null && (DataReader["IM_GDiscAmt"].ToString()) != "")
                    {
                        oInvoice.GDiscAmt__IM_GDiscAmt = System.Convert.ToDouble(DataReader["IM_GDiscAmt"].ToString());
                    }
                    if (DataReader["IM_GTaxable"] != null && (DataReader["IM_GTaxable"].ToString()) != "")
                    {
                        oInvoice.GTaxable__IM_GTaxable = System.Convert.ToDouble(DataReader["IM_GTaxable"].ToString());
                    }
                    if (DataReader["IM_GIGST"] != null && (DataReader["IM_GIGST"].ToString()) != "")
                    {
                        oInvoice.GIGST__IM_GIGST = System.Convert.ToDouble(DataReader["IM_GIGST"].ToString());
                    }
                    if (DataReader["IM_GSGST"] != null && (DataReader["IM_GSGST"].ToString()) != "")
                    {
                        oInvoice.GSGST__IM_GSGST = System.Convert.ToDouble(DataReader["IM_GSGST"].ToString());
                    }
                    if (DataReader["IM_GCGST"] != null && (DataReader["IM_GCGST"].ToString()) != "")
                    {
                        oInvoice.GCGST__IM_GCGST = System.Convert.ToDouble(DataReader["IM_GCGST"].ToString());
                    }
                    if (DataReader["IM_GST"] != null && (DataReader["IM_GST"].ToString()) != "")
                    {
                        oInvoice.GST__IM_GST = System.Convert.ToDouble(DataReader["IM_GST"].ToString());
                    }
                    if (DataReader["IM_CessAmt"] != null && (DataReader["IM_CessAmt"].ToString()) != "")
                    {
                        oInvoice.CessAmt__IM_CessAmt = System.Convert.ToDouble(DataReader["IM_CessAmt"].ToString());
                    }
                    if (DataReader["IM_GNetAmt"] != null && (DataReader["IM_GNetAmt"].ToString()) != "")
                    {
                        oInvoice.GNetAmt__IM_GNetAmt = System.Convert.ToDouble(DataReader["IM_GNetAmt"].ToString());
                    }
                    if (DataReader["IM_RndOff"] != null && (DataReader["IM_RndOff"].ToString()) != "")
                    {
                        oInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(DataReader["IM_RndOff"].ToString());
                    }
                    if (DataReader["IM_ReverseCharge"] != null && (DataReader["IM_ReverseCharge"].ToString()) != "")
                    {
                        // Unlike the unguarded text columns, a NULL here leaves ReverseCharge at
                        // whatever value it already had, from the constructor or an earlier row,
                        // instead of setting it to an empty string. IM_ChallanIds further down
                        // follows the same pattern.
                        oInvoice.ReverseCharge__IM_ReverseCharge = DataReader["IM_ReverseCharge"].ToString();
                    }
                    oInvoice.VchNo__IM_VchNo = DataReader["IM_VchNo"].ToString();
                    // IM_GRAmt is converted without a guard, while the GR date after it is
                    // guarded. A NULL amount fails the read, but a NULL date only leaves GRDate at
                    // its default.
                    oInvoice.GRAmt__IM_GRAmt = System.Convert.ToDouble(DataReader["IM_GRAmt"].ToString());
                    if (DataReader["IM_GRDate"] != null && (DataReader["IM_GRDate"].ToString()) != "")
                    {
                        oInvoice.GRDate__IM_GRDate = System.Convert.ToDateTime(DataReader["IM_GRDate"].ToString());
                    }
                    oInvoice.GrNo__IM_GrNo = DataReader["IM_GrNo"].ToString();
                    // CommId is parsed as Int64 without a guard, so a NULL commission id ends the
                    // read in the catch.
                    oInvoice.CommId__IM_CommId = System.Convert.ToInt64(DataReader["IM_CommId"].ToString());
                    // ReceivedAmount is set only when a receipt sum exists. Otherwise it stays at
                    // its default, so the pending amount equals the bill amount.
                    if (DataReader["RcvdAmt"] != null && (DataReader["RcvdAmt"].ToString()) != "")
                    {
                        // RcvdAmt is the sum from derived table B. It includes only reference rows
                        // whose R_RefType equals the RefType argument and whose R_RefId equals
                        // this invoice's Id. For example, two receipts of 400 and 600 give 1000.
                        oInvoice.ReceivedAmount = System.Convert.ToDouble(DataReader["RcvdAmt"].ToString());
                        // The date is nested inside the amount check, so it is read only when a
                        // receipt sum exists. A NULL R_date alongside a non-NULL sum, which
                        // happens when every matching row has a NULL date, leaves both date
                        // properties unchanged.
                        if (DataReader["R_date"] != null && (DataReader["R_date"].ToString()) != "")
                        {
                            oInvoice.ReceivedDate = System.Convert.ToDateTime(DataReader["R_date"].ToString());
                            // Both date properties get the same latest receipt date.
                            // RcvdDate__IM_RcvdDate is filled from the reference rows, not from
                            // any invoice_master column.
                            oInvoice.RcvdDate__IM_RcvdDate = System.Convert.ToDateTime(DataReader["R_date"].ToString());
                        }
                    }
                    oInvoice.PackedBy__IM_PackedBy = DataReader["IM_PackedBy"].ToString();

                    // This is an exact double comparison. For example, a bill of 1180.50 against
                    // receipts summing to 1180.4999999 gives "F". Overpayment also gives "F".
                    if (oInvoice.BillAmt__IM_BillAmt == oInvoice.ReceivedAmount)
                        oInvoice.ReceivedClear = "T";
                    else
                        oInvoice.ReceivedClear = "F";
                    
                    // This can be negative when more has been received than billed. For example, a
                    // bill of 1000 with 1200 received gives -200.
                    oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.ReceivedAmount;
                    // AddInStock is read after the pending calculation. This order is harmless,
                    // because none of the properties assigned from here on feed ReceivedClear or
                    // PendingAmount.
                    oInvoice.AddInStock__IM_AddInStock = DataReader["IM_AddInStock"].ToString();
                    // VoucherId is Int64 and PymtDays is Int32, and neither is guarded. Both
                    // columns must hold whole numbers within those ranges for the read to succeed.
                    oInvoice.VoucherId__IM_VoucherId = System.Convert.ToInt64(DataReader["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = System.Convert.ToInt32(DataReader["IM_PymtDays"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = DataReader["IM_PaymentRemarks"].ToString();
                    
                    if (DataReader["IM_ChallanIds"] != null && (DataReader["IM_ChallanIds"].ToString()) != "")
                    {
                        oInvoice.ChallanId__IM_ChallanIds = DataReader["IM_ChallanIds"].ToString();
                    }
                    
                    // Paid and Cleared are copied as raw text from the invoice row. Unlike the
                    // flags at the end of the loop, a NULL here becomes an empty string rather
                    // than "F".
                    oInvoice.Paid__IM_Paid = DataReader["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = DataReader["IM_Cleared"].ToString();
                    
                    if (DataReader["IM_AgentCommPer"] != null && (DataReader["IM_AgentCommPer"].ToString()) != "")
                    {
                        oInvoice.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(DataReader["IM_AgentCommPer"].ToString());
                    }
                    oInvoice.DeliverdBy__IM_DeliverdBy = DataReader["IM_DeliverdBy"].ToString();
                    
                    if (DataReader["IM_DiscPer"] != null && (DataReader["IM_DiscPer"].ToString()) != "")
                    {
                        oInvoice.DiscPer__IM_DiscPer = System.Convert.ToDouble(DataReader["IM_DiscPer"].ToString());
                    }
                    // Chrg1Amt to Chrg9Amt are a separate set of columns from Charges01Amt to
                    // Charges15Amt above, and none of them has a guard. Each must hold a number
                    // for the read to finish.
                    oInvoice.Chrg1Amt__IM_Chrg1Amt = System.Convert.ToDouble(DataReader["IM_Chrg1Amt"].ToString());
                    oInvoice.Chrg2Amt__IM_Chrg2Amt = System.Convert.ToDouble(DataReader["IM_Chrg2Amt"].ToString());
                    oInvoice.Chrg3Amt__IM_Chrg3Amt = System.Convert.ToDouble(DataReader["IM_Chrg3Amt"].ToString());
                    oInvoice.Chrg4Amt__IM_Chrg4Amt = System.Convert.ToDouble(DataReader["IM_Chrg4Amt"].ToString());
                    oInvoice.Chrg5Amt__IM_Chrg5Amt = System.Convert.ToDouble(DataReader["IM_Chrg5Amt"].ToString());
                    oInvoice.Chrg6Amt__IM_Chrg6Amt = System.Convert.ToDouble(DataReader["IM_Chrg6Amt"].ToString());
                    oInvoice.Chrg7Amt__IM_Chrg7Amt = System.Convert.ToDouble(DataReader["IM_Chrg7Amt"].ToString());
                    oInvoice.Chrg8Amt__IM_Chrg8Amt = System.Convert.ToDouble(DataReader["IM_Chrg8Amt"].ToString());
                    oInvoice.Chrg9Amt__IM_Chrg9Amt = System.Convert.ToDouble(DataReader["IM_Chrg9Amt"].ToString());
                    oInvoice.RcvdChallan__IM_RcvdChallan = DataReader["IM_RcvdChallan"].ToString();
                    oInvoice.PackingPaidFlag__IM_PackingPaidFlag = DataReader["IM_PackingPaidFlag"].ToString();
                    // IM_Distance is parsed as a double with no guard, so a NULL distance fails
                    // the read even though the vehicle number next to it can be empty.
                    oInvoice.Distance__IM_Distance = System.Convert.ToDouble(DataReader["IM_Distance"].ToString());
                    oInvoice.vehicleNo__IM_vehicleNo = DataReader["IM_vehicleNo"].ToString();
                    
                    if (DataReader["IM_OrderId"] != null && (DataReader["IM_OrderId"].ToString()) != "")
                    {
                        // OrderId is guarded and parsed as Int64, so an invoice not linked to an
                        // order keeps the default id instead of failing.
                        oInvoice.OrderId__IM_OrderId = System.Convert.ToInt64(DataReader["IM_OrderId"].ToString());
                    }
                    // IM_ManualCLeared is the invoice row's own flag. The reference row's
                    // R_ManualClear, read a few lines below, goes into a different property,
                    // ManualClear, so the invoice and its reference row can report different
                    // states.
                    oInvoice.ManualCLeared__IM_ManualCLeared = DataReader["IM_ManualCLeared"].ToString();
                    // Cleared is read a second time from the same column. The value is unchanged.
                    oInvoice.Cleared__IM_Cleared = DataReader["IM_Cleared"].ToString();
                    // A missing type 'I' reference row leaves R_Clear as NULL, which reads as "".
                    // That case defaults to "F", as do the other flags below.
                    if (DataReader["R_Clear"] != null && (DataReader["R_Clear"].ToString()) != "")
                        oInvoice.Clear = DataReader["R_Clear"].ToString();
                    else
                        oInvoice.Clear = "F";

					// ManualClear comes from the type 'I' reference row matched through join R.
					// When no such row exists, the left join leaves the column NULL and the
					// property becomes "F".
					if (DataReader["R_ManualClear"] != null && (DataReader["R_ManualClear"].ToString()) != "")
						oInvoice.ManualClear = DataReader["R_ManualClear"].ToString();
					else
						oInvoice.ManualClear = "F";

					// The invoice's own IM_RMClear flag follows the same "F" default. Each of
					// these four flags gets a value on every row, whatever the column holds.
					if (DataReader["IM_RMClear"] != null && (DataReader["IM_RMClear"].ToString()) != "")
						oInvoice.RMClear__IM_RMClear = DataReader["IM_RMClear"].ToString();
					else
						oInvoice.RMClear__IM_RMClear = "F";

                    // RndFlag is the last column read. Like the three flags above it, a NULL or
                    // empty value becomes "F" rather than an empty string.
                    if (DataReader["IM_RndFlag"] != null && (DataReader["IM_RndFlag"].ToString()) != "")
                        oInvoice.RndFlag__IM_RndFlag = DataReader["IM_RndFlag"].ToString();
                    else
                        oInvoice.RndFlag__IM_RndFlag = "F";
                }
                // This runs on the success path. If an exception occurs, the catch below closes
                // the reader.
                DataReader.Close();
                // ReceivedClear and PendingAmount are set only inside the loop. A query that
                // returns no rows therefore gives back an invoice whose computed fields also keep
                // their defaults.
                return oInvoice;
            }
            catch (Exception ex)
            {
                // The log line holds the class name, method name, message and source of the
                // exception, separated by tildes. Callers must check the returned invoice for
                // null, because this method returns null on failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the calling thread waits here until the user closes
                // the box. The log write and the null return happen only after that.
                MessageBox.Show(LogMessage);
                // The same text shown to the user is written through the shared logger in oGlobal,
                // so the message box and the log entry always match.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is null when the failure happened before ExecuteReader, such as while
                // connecting or building the command. It is closed only if it was opened and is
                // still open at this point.
                if (DataReader != null && !DataReader.IsClosed)
                    DataReader.Close();
                // Every kind of failure, whether connection, SQL, missing column or value
                // conversion, ends in this same null. The caller cannot tell them apart except
                // through the log text.
                return null;
            }

        }

       
    }
}
