/*
 * Loads one invoice by its id into an Invoice object, together with the names of its linked
 * accounts, the customer's city and email, the name of the transport account, clear flags from a
 * reference row and the total received against it. A single MySQL query joins invoice_master to
 * account_master and account_detail, then left-joins reference data and the transport account. The
 * reader's columns are copied field by field into the object. Nullable columns are guarded and
 * given defaults, while the other columns are converted directly and must hold valid values. The
 * received-clear flag and the pending amount are worked out from the bill amount and the summed
 * receipts. On any exception the error is shown in a message box and logged, and null is returned.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.Common;
using System.Diagnostics.SymbolStore;
using System.Diagnostics.CodeAnalysis;

    namespace ABM6_Invoice.DataLayer
    {
        public partial class InvoiceDL
        {

            /// <summary>
            /// There are three outcomes, and callers must tell them apart. When the query yields a
            /// row, the method returns a filled Invoice. When no row matches Id, it returns an
            /// Invoice holding only its starting values. When any step throws, it returns null. Id
            /// selects the invoice_master row and also limits the summed reference rows to that
            /// invoice. RefType limits which reference rows count towards the received amount.
            /// </summary>
            public ABM6_Invoice.Defination.Invoice Read_Invoice_ReverseNew(Int64 Id, String RefType)
            {
                // Everything from connecting to closing the reader sits inside one try. A failed
                // connection, a SQL error and any failed conversion below all end in the same
                // catch.
                try
                {
                    // The connection is stored in the class field cn rather than in a local. The
                    // command below is built on that field, so this assignment must run before the
                    // command is created.
                    cn = objCmp.ConnectForReader(0);

                    // The object is created before the query runs. If the reader produces no rows,
                    // it is returned unchanged, and any property not set below also keeps its
                    // starting value.
                    ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                    String strSql = "";

                    // The invoice row and its account names form a derived table aliased A. The
                    // later left joins attach to it through A.IM_Id and A.IM_TransportId, and the
                    // reader can then see every column by name.
                    strSql = " select * from ( ";
                    // The aliases CustName, Cust2Name, AgentName, HasteName, City and Email are
                    // the exact names the reader indexes further down. Renaming one here means
                    // renaming it there too, or that read throws.
                    strSql = strSql + "select  IM.*, C.AM_AccName CustName , C2.AM_AccName Cust2Name ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City,AD.AD_Email Email ";
                    strSql = strSql + "  from invoice_master IM , account_master C,account_master C2, account_master A, account_master H ,  account_detail AD ";
                    // These are inner joins. A row comes back only if the customer, second
                    // customer, agent and haste ids all match an account_master row and the
                    // customer also has an account_detail row. For example, an IM_HasteId with no
                    // account gives zero rows, and an empty Invoice is returned. Several
                    // account_detail rows for one customer would give several result rows. Id is
                    // an Int64, so its text is digits with an optional minus sign, and it is
                    // concatenated into the SQL rather than passed as a parameter.
                    strSql = strSql + " where  IM.IM_CustId = C.AM_AccId and IM.IM_Cust2Id = C2.AM_AccId and  IM.IM_CustId = AD.AD_AccId and " +
                                        "  IM.IM_AgentId = A.AM_AccId  and" +
                                        "  IM.IM_HasteId = H.AM_AccId   and" +
                                        "  IM.IM_Id=" + System.Convert.ToInt64(Id);
                    // This closes the derived table. The join conditions below refer to it by the
                    // alias A.
                    strSql = strSql + " ) A ";
	                // This join brings in only reference rows with R_Type 'I' whose R_Id equals
	                // the invoice id, and it supplies R_Clear and R_ManualClear. With no such row,
	                // those columns are NULL and the flags below fall back to "F". With more than
	                // one, the result holds one row per match.
	                strSql = strSql + "  left join (select R_ManualClear,R_Clear,R_Id from reference where   R_Type = 'I'  ) R on R.R_Id = A.IM_Id ";
                    // The sum is grouped by R_RefId. With no matching reference the left join
                    // attaches NULLs, and the received amount below is left as the Invoice starts
                    // with it. For example, references of 300 and 200 give RcvdAmt 500. R_date is
                    // the latest of the summed rows' dates.
                    strSql = strSql + "  left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId=" + Id + " group by R_RefId ) B on B.R_RefId = A.IM_Id ";
	                // The transport name is looked up in account_master by IM_TransportId. Because
	                // this is a left join, a NULL or unmatched transport id leaves TransportName
	                // and TransportId NULL in the row instead of dropping the row.
	                strSql = strSql + "  left join (select AM_AccName TransportName,AM_AccId TransportId from account_master ) T on T.TransportId = A.IM_TransportId; ";

                    MySqlCommand objCmd = new MySqlCommand(strSql, this.cn);
                    // A null RefType is bound as an empty string, so the parameter always has a
                    // value when the query executes.
                    objCmd.Parameters.AddWithValue("@RefType", RefType ?? "");
                    MySqlDataReader objdataReader = objCmd.ExecuteReader();
                    // Each row read overwrites the same object. When the joins produce several
                    // rows, the values from the last row read are the ones returned.
                    while (objdataReader.Read())
                    {
                        // Columns read without a guard must not be NULL. A NULL reads as DBNull,
                        // whose text is empty, and converting an empty string throws
                        // FormatException. Control then jumps to the catch, and the method returns
                        // null.
                        objInvoice.Id__IM_Id = System.Convert.ToInt64(objdataReader["IM_Id"].ToString());
                        // Convert.ToInt32 also throws OverflowException for a number outside the
                        // Int32 range, which likewise ends in the catch. This applies to every
                        // Int32 read below, including the account ids.
                        objInvoice.MacId__IM_MacId = System.Convert.ToInt32(objdataReader["IM_MacId"].ToString());
                        objInvoice.RecordId__IM_RecId = System.Convert.ToInt32(objdataReader["IM_RecId"].ToString());
                        objInvoice.UserId__IM_UserId = System.Convert.ToInt32(objdataReader["IM_UserId"].ToString());
                        objInvoice.Type__IM_Type = objdataReader["IM_Type"].ToString();

                        // This is the guard pattern used throughout. DBNull's text is empty, so
                        // the empty-text test skips the assignment for a NULL column, and the
                        // property keeps its starting value.
                        if (objdataReader["IM_TaxTypeId"] != null && objdataReader["IM_TaxTypeId"].ToString() != "")
                        {
                            objInvoice.TaxTypeId__IM_TaxTypeId = System.Convert.ToInt32(objdataReader["IM_TaxTypeId"].ToString());
                        }

                        if (objdataReader["IM_InvoiceTypeId"] != null && objdataReader["IM_InvoiceTypeId"].ToString() != "")
                        {
                            objInvoice.InvoiceTypeId__IM_InvoiceTypeId = System.Convert.ToInt32(objdataReader["IM_InvoiceTypeId"].ToString());
                        }

                        // Convert.ToBoolean on text accepts only "True" or "False", ignoring case
                        // and surrounding white space. Any other text, such as "1", throws
                        // FormatException.
                        if (objdataReader["IM_IsCancel"] != null && objdataReader["IM_IsCancel"].ToString() != "")
                        {
                            objInvoice.IsCancel__IM_IsCancel = System.Convert.ToBoolean(objdataReader["IM_IsCancel"].ToString());
                        }

                        // The prefix, suffix and string number are copied as text, so a NULL
                        // simply becomes an empty string.
                        objInvoice.Prefix__IM_Prefix = objdataReader["IM_Prefix"].ToString();
                        objInvoice.Suffix__IM_Suffix = objdataReader["IM_Suffix"].ToString();
                        objInvoice.StrInvNo__IM_StrInvNo = objdataReader["IM_StrInvNo"].ToString();

                        // Unlike the text columns above, IM_InvNo is converted to Int32 without a
                        // guard, so a NULL invoice number fails the whole read.
                        objInvoice.InvNo__IM_InvNo = System.Convert.ToInt32(objdataReader["IM_InvNo"].ToString());
                        if (objdataReader["IM_Date"] != null && objdataReader["IM_Date"].ToString() != "")
                        {
                            // The date value is turned into text and parsed back with
                            // Convert.ToDateTime, which reads the text using the current culture's
                            // date format.
                            objInvoice.Date__IM_Date = System.Convert.ToDateTime(objdataReader["IM_Date"].ToString());
                        }
                        if (objdataReader["IM_Time"] != null && objdataReader["IM_Time"].ToString() != "")
                        {
                            objInvoice.Time__IM_Time = System.Convert.ToDateTime(objdataReader["IM_Time"].ToString());
                        }

                        
                        if (objdataReader["IM_CommFlag"] != null && objdataReader["IM_CommFlag"].ToString() != "")
                        {
                            // Convert.ToChar on a string requires exactly one character. A longer
                            // value throws, while a NULL column is skipped by the guard.
                            objInvoice.CommFlag__IM_CommFlag = System.Convert.ToChar(objdataReader["IM_CommFlag"].ToString());
                        }

                        if (objdataReader["IM_SubSalesManId"] != null && objdataReader["IM_SubSalesManId"].ToString() != "")
                        {
                            objInvoice.SubSalesManId__IM_SubSalesManId = System.Convert.ToInt32(objdataReader["IM_SubSalesManId"].ToString());
                        }

                       

                        // These number and reference fields are plain text copies, and each
                        // guarded date beside them is parsed only when present.
                        objInvoice.InvoiceNumber__IM_InvoiceNo = objdataReader["IM_InvoiceNo"].ToString();
                        if (objdataReader["IM_EntryDate"] != null && objdataReader["IM_EntryDate"].ToString() != "")
                        {
                            objInvoice.EntryDate__IM_EntryDate = System.Convert.ToDateTime(objdataReader["IM_EntryDate"].ToString());
                        }
                        objInvoice.OrderNo__IM_OrderNo = objdataReader["IM_OrderNo"].ToString();
                        if (objdataReader["IM_OrderDate"] != null && objdataReader["IM_OrderDate"].ToString() != "")
                        {
                            objInvoice.OrderDate__IM_OrderDate = System.Convert.ToDateTime(objdataReader["IM_OrderDate"].ToString());
                        }
                        objInvoice.ChallanNo__IM_ChallanNo = objdataReader["IM_ChallanNo"].ToString();
                        if (objdataReader["IM_ChallanDate"] != null && objdataReader["IM_ChallanDate"].ToString() != "")
                        {
                            objInvoice.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(objdataReader["IM_ChallanDate"].ToString());
                        }
                        objInvoice.LRNo__IM_LRNo = objdataReader["IM_LRNo"].ToString();
                        if (objdataReader["IM_LRDate"] != null && objdataReader["IM_LRDate"].ToString() != "")
                        {
                            objInvoice.LRDate__IM_LRDate = System.Convert.ToDateTime(objdataReader["IM_LRDate"].ToString());
                        }
			          // The property is set to empty first, so that a NULL column gives an empty
			          // string rather than whatever value the property started with.
			          objInvoice.InvoiceType__IM_InvoiceType ="";
                        if (objdataReader["IM_InvoiceType"] != null && objdataReader["IM_InvoiceType"].ToString() != "")
                        {
                            objInvoice.InvoiceType__IM_InvoiceType = objdataReader["IM_InvoiceType"].ToString();
                        }
                        if (objdataReader["IM_PerformaNo"] != null && objdataReader["IM_PerformaNo"].ToString() != "")
                        {
                             objInvoice.PerformaNo__IM_PerformaNo = System.Convert.ToInt32(objdataReader["IM_PerformaNo"].ToString());
                        }
                        

                        objInvoice.CustRefNo__IM_CustRefNo = objdataReader["IM_CustRefNo"].ToString();
                        objInvoice.OtherRef__IM_OtherRef = objdataReader["IM_OtherRef"].ToString();
                        objInvoice.BaleNo__IM_BaleNo = objdataReader["IM_BaleNo"].ToString();
                        // The bale count is converted to Int64 without a guard, so the column must
                        // hold a number.
                        objInvoice.NoOFBale__IM_NoOfBale = System.Convert.ToInt64(objdataReader["IM_NoOfBale"].ToString());
                        objInvoice.CashCredit__IM_CashCredit = objdataReader["IM_CashCredit"].ToString();
                        objInvoice.PartyId__IM_CPartyId = System.Convert.ToInt32(objdataReader["IM_CPartyId"].ToString());
                        objInvoice.CustomerId__IM_CustId = System.Convert.ToInt32(objdataReader["IM_CustId"].ToString());
                        objInvoice.Customer2Id__IM_Cust2Id = System.Convert.ToInt32(objdataReader["IM_Cust2Id"].ToString());
                        // This boolean is converted without a guard, unlike IM_IsCancel above. It
                        // must hold "True" or "False" text, or the read fails.
                        objInvoice.IsExportIGST__IM_IsExportIGST = System.Convert.ToBoolean(objdataReader["IM_IsExportIGST"].ToString());
                        // These names and contact details come from the joined account rows.
                        // Because the joins are inner joins, these columns are present whenever a
                        // row exists.
                        objInvoice.CustName = objdataReader["CustName"].ToString();
                        objInvoice.Customer2Name = objdataReader["Cust2Name"].ToString();
                        objInvoice.City = objdataReader["City"].ToString();
                        objInvoice.Email = objdataReader["Email"].ToString();
                        objInvoice.RateTypeFlag__IM_RateTypeFlag = objdataReader["IM_RateTypeFlag"].ToString();
                        objInvoice.CustomerAdd__IM_CustAdd = objdataReader["IM_CustAdd"].ToString();
                        objInvoice.SuppId__IM_SuppId = System.Convert.ToInt32(objdataReader["IM_SuppId"].ToString());

                        // A NULL transport id is stored as 0, so after this block TransportId
                        // never keeps its starting value.
                        if (objdataReader["IM_TransportId"] != null && objdataReader["IM_TransportId"].ToString() != "")
                        {
                            objInvoice.TransportId__IM_TransportId = System.Convert.ToInt32(objdataReader["IM_TransportId"].ToString());
                        }
                        else
                        {
                            objInvoice.TransportId__IM_TransportId = 0;
                        }

                        
                        // The sales account and sales debit account ids are unguarded, while the
                        // two tax account ids between them are optional.
                        objInvoice.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(objdataReader["IM_SalesAccId"].ToString());
                        
                        
                        if (objdataReader["IM_Tax1AccId"] != null && objdataReader["IM_Tax1AccId"].ToString() != "")
                        {
                            objInvoice.Tax1AccId__IM_Tax1AccId = System.Convert.ToInt32(objdataReader["IM_Tax1AccId"].ToString());
                        }
                        
                        if (objdataReader["IM_Tax2AccId"] != null && objdataReader["IM_Tax2AccId"].ToString() != "")
                        {
                            objInvoice.Tax2AccId__IM_Tax2AccId = System.Convert.ToInt32(objdataReader["IM_Tax2AccId"].ToString());
                        }
                        

                        objInvoice.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(objdataReader["IM_SalesDrAccId"].ToString());

                        objInvoice.AgentId__IM_AgentId = System.Convert.ToInt32(objdataReader["IM_AgentId"].ToString());

                        if (objdataReader["IM_RateListId"] != null && objdataReader["IM_RateListId"].ToString() != "")
                        {
                            objInvoice.RateListId__IM_RateListId = System.Convert.ToInt64(objdataReader["IM_RateListId"].ToString());
                        }
                        objInvoice.AgentName = objdataReader["AgentName"].ToString();
                        
                        objInvoice.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(objdataReader["IM_SubAgentId"].ToString());

                        objInvoice.HasteId__IM_HasteId = System.Convert.ToInt32(objdataReader["IM_HasteId"].ToString());
                        objInvoice.HasteName = objdataReader["HasteName"].ToString();

                        // This repeats the guarded read above. With a non-empty value it assigns
                        // the same number again, and with NULL it leaves the 0 already set.
                        if (objdataReader["IM_TransportId"] != null && objdataReader["IM_TransportId"].ToString() != "")
                        {
                            objInvoice.TransportId__IM_TransportId = System.Convert.ToInt32(objdataReader["IM_TransportId"].ToString());
                        }
                        // Two transport names are kept. This one is the invoice's own IM_Transport
                        // text, while TransportName below comes from the joined transport account.
                        objInvoice.TransportName__IM_Transport = objdataReader["IM_Transport"].ToString();

                        objInvoice.TransportName = "";
                        // When no account matches IM_TransportId, the left join yields NULL.
                        // DBNull is not null, so this branch still runs and stores its empty text,
                        // and TransportName stays empty.
                        if( objdataReader["TransportName"] != null)
                        {
                            objInvoice.TransportName = objdataReader["TransportName"].ToString();
                        }

                        // On NULL the flag is forced to an empty string rather than kept at its
                        // starting value.
                        if (objdataReader["IM_DeliveryPaidFlag"] != null && objdataReader["IM_DeliveryPaidFlag"].ToString() != "")
                        {
                            objInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = objdataReader["IM_DeliveryPaidFlag"].ToString();

                        }
                        else
                        {
                            objInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";
                        }

                        // These free-text columns are copied with ToString, so a NULL becomes an
                        // empty string and no guard is needed.
                        objInvoice.From__IM_From = objdataReader["IM_From"].ToString();
                        objInvoice.To__IM_To = objdataReader["IM_To"].ToString();
                        objInvoice.DeliveryAt__IM_DeliveryAt = objdataReader["IM_DeliveryAt"].ToString();
                        objInvoice.Freight__IM_Freight = objdataReader["IM_Freight"].ToString();
                        objInvoice.Weight__IM_Weight = objdataReader["IM_Weight"].ToString();
                        objInvoice.Courier__IM_Courier = objdataReader["IM_Courier"].ToString();
                        objInvoice.Insurance__IM_Insurance = objdataReader["IM_Insurance"].ToString();
                        objInvoice.Rno__IM_RNo = objdataReader["IM_Rno"].ToString();
                        objInvoice.Remarks1__IM_Remarks1 = objdataReader["IM_Remarks1"].ToString();
                        objInvoice.Remarks2__IM_Remarks2 = objdataReader["IM_Remarks2"].ToString();
                        objInvoice.Remarks3__IM_Remarks3 = objdataReader["IM_Remarks3"].ToString();
                        objInvoice.Note1__IM_Note1 = objdataReader["IM_Note1"].ToString();
                        objInvoice.Note2__IM_Note2 = objdataReader["IM_Note2"].ToString();
                        objInvoice.Note3__IM_Note3 = objdataReader["IM_Note3"].ToString();
                        objInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(objdataReader["IM_TotalAmt01"].ToString());
                        objInvoice.Charges01Desc__IM_Charges01Desc = objdataReader["IM_Charges01Desc"].ToString();
                        objInvoice.Charges01Perc__IM_Charges01Perc = objdataReader["IM_Charges01Perc"].ToString();
                        objInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(objdataReader["IM_Charges01Amt"].ToString());

                        objInvoice.Charges02Desc__IM_Charges02Desc = objdataReader["IM_Charges02Desc"].ToString();
                        objInvoice.Charges02Perc__IM_Charges02Perc = objdataReader["IM_Charges02Perc"].ToString();
                        objInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(objdataReader["IM_Charges02Amt"].ToString());
                        
                        objInvoice.Charges03Desc__IM_Charges03Desc = objdataReader["IM_Charges03Desc"].ToString();
                        objInvoice.Charges03Perc__IM_Charges03Perc = objdataReader["IM_Charges03Perc"].ToString();
                        objInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(objdataReader["IM_Charges03Amt"].ToString());
                        
                        objInvoice.Charges04Desc__IM_Charges04Desc = objdataReader["IM_Charges04Desc"].ToString();
                        objInvoice.Charges04Perc__IM_Charges04Perc = objdataReader["IM_Charges04Perc"].ToString();
                        objInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(objdataReader["IM_Charges04Amt"].ToString());

                        objInvoice.Charges05Desc__IM_Charges05Desc = objdataReader["IM_Charges05Desc"].ToString();
                        objInvoice.Charges05Perc__IM_Charges05Perc = objdataReader["IM_Charges05Perc"].ToString();
                        objInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(objdataReader["IM_Charges05Amt"].ToString());
                        // The blocks alternate: charges 01 to 05 then TotalAmt02, taxes 01 to 05
                        // then TotalAmt03, charges 06 to 10 then TotalAmt04, and so on. Each total
                        // is copied from its own column, not summed from the amounts just read.
                        objInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(objdataReader["IM_TotalAmt02"].ToString());

                       
                        objInvoice.Tax01Desc__IM_Tax01Desc = objdataReader["IM_Tax01Desc"].ToString();
                        objInvoice.Tax01Perc__IM_Tax01Perc = objdataReader["IM_Tax01Perc"].ToString();
                        objInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(objdataReader["IM_Tax01Amt"].ToString());

                        objInvoice.Tax02Desc__IM_Tax02Desc = objdataReader["IM_Tax02Desc"].ToString();
                        objInvoice.Tax02Perc__IM_Tax02Perc = objdataReader["IM_Tax02Perc"].ToString();
                        objInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(objdataReader["IM_Tax02Amt"].ToString());

                        objInvoice.Tax03Des__IM_Tax03Desc = objdataReader["IM_Tax03Desc"].ToString();
                        objInvoice.Tax03Perc__IM_Tax03Perc = objdataReader["IM_Tax03Perc"].ToString();
                        objInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(objdataReader["IM_Tax03Amt"].ToString());

                        objInvoice.Tax04Desc__IM_Tax04Desc = objdataReader["IM_Tax04Desc"].ToString();
                        objInvoice.Tax04Perc__IM_Tax04Perc = objdataReader["IM_Tax04Perc"].ToString();
                        objInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(objdataReader["IM_Tax04Amt"].ToString());

                        objInvoice.Tax05Desc__IM_Tax05Desc = objdataReader["IM_Tax05Desc"].ToString();
                        objInvoice.Tax05Perc__IM_Tax05Perc = objdataReader["IM_Tax05Perc"].ToString();
                        objInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(objdataReader["IM_Tax05Amt"].ToString());
                        objInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(objdataReader["IM_TotalAmt03"].ToString());

                        // This second group of five charges continues the same pattern:
                        // description and percentage as text, amount as an unguarded double.
                        objInvoice.Charges06Desc__IM_Charges06Desc = objdataReader["IM_Charges06Desc"].ToString();
                        objInvoice.Charges06Perc__IM_Charges06Perc = objdataReader["IM_Charges06Perc"].ToString();
                        objInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(objdataReader["IM_Charges06Amt"].ToString());

                        objInvoice.Charges07Desc__IM_Charges07Desc = objdataReader["IM_Charges07Desc"].ToString();
                        objInvoice.Charges07Perc__IM_Charges07Perc = objdataReader["IM_Charges07Perc"].ToString();
                        objInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(objdataReader["IM_Charges07Amt"].ToString());

                        objInvoice.Charges08Desc__IM_Charges08Desc = objdataReader["IM_Charges08Desc"].ToString();
                        objInvoice.Charges08Perc__IM_Charges08Perc = objdataReader["IM_Charges08Perc"].ToString();
                        objInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(objdataReader["IM_Charges08Amt"].ToString());

                        objInvoice.Charges09Desc__IM_Charges09Desc = objdataReader["IM_Charges09Desc"].ToString();
                        objInvoice.Charges09Perc__IM_Charges09Perc = objdataReader["IM_Charges09Perc"].ToString();
                        objInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(objdataReader["IM_Charges09Amt"].ToString());

                        objInvoice.Charges10Desc__IM_Charges10Desc = objdataReader["IM_Charges10Desc"].ToString();
                        objInvoice.Charges10Perc__IM_Charges10Perc = objdataReader["IM_Charges10Perc"].ToString();
                        objInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(objdataReader["IM_Charges10Amt"].ToString());
                        objInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(objdataReader["IM_TotalAmt04"].ToString());
                        
                        // Taxes 06 to 10 follow the same layout. TotalAmt05 closes this group.
                        objInvoice.tax06Desc__IM_Tax06Desc = objdataReader["IM_Tax06Desc"].ToString();
                        objInvoice.Tax06Perc__IM_Tax06Perc = objdataReader["IM_Tax06Perc"].ToString();
                        objInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(objdataReader["IM_Tax06Amt"].ToString());

                        objInvoice.tax07Desc__IM_Tax07Desc = objdataReader["IM_Tax07Desc"].ToString();
                        objInvoice.Tax07Perc__IM_Tax07Perc = objdataReader["IM_Tax07Perc"].ToString();
                        objInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(objdataReader["IM_Tax07Amt"].ToString());

                        objInvoice.tax08Desc__IM_Tax08Desc = objdataReader["IM_Tax08Desc"].ToString();
                        objInvoice.Tax08Perc__IM_Tax08Perc = objdataReader["IM_Tax08Perc"].ToString();
                        objInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(objdataReader["IM_Tax08Amt"].ToString());

                        objInvoice.tax09Desc__IM_Tax09Desc = objdataReader["IM_Tax09Desc"].ToString();
                        objInvoice.Tax09Perc__IM_Tax09Perc = objdataReader["IM_Tax09Perc"].ToString();
                        objInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(objdataReader["IM_Tax09Amt"].ToString());

                        objInvoice.tax10Desc__IM_Tax10Desc = objdataReader["IM_Tax10Desc"].ToString();
                        objInvoice.Tax10Perc__IM_Tax10Perc = objdataReader["IM_Tax10Perc"].ToString();
                        objInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(objdataReader["IM_Tax10Amt"].ToString());
                        objInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(objdataReader["IM_TotalAmt05"].ToString());
                       
                        // Charges 11 to 15 and TotalAmt06 close the sequence. After them come the
                        // round-off, the bill amount and the reference amount.
                        objInvoice.Charges11Desc__IM_Charges11Desc = objdataReader["IM_Charges11Desc"].ToString();
                        objInvoice.Charges11Perc__IM_Charges11Perc = objdataReader["IM_Charges11Perc"].ToString();
                        objInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(objdataReader["IM_Charges11Amt"].ToString());

                        objInvoice.Charges12Desc__IM_Charges12Desc = objdataReader["IM_Charges12Desc"].ToString();
                        objInvoice.Charges12Perc__IM_Charges12Perc = objdataReader["IM_Charges12Perc"].ToString();
                        objInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(objdataReader["IM_Charges12Amt"].ToString());

                        objInvoice.Charges13Desc__IM_Charges13Desc = objdataReader["IM_Charges13Desc"].ToString();
                        objInvoice.Charges13Perc__IM_Charges13Perc = objdataReader["IM_Charges13Perc"].ToString();
                        objInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(objdataReader["IM_Charges13Amt"].ToString());

                        objInvoice.Charges14Desc__IM_Charges14Desc = objdataReader["IM_Charges14Desc"].ToString();
                        objInvoice.Charges14Perc__IM_Charges14Perc = objdataReader["IM_Charges14Perc"].ToString();
                        objInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(objdataReader["IM_Charges14Amt"].ToString());
                       
                        objInvoice.Charges15Desc__IM_Charges15Desc = objdataReader["IM_Charges15Desc"].ToString();
                        objInvoice.Charges15Perc__IM_Charges15Perc = objdataReader["IM_Charges15Perc"].ToString();
                        objInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(objdataReader["IM_Charges15Amt"].ToString());
                        objInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(objdataReader["IM_TotalAmt06"].ToString());
                        // IM_RndOff is read here without a guard, so a NULL throws at this line
                        // before the guarded read of the same column further down is reached.
                        objInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(objdataReader["IM_RndOff"].ToString());
                        // This bill amount is the value that is later compared with the summed
                        // receipts and from which the pending amount is derived.
                        objInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(objdataReader["IM_BillAmt"].ToString());
                        objInvoice.RefAmt__IM_RefAmt = System.Convert.ToDouble(objdataReader["IM_RefAmt"].ToString());

                        // All fifteen charge account ids, the ten tax account ids and the
                        // round-off account id are read as Int64 without guards, so each column
                        // must hold a number.
                        objInvoice.Charges01AccId__IM_Charges01AccId = System.Convert.ToInt64(objdataReader["IM_Charges01AccId"].ToString());
                        objInvoice.Charges02AccId__IM_Charges02AccId = System.Convert.ToInt64(objdataReader["IM_Charges02AccId"].ToString());
                        objInvoice.Charges03AccId__IM_Charges03AccId = System.Convert.ToInt64(objdataReader["IM_Charges03AccId"].ToString());
                        objInvoice.Charges04AccId__IM_Charges04AccId = System.Convert.ToInt64(objdataReader["IM_Charges04AccId"].ToString());
                        objInvoice.Charges05AccId__IM_Charges05AccId = System.Convert.ToInt64(objdataReader["IM_Charges05AccId"].ToString());
                        objInvoice.Charges06AccId__IM_Charges06AccId = System.Convert.ToInt64(objdataReader["IM_Charges06AccId"].ToString());
                        objInvoice.Charges07AccId__IM_Charges07AccId = System.Convert.ToInt64(objdataReader["IM_Charges07AccId"].ToString());
                        objInvoice.Charges08AccId__IM_Charges08AccId = System.Convert.ToInt64(objdataReader["IM_Charges08AccId"].ToString());
                        objInvoice.Charges09AccId__IM_Charges09AccId = System.Convert.ToInt64(objdataReader["IM_Charges09AccId"].ToString());
                        objInvoice.Charges10AccId__IM_Charges10AccId = System.Convert.ToInt64(objdataReader["IM_Charges10AccId"].ToString());
                        objInvoice.Charges11AccId__IM_Charges11AccId = System.Convert.ToInt64(objdataReader["IM_Charges11AccId"].ToString());
                        objInvoice.Charges12AccId__IM_Charges12AccId = System.Convert.ToInt64(objdataReader["IM_Charges12AccId"].ToString());
                        objInvoice.Charges13AccId__IM_Charges13AccId = System.Convert.ToInt64(objdataReader["IM_Charges13AccId"].ToString());
                        objInvoice.Charges14AccId__IM_Charges14AccId = System.Convert.ToInt64(objdataReader["IM_Charges14AccId"].ToString());
                        objInvoice.Charges15AccId__IM_Charges15AccId = System.Convert.ToInt64(objdataReader["IM_Charges15AccId"].ToString());

                        objInvoice.Tax01AccId__IM_Tax01AccId = System.Convert.ToInt64(objdataReader["IM_Tax01AccId"].ToString());
                        objInvoice.Tax02AccId__IM_Tax02AccId = System.Convert.ToInt64(objdataReader["IM_Tax02AccId"].ToString());
                        objInvoice.Tax03AccId__IM_Tax03AccId = System.Convert.ToInt64(objdataReader["IM_Tax03AccId"].ToString());
                        objInvoice.Tax04AccId__IM_Tax04AccId = System.Convert.ToInt64(objdataReader["IM_Tax04AccId"].ToString());
                        objInvoice.Tax05AccId__IM_Tax05AccId = System.Convert.ToInt64(objdataReader["IM_Tax05AccId"].ToString());
                        objInvoice.Tax06AccId__IM_Tax06AccId = System.Convert.ToInt64(objdataReader["IM_Tax06AccId"].ToString());
                        objInvoice.Tax07AccId__IM_Tax07AccId = System.Convert.ToInt64(objdataReader["IM_Tax07AccId"].ToString());
                        objInvoice.Tax08AccId__IM_Tax08AccId = System.Convert.ToInt64(objdataReader["IM_Tax08AccId"].ToString());
                        objInvoice.Tax09AccId__IM_Tax09AccId = System.Convert.ToInt64(objdataReader["IM_Tax09AccId"].ToString());
                        objInvoice.Tax10AccId__IM_Tax10AccId = System.Convert.ToInt64(objdataReader["IM_Tax10AccId"].ToString());
                        objInvoice.RndOffAccId__IM_RndOffAccId = System.Convert.ToInt64(objdataReader["IM_RndOffAccId"].ToString());


                        // From here on, the pieces, meters and grand-total tax columns are
                        // guarded. A NULL leaves each property at its starting value instead of
                        // failing the read.
                        if (objdataReader["IM_Pcs"] != null && objdataReader["IM_Pcs"].ToString() != "")
                        {
                            objInvoice.Pcs__IM_Pcs = System.Convert.ToDouble(objdataReader["IM_Pcs"].ToString());
                        }

                      
                        if (objdataReader["IM_Mtrs"] != null && objdataReader["IM_Mtrs"].ToString() != "")
                        {
                            objInvoice.Mtrs__IM_Mtrs = System.Convert.ToDouble(objdataReader["IM_Mtrs"].ToString());
                        }

                       

                        if (objdataReader["IM_GTotalAmt01"] != null && objdataReader["IM_GTotalAmt01"].ToString() != "")
                        {
                            objInvoice.GTotalAmt01__IM_GTotalAmt01 = System.Convert.ToDouble(objdataReader["IM_GTotalAmt01"].ToString());
                        }
                        
                        if (objdataReader["IM_GDiscAmt"] != null && objdataReader["IM_GDiscAmt"].ToString() != "")
                        {
                            objInvoice.GDiscAmt__IM_GDiscAmt = System.Convert.ToDouble(objdataReader["IM_GDiscAmt"].ToString());
                        }
                       
                       
                        if (objdataReader["IM_GTaxable"] != null && objdataReader["IM_GTaxable"].ToString() != "")
                        {
                            objInvoice.GTaxable__IM_GTaxable = System.Convert.ToDouble(objdataReader["IM_GTaxable"].ToString());
                        }
                        
                        if (objdataReader["IM_GIGST"] != null && objdataReader["IM_GIGST"].ToString() != "")
                        {
                            objInvoice.GIGST__IM_GIGST = System.Convert.ToDouble(objdataReader["IM_GIGST"].ToString());
                        }

                        
                        if (objdataReader["IM_GSGST"] != null && objdataReader["IM_GSGST"].ToString() != "")
                        {
                            objInvoice.GSGST__IM_GSGST = System.Convert.ToDouble(objdataReader["IM_GSGST"].ToString());
                        }
                       
                       
                        if (objdataReader["IM_GCGST"] != null && objdataReader["IM_GCGST"].ToString() != "")
                        {
                            objInvoice.GCGST__IM_GCGST = System.Convert.ToDouble(objdataReader["IM_GCGST"].ToString());
                        }
                       
                        if (objdataReader["IM_GST"] != null && objdataReader["IM_GST"].ToString() != "")
                        {
                            objInvoice.GST__IM_GST = System.Convert.ToDouble(objdataReader["IM_GST"].ToString());
                        }
                        
                        if (objdataReader["IM_CessAmt"] != null && objdataReader["IM_CessAmt"].ToString() != "")
                        {
                            objInvoice.CessAmt__IM_CessAmt = System.Convert.ToDouble(objdataReader["IM_CessAmt"].ToString());
                        }

                        if (objdataReader["IM_GNetAmt"] != null && objdataReader["IM_GNetAmt"].ToString() != "")
                        {
                            objInvoice.GNetAmt__IM_GNetAmt = System.Convert.ToDouble(objdataReader["IM_GNetAmt"].ToString());
                        }

                        // This is a guarded re-read of IM_RndOff. It can only replace the value
                        // assigned earlier with the same number.
                        if (objdataReader["IM_RndOff"] != null && objdataReader["IM_RndOff"].ToString() != "")
                        {
                            objInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(objdataReader["IM_RndOff"].ToString());
                        }

                        // The reverse-charge value is kept as text and is set only when present.
                        if (objdataReader["IM_ReverseCharge"] != null && objdataReader["IM_ReverseCharge"].ToString() != "")
                        {
                            objInvoice.ReverseCharge__IM_ReverseCharge = objdataReader["IM_ReverseCharge"].ToString();
                        }

                        // CommId is converted to Int64 without a guard.
                        objInvoice.CommId__IM_CommId = System.Convert.ToInt64(objdataReader["IM_CommId"].ToString());

                        if (objdataReader["IM_DeliveryCharges"] != null && objdataReader["IM_DeliveryCharges"].ToString() != "")
                        {
                            objInvoice.DeliveryCharges__IM_DeliveryCharges = System.Convert.ToDouble(objdataReader["IM_DeliveryCharges"].ToString());
                        }


                        if (objdataReader["IM_PackingCharges"] != null && objdataReader["IM_PackingCharges"].ToString() != "")
                        {
                            objInvoice.PackinCharges__IM_PackingCharges = System.Convert.ToDouble(objdataReader["IM_PackingCharges"].ToString());
                        }

                        if (objdataReader["IM_SSComm"] != null && objdataReader["IM_SSComm"].ToString() != "")
                        {
                            objInvoice.SSComm__IM_SSComm = System.Convert.ToDouble(objdataReader["IM_SSComm"].ToString());
                        }

                        // The voucher number is text, GRAmt is an unguarded double and GRDate is
                        // parsed only when present.
                        objInvoice.VchNo__IM_VchNo = objdataReader["IM_VchNo"].ToString();
                        objInvoice.GRAmt__IM_GRAmt = System.Convert.ToDouble(objdataReader["IM_GRAmt"].ToString());
                        if (objdataReader["IM_GRDate"] != null && objdataReader["IM_GRDate"].ToString() != "")
                        {
                            objInvoice.GRDate__IM_GRDate = System.Convert.ToDateTime(objdataReader["IM_GRDate"].ToString());
                        }
                        objInvoice.GrNo__IM_GrNo = objdataReader["IM_GrNo"].ToString();

                        // R_date is read only when a received sum exists, because both come from
                        // the same grouped subquery row. ReceivedDate and RcvdDate both take that
                        // latest reference date, and no invoice_master column feeds RcvdDate in
                        // this method.
                        if (objdataReader["RcvdAmt"] != null && objdataReader["RcvdAmt"].ToString() != "")
                        {
                            objInvoice.ReceivedAmount = System.Convert.ToDouble(objdataReader["RcvdAmt"].ToString());

                            if (objdataReader["R_date"] != null && objdataReader["R_date"].ToString() != "")
                            {                            
                                objInvoice.ReceivedDate = System.Convert.ToDateTime(objdataReader["R_date"].ToString());
                                objInvoice.RcvdDate__IM_RcvdDate = System.Convert.ToDateTime(objdataReader["R_date"].ToString());
                            }
                        }
                        objInvoice.PackedBy__IM_PackedBy = objdataReader["IM_PackedBy"].ToString();
                        // This is an exact floating-point equality with no tolerance. For example,
                        // BillAmt 500 with receipts of 300 and 200 gives ReceivedAmount 500 and
                        // "T". A single receipt of 300 gives "F", and receipts totalling 600 also
                        // give "F".
                        if (objInvoice.BillAmt__IM_BillAmt == objInvoice.ReceivedAmount)
                        {
                            objInvoice.ReceivedClear = "T";
                        }
                        else
                        {
                            objInvoice.ReceivedClear = "F";
                        }
                        // The pending amount is bill minus received, so it can go negative. For
                        // example, 500 billed with 300 received gives 200, and 500 billed with 600
                        // received gives -100. With no reference rows, ReceivedAmount keeps its
                        // starting value and the subtraction uses that value.
                        objInvoice.PendingAmount = objInvoice.BillAmt__IM_BillAmt - objInvoice.ReceivedAmount;
                        objInvoice.AddInStock__IM_AddInStock = objdataReader["IM_AddInStock"].ToString();
                        // The voucher id and payment days are unguarded conversions.
                        objInvoice.VoucherId__IM_VoucherId = System.Convert.ToInt64(objdataReader["IM_VoucherId"].ToString());
                        objInvoice.PymtDays__IM_PymtDays = System.Convert.ToInt32(objdataReader["IM_PymtDays"].ToString());
                        objInvoice.PaymentRemarks__IM_PaymentRemarks = objdataReader["IM_PaymentRemarks"].ToString();

                        // This field has no else branch, so a NULL leaves it at its starting value
                        // rather than setting an empty string.
                        if (objdataReader["IM_ChallanIds"] != null && objdataReader["IM_ChallanIds"].ToString() != "")
                        {
                            objInvoice.ChallanId__IM_ChallanIds = objdataReader["IM_ChallanIds"].ToString();
                        }

                        // Like InvoiceType above, the flag is set to empty before the guarded
                        // read, so a NULL gives an empty string.
                        objInvoice.TDSRndFlag__IM_TDSRndFlag = "";
                        if (objdataReader["IM_TDSRndFlag"] != null && objdataReader["IM_TDSRndFlag"].ToString() != "")
                        {
                            objInvoice.TDSRndFlag__IM_TDSRndFlag = objdataReader["IM_TDSRndFlag"].ToString();
                        }

                        objInvoice.TCSRndFlag__IM_TCSRndFlag = "";
                        if (objdataReader["IM_TCSRndFlag"] != null && objdataReader["IM_TCSRndFlag"].ToString() != "")
                        {
                            objInvoice.TCSRndFlag__IM_TCSRndFlag = objdataReader["IM_TCSRndFlag"].ToString();
                        }
                        
                        // Paid and Cleared are copied as text, so NULL reads as an empty string.
                        objInvoice.Paid__IM_Paid = objdataReader["IM_Paid"].ToString();
                        objInvoice.Cleared__IM_Cleared = objdataReader["IM_Cleared"].ToString();

                        if (objdataReader["IM_AgentCommPer"] != null && objdataReader["IM_AgentCommPer"].ToString() != "")
                        {
                            objInvoice.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(objdataReader["IM_AgentCommPer"].ToString());
                        }

                        objInvoice.DeliverdBy__IM_DeliverdBy = objdataReader["IM_DeliverdBy"].ToString();

                       
                        if (objdataReader["IM_DiscPer"] != null && objdataReader["IM_DiscPer"].ToString() != "")
                        {
                            objInvoice.DiscPer__IM_DiscPer = System.Convert.ToDouble(objdataReader["IM_DiscPer"].ToString());
                        }
                       
                        // The nine Chrg amounts are unguarded doubles, each parsed with the
                        // current culture.
                        objInvoice.Chrg1Amt__IM_Chrg1Amt = System.Convert.ToDouble(objdataReader["IM_Chrg1Amt"].ToString());
                        objInvoice.Chrg2Amt__IM_Chrg2Amt = System.Convert.ToDouble(objdataReader["IM_Chrg2Amt"].ToString());
                        objInvoice.Chrg3Amt__IM_Chrg3Amt = System.Convert.ToDouble(objdataReader["IM_Chrg3Amt"].ToString());
                        objInvoice.Chrg4Amt__IM_Chrg4Amt = System.Convert.ToDouble(objdataReader["IM_Chrg4Amt"].ToString());
                        objInvoice.Chrg5Amt__IM_Chrg5Amt = System.Convert.ToDouble(objdataReader["IM_Chrg5Amt"].ToString());
                        objInvoice.Chrg6Amt__IM_Chrg6Amt = System.Convert.ToDouble(objdataReader["IM_Chrg6Amt"].ToString());
                        objInvoice.Chrg7Amt__IM_Chrg7Amt = System.Convert.ToDouble(objdataReader["IM_Chrg7Amt"].ToString());
                        objInvoice.Chrg8Amt__IM_Chrg8Amt = System.Convert.ToDouble(objdataReader["IM_Chrg8Amt"].ToString());
                        objInvoice.Chrg9Amt__IM_Chrg9Amt = System.Convert.ToDouble(objdataReader["IM_Chrg9Amt"].ToString());

                        objInvoice.RcvdChallan__IM_RcvdChallan = objdataReader["IM_RcvdChallan"].ToString();
                        objInvoice.PackingPaidFlag__IM_PackingPaidFlag = objdataReader["IM_PackingPaidFlag"].ToString();
                        // Distance is an unguarded double. The vehicle number is plain text.
                        objInvoice.Distance__IM_Distance = System.Convert.ToDouble(objdataReader["IM_Distance"].ToString());
                        objInvoice.vehicleNo__IM_vehicleNo = objdataReader["IM_vehicleNo"].ToString();

                       

                        if (objdataReader["IM_OrderId"] != null && objdataReader["IM_OrderId"].ToString() != "")
                        {
                            objInvoice.OrderId__IM_OrderId = System.Convert.ToInt64(objdataReader["IM_OrderId"].ToString());
                        }

                        // On NULL the e-way bill number is set to an empty string, so it never
                        // keeps its starting value.
                        if (objdataReader["IM_EwayBillNo"] != null && objdataReader["IM_EwayBillNo"].ToString() != "")
                        {
                            objInvoice.EwayBillNo__IM_EwayBillNo = objdataReader["IM_EwayBillNo"].ToString();
                        }
                        else
                        {

                            objInvoice.EwayBillNo__IM_EwayBillNo = "";
                        }

                        objInvoice.ManualCLeared__IM_ManualCLeared = objdataReader["IM_ManualCLeared"].ToString();
                        // This reads the same column as the earlier assignment, so Cleared ends up
                        // with identical text.
                        objInvoice.Cleared__IM_Cleared = objdataReader["IM_Cleared"].ToString();
                       
                        // R_Clear and R_ManualClear come from the joined 'I' reference row.
                        // Without such a row they are NULL, and both flags default to "F".
                        if (objdataReader["R_Clear"] != null && objdataReader["R_Clear"].ToString() != "")
                        {
                            objInvoice.Clear = objdataReader["R_Clear"].ToString();
                        }
                        else
                        {
                            objInvoice.Clear = "F";
                        }

                        if (objdataReader["R_ManualClear"] != null  && objdataReader["R_ManualClear"].ToString() != "")
                        {
                            objInvoice.ManualClear = objdataReader["R_ManualClear"].ToString();
                        }
                        else
                        {
                            objInvoice.ManualClear = "F";
                        }


                        // RMClear and RndFlag default to "F" when their columns are NULL or empty.
                        if (objdataReader["IM_RMClear"] != null && objdataReader["IM_RMClear"].ToString() != "")
                        {
                            objInvoice.RMClear__IM_RMClear = objdataReader["IM_RMClear"].ToString();
                        }
                        else
                        {
                            objInvoice.RMClear__IM_RMClear ="F";
                        }

                        if (objdataReader["IM_RndFlag"] != null && objdataReader["IM_RndFlag"].ToString() != "")
                        {
                            objInvoice.RndFlag__IM_RndFlag = objdataReader["IM_RndFlag"].ToString();
                        }
                        else
                        {
                            objInvoice.RndFlag__IM_RndFlag ="F";
                        }

                        objInvoice.SubCategory__IM_SubCategory = objdataReader["IM_SubCategory"].ToString();
                        objInvoice.Category__IM_Category = objdataReader["IM_Category"].ToString();

                        // Each e-invoice text field gets an empty string when its column is NULL,
                        // so none keeps a starting value.
                        if (objdataReader["IM_EInvoiceAckNo"] != null && objdataReader["IM_EInvoiceAckNo"].ToString() != "")
                        {
                            objInvoice.EInvoiceAckNo__IM_EInvoiceAckNo = objdataReader["IM_EInvoiceAckNo"].ToString();
                        }
                        else
                        {
                            objInvoice.EInvoiceAckNo__IM_EInvoiceAckNo = "";
                        }

                        if (objdataReader["IM_EInvoiceAckDate"] != null && objdataReader["IM_EInvoiceAckDate"].ToString() != "")
                        {
                            objInvoice.EInvoiceAckDate__IM_EInvoiceAckDate = System.Convert.ToDateTime(objdataReader["IM_EInvoiceAckDate"].ToString());
                        }
                        else
                        {
                            // A NULL acknowledgement date is replaced by the current local time at
                            // the moment of reading. The property therefore always holds a date,
                            // and a date here does not by itself show that an acknowledgement was
                            // recorded.
                            objInvoice.EInvoiceAckDate__IM_EInvoiceAckDate = System.DateTime.Now;
                        }

                        if (objdataReader["IM_EInvoiceIRN"] != null && objdataReader["IM_EInvoiceIRN"].ToString() != "")
                        {
                            objInvoice.EInvoiceIRN__IM_EInvoiceIRN = objdataReader["IM_EInvoiceIRN"].ToString();
                        }
                        else
                        {
                            objInvoice.EInvoiceIRN__IM_EInvoiceIRN = "";
                        }


                        if (objdataReader["IM_EInvoiceSigned"] != null && objdataReader["IM_EInvoiceSigned"].ToString() != "")
                        {
                            objInvoice.EInvoiceSigned__IM_EInvoiceSigned = objdataReader["IM_EInvoiceSigned"].ToString();
                        }
                        else
                        {
                            objInvoice.EInvoiceSigned__IM_EInvoiceSigned = "";
                        }

                        if (objdataReader["IM_EInvoiceRemarks"] != null && objdataReader["IM_EInvoiceRemarks"].ToString() != "")
                        {
                            objInvoice.EInvoiceRemarks__IM_EInvoiceRemarks = objdataReader["IM_EInvoiceRemarks"].ToString();
                        }
                        else
                        {
                            objInvoice.EInvoiceRemarks__IM_EInvoiceRemarks = "";
                        }

                    }
                    // The reader is closed here only after the loop finishes without an exception.
                    // This method does not close the connection held in cn.
                    objdataReader.Close();
                    // This is either the object filled from the last row read, or the new object
                    // unchanged when the query returned nothing.
                    return objInvoice;

                }
                catch (Exception ex)
                {
                    // The message joins "Err ~", the runtime class name, the method name with
                    // "()", the exception text and its Source into one line, which is used both
                    // for display and for the log.
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    // The message box blocks the calling thread until the user dismisses it, and
                    // the log write runs only after that.
                    System.Windows.Forms.MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);
                    // Null signals failure to the caller, which differs from the empty Invoice
                    // returned when no row matches.
                    return null;
                }

            }
	    }
	}
