/*
 * Loads one jobwork invoice row into a Jobwork object, and formats invoice numbers with a pattern
 * read from the company INI file. The row comes with the customer, agent and haste account names,
 * the customer's city and the amount received against it in the reference table. The class is
 * built from a Company, which opens the reader connection, and an ABM6_Global, which gives the INI
 * path and the exception logger. Both methods catch every exception, show it in a message box,
 * write it to the exception log and return null, so callers must check for null before using the
 * result.
 */
using System;
using ABM6_Invoice.Defination;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using System.Data.Common;
using LorraTor;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Item;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Company passed to the constructor; it opens the connection used for each read and is
        /// handed on to the helper objects.
        /// </summary>
        Company objCmp;
	    /// <summary>
	    /// Replaced on every call to Read_Invoice_PerolPump with a fresh connection from
	    /// objCmp.ConnectForReader(0).
	    /// </summary>
	    MySql.Data.MySqlClient.MySqlConnection cn;
        TaxType ObjTaxtype;
        InvoiceType ObjInvType;
        ABM6_Global oGlobal;
        public long InvoiceId = 0;
        AmiDataDL ObjAmiDL;
        RateListDL ObjRateListDL;

        /// <summary>
        /// Holds the text of the last error. Each catch block overwrites it before showing and
        /// logging it.
        /// </summary>
        string LogMessage = "";

        /// <summary>
        /// Stores the company and global objects, then builds the tax type, invoice type, rate list
        /// and AmiData helpers from them. The helpers get the same company, and the same global
        /// where they take one.
        /// </summary>
        public JobworkDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjTaxtype = new TaxType(ObjC);
            ObjInvType = new InvoiceType(ObjC);
            ObjRateListDL = new RateListDL(objCmp,oGlobal); 
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        #region "Edit Sales Invoice"
        /// <summary>
        /// Runs one query and copies the resulting row into a new Jobwork. It derives
        /// ReceivedAmount, ReceivedDate, ReceivedClear and PendingAmount from the reference table.
        /// RefType picks which reference rows count as receipts. If no row matches, the method
        /// returns a Jobwork holding only its default values, not null. Null comes back only when
        /// an exception is caught.
        /// </summary>
        public ABM6_Invoice.Defination.Jobwork Read_Invoice_PerolPump(Int64 Id, string RefType)
        {
            // Declared outside the try so the catch block can close the reader if the failure
            // happened while it was open.
            MySqlDataReader rdr = null;
            try
            {
                #region "standard"
                // ConnectForReader is used on the assumption that it returns a connection that is
                // already open, because ExecuteReader below is called without opening it.
                cn = objCmp.ConnectForReader(0);
                Jobwork ObjIm = new Jobwork();
                string StrQry = "";

                // The outer select wraps two derived tables. A is the invoice joined to its
                // accounts. B is the receipt total. Each A row is left-joined to B.
                StrQry = " select * from ( ";
                StrQry += "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                // These are inner joins. The invoice row comes back only if its customer, agent
                // and haste ids each match an account_master row and the customer has an
                // account_detail row. If the customer has several account_detail rows, several
                // rows come back and the read loop keeps the last one.
                StrQry += "  from jobwork_master IM , account_master C, account_master A, account_master H ,  account_detail AD ";
                StrQry += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId  and";
                // Id is a number and is written straight into the SQL text. It restricts A to the
                // single master row with that IM_Id.
                StrQry += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id + " ) A ";
                // Sums R_Amt over the reference rows with the given type and id. The sum has no
                // GROUP BY, so B is always exactly one row. When nothing matches, the sum and
                // R_RefId are NULL, the join condition fails, and RcvdAmt comes back NULL.
                // Example: two matching rows of 400 and 600 give RcvdAmt 1000.
                StrQry +=" left join (select sum(R_Amt) RcvdAmt,R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId="+ Id +" ) B on B.R_RefId = A.IM_Id; ";

                MySqlCommand cmd = new MySqlCommand(StrQry, cn);
                // A null RefType is sent as an empty string, so the filter compares R_RefType with
                // "" rather than with NULL.
                cmd.Parameters.AddWithValue("@RefType", RefType ?? "");
                rdr = cmd.ExecuteReader();
                // Every row overwrites the same ObjIm. With more than one row, the last row read
                // decides the result.
                while (rdr.Read())
                {
                    // Columns read without the empty-string guard must hold a value. A NULL turns
                    // into "" through ToString, the Convert call then throws FormatException, and
                    // the catch block returns null for the whole invoice.
                    ObjIm.Id__IM_Id = Convert.ToInt64(rdr["IM_Id"].ToString());
                    ObjIm.MacId__IM_MacId = Convert.ToInt32(rdr["IM_MacId"].ToString());
                    ObjIm.RecordId__IM_RecId = Convert.ToInt32(rdr["IM_RecId"].ToString());
                    ObjIm.UserId__IM_UserId = Convert.ToInt32(rdr["IM_UserId"].ToString());
                    ObjIm.Type__IM_Type = rdr["IM_Type"].ToString();
                    // Guarded columns may be NULL. When the value is empty, the property is left
                    // at the default that Jobwork gives it.
                    if (rdr["IM_TaxTypeId"] != null && rdr["IM_TaxTypeId"].ToString() != "")
                    {
                        ObjIm.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(rdr["IM_TaxTypeId"].ToString());
                    }
                    if (rdr["IM_InvoiceTypeId"] != null && rdr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        ObjIm.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(rdr["IM_InvoiceTypeId"].ToString());
                    }
                    ObjIm.Prefix__IM_Prefix = rdr["IM_Prefix"].ToString();
                    ObjIm.Suffix__IM_Suffix = rdr["IM_Suffix"].ToString();
                    ObjIm.InvNo__IM_InvNo = Convert.ToInt32(rdr["IM_InvNo"].ToString());
                    if (rdr["IM_Date"] != null && rdr["IM_Date"].ToString() != "")
                    {
                        ObjIm.Date__IM_Date = Convert.ToDateTime(rdr["IM_Date"].ToString());
                    }
                    if (rdr["IM_CommFlag"] != null && rdr["IM_CommFlag"].ToString() != "")
                    {
                        // char.Parse accepts exactly one character. A flag stored with two or more
                        // characters throws and the read fails.
                        ObjIm.CommFlag__IM_CommFlag = char.Parse(rdr["IM_CommFlag"].ToString());
                    }
                    ObjIm.InvoiceNumber__IM_InvoiceNo = rdr["IM_InvoiceNo"].ToString();
                    if (rdr["IM_EntryDate"] != null && rdr["IM_EntryDate"].ToString() != "")
                    {
                        ObjIm.EntryDate__IM_EntryDate = Convert.ToDateTime(rdr["IM_EntryDate"].ToString());
                    }
                    ObjIm.OrderNo__IM_OrderNo = rdr["IM_OrderNo"].ToString();
                    if (rdr["IM_OrderDate"] != null && rdr["IM_OrderDate"].ToString() != "")
                    {
                        ObjIm.OrderDate__IM_OrderDate = Convert.ToDateTime(rdr["IM_OrderDate"].ToString());
                    }
                    ObjIm.ChallanNo__IM_ChallanNo = rdr["IM_ChallanNo"].ToString();
                    if (rdr["IM_ChallanDate"] != null && rdr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjIm.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rdr["IM_ChallanDate"].ToString());
                    }
                    ObjIm.LRNo__IM_LRNo = rdr["IM_LRNo"].ToString();
                    if (rdr["IM_LRDate"] != null && rdr["IM_LRDate"].ToString() != "")
                    {
                        ObjIm.LRDate__IM_LRDate = Convert.ToDateTime(rdr["IM_LRDate"].ToString());
                    }
                    ObjIm.CustRefNo__IM_CustRefNo = rdr["IM_CustRefNo"].ToString();
                    ObjIm.OtherRef__IM_OtherRef = rdr["IM_OtherRef"].ToString();
                    ObjIm.BaleNo__IM_BaleNo = rdr["IM_BaleNo"].ToString();
                    // The bale count must parse as an integer. A decimal value such as "2.5"
                    // throws.
                    ObjIm.NoOFBale__IM_NoOfBale = Convert.ToInt32(rdr["IM_NoOfBale"].ToString());
                    ObjIm.CashCredit__IM_CashCredit = rdr["IM_CashCredit"].ToString();
                    ObjIm.PartyId__IM_CPartyId = Convert.ToInt32(rdr["IM_CPartyId"].ToString());
                    ObjIm.CustomerId__IM_CustId = Convert.ToInt32(rdr["IM_CustId"].ToString());
                    ObjIm.CustName = rdr["CustName"].ToString();
                    ObjIm.City = rdr["City"].ToString();
                    ObjIm.CustomerAdd__IM_CustAdd = rdr["IM_CustAdd"].ToString();
                    ObjIm.SuppId__IM_SuppId = Convert.ToInt32(rdr["IM_SuppId"].ToString());
                    ObjIm.SalesAccId__IM_SalesAccId = Convert.ToInt32(rdr["IM_SalesAccId"].ToString());
                    if (rdr["IM_Tax1AccId"] != null && rdr["IM_Tax1AccId"].ToString() != "")
                    {
                        ObjIm.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(rdr["IM_Tax1AccId"].ToString());
                    }
                    if (rdr["IM_Tax2AccId"] != null && rdr["IM_Tax2AccId"].ToString() != "")
                    {
                        ObjIm.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(rdr["IM_Tax2AccId"].ToString());
                    }
                    ObjIm.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rdr["IM_SalesDrAccId"].ToString());
                    ObjIm.AgentId__IM_AgentId = Convert.ToInt32(rdr["IM_AgentId"].ToString());
                    if (rdr["IM_RateListId"] != null && rdr["IM_RateListId"].ToString() != "")
                    {
                        ObjIm.RateListId__IM_RateListId = Convert.ToInt64(rdr["IM_RateListId"].ToString());
                    }
                    ObjIm.AgentName = rdr["AgentName"].ToString();
                    ObjIm.SubAgentId__IM_SubAgentId = Convert.ToInt32(rdr["IM_SubAgentId"].ToString());
                    ObjIm.HasteId__IM_HasteId = Convert.ToInt32(rdr["IM_HasteId"].ToString());
                    ObjIm.HasteName = rdr["HasteName"].ToString();
                    ObjIm.TransportName__IM_Transport = rdr["IM_Transport"].ToString();
                    ObjIm.From__IM_From = rdr["IM_From"].ToString();
                    ObjIm.To__IM_To = rdr["IM_To"].ToString();
                    ObjIm.DeliveryAt__IM_DeliveryAt = rdr["IM_DeliveryAt"].ToString();
                    ObjIm.Freight__IM_Freight = rdr["IM_Freight"].ToString();
                    ObjIm.Weight__IM_Weight = rdr["IM_Weight"].ToString();
                    ObjIm.Courier__IM_Courier = rdr["IM_Courier"].ToString();
                    ObjIm.Insurance__IM_Insurance = rdr["IM_Insurance"].ToString();
                    ObjIm.Rno__IM_RNo = rdr["IM_Rno"].ToString();
                    ObjIm.Remarks1__IM_Remarks1 = rdr["IM_Remarks1"].ToString();
                    ObjIm.Remarks2__IM_Remarks2 = rdr["IM_Remarks2"].ToString();
                    ObjIm.Remarks3__IM_Remarks3 = rdr["IM_Remarks3"].ToString();
                    ObjIm.Note1__IM_Note1 = rdr["IM_Note1"].ToString();
                    ObjIm.Note2__IM_Note2 = rdr["IM_Note2"].ToString();
                    ObjIm.Note3__IM_Note3 = rdr["IM_Note3"].ToString();
                    // Amounts are parsed to double, while the matching percentage columns are kept
                    // as the raw strings read from the row.
                    ObjIm.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rdr["IM_TotalAmt01"].ToString());
                    ObjIm.Charges01Desc__IM_Charges01Desc = rdr["IM_Charges01Desc"].ToString();
                    ObjIm.Charges01Perc__IM_Charges01Perc = rdr["IM_Charges01Perc"].ToString();
                    ObjIm.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rdr["IM_Charges01Amt"].ToString());
                    ObjIm.Charges02Desc__IM_Charges02Desc = rdr["IM_Charges02Desc"].ToString();
                    ObjIm.Charges02Perc__IM_Charges02Perc = rdr["IM_Charges02Perc"].ToString();
                    ObjIm.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rdr["IM_Charges02Amt"].ToString());
                    ObjIm.Charges03Desc__IM_Charges03Desc = rdr["IM_Charges03Desc"].ToString();
                    ObjIm.Charges03Perc__IM_Charges03Perc = rdr["IM_Charges03Perc"].ToString();
                    ObjIm.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rdr["IM_Charges03Amt"].ToString());
                    ObjIm.Charges04Desc__IM_Charges04Desc = rdr["IM_Charges04Desc"].ToString();
                    ObjIm.Charges04Perc__IM_Charges04Perc = rdr["IM_Charges04Perc"].ToString();
                    ObjIm.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rdr["IM_Charges04Amt"].ToString());
                    ObjIm.Charges05Desc__IM_Charges05Desc = rdr["IM_Charges05Desc"].ToString();
                    ObjIm.Charges05Perc__IM_Charges05Perc = rdr["IM_Charges05Perc"].ToString();
                    ObjIm.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rdr["IM_Charges05Amt"].ToString());
                    ObjIm.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rdr["IM_TotalAmt02"].ToString());
                    ObjIm.Tax01Desc__IM_Tax01Desc = rdr["IM_Tax01Desc"].ToString();
                    ObjIm.Tax01Perc__IM_Tax01Perc = rdr["IM_Tax01Perc"].ToString();
                    ObjIm.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rdr["IM_Tax01Amt"].ToString());
                    ObjIm.Tax02Desc__IM_Tax02Desc = rdr["IM_Tax02Desc"].ToString();
                    ObjIm.Tax02Perc__IM_Tax02Perc = rdr["IM_Tax02Perc"].ToString();
                    ObjIm.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rdr["IM_Tax02Amt"].ToString());
                    ObjIm.Tax03Des__IM_Tax03Desc = rdr["IM_Tax03Desc"].ToString();
                    ObjIm.Tax03Perc__IM_Tax03Perc = rdr["IM_Tax03Perc"].ToString();
                    ObjIm.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rdr["IM_Tax03Amt"].ToString());
                    ObjIm.Tax04Desc__IM_Tax04Desc = rdr["IM_Tax04Desc"].ToString();
                    ObjIm.Tax04Perc__IM_Tax04Perc = rdr["IM_Tax04Perc"].ToString();
                    ObjIm.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rdr["IM_Tax04Amt"].ToString());
                    ObjIm.Tax05Desc__IM_Tax05Desc = rdr["IM_Tax05Desc"].ToString();
                    ObjIm.Tax05Perc__IM_Tax05Perc = rdr["IM_Tax05Perc"].ToString();
                    ObjIm.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rdr["IM_Tax05Amt"].ToString());
                    ObjIm.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rdr["IM_TotalAmt03"].ToString());
                    ObjIm.Charges06Desc__IM_Charges06Desc = rdr["IM_Charges06Desc"].ToString();
                    ObjIm.Charges06Perc__IM_Charges06Perc = rdr["IM_Charges06Perc"].ToString();
                    ObjIm.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rdr["IM_Charges06Amt"].ToString());
                    ObjIm.Charges07Desc__IM_Charges07Desc = rdr["IM_Charges07Desc"].ToString();
                    ObjIm.Charges07Perc__IM_Charges07Perc = rdr["IM_Charges07Perc"].ToString();
                    ObjIm.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rdr["IM_Charges07Amt"].ToString());
                    ObjIm.Charges08Desc__IM_Charges08Desc = rdr["IM_Charges08Desc"].ToString();
                    ObjIm.Charges08Perc__IM_Charges08Perc = rdr["IM_Charges08Perc"].ToString();
                    ObjIm.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rdr["IM_Charges08Amt"].ToString());
                    ObjIm.Charges09Desc__IM_Charges09Desc = rdr["IM_Charges09Desc"].ToString();
                    ObjIm.Charges09Perc__IM_Charges09Perc = rdr["IM_Charges09Perc"].ToString();
                    ObjIm.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rdr["IM_Charges09Amt"].ToString());
                    ObjIm.Charges10Desc__IM_Charges10Desc = rdr["IM_Charges10Desc"].ToString();
                    ObjIm.Charges10Perc__IM_Charges10Perc = rdr["IM_Charges10Perc"].ToString();
                    ObjIm.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rdr["IM_Charges10Amt"].ToString());
                    ObjIm.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rdr["IM_TotalAmt04"].ToString());
                    ObjIm.tax06Desc__IM_Tax06Desc = rdr["IM_Tax06Desc"].ToString();
                    ObjIm.Tax06Perc__IM_Tax06Perc = rdr["IM_Tax06Perc"].ToString();
                    ObjIm.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rdr["IM_Tax06Amt"].ToString());
                    ObjIm.tax07Desc__IM_Tax07Desc = rdr["IM_Tax07Desc"].ToString();
                    ObjIm.Tax07Perc__IM_Tax07Perc = rdr["IM_Tax07Perc"].ToString();
                    ObjIm.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rdr["IM_Tax07Amt"].ToString());
                    ObjIm.tax08Desc__IM_Tax08Desc = rdr["IM_Tax08Desc"].ToString();
                    ObjIm.Tax08Perc__IM_Tax08Perc = rdr["IM_Tax08Perc"].ToString();
                    ObjIm.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rdr["IM_Tax08Amt"].ToString());
                    ObjIm.tax09Desc__IM_Tax09Desc = rdr["IM_Tax09Desc"].ToString();
                    ObjIm.Tax09Perc__IM_Tax09Perc = rdr["IM_Tax09Perc"].ToString();
                    ObjIm.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rdr["IM_Tax09Amt"].ToString());
                    ObjIm.tax10Desc__IM_Tax10Desc = rdr["IM_Tax10Desc"].ToString();
                    ObjIm.Tax10Perc__IM_Tax10Perc = rdr["IM_Tax10Perc"].ToString();
                    ObjIm.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rdr["IM_Tax10Amt"].ToString());
                    ObjIm.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rdr["IM_TotalAmt05"].ToString());
                    ObjIm.Charges11Desc__IM_Charges11Desc = rdr["IM_Charges11Desc"].ToString();
                    ObjIm.Charges11Perc__IM_Charges11Perc = rdr["IM_Charges11Perc"].ToString();
                    ObjIm.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rdr["IM_Charges11Amt"].ToString());
                    ObjIm.Charges12Desc__IM_Charges12Desc = rdr["IM_Charges12Desc"].ToString();
                    ObjIm.Charges12Perc__IM_Charges12Perc = rdr["IM_Charges12Perc"].ToString();
                    ObjIm.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rdr["IM_Charges12Amt"].ToString());
                    ObjIm.Charges13Desc__IM_Charges13Desc = rdr["IM_Charges13Desc"].ToString();
                    ObjIm.Charges13Perc__IM_Charges13Perc = rdr["IM_Charges13Perc"].ToString();
                    ObjIm.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rdr["IM_Charges13Amt"].ToString());
                    ObjIm.Charges14Desc__IM_Charges14Desc = rdr["IM_Charges14Desc"].ToString();
                    ObjIm.Charges14Perc__IM_Charges14Perc = rdr["IM_Charges14Perc"].ToString();
                    ObjIm.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rdr["IM_Charges14Amt"].ToString());
                    ObjIm.Charges15Desc__IM_Charges15Desc = rdr["IM_Charges15Desc"].ToString();
                    ObjIm.Charges15Perc__IM_Charges15Perc = rdr["IM_Charges15Perc"].ToString();
                    ObjIm.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rdr["IM_Charges15Amt"].ToString());
                    ObjIm.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rdr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read as stored. Nothing here recomputes them
                    // from the totals above.
                    ObjIm.RoundOff__IM_RndOff = Convert.ToDouble(rdr["IM_RndOff"].ToString());
                    ObjIm.BillAmt__IM_BillAmt = Convert.ToDouble(rdr["IM_BillAmt"].ToString());


                    // RcvdAmt is NULL when no reference rows matched. In that case ReceivedAmount
                    // and ReceivedDate keep their defaults.
                    if (rdr["RcvdAmt"] != null && rdr["RcvdAmt"].ToString() != "")
                    {
                        ObjIm.ReceivedAmount = Convert.ToDouble(rdr["RcvdAmt"].ToString());

                        // Only read when a received amount exists, so an invoice with no receipts
                        // never sets ReceivedDate.
                        if (rdr["R_date"] != null && rdr["R_date"].ToString() != "")
                        {
                            ObjIm.ReceivedDate = Convert.ToDateTime(rdr["R_date"].ToString());
                        }

                    }

                    // This is an exact double equality. The invoice counts as cleared ("T") only
                    // when the receipts add up to exactly BillAmt. Anything else, including
                    // overpayment, gives "F".
                    if (ObjIm.BillAmt__IM_BillAmt == ObjIm.ReceivedAmount)
                    {
                        ObjIm.ReceivedClear = "T";
                    }
                    else
                    {
                        ObjIm.ReceivedClear = "F";
                    }


                    // For example, BillAmt 1500 and ReceivedAmount 1000 give PendingAmount 500
                    // with ReceivedClear "F". An overpayment gives a negative pending amount.
                    ObjIm.PendingAmount = ObjIm.BillAmt__IM_BillAmt - ObjIm.ReceivedAmount;


                    ObjIm.AddInStock__IM_AddInStock = rdr["IM_AddInStock"].ToString();
                    // The voucher id is read as a 64-bit value and must be present. An empty value
                    // throws like the other unguarded columns.
                    ObjIm.VoucherId__IM_VoucherId = Convert.ToInt64(rdr["IM_VoucherId"].ToString());
                    ObjIm.PymtDays__IM_PymtDays = Convert.ToInt32(rdr["IM_PymtDays"].ToString());
                    ObjIm.PaymentRemarks__IM_PaymentRemarks = rdr["IM_PaymentRemarks"].ToString();
                    // ChallanId stays at its default when the column is empty. Otherwise the
                    // stored text is copied as it is, without being split.
                    if (rdr["IM_ChallanIds"] != null && rdr["IM_ChallanIds"].ToString() != "")
                    {
                        ObjIm.ChallanId__IM_ChallanIds = rdr["IM_ChallanIds"].ToString();
                    }
                    ObjIm.Paid__IM_Paid = rdr["IM_Paid"].ToString();
                    ObjIm.Cleared__IM_Cleared = rdr["IM_Cleared"].ToString();
                    if (rdr["IM_AgentCommPer"] != null && rdr["IM_AgentCommPer"].ToString() != "")
                    {
                        ObjIm.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(rdr["IM_AgentCommPer"].ToString());
                    }
                    ObjIm.DeliverdBy__IM_DeliverdBy = rdr["IM_DeliverdBy"].ToString();
                    if (rdr["IM_DiscPer"] != null && rdr["IM_DiscPer"].ToString() != "")
                    {
                        ObjIm.DiscPer__IM_DiscPer = Convert.ToDouble(rdr["IM_DiscPer"].ToString());
                    }
                    ObjIm.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(rdr["IM_Chrg1Amt"].ToString());
                    ObjIm.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(rdr["IM_Chrg2Amt"].ToString());
                    ObjIm.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(rdr["IM_Chrg3Amt"].ToString());
                    ObjIm.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(rdr["IM_Chrg4Amt"].ToString());
                    ObjIm.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(rdr["IM_Chrg5Amt"].ToString());
                    ObjIm.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(rdr["IM_Chrg6Amt"].ToString());
                    ObjIm.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(rdr["IM_Chrg7Amt"].ToString());
                    ObjIm.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(rdr["IM_Chrg8Amt"].ToString());
                    ObjIm.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(rdr["IM_Chrg9Amt"].ToString());
                    ObjIm.RcvdChallan__IM_RcvdChallan = rdr["IM_RcvdChallan"].ToString();

                    // OrderId is optional. It is set only when the column holds a value.
                    if (rdr["IM_OrderId"] != null && rdr["IM_OrderId"].ToString() != "")
                    {
                        ObjIm.OrderId__IM_OrderId = Convert.ToInt64(rdr["IM_OrderId"].ToString());
                    }

                }
                // The reader is closed before returning. The connection in cn is left as it is.
                rdr.Close();
                // If no row matched, this is the freshly constructed Jobwork, not null.
                return ObjIm;
                #endregion

            }
            catch (Exception e)
            {
                // The reader may still be open if a conversion inside the loop threw. It is closed
                // here so the connection can be used for later commands.
                if (rdr != null && !rdr.IsClosed)
                {
                    rdr.Close();
                }
                // The message is built from the class name, the method name, the exception message
                // and its source, separated by tildes.
                LogMessage = "Err ~ " + this.GetType().Name +
                    " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name
                    + "()  :   " + e.Message + " Source : " + e.Source;
                // MessageBox.Show is modal. The exception log is written only after the user
                // dismisses the box.
                MessageBox.Show(LogMessage);
                //Save Exception log
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal, so callers cannot tell a failed read from any
                // other null result without checking the log.
                return null;
            }
        }
        #endregion
        
        /// <summary>
        /// Turns an invoice sequence number into its display text by applying a .NET custom numeric
        /// format string taken from the company INI file.
        /// </summary>
        public string GetInvoiceNumber(Int64 no)
        {
            try
            {
                // Reads the InvoiceFormat key from the JobworkOutNew section of the company INI,
                // passing "00000" as the fallback argument.
                string InvFormat = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "InvoiceFormat", "00000");
                // Each 0 in the format is a zero-padding placeholder. With "00000", 42 becomes
                // "00042", and 123456 stays "123456" because padding never truncates digits.
                string InvoiceNo = no.ToString(InvFormat);
                return InvoiceNo;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name +
                   " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name
                   + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                //Save Exception log
                oGlobal.objLog.WriteExceptionLog(LogMessage);


                // Reached only if reading the INI or applying the format throws. Callers receive
                // null instead of a number string.
                return null;
            }

        }



    }



}
