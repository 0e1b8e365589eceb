/*
 * Copies purchase and job-work invoices from a Jet database file into this machine's MySQL
 * purchase data, after the user confirms. Each header row in the file becomes an ABM6 Purchase
 * object, and its line rows become PurchaseTransaction objects attached to it. All invoices are
 * collected in a list. Only then are this machine's existing purchase, transaction, reference,
 * voucher and stock rows deleted, and the list is handed to PurchaseDL in one call. The handler
 * shares the fields AccessDBName, cn, cn1, strName and ConnectionString1 with the rest of the
 * partial form class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;
using ABM6_Invoice;
using ABM6_Account;

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : System.Windows.Forms.Form
    {
        #region BUTTON EVENTS
        /// <summary>
        /// Runs only after the user confirms. It rebuilds this machine's purchase records from the
        /// desktop database file named in the text box. Nothing is deleted or saved until every
        /// invoice has been read, so an exception while reading leaves the old records in place.
        /// </summary>
        private void btnpurchaseTra_Click(object sender, EventArgs e)
        {
            // The confirmation dialog is inside the try as well, so any exception from the first
            // prompt to the final message is reported by the same catch.
            try
            {
                // Only Yes does any work. The dialog offers only Yes and No, and No simply breaks
                // out without opening anything.
                switch (MessageBox.Show("Are You sure Want transfer purchase_master  ", "invoice_master ", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // AccessDBName must be set before the suffix and the connection string
                        // below are built from it.
                        this.AccessDBName = this.txtAccessDbNameNew.Text;
                        // cn becomes the connection that the MySqlCommand deletes further down run
                        // on. No other code in this handler uses it.
                        this.cn = objCmp.ConnectForReader(0);
                        // The table suffix is the part of the file name from the fourth character
                        // up to the first dot. For example, "abcXYZ.mdb" gives index 6 and
                        // Substring(3, 3) = "XYZ", so the tables read are invoice_masterXYZ and
                        // invoice_transactionXYZ. A name whose first dot comes before the fourth
                        // character makes Substring throw, and the catch block reports it before
                        // anything is deleted.
                        strName = this.AccessDBName.ToString();
                        // IndexOf returns -1 when the name has no dot at all. Then index - 3 is
                        // -4, Substring throws, and nothing has been deleted yet.
                        int index = strName.IndexOf(".");
                        strName = strName.Substring(3, index - 3);
                        // The file is opened with the Jet 4.0 provider, so it must sit in the
                        // ABM5_DataTransfer folder under the application's base directory.
                        ConnectionString1 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + this.AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        // cn1 stays open for the whole read loop because every invoice issues its
                        // own transaction query on it. The finally block closes it.
                        cn1.Open();
                        // Both table names are built by plain concatenation with the suffix, so
                        // the file name decides which tables are read.
                        string _strPur = "invoice_master" + strName;
                        string _strPurTran = "invoice_transaction" + strName;

                        // Both the type text and the one-letter code must match. Because of this
                        // filter, the P/J test below only ever sees "P" or "J". Ordering by IM_Id
                        // makes InvList, and so the save, follow the source id order.
                        string strSql = "select * from " + _strPur + "  where IM_InvType in ('Purchase','JobWork') and IM_InvoiceType in ('P','J')  order by IM_Id";
                        DataTable dt = new DataTable();
                        OleDbDataAdapter cmd = new OleDbDataAdapter(strSql, cn1);
                        // The whole filtered header set is loaded into memory before any row is
                        // mapped.
                        cmd.Fill(dt);
                        List<BaseInvoice> InvList = new List<BaseInvoice>();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // CustId is scratch space. It is reused for the customer, agent, haste
                            // and item source ids and for the Check_Id results.
                            int CustId = 0;
                            ABM6_Invoice.Defination.Purchase im = new ABM6_Invoice.Defination.Purchase();
                            // The source IM_Id is kept as RecordId. It is also the parameter of
                            // this invoice's transaction query below.
                            im.RecordId__IM_RecId = Convert.ToInt32(dt.Rows[i]["IM_Id"].ToString());
                            // The value GetId returns becomes the invoice Id, and every line item
                            // of this invoice copies it into IT_Id.
                            im.Id__IM_Id = Program.ObjInvoiceDL.GetId("I", im.RecordId__IM_RecId);
                            im.UserId__IM_UserId = 1;
                            // Type is "P" for both kinds of invoice. Only the prefix and the
                            // account chosen below tell job work apart.
                            im.Type__IM_Type = "P";
                            im.Year__IM_Year = Program.CurrentYear;
                            im.TaxTypeId__IM_TaxTypeId = 0;
                            im.InvoiceTypeId__IM_InvoiceTypeId = 0;
                            // "P" rows get prefix "P" and the global purchase account. Every other
                            // row, which the query restricts to "J", gets prefix "J" and the
                            // job-work purchase account.
                            if (dt.Rows[i]["IM_InvoiceType"].ToString() == "P")
                            {
                                im.Prefix__IM_Prefix = "P";
                                // int.Parse of the global's text throws if the setting is not an
                                // integer, which aborts the run before any delete.
                                im.SalesAccId__IM_SalesAccId = int.Parse(Program.oGlobal.PurchaseAcc.ToString());
                            }
                            else
                            {
                                im.Prefix__IM_Prefix = "J";
                                im.SalesAccId__IM_SalesAccId = int.Parse(Program.oGlobal.jobworkpurchaseAcc.ToString());
                            }
                            im.Suffix__IM_Suffix = "";
                            // A blank or non-numeric IM_InvNo makes int.Parse throw. The whole
                            // transfer then stops in the catch with nothing deleted.
                            im.InvNo__IM_InvNo = int.Parse(dt.Rows[i]["IM_InvNo"].ToString());
                            // The same text returned by GetInvoiceNumber is stored both as the
                            // invoice number and as the string invoice number.
                            im.InvoiceNumber__IM_InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(im.InvNo__IM_InvNo);
                            im.StrInvNo__IM_StrInvNo = im.InvoiceNumber__IM_InvoiceNo;
                            // Entry, modified and time stamps come from the moment of transfer,
                            // not from the source file.
                            im.EntryDate__IM_EntryDate = System.DateTime.Now;
                            im.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                            im.Time__IM_Time = System.DateTime.Now;
                            // The invoice date is required. An empty cell gives "" and
                            // Convert.ToDateTime throws on it.
                            im.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_date"].ToString());
                            im.OrderNo__IM_OrderNo = dt.Rows[i]["IM_OrderNo"].ToString();
                            // Order, challan and LR dates start as the invoice date. Each is
                            // replaced below only when its source cell has text.
                            im.OrderDate__IM_OrderDate = im.Date__IM_Date;
                            im.ChallanDate__IM_ChallanDate = im.Date__IM_Date;
                            im.LRDate__IM_LRDate = im.Date__IM_Date;

                            // An empty database cell arrives as DBNull, whose ToString is "". So
                            // the empty-string test is what skips missing dates, not the null
                            // test.
                            if (dt.Rows[i]["IM_OrderDate"] != null && dt.Rows[i]["IM_OrderDate"].ToString() != "")
                            {
                                im.OrderDate__IM_OrderDate = Convert.ToDateTime(dt.Rows[i]["IM_OrderDate"].ToString());
                            }
                            im.ChallanNo__IM_ChallanNo = dt.Rows[i]["IM_ChallanNo"].ToString();
                            if (dt.Rows[i]["IM_ChallanDate"] != null && dt.Rows[i]["IM_ChallanDate"].ToString() != "")
                            {
                                im.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt.Rows[i]["IM_ChallanDate"].ToString());
                            }
                            im.LRNo__IM_LRNo = dt.Rows[i]["IM_LRNo"].ToString();
                            if (dt.Rows[i]["IM_LRDate"] != null && dt.Rows[i]["IM_LRDate"].ToString() != "")
                            {
                                im.LRDate__IM_LRDate = Convert.ToDateTime(dt.Rows[i]["IM_LRDate"].ToString());
                            }
                            // The supplier's own invoice number from IM_PurInvNo is stored as the
                            // customer reference number.
                            im.CustRefNo__IM_CustRefNo = dt.Rows[i]["IM_PurInvNo"].ToString();
                            im.OtherRef__IM_OtherRef = "";
                            im.AddInStock__IM_AddInStock = "T";
                            im.BaleNo__IM_BaleNo = dt.Rows[i]["IM_BaleNo"].ToString();
                            // NoOfBales is left at its default when the cell is blank or holds
                            // exactly a backtick. For example, "4" becomes 4, while any other
                            // non-numeric text makes int.Parse throw.
                            if (dt.Rows[i]["IM_NoOfBales"] != null && dt.Rows[i]["IM_NoOfBales"].ToString().Trim() != "")
                            {
                                if (dt.Rows[i]["IM_NoOfBales"].ToString() != "`")
                                {
                                    im.NoOFBale__IM_NoOfBale = int.Parse(dt.Rows[i]["IM_NoOfBales"].ToString());
                                }
                            }
                            // Only the exact text "Cash Sale" maps to "Cash". Every other value,
                            // including an empty cell, maps to "Credit".
                            if (dt.Rows[i]["IM_CashCredit"].ToString() == "Cash Sale")
                            {
                                im.CashCredit__IM_CashCredit = "Cash";
                            }
                            else
                            {
                                im.CashCredit__IM_CashCredit = "Credit";
                            }
                            im.PartyId__IM_CPartyId = 0;
                            // IM_CustId must parse as an integer, because a blank cell throws. A
                            // value of 0 or less leaves the invoice with customer 0.
                            CustId = int.Parse(dt.Rows[i]["IM_CustId"].ToString());
                            if (CustId > 0)
                            {
                                // A positive source id is translated through GetId with this
                                // machine's MacId. Check_Id is then asked about the translated id,
                                // and a 0 answer swaps in the global temporary customer.
                                im.CustomerId__IM_CustId = int.Parse(Program.ObjAccountDL.GetId("A", CustId, "", Program.oGlobal.MacId).ToString());
                                CustId = Program.ObjAccountDL.Check_Id(im.CustomerId__IM_CustId);
                                if (CustId == 0)
                                {
                                    im.CustomerId__IM_CustId = int.Parse(Program.oGlobal.TempCust.ToString());
                                }
                            }
                            else
                            {
                                im.CustomerId__IM_CustId = 0;
                            }

                            im.CustomerAdd__IM_CustAdd = dt.Rows[i]["IM_CustAdd"].ToString();
                            im.SuppPartyId__IM_SPartyId = 0;
                            im.SuppId__IM_SuppId = 0;
                            im.SuppAdd__IM_SuppAdd = "";
                            im.Tax1AccId__IM_Tax1AccId = 0;
                            im.Tax2AccId__IM_Tax2AccId = 0;
                            // Agents follow the same translate-then-check path as customers. An
                            // unmatched agent falls back to the global temporary agent.
                            CustId = Convert.ToInt32(dt.Rows[i]["IM_AgentId"].ToString());
                            if (CustId > 0)
                            {
                                im.AgentId__IM_AgentId = int.Parse(Program.ObjAccountDL.GetId("A", CustId, "", Program.oGlobal.MacId).ToString());
                                CustId = Program.ObjAccountDL.Check_Id(im.AgentId__IM_AgentId);
                                if (CustId == 0)
                                {
                                    im.AgentId__IM_AgentId = int.Parse(Program.oGlobal.TempAgent.ToString());
                                }
                            }
                            else
                            {
                                im.AgentId__IM_AgentId = 0;
                            }
                            im.SubAgentId__IM_SubAgentId = 0;
                            // Haste ids are translated the same way, but an unmatched id becomes 0
                            // instead of a temporary account.
                            CustId = Convert.ToInt32(dt.Rows[i]["IM_HasteId"].ToString());
                            if (CustId > 0)
                            {
                                im.HasteId__IM_HasteId = int.Parse(Program.ObjAccountDL.GetId("A", CustId, "", Program.oGlobal.MacId).ToString());
                                CustId = Program.ObjAccountDL.Check_Id(im.HasteId__IM_HasteId);
                                if (CustId == 0)
                                {
                                    im.HasteId__IM_HasteId = 0;
                                }
                            }
                            else
                            {
                                im.HasteId__IM_HasteId = 0;
                            }

                            im.TransportName__IM_Transport = dt.Rows[i]["IM_Transport"].ToString();
                            im.From__IM_From = dt.Rows[i]["IM_From"].ToString();
                            im.DeliveryAt__IM_DeliveryAt = dt.Rows[i]["IM_To"].ToString();
                            im.DeliveryAt__IM_DeliveryAt = dt.Rows[i]["IM_DeliveryAt"].ToString();
                            im.Freight__IM_Freight = dt.Rows[i]["IM_Freight"].ToString();
                            im.Weight__IM_Weight = dt.Rows[i]["IM_Weight"].ToString();
                            im.Insurance__IM_Insurance = dt.Rows[i]["IM_Insurance"].ToString();
                            im.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks_1"].ToString();
                            im.Remarks2__IM_Remarks2 = dt.Rows[i]["IM_Remarks_2"].ToString();
                            // Remarks3 is filled from the source courier column.
                            im.Remarks3__IM_Remarks3 = dt.Rows[i]["IM_Courier"].ToString();
                            // An empty IM_Rno leaves ReverseCharge untouched. "N" gives "F", and
                            // any other non-empty text gives "T".
                            if (dt.Rows[i]["IM_Rno"].ToString() != "")
                            {
                                if (dt.Rows[i]["IM_Rno"].ToString() == "N")
                                {
                                    im.ReverseCharge__IM_ReverseCharge = "F";
                                }
                                else
                                {
                                    im.ReverseCharge__IM_ReverseCharge = "T";
                                }
                            }
                            im.Note1__IM_Note1 = dt.Rows[i]["IM_Extra_1"].ToString();
                            im.Note2__IM_Note2 = dt.Rows[i]["IM_Extra_2"].ToString();
                            im.Note3__IM_Note3 = dt.Rows[i]["IM_Extra_3"].ToString();

                            im.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt1"].ToString());
                            im.Charges01Desc__IM_Charges01Desc = dt.Rows[i]["IM_Charges1Desc"].ToString();
                            im.Charges01Perc__IM_Charges01Perc = dt.Rows[i]["IM_Charges1Perc"].ToString();
                            im.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges1Amt"].ToString());
                            im.Charges02Desc__IM_Charges02Desc = dt.Rows[i]["IM_Charges2Desc"].ToString();
                            im.Charges02Perc__IM_Charges02Perc = dt.Rows[i]["IM_Charges2Perc"].ToString();
                            im.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges2Amt"].ToString());
                            im.Charges03Desc__IM_Charges03Desc = dt.Rows[i]["IM_Charges3Desc"].ToString();
                            im.Charges03Perc__IM_Charges03Perc = dt.Rows[i]["IM_Charges3Perc"].ToString();
                            im.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges3Amt"].ToString());
                            im.Charges04Desc__IM_Charges04Desc = dt.Rows[i]["IM_Charges4Desc"].ToString();
                            im.Charges04Perc__IM_Charges04Perc = dt.Rows[i]["IM_Charges4Perc"].ToString();
                            im.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges4Amt"].ToString());
                            im.Charges05Desc__IM_Charges05Desc = dt.Rows[i]["IM_Charges5Desc"].ToString();
                            im.Charges05Perc__IM_Charges05Perc = dt.Rows[i]["IM_Charges5Perc"].ToString();
                            im.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges5Amt"].ToString());

                            // Total 2 and taxes 1 to 5 are mapped one to one from the source
                            // columns.
                            im.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt2"].ToString());
                            im.Tax01Desc__IM_Tax01Desc = dt.Rows[i]["IM_Tax1Desc"].ToString();
                            im.Tax01Perc__IM_Tax01Perc = dt.Rows[i]["IM_Tax1Perc"].ToString();
                            im.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax1Amt"].ToString());
                            im.Tax02Desc__IM_Tax02Desc = dt.Rows[i]["IM_Tax2Desc"].ToString();
                            im.Tax02Perc__IM_Tax02Perc = dt.Rows[i]["IM_Tax2Perc"].ToString();
                            im.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax2Amt"].ToString());
                            im.Tax03Des__IM_Tax03Desc = dt.Rows[i]["IM_Tax3Desc"].ToString();
                            im.Tax03Perc__IM_Tax03Perc = dt.Rows[i]["IM_Tax3Perc"].ToString();
                            im.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax3Amt"].ToString());
                            im.Tax04Desc__IM_Tax04Desc = dt.Rows[i]["IM_Tax4Desc"].ToString();
                            im.Tax04Perc__IM_Tax04Perc = dt.Rows[i]["IM_Tax4Perc"].ToString();
                            im.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax4Amt"].ToString());
                            im.Tax05Desc__IM_Tax05Desc = dt.Rows[i]["IM_Tax5Desc"].ToString();
                            im.Tax05Perc__IM_Tax05Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            im.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax5Amt"].ToString());

                            // Total 3 and charges 6 to 10 are the last slots that have source
                            // columns.
                            im.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt3"].ToString());
                            im.Charges06Desc__IM_Charges06Desc = dt.Rows[i]["IM_Charges6Desc"].ToString();
                            im.Charges06Perc__IM_Charges06Perc = dt.Rows[i]["IM_Charges6Perc"].ToString();
                            im.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges6Amt"].ToString());
                            im.Charges07Desc__IM_Charges07Desc = dt.Rows[i]["IM_Charges7Desc"].ToString();
                            im.Charges07Perc__IM_Charges07Perc = dt.Rows[i]["IM_Charges7Perc"].ToString();
                            im.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges7Amt"].ToString());
                            im.Charges08Desc__IM_Charges08Desc = dt.Rows[i]["IM_Charges8Desc"].ToString();
                            im.Charges08Perc__IM_Charges08Perc = dt.Rows[i]["IM_Charges8Perc"].ToString();
                            im.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges8Amt"].ToString());
                            im.Charges09Desc__IM_Charges09Desc = dt.Rows[i]["IM_Charges9Desc"].ToString();
                            im.Charges09Perc__IM_Charges09Perc = dt.Rows[i]["IM_Charges9Perc"].ToString();
                            im.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges9Amt"].ToString());
                            im.Charges10Desc__IM_Charges10Desc = dt.Rows[i]["IM_Charges10Desc"].ToString();
                            im.Charges10Perc__IM_Charges10Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            im.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges10Amt"].ToString());

                            // Tax slots 6 to 10 and charge slots 11 to 15 have no source data.
                            // Their amounts are 0, they get fixed labels, and their percentages
                            // are copied from tax 5 and charge 10. Because nothing is added,
                            // totals 4, 5 and 6 all equal total 3. For example, IM_TotalAmt3 of
                            // 1050 gives 1050 for each.
                            im.TotalAmt04__IM_TotalAmt04 = im.TotalAmt03__IM_TotalAmt03;
                            im.tax06Desc__IM_Tax06Desc = "Tax-06";
                            im.Tax06Perc__IM_Tax06Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            im.Tax06Amt__IM_Tax06Amt = 0;
                            im.tax07Desc__IM_Tax07Desc = "Tax-07";
                            im.Tax07Perc__IM_Tax07Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            im.Tax07Amt__IM_Tax07Amt = 0;
                            im.tax08Desc__IM_Tax08Desc = "Tax-08";
                            im.Tax08Perc__IM_Tax08Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            im.Tax08Amt__IM_Tax08Amt = 0;
                            im.tax09Desc__IM_Tax09Desc = "Tax-09";
                            im.Tax09Perc__IM_Tax09Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            im.Tax09Amt__IM_Tax09Amt = 0;
                            im.tax10Desc__IM_Tax10Desc = "Tax-10";
                            im.Tax10Perc__IM_Tax10Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            im.Tax10Amt__IM_Tax10Amt = 0;
                            im.TotalAmt05__IM_TotalAmt05 = im.TotalAmt03__IM_TotalAmt03;
                            im.Charges11Desc__IM_Charges11Desc = "Charges_11";
                            im.Charges11Perc__IM_Charges11Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            im.Charges11Amt__IM_Charges11Amt = 0;
                            im.Charges12Desc__IM_Charges12Desc = "Charges_12";
                            im.Charges12Perc__IM_Charges12Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            im.Charges12Amt__IM_Charges12Amt = 0;
                            im.Charges13Desc__IM_Charges13Desc = "Charges_13";
                            im.Charges13Perc__IM_Charges13Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            im.Charges13Amt__IM_Charges13Amt = 0;
                            im.Charges14Desc__IM_Charges14Desc = "Charges_14";
                            im.Charges14Perc__IM_Charges14Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            im.Charges14Amt__IM_Charges14Amt = 0;
                            im.Charges15Desc__IM_Charges15Desc = "Charges_15";
                            im.Charges15Perc__IM_Charges15Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            im.Charges15Amt__IM_Charges15Amt = 0;
                            im.TotalAmt06__IM_TotalAmt06 = im.TotalAmt03__IM_TotalAmt03;
                            // Round-off is optional and keeps its default when blank. The bill
                            // amount on the next line is required.
                            if (dt.Rows[i]["IM_RndOff"] != null && dt.Rows[i]["IM_RndOff"].ToString() != "")
                            {
                                im.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                            }
                            im.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                            if (dt.Rows[i]["IM_PymtDays"] != null && dt.Rows[i]["IM_PymtDays"].ToString() != "")
                            {
                                int paymentday = 0;
                                // TryParse never throws. "30" gives 30, while text such as "30
                                // days" gives 0.
                                var Validp = int.TryParse(dt.Rows[i]["IM_PymtDays"].ToString(), out paymentday);
                                im.PymtDays__IM_PymtDays = paymentday;
                            }
                            im.PaymentRemarks__IM_PaymentRemarks = "";
                            if (dt.Rows[i]["IM_ChallanIds"] != null && dt.Rows[i]["IM_ChallanIds"].ToString() != "")
                            {
                                im.ChallanId__IM_ChallanIds = dt.Rows[i]["IM_ChallanIds"].ToString();
                            }
                            im.OrderId__IM_OrderId = 0;
                            im.Previous__IM_Previous = "";
                            im.Next__IM_Next = "";
                            // Only the exact lowercase text "true" maps to "T". Any other value,
                            // including an empty cell, maps to "F". Cleared below uses the same
                            // rule.
                            if (dt.Rows[i]["IM_Paid"].ToString() == "true")
                            {
                                im.Paid__IM_Paid = "T";
                            }
                            else
                            {
                                im.Paid__IM_Paid = "F";
                            }
                            if (dt.Rows[i]["IM_Cleared"].ToString() == "true")
                            {
                                im.Cleared__IM_Cleared = "T";
                            }
                            else
                            {
                                im.Cleared__IM_Cleared = "F";
                            }
                            im.ManualCLeared__IM_ManualCLeared = "";
                            im.PackedBy__IM_PackedBy = "";
                            im.PackinCharges__IM_PackingCharges = 0;
                            im.PackingPaidFlag__IM_PackingPaidFlag = "";
                            im.DeliverdBy__IM_DeliverdBy = "";
                            im.DeliveryCharges__IM_DeliveryCharges = 0;
                            im.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";
                            im.NetPymtDays__IM_NetPymtDays = 0;
                            im.DeliverDate__IM_DeliverDate = DateTime.Now;
                            im.RateListId__IM_RateListId = 0;
                            im.vehicleType__IM_vehicleType = "Regular";
                            im.TransMode__IM_TransMode = "Road";
                            // The amount in words is computed from the bill amount read above, so
                            // it must come after BillAmt is set.
                            im.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(im.BillAmt__IM_BillAmt, "");
                            im.SaveFlag = "New";

                            // One query runs per invoice. The subquery yields the header's own
                            // IM_ID, so the rows returned are the line rows whose IT_Id equals the
                            // source invoice id.
                            strSql = "select * from " + _strPurTran + "  where IT_Id in (select IM_ID  from " + _strPur + " where IM_Id = ?)";
                            DataTable dtPurchaseTrans = new DataTable();
                            OleDbDataAdapter cmdPurchaseTrans = new OleDbDataAdapter(strSql, cn1);
                            // OleDb binds "?" placeholders by position, so only the order of added
                            // parameters matters, not the name given here.
                            cmdPurchaseTrans.SelectCommand.Parameters.AddWithValue("?", im.RecordId__IM_RecId);
                            cmdPurchaseTrans.Fill(dtPurchaseTrans);
                            for (int j = 0; j < dtPurchaseTrans.Rows.Count; j++)
                            {
                                ABM6_Invoice.Defination.PurchaseTransaction itran = new ABM6_Invoice.Defination.PurchaseTransaction();
                                // Line items are linked to the new Id from GetId, not to the
                                // source id, so they stay attached to the translated header.
                                itran.Id__IT_Id = im.Id__IM_Id;
                                itran.SrNo__IT_SrNo = Convert.ToInt32(dtPurchaseTrans.Rows[j]["IT_SrNo"].ToString());
                                CustId = Convert.ToInt32(dtPurchaseTrans.Rows[j]["IT_ItemId"].ToString());
                               
                                if (CustId > 0)
                                {
                                    // Positive item ids are translated through GetId_ZTesting.
                                    // Unlike customers and agents, there is no Check_Id test and
                                    // no fallback account, and non-positive ids become 0.
                                    itran.ItemId__IT_ItemId = int.Parse( Program.ObjItemDL.GetId_ZTesting("I", CustId).ToString());
                                }
                                else
                                {
                                    itran.ItemId__IT_ItemId = 0;
                                }
                                itran.Pcs__IT_Pcs = Convert.ToDouble(dtPurchaseTrans.Rows[j]["IT_Pcs"].ToString());
                                itran.Cut__IT_Cut = Convert.ToDouble(dtPurchaseTrans.Rows[j]["IT_Cut"].ToString());
                                itran.Mtrs__IT_Mtrs = Convert.ToDouble(dtPurchaseTrans.Rows[j]["IT_Mtrs"].ToString());
                                itran.RateType__IT_RateType = dtPurchaseTrans.Rows[j]["IT_RateType"].ToString();
                                itran.StockQty__IT_StockQty = Convert.ToDouble(dtPurchaseTrans.Rows[j]["IT_StockQty"].ToString());
                                itran.InvQty__IT_InvQty = Convert.ToDouble(dtPurchaseTrans.Rows[j]["IT_InvQty"].ToString());
                                itran.Rate__IT_Rate = Convert.ToDouble(dtPurchaseTrans.Rows[j]["IT_Rate"].ToString());
                                // Total1 and SubTotal (further down) both read the source
                                // subtotal. DataRow falls back to a case-insensitive column match,
                                // so "IT_subtotal" finds the same column.
                                itran.Total1__IT_Total1 = Convert.ToDouble(dtPurchaseTrans.Rows[j]["IT_SubTotal"].ToString());
                                itran.Desc2__IT_Desc2 = "";
                                // Source descriptions shift by one slot after the first: Desc_1
                                // goes to Desc1, Desc2 is left blank, Desc_2 goes to Desc3 and
                                // Desc_3 goes to Desc4.
                                itran.Desc1__IT_Desc1 = dtPurchaseTrans.Rows[j]["IT_Desc_1"].ToString();
                                itran.Desc3__IT_Desc3 = dtPurchaseTrans.Rows[j]["IT_Desc_2"].ToString();
                                itran.Desc4__IT_Desc4 = dtPurchaseTrans.Rows[j]["IT_Desc_3"].ToString();
                                itran.Extra1__IT_Extra1 = dtPurchaseTrans.Rows[j]["IT_Extra1"].ToString();
                                // The discount percentage is carried as text in Remark4.
                                itran.Remark4__IT_Remark4 = dtPurchaseTrans.Rows[j]["IT_DiscPerc"].ToString();
                                itran.SubTotal__IT_SubTotal = Convert.ToDouble(dtPurchaseTrans.Rows[j]["IT_subtotal"].ToString());
                                // The transaction query has no ORDER BY, so items are added in
                                // whatever order the provider returns them. SrNo carries the
                                // numbering.
                                im.InvoiceItemDetail.Add(itran);
                            }
                            // An invoice joins the list only after all its line rows are mapped. A
                            // failure in any row abandons the whole run rather than skipping that
                            // invoice.
                            InvList.Add(im);
                        }

                        // Every delete is limited to this machine's MacId. Transaction rows are
                        // found through purchase_master, so this must run before purchase_master
                        // is cleared further down. Otherwise the subquery would match nothing and
                        // the old line rows would remain.
                        MySqlCommand free1 = new MySqlCommand(@"Delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_MacId =  @MacId)", cn);
                        free1.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        free1.ExecuteNonQuery();
                        // Reference, voucher and stock rows are removed only for type 'P', while
                        // the master and transaction deletes take every row for this MacId.
                        free1 = new MySqlCommand(@"Delete from reference where R_Type = 'P' and  R_MacId = @MacId", cn);
                        free1.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        free1.ExecuteNonQuery();

                        free1 = new MySqlCommand(@"Delete from vouchers where V_EntryType = 'P' and V_MacId = @MacId", cn);
                        free1.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        free1.ExecuteNonQuery();

                        free1 = new MySqlCommand(@"Delete from stock_master where S_voucherType = 'P' and  S_MacId = @MacId", cn);
                        free1.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        free1.ExecuteNonQuery();

                        free1 = new MySqlCommand(@"Delete from purchase_master where IM_MacId = @MacId", cn);
                        free1.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        free1.ExecuteNonQuery();

                        // Saving goes through PurchaseDL built from Program.MyCmp2, not through
                        // cn. An empty InvList still follows the deletes above, leaving this
                        // machine with no purchase rows and a "saved 0" message.
                        ABM6_Invoice.DataLayer.PurchaseDL objinvoice = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
                        
                        objinvoice.SaveFromAccessToSql_InvoiceMaster_GST(InvList);


                        // The count shown is the number of invoices read from the file, not a
                        // figure returned by the save. For example, 12 header rows give "saved
                        // 12".
                        MessageBox.Show(string.Concat("saved ", InvList.Count));
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure at any step lands here and only shows a message. Deletes that
                // already ran before a failed save are not undone.
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
            finally
            {
                // Only the OleDb connection is closed here, on every path, including when the user
                // answered No. cn is left as ConnectForReader returned it.
                if (cn1 != null) cn1.Close();
            }
        }
        #endregion
    }
}
