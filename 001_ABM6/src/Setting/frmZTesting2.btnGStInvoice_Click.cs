/*
 * Reads GST sales invoices and their item lines from an Access file chosen by name and rebuilds
 * them as invoice objects for MySQL. The form fields AccessDBName, strName, cn and cn1 carry state
 * through the run. cn1 is the Access connection that every read uses, and cn is the MySQL
 * connection that the delete commands use. Source ids for invoices, customers, agents, hastes and
 * items are mapped through the data layer, and fixed values or fallbacks fill what the source
 * lacks. The deletes run only after the last row has been built, and the deletes must finish
 * before the single save call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.Common;

using MySql.Data.MySqlClient;

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
   
        /// <summary>
        /// Transfers GST sales invoices (IM_InvType 'GST Invoice', IM_InvoiceType 'I') and their
        /// item lines from the Access file named in txtAccessDbNameNew into MySQL. Rows this
        /// machine (Program.oGlobal.MacId) transferred before are deleted before the save, so
        /// running it again replaces them rather than adding duplicates. Every invoice is built in
        /// memory and handed to the data layer in one call at the end.
        /// </summary>
        private void btnGStInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                // Only Yes does any work. The No case and any other result fall through the switch
                // with nothing read or changed, and the finally block still runs.
                DialogResult dr = MessageBox.Show("Are You sure Want transfer invoice_master  ", "invoice_master ",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:

                        // AccessDBName is a form field that other code can read, so it takes the
                        // text box value as typed, with no trimming or checks.
                        AccessDBName = txtAccessDbNameNew.Text;
                        // cn is the MySQL connection that the delete commands below use. The save
                        // call at the end goes through Program.ObjInvoiceDL and does not take cn
                        // as an argument.
                        cn = objCmp.ConnectForReader(0);
                    
                        // The table suffix is the file name from index 3 up to the first dot. For
                        // "ABMxyz.mdb" the dot is at 6, so Substring(3, 3) gives "xyz". A name
                        // with no dot, or with its dot before index 3, gives a negative length and
                        // throws before anything is read or deleted.
                        strName = AccessDBName.ToString();
                        int myInt = strName.IndexOf(".");
                        strName = strName.Substring(3, myInt - 3);

                        // The Access file must sit in the ABM5_DataTransfer folder under the
                        // application's base directory. For "ABMxyz.mdb" the data source becomes
                        // that folder path plus "ABMxyz.mdb". The Jet 4.0 OLE DB provider named
                        // here reads .mdb files.
                        ConnectionString1 =
                        "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                         System.AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + 
                         AccessDBName;

                        // cn1 is a field, not a local, which is why the finally block can close
                        // it.
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();

                        // The derived suffix is joined straight onto both table names. For the
                        // suffix "xyz" the names are invoice_masterxyz and invoice_transactionxyz.
                        string invoiceMaster = "invoice_master" + strName;
                        string invoiceTransaction = "invoice_transaction" + strName;
                        // Ordering by IM_Id makes saveList hold invoices in ascending source id
                        // order. The same type filter is repeated in the item-line query further
                        // down.
                        string strSql = "select * from " + invoiceMaster + "  where IM_InvType = 'GST Invoice' and IM_InvoiceType = 'I'  order by IM_Id";

                        System.Data.DataTable dtInvCngAbm6 = new System.Data.DataTable();
                        OleDbDataAdapter adapter = new OleDbDataAdapter(strSql, cn1);
                        adapter.Fill(dtInvCngAbm6);

                        // Nothing is written to MySQL until every source row has converted. A
                        // conversion error on any row goes to the catch and nothing is deleted or
                        // saved.
                        List<ABM6_Invoice.BaseInvoice> saveList = new List<ABM6_Invoice.BaseInvoice>();
                        // Each master row yields one Invoice object. A row with zero matching item
                        // lines still gives an invoice with an empty item list.
                        for (int i = 0; i < dtInvCngAbm6.Rows.Count; i++)
                        {
                            // intId is reused as scratch for several source ids and lookup results
                            // in turn, so its value at any point is only what the nearest
                            // assignment above it set.
                            int intId = 0;
                            ABM6_Invoice.Defination.Invoice saveObj = new ABM6_Invoice.Defination.Invoice();

                            // The source IM_Id is kept as the record id. GetId then maps it, with
                            // type "I", to the Id that both the master and its item lines carry in
                            // MySQL.
                            saveObj.RecordId__IM_RecId = Convert.ToInt32(dtInvCngAbm6.Rows[i]["IM_Id"].ToString());
                            saveObj.Id__IM_Id = Program.ObjInvoiceDL.GetId("I", saveObj.RecordId__IM_RecId);
                            // User, type, year, tax type and invoice type are fixed for every
                            // transferred row rather than read from the source.
                            saveObj.UserId__IM_UserId = 1;
                            saveObj.Type__IM_Type = "I";
                            saveObj.Year__IM_Year = Program.CurrentYear;
                            saveObj.TaxTypeId__IM_TaxTypeId =10;
                            saveObj.InvoiceTypeId__IM_InvoiceTypeId = 2;

                            // A DBNull field turns into an empty string through ToString, so the
                            // empty-text test is what catches missing values here and in the
                            // similar checks below.
                            if (dtInvCngAbm6.Rows[i]["IM_Prefix"] != null &&
                                dtInvCngAbm6.Rows[i]["IM_Prefix"].ToString() != "")
                            {
                                saveObj.Prefix__IM_Prefix = dtInvCngAbm6.Rows[i]["IM_Prefix"].ToString();
                            }
                            else
                            {
                                // A missing prefix defaults to "I", and that value then fills the
                                // PFX token of the number format.
                                saveObj.Prefix__IM_Prefix = "I";
                            }

                            // The suffix is always empty, so any SFX token in the format becomes
                            // an empty string.
                            saveObj.Suffix__IM_Suffix = "";
                            // IM_InvNo must be plain integer text. An empty or non-numeric value
                            // throws and ends the run in the catch.
                            saveObj.InvNo__IM_InvNo = int.Parse(dtInvCngAbm6.Rows[i]["IM_InvNo"].ToString());
                         
                            saveObj.InvoiceNumber__IM_InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(saveObj.InvNo__IM_InvNo);
                            
                            // The tokens are replaced one after another on the growing string, so
                            // a prefix that itself contains INVOICENO, INVNO or SFX would also be
                            // rewritten. As an example, with the format "PFX/INVNO/SFX", prefix
                            // "GS" and InvNo 12, the result is "GS/12/". The default format
                            // "PFX-INVOICENO" gives the prefix, a dash and the text returned by
                            // GetInvoiceNumber.
                            string s3 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO");
                            s3 = s3.Replace("PFX", saveObj.Prefix__IM_Prefix.ToString());
                            s3 = s3.Replace("INVOICENO", saveObj.InvoiceNumber__IM_InvoiceNo.ToString());
                            s3 = s3.Replace("INVNO", saveObj.InvNo__IM_InvNo.ToString());
                            s3 = s3.Replace("SFX", saveObj.Suffix__IM_Suffix.ToString());
                            
                            saveObj.StrInvNo__IM_StrInvNo = s3;
                        
                            // Entry, modified and time stamps record the moment of the transfer,
                            // not values from the source row.
                            saveObj.EntryDate__IM_EntryDate = DateTime.Now;
                            saveObj.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                            saveObj.Time__IM_Time = DateTime.Now;
                            // The source date is turned into text and then parsed back with the
                            // current culture. An empty IM_date therefore throws.
                            saveObj.Date__IM_Date = Convert.ToDateTime(dtInvCngAbm6.Rows[i]["IM_date"].ToString());
                            saveObj.OrderNo__IM_OrderNo = dtInvCngAbm6.Rows[i]["IM_OrderNo"].ToString();
                            // Order, challan and LR dates start as the invoice date and are
                            // replaced below only when the source gives a non-empty value. With
                            // IM_date 01/04 and no IM_OrderDate, the order date stays 01/04.
                            saveObj.OrderDate__IM_OrderDate = saveObj.Date__IM_Date;
                            saveObj.ChallanDate__IM_ChallanDate = saveObj.Date__IM_Date;
                            saveObj.LRDate__IM_LRDate = saveObj.Date__IM_Date;

                            if (dtInvCngAbm6.Rows[i]["IM_OrderDate"] != null &&
                                dtInvCngAbm6.Rows[i]["IM_OrderDate"].ToString() != "")
                            {
                                saveObj.OrderDate__IM_OrderDate = Convert.ToDateTime(dtInvCngAbm6.Rows[i]["IM_OrderDate"].ToString());
                            }
                            saveObj.ChallanNo__IM_ChallanNo = dtInvCngAbm6.Rows[i]["IM_ChallanNo"].ToString();

                            if (dtInvCngAbm6.Rows[i]["IM_ChallanDate"] != null &&
                               dtInvCngAbm6.Rows[i]["IM_ChallanDate"].ToString() != "")
                            {
                                saveObj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtInvCngAbm6.Rows[i]["IM_ChallanDate"].ToString());
                            }

                            saveObj.LRNo__IM_LRNo = dtInvCngAbm6.Rows[i]["IM_LRNo"].ToString();

                            if (dtInvCngAbm6.Rows[i]["IM_LRDate"] != null &&
                              dtInvCngAbm6.Rows[i]["IM_LRDate"].ToString() != "")
                            {
                                saveObj.LRDate__IM_LRDate = Convert.ToDateTime(dtInvCngAbm6.Rows[i]["IM_LRDate"].ToString());
                            }

                            saveObj.CustRefNo__IM_CustRefNo = "";
                            saveObj.OtherRef__IM_OtherRef = "";
                         
                            // Every transferred invoice is marked "T" for adding into stock.
                            saveObj.AddInStock__IM_AddInStock = "T";
                            saveObj.BaleNo__IM_BaleNo = dtInvCngAbm6.Rows[i]["IM_BaleNo"].ToString();

                            // A value that is empty after trimming, or that is a single backtick,
                            // leaves the bale count as the new object holds it. Any other text
                            // must parse as an int or the run throws.
                            if (dtInvCngAbm6.Rows[i]["IM_NoOfBales"] != null &&
                                dtInvCngAbm6.Rows[i]["IM_NoOfBales"].ToString().Trim() != "")
                            {
                                if (dtInvCngAbm6.Rows[i]["IM_NoOfBales"].ToString() != "`")
                                {
                                    saveObj.NoOFBale__IM_NoOfBale =
                                    (long) int.Parse(dtInvCngAbm6.Rows[i]["IM_NoOfBales"].ToString());
                                }
                            }

                            // Only the exact text "Cash Sale" becomes "Cash". Every other value,
                            // including an empty one, becomes "Credit".
                            if (dtInvCngAbm6.Rows[i]["IM_CashCredit"].ToString() == "Cash Sale")
                            {
                                saveObj.CashCredit__IM_CashCredit = "Cash";
                            }
                            else
                            {
                                saveObj.CashCredit__IM_CashCredit = "Credit";
                            }

                            saveObj.PartyId__IM_CPartyId = 0;
                            // The customer id must be integer text, because an empty value throws
                            // here.
                            intId = int.Parse(dtInvCngAbm6.Rows[i]["IM_CustId"].ToString());
                            if (intId > 0)
                            {
                                // A positive source id is mapped through GetId with this machine's
                                // MacId. When Check_Id returns 0 for the mapped id, the customer
                                // falls back to the configured temporary customer. A source id of
                                // 0 or less gives a customer id of 0.
                                saveObj.CustomerId__IM_CustId =
                                int.Parse(Program.ObjAccountDL.GetId("A", intId, "", Program.oGlobal.MacId).ToString());

                                intId = Program.ObjAccountDL.Check_Id(saveObj.CustomerId__IM_CustId);
                                if (intId == 0)
                                {
                                    saveObj.CustomerId__IM_CustId = int.Parse(Program.oGlobal.TempCust.ToString());
                                }
                            }
                            else
                            {
                                saveObj.CustomerId__IM_CustId = 0;
                            }

                            // Supplier party, id and address are always cleared for these sales
                            // invoices.
                            saveObj.CustomerAdd__IM_CustAdd = dtInvCngAbm6.Rows[i]["IM_CustAdd"].ToString();
                            saveObj.SuppPartyId__IM_SPartyId = 0;
                            saveObj.SuppId__IM_SuppId = 0;
                            saveObj.SuppAdd__IM_SuppAdd = "";

                            intId = Convert.ToInt32(dtInvCngAbm6.Rows[i]["IM_SalesAccId"].ToString());

                            // The sales account is always the configured GST sales account,
                            // whatever the source row holds.
                            saveObj.SalesAccId__IM_SalesAccId = int.Parse(Program.oGlobal.GSTSalesAcc.ToString());
                            saveObj.Tax1AccId__IM_Tax1AccId = 0;
                            saveObj.Tax2AccId__IM_Tax2AccId = 0;

                            intId = Convert.ToInt32(dtInvCngAbm6.Rows[i]["IM_AgentId"].ToString());
                            // Agent mapping follows the customer rule, including the fallback to
                            // the configured temporary agent when Check_Id gives 0.
                            if (intId > 0)
                            {
                                saveObj.AgentId__IM_AgentId =int.Parse(Program.ObjAccountDL.GetId("A", intId, "", Program.oGlobal.MacId).ToString());
                                intId = Program.ObjAccountDL.Check_Id(saveObj.AgentId__IM_AgentId);
                                if (intId == 0)
                                {
                                    saveObj.AgentId__IM_AgentId =Convert.ToInt32(Program.oGlobal.TempAgent.ToString());
                                }
                            }
                            else
                            {
                                saveObj.AgentId__IM_AgentId = 0;
                            }

                            saveObj.SubAgentId__IM_SubAgentId = 0;
                            intId = Convert.ToInt32(dtInvCngAbm6.Rows[i]["IM_HasteId"].ToString());
                            // Haste uses the same lookup as the agent, but when Check_Id gives 0
                            // it falls back to 0 instead of a configured default.
                            if (intId > 0)
                            {
                                saveObj.HasteId__IM_HasteId = int.Parse(Program.ObjAccountDL.GetId("A", intId, "",
                                    Program.oGlobal.MacId).ToString());
                                intId = Program.ObjAccountDL.Check_Id(saveObj.HasteId__IM_HasteId);

                                if (intId == 0)
                                {
                                    saveObj.HasteId__IM_HasteId = 0;
                                }
                            }
                            else
                            {
                                saveObj.HasteId__IM_HasteId = 0;
                            }

                            // Text fields are copied as they are, and DBNull becomes an empty
                            // string. The source column names differ from the targets: IM_To goes
                            // to DeliveryAt, IM_Courier to Remarks3, and IM_Extra_1 to IM_Extra_3
                            // go to Note1 to Note3.
                            saveObj.TransportName__IM_Transport = dtInvCngAbm6.Rows[i]["IM_Transport"].ToString();
                            saveObj.From__IM_From = dtInvCngAbm6.Rows[i]["IM_From"].ToString();
                            saveObj.DeliveryAt__IM_DeliveryAt = dtInvCngAbm6.Rows[i]["IM_To"].ToString();
                            saveObj.Freight__IM_Freight = dtInvCngAbm6.Rows[i]["IM_Freight"].ToString();
                            saveObj.Weight__IM_Weight = dtInvCngAbm6.Rows[i]["IM_Weight"].ToString();
                            saveObj.Insurance__IM_Insurance = dtInvCngAbm6.Rows[i]["IM_Insurance"].ToString();
                            saveObj.Rno__IM_RNo = dtInvCngAbm6.Rows[i]["IM_Rno"].ToString();
                            saveObj.Remarks1__IM_Remarks1 = dtInvCngAbm6.Rows[i]["IM_Remarks_1"].ToString();
                            saveObj.Remarks2__IM_Remarks2 = dtInvCngAbm6.Rows[i]["IM_Remarks_2"].ToString();
                            saveObj.Remarks3__IM_Remarks3 = dtInvCngAbm6.Rows[i]["IM_Courier"].ToString();
                            saveObj.Note1__IM_Note1 = dtInvCngAbm6.Rows[i]["IM_Extra_1"].ToString();
                            saveObj.Note2__IM_Note2 = dtInvCngAbm6.Rows[i]["IM_Extra_2"].ToString();
                            saveObj.Note3__IM_Note3 = dtInvCngAbm6.Rows[i]["IM_Extra_3"].ToString();

                            saveObj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_TotalAmt1"].ToString());
                            saveObj.Charges01Desc__IM_Charges01Desc = dtInvCngAbm6.Rows[i]["IM_Charges1Desc"].ToString();
                            saveObj.Charges01Perc__IM_Charges01Perc = dtInvCngAbm6.Rows[i]["IM_Charges1Perc"].ToString();
                            saveObj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Charges1Amt"].ToString());
                            
                            saveObj.Charges02Desc__IM_Charges02Desc = dtInvCngAbm6.Rows[i]["IM_Charges2Desc"].ToString();
                            saveObj.Charges02Perc__IM_Charges02Perc = dtInvCngAbm6.Rows[i]["IM_Charges2Perc"].ToString();
                            saveObj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Charges2Amt"].ToString());
                            
                            saveObj.Charges03Desc__IM_Charges03Desc = dtInvCngAbm6.Rows[i]["IM_Charges3Desc"].ToString();
                            saveObj.Charges03Perc__IM_Charges03Perc = dtInvCngAbm6.Rows[i]["IM_Charges3Perc"].ToString();
                            saveObj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Charges3Amt"].ToString());
                            
                            saveObj.Charges04Desc__IM_Charges04Desc = dtInvCngAbm6.Rows[i]["IM_Charges4Desc"].ToString();
                            saveObj.Charges04Perc__IM_Charges04Perc = dtInvCngAbm6.Rows[i]["IM_Charges4Perc"].ToString();
                            saveObj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Charges4Amt"].ToString());
                            
                            saveObj.Charges05Desc__IM_Charges05Desc = dtInvCngAbm6.Rows[i]["IM_Charges5Desc"].ToString();
                            saveObj.Charges05Perc__IM_Charges05Perc = dtInvCngAbm6.Rows[i]["IM_Charges5Perc"].ToString();
                            saveObj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Charges5Amt"].ToString());

                            saveObj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_TotalAmt2"].ToString());
                            saveObj.Tax01Desc__IM_Tax01Desc = dtInvCngAbm6.Rows[i]["IM_Tax1Desc"].ToString();
                            saveObj.Tax01Perc__IM_Tax01Perc = dtInvCngAbm6.Rows[i]["IM_Tax1Perc"].ToString();
                            saveObj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Tax1Amt"].ToString());
                            
                            saveObj.Tax02Desc__IM_Tax02Desc = dtInvCngAbm6.Rows[i]["IM_Tax2Desc"].ToString();
                            saveObj.Tax02Perc__IM_Tax02Perc = dtInvCngAbm6.Rows[i]["IM_Tax2Perc"].ToString();
                            saveObj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Tax2Amt"].ToString());
                            
                            saveObj.Tax03Des__IM_Tax03Desc = dtInvCngAbm6.Rows[i]["IM_Tax3Desc"].ToString();
                            saveObj.Tax03Perc__IM_Tax03Perc = dtInvCngAbm6.Rows[i]["IM_Tax3Perc"].ToString();
                            saveObj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Tax3Amt"].ToString());
                            
                            saveObj.Tax04Desc__IM_Tax04Desc = dtInvCngAbm6.Rows[i]["IM_Tax4Desc"].ToString();
                            saveObj.Tax04Perc__IM_Tax04Perc = dtInvCngAbm6.Rows[i]["IM_Tax4Perc"].ToString();
                            saveObj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Tax4Amt"].ToString());
                            
                            saveObj.Tax05Desc__IM_Tax05Desc = dtInvCngAbm6.Rows[i]["IM_Tax5Desc"].ToString();
                            saveObj .Tax05Perc__IM_Tax05Perc = dtInvCngAbm6.Rows[i]["IM_Tax5Perc"].ToString();
                           saveObj. Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Tax5Amt"].ToString());

                            saveObj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_TotalAmt3"].ToString());
                            
                            saveObj.Charges06Desc__IM_Charges06Desc = dtInvCngAbm6.Rows[i]["IM_Charges6Desc"].ToString();
                           saveObj.Charges06Perc__IM_Charges06Perc = dtInvCngAbm6.Rows[i]["IM_Charges6Perc"].ToString();
                           saveObj.Charges06Amt__IM_Charges06Amt =
                            Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Charges6Amt"].ToString());

                            saveObj.Charges07Desc__IM_Charges07Desc = dtInvCngAbm6.Rows[i]["IM_Charges7Desc"].ToString();
                           saveObj.Charges07Perc__IM_Charges07Perc = dtInvCngAbm6.Rows[i]["IM_Charges7Perc"].ToString();
                           saveObj.Charges07Amt__IM_Charges07Amt =
                            Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Charges7Amt"].ToString());
                            
                            saveObj.Charges08Desc__IM_Charges08Desc = dtInvCngAbm6.Rows[i]["IM_Charges8Desc"].ToString();
                            saveObj.Charges08Perc__IM_Charges08Perc = dtInvCngAbm6.Rows[i]["IM_Charges8Perc"].ToString();
                            saveObj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Charges8Amt"].ToString());
                            
                            saveObj.Charges09Desc__IM_Charges09Desc = dtInvCngAbm6.Rows[i]["IM_Charges9Desc"].ToString();
                            saveObj.Charges09Perc__IM_Charges09Perc = dtInvCngAbm6.Rows[i]["IM_Charges9Perc"].ToString();
                            saveObj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Charges9Amt"].ToString());
                            
                            saveObj.Charges10Desc__IM_Charges10Desc = dtInvCngAbm6.Rows[i]["IM_Charges10Desc"].ToString();
                            saveObj.Charges10Perc__IM_Charges10Perc = dtInvCngAbm6.Rows[i]["IM_Charges10Perc"].ToString();
                            saveObj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_Charges10Amt"].ToString());

                            // The source has only five tax slots and ten charge slots. Slots 06 to
                            // 10 of tax and 11 to 15 of charges get fixed descriptions and zero
                            // amounts. Because they add nothing, TotalAmt04, TotalAmt05 and
                            // TotalAmt06 all repeat TotalAmt03.
                            saveObj.TotalAmt04__IM_TotalAmt04 = saveObj.TotalAmt03__IM_TotalAmt03;

                            saveObj.tax06Desc__IM_Tax06Desc = "Tax-06";
                            // Every added tax slot copies its percent text from IM_Tax5Perc.
                            saveObj.Tax06Perc__IM_Tax06Perc = dtInvCngAbm6.Rows[i]["IM_Tax5Perc"].ToString();
                            saveObj.Tax06Amt__IM_Tax06Amt = 0;

                            saveObj.tax07Desc__IM_Tax07Desc = "Tax-07";
                            saveObj.Tax07Perc__IM_Tax07Perc = dtInvCngAbm6.Rows[i]["IM_Tax5Perc"].ToString();
                            saveObj.Tax07Amt__IM_Tax07Amt = 0;

                            saveObj.tax08Desc__IM_Tax08Desc = "Tax-08";
                            saveObj.Tax08Perc__IM_Tax08Perc = dtInvCngAbm6.Rows[i]["IM_Tax5Perc"].ToString();
                            saveObj.Tax08Amt__IM_Tax08Amt = 0;

                            saveObj.tax09Desc__IM_Tax09Desc = "Tax-09";
                            saveObj.Tax09Perc__IM_Tax09Perc = dtInvCngAbm6.Rows[i]["IM_Tax5Perc"].ToString();
                            saveObj.Tax09Amt__IM_Tax09Amt = 0;

                            saveObj.tax10Desc__IM_Tax10Desc = "Tax-10";
                            saveObj.Tax10Perc__IM_Tax10Perc = dtInvCngAbm6.Rows[i]["IM_Tax5Perc"].ToString();
                            saveObj.Tax10Amt__IM_Tax10Amt = 0;

                            saveObj.TotalAmt05__IM_TotalAmt05 = saveObj.TotalAmt03__IM_TotalAmt03;

                            saveObj.Charges11Desc__IM_Charges11Desc = "Charges_11";
                            // Every added charge slot copies its percent text from
                            // IM_Charges10Perc.
                            saveObj.Charges11Perc__IM_Charges11Perc = dtInvCngAbm6.Rows[i]["IM_Charges10Perc"].ToString();
                            saveObj.Charges11Amt__IM_Charges11Amt = 0;

                            saveObj.Charges12Desc__IM_Charges12Desc = "Charges_12";
                            saveObj.Charges12Perc__IM_Charges12Perc = dtInvCngAbm6.Rows[i]["IM_Charges10Perc"].ToString();
                            saveObj.Charges12Amt__IM_Charges12Amt = 0;

                            saveObj.Charges13Desc__IM_Charges13Desc = "Charges_13";
                            saveObj.Charges13Perc__IM_Charges13Perc = dtInvCngAbm6.Rows[i]["IM_Charges10Perc"].ToString();
                            saveObj.Charges13Amt__IM_Charges13Amt = 0;

                            saveObj.Charges14Desc__IM_Charges14Desc = "Charges_14";
                            saveObj.Charges14Perc__IM_Charges14Perc = dtInvCngAbm6.Rows[i]["IM_Charges10Perc"].ToString();
                            saveObj.Charges14Amt__IM_Charges14Amt =
                            0;

                            saveObj.Charges15Desc__IM_Charges15Desc = "Charges_15";
                            saveObj.Charges15Perc__IM_Charges15Perc = dtInvCngAbm6.Rows[i]["IM_Charges10Perc"].ToString();
                            saveObj.Charges15Amt__IM_Charges15Amt = 0;

                            saveObj.TotalAmt06__IM_TotalAmt06 = saveObj.TotalAmt03__IM_TotalAmt03;

                            saveObj.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_TotalDiscAmt"].ToString());
                            saveObj.GTaxable__IM_GTaxable = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_TotalTaxableAmt"].ToString());
                            // The gross total before discount is rebuilt as taxable plus discount.
                            // For a taxable amount of 900 and a discount of 100, the gross is 1000
                            // and the reference amount is 900.
                            saveObj.GTotalAmt01__IM_GTotalAmt01 = saveObj.GTaxable__IM_GTaxable + saveObj.GDiscAmt__IM_GDiscAmt;
                            saveObj.RefAmt__IM_RefAmt = saveObj.GTaxable__IM_GTaxable;
                            saveObj.GCGST__IM_GCGST = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_TotalCGSTAmt"].ToString());
                            saveObj.GIGST__IM_GIGST = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_TotalIGSTAmt"].ToString());
                          
                            saveObj.GSGST__IM_GSGST = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_TotalSGSTAmt"].ToString());
                            saveObj.GST__IM_GST = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_TotalGSTAmt"].ToString());
                            saveObj.GNetAmt__IM_GNetAmt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_TotalItemAmt"].ToString());

                            // The account ids for tax slots 07 to 10 and for round-off come from
                            // global settings, so every invoice in one run shares them.
                            saveObj.Tax07AccId__IM_Tax07AccId= Program.oGlobal.CESSAcc;
                            saveObj.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                            saveObj.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                            saveObj.Tax10AccId__IM_Tax10AccId= Program.oGlobal.IGSTAcc;
                            saveObj.RndOffAccId__IM_RndOffAccId= Program.oGlobal.RoundOffSales;
                            
                            saveObj.GSTNo__IM_GSTNo = dtInvCngAbm6.Rows[i]["IM_CustGSTin"].ToString();
                            // An empty round-off leaves the field as the new object holds it
                            // rather than setting 0 explicitly.
                            if (dtInvCngAbm6.Rows[i]["IM_RndOff"] != null &&
                                    dtInvCngAbm6.Rows[i]["IM_RndOff"].ToString() != "")
                            {
                                saveObj.RoundOff__IM_RndOff =
                                Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_RndOff"].ToString());
                            }
                            // The bill amount has no empty check, so it must be numeric. It also
                            // feeds the amount in words further down.
                            saveObj.BillAmt__IM_BillAmt = Convert.ToDouble(dtInvCngAbm6.Rows[i]["IM_BillAmt"].ToString());
                            
                            if (dtInvCngAbm6.Rows[i]["IM_PymtDays"] != null &&
                                dtInvCngAbm6.Rows[i]["IM_PymtDays"].ToString() != "")
                            {
                                intId = 0;
                                // TryParse sets intId to 0 when parsing fails. "30" gives 30 days,
                                // while "30 days" gives 0 instead of throwing.
                                Boolean flag= Int32.TryParse(dtInvCngAbm6.Rows[i]["IM_PymtDays"].ToString(), out intId);
                                saveObj.PymtDays__IM_PymtDays = intId;
                            }

                            saveObj.PaymentRemarks__IM_PaymentRemarks = "";

                            if (dtInvCngAbm6.Rows[i]["IM_ChallanIds"] != null &&
                                dtInvCngAbm6.Rows[i]["IM_ChallanIds"].ToString() != "")
                            {
                                // Challan ids are copied as raw text only when they are present.
                                // Otherwise the field stays as the new object holds it.
                                saveObj.ChallanId__IM_ChallanIds = dtInvCngAbm6.Rows[i]["IM_ChallanIds"].ToString();
                            }

                            saveObj.OrderId__IM_OrderId = 0;
                            saveObj.Previous__IM_Previous = "";
                            saveObj.Next__IM_Next ="";

                            // Only a value whose text is exactly lowercase "true" gives "T". Every
                            // other text gives "F", and the same rule applies to Cleared below.
                            if (dtInvCngAbm6.Rows[i]["IM_Paid"].ToString() == "true")
                            {
                                saveObj.Paid__IM_Paid = "T";
                            }
                            else
                            {
                                saveObj.Paid__IM_Paid = "F";
                            }

                            if (dtInvCngAbm6.Rows[i]["IM_Cleared"].ToString() == "true")
                            {
                                saveObj.Cleared__IM_Cleared = "T";
                            }
                            else
                            {
                                saveObj.Cleared__IM_Cleared = "F";
                            }

                            // Packing, delivery, net payment days and rate list are reset to empty
                            // or zero. The delivery date is stamped with the current time, and the
                            // vehicle type and transport mode get fixed values.
                            saveObj.ManualCLeared__IM_ManualCLeared = "";
                            saveObj.PackedBy__IM_PackedBy = "";
                            saveObj.PackinCharges__IM_PackingCharges = 0;
                            saveObj.PackingPaidFlag__IM_PackingPaidFlag = "";
                            saveObj.DeliverdBy__IM_DeliverdBy = "";
                            saveObj.DeliveryCharges__IM_DeliveryCharges = 0;
                            saveObj.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";
                            saveObj.NetPymtDays__IM_NetPymtDays = 0;
                            saveObj.DeliverDate__IM_DeliverDate = DateTime.Now;
                            saveObj.RateListId__IM_RateListId = 0;
                            saveObj.vehicleType__IM_vehicleType = "Regular";
                            saveObj.TransMode__IM_TransMode = "Road";

                            // The amount in words is generated from the bill amount, so it always
                            // matches BillAmt rather than any stored source text.
                            saveObj.AmtInWords__IM_AmtInWords =
                            AmiGridView.CurrencyToWord(saveObj.BillAmt__IM_BillAmt, "");
                            saveObj.SaveFlag = "New";

                            // The OleDb provider binds "?" placeholders by position, so the
                            // parameter name added below is ignored and only its order matters.
                            // The subquery repeats the master filter, so lines come only for a
                            // master that still matches GST Invoice type I.
                            strSql =
                                "select * from " + invoiceTransaction +
                                "  where IT_Id in (select IM_ID  from " + invoiceMaster +
                                " where IM_InvType = 'GST Invoice'  and IM_InvoiceType = 'I' and IM_Id = ?)";

                            System.Data.DataTable dtCngAbm6Trans = new System.Data.DataTable();
                            OleDbDataAdapter adapter1 = new OleDbDataAdapter(strSql, cn1);
                            // The source record id, not the mapped MySQL Id, selects the lines,
                            // because the Access tables still use the source numbering.
                            adapter1.SelectCommand.Parameters.AddWithValue("?", saveObj.RecordId__IM_RecId);
                            adapter1.Fill(dtCngAbm6Trans);

                            for (int t = 0; t < dtCngAbm6Trans.Rows.Count; t++)
                            {
                                ABM6_Invoice.Defination.InvoiceTransaction objItem = new ABM6_Invoice.Defination.InvoiceTransaction();
                                // Each line takes the mapped master Id so that it stays linked to
                                // its invoice after the save.
                                objItem.Id__IT_Id = saveObj.Id__IM_Id;
                                objItem.SrNo__IT_SrNo = Convert.ToInt32(dtCngAbm6Trans.Rows[t]["IT_SrNo"].ToString());

                                // A positive item id is mapped through GetId_ZTesting, and 0 or
                                // less stays 0. Unlike the customer and agent lookups, there is no
                                // existence check or fallback.
                                intId = Convert.ToInt32(dtCngAbm6Trans.Rows[t]["IT_ItemId"].ToString());
                                if (intId > 0)
                                {
                                    objItem.ItemId__IT_ItemId = int.Parse(Program.ObjItemDL.GetId_ZTesting("I", intId).ToString());
                                }
                                else
                                {
                                    objItem.ItemId__IT_ItemId = 0;
                                }

                                // Quantity, rate and GST columns have no empty checks, so every
                                // line needs numeric values or the run throws.
                                objItem.Pcs__IT_Pcs = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_Pcs"].ToString());
                                objItem.Cut__IT_Cut = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_Cut"].ToString());
                                objItem.Mtrs__IT_Mtrs = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_Mtrs"].ToString());
                                objItem.RateType__IT_RateType = dtCngAbm6Trans.Rows[t]["IT_RateType"].ToString();
                                objItem.StockQty__IT_StockQty = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_StockQty"].ToString());
                                objItem.InvQty__IT_InvQty = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_InvQty"].ToString());
                                objItem.Rate__IT_Rate = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_Rate"].ToString());
                                // Total1 is taken from IT_SubTotal, while SubTotal further down is
                                // taken from IT_Amount.
                                objItem.Total1__IT_Total1 = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_SubTotal"].ToString());
                                objItem.Desc2__IT_Desc2 = "";
                                // The source descriptions shift by one slot: Desc_1 goes to Desc1,
                                // Desc_2 to Desc3 and Desc_3 to Desc4, and Desc2 is always empty.
                                objItem.Desc1__IT_Desc1 = dtCngAbm6Trans.Rows[t]["IT_Desc_1"].ToString();
                                objItem.Desc3__IT_Desc3 = dtCngAbm6Trans.Rows[t]["IT_Desc_2"].ToString();
                                objItem.Desc4__IT_Desc4 = dtCngAbm6Trans.Rows[t]["IT_Desc_3"].ToString();
                                objItem.Extra1__IT_Extra1 = dtCngAbm6Trans.Rows[t]["IT_Extra1"].ToString();
                                objItem.HSNId__IT_HSNId = Convert.ToInt32(dtCngAbm6Trans.Rows[t]["IT_HSNId"].ToString());
                                // The discount percent is stored twice, as raw text in Remark4 and
                                // as a number in DiscPer.
                                objItem.Remark4__IT_Remark4 = dtCngAbm6Trans.Rows[t]["IT_DiscPerc"].ToString();
                                
                                objItem.DiscPer__IT_DisPer = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_DiscPerc"].ToString());
                                objItem.DisAmt__IT_DisAmt = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_DiscAmt"].ToString());
                                objItem.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_TaxableAmt"].ToString());
                                objItem.CGSTPer__IT_CGSTPer = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_CGSTRate"].ToString());
                                objItem.SGSTPer__IT_SGSTPer = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_SGSTRate"].ToString());
                                objItem.IGSTPer__IT_IGSTPer = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_IGSTRate"].ToString());
                                objItem.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_CGSTAmt"].ToString());
                                objItem.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_SGSTAmt"].ToString());
                                objItem.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_IGSTAmt"].ToString());
                                objItem.TotalGST__IT_TotalGST = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_TotalGST"].ToString());
                                // The GST percent is the sum of the CGST, SGST and IGST rates.
                                objItem.GSTPer__IT_GSTPer = objItem.CGSTPer__IT_CGSTPer + objItem.SGSTPer__IT_SGSTPer + objItem.IGSTPer__IT_IGSTPer;
                                objItem.SubTotal__IT_SubTotal = Convert.ToDouble(dtCngAbm6Trans.Rows[t]["IT_Amount"].ToString());

                                saveObj.InvoiceItemDetail.Add(objItem);
                            }

                            // An invoice joins the list only after all its lines have converted,
                            // so saveList never holds a partly built invoice.
                            saveList.Add(saveObj);
                        }

                        // Item lines are found through invoice_master, so this delete must run
                        // before the invoice_master delete. If the order were reversed, the
                        // subquery would find no masters and the old lines would stay. Each of the
                        // five deletes touches only type "I" rows that carry this machine's MacId.
                        MySqlCommand cmd4 = new MySqlCommand("Delete from invoice_transaction where IT_Id in (select IM_Id from invoice_master where IM_Type = 'I' and IM_MacId = @MacId)", cn);
                        cmd4.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd4.ExecuteNonQuery();

                        // Reference, voucher and stock rows of type "I" for this MacId are removed
                        // as well, so that a rerun does not leave entries from the previous
                        // transfer beside the new ones.
                        cmd4 = new MySqlCommand("Delete from reference where R_Type = 'I' and  R_MacId = @MacId", cn);
                        cmd4.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd4.ExecuteNonQuery();

                        cmd4 = new MySqlCommand("Delete from vouchers where V_EntryType = 'I' and V_MacId = @MacId", cn);
                        cmd4.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd4.ExecuteNonQuery();

                        cmd4 = new MySqlCommand("Delete from stock_master where S_voucherType = 'I' and  S_MacId = @MacId", cn);
                        cmd4.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd4.ExecuteNonQuery();

                        cmd4 = new MySqlCommand("Delete from invoice_master where IM_Type = 'I' and IM_MacId = @MacId", cn);
                        cmd4.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd4.ExecuteNonQuery();

                        // All invoices are handed over in one call. From this method's view, any
                        // rows of this type and MacId that the call does not write are left
                        // removed by the deletes above.
                        Program.ObjInvoiceDL.SaveFromAccessToSql_InvoiceMaster_GST(saveList);

                        // The count is the number of source master rows built, and it shows only
                        // when the save call returns without throwing.
                        MessageBox.Show("saved " +saveList.Count);

                        break;
                    case DialogResult.No:
                        break;
                }
           }
            catch (Exception ex)
            {
                // Any failure, whether a parse error, a bad file name or a database error, ends up
                // here. It shows a message; deletes already done before a failed save are not
                // rolled back.
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message +
                "Source: " + ex.Source);
            }
            finally
            {
                // cn1 is a field, so when the user chose No, or a failure came before it was
                // opened, this closes whatever connection the field still holds from earlier. Only
                // the Access connection is closed here.
                if (cn1 != null) cn1.Close();
            }
        }
    }
}
